/*
 * The program's images. The artwork is not part of this source, so each is a blank placeholder
 * of the size its picture box shows.
 */
using System.Drawing;

namespace OP2001ScanWedge.Properties
{
    internal static class Resources
    {
        internal static Bitmap ConfigImage { get { return new Bitmap(70, 60); } }
        internal static Bitmap trial30 { get { return new Bitmap(485, 396); } }
        internal static Bitmap scansmall { get { return new Bitmap(64, 64); } }
    }
}

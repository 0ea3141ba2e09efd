/*
 * Opens a URL by passing it to the Windows shell's registered handler through rundll32.
 */
using System.Diagnostics;

namespace OP2001ScanWedge
{
public static class Tools
{
	public static void PokreniIE(string url)
	{
		// A null URL does nothing.
		if(url != null)
		{
			Process proc = new Process( ); 

			proc.StartInfo.FileName = "rundll32.exe"; 
			proc.StartInfo.Arguments = "url.dll,FileProtocolHandler " + url;
			proc.StartInfo.UseShellExecute = true; 
			proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal; 
			proc.Start();
			proc.Dispose();
		}
	}
}
}

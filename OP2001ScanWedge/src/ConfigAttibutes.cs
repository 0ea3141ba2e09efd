/*
 * Declares a check, IsSupported, that always reports true.
 */
namespace OP2001ScanWedge
{
	public class ConfigAttibutes
	{
		public bool IsSupported()
		{
			return true;
		}
	}
}

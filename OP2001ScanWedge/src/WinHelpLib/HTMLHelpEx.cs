/*
 * Opens a compiled HTML Help file in two ways. ShowHelp goes through the Windows Forms Help class.
 * ShowContextHelp calls HtmlHelpW in hhctrl.ocx directly to show a text popup. The file name and
 * stream name given to the constructor are joined as "file::/stream" to address a stream inside
 * the help file. The private structs are sequential mirrors of the native popup structure, so
 * their field order and types must not change.
 */
using System; 
using System.Windows.Forms; 
using System.Drawing; 
using System.Runtime.InteropServices; 
namespace WinHelpLib
{
	internal class HTMLHelpEx 
	{ 
		/// <summary>
		/// Command code passed to HtmlHelp to request a text popup.
		/// </summary>
		private const Int32 HH_DISPLAY_TEXT_POPUP = 0x000E;

	

		//filename 
		private string		sHelpFileName; 
		//stream name 
		private string		sCSStreamName;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="sName">help file name</param>
		/// <param name="sCSName">stream name</param>
		public HTMLHelpEx(string sName, string sCSName) 
		{ 
			sHelpFileName		= sName; 
			sCSStreamName		= sCSName; 
		} 
		/// <summary> 
		/// Show HTML Help of the control 
		/// </summary> 
		/// <param name="ctrl">The Target of the content tip</param> 
		/// <param name="hn">HelpNavigator</param> 
		/// <param name="oKeyword">keyword</param> 
		public void ShowHelp( Control ctrl, HelpNavigator hn, object oKeyword ) 
		{ 
			// The keyword is interpreted according to the chosen navigator.
			System.Windows.Forms.Help.ShowHelp( ctrl, sHelpFileName, hn, oKeyword ); 
		} 

		/// <summary> 
		/// Show the HTML Help by specify the ID dynamiclly 
		/// </summary> 
		/// <param name="idString">The ID of the HTML Help</param> 
		/// <param name="ctrl">the form or control where you want to show the HelpTip</param> 
		public void ShowContextHelp(UInt32 idString, Control ctrl) 
		{ 
			HH_POPUP popup = new HH_POPUP(); 
			// Holds the marshaled size of the structure, which the native side reads first.
			popup.cbStruct			= Marshal.SizeOf(popup); 
			popup.hinst				= IntPtr.Zero; 
			// With no module handle and empty text, the popup is identified only by idString
			// within the named stream.
			popup.idString			= idString; 
			popup.pszText			= String.Empty; 
			popup.pt				= new Point(); 
			// Anchors the popup at the control's top-left corner in screen coordinates. For
			// example, a control at client (0,0) of a form whose client area starts at screen
			// (200,150) gives (200,150).
			popup.pt.x				= ctrl.PointToScreen(new System.Drawing.Point()).X; 
			popup.pt.y				= ctrl.PointToScreen(new System.Drawing.Point()).Y; 
			// -1 asks for the default colours.
			popup.clrForeground		= unchecked((uint)-1); 
			popup.clrBackground		= unchecked((uint)-1); 
			popup.rcMargins			= new Rect(); 
			// A 10-pixel margin on every side of the popup text.
			popup.rcMargins.left    = 10; 
			popup.rcMargins.top     = 10; 
			popup.rcMargins.right   = 10; 
			popup.rcMargins.bottom  = 10; 

			
			// HtmlHelp takes a raw pointer, so the struct is copied into unmanaged memory; the
			// buffer is new, so nothing old needs deleting. Its strings are freed with it.
			IntPtr ptrPopup			= Marshal.AllocHGlobal( Marshal.SizeOf( popup ) ); 
			Marshal.StructureToPtr(popup, ptrPopup, false );
				
			HtmlHelp(ctrl.Handle, sHelpFileName + "::/" + sCSStreamName, HH_DISPLAY_TEXT_POPUP, ptrPopup); 
			Marshal.DestroyStructure(ptrPopup, typeof(HH_POPUP));
			Marshal.FreeHGlobal(ptrPopup); 
	
		} 

		/// <summary>
		/// The wide-character entry point, with strings marshaled as UTF-16 to match it.
		/// </summary>
		[DllImport("hhctrl.ocx", EntryPoint = "HtmlHelpW", CharSet = CharSet.Unicode)] 
		private static extern IntPtr HtmlHelp(IntPtr caller, string File, UInt32 Command, IntPtr Data); 
		/// <summary>
		/// The private name hides System.Drawing.Point inside this class, which is why
		/// ShowContextHelp spells out System.Drawing.Point in full.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)] 
		private struct Point 
		{ 
			public int       x; 
			public int       y; 
		} 
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)] 
		private struct Rect 
		{ 
			public int       left; 
			public int       top; 
			public int       right; 
			public int       bottom; 
		} 
		/// <summary>
		/// Strings are marshaled as pointers to wide-character strings, so the field order here
		/// fixes the native offsets.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)] 
		private struct HH_POPUP 
		{ 
			public int cbStruct; 
			public IntPtr hinst; 
			public uint idString; 
			[MarshalAs(UnmanagedType.LPWStr)] 
			public string			pszText; 
			public Point			pt; 
			public uint clrForeground; 
			public uint clrBackground; 
			public Rect rcMargins; 
			[MarshalAs(UnmanagedType.LPWStr)] 
			public string			pszFont; 
		} 


	}//class end 
}

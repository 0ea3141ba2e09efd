/*
 * Declares the managed wrappers for a COM control that is addressed by COM port number and handles
 * barcode data. Every member of OPN2001CtlClass is extern, so calls go straight to the unmanaged
 * object through the DispIds given here. The events it raises are described by OPN2001CtlEvents
 * and subscribed to with the three delegates. Adding a handler to an event on the class hooks up
 * the connection point named in ComSourceInterfaces, and callbacks then arrive with the arguments
 * declared in the event interface.
 */
using System;
using System.Runtime.InteropServices;

namespace OPNConnector
{
	/// <summary>
	/// The ComSourceInterfaces string is a list of source interface names ended by a double null.
	/// FCanCreate with the Guid lets new OPN2001CtlClass() create the COM object.
	/// ClassInterfaceType.None means no class interface is generated, so members are reached
	/// through the implemented interfaces.
	/// </summary>
	[ComImport, ComSourceInterfaces("OPNConnector.OPN2001CtlEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("B380A276-ABFC-4B3E-863C-C59FE840443C"), ClassInterface(ClassInterfaceType.None)]
	public class OPN2001CtlClass : IOPN2001Ctl, OPN2001Ctl, OPN2001CtlEvents_Event
	{
		// Methods
		[DispId(1)]
		public virtual extern int Init([In] int nComPort);
		/// <summary>
		/// The DispIds must match the control's dispatch table. They skip values such as 0x16,
		/// 0x17, 0x26 and 0x27, so they cannot be renumbered by position. No method uses
		/// PreserveSig, so a failing HRESULT surfaces as an exception and the int is the method's
		/// out-retval.
		/// </summary>
		[DispId(2)]
		public virtual extern int InitEx([In] int nComPort);
		[DispId(3)]
		public virtual extern int Restore();
		[DispId(4)]
		public virtual extern int WakeUp();
		[DispId(5)]
		public virtual extern int DataAvailable();
		[DispId(6)]
		public virtual extern int ReadData();
		[DispId(7)]
		public virtual extern int ClearData();
		[DispId(8)]
		public virtual extern int PowerDown();
		[DispId(9)]
		public virtual extern int GetTime([Out, MarshalAs(UnmanagedType.Struct)] out object CurrTime);
		[DispId(10)]
		public virtual extern int SetTime([In, MarshalAs(UnmanagedType.Struct)] object CurrTime);
		[DispId(11)]
		public virtual extern int SetDefaults();
		[DispId(12)]
		public virtual extern int GetPacket([Out, MarshalAs(UnmanagedType.BStr)] out string szData, [In] int nBcrNr);
		[DispId(13)]
		public virtual extern int GetDeviceId([Out, MarshalAs(UnmanagedType.BStr)] out string cDeviceId);
		[DispId(14)]
		public virtual extern int GetProtocol();
		[DispId(15)]
		public virtual extern int GetSystemStatus();
		[DispId(0x10)]
		public virtual extern int GetSwVersion([Out, MarshalAs(UnmanagedType.BStr)] out string szSwVersion);
		[DispId(0x11)]
		public virtual extern int GetASCIIMode();
		[DispId(0x12)]
		public virtual extern int GetRTCMode();
		[DispId(0x13)]
		public virtual extern int SetRetryCount([In] int nRetries);
		[DispId(20)]
		public virtual extern int GetRetryCount();
		[DispId(0x15)]
		public virtual extern int GetDllVersion([Out, MarshalAs(UnmanagedType.BStr)] out string szDllVersion);
		[DispId(0x18)]
		public virtual extern int GetCodeType([In] int nBcrCodeID, [Out, MarshalAs(UnmanagedType.BStr)] out string szCodeTypeBuf);
		[DispId(0x19)]
		public virtual extern int ReadRawData([Out, MarshalAs(UnmanagedType.BStr)] out string aResultBuf);
		[DispId(0x1a)]
		public virtual extern int SetParam([In] int nParamNr, [In, MarshalAs(UnmanagedType.Struct)] object ParamVal);
		[DispId(0x1b)]
		public virtual extern int GetParam([In] int nParamNr, [Out, MarshalAs(UnmanagedType.Struct)] out object ParamVal);
		[DispId(0x1c)]
		public virtual extern int Interrogate();
		[DispId(0x1d)]
		public virtual extern int GetCTS();
		[DispId(30)]
		public virtual extern int SetDTR([In] int nOn);
		[DispId(0x1f)]
		public virtual extern int GetDSR();
		[DispId(0x20)]
		public virtual extern int SetDebugMode([In] int nOn);
		[DispId(0x21)]
		public virtual extern int StartPolling();
		[DispId(0x22)]
		public virtual extern int StopPolling();
		[DispId(0x23)]
		public virtual extern int EnablePolling();
		[DispId(0x24)]
		public virtual extern int DisablePolling();
		[DispId(0x25)]
		public virtual extern int GetCommInfo([In] int nComPort);
		[DispId(40)]
		public virtual extern void InitProgram([In, MarshalAs(UnmanagedType.BStr)] string strWorkingDirectory, [In, MarshalAs(UnmanagedType.BStr)] string strDllName);
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(0x29)]
		public virtual extern string GetAtlLog();
		[DispId(0x2a)]
		public virtual extern void NotifyWithData([In] bool bDataIncluded);
		[DispId(0x2b)]
		public virtual extern void RepeatRead();
		/// <summary>
		/// The returned SAFEARRAY is marshaled to System.Array, so callers must cast its elements
		/// themselves.
		/// </summary>
		[DispId(0x2c)]
		public virtual extern Array GetBarcodeData();
		[DispId(0x2d)]
		public virtual extern int GetNumberOfBarcodes();
		[DispId(0x2e)]
		public virtual extern void FinishedLoggingData();
		[DispId(0x2f)]
		public virtual extern void SetParentThreadID([In] uint threadid);

		// Events
		public virtual extern event OPN2001CtlEvents_NewDataAvailableNotificationEventHandler NewDataAvailableNotification;
		/// <summary>
		/// The add and remove accessors of these extern events are supplied by the runtime's
		/// connection-point support, not by managed code.
		/// </summary>
		public virtual extern event OPN2001CtlEvents_OnBarcodeDataReceivedEventHandler OnBarcodeDataReceived;
		public virtual extern event OPN2001CtlEvents_OnCommunicationErrorEventHandler OnCommunicationError;
	}

	/// <summary>
	/// As an IDispatch source interface, callbacks are matched by DispId through Invoke, not by
	/// vtable order.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), Guid("6C31F93E-8927-439B-AC9C-F35E807B995F")]
	public interface OPN2001CtlEvents
	{
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		[DispId(1)]
		void NewDataAvailableNotification([In] int ComPort, [In] int NumBarcodesRead);
		[DispId(2)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		void OnBarcodeDataReceived([In] int ComPort, [In] int NumBarcodesRead, [In] Array ppsaData);
		[DispId(3)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		void OnCommunicationError([In] int ComPort, [In] int ErrorCode, [In, MarshalAs(UnmanagedType.BStr)] string ErrorDescription, [In, MarshalAs(UnmanagedType.BStr)] string Operation);
	}

	/// <summary>
	/// ComVisible(false) keeps these delegates out of any exported type library; they are only used
	/// by .NET subscribers.
	/// </summary>
	[ComVisible(false)]
	public delegate void OPN2001CtlEvents_NewDataAvailableNotificationEventHandler([In] int ComPort, [In] int NumBarcodesRead);

	[ComVisible(false)]
	public delegate void OPN2001CtlEvents_OnBarcodeDataReceivedEventHandler([In] int ComPort, [In] int NumBarcodesRead, [In] Array ppsaData);

	[ComVisible(false)]
	public delegate void OPN2001CtlEvents_OnCommunicationErrorEventHandler([In] int ComPort, [In] int ErrorCode, [In, MarshalAs(UnmanagedType.BStr)] string ErrorDescription, [In, MarshalAs(UnmanagedType.BStr)] string Operation);
}

/*
 * Declares the managed COM interop surface for a barcode-reading control: a dual interface whose
 * calls the runtime sends to the COM object, and a sink class that receives the object's three
 * event callbacks and hands each one to a delegate. The sink implements OPN2001CtlEvents and keeps
 * one public delegate per event; a callback that arrives with no delegate assigned is dropped
 * without error. The interface is ComImport and dual, so its members are reached in two ways:
 * through DispIds for late-bound IDispatch calls, and through vtable slots set by declaration
 * order. For that reason members must not be reordered or inserted.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OPNConnector {
    // Description: OPN2001CtlEvents_SinkHelper
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class OPN2001CtlEvents_SinkHelper : OPN2001CtlEvents {
        // Fields
        public OPN2001CtlEvents_NewDataAvailableNotificationEventHandler m_NewDataAvailableNotificationDelegate;
        /// <summary>
        /// Each delegate field is public and may be null. The matching callback below checks its
        /// field before invoking it, so leaving a field unassigned simply turns that event off.
        /// </summary>
        public OPN2001CtlEvents_OnBarcodeDataReceivedEventHandler m_OnBarcodeDataReceivedDelegate;
        public OPN2001CtlEvents_OnCommunicationErrorEventHandler m_OnCommunicationErrorDelegate;
        /// <summary>
        /// The cookie starts at zero in the constructor, and nothing in this class reads or changes
        /// it after that.
        /// </summary>
        public int m_dwCookie;

        // Methods
        public void NewDataAvailableNotification(int comPort, int status)
        {
            // Invokes the handler only when one is assigned. An exception thrown by the handler is
            // not caught here and propagates out of this callback.
            if (m_NewDataAvailableNotificationDelegate != null) {
                m_NewDataAvailableNotificationDelegate(comPort, status);
                return;
            }
            return;
        }

        /// <summary>
        /// The barcodes array is forwarded unchanged, and barcodeCount is passed exactly as
        /// received, without being checked against barcodes.Length.
        /// </summary>
        public void OnBarcodeDataReceived(int comPort, int barcodeCount, Array barcodes)
        {
            if (m_OnBarcodeDataReceivedDelegate != null) {
                m_OnBarcodeDataReceivedDelegate(comPort, barcodeCount, barcodes);
                return;
            }
            return;
        }

        /// <summary>
        /// Both strings are forwarded as received, with no null or empty checks, so a handler must
        /// cope with either case itself.
        /// </summary>
        public void OnCommunicationError(int comPort, int errorCode, string errorMessage, string details)
        {
            if (m_OnCommunicationErrorDelegate != null) {
                m_OnCommunicationErrorDelegate(comPort, errorCode, errorMessage, details);
                return;
            }
            return;
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink. It starts
        /// with all three delegates null and the cookie at zero.
        /// </summary>
        internal OPN2001CtlEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_NewDataAvailableNotificationDelegate = null;
            this.m_OnBarcodeDataReceivedDelegate = null;
            this.m_OnCommunicationErrorDelegate = null;
            return;
        }
    }



    /// <summary>
    /// PreserveSig is not applied, so for each method the runtime turns a failing native HRESULT
    /// into an exception. The managed int return is the method's retval value, not the HRESULT.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("78B0A3F8-058E-446E-B38E-5C22C34275C6"), ComImport]
    public interface IOPN2001Ctl {
        // Methods
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Init([In] int nComPort);
        
        /// <summary>
        /// DispIds mostly follow declaration order, but the numbering has gaps (22, 23, 38, 39).
        /// Changing an id breaks late-bound callers even when the vtable order is kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        int InitEx([In] int nComPort);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        int Restore();

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int WakeUp();

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DataAvailable();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        int ReadData();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        int ClearData();

        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int PowerDown();

        /// <summary>
        /// The VARIANT is marshaled as object, so the caller must check its runtime type before
        /// casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        int GetTime([Out, MarshalAs(UnmanagedType.Struct)] out object CurrTime);

        /// <summary>
        /// Whatever object is passed is converted to a VARIANT by the default marshaling rules for
        /// its runtime type.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetTime([In, MarshalAs(UnmanagedType.Struct)] object CurrTime);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        int SetDefaults();

        /// <summary>
        /// The BSTR is marshaled into a managed string, and the interop layer frees the native
        /// buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        int GetPacket([Out, MarshalAs(UnmanagedType.BStr)] out string szData, [In] int nBcrNr);

        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetDeviceId([Out, MarshalAs(UnmanagedType.BStr)] out string cDeviceId);

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetProtocol();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        int GetSystemStatus();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(16)]
        int GetSwVersion([Out, MarshalAs(UnmanagedType.BStr)] out string szSwVersion);

        [DispId(17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetASCIIMode();

        [DispId(18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetRTCMode();

        [DispId(19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetRetryCount([In] int nRetries);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        int GetRetryCount();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(21)]
        int GetDllVersion([Out, MarshalAs(UnmanagedType.BStr)] out string szDllVersion);

        /// <summary>
        /// Mixes an [In] int with an [Out] BSTR; the int return is still the retval.
        /// </summary>
        [DispId(24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetCodeType([In] int nBcrCodeID, [Out, MarshalAs(UnmanagedType.BStr)] out string szCodeTypeBuf);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(25)]
        int ReadRawData([Out, MarshalAs(UnmanagedType.BStr)] out string aResultBuf);
        
        /// <summary>
        /// The VARIANT's accepted type depends on the native side for nParamNr, and nothing here
        /// validates it.
        /// </summary>
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetParam([In] int nParamNr, [In, MarshalAs(UnmanagedType.Struct)] object ParamVal);

        /// <summary>
        /// Counterpart of SetParam. The returned object is typed only by the VARIANT the native
        /// side fills in.
        /// </summary>
        [DispId(27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetParam([In] int nParamNr, [Out, MarshalAs(UnmanagedType.Struct)] out object ParamVal);

        [DispId(28), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Interrogate();

        [DispId(29), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetCTS();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        int SetDTR([In] int nOn);

        [DispId(31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetDSR();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(32)]
        int SetDebugMode([In] int nOn);

        [DispId(33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int StartPolling();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(34)]
        int StopPolling();

        [DispId(35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int EnablePolling();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(36)]
        int DisablePolling();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(37)]
        int GetCommInfo([In] int nComPort);

        /// <summary>
        /// Methods returning void have no retval, but a failing HRESULT still raises an exception.
        /// Ids 38 and 39 are skipped before this entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        void InitProgram([In, MarshalAs(UnmanagedType.BStr)] string strWorkingDirectory, [In, MarshalAs(UnmanagedType.BStr)] string strDllName);

        /// <summary>
        /// The return value is marked as BSTR, so the string comes back directly instead of through
        /// an out parameter.
        /// </summary>
        [DispId(41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAtlLog();

        /// <summary>
        /// In COM interop a bool parameter marshals by default as VARIANT_BOOL.
        /// </summary>
        [DispId(42), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NotifyWithData([In] bool bDataIncluded);

        [DispId(43), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RepeatRead();

        /// <summary>
        /// By default a System.Array return marshals from a SAFEARRAY, so the element type is only
        /// known at runtime.
        /// </summary>
        [DispId(44), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Array GetBarcodeData();

        [DispId(45), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetNumberOfBarcodes();

        [DispId(46), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FinishedLoggingData();

        /// <summary>
        /// The thread id is passed as an unsigned 32-bit value.
        /// </summary>
        [DispId(47), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetParentThreadID([In] uint threadid);
    }
}

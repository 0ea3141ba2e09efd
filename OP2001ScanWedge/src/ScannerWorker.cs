/*
 * Talks to the OPN-2001 scanner through the OPN2001 control: connects on a COM port, reads the
 * scanner's id, software version and battery status, downloads the barcodes into a table and
 * hands it to the main form's logging, erases the scanner memory, reads and sets the scanner
 * clock and its parameters, and runs Auto Download through the control's polling events. The
 * control class is named by the ScannerControl application setting; without it the installed COM
 * control is used. Every control call returns a negative number on failure.
 */
using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using OPNConnector;

namespace OP2001ScanWedge
{
    /// <summary>
    /// Holds one control and its connection state. Reads, erases and the polling start all go
    /// through Connect, so any of them can open a port or switch to a new one. The _connected and
    /// _polling flags make repeated Disconnect and DeaktivirajPolling calls do nothing.
    /// </summary>
    public class ScannerWorker : IDisposable
    {
        /// <summary>
        /// Connect passes an empty table here, which clears the barcode display before any
        /// download.
        /// </summary>
        public delegate void BarcodesCallback(DataTable dt);
        public delegate void ConnectedStateCallback();
        /// <summary>
        /// Event number 1 marks a failed read, a failed erase or a communication error, and 100
        /// marks the evaluation session limit.
        /// </summary>
        public delegate void ScannerEventCallback(int EventNumber, String extraInfo);

        private MainProg _mainProg;
        private MainProg.SetTextCallback _status;
        private BarcodesCallback _barcodes;
        private ConnectedStateCallback _connectedStateChanged;
        private ScannerEventCallback _scannerEvent;
        private OPN2001Ctl _ctl;
        /// <summary>
        /// Serializes ReadBarcodes, so a polling notification and a manual download can never read,
        /// log and erase the scanner memory at the same time.
        /// </summary>
        private readonly object _readLock = new object();
        /// <summary>
        /// 0 means not connected, since Connect accepts only ports from 1 up.
        /// </summary>
        private int _connectedPort = 0;
        private bool _connected = false;
        private bool _polling = false;
        private string _scannerID = "";
        private string _osVersion = "";
        private string _batteryStatus = "";

        public ScannerWorker(MainProg mainProg, MainProg.SetTextCallback status, BarcodesCallback barcodes,
                             ConnectedStateCallback connectedStateChanged, ScannerEventCallback scannerEvent)
        {
            _mainProg = mainProg;
            _status = status;
            _barcodes = barcodes;
            _connectedStateChanged = connectedStateChanged;
            _scannerEvent = scannerEvent;
            try
            {
                // The setting holds a type name for Type.GetType. With throwOnError true, a name
                // that can't be resolved throws, and the catch below handles it like any other
                // load failure.
                string controlType = ConfigurationManager.AppSettings["ScannerControl"];
                if (string.IsNullOrEmpty(controlType))
                    _ctl = new OPN2001CtlClass();
                else
                    _ctl = (OPN2001Ctl)Activator.CreateInstance(Type.GetType(controlType, true));
                // Handlers are attached once here and removed in Dispose.
                _ctl.NewDataAvailableNotification += OnNewDataAvailable;
                _ctl.OnCommunicationError += OnCommunicationError;
            }
            catch (Exception ex)
            {
                // A null control makes Connect, Disconnect, DeaktivirajPolling,
                // WakeAndGetScanerID, GetDllVersion and the clock methods return early.
                // ReadBarcodes, EraseBarcodes and AktivirajPolling then stop at Connect.
                _ctl = null;
                _status("OPN-2001 control could not be loaded! " + ex.Message);
            }
        }

        #region barcode tables
        /// <summary>
        /// The table a download fills: barcode, scanner clock time, symbology and scanner id.
        /// </summary>
        public static DataTable GetBarcodeDataTable()
        {
            // The column order matches the order of the values AddPacket passes to Rows.Add.
            DataTable dt = new DataTable("Barcodes");
            dt.Columns.Add("Barcode", typeof(string));
            dt.Columns.Add("ScannerRTC", typeof(DateTime));
            dt.Columns.Add("BarcodeType", typeof(string));
            dt.Columns.Add("ScannerID", typeof(string));
            return dt;
        }

        /// <summary>
        /// The download table with the columns the logging adds: session, system time and count.
        /// </summary>
        public static DataTable GetBarcodeDataTableEx()
        {
            // Starting from the download table keeps its four columns first, so a row filled by
            // position still lines up.
            DataTable dt = GetBarcodeDataTable();
            dt.Columns.Add("SessionCounter", typeof(int));
            dt.Columns.Add("SysTime", typeof(DateTime));
            dt.Columns.Add("BarcodeCount", typeof(int));
            return dt;
        }
        #endregion

        #region connection
        public int GetConnectedPort { get { return _connectedPort; } }
        public bool GetConnectedState { get { return _connected; } }
        public string GetScannerID { get { return _scannerID; } }
        public string GetOSVersion { get { return _osVersion; } }
        public string GetSystemBatteryStatus { get { return _batteryStatus; } }

        /// <summary>
        /// Connecting again to the connected port returns true without touching the scanner. A
        /// different port disconnects first. Otherwise Init opens the port. On success the scanner
        /// info is read, listeners are told, the display is cleared and Auto Download starts when
        /// configured.
        /// </summary>
        public bool Connect(int port)
        {
            if (_ctl == null || port < 1)
            {
                _status("OPN-2001 scanner: no COM port to connect to.");
                return false;
            }
            // This shortcut lets ReadBarcodes, EraseBarcodes and AktivirajPolling call Connect on
            // every use at no cost.
            if (_connected && _connectedPort == port)
                return true;
            if (_connected)
                Disconnect();
            int rc = _ctl.Init(port);
            if (rc < 0)
            {
                _status("Connecting to OPN-2001 on COM" + port + " failed! Error: " + rc);
                return false;
            }
            _connectedPort = port;
            _connected = true;
            ReadScannerInfo();
            _status("OPN-2001 connected on COM" + port + ". Scanner ID: " + _scannerID);
            _connectedStateChanged();
            _barcodes(GetBarcodeDataTable());
            // AktivirajPolling calls Connect again, which returns at the shortcut because
            // _connected is already true.
            if (MainProg.pconf.A_AutoDownloadBarcodes)
                AktivirajPolling(port);
            return true;
        }

        /// <summary>
        /// Polling is stopped before the control's Restore call. _connectedPort is cleared only
        /// after the status text that still names the port.
        /// </summary>
        public void Disconnect()
        {
            if (_ctl == null || !_connected)
                return;
            DeaktivirajPolling();
            _ctl.Restore();
            _connected = false;
            _status("OPN-2001 disconnected from COM" + _connectedPort);
            _connectedPort = 0;
            _scannerID = "";
            _osVersion = "";
            _batteryStatus = "";
            _connectedStateChanged();
        }

        /// <summary>
        /// A failed id or version read leaves an empty string rather than stale text. Only bit 0 of
        /// the status decides the battery text: 3 &amp; 1 = 1 gives "Battery Low", while 2 &amp; 1
        /// = 0 gives "Battery OK".
        /// </summary>
        private void ReadScannerInfo()
        {
            string text;
            _ctl.WakeUp();
            _scannerID = _ctl.GetDeviceId(out text) < 0 ? "" : text;
            _osVersion = _ctl.GetSwVersion(out text) < 0 ? "" : text;
            int status = _ctl.GetSystemStatus();
            if (status < 0)
                _batteryStatus = "Battery status unknown";
            else
                _batteryStatus = (status & 1) == 0 ? "Battery OK" : "Battery Low";
        }

        /// <summary>
        /// Refreshes only _scannerID; if a call fails, the previous id stays.
        /// </summary>
        public bool WakeAndGetScanerID()
        {
            if (_ctl == null || !_connected || _ctl.WakeUp() < 0)
                return false;
            string id;
            if (_ctl.GetDeviceId(out id) < 0)
                return false;
            _scannerID = id;
            return true;
        }

        /// <summary>
        /// Returns display text even when no control was loaded.
        /// </summary>
        public string GetDllVersion()
        {
            string version = "";
            if (_ctl == null || _ctl.GetDllVersion(out version) < 0)
                return "not available";
            return version;
        }
        #endregion

        #region barcodes
        /// <summary>
        /// Downloads the scanner memory, shows it and runs the active logging services. In
        /// evaluation mode the download stops once MainProg.MaxSessionCounter sessions were logged.
        /// eraseAfterLogging clears the scanner once the logging succeeded, as Auto Download does.
        /// </summary>
        public bool ReadBarcodes(int port, bool calledFromPolling, bool eraseAfterLogging)
        {
            lock (_readLock)
            {
                // When MainProg.keder is not 1 and the session count has reached the limit,
                // polling is stopped before event 100 is raised. This way Auto Download does not
                // keep retrying.
                if (MainProg.keder != 1 && MainProg.SessionCounter >= MainProg.MaxSessionCounter)
                {
                    DeaktivirajPolling();
                    _scannerEvent(100, "Evaluation version: the limit of " + MainProg.MaxSessionCounter
                        + " download sessions is reached. Please register the program, or restart it to continue evaluation.");
                    return false;
                }
                if (!Connect(port))
                    return false;
                _ctl.WakeUp();
                // A non-negative result is used as the packet count, and GetPacket then fetches
                // the packets by zero-based index.
                int count = _ctl.ReadData();
                if (count < 0)
                {
                    _scannerEvent(1, "Reading barcodes from COM" + port + " failed! Error: " + count);
                    return false;
                }
                DataTable dt = GetBarcodeDataTable();
                for (int i = 0; i < count; i++)
                {
                    string packet;
                    if (_ctl.GetPacket(out packet, i) < 0)
                    {
                        _scannerEvent(1, "Reading barcode " + (i + 1) + " from COM" + port + " failed!");
                        // One unreadable packet abandons the whole download, so nothing is shown,
                        // logged or erased.
                        return false;
                    }
                    AddPacket(dt, packet);
                }
                dt.AcceptChanges();
                _status(count + " barcodes read from OPN-2001 " + _scannerID);
                _barcodes(dt);
                // An empty scanner is shown, but there is no logging, no FinishedLoggingData call
                // and no erase.
                if (count == 0)
                    return true;
                bool logged = _mainProg.ActivateLogging(dt, _mainProg, calledFromPolling);
                // Called whether or not logging succeeded. Erasing follows only when logging
                // succeeded and eraseAfterLogging is set, so after a failed log the barcodes stay
                // on the scanner.
                _ctl.FinishedLoggingData();
                if (logged && eraseAfterLogging)
                    return EraseBarcodes(port, calledFromPolling);
                return logged;
            }
        }

        /// <summary>
        /// A packet is "codeId|barcode|yyyyMMddHHmmss", the time on the scanner's clock. The barcode
        /// may itself hold '|' (Code 128), so the fields are the parts before the first and after
        /// the last one.
        /// </summary>
        private void AddPacket(DataTable dt, string packet)
        {
            // For "3|A|B|" followed by 14 digits, first is 1 and last is 5, so the barcode is
            // Substring(2, 3) = "A|B". A packet with no '|' makes Substring throw, and a bad id or
            // time makes the Parse calls throw.
            int first = packet.IndexOf('|'), last = packet.LastIndexOf('|');
            string codeType;
            _ctl.GetCodeType(int.Parse(packet.Substring(0, first)), out codeType);
            DateTime scanned = DateTime.ParseExact(packet.Substring(last + 1), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            dt.Rows.Add(packet.Substring(first + 1, last - first - 1), scanned, codeType, _scannerID);
        }

        /// <summary>
        /// Goes through Connect, so it may open or switch the port before clearing the scanner
        /// memory.
        /// </summary>
        public bool EraseBarcodes(int port, bool calledFromPolling)
        {
            if (!Connect(port))
                return false;
            int rc = _ctl.ClearData();
            if (rc < 0)
            {
                _scannerEvent(1, "Erasing barcodes on COM" + port + " failed! Error: " + rc);
                return false;
            }
            _status("Barcodes erased from scanner memory.");
            return true;
        }
        #endregion

        #region auto download
        /// <summary>
        /// Runs the control's NotifyWithData, EnablePolling and StartPolling in that order.
        /// _polling is set only when StartPolling succeeds, so a later call can try again after a
        /// failure.
        /// </summary>
        public void AktivirajPolling(int port)
        {
            if (!Connect(port) || _polling)
                return;
            _ctl.NotifyWithData(false);
            _ctl.EnablePolling();
            int rc = _ctl.StartPolling();
            if (rc < 0)
            {
                _status("Auto Download could not start on COM" + port + "! Error: " + rc);
                return;
            }
            _polling = true;
            _status("Auto Download active on COM" + port + ". Waiting for barcodes...");
        }

        /// <summary>
        /// Stops polling before disabling it, the reverse of the start order.
        /// </summary>
        public void DeaktivirajPolling()
        {
            if (_ctl == null || !_polling)
                return;
            _ctl.StopPolling();
            _ctl.DisablePolling();
            _polling = false;
        }

        /// <summary>
        /// Downloads with erase-after-logging on the port the event names. It is skipped when
        /// polling was stopped or MainProg.get_continue returns false.
        /// </summary>
        private void OnNewDataAvailable(int ComPort, int NumBarcodesRead)
        {
            if (_polling && _mainProg.get_continue())
                ReadBarcodes(ComPort, true, true);
        }

        private void OnCommunicationError(int ComPort, int ErrorCode, string ErrorDescription, string Operation)
        {
            _scannerEvent(1, "OPN-2001 communication error on COM" + ComPort + " (" + Operation + "): " + ErrorDescription);
        }
        #endregion

        #region clock and parameters
        /// <summary>
        /// Always returns display text: a not-connected note, an error with its code, or the
        /// control's time converted to DateTime and formatted with the configured date format.
        /// </summary>
        public string GetScannerTime()
        {
            object time;
            if (_ctl == null || !_connected)
                return "Scanner not connected.";
            int rc = _ctl.GetTime(out time);
            if (rc < 0)
                return "Reading scanner time failed! Error: " + rc;
            return "Scanner time: " + Convert.ToDateTime(time).ToString(MainProg.pconf.LanguageDateFormat);
        }

        /// <summary>
        /// Writes the PC's local time to the scanner and reports it in the configured format.
        /// </summary>
        public bool SetScannerTime()
        {
            if (_ctl == null || !_connected)
                return false;
            DateTime now = DateTime.Now;
            int rc = _ctl.SetTime(now);
            if (rc < 0)
            {
                _status("Setting scanner time failed! Error: " + rc);
                return false;
            }
            _status("Scanner time set to " + now.ToString(MainProg.pconf.LanguageDateFormat));
            return true;
        }

        /// <summary>
        /// The parameter's value on the scanner, or 0 when it can't be read.
        /// </summary>
        public int GetParam(int paramNumber, string key)
        {
            // A failed read is reported through the status callback and returns 0, the same value
            // a parameter may really hold.
            object value;
            int rc = _ctl.GetParam(paramNumber, out value);
            if (rc < 0)
            {
                _status("Reading parameter <" + key + "> failed! Error: " + rc);
                return 0;
            }
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// True when the control returns zero or more.
        /// </summary>
        public bool SetProperty(int paramNumber, int value)
        {
            return _ctl.SetParam(paramNumber, value) >= 0;
        }

        public bool RestToDefaults()
        {
            return _ctl.SetDefaults() >= 0;
        }
        #endregion

        /// <summary>
        /// Disconnect runs while _ctl is still set, so polling stops and the port is released. The
        /// handlers are then removed, and the null _ctl makes later Connect calls return false.
        /// </summary>
        public void Dispose()
        {
            Disconnect();
            if (_ctl != null)
            {
                _ctl.NewDataAvailableNotification -= OnNewDataAvailable;
                _ctl.OnCommunicationError -= OnCommunicationError;
            }
            _ctl = null;
        }
    }
}

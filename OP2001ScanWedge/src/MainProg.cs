/*
 * Main window: it finds the scanner's COM port, drives a ScannerWorker to connect, read and erase,
 * shows downloaded barcodes and a status log, and hands each table to DataLoggerClass through
 * ActivateLogging. The static pconf holds the configuration that handlers read and write, and most
 * UI changes save it to config.xml. FindSerialComm fills three parallel port arrays,
 * NadjiOpticonDesc picks the scanner's port from them into opticonOnComPort, and WM_DEVICECHANGE
 * repeats this as ports come and go. Worker threads reach the controls only through Invoke.
 * Closing the window hides it in the tray unless an exit or shutdown allows the close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Data;
using System.Security.Cryptography;
using System.Threading;
using System.Text;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Runtime.InteropServices.ComTypes;
using System.Reflection;
using System.Security.Permissions; 
using WinHelpLib;

namespace OP2001ScanWedge
{
    /// <summary>
    /// Besides the form, the class holds static state read by other classes: pconf, the session
    /// counters, AppExeDir, keder and the crypto settings.
    /// </summary>
    public class MainProg : System.Windows.Forms.Form
    {
        #region global definitions

        /// <summary>
        /// Size of the three port arrays and of the COM list in the combo box, which offers COM1 to
        /// COM255 after None.
        /// </summary>
        private const int maxPorts = 256;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Number of current entries at the start of the three arrays below. FillComPortList sets
        /// it, and entries past it may still hold values from an earlier call.
        /// </summary>
        public int prtCntFound = 0;
        /// <summary>
        /// Parallel arrays: index i holds the number, name and description of the same port.
        /// </summary>
        public int[] comPorts = new int[maxPorts];
        public string[] strPortNames = new string[maxPorts];
        public string[] strPortDescriptions = new string[maxPorts];
        /// <summary>
        /// Created in Main_Load and set to null by the exit commands.
        /// </summary>
        public ScannerWorker scan = null;
        private HTMLHelpEx helpchm = null;

        /// <summary>
        /// Chooses the algorithm used by EncrypterTransform and DecrypterTransform.
        /// </summary>
        public static MainProg.Crypter CrypterMode = MainProg.Crypter.RijndaelManaged;
        /// <summary>
        /// Must already exist when the constructor runs, since the constructor calls setParent on
        /// it. Importing a configuration replaces the whole object.
        /// </summary>
        public static ProgramConfig pconf = null;
        /// <summary>
        /// Key bytes for both transform properties, which pass it as key and IV alike; it must be
        /// set before either property is read.
        /// </summary>
        public static byte[] keyex;

        /// <summary>
        /// Delegate through which ActivateLogging invokes ActivateLoggingEx on the UI thread.
        /// </summary>
        public ActivateLoggingExDelegate ptrActivateLogging;
        /// <summary>
        /// Handle that keeps the delegate above reachable; it is freed only on the shutdown path of
        /// Main_FormClosing.
        /// </summary>
        private GCHandle CuvarPtrActivateLogging;

        /// <summary>
        /// Time of the last port arrival; WndProc ignores removal messages that come within two
        /// seconds of it.
        /// </summary>
        DateTime arriveTimePort = DateTime.Now;
        /// <summary>
        /// COM number of the port whose description names the scanner, or 0 when none was found.
        /// </summary>
        public int opticonOnComPort = 0;
        /// <summary>
        /// dodaj drops every message while this is false. It becomes true in Main_Load after the
        /// grids and the COM list are filled, so earlier messages never reach the status list, and
        /// false again at shutdown.
        /// </summary>
        public bool _continue = false;
        /// <summary>
        /// The constructor sets it to a random value from 5 to 19 unless keder is 1.
        /// </summary>
        public static int MaxSessionCounter = 5;
        /// <summary>
        /// Incremented by each ActivateLoggingEx call and written to every row of that run.
        /// </summary>
        public static int SessionCounter = 0;
        /// <summary>
        /// Filled in Main_Load, where it is made to end in a backslash; Log2File uses it as the
        /// default directory.
        /// </summary>
        public static string AppExeDir = "";
        /// <summary>
        /// Set to 1 by MainLoad. The about box, the startup messages and the session counter setup
        /// all test for that value.
        /// </summary>
        public static int keder = 0;
        private DateTime _cmp1 = new DateTime();

        /// <summary>
        /// Native port enumeration: fills up to nSize port numbers plus name and description string
        /// pointers, and returns how many ports it found.
        /// </summary>
        [DllImport("PinvokeLib.dll", EntryPoint = "FindSerialComm")]
        internal static extern int FindSerialComm([In, Out]Int32[] slot, [In, Out]IntPtr[] str, [In, Out]IntPtr[] str2, int nSize);

        /// <summary>
        /// Sent when Windows asks whether the session may end; WndProc records it in
        /// systemShutdown.
        /// </summary>
        static int WM_QUERYENDSESSION = 0x0011;
        static bool systemShutdown = false;
        /// <summary>
        /// Win32 device-change message and event codes. WParam carries the event, and the header
        /// behind LParam gives the device type.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVTYP_PORT = 3;
        /// <summary>
        /// Passed to the about box, which shows its ProgramString1.
        /// </summary>
        private EncryptedSettings _khk = null;
        /// <summary>
        /// setParent and the logging delegate are set up before InitializeComponent, and the static
        /// pconf must exist before construction.
        /// </summary>
        public MainProg(EncryptedSettings khk, DateTime cmp1)
        {
            pconf.setParent(this);
            ptrActivateLogging = ActivateLoggingEx;
            // GCHandle.Alloc with the default handle type keeps the delegate object alive until
            // Free.
            CuvarPtrActivateLogging = GCHandle.Alloc(ptrActivateLogging);
            _khk = khk;
            _cmp1 = cmp1;
            InitializeComponent();
            if (keder!=1)
            {
                try
                {
                    Random r = new Random();
                    // Random.Next(15) returns 0 to 14, so the counter ends up between 5 and 19;
                    // the catch falls back to 11.
                    MaxSessionCounter = 5 + r.Next(15);
                }
                catch (Exception)
                {
                    MaxSessionCounter = 11;
                }
            }
            try
            {
                // Caps the window width at 930 pixels only when the primary screen is wider than
                // that; narrower screens keep the designer width.
                if (Screen.PrimaryScreen.Bounds.Width > 930)
                {
                    this.Width = 930;
                }
            }
            catch (Exception)
            {
            }
        }

        void Main_Load(object sender, EventArgs e)
        {
            try
            {
                // Tries the current directory, then the assembly's folder, then the application
                // base directory. If any step throws, the current directory with a backslash is
                // used.
                AppExeDir = Directory.GetCurrentDirectory();
                if (!Directory.Exists(AppExeDir))
                {
                    AppExeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    if (!Directory.Exists(AppExeDir))
                    {
                        AppExeDir = AppDomain.CurrentDomain.BaseDirectory;
                        if (!Directory.Exists(AppExeDir))
                        {
                            AppExeDir = AppDomain.CurrentDomain.BaseDirectory;
                        }
                    }
                }
            }
            catch (Exception)
            {
                AppExeDir = string.Format("{0}\\", Directory.GetCurrentDirectory());
            }
            AppExeDir = AppExeDir.Trim();
            // Guarantees the trailing separator, so paths such as the help file below can be built
            // by plain concatenation.
            if(!AppExeDir.EndsWith("\\"))
            {  AppExeDir += "\\"; }
            helpchm = new HTMLHelpEx(AppExeDir + "O2001SSW.chm", "");  // Must use the full path (could be blank)
            // The worker gets this form plus the callbacks it uses to report text, new barcode
            // tables, connection changes and error events.
            scan = new ScannerWorker(this, dodaj, FillListBarcodes, ScannerConnectedStateChanged, ScannerEvent);
            // With run-minimized set, the form goes to the tray after it is first shown; otherwise
            // it is shown, focused and activated.
            if (pconf.A_RunMinimized == true)
            {
                // Application.Run shows the form after Load, so hide it once Shown is done. Mono maps a
                // minimized form after such a Hide, so it is shown normal first.
                WindowState = FormWindowState.Normal;
                Shown += delegate { BeginInvoke(new MethodInvoker(minimizeInTray)); };
                // If this changes the check state, CheckStateChanged writes the same value back
                // into pconf and saves the configuration.
                MenuItemRunMinimized.Checked = true;
            }
            else
            {
                MenuItemRunMinimized.Checked = false;
                this.WindowState = FormWindowState.Normal;
                this.Show();
                this.Focus();
                this.Activate();
            }
            // Mirrors the configuration. The item's handler listens to Click, so setting Checked
            // here runs no handler.
            onLogErrorBringToFrontToolStripMenuItem.Checked = pconf.RaiseOnError;
            try
            {
                labelaScannerID.BorderStyle = BorderStyle.None;
                labelaScannerSoftware.BorderStyle = BorderStyle.None;
                labelaScannerStatus.BorderStyle = BorderStyle.None;
                labelaScannerProtocol.BorderStyle = BorderStyle.None;
            }
            finally
            {
            }

            //Load barcodes
            DataTable dt = ScannerWorker.GetBarcodeDataTable();
            // Fills the barcode grid with an empty table before any scanner data arrives. The
            // dodaj calls made in the process are dropped because _continue is still false.
            FillListBarcodes(dt);
            // Must run before the Active cells are written below, since those cells belong to the
            // rows created here.
            FillListLogOptions();

            //Add all available COM ports to combobox
            comboBoxCOMPorts.Items.Add("None");
            // Item index equals the COM number, with None at index 0. The code relies on this
            // wherever it sets SelectedIndex to a port number or reads it back as one.
            for (int i = 1; i < maxPorts; i++)
            {
                comboBoxCOMPorts.Items.Add("COM" + i);
            }
            dataLogOptionsGrid.ColumnHeadersBorderStyle = ProperColumnHeadersBorderStyle;
            _continue = true;


            FillComPortList();

            dodaj("http://www.scanwedge.example");
            // keder equal to 1 adds resource texts 14 and 13 with ProgramString1. Any other value
            // adds the link line here and resource text 9 further down.
            if (keder == 1)
            {
                string rst = AppStrings.GetResText(14) + " " + _khk.ProgramString1;
                
                dodaj(rst);
                rst  = "  "+ AppStrings.GetResText(13)+"   ";
                dodaj(rst);
            }
            else
            {
                dodaj("http://www.scanwedge.example/buy-now-o2001ssw-opn2001.html");  
            }
            // Passing null makes both managers set the check boxes from the configuration. A
            // changed Checked value then runs the CheckedChanged handlers, which save the
            // configuration and may connect to the scanner or start polling.
            DisplayManager_AutoFindCheckBox(null);
            DisplayManager_AutoDownloadCheckBox(null);
            if (keder != 1)
            {
                dodaj(" ");
                dodaj(AppStrings.GetResText(9));
            }
            // Each setter also writes its flag back into item 0 of its settings array. The grid
            // cell index follows the row order of FillListLogOptions.
            ActiveServiceFile = pconf.GetSeriveActive(pconf.Send2FileConfiguration);
            dataLogOptionsGrid[0, 0].Value = ActiveServiceFile;
            ActiveServiceKeys = pconf.GetSeriveActive(pconf.Send2KeysConfiguration);
            dataLogOptionsGrid[0, 1].Value = ActiveServiceKeys;
            ActiveServiceWEB = pconf.GetSeriveActive(pconf.Send2WEBConfiguration);
            dataLogOptionsGrid[0, 2].Value = ActiveServiceWEB;
            ActiveServiceEmail = pconf.GetSeriveActive(pconf.Log2emailConfiguration);
            dataLogOptionsGrid[0, 3].Value = ActiveServiceEmail;
            ActiveServiceFTP = pconf.GetSeriveActive(pconf.Send2FTPConfiguration);
            dataLogOptionsGrid[0, 4].Value = ActiveServiceFTP;
            ActiveServiceODBC = pconf.GetSeriveActive(pconf.Send2ODBCConfiguration);
            dataLogOptionsGrid[0, 5].Value = ActiveServiceODBC;
            // Starts the one-shot scanner search; the tick handler switches the timer off again.
            TraziSkenerTimer.Enabled = true;
            try
            {
                // A failed registration is reported inside the method; anything it throws is
                // ignored so that startup continues.
                RegisterHidNotifications();
            }
            catch (Exception)
            {
            }
            PopraviLogButtonsSize(null, null);
            try
            {
                // An exception from the version query leaves Load, since the finally block catches
                // nothing.
                dodaj("Commlib Version: " + scan.GetDllVersion());
            }
            finally
            {
            }
        }

        /// <summary>
        /// The close button only hides the window. Unless programExitInit was set by an exit
        /// command or Windows is ending the session, the close is cancelled and the form goes to
        /// the tray.
        /// </summary>
        void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (systemShutdown || e.CloseReason == CloseReason.WindowsShutDown)
            {
                // On shutdown the worker is disconnected, the delegate handle is freed and the
                // application exits.
                _continue = false;
                CancelScannerPoolingAndClosePort(0);
                e.Cancel = false;
                CuvarPtrActivateLogging.Free();
                Application.Exit();
            }
            else
            {
                // Processes pending window messages a hundred times before deciding whether to
                // cancel the close.
                for (int x = 0; x < 100; x++)
                {
                    Application.DoEvents();
                }
                if (!programExitInit)
                {
                    e.Cancel = true;
                    minimizeInTray();
                }
            }
        }

        /// <summary>
        /// Runs once after Load enables the timer. It searches the port list for the scanner and
        /// reports the mode; in manual mode it selects the saved COM port in the combo box.
        /// </summary>
        void TraziSkenerTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Disabled first, so no second tick can start while this one runs; the finally
                // block disables it again on every path.
                TraziSkenerTimer.Enabled = false;
                NadjiOpticonDesc(-1);
                if (pconf.A_AutoFindScanner)
                {
                    if (opticonOnComPort > 0)
                    {
                        if (pconf.A_AutoDownloadBarcodes)
                        {
                            // With auto download on, this tick only pumps messages.
                            Application.DoEvents();
                        }
                        else
                        {
                            if (opticonOnComPort > 0)
                            {
                                dodaj("OPN-2001 Scanner found on COM" + opticonOnComPort.ToString());
                                dodaj("Manual Read Mode. Press Read/Erase barcodes.");
                            }
                            else
                            {
                                dodaj("OPN-2001 Scanner not found.");
                            }
                        }
                    }
                    else
                    {
                        dodaj("Auto Find Scanner Enabled. Waiting for scanner...");
                    }
                }
                else
                {
                    if (pconf.ManualSelectedCOMPort > 0)
                    {
                        // Setting the index raises SelectedIndexChanged when it changes, which
                        // stores the same port and saves the configuration.
                        comboBoxCOMPorts.SelectedIndex = pconf.ManualSelectedCOMPort;
                        if (opticonOnComPort > 0 && pconf.ManualSelectedCOMPort == opticonOnComPort)
                        {
                            dodaj("OPN-2001 Scanner found on COM" + opticonOnComPort.ToString());
                            if (!pconf.A_AutoDownloadBarcodes)
                            {
                                dodaj("5. Waiting for read command!");
                            }
                        }
                    }
                    else
                    {
                        dodaj("Auto Find Scanner Disabled.");
                    }
                }
            }
            finally
            {
                TraziSkenerTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Builds a new encryptor on every read, for the algorithm in CrypterMode; the caller owns
        /// the returned transform and disposes it.
        /// </summary>
        public static System.Security.Cryptography.ICryptoTransform EncrypterTransform
        {
            get
            {
                UnicodeEncoding BytesToEncode = new UnicodeEncoding();
                Byte[] bytes = BytesToEncode.GetBytes("asd3esqweqe");
                switch (CrypterMode)
                {
                    case MainProg.Crypter.RijndaelManaged:
                        return new RijndaelManaged().CreateEncryptor(MainProg.keyex, MainProg.keyex);
                    case MainProg.Crypter.DES:
                        return new DESCryptoServiceProvider().CreateEncryptor(MainProg.keyex, MainProg.keyex);
                    case MainProg.Crypter.TripleDES:
                        return new TripleDESCryptoServiceProvider().CreateEncryptor(MainProg.keyex, MainProg.keyex);
                    default:
                        // Values outside the enum fall back to Rijndael.
                        return new RijndaelManaged().CreateEncryptor(MainProg.keyex, MainProg.keyex);
                }
            }
        }
        /// <summary>
        /// Counterpart of EncrypterTransform; decryption needs the same CrypterMode and keyex as
        /// the encryption.
        /// </summary>
        public static System.Security.Cryptography.ICryptoTransform DecrypterTransform
        {
            get
            {
                UnicodeEncoding BytesToEncode = new UnicodeEncoding();
                Byte[] bytes = BytesToEncode.GetBytes("asd3esqweqe");
                switch (CrypterMode)
                {
                    case MainProg.Crypter.RijndaelManaged:
                        return new RijndaelManaged().CreateDecryptor(MainProg.keyex, MainProg.keyex);
                    case MainProg.Crypter.DES:
                        return new DESCryptoServiceProvider().CreateDecryptor(MainProg.keyex, MainProg.keyex);
                    case MainProg.Crypter.TripleDES:
                        return new TripleDESCryptoServiceProvider().CreateDecryptor(MainProg.keyex, MainProg.keyex);
                    default:
                        return new RijndaelManaged().CreateDecryptor(MainProg.keyex, MainProg.keyex);
                }
            }
        }
        /// <summary>
        /// Each Active property caches the grid flag and writes it as True or False into item 0 of
        /// its settings array, the item DataLoggerClass.IsActive parses. The setter does not save
        /// the file.
        /// </summary>
        private bool _activeServiceEmail = false;
        public bool ActiveServiceEmail
        {
            get { return _activeServiceEmail; }
            set { _activeServiceEmail = value; pconf.Log2emailConfiguration[0].valueData = value.ToString(); }
        }

        private bool _activeServiceODBC = false;
        public bool ActiveServiceODBC
        {
            get { return _activeServiceODBC; }
            set { _activeServiceODBC = value; pconf.Send2ODBCConfiguration[0].valueData = value.ToString(); }
        }
        private bool _activeServiceFTP = false;
        public bool ActiveServiceFTP
        {
            get { return _activeServiceFTP; }
            set { _activeServiceFTP = value; pconf.Send2FTPConfiguration[0].valueData = value.ToString(); }
        }
        private bool _activeServiceWEB = false;
        public bool ActiveServiceWEB
        {
            get { return _activeServiceWEB; }
            set { _activeServiceWEB = value; pconf.Send2WEBConfiguration[0].valueData = value.ToString(); }
        }
        private bool _activeServiceFile = false;
        public bool ActiveServiceFile
        {
            get { return _activeServiceFile; }
            set { _activeServiceFile = value; pconf.Send2FileConfiguration[0].valueData = value.ToString(); }
        }
        private bool _activeServiceKeys = false;
        public bool ActiveServiceKeys
        {
            get { return _activeServiceKeys; }
            set { _activeServiceKeys = value; pconf.Send2KeysConfiguration[0].valueData = value.ToString(); }
        }

        #endregion

        #region Display managers

        /// <summary>
        /// Saves the new auto-download choice at once. Turning it off stops polling and ties the
        /// read and erase buttons to the connection state; turning it on starts polling on the
        /// detected or selected port.
        /// </summary>
        private void checkBoxAutoDownload_CheckedChanged(object sender, EventArgs e)
        {
            pconf.A_AutoDownloadBarcodes = checkBoxAutoDownload.Checked;
            if (!pconf.A_AutoDownloadBarcodes)
            {
                scan.DeaktivirajPolling();
                dodaj("Auto Download Barcodes - Disabled");
                buttonReadBarcodes.Enabled = scan.GetConnectedState;
                buttonEraseBarcodes.Enabled = scan.GetConnectedState;
            }
            else
            {
                dodaj("Auto Download Barcodes - Enabled");
                if (sender != null)
                {
                    if (pconf.A_AutoFindScanner)
                    {
                        if (opticonOnComPort > 0)
                        {
                            // In auto-find mode polling starts only when a scanner port was found.
                            scan.AktivirajPolling(opticonOnComPort);
                        }
                    }
                    else
                    {
                        if (comboBoxCOMPorts.SelectedIndex > 0)
                        {
                            // The combo index is the COM number, so it is passed on directly.
                            scan.AktivirajPolling(comboBoxCOMPorts.SelectedIndex);
                        }
                    }
                }
            }
            ProgramConfig.Serialize(@"config.xml", pconf);
            // Passing the check box itself keeps the manager from setting Checked again and
            // re-entering this handler.
            DisplayManager_AutoDownloadCheckBox(checkBoxAutoDownload);
        }

        /// <summary>
        /// Brings the check box and buttons in line with pconf.A_AutoDownloadBarcodes. When e is
        /// the check box, its state already matches and is left alone.
        /// </summary>
        public void DisplayManager_AutoDownloadCheckBox(Control e)
        {
            if (pconf.A_AutoDownloadBarcodes)
            {
                // Read and erase stay disabled while auto download is on; this method does not
                // enable them again when it is off.
                buttonReadBarcodes.Enabled = false;
                buttonEraseBarcodes.Enabled = false;
                if (e == null || !e.Equals(checkBoxAutoDownload))
                {
                    checkBoxAutoDownload.Checked = true;
                }
            }
            else
            {
                if (e == null || !e.Equals(checkBoxAutoDownload))
                {
                    checkBoxAutoDownload.Checked = false;
                }
            }
        }

        /// <summary>
        /// When e is null or another control, only the check box is set from the configuration.
        /// When e is the check box, the port is searched and connected in auto-find mode, or the
        /// worker is disconnected and the found port preselected in manual mode.
        /// </summary>
        public void DisplayManager_AutoFindCheckBox(Control e)
        {
            if (pconf.A_AutoFindScanner)
            {
                // If the selection was not already empty, this raises SelectedIndexChanged, whose
                // handler stores -1 as the manual port and saves the configuration.
                comboBoxCOMPorts.SelectedIndex = -1;
                comboBoxCOMPorts.Enabled = false;
                LabelManualConnect.Enabled = false;
                if (e == null || !e.Equals(checkBoxAutoFindScanner))
                {
                    checkBoxAutoFindScanner.Checked = true;
                }
                else
                {
                    NadjiOpticonDesc(-1);
                    if (opticonOnComPort > 0)
                    {
                        dodaj("OPN-2001 scanner found on: COM" + opticonOnComPort);
                        scan.Connect(opticonOnComPort);
                    }
                    else
                    {
                        dodaj("OPN-2001 not found.");
                    }
                }
            }
            else
            {
                DisplayManager_ManualComboPorts(null);
                if (e == null || !e.Equals(checkBoxAutoFindScanner))
                {
                    checkBoxAutoFindScanner.Checked = false;
                }
                else
                {
                    scan.Disconnect();
                    NadjiOpticonDesc(-1);
                    if (opticonOnComPort > 0)
                    {
                        comboBoxCOMPorts.SelectedIndex = opticonOnComPort;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the choice through the manager and saves the configuration on every change,
        /// including changes made in code.
        /// </summary>
        private void comboBoxCOMPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            DisplayManager_ManualComboPorts(comboBoxCOMPorts);
            ProgramConfig.Serialize(@"config.xml", pconf);
        }

        /// <summary>
        /// When e is the combo box, its index becomes pconf.ManualSelectedCOMPort. Otherwise the
        /// box is set from that value, with nothing selected for 0 or less.
        /// </summary>
        public void DisplayManager_ManualComboPorts(Control e)
        {
            if (e == null || !e.Equals(comboBoxCOMPorts))
            {
                if (pconf.ManualSelectedCOMPort > 0)
                {
                    comboBoxCOMPorts.SelectedIndex = pconf.ManualSelectedCOMPort;
                }
                else
                {
                    comboBoxCOMPorts.SelectedIndex = -1;
                }
            }
            else
            {
                pconf.ManualSelectedCOMPort = comboBoxCOMPorts.SelectedIndex;
                // Choosing None clears the selection and disconnects. Clearing raises this handler
                // again, which stores -1; other code tests for > 0, so -1 and 0 both mean no
                // manual port.
                if (comboBoxCOMPorts.SelectedIndex == 0)
                {
                    comboBoxCOMPorts.SelectedIndex = -1;
                    CancelScannerPoolingAndClosePort(3);
                }
            }
        }

        #endregion

        #region Device notifications

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // The base class handles every message first; the code below only reacts to it.
            base.WndProc(ref m);
            if (m.Msg == WM_DEVICECHANGE)
            {
                if (m.WParam.ToInt32() == DBT_DEVICEARRIVAL || m.WParam.ToInt32() == DBT_DEVICEREMOVECOMPLETE)
                {
                    // The device type is the second 32-bit field of the broadcast header, at byte
                    // offset 4.
                    int devType = Marshal.ReadInt32(m.LParam, 4);
                    if (devType == DBT_DEVTYP_PORT)
                    {
                        DEV_BROADCAST_PORT port = (DEV_BROADCAST_PORT)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_PORT));
                        // The port name follows the three 32-bit header fields as a
                        // null-terminated UTF-16 string such as COM5.
                        string portName = Marshal.PtrToStringUni(new IntPtr(m.LParam.ToInt64() + Marshal.SizeOf(typeof(DEV_BROADCAST_PORT)))); // ToInt64: a 64-bit address does not fit an int
                        if (m.WParam.ToInt32() == DBT_DEVICEARRIVAL)
                        {
                            try
                            {
                                // Sleeps 1 ms and pumps messages a hundred times before the port
                                // list is refreshed.
                                for (int x = 0; x < 100; x++)
                                {
                                    Thread.Sleep(1);
                                    Application.DoEvents();
                                }
                            }
                            finally
                            {
                            }
                            // Starts the two-second span in which removal messages are ignored.
                            arriveTimePort = DateTime.Now;
                            bool found = false;
                            FillComPortList();
                            int idx = -1;
                            // Port names are compared without regard to case. idx stays on the
                            // match, or equals prtCntFound when none matches.
                            for (idx = 0; idx < prtCntFound; idx++)
                            {
                                if (portName.ToUpper().Equals(strPortNames[idx].ToUpper()))
                                {
                                    found = true;
                                    // The description comes from the refreshed list, so the
                                    // message shows how the system names the device.
                                    dodaj(strPortDescriptions[idx] + " detected on " + strPortNames[idx]);
                                    break;
                                }
                            }
                            if (!found)
                            {
                                // An unlisted port is still announced, and the whole list is
                                // searched for the scanner.
                                dodaj("New Port Detected: " + portName);
                                NadjiOpticonDesc(-1);
                            }
                            else
                            {
                                // NadjiOpticonDesc tests a single slot only for an index above 0,
                                // so a match at index 0 gets the full search instead.
                                NadjiOpticonDesc(idx);
                            }
                            string comName;
                            // Which port counts as the scanner's depends on the mode: the detected
                            // one with auto-find, the saved manual one otherwise.
                            if (pconf.A_AutoFindScanner)
                            {
                                // COM0, produced when no scanner was found, matches no real port
                                // name, so nothing is reconnected.
                                comName = string.Format("COM{0}", opticonOnComPort);
                                if (comName.Equals(portName.ToUpper().Trim()))
                                {
                                    DisplayHide_ScannerInfo();
                                    // When the arriving port is the scanner's, the old connection
                                    // is dropped and a new one opened. Both download modes
                                    // connect, and manual mode also reports that it waits for a
                                    // read command.
                                    CancelScannerPoolingAndClosePort(4);
                                    GC.Collect();
                                    try
                                    {
                                        for (int x = 0; x < 10; x++)
                                        {
                                            Thread.Sleep(1);
                                            Application.DoEvents();
                                        }
                                    }
                                    finally
                                    {
                                    }
                                    GC.WaitForFullGCComplete(50);
                                    if (pconf.A_AutoDownloadBarcodes)
                                    {
                                        scan.Connect(opticonOnComPort);
                                    }
                                    else
                                    {
                                        scan.Connect(opticonOnComPort);
                                        dodaj("Manual Read Mode. Waiting for read command!");
                                    }
                                }
                            }
                            else
                            {
                                // In manual mode the saved port is compared. With auto download
                                // the port is reconnected; otherwise it stays disconnected and the
                                // status list says it waits for a read command.
                                comName = string.Format("COM{0}", pconf.ManualSelectedCOMPort);
                                if (comName.Equals(portName.ToUpper().Trim()))
                                {
                                    DisplayHide_ScannerInfo();
                                    scan.Disconnect();
                                    if (pconf.A_AutoDownloadBarcodes)
                                    {
                                        scan.Connect(pconf.ManualSelectedCOMPort);
                                    }
                                    else
                                    {
                                        try
                                        {
                                            scan.Disconnect();
                                        }
                                        catch (Exception)
                                        {
                                        }
                                        dodaj("Manual Read Mode. Waiting for read command!");
                                    }
                                }
                            }
                        }
                        else
                        {
                            TimeSpan sinceArrival = DateTime.Now.Subtract(arriveTimePort);
                            // Removals within two seconds of an arrival are ignored, so a port
                            // that reappears quickly keeps its new connection.
                            if (sinceArrival.TotalSeconds > 2)
                            {
                                // Every removal outside that span is logged, whichever port it is.
                                dodaj("Device remove complete: " + portName);
                                string comName = "";
                                if (pconf.A_AutoFindScanner)
                                {
                                    comName = string.Format("COM{0}", opticonOnComPort);
                                }
                                else
                                {
                                    comName = string.Format("COM{0}", pconf.ManualSelectedCOMPort);
                                }
                                // Only the removal of the active port disconnects the worker and
                                // clears the scanner labels.
                                if (comName.Equals(portName.ToUpper().Trim()))
                                {
                                    try
                                    {
                                        scan.Disconnect();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    DisplayHide_ScannerInfo();
                                    CancelScannerPoolingAndClosePort(6);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                if (m.Msg == WM_QUERYENDSESSION)
                {
                    // Lets Main_FormClosing allow the close instead of hiding the window in the
                    // tray.
                    systemShutdown = true;
                    base.WndProc(ref m);
                }
            }
        }

        /// <summary>
        /// Asks Windows for device-interface notifications of the HID class, sent to this window as
        /// WM_DEVICECHANGE.
        /// </summary>
        private void RegisterHidNotifications()
        {
            try
            {
                Win32.DEV_BROADCAST_DEVICEINTERFACE dbi = new Win32.DEV_BROADCAST_DEVICEINTERFACE();
                int size = Marshal.SizeOf(dbi);
                dbi.dbcc_size = size;
                // 5 is the Win32 DBT_DEVTYP_DEVICEINTERFACE type; dbcc_name stays 0 because the
                // filter names no device.
                dbi.dbcc_devicetype = 5;
                dbi.dbcc_reserved = 0;
                dbi.dbcc_classguid = Win32.GUID_DEVINTERFACE_HID;
                dbi.dbcc_name = 0;
                IntPtr buffer = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(dbi, buffer, true);
                IntPtr r = Win32.RegisterDeviceNotification(this.Handle, buffer, 0);
                // The filter is read during the call, so the buffer is freed right after it.
                Marshal.FreeHGlobal(buffer);
                // A zero handle means failure, reported as the Win32 error number.
                if (r == IntPtr.Zero)
                    dodaj(Win32.GetLastError().ToString());
            }
            catch (Exception ex)
            {
                dodaj("RegisterHidNotifications Failed! " + ex.Message);
            }
        }

        #endregion

        #region Status and barcode lists

        /// <summary>
        /// Shows the text in a five-second error balloon of the tray icon, then adds it to the
        /// status list through dodaj.
        /// </summary>
        public void dodajErr(string text)
        {
            nico.BalloonTipText = text;
            nico.BalloonTipTitle = "O2001 Scanner Software Wedge";
            nico.BalloonTipIcon = ToolTipIcon.Error;
            nico.ShowBalloonTip(5000);
            dodaj(text);
        }

        /// <summary>
        /// Appends '&gt; ' plus the text to the status list, then scrolls to it and selects it.
        /// From another thread it re-enters itself through a synchronous Invoke, and every failure
        /// inside is swallowed.
        /// </summary>
        public void dodaj(string text)
        {
            if (_continue)
            {
                if (this.InvokeRequired)
                {
                    try
                    {
                        SetTextCallback d = new SetTextCallback(dodaj);
                        this.Invoke(d, new object[] { text });
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    try
                    {
                        listBoxStatus.Items.Add("> " + text);
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        listBoxStatus.TopIndex = listBoxStatus.Items.Count - 1;
                        listBoxStatus.SetSelected(listBoxStatus.Items.Count - 1, true);
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        listBoxStatus.Refresh();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Lets other classes check whether dodaj currently writes anything.
        /// </summary>
        public bool get_continue()
        {
            return _continue;
        }

        /// <summary>
        /// Replaces the barcode grid's data with dt on the UI thread. It then updates the tab title
        /// with the row count and refreshes the scanner labels.
        /// </summary>
        private void FillListBarcodes(DataTable dt)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    FillListBarcodesCallback d = new FillListBarcodesCallback(FillListBarcodes);
                    this.Invoke(d, new object[] { dt });
                }
                catch (Exception)
                {
                }
            }
            else
            {
                try
                {
                    // Binding a Type object first empties the grid; a null table returns there,
                    // leaving the grid empty.
                    dataGridViewBarcodes.DataSource = typeof(DataSet);
                    dataGridViewBarcodes.Refresh();
                    if (dt == null)
                        return;
                }
                catch (Exception)
                {
                }
                dataGridViewBarcodes.DataSource = dt;
                // Needs a table with at least four columns. Column 1 is made 20 pixels wider than
                // column 0, and column 3 as wide as column 1.
                dataGridViewBarcodes.Columns[1].Width = dataGridViewBarcodes.Columns[0].Width + 20;
                dataGridViewBarcodes.Columns[3].Width = dataGridViewBarcodes.Columns[1].Width;
                dataGridViewBarcodes.Refresh();
                // The tab title carries the row count, for example 'Barcodes [12]'.
                tabControlBarcodes.TabPages[0].Text = "Barcodes [" + dt.Rows.Count + "]";
                dodaj("");
                Application.DoEvents();
                // The scanner labels are refreshed on every fill with a table.
                DisplayScannerInfo();
            }
        }

        /// <summary>
        /// Creates the six logging rows. Their order, file, keystrokes, web, e-mail, FTP, ODBC, is
        /// the row index that every other handler maps to a service.
        /// </summary>
        private void FillListLogOptions()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("LogOptions", typeof(bool));
            dt.Columns.Add("Configure");
            dt.Rows.Add(false, "Configure log  to file ...");
            dt.Rows.Add(false, "Configure log as keystrokes ...");
            dt.Rows.Add(false, "Configure log  to web page ...");
            dt.Rows.Add(false, "Configure log to e-mail ...");
            dt.Rows.Add(false, "Configure log to FTP server ...");
            dt.Rows.Add(false, "Configure log to database (ODBC)...");
            // Marks the rows unchanged, so the table starts with no pending edits.
            dt.AcceptChanges();

            DataGridViewCheckBoxColumn activeColumn = new DataGridViewCheckBoxColumn();
            activeColumn.DataPropertyName = "LogOptions";
            activeColumn.Width = 40;
            activeColumn.ReadOnly = false;
            activeColumn.HeaderText = "Active";
            // Mono's Fill column leaves no room for an auto-sized one, so this column keeps its own width.
            activeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            activeColumn.DividerWidth = 0;
            DataGridViewCellStyle activeStyle = new DataGridViewCellStyle();
            // A null cell shows as an unchecked box.
            activeStyle.NullValue = false;
            activeColumn.DefaultCellStyle = activeStyle;
            activeColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewButtonColumn configureColumn = new DataGridViewButtonColumn();
            configureColumn.DataPropertyName = "Configure";
            configureColumn.Width = 100;
            configureColumn.FlatStyle = FlatStyle.System;
            configureColumn.ReadOnly = false;
            // The button column fills the rest of the grid width.
            configureColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            configureColumn.HeaderText = "Configure:";

            dataLogOptionsGrid.Columns.Add(activeColumn);
            dataLogOptionsGrid.Columns.Add(configureColumn);
            dataLogOptionsGrid.DataSource = dt;
        }

        private static DataGridViewHeaderBorderStyle ProperColumnHeadersBorderStyle
        {
            get
            {
                // No header borders when the system message box font is Segoe UI, raised ones for
                // any other font.
                return (SystemFonts.MessageBoxFont.Name == "Segoe UI") ? DataGridViewHeaderBorderStyle.None : DataGridViewHeaderBorderStyle.Raised;
            }
        }

        private void dataLogOptionsGrid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = dataGridViewBarcodes.HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.Cell)
                {
                    this.Text = dataLogOptionsGrid.Rows[hit.RowIndex].Cells[hit.ColumnIndex].Value.ToString();
                }
            }
        }

        /// <summary>
        /// Manual mode with a saved port reads from that port; otherwise the detected scanner port
        /// is used, 0 when none was found.
        /// </summary>
        private void ReadBarcodes_Click(object sender, EventArgs e)
        {
            if (!pconf.A_AutoFindScanner && pconf.ManualSelectedCOMPort > 0)
            {
                scan.ReadBarcodes(pconf.ManualSelectedCOMPort, false, false);
            }
            else
            {
                scan.ReadBarcodes(opticonOnComPort, false, false);
            }
        }

        #endregion

        #region Tray Functions

        ///////////////////////////////////////////////////////////////////////////////
        /// TRAY FUNCTIONS
        ///////////////////////////////////////////////////////////////////////////////

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Disconnects and disposes the worker, then sets programExitInit so Main_FormClosing
            // lets the close through instead of hiding the window.
            CancelScannerPoolingAndClosePort(100);
            scan.Dispose();
            scan = null;
            programExitInit = true;
            Close();
        }

        void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        void nico_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only a left click restores the window; the right button opens the tray menu assigned
            // to the icon.
            if (e.Button == MouseButtons.Left)
            {
                Show();
                WindowState = FormWindowState.Normal;
                Show();
                this.Focus();
                this.Activate();

            }
        }

        /// <summary>
        /// Menu items are told apart by reference. Exit disposes the worker and sets
        /// programExitInit before closing.
        /// </summary>
        void TrayContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Equals(trayMenuExit))
            {
                scan.Dispose();
                scan = null;
                programExitInit = true;
                Close();
            }
            else
                if (e.ClickedItem.Equals(trayMenuAbout))
                {
                    // The about box is modal and gets the settings object for its licence line.
                    AboutBoxDlg f = new AboutBoxDlg(_khk);
                    f.ShowDialog();
                }
                else
                    if (e.ClickedItem.Equals(trayMenuShowProgram))
                    {
                        Show();
                        // This item restores the window maximized, unlike a left click on the
                        // icon, which restores it to normal size.
                        WindowState = FormWindowState.Maximized;
                        Activate();
                    }
        }

        private void minimizeInTrayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing programExitInit keeps a later close request hiding the window instead of
            // exiting.
            programExitInit = false;
            minimizeInTray();
        }
        public bool programExitInit = false;
        /// <summary>
        /// Hides the form and shows a five-second information balloon that tells how to restore it.
        /// </summary>
        private void minimizeInTray()
        {
            this.Hide();
            nico.BalloonTipText = "Application has been minimzed.\nClick this icon to restore program window."
                + "\n\nRight-click this icon to access program menu";
            nico.BalloonTipTitle = "O2001 Scanner Software Wedge";
            nico.BalloonTipIcon = ToolTipIcon.Info;
            nico.ShowBalloonTip(5000);
        }
        /// <summary>
        /// After this nico is null, so dodajErr and minimizeInTray must not run any more.
        /// </summary>
        public void removeTrayIcon()
        {
            try
            {
                nico.Dispose();
                nico = null;
            }
            finally
            {
            }
        }
        #endregion 

        #region panel 1
        private void buttonEraseBarcodes_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a Yes answer erases; No and Cancel leave the scanner memory untouched.
                if (MessageBox.Show("This will erase the barcode data from the OPN-2001\r\nContinue?",
                    "Please confirm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    dodaj("Erasing barcodes from scanner memory ...");
                    // The port is chosen as in ReadBarcodes_Click. A false result from the worker
                    // shows a message box; an exception becomes a status line.
                    if(pconf.A_AutoFindScanner==false && pconf.ManualSelectedCOMPort >0)
                    {
                        if(!scan.EraseBarcodes(pconf.ManualSelectedCOMPort,false))
                        {
                            MessageBox.Show("Erasing Failed!");
                        }
                    }
                    else
                    {
                        if(!scan.EraseBarcodes(this.opticonOnComPort,false))
                        {
                            MessageBox.Show("Erasing Failed!");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                dodaj("Opticon.ClearData failed! " + ex.Message);
            }
        }
        private void checkBoxAutoFindScanner_CheckedChanged(object sender, EventArgs e)
        {
            // The new choice is saved before the display manager runs. The manager then searches
            // and connects, or disconnects.
            pconf.A_AutoFindScanner = checkBoxAutoFindScanner.Checked;
            ProgramConfig.Serialize(@"config.xml", pconf);
            DisplayManager_AutoFindCheckBox(checkBoxAutoFindScanner);
            if (checkBoxAutoFindScanner.Checked == false)
            {
                comboBoxCOMPorts.Enabled = true;
            }
        }
        /// <summary>
        /// Queries the native enumerator and copies each returned name and description into the
        /// managed arrays; only the first prtCntFound entries are current afterwards.
        /// </summary>
        public void FillComPortList()
        {
            comPorts.Initialize();
            strPortNames.Initialize();
            strPortDescriptions.Initialize();
            // Mono copies no strings back out of a string array, so the names come back as pointers.
            IntPtr[] names = new IntPtr[maxPorts], descriptions = new IntPtr[maxPorts];
            // The return value becomes prtCntFound, and the port numbers are written into comPorts
            // directly.
            prtCntFound = FindSerialComm(comPorts, names, descriptions, maxPorts);
            for (int i = 0; i < prtCntFound; i++)
            {
                strPortNames[i] = Marshal.PtrToStringAnsi(names[i]);
                strPortDescriptions[i] = Marshal.PtrToStringAnsi(descriptions[i]);
            }
        }
        /// <summary>
        /// Sets opticonOnComPort from the port descriptions by looking for the vendor name the code
        /// tests, in any letter case; 0 means no match.
        /// </summary>
        public void NadjiOpticonDesc(int pindex)
        {
            // find opticon
            if (pindex > 0 && pindex < strPortDescriptions.GetUpperBound(0))
            {
                // An index from 1 to 254 tests only that slot, and its result replaces the
                // previous port even when it does not match.
                try
                {
                    if (strPortDescriptions[pindex].ToUpper().Contains("OPTICON"))
                    {
                        // The port number comes from comPorts, not from the slot index: slot 2 may
                        // hold COM7.
                        opticonOnComPort = comPorts[pindex];
                    }
                    else
                    {
                        opticonOnComPort = 0;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, such as a null description, is logged and counts as no scanner.
                    dodaj("Program Exception 202 while looking for scanner!"); dodaj(ex.Message);
                    opticonOnComPort = 0;
                }
            }
            else
            {
                try
                {
                    // Any other index scans every listed port and keeps the first match, in the
                    // order the enumerator returned them.
                    opticonOnComPort = 0;
                    for (int x = 0; x < prtCntFound; x++)
                    {
                        if (strPortDescriptions[x].ToUpper().Contains("OPTICON"))
                        {
                            opticonOnComPort = comPorts[x];
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    dodaj("Program Exception while looking for scanner!"); dodaj(ex.Message);
                    opticonOnComPort = 0;
                }
            }
        }
        /// <summary>
        /// Null-safe because the exit commands set scan to null.
        /// </summary>
        private void CancelScannerPoolingAndClosePort(int posx)
        {
            if (scan != null)
            {
                scan.Disconnect();
            }
        }
        /// <summary>
        /// Clears the scanner labels and resets the barcode tab title without a count.
        /// </summary>
        public void DisplayHide_ScannerInfo()
        {
            try
            {
                labelaScannerID.Text = "";
                labelaScannerSoftware.Text = "";
                labelaScannerStatus.Text = "";
                labelaScannerProtocol.Text = "";
                tabControlBarcodes.TabPages[0].Text = "Barcodes: ";
            }
            finally
            {
            }
        }

        void button3_Click(object sender, EventArgs e)
        {
            FillComPortList();
            dodaj("==========================================");
            for (int x = 0; x < prtCntFound; x++)
            {
                dodaj(strPortNames[x] + " - " + strPortDescriptions[x]);
            }
            dodaj("==========================================");
        }
        /// <summary>
        /// Searches the current port list again without refreshing it first.
        /// </summary>
        private void findOPN2001ScannerPortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NadjiOpticonDesc(-1);
            if (opticonOnComPort > 0)
            {
                dodaj("OPN-2001 scanner found on: COM" + this.opticonOnComPort);
            }
            else
            {
                dodaj("OPN-2001 not found.");
            }
        }

        /// <summary>
        /// Refreshes the port list and writes each port's name and description between two
        /// separator lines.
        /// </summary>
        private void displayAvailableCOMPortsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FillComPortList();
            dodaj("==========================================");
            for (int x = 0; x < prtCntFound; x++)
            {
                dodaj(strPortNames[x] + " - " + strPortDescriptions[x]);
            }
            dodaj("==========================================");
        }

        private void aboutOPN2001SWToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBoxDlg f = new AboutBoxDlg(_khk);
            f.ShowDialog();
        }

        private void ConfigureScannerButton_Click(object sender, EventArgs e)
        {
            // The scanner must be connected before its configuration can be loaded. A missing
            // connection is tried on the detected port, whatever the mode.
            OPN2001Config f = new OPN2001Config();
            if (scan.GetConnectedPort < 1 || !scan.GetConnectedState)
            {
                scan.Connect(opticonOnComPort);
            }
            if (scan.GetConnectedPort < 1 || !scan.GetConnectedState)
            {
                // If it is still unconnected after the attempt, the dialog is not opened.
                MessageBox.Show("Scanner not found! Connection Failed!");
                return;
            }
            ScanerConfigurator g = new ScanerConfigurator(this);
            // The dialog is shown only when the configuration loads; otherwise it is disposed
            // unseen.
            if (g.loadConfiguration(f, "OPN2001 Configuration"))
            {
                g.ShowDialog();
            }
            else
            {
                g.Dispose();
                g = null;
            }
        }
        #endregion

        #region panel 3
        private void dataLogOptionsGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Mono's check box cells report no dirty state, so a click on an Active box is committed here.
            dataLogOptionsGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            // Only clicks on the Configure button column open a dialog; the row index selects the
            // service.
            if (IsButtonClick(sender as DataGridView, e))
            {
                PropertyGridApplication f;
                bool x;
                switch (e.RowIndex)
                {
                    case 0:
                        dodaj("Configure: Send barcodes to log file...");
                        // Each case opens the settings grid on pconf's array for its service and
                        // reads item 0 back after the dialog closes. It then saves the
                        // configuration and refreshes the Active cell.
                        f = new PropertyGridApplication(this, @"O2001SSW.chm::/15_Savebarcodestologfile.htm#_Toc334684548");
                        f.Width = this.Width - 10;
                        f.loadConfiguration(pconf.Send2FileConfiguration, "Save Barcodes To File Configuration");
                        // The test button runs this dialog's file test; the other services wire
                        // their own test handlers the same way.
                        f.CtrlTest.Click += new EventHandler(f.TestNow_FileClick);
                        f.ShowDialog();
                        x = false;
                        // An unparsable flag is reported, and the previous Active state is kept.
                        if (!bool.TryParse(pconf.Send2FileConfiguration[0].valueData, out x))
                        {
                            dodajErr("Send2File - Error reading active service flag! ToBool(" + pconf.Send2FileConfiguration[0].valueData + ") failed!");
                        }
                        else
                        {
                            ActiveServiceFile = x;
                        }
                        // The configuration is saved whether or not the flag parsed.
                        ProgramConfig.Serialize(@"config.xml", pconf);
                        // Writing the cell raises CellValueChanged, which finds the property
                        // already equal and saves nothing more.
                        dataLogOptionsGrid[0, 0].Value = ActiveServiceFile;
                        break;
                    case 1:
                        dodaj("Configure: Send barcodes as keystrokes...");
                        PropertyGridApplication f1 = new PropertyGridApplication(this, @"O2001SSW.chm::/13_Barcodeloggingoptions.htm#_Toc334684547");
                        f1.Width = this.Width - 10;
                        f1.loadConfiguration(pconf.Send2KeysConfiguration, "Send Barcodes as Keystrokes Configuration");
                        // The keystroke service has no test button.
                        f1.CtrlTest.Visible = false;
                        f1.ShowDialog();
                        bool y = false;
                        if (!bool.TryParse(pconf.Send2KeysConfiguration[0].valueData, out y))
                        {
                            dodajErr("Send2Keyb - Error reading active service flag! ToBool(" + pconf.Send2KeysConfiguration[0].valueData + ") failed!");
                        }
                        else
                        {
                            ActiveServiceKeys = y;
                        }
                        ProgramConfig.Serialize(@"config.xml", pconf);
                        dataLogOptionsGrid[0, 1].Value = ActiveServiceKeys;
                        break;
                    case 2:
                        dodaj("Configure: Send barcodes to a web page...");
                        PropertyGridApplication f2 = new PropertyGridApplication(this, @"O2001SSW.chm::/18_SendbarcodestoWEBserverwebservices.htm#_Toc334684551");
                        f2.Width = this.Width - 10;
                        f2.loadConfiguration(pconf.Send2WEBConfiguration, "Send Barcodes To Web Configuration");
                        f2.CtrlTest.Click += new EventHandler(f2.TestNow_WebClick);
                        f2.ShowDialog();
                        bool j = false;
                        if (!bool.TryParse(pconf.Send2WEBConfiguration[0].valueData, out j))
                        {
                            dodajErr("Send2Web - Error reading active service flag! ToBool(" + pconf.Send2WEBConfiguration[0].valueData + ") failed!");
                        }
                        else
                        {
                            ActiveServiceWEB = j;
                        }
                        ProgramConfig.Serialize(@"config.xml", pconf);
                        dataLogOptionsGrid[0, 2].Value = ActiveServiceWEB;
                        break;
                    case 3:
                        dodaj("Configure: Send barcodes to E.mail users...");
                        PropertyGridApplication f3 = new PropertyGridApplication(this, @"O2001SSW.chm::/17_Sendbarcodestoemail.htm#_Toc334684550");
                        f3.Width = this.Width - 10;
                        f3.loadConfiguration(pconf.Log2emailConfiguration, "Send To Email Configuration");
                        f3.CtrlTest.Click += new EventHandler(f3.TestNow_EmailClick);
                        f3.ShowDialog();
                        bool k = false;
                        if (!bool.TryParse(pconf.Log2emailConfiguration[0].valueData, out k))
                        {
                            dodajErr("Send2Email - Error reading active service flag! ToBool(" + pconf.Log2emailConfiguration[0].valueData + ") failed!");
                        }
                        else
                        {
                            ActiveServiceEmail = k;
                        }
                        ProgramConfig.Serialize(@"config.xml", pconf);
                        dataLogOptionsGrid[0, 3].Value = ActiveServiceEmail;
                        break;
                    case 4:
                        dodaj("Configure: Send barcodes to FTP server...");
                        PropertyGridApplication f4 = new PropertyGridApplication(this, @"O2001SSW.chm::/16_SendbarcodestoFTPserver.htm#_Toc334684549");
                        f4.Width = this.Width - 10;
                        f4.loadConfiguration(pconf.Send2FTPConfiguration, "Save Barcodes To FTP Configuration");
                        f4.CtrlTest.Click += new EventHandler(f4.TestNow_FTPClick);
                        f4.ShowDialog();
                        bool l = false;
                        if (!bool.TryParse(pconf.Send2FTPConfiguration[0].valueData, out l))
                        {
                            dodajErr("Send2FTP - Error reading active service flag! ToBool(" + pconf.Send2FTPConfiguration[0].valueData + ") failed!");
                        }
                        else
                        {
                            ActiveServiceFTP = l;
                        }
                        ProgramConfig.Serialize(@"config.xml", pconf);

                        dataLogOptionsGrid[0, 4].Value = ActiveServiceFTP;
                        break;
                    case 5:
                        dodaj("Configure: Send barcodes to database using ODBC ...");
                        PropertyGridApplication f5 = new PropertyGridApplication(this, @"O2001SSW.chm::/19_LogbarcodestodatabaseODBCsetup.htm#_Toc334684552");
                        f5.loadConfiguration(pconf.Send2ODBCConfiguration, "Send Barcodes To Database (ODBC) Configuration");
                        f5.Width = this.Width - 10;
                        f5.CtrlTest.Click += new EventHandler(f5.TestNow_ODBCClick);
                        f5.ShowDialog();
                        bool m = false;
                        if (!bool.TryParse(pconf.Send2ODBCConfiguration[0].valueData, out m))
                        {
                            dodajErr("Send2ODBC - Error reading active service flag! ToBool(" + pconf.Send2ODBCConfiguration[0].valueData + ") failed!");
                        }
                        else
                        {
                            ActiveServiceODBC = m;
                        }
                        ProgramConfig.Serialize(@"config.xml", pconf);

                        dataLogOptionsGrid[0, 5].Value = ActiveServiceODBC;
                        break;
                } // switch

            }


        }

        // This event handler manually raises the CellValueChanged event  
        // by calling the CommitEdit method.  
        private void dataLogOptionsGrid_CurrentCellDirtyStateChanged(System.Object sender, EventArgs e)
        {
            // Commits the check box edit at once, so its new value can be read without leaving the
            // cell.
            if (this.dataLogOptionsGrid.IsCurrentCellDirty)
            {
                // CommitEdit raises CellValueChanged, which may already switch and save the
                // service; the call below then writes the same values again.
                dataLogOptionsGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                int selRowIndex = dataLogOptionsGrid.CurrentCell.RowIndex;
                bool flag = false;
                // Only the exact text True counts as checked; null counts as unchecked.
                if (dataLogOptionsGrid.CurrentCell.Value != null && dataLogOptionsGrid.CurrentCell.Value.ToString().Equals("True"))
                {
                    flag = true;
                }
                SetActiveService(selRowIndex, flag);
                try
                {
                    // Blocks the UI thread for 100 ms after each change.
                    Thread.Sleep(100);
                }
                finally
                {
                }
            }
        }

        // Mono's check box cells never report the cell dirty, so an Active box whose click
        // dataLogOptionsGrid_CellContentClick committed is saved from here.
        private void dataLogOptionsGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to the Active column of the six service rows.
            if (e.ColumnIndex != 0 || e.RowIndex < 0 || e.RowIndex > 5)
                return;
            // Convert.ToString turns a null cell into an empty string, which counts as unchecked.
            bool flag = "True".Equals(Convert.ToString(dataLogOptionsGrid[0, e.RowIndex].Value));
            // Same order as the grid rows, so the row index picks the matching property.
            bool[] active = { ActiveServiceFile, ActiveServiceKeys, ActiveServiceWEB, ActiveServiceEmail, ActiveServiceFTP, ActiveServiceODBC };
            if (active[e.RowIndex] != flag)
                SetActiveService(e.RowIndex, flag);
        }

        // Switches the logging service of an Active box's row and saves the configuration.
        private void SetActiveService(int selRowIndex, bool flag)
        {
            // A row outside 0 to 5 switches nothing but still saves the configuration.
            if (0 == selRowIndex)
               ActiveServiceFile = flag;
            if (1 == selRowIndex)
               ActiveServiceKeys = flag;
            if (2 == selRowIndex)
               ActiveServiceWEB = flag;
            if (3 == selRowIndex)
               ActiveServiceEmail = flag;
            if (4 == selRowIndex)
               ActiveServiceFTP = flag;
            if (5 == selRowIndex)
               ActiveServiceODBC = flag;
            ProgramConfig.Serialize(@"config.xml", pconf);
        }

        public Boolean IsButtonClick(DataGridView DataGridView1,  DataGridViewCellEventArgs cellEvent)
        {
            // Header cells report -1 and never count as a button click.
            if (cellEvent.ColumnIndex == -1 || cellEvent.RowIndex == -1)
                return false;

            // The column is taken from the grid's current cell, not from the event, so the click
            // must have made that cell current.
            if (DataGridView1.CurrentCell.OwningColumn is DataGridViewButtonColumn)
            {
                if (cellEvent.RowIndex == -1)
                    return false;

                return true;
            }

            return false;
        }
        private void scannerConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureScannerButton_Click(null, null); 
        }

        private void tester_Click(object sender, EventArgs e)
        {
            DataTable dt = ScannerWorker.GetBarcodeDataTable();
            // Adds 1000 rows of barcode text, current time and type to a table local to this
            // handler. The first three columns must therefore accept a string, a DateTime and a
            // string.
            for (int x = 0; x < 1000; x++)
            {
                dt.Rows.Add("BARCODEVAL", DateTime.Now, "EAN-13");
            }
        }


        #endregion

        #region help stuff

        private void contactToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Tech Support: tech@scanwedge.example\r\nhttp://www.scanwedge.example/support-form.html");
        }

        private void freeTechSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only Yes starts the mail client through the shell, with a prepared subject.
            if (MessageBox.Show("Free tech support is available via email: tech@scanwedge.example.\r\nPlease indicate OPN2001 in subject line.\r\n\r\nSend email now?",
                "OPN-2001SW", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                // Mono's shell execute hands no URL on to a handler; the shell's URL handler opens it as on Windows.
                Tools.PokreniIE("mailto:tech@scanwedge.example?subject=OPN2001SW_Support_Request");
            }
        }

        #endregion
        public static bool MainLoad()
        {
            // Sets keder to 1 and reports success.
            keder = 1;
            return true;
        }

        public static bool MainLood()
        {
            // Reports success and changes nothing.
            return true;
        }

        void MenuItemRunMinimized_CheckStateChanged(object sender, EventArgs e)
        {
            // Saves the check mark as the run-minimized setting at once.
            pconf.A_RunMinimized = MenuItemRunMinimized.Checked;
            ProgramConfig.Serialize(@"config.xml", pconf);
        }

        void exportConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "O2001SSW Configuration|*.xml";
            saveFileDialog1.Title = "Save an O2001SSW Configuration";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Writes the current configuration to the chosen file; config.xml is left as it
                // is.
                ProgramConfig.Serialize(saveFileDialog1.FileName, pconf);
            }
        }

        void CtrlConnect_Click(object sender, EventArgs e)
        {
            // With no port chosen, the detected port is selected in the combo box and connected.
            // The selection also stores it as the manual port through SelectedIndexChanged.
            if (comboBoxCOMPorts.SelectedIndex <= 0)
            {
                NadjiOpticonDesc(-1);
                if (opticonOnComPort > 0)
                {
                    comboBoxCOMPorts.SelectedIndex = opticonOnComPort;
                    scan.Connect(opticonOnComPort);

                }
            }
            else
            {
                // Otherwise the saved manual port is used, which the combo handler keeps equal to
                // the selected index.
                scan.Connect(pconf.ManualSelectedCOMPort);
            }
        }

        void CtrlDisconnect_Click(object sender, EventArgs e)
        {
            scan.Disconnect();
        }
        #region ScannerInfoFunctions and wrappers
        /// <summary>
        /// Event 1 brings the window to the front and shows the text as an error only when
        /// RaiseOnError is set. Event 100 always shows it as an error, and other numbers are
        /// ignored.
        /// </summary>
        public void ScannerEvent(int EventNumber, String extraInfo)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    ScannerEentCallBack d = new ScannerEentCallBack(ScannerEvent);
                    Invoke(d, new object[] { EventNumber, extraInfo });
                }
                catch (Exception)
                {
                }
            }
            else
            {
                if (EventNumber == 1)
                {
                    if (pconf.RaiseOnError)
                    {
                        // Switching TopMost on and off again lifts the window above other windows
                        // without keeping it there.
                        TopMost = true; this.Show(); 
                        this.WindowState = FormWindowState.Normal; 
                        this.Activate(); TopMost = false;
                        // The error is shown only on this branch, so without RaiseOnError event 1
                        // produces no message at all.
                        dodajErr(extraInfo);
                    }
                }
                if (EventNumber == 100)
                {
                    dodajErr(extraInfo);
                }
            }


        }
        /// <summary>
        /// Runs on the UI thread and sets every control from scan.GetConnectedState. The port
        /// choice and Connect work only while disconnected, and read and erase only in manual
        /// download mode.
        /// </summary>
        public void ScannerConnectedStateChanged()
        {
            if (this.InvokeRequired)
            {
                try
                {
                    ScannerConnectedStateChangedCallBack d = new ScannerConnectedStateChangedCallBack(ScannerConnectedStateChanged);
                    Invoke(d, null);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                ConfigureScannerButton.Enabled = scan.GetConnectedState;
                scannerConfigurationToolStripMenuItem.Enabled = scan.GetConnectedState;

                CtrlGetTime.Enabled = scan.GetConnectedState;
                CtrlSetTime.Enabled = scan.GetConnectedState;

                comboBoxCOMPorts.Enabled = !scan.GetConnectedState;
                CtrlConnect.Enabled = !scan.GetConnectedState;
                CtrlDisconnect.Enabled = scan.GetConnectedState;
                if (!pconf.A_AutoDownloadBarcodes)
                {
                    buttonReadBarcodes.Enabled = scan.GetConnectedState;
                    buttonEraseBarcodes.Enabled = scan.GetConnectedState;
                }
                else
                {
                    buttonReadBarcodes.Enabled = false;
                    buttonEraseBarcodes.Enabled = false;
                }
                // The labels are cleared on every state change; FillListBarcodes fills them again
                // when the next table arrives.
                DisplayHide_ScannerInfo();
                if (!scan.GetConnectedState)
                {
                    // After a disconnect the barcode grid is emptied with a fresh table.
                    FillListBarcodes(ScannerWorker.GetBarcodeDataTable());
                }
            }
        }
        /// <summary>
        /// The protocol label is left as it is; only ID, software and battery status come from the
        /// worker.
        /// </summary>
        private void DisplayScannerInfo()
        {
            if (scan != null)
            {
                labelaScannerID.Text = scan.GetScannerID;
                labelaScannerSoftware.Text = scan.GetOSVersion;
                labelaScannerStatus.Text = scan.GetSystemBatteryStatus;
            }
        }
        #endregion scanner wrappers
        void CtrlGetTime_Click(object sender, EventArgs e)
        {
            dodaj(scan.GetScannerTime());
        }
        void CtrlSetTime_Click(object sender, EventArgs e)
        {
            scan.SetScannerTime();
        }
        #region panel 2

        private void onLogErrorBringToFrontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The item does not check itself on click, so the handler inverts the setting, shows
            // it and saves it.
            pconf.RaiseOnError = !onLogErrorBringToFrontToolStripMenuItem.Checked;
            onLogErrorBringToFrontToolStripMenuItem.Checked = pconf.RaiseOnError;
            ProgramConfig.Serialize(@"config.xml", pconf);
        }

        private void dateFormatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On OK both cultures of the UI thread switch to the selected one, which also changes
            // how logging runs on this thread format dates. The choice is not saved here.
            DateTimeFormatSelector x = new DateTimeFormatSelector();
            if (x.ShowDialog() == DialogResult.OK)
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = DateTimeFormatSelector.ActiveCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = DateTimeFormatSelector.ActiveCulture;
            }
        }



        private void dataGridViewBarcodes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            try
            {
                // Grid columns are taken to follow the table's columns one to one. While the grid
                // is bound to a Type, the cast throws and the catch leaves the value unformatted.
                DataTable t = (DataTable)dataGridViewBarcodes.DataSource;
                if (t.Columns[e.ColumnIndex].DataType == typeof(DateTime))
                {
                    // Dates use the configured format with the culture chosen in the date format
                    // dialog.
                    e.Value = ((DateTime)e.Value).ToString(pconf.LanguageDateFormat, DateTimeFormatSelector.ActiveCulture);
                    e.FormattingApplied = true;
                }
                else
                {
                    e.FormattingApplied = false;
                }
            }
            catch (Exception)
            {
                e.FormattingApplied = false;
            }
         }

        #endregion 

        #region data logging

        /// <summary>
        /// Entry point for the worker. Off the UI thread, or whenever calledFromPollingFnc is true,
        /// the call goes through a synchronous Invoke, so logging runs on the UI thread either way
        /// and the caller gets its result.
        /// </summary>
        public bool ActivateLogging(DataTable dt, MainProg MainFrm, bool calledFromPollingFnc)
        {
            if (this.InvokeRequired || calledFromPollingFnc)
            {
                // Invoke waits for the UI thread, so a worker thread blocks here until every
                // service has finished.
                return (bool)this.Invoke(ptrActivateLogging, new object[] { dt, MainFrm, calledFromPollingFnc });
            }
            else
            {
                return ActivateLoggingEx(dt, MainFrm, calledFromPollingFnc);
            }
        }
        public static bool ActivateLoggingEx(DataTable dt, MainProg MainFrm, bool calledFromPollingFnc)
        {
            // The counter is static, so it keeps growing across all runs of the process.
            SessionCounter++;
            // The table must not already hold SessionCounter, SysTime or BarcodeCount, since
            // adding a column name twice throws; a table can therefore pass through this method
            // only once.
            DataColumn sessionCounterColumn = dt.Columns.Add("SessionCounter", typeof(int));
            // The defaults are set after Add and cover rows added later; the rows already present
            // get their values in the loop below.
            sessionCounterColumn.DefaultValue = SessionCounter;

            DataColumn sysTime = dt.Columns.Add("SysTime", typeof(DateTime));
            sysTime.DefaultValue = DateTime.Now;

            DataColumn barcodeCountColumn = dt.Columns.Add("BarcodeCount", typeof(int));
            barcodeCountColumn.DefaultValue = dt.Rows.Count;

            DataRow dr;
            int ordinalSessionCounter = dt.Columns["SessionCounter"].Ordinal;
            int ordinalSysTime = dt.Columns["SysTime"].Ordinal;
            int ordinalBarcodeCount = dt.Columns["BarcodeCount"].Ordinal;
            for (int x = 0; x < dt.Rows.Count; x++)
            {
                dr = dt.Rows[x];
                dr[ordinalSessionCounter] = SessionCounter;
                dr[ordinalSysTime] = DateTime.Now;
                // Every row gets the same session number and the total row count, so three
                // barcodes in the fourth run give 4 and 3 on each row; SysTime is read per row.
                dr[ordinalBarcodeCount] = dt.Rows.Count;
            }
            
            // Marks the new values as accepted, so the table has no pending changes.
            dt.AcceptChanges();
            bool allSuccess = true;
            // The count is the number of rows about to be logged.
            MainFrm.dodaj("Data log in progress: " + dt.Rows.Count);
            ConfigAttibutes ca = new ConfigAttibutes();
            DataLoggerClass dlc = new DataLoggerClass(MainFrm, ca);
            dlc.AllSuccess = true;
            dlc.ErrorFlag = false;
            // Services run in grid order, and a failed one does not stop the ones after it. Each
            // Log2 method also checks item 0 of its array, which the property setters keep in
            // step.
            if (MainFrm.ActiveServiceFile)
            {
                if (!dlc.Log2File(pconf.Send2FileConfiguration, dt))
                {
                    allSuccess = false;
                }
            }
            if (MainFrm.ActiveServiceKeys)
            {
                if (!dlc.Log2Keyboard(pconf.Send2KeysConfiguration, dt))
                {
                    allSuccess = false;
                }
            }
            if (MainFrm.ActiveServiceWEB)
            {
                if (!dlc.Log2web(pconf.Send2WEBConfiguration, dt))
                {
                    allSuccess = false;
                }
            }
            if (MainFrm.ActiveServiceEmail)
            {
                if (!dlc.Log2Email(pconf.Log2emailConfiguration, dt))
                {
                    allSuccess = false;
                }
            }
            if (MainFrm.ActiveServiceFTP)
            {
                if (!dlc.Log2FTP(pconf.Send2FTPConfiguration, dt))
                {
                    allSuccess = false;
                }
            }
            if (MainFrm.ActiveServiceODBC)
            {
                if (!dlc.Log2ODBC(pconf.Send2ODBCConfiguration, dt))
                {
                    allSuccess = false;
                }
            }
            dlc = null;
            // The final status line is resource text 11 after any failure and resource text 12
            // when every enabled service succeeded.
            if (!allSuccess)
            {
                MainFrm.dodaj(AppStrings.GetResText(11));
            }
            else
            {
                MainFrm.dodaj(AppStrings.GetResText(12));
            }
            return allSuccess;
        }

        void listBoxStatus_Click(object sender, EventArgs e)
        {
            // Reacts when the selected line contains http: after its first character, which the '>
            // ' prefix from dodaj allows. It opens the fixed page from the code, whatever the
            // line's link, then clears the selection.
            if (listBoxStatus.Text.IndexOf("http:") > 0)
            {
                TopMost = false;
                Tools.PokreniIE("http://www.scanwedge.example/buy-now-o2001ssw-opn2001.html");
                try
                {
                    listBoxStatus.SelectedItem = null;
                    listBoxStatus.SelectedIndex = -1;
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion
        void MainProg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 and the help button open the same help topic as Index.
            helpchm.ShowHelp(null, HelpNavigator.Topic, @"O2001SSW.chm::/6_CollectingdatafromOpticonOPN2001.htm#_Toc334684539");
        }

        private void indexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            helpchm.ShowHelp(null, HelpNavigator.Topic, @"O2001SSW.chm::/6_CollectingdatafromOpticonOPN2001.htm#_Toc334684539");
        }

        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the help file's search, given the same topic key.
            helpchm.ShowHelp(null, HelpNavigator.Find, @"O2001SSW.chm::/6_CollectingdatafromOpticonOPN2001.htm#_Toc334684539");
        }


        /// <summary>
        /// Lets other forms open help through this form's help file object.
        /// </summary>
        public void ShowHelp(Control ctrl, HelpNavigator navx, object obxKye)
        {
            helpchm.ShowHelp(ctrl, navx, obxKye);
        }
        /// <summary>
        /// Fits both log option columns to their content and lets the grid size itself.
        /// </summary>
        private void PopraviLogButtonsSize(object sender, EventArgs e)
        {
            try
            {
                dataLogOptionsGrid.AutoResizeColumn(0);
                dataLogOptionsGrid.AutoResizeColumn(1);
                dataLogOptionsGrid.AutoSize = true;
                dataLogOptionsGrid.Refresh();
                this.Refresh();
            }
            catch (Exception)
            {
            }
        }

        private void encryptProgramConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // isEncrypted keeps an already encrypted configuration from being encrypted again.
            if (pconf.isEncrypted())
            {
                MessageBox.Show("File is already encrypted!");
            }
            else
            {
                if (MessageBox.Show("Warning - Operation is not reversible. Consider exporting curent configuration before encryption\nEncrypt Program Configuration?",
                    "Please confirm!", MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // After a Yes, writes config.xml encrypted; the warning says this step cannot
                    // be undone and suggests exporting first.
                    ProgramConfig.SerializeEncrypted(@"config.xml", pconf);

                    MessageBox.Show("Encryption complete!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
        }


        private void AppMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void importConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "O2001SSW Configuration|*.xml";
            openFileDialog1.Title = "Open O2001SSW Configuration file";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The imported object replaces pconf entirely and is re-parented before the UI
                // reads it.
                pconf = ProgramConfig.Deserialize(openFileDialog1.FileName);
                pconf.setParent(this);
                // Changing the run-minimized check raises CheckStateChanged, which writes the same
                // value back and saves; the error item's handler runs only on Click.
                onLogErrorBringToFrontToolStripMenuItem.Checked = pconf.RaiseOnError;
                MenuItemRunMinimized.Checked = pconf.A_RunMinimized;
                // The managers set the check boxes from the new values, which can start connecting
                // or polling through their CheckedChanged handlers.
                DisplayManager_AutoFindCheckBox(null);
                DisplayManager_AutoDownloadCheckBox(null);
                ActiveServiceFile = pconf.GetSeriveActive(pconf.Send2FileConfiguration);
                dataLogOptionsGrid[0, 0].Value = ActiveServiceFile;
                ActiveServiceKeys = pconf.GetSeriveActive(pconf.Send2KeysConfiguration);
                dataLogOptionsGrid[0, 1].Value = ActiveServiceKeys;
                ActiveServiceWEB = pconf.GetSeriveActive(pconf.Send2WEBConfiguration);
                dataLogOptionsGrid[0, 2].Value = ActiveServiceWEB;
                ActiveServiceEmail = pconf.GetSeriveActive(pconf.Log2emailConfiguration);
                dataLogOptionsGrid[0, 3].Value = ActiveServiceEmail;
                ActiveServiceFTP = pconf.GetSeriveActive(pconf.Send2FTPConfiguration);
                dataLogOptionsGrid[0, 4].Value = ActiveServiceFTP;
                ActiveServiceODBC = pconf.GetSeriveActive(pconf.Send2ODBCConfiguration);
                dataLogOptionsGrid[0, 5].Value = ActiveServiceODBC;
                // Saving copies the imported configuration into config.xml.
                ProgramConfig.Serialize(@"config.xml", pconf);
            }

        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the components container, which holds the tray icon, tray menu and timer,
        /// before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: most texts and positions come from the resources. The form starts
        /// minimized until Main_Load restores it, the timer gets its 350 ms interval without being
        /// enabled, and the grid events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainProg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.AppMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scannerConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findOPN2001ScannerPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.displayAvailableCOMPortsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.programConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemRunMinimized = new System.Windows.Forms.ToolStripMenuItem();
            this.onLogErrorBringToFrontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.exportConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.encryptProgramConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minimizeInTrayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.contactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.freeTechSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutOPN2001SWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageConfig = new System.Windows.Forms.TabPage();
            this.checkBoxAutoFindScanner = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoDownload = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonEraseBarcodes = new System.Windows.Forms.Button();
            this.buttonReadBarcodes = new System.Windows.Forms.Button();
            this.CtrlSetTime = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dataLogOptionsGrid = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.LabelManualConnect = new System.Windows.Forms.Label();
            this.comboBoxCOMPorts = new System.Windows.Forms.ComboBox();
            this.CtrlDisconnect = new System.Windows.Forms.Button();
            this.CtrlConnect = new System.Windows.Forms.Button();
            this.CtrlGetTime = new System.Windows.Forms.Button();
            this.ConfigureScannerButton = new System.Windows.Forms.Button();
            this.nico = new System.Windows.Forms.NotifyIcon(this.components);
            this.TrayContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.trayMenuShowProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.trayMenuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.trayMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlBarcodes = new System.Windows.Forms.TabControl();
            this.tabPageBarcodes = new System.Windows.Forms.TabPage();
            this.dataGridViewBarcodes = new System.Windows.Forms.DataGridView();
            this.tabControlStatus = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.listBoxStatus = new System.Windows.Forms.ListBox();
            this.labelaScannerID = new System.Windows.Forms.Label();
            this.TraziSkenerTimer = new System.Windows.Forms.Timer(this.components);
            this.labelaScannerSoftware = new System.Windows.Forms.Label();
            this.labelaScannerStatus = new System.Windows.Forms.Label();
            this.labelaScannerProtocol = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.AppMenu.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageConfig.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataLogOptionsGrid)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.TrayContextMenu.SuspendLayout();
            this.tabControlBarcodes.SuspendLayout();
            this.tabPageBarcodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBarcodes)).BeginInit();
            this.tabControlStatus.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // AppMenu
            // 
            resources.ApplyResources(this.AppMenu, "AppMenu");
            this.AppMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.AppMenu.Name = "AppMenu";
            this.AppMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.AppMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.AppMenu_ItemClicked);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scannerConfigurationToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            // 
            // scannerConfigurationToolStripMenuItem
            // 
            resources.ApplyResources(this.scannerConfigurationToolStripMenuItem, "scannerConfigurationToolStripMenuItem");
            this.scannerConfigurationToolStripMenuItem.Name = "scannerConfigurationToolStripMenuItem";
            this.scannerConfigurationToolStripMenuItem.Click += new System.EventHandler(this.scannerConfigurationToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.findOPN2001ScannerPortToolStripMenuItem,
            this.toolStripSeparator5,
            this.displayAvailableCOMPortsToolStripMenuItem,
            this.toolStripSeparator4,
            this.programConfigurationToolStripMenuItem,
            this.toolStripMenuItem4,
            this.exportConfigurationToolStripMenuItem,
            this.importConfigurationToolStripMenuItem,
            this.toolStripMenuItem5,
            this.encryptProgramConfigurationToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            // 
            // findOPN2001ScannerPortToolStripMenuItem
            // 
            this.findOPN2001ScannerPortToolStripMenuItem.Name = "findOPN2001ScannerPortToolStripMenuItem";
            resources.ApplyResources(this.findOPN2001ScannerPortToolStripMenuItem, "findOPN2001ScannerPortToolStripMenuItem");
            this.findOPN2001ScannerPortToolStripMenuItem.Click += new System.EventHandler(this.findOPN2001ScannerPortToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // displayAvailableCOMPortsToolStripMenuItem
            // 
            this.displayAvailableCOMPortsToolStripMenuItem.Name = "displayAvailableCOMPortsToolStripMenuItem";
            resources.ApplyResources(this.displayAvailableCOMPortsToolStripMenuItem, "displayAvailableCOMPortsToolStripMenuItem");
            this.displayAvailableCOMPortsToolStripMenuItem.Click += new System.EventHandler(this.displayAvailableCOMPortsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // programConfigurationToolStripMenuItem
            // 
            this.programConfigurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemRunMinimized,
            this.onLogErrorBringToFrontToolStripMenuItem,
            this.dateFormatToolStripMenuItem});
            this.programConfigurationToolStripMenuItem.Name = "programConfigurationToolStripMenuItem";
            resources.ApplyResources(this.programConfigurationToolStripMenuItem, "programConfigurationToolStripMenuItem");
            // 
            // MenuItemRunMinimized
            // 
            this.MenuItemRunMinimized.CheckOnClick = true;
            this.MenuItemRunMinimized.Name = "MenuItemRunMinimized";
            resources.ApplyResources(this.MenuItemRunMinimized, "MenuItemRunMinimized");
            this.MenuItemRunMinimized.CheckStateChanged += new System.EventHandler(this.MenuItemRunMinimized_CheckStateChanged);
            // 
            // onLogErrorBringToFrontToolStripMenuItem
            // 
            this.onLogErrorBringToFrontToolStripMenuItem.Name = "onLogErrorBringToFrontToolStripMenuItem";
            resources.ApplyResources(this.onLogErrorBringToFrontToolStripMenuItem, "onLogErrorBringToFrontToolStripMenuItem");
            this.onLogErrorBringToFrontToolStripMenuItem.Click += new System.EventHandler(this.onLogErrorBringToFrontToolStripMenuItem_Click);
            // 
            // dateFormatToolStripMenuItem
            // 
            this.dateFormatToolStripMenuItem.Name = "dateFormatToolStripMenuItem";
            resources.ApplyResources(this.dateFormatToolStripMenuItem, "dateFormatToolStripMenuItem");
            this.dateFormatToolStripMenuItem.Click += new System.EventHandler(this.dateFormatToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // exportConfigurationToolStripMenuItem
            // 
            this.exportConfigurationToolStripMenuItem.Name = "exportConfigurationToolStripMenuItem";
            resources.ApplyResources(this.exportConfigurationToolStripMenuItem, "exportConfigurationToolStripMenuItem");
            this.exportConfigurationToolStripMenuItem.Click += new System.EventHandler(this.exportConfigurationToolStripMenuItem_Click);
            // 
            // importConfigurationToolStripMenuItem
            // 
            this.importConfigurationToolStripMenuItem.Name = "importConfigurationToolStripMenuItem";
            resources.ApplyResources(this.importConfigurationToolStripMenuItem, "importConfigurationToolStripMenuItem");
            this.importConfigurationToolStripMenuItem.Click += new System.EventHandler(this.importConfigurationToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // encryptProgramConfigurationToolStripMenuItem
            // 
            this.encryptProgramConfigurationToolStripMenuItem.Name = "encryptProgramConfigurationToolStripMenuItem";
            resources.ApplyResources(this.encryptProgramConfigurationToolStripMenuItem, "encryptProgramConfigurationToolStripMenuItem");
            this.encryptProgramConfigurationToolStripMenuItem.Click += new System.EventHandler(this.encryptProgramConfigurationToolStripMenuItem_Click);
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.minimizeInTrayToolStripMenuItem});
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            resources.ApplyResources(this.windowToolStripMenuItem, "windowToolStripMenuItem");
            // 
            // minimizeInTrayToolStripMenuItem
            // 
            this.minimizeInTrayToolStripMenuItem.Name = "minimizeInTrayToolStripMenuItem";
            resources.ApplyResources(this.minimizeInTrayToolStripMenuItem, "minimizeInTrayToolStripMenuItem");
            this.minimizeInTrayToolStripMenuItem.Click += new System.EventHandler(this.minimizeInTrayToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.indexToolStripMenuItem,
            this.searchToolStripMenuItem,
            this.toolStripMenuItem2,
            this.contactToolStripMenuItem,
            this.freeTechSupportToolStripMenuItem,
            this.toolStripMenuItem3,
            this.aboutOPN2001SWToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // indexToolStripMenuItem
            // 
            this.indexToolStripMenuItem.Name = "indexToolStripMenuItem";
            resources.ApplyResources(this.indexToolStripMenuItem, "indexToolStripMenuItem");
            this.indexToolStripMenuItem.Click += new System.EventHandler(this.indexToolStripMenuItem_Click);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            resources.ApplyResources(this.searchToolStripMenuItem, "searchToolStripMenuItem");
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // contactToolStripMenuItem
            // 
            this.contactToolStripMenuItem.Name = "contactToolStripMenuItem";
            resources.ApplyResources(this.contactToolStripMenuItem, "contactToolStripMenuItem");
            this.contactToolStripMenuItem.Click += new System.EventHandler(this.contactToolStripMenuItem_Click);
            // 
            // freeTechSupportToolStripMenuItem
            // 
            this.freeTechSupportToolStripMenuItem.Name = "freeTechSupportToolStripMenuItem";
            resources.ApplyResources(this.freeTechSupportToolStripMenuItem, "freeTechSupportToolStripMenuItem");
            this.freeTechSupportToolStripMenuItem.Click += new System.EventHandler(this.freeTechSupportToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // aboutOPN2001SWToolStripMenuItem
            // 
            this.aboutOPN2001SWToolStripMenuItem.Name = "aboutOPN2001SWToolStripMenuItem";
            resources.ApplyResources(this.aboutOPN2001SWToolStripMenuItem, "aboutOPN2001SWToolStripMenuItem");
            this.aboutOPN2001SWToolStripMenuItem.Click += new System.EventHandler(this.aboutOPN2001SWToolStripMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageConfig);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPageConfig
            // 
            resources.ApplyResources(this.tabPageConfig, "tabPageConfig");
            this.tabPageConfig.BackColor = System.Drawing.Color.Transparent;
            this.tabPageConfig.Controls.Add(this.checkBoxAutoFindScanner);
            this.tabPageConfig.Controls.Add(this.checkBoxAutoDownload);
            this.tabPageConfig.Controls.Add(this.groupBox3);
            this.tabPageConfig.Controls.Add(this.CtrlSetTime);
            this.tabPageConfig.Controls.Add(this.label1);
            this.tabPageConfig.Controls.Add(this.dataLogOptionsGrid);
            this.tabPageConfig.Controls.Add(this.groupBox2);
            this.tabPageConfig.Controls.Add(this.CtrlGetTime);
            this.tabPageConfig.Controls.Add(this.ConfigureScannerButton);
            this.tabPageConfig.Name = "tabPageConfig";
            // 
            // checkBoxAutoFindScanner
            // 
            resources.ApplyResources(this.checkBoxAutoFindScanner, "checkBoxAutoFindScanner");
            this.checkBoxAutoFindScanner.BackColor = System.Drawing.Color.SteelBlue;
            this.checkBoxAutoFindScanner.ForeColor = System.Drawing.Color.Azure;
            this.checkBoxAutoFindScanner.Name = "checkBoxAutoFindScanner";
            this.checkBoxAutoFindScanner.UseVisualStyleBackColor = false;
            this.checkBoxAutoFindScanner.CheckedChanged += new System.EventHandler(this.checkBoxAutoFindScanner_CheckedChanged);
            // 
            // checkBoxAutoDownload
            // 
            resources.ApplyResources(this.checkBoxAutoDownload, "checkBoxAutoDownload");
            this.checkBoxAutoDownload.BackColor = System.Drawing.Color.SteelBlue;
            this.checkBoxAutoDownload.ForeColor = System.Drawing.Color.Azure;
            this.checkBoxAutoDownload.Name = "checkBoxAutoDownload";
            this.checkBoxAutoDownload.UseVisualStyleBackColor = false;
            this.checkBoxAutoDownload.CheckedChanged += new System.EventHandler(this.checkBoxAutoDownload_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.groupBox3.Controls.Add(this.buttonEraseBarcodes);
            this.groupBox3.Controls.Add(this.buttonReadBarcodes);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.groupBox3.Enter += new System.EventHandler(this.groupBox3_Enter);
            // 
            // buttonEraseBarcodes
            // 
            resources.ApplyResources(this.buttonEraseBarcodes, "buttonEraseBarcodes");
            this.buttonEraseBarcodes.Name = "buttonEraseBarcodes";
            this.buttonEraseBarcodes.UseVisualStyleBackColor = true;
            this.buttonEraseBarcodes.Click += new System.EventHandler(this.buttonEraseBarcodes_Click);
            // 
            // buttonReadBarcodes
            // 
            resources.ApplyResources(this.buttonReadBarcodes, "buttonReadBarcodes");
            this.buttonReadBarcodes.Name = "buttonReadBarcodes";
            this.buttonReadBarcodes.UseVisualStyleBackColor = true;
            this.buttonReadBarcodes.Click += new System.EventHandler(this.ReadBarcodes_Click);
            // 
            // CtrlSetTime
            // 
            resources.ApplyResources(this.CtrlSetTime, "CtrlSetTime");
            this.CtrlSetTime.Name = "CtrlSetTime";
            this.CtrlSetTime.UseVisualStyleBackColor = true;
            this.CtrlSetTime.Click += new System.EventHandler(this.CtrlSetTime_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dataLogOptionsGrid
            // 
            this.dataLogOptionsGrid.AllowUserToAddRows = false;
            this.dataLogOptionsGrid.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataLogOptionsGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dataLogOptionsGrid, "dataLogOptionsGrid");
            this.dataLogOptionsGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dataLogOptionsGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataLogOptionsGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataLogOptionsGrid.CausesValidation = false;
            this.dataLogOptionsGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Sunken;
            this.dataLogOptionsGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataLogOptionsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataLogOptionsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataLogOptionsGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataLogOptionsGrid.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataLogOptionsGrid.GridColor = System.Drawing.Color.PowderBlue;
            this.dataLogOptionsGrid.MultiSelect = false;
            this.dataLogOptionsGrid.Name = "dataLogOptionsGrid";
            this.dataLogOptionsGrid.RowHeadersVisible = false;
            this.dataLogOptionsGrid.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataLogOptionsGrid.RowTemplate.Height = 28;
            this.dataLogOptionsGrid.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataLogOptionsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataLogOptionsGrid.ShowCellErrors = false;
            this.dataLogOptionsGrid.ShowEditingIcon = false;
            this.dataLogOptionsGrid.ShowRowErrors = false;
            this.dataLogOptionsGrid.StandardTab = true;
            this.dataLogOptionsGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataLogOptionsGrid_CurrentCellDirtyStateChanged);
            this.dataLogOptionsGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataLogOptionsGrid_CellValueChanged);
            this.dataLogOptionsGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataLogOptionsGrid_CellContentClick);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.groupBox2.Controls.Add(this.LabelManualConnect);
            this.groupBox2.Controls.Add(this.comboBoxCOMPorts);
            this.groupBox2.Controls.Add(this.CtrlDisconnect);
            this.groupBox2.Controls.Add(this.CtrlConnect);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // LabelManualConnect
            // 
            resources.ApplyResources(this.LabelManualConnect, "LabelManualConnect");
            this.LabelManualConnect.Name = "LabelManualConnect";
            // 
            // comboBoxCOMPorts
            // 
            this.comboBoxCOMPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCOMPorts.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCOMPorts, "comboBoxCOMPorts");
            this.comboBoxCOMPorts.Name = "comboBoxCOMPorts";
            this.comboBoxCOMPorts.SelectedIndexChanged += new System.EventHandler(this.comboBoxCOMPorts_SelectedIndexChanged);
            // 
            // CtrlDisconnect
            // 
            resources.ApplyResources(this.CtrlDisconnect, "CtrlDisconnect");
            this.CtrlDisconnect.Name = "CtrlDisconnect";
            this.CtrlDisconnect.UseVisualStyleBackColor = true;
            this.CtrlDisconnect.Click += new System.EventHandler(this.CtrlDisconnect_Click);
            // 
            // CtrlConnect
            // 
            resources.ApplyResources(this.CtrlConnect, "CtrlConnect");
            this.CtrlConnect.Name = "CtrlConnect";
            this.CtrlConnect.UseVisualStyleBackColor = true;
            this.CtrlConnect.Click += new System.EventHandler(this.CtrlConnect_Click);
            // 
            // CtrlGetTime
            // 
            resources.ApplyResources(this.CtrlGetTime, "CtrlGetTime");
            this.CtrlGetTime.Name = "CtrlGetTime";
            this.CtrlGetTime.UseVisualStyleBackColor = true;
            this.CtrlGetTime.Click += new System.EventHandler(this.CtrlGetTime_Click);
            // 
            // ConfigureScannerButton
            // 
            resources.ApplyResources(this.ConfigureScannerButton, "ConfigureScannerButton");
            this.ConfigureScannerButton.Name = "ConfigureScannerButton";
            this.ConfigureScannerButton.UseVisualStyleBackColor = true;
            this.ConfigureScannerButton.Click += new System.EventHandler(this.ConfigureScannerButton_Click);
            // 
            // nico
            // 
            this.nico.ContextMenuStrip = this.TrayContextMenu;
            resources.ApplyResources(this.nico, "nico");
            this.nico.MouseClick += new System.Windows.Forms.MouseEventHandler(this.nico_Click);
            // 
            // TrayContextMenu
            // 
            this.TrayContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.trayMenuShowProgram,
            this.toolStripSeparator2,
            this.toolStripSeparator3,
            this.trayMenuAbout,
            this.toolStripSeparator1,
            this.trayMenuExit});
            this.TrayContextMenu.Name = "TrayContextMenu";
            resources.ApplyResources(this.TrayContextMenu, "TrayContextMenu");
            this.TrayContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.TrayContextMenu_ItemClicked);
            this.TrayContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // trayMenuShowProgram
            // 
            this.trayMenuShowProgram.Name = "trayMenuShowProgram";
            resources.ApplyResources(this.trayMenuShowProgram, "trayMenuShowProgram");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // trayMenuAbout
            // 
            this.trayMenuAbout.Name = "trayMenuAbout";
            resources.ApplyResources(this.trayMenuAbout, "trayMenuAbout");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // trayMenuExit
            // 
            this.trayMenuExit.Name = "trayMenuExit";
            resources.ApplyResources(this.trayMenuExit, "trayMenuExit");
            // 
            // tabControlBarcodes
            // 
            resources.ApplyResources(this.tabControlBarcodes, "tabControlBarcodes");
            this.tabControlBarcodes.Controls.Add(this.tabPageBarcodes);
            this.tabControlBarcodes.Name = "tabControlBarcodes";
            this.tabControlBarcodes.SelectedIndex = 0;
            // 
            // tabPageBarcodes
            // 
            this.tabPageBarcodes.BackColor = System.Drawing.Color.White;
            this.tabPageBarcodes.Controls.Add(this.dataGridViewBarcodes);
            resources.ApplyResources(this.tabPageBarcodes, "tabPageBarcodes");
            this.tabPageBarcodes.Name = "tabPageBarcodes";
            // 
            // dataGridViewBarcodes
            // 
            this.dataGridViewBarcodes.AllowUserToAddRows = false;
            this.dataGridViewBarcodes.AllowUserToDeleteRows = false;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewBarcodes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.dataGridViewBarcodes, "dataGridViewBarcodes");
            this.dataGridViewBarcodes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewBarcodes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBarcodes.Name = "dataGridViewBarcodes";
            this.dataGridViewBarcodes.ReadOnly = true;
            this.dataGridViewBarcodes.RowHeadersVisible = false;
            this.dataGridViewBarcodes.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewBarcodes.RowTemplate.Height = 24;
            this.dataGridViewBarcodes.ShowCellErrors = false;
            this.dataGridViewBarcodes.ShowEditingIcon = false;
            this.dataGridViewBarcodes.ShowRowErrors = false;
            this.dataGridViewBarcodes.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewBarcodes_CellFormatting);
            // 
            // tabControlStatus
            // 
            resources.ApplyResources(this.tabControlStatus, "tabControlStatus");
            this.tabControlStatus.Controls.Add(this.tabPage1);
            this.tabControlStatus.Name = "tabControlStatus";
            this.tabControlStatus.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.listBoxStatus);
            this.tabPage1.ForeColor = System.Drawing.Color.Transparent;
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // listBoxStatus
            // 
            this.listBoxStatus.BackColor = System.Drawing.Color.AliceBlue;
            this.listBoxStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.listBoxStatus, "listBoxStatus");
            this.listBoxStatus.ForeColor = System.Drawing.Color.MidnightBlue;
            this.listBoxStatus.Name = "listBoxStatus";
            this.listBoxStatus.Click += new System.EventHandler(this.listBoxStatus_Click);
            // 
            // labelaScannerID
            // 
            resources.ApplyResources(this.labelaScannerID, "labelaScannerID");
            this.labelaScannerID.BackColor = System.Drawing.SystemColors.Control;
            this.labelaScannerID.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelaScannerID.Name = "labelaScannerID";
            // 
            // TraziSkenerTimer
            // 
            this.TraziSkenerTimer.Interval = 350;
            this.TraziSkenerTimer.Tick += new System.EventHandler(this.TraziSkenerTimer_Tick);
            // 
            // labelaScannerSoftware
            // 
            resources.ApplyResources(this.labelaScannerSoftware, "labelaScannerSoftware");
            this.labelaScannerSoftware.BackColor = System.Drawing.SystemColors.Control;
            this.labelaScannerSoftware.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelaScannerSoftware.Name = "labelaScannerSoftware";
            // 
            // labelaScannerStatus
            // 
            resources.ApplyResources(this.labelaScannerStatus, "labelaScannerStatus");
            this.labelaScannerStatus.BackColor = System.Drawing.SystemColors.Control;
            this.labelaScannerStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelaScannerStatus.Name = "labelaScannerStatus";
            // 
            // labelaScannerProtocol
            // 
            resources.ApplyResources(this.labelaScannerProtocol, "labelaScannerProtocol");
            this.labelaScannerProtocol.BackColor = System.Drawing.SystemColors.Control;
            this.labelaScannerProtocol.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelaScannerProtocol.Name = "labelaScannerProtocol";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tabControlBarcodes, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tabControlStatus, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::OP2001ScanWedge.Properties.Resources.scansmall;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xml";
            this.saveFileDialog1.FileName = "opn2001ssw.xml";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xml";
            this.openFileDialog1.FileName = "opn2001ssw.xml";
            // 
            // MainProg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.labelaScannerProtocol);
            this.Controls.Add(this.labelaScannerStatus);
            this.Controls.Add(this.labelaScannerSoftware);
            this.Controls.Add(this.labelaScannerID);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.AppMenu);
            this.HelpButton = true;
            this.MainMenuStrip = this.AppMenu;
            this.Name = "MainProg";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.Main_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainProg_HelpRequested);
            this.AppMenu.ResumeLayout(false);
            this.AppMenu.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageConfig.ResumeLayout(false);
            this.tabPageConfig.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataLogOptionsGrid)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.TrayContextMenu.ResumeLayout(false);
            this.tabControlBarcodes.ResumeLayout(false);
            this.tabPageBarcodes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBarcodes)).EndInit();
            this.tabControlStatus.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip AppMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem indexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutOPN2001SWToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem freeTechSupportToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageConfig;
        private System.Windows.Forms.Button buttonEraseBarcodes;
        private System.Windows.Forms.Button buttonReadBarcodes;
        /// <summary>
        /// Tray icon used for balloons and for restoring the window; removeTrayIcon sets it to
        /// null.
        /// </summary>
        private System.Windows.Forms.NotifyIcon nico;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabControl tabControlBarcodes;
        private System.Windows.Forms.TabPage tabPageBarcodes;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.TabControl tabControlStatus;
        private System.Windows.Forms.TabPage tabPage1;
        /// <summary>
        /// Status list that dodaj appends to; clicks on it go to listBoxStatus_Click.
        /// </summary>
        private System.Windows.Forms.ListBox listBoxStatus;
        /// <summary>
        /// Six rows in fixed service order: column 0 holds the Active flags and column 1 the
        /// Configure buttons.
        /// </summary>
        private System.Windows.Forms.DataGridView dataLogOptionsGrid;
        /// <summary>
        /// Shows the current barcode table; its date cells are formatted in
        /// dataGridViewBarcodes_CellFormatting.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewBarcodes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBoxAutoFindScanner;
        private System.Windows.Forms.Label LabelManualConnect;
        /// <summary>
        /// Disabled in auto-find mode and while the worker is connected.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxCOMPorts;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxAutoDownload;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ToolStripMenuItem scannerConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem programConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minimizeInTrayToolStripMenuItem;
        private System.Windows.Forms.Button ConfigureScannerButton;
        private System.Windows.Forms.ContextMenuStrip TrayContextMenu;
        /// <summary>
        /// The tray menu items are compared by reference in TrayContextMenu_ItemClicked and have no
        /// handlers of their own.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem trayMenuExit;
        private System.Windows.Forms.ToolStripMenuItem trayMenuAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem trayMenuShowProgram;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// The scanner ID, software and battery labels are filled by DisplayScannerInfo and cleared
        /// by DisplayHide_ScannerInfo; the protocol label is only ever cleared.
        /// </summary>
        private System.Windows.Forms.Label labelaScannerID;
        /// <summary>
        /// One-shot startup search, enabled by Main_Load and disabled by its own tick.
        /// </summary>
        private System.Windows.Forms.Timer TraziSkenerTimer;
        private System.Windows.Forms.ToolStripMenuItem findOPN2001ScannerPortToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem displayAvailableCOMPortsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Label labelaScannerSoftware;
        private System.Windows.Forms.Label labelaScannerStatus;
        private System.Windows.Forms.Label labelaScannerProtocol;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Checks itself on click, and its state is the run-minimized setting.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuItemRunMinimized;
        private System.Windows.Forms.ToolStripMenuItem onLogErrorBringToFrontToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem exportConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importConfigurationToolStripMenuItem;
        private System.Windows.Forms.Button CtrlDisconnect;
        private System.Windows.Forms.Button CtrlConnect;
        private System.Windows.Forms.Button CtrlGetTime;
        private System.Windows.Forms.Button CtrlSetTime;
        private System.Windows.Forms.ToolStripMenuItem dateFormatToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem encryptProgramConfigurationToolStripMenuItem;
        /// <summary>
        /// Dialogs for configuration export and import, both defaulting to an .xml file.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        #endregion

        #region delegates
        /// <summary>
        /// Marshalling delegates that let a method re-enter itself on the UI thread through Invoke.
        /// </summary>
        private delegate void FillListBarcodesCallback(DataTable dt);
        /// <summary>
        /// Lets dodaj re-invoke itself on the UI thread.
        /// </summary>
        public delegate void SetTextCallback(string text);
        public delegate void csp2CallBackFunctionReal();
        public delegate void ActivateScannerPollingCallback();
        public delegate void FlagPolling();
        public delegate void ReadDataCallback(int portNumber);
        /// <summary>
        /// Used by ScannerConnectedStateChanged and ScannerEvent to re-enter themselves through
        /// Invoke.
        /// </summary>
        private delegate void ScannerConnectedStateChangedCallBack();
        private delegate void ScannerEentCallBack(int EventNumber, String extraInfo);
        /// <summary>
        /// Signature of ActivateLoggingEx, held in ptrActivateLogging for the Invoke in
        /// ActivateLogging.
        /// </summary>
        public delegate bool ActivateLoggingExDelegate(DataTable dt, MainProg MainFrm, bool calledFromPollingFnc);
        #endregion

        #region enums
        /// <summary>
        /// Algorithm choice read by the two transform properties.
        /// </summary>
        public enum Crypter { RijndaelManaged, DES, TripleDES };
        /// <summary>
        /// Header of a port device broadcast: three 32-bit fields, 12 bytes in all, so the port
        /// name read in WndProc starts right after it; dbcp_devicetype is the field read at offset
        /// 4.
        /// </summary>
        public struct DEV_BROADCAST_PORT
        {
            public UInt32 dbcp_size;
            public UInt32 dbcp_devicetype;
            public UInt32 dbcp_reserved;
        }
        #endregion
    }
}

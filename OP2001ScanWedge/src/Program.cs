using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using System.Threading;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Web.Util;
using System.Runtime.Remoting;
using OP2001ScanWedge;
using System.Globalization;


namespace OP2001ScanWedge
{
    static class Program
    {
        public delegate bool FPtr();
        public delegate bool FPtr2();

        /* Export to pinvoke function that is used to load 
         * callback functions from program in to asembly
         * argument #1 is function name for data callback function
           arguments #2 is functions for showing test button 
         */
        [DllImport("PinvokeLib.dll", CharSet = CharSet.Ansi)]
        public static extern void initTaltaVioAPP(FPtr cb1, FPtr2 cb2, string ppStr1,string ppStr2);

        [DllImport("PinvokeLib.dll", CharSet = CharSet.Ansi)]
        public static extern void GetBCode([Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder lpBuffer);
      
        
        [DllImport("PinvokeLib.dll", CharSet = CharSet.Ansi)]
        public static extern int GetACode([In, Out] int [] array,int size,  [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder lpBuffer);

        [DllImport("PinvokeLib.dll", CharSet = CharSet.Ansi)]
        public static extern void InitBasePGBL([In, MarshalAs(UnmanagedType.LPStr)] StringBuilder lpBuffer);

        [DllImport("PinvokeLib.dll", CharSet = CharSet.Ansi)]
        public static extern int GetRest(string ppStr1, int pos);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Change language settings.

            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            
            Application.ThreadException += new ThreadExceptionEventHandler(OnUncaughtException);

           
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Initialize the native library
            StringBuilder computerId = new StringBuilder(100);
            computerId.Append("JohnD");
            InitBasePGBL(computerId);

           
            // Create program object 
            MainProg mainProg = null;


            // Callbacks passed to the native library
            FPtr MainLood;
            FPtr2 MainLoad;

            // Registry key with program settings
            
            RegistryKey rk = null;
            try
            {
                /* Attempt to open registry subfolder
                * Opening sub key has two setting flags
                * 1. ReadSubTree permission flag
                * 2. Execute key rights flag 
                */
                rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\TaltaVio\OPN2001SW\", RegistryKeyPermissionCheck.ReadSubTree, RegistryRights.ExecuteKey);

            }
            catch(Exception ex)
            {
                // Exception if folder doesn't exist
                rk = null;
                MessageBox.Show("Error reading program settings! " + ex.Message + 
                    "\r\nProgram can't continue. Please contact tech support tech...");
                Application.Exit();
            }

            bool flag;
            if (rk == null)
            {
                flag = false;
            }
            else
            {
                flag = rk.GetValue(AppStrings.GetResText(2)) != null;
            }
            if (!flag)
            {
                MainProg.keder = 4;
            }

            // Create delegates for the two callback methods
            MainLood = new FPtr(MainProg.MainLood);
            MainLoad = new FPtr2(MainProg.MainLoad);

            // Date passed to the main program object
            DateTime appConfigCreatedDate = DateTime.Now.AddDays(-1.0);

            try
            {
                // Create StringBuilder instance for Retriving encryption keys
                StringBuilder computerIdModified = new StringBuilder(200);

                /* Invoke native method GetBCode and get encryption keys for 
                * DES crypto service provider
                */
                GetBCode(computerIdModified);

                // Initialize new DES for crypto purpose
                DESCryptoServiceProvider cService = new DESCryptoServiceProvider();
                UnicodeEncoding byteConverterModif = new UnicodeEncoding();
                
                /* Settuping crypto password and ini vector
                 * Substrings resemble position and length of string in retrived key
                 */
                MainProg.keyex = byteConverterModif.GetBytes(computerIdModified.ToString().Substring(16, 8));
                MainProg.keyex[2] = 11;
                cService.Key = Encoding.ASCII.GetBytes(computerIdModified.ToString().Substring(3, 8));
                MainProg.keyex[3] = 69;

                cService.IV = Encoding.ASCII.GetBytes(computerIdModified.ToString().Substring(16, 8));
                computerIdModified = null;

                MainProg.keyex[7] = 48;
                MainProg.keder = 4;

                // driverPath for xml/bin app_ file
                string xconf = "";

                xconf = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\OPN2001SSW\app.bin";
                bool xfd1 = File.Exists(xconf);

                if (!xfd1)
                {
                    xconf = Application.StartupPath + @"\app.bin";
                } 

                // Deserialize main program xml file
                EncryptedSettings us = EncryptedSettings.Deserialize(xconf, cService);

                // Initialize native library with callbacks and settings strings
                initTaltaVioAPP(MainLood, MainLoad, us.ProgramString1, us.ProgramString2);
                
                if (MainProg.keder != 1)
                {
                    // Show administrator screen
                    AppStrings appStrings = new AppStrings(rk, cService);
                    
                    if (appStrings.ShowDialog() == DialogResult.Ignore && MainProg.keder != 3)
                    {
                        MainProg.keder = 0;
                    }
                    else
                    {
                        MainProg.keder = 3;
                    }

                    appStrings = null;
                }
                MD5CryptoServiceProvider md5CryptoService = new MD5CryptoServiceProvider();

                byte[] byteKey = md5CryptoService.ComputeHash(System.Text.Encoding.UTF8.GetBytes("secret"));

                // Load program configuration from config.xml file
                MainProg.pconf = ProgramConfig.Deserialize("config.xml");

                // Changing current program culture and data format
                try
                {
                   
                    /* Check program_config object for culture setting
                     * if last saved setting in XML file is '0' create culture object
                     * with Thread current culture LCID.
                     * */
                    if (MainProg.pconf.LanguageDateLCID == 0)
                    {
                        DateTimeFormatSelector.ActiveCulture = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.LCID);
                    }
                    else
                    {
                        DateTimeFormatSelector.ActiveCulture = new System.Globalization.CultureInfo(MainProg.pconf.LanguageDateLCID);
                    }

                    if ((DateTimeFormatSelector.ActiveCulture != null) &&
                        (MainProg.pconf.LanguageDateFormat.Length > 0))
                    {
                        
                        // Change culture of the program
                        DateTimeFormatInfo p = DateTimeFormatSelector.ActiveCulture.DateTimeFormat;
                        p.LongDatePattern = MainProg.pconf.LanguageDateFormat;
                        DateTimeFormatSelector.ActiveCulture.DateTimeFormat = p;

                        System.Threading.Thread.CurrentThread.CurrentCulture = DateTimeFormatSelector.ActiveCulture;
                        System.Threading.Thread.CurrentThread.CurrentUICulture = DateTimeFormatSelector.ActiveCulture;
                        
                    }
                }
                catch (Exception)
                {

                }
                // Create main program object, which is constructing GUI and main procedure for this app
                mainProg = new MainProg(us, appConfigCreatedDate);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Load application failed\n" + ex.Message);
                
            }
            
            if (MainProg.pconf == null)
            {
                MainProg.pconf = new ProgramConfig();
            }

            try
            {
                if (mainProg != null)
                {
                    mainProg.Hide();
                    Application.Run(mainProg);
                }
            }
            finally
            {
                if (mainProg != null)
                {
                    mainProg.programExitInit = true;
                    mainProg.removeTrayIcon();
                    mainProg._continue = false;
                    UnicodeEncoding encoding = new UnicodeEncoding();
                    MainProg.keyex = encoding.GetBytes(mainProg.ToString());
                    mainProg = null;
                }
                UnicodeEncoding encoding2 = new UnicodeEncoding();
                MainProg.keyex = encoding2.GetBytes(Application.CompanyName);
                try { GC.WaitForFullGCComplete(3000); } catch (NotImplementedException) { } // Mono has no WaitForFullGCComplete
            }
        }

        private static void OnUncaughtException(object sender, ThreadExceptionEventArgs e)
        {
            string prefixstring = "OPN2001SW Program Error:\r\n"
                                 + "Please report this error to tech@vendor.example\r\n\r\n";
            
            MessageBox.Show(prefixstring + e.Exception.Message + "\r\n2. " + e.Exception.Source + "\r\n\r\n3." + e.Exception.StackTrace);
        }
    }
}

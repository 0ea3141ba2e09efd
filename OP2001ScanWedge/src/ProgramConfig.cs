/*
 * Holds the tool's saved settings and moves them between memory and an XML file, either plain or
 * passed through the crypto transforms held by MainProg. Deserialize first tries plain XML and
 * falls back to the encrypted reader on any failure. Each reader and writer records the form it
 * used in a private flag, and Serialize checks that flag, so a configuration is written back in
 * the same form it was read in. Each output service keeps its options as an ordered array of
 * PropertyGridStavka items. The first item of each array is the on/off flag that GetSeriveActive
 * reads, and parse failures are logged through the form passed to setParent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography;
using OP2001ScanWedge;

namespace OP2001ScanWedge
{
	/// <summary>
	/// Every public field and public read/write property is written under a ProgramConfiguration
	/// root, including each service array as a named list of Add elements. Renaming a member leaves
	/// its stored value unread, so the member keeps its default.
	/// </summary>
	[Serializable,XmlRoot("ProgramConfiguration")]
	public class ProgramConfig
	{
        /// <summary>
        /// The constructor copies this into _Version. Because XmlSerializer sets properties after
        /// construction, a loaded file's own version replaces it, and A_Version reports the stored
        /// value rather than this one.
        /// </summary>
        private const int verzija = 2;
        bool _RaiseOnError = true;

        private int _Version;
		/// <summary>
		/// Public but excluded from the XML, so it is false again after every load.
		/// </summary>
		[XmlIgnore]
		public bool primer = false;

		private int _manualSelectedCOMPort;
		private bool _AutoDownloadBarcodes;
		private bool _AutoFindScanner;
        

        public bool RaiseOnError
        {
            get { return _RaiseOnError; }
            set { _RaiseOnError = value; }
        }

        /// <summary>
        /// These public fields are saved as they are; when a file lacks any of them, the initial
        /// values here remain.
        /// </summary>
        public string LanguageName = "*** Custom Format... ***";
        public string LanguageDateFormat = "yyyy-MM-dd HH:mm:ss";
        public int    LanguageDateLCID  = 0;

		/// <summary>
		/// Not saved, since it is private. Only setParent sets it, and GetSeriveActive needs it to
		/// log an unreadable flag.
		/// </summary>
		[XmlIgnore]	MainProg mainForm = null;

		/// <summary>
		/// Records whether this instance was last read or written encrypted, and Serialize uses it
		/// to choose the output form. Being private, it is never itself written to the file.
		/// </summary>
		[XmlIgnore] Boolean encryptedForm = false;

        
		/// <summary>
		/// Send to email configuration
		/// </summary>
		[XmlArray("EmailConfiguration"),XmlArrayItem("Add",typeof(PropertyGridStavka))] 
		public PropertyGridStavka[] Log2emailConfiguration = new PropertyGridStavka[]
			{
				new PropertyGridStavka("Service Active","False", "Send to email service Enabled/Disabled", PropertyGridItemType.Boolean),
				new PropertyGridStavka("Host","smtp.YourMailServer.com","Name or IP address of the host used for SMTP transactions."),
				new PropertyGridStavka("Port","413","", PropertyGridItemType.IntItem),
				new PropertyGridStavka("SSL Enabled","True","", PropertyGridItemType.Boolean),

                new PropertyGridStavka("Username","","Mail Credentials Username"),
				new PropertyGridStavka("Password","", "Mail Credentials Password", PropertyGridItemType.PasswordItem),

				new PropertyGridStavka("To","","Send email to"),
				new PropertyGridStavka("From","",""),
				new PropertyGridStavka("Subject","",""),
				new PropertyGridStavka("Body","", "", PropertyGridItemType.TextEditorDialog),
				new PropertyGridStavka("IsBodyHtml","", "", PropertyGridItemType.Boolean),
				new PropertyGridStavka("MailAttachmentFormat","XML","Valid formats for attachment XML/CSV/XLS", PropertyGridItemType.ComboBox, "XML|CSV|XLS"),
				new PropertyGridStavka("MailAttachmentName","Barcodes","Example\r\nBarcodes-{YEAR}-{MONTH}-{DAY}_{HOUR}-{MINUTE}-{SECOND}.xml"),	
				new PropertyGridStavka("Format - field selction","{Barcode},{ScannerID},{BarcodeType},{ScannerRTC},{SysTime},{BarcodeCount}","Select which fields will be saved to file, order of fields and preffix/suffix option.\n{Barcode} = barcode, {ScannerID} = Scanner ID, {ScannerRTC} = scanner real time clock, {SysTime} = system time, {BarcodeCount} = number of barcodes read.", PropertyGridItemType.TextEditorDialog)
			};

		/// <summary>
		/// Save to file configuration
		/// </summary>
		[XmlArray("SendToFileConfiguration"),XmlArrayItem("Add",typeof(PropertyGridStavka))] 
		public PropertyGridStavka[] Send2FileConfiguration = new PropertyGridStavka[]
			{
				new PropertyGridStavka("Service Active","False", "Save Barcodes to File service Enabled/Disabled", PropertyGridItemType.Boolean),
				new PropertyGridStavka("FileFormat","XML","Valid formats for files XML/CSV/Excel XLS", PropertyGridItemType.ComboBox, "XML|CSV|XLS"),
				new PropertyGridStavka("FileName","Barcodes","Enter file name. Example\r\nBarcodes-{YEAR}-{MONTH}-{DAY}_{HOUR}-{MINUTE}-{SECOND}.xml"),
				new PropertyGridStavka("DefaultDirectory","","Directory", PropertyGridItemType.DirSelector),
				new PropertyGridStavka("Format - field selction","{Barcode},{ScannerID},{BarcodeType},{ScannerRTC},{SysTime},{BarcodeCount}","Select which fields will be saved to file, order of fields and preffix/suffix option.\n{Barcode} = barcode, {ScannerID} = Scanner ID, {ScannerRTC} = scanner real time clock, {SysTime} = system time, {BarcodeCount} = number of barcodes read.", PropertyGridItemType.TextEditorDialog)
					
			};

		/// <summary>
		/// Save to FTP configuration
		/// </summary>
		[XmlArray("SendToFTPConfiguration"),XmlArrayItem("Add",typeof(PropertyGridStavka))] 
		public PropertyGridStavka[] Send2FTPConfiguration = new PropertyGridStavka[]
			{
				new PropertyGridStavka("Service Active","False", "Send Barcodes to FTP Server - Enabled/Disabled", PropertyGridItemType.Boolean),
				new PropertyGridStavka("Host","ftp.server.com","Name or IP address of the FTP server. Parameter should start with the ftp:// scheme."),
				new PropertyGridStavka("Port","21","Server port", PropertyGridItemType.IntItem),
				new PropertyGridStavka("Username","","FTP Credentials Username"),
				new PropertyGridStavka("Password","", "FTP Credentials Password", PropertyGridItemType.PasswordItem),
				new PropertyGridStavka("PassiveMode","", "", PropertyGridItemType.Boolean),
				new PropertyGridStavka("RemoteDirectory","/",""),
				new PropertyGridStavka("FileFormat","XML","Valid formats for files XML/CSV/Excel XLS", PropertyGridItemType.ComboBox, "XML|CSV|XLS"),
				new PropertyGridStavka("RemoteFileName","Barcodes","Example\r\nBarcodes-{YEAR}-{MONTH}-{DAY}_{HOUR}-{MINUTE}-{SECOND}.xml"),
				new PropertyGridStavka("Format - field selction","{Barcode},{ScannerID},{BarcodeType},{ScannerRTC},{SysTime},{BarcodeCount}","Select which fields will be saved to file, order of fields and preffix/suffix option.\n{Barcode} = barcode,{BarcodeType} = Symbology,  {ScannerID} = Scanner ID, {ScannerRTC} = scanner real time clock, {SysTime} = system time, {BarcodeCount} = number of barcodes read.", PropertyGridItemType.TextEditorDialog)
			};

		/// <summary>
		/// Save to web server configuration
		/// </summary>
		[XmlArray("SendToWEBConfiguration"),XmlArrayItem("Add",typeof(PropertyGridStavka))] 
		public PropertyGridStavka[] Send2WEBConfiguration = new PropertyGridStavka[]
			{
				new PropertyGridStavka("Service Active","False", "Send Barcodes to Web Server - Enabled/Disabled", PropertyGridItemType.Boolean),
				new PropertyGridStavka("WebPageAddress","http://localhost/barcodesvc.asmx","Name or IP address of the web server.", PropertyGridItemType.TextEditorDialog),
				new PropertyGridStavka("Port","80","Server port", PropertyGridItemType.IntItem),
				new PropertyGridStavka("ServiceType","SOAP","Valid options: XML-RPC, HTTP-Post and SOAP", PropertyGridItemType.ComboBox, "XML-RPC|HTTP-Post|SOAP"),
				new PropertyGridStavka("RequestData","<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\n<soap:Body>\n<BarcodeLoader xmlns=\"http://barcodes.example/webservices/\">\n<BarcodeDataSet>#barcodes-xml#</BarcodeDataSet>\n</BarcodeLoader>\n</soap:Body>\n</soap:Envelope>\n","method details", PropertyGridItemType.TextEditorDialog),
				new PropertyGridStavka("HeadersAdd", "SOAPAction: http://barcodes.example/webservices/BarcodeLoader", "Add specific headers before data", PropertyGridItemType.TextEditorDialog),
				new PropertyGridStavka("Format - field selction","{Barcode},{ScannerID},{BarcodeType},{ScannerRTC},{SysTime},{BarcodeCount},{SessionCounter}","Select which fields to include in XML message, order of fields/tags and preffix/suffix option.\n{Barcode} = barcode, {BarcodeType} = Symbology, {ScannerID} = Scanner ID, {ScannerRTC} = scanner real time clock, {SysTime} = system time, {BarcodeCount} = number of barcodes read.", PropertyGridItemType.TextEditorDialog),
				new PropertyGridStavka("RequestMethod", "POST", ""),
				new PropertyGridStavka("UserAgent", "O2001SSW web client", "agent identification", PropertyGridItemType.TextEditorDialog),
				new PropertyGridStavka("ContentType", "text/xml", "")
			};

		/// <summary>
		/// Save to SQL database
		/// </summary>
		[XmlArray("SendToODBCConfiguration"),XmlArrayItem("Add",typeof(PropertyGridStavka))]
		public PropertyGridStavka[] Send2ODBCConfiguration = new PropertyGridStavka[]
			{
				new PropertyGridStavka("Service Active","False", "Send Barcodes to database using ODBC - Enabled/Disabled", PropertyGridItemType.Boolean),
				new PropertyGridStavka("ConnectionDescriptor","Driver={SQL Server Native Client 10.0};Server=.\\SQLExpress;Database=MyDatabase;Trusted_Connection=Yes;","ODBC Connection string\nVisit: http://www.connectionstrings.com/ for ODBC connection string samples", PropertyGridItemType.TextEditorDialog),
				new PropertyGridStavka("InsertSQL","Insert into barcodelog(Barcode,ScannerID,BarcodeType,ScannerTStamp,LogTime,BarcodeCount) values (?,?,?,?,?,?)","", PropertyGridItemType.TextEditorDialog),
				new PropertyGridStavka("Format - field selction","{Barcode}, {ScannerID}, {BarcodeType}, {ScannerRTC}, {SysTime}, {BarcodeCount}","Select fields to include in SQL insert statement, order of fields and preffix/suffix option.\n{Barcode} = barcode, {BarcodeType} = Symbology, {ScannerID} = Scanner ID, {ScannerRTC} = scanner real time clock, {SysTime} = system time, {BarcodeCount} = number of barcodes read.", PropertyGridItemType.TextEditorDialog)
			};

		/// <summary>
		/// Send to keyboard configuration
		/// </summary>
		[XmlArray("SendToKeyboardConfiguration"),XmlArrayItem("Add",typeof(PropertyGridStavka))]
		public PropertyGridStavka[] Send2KeysConfiguration = new PropertyGridStavka[]
			{
				new PropertyGridStavka("Service Active","False", "Send Barcodes as Keystrokes - Enabled/Disabled", PropertyGridItemType.Boolean),
				new PropertyGridStavka("SendMode","Send keystrokes to top most application", "", PropertyGridItemType.WindowFinderComboLiveOptions, "Send keystrokes to top most application|Send keystrokes to window*|Send keystrokes to process*"),
				new PropertyGridStavka("FocusWindowName","", "Specify window to bring to foreground. Example: Notepad*\r\nUse window finder tool to find window name...", PropertyGridItemType.WindowFinder),
				new PropertyGridStavka("FocusProcessName","", "Specify process to bring to foreground. Example: myapplication.exe*"),
				new PropertyGridStavka("DelayBetweenBarcodes","0", "Delay in milliseconds. If top application can't handle fast typing, specify delay between barcodes.", PropertyGridItemType.IntItem),
				new PropertyGridStavka("Format - field selction","{Barcode}{TAB}{BarcodeType}{TAB}{ScannerRTC}{ENTER}","Select fields to convert to keystrokes, order of fields and preffix/suffix option.\n{Barcode} = barcode, {BarcodeType} = Symbology, {ScannerID} = Scanner ID, {ScannerRTC} = scanner real time clock, {SysTime} = system time, {BarcodeCount} = number of barcodes read.", PropertyGridItemType.TextEditorDialog)
			};
        
		private bool _RunMinimized = false;
				
		/// <summary>
		/// XmlSerializer runs this before reading a file, so these values and the field
		/// initializers are what any element missing from the file falls back to.
		/// DeserializeEncrypted also returns an instance built here when reading fails.
		/// </summary>
		public ProgramConfig()
		{
            _manualSelectedCOMPort = 0;

            _Version = verzija;
			_RunMinimized = false;

			_AutoFindScanner = true;
			_AutoDownloadBarcodes = true;

            _RaiseOnError = true;
		}

        
        /// <summary>
        /// True after a successful DeserializeEncrypted or any SerializeEncrypted call on this
        /// instance. False after a plain Deserialize, and for a new instance or the default
        /// returned when reading fails.
        /// </summary>
        public Boolean isEncrypted()
        {
            return this.encryptedForm;
        }

		/// <summary>
		/// Must be called before GetSeriveActive meets an unparsable flag, because that path logs
		/// through this form.
		/// </summary>
		public void setParent(MainProg pmainForm)
		{
			this.mainForm = pmainForm;
		}

		/// <summary>
		/// Save .obc file to common application data folder
		/// </summary>
		/// <param name="pfile"></param>
		/// <param name="c"></param>
		public static void Serialize(string pfile, OP2001ScanWedge.ProgramConfig c)
		{
			string file = pfile;
			try
			{
				//get file path from common application data folder
				/// try C:\Documents and Settings\All Users\Application Data\OPN2001SSW
				/// C:\ProgramData
				file = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\OPN2001SSW\\" + pfile;

				// Example: with pfile "x.obc", the OPN2001SSW subfolder of the common application
				// data folder is tried first. If no file exists there, the bare name is used,
				// relative to the process's current directory, so this method only overwrites an
				// existing file in the common folder and never creates one there.
				if (!System.IO.File.Exists(file))
				{
					file = pfile;
				}

				// An instance read encrypted is written encrypted, and one read plain is written
				// plain.
				if (c.encryptedForm)
				{
					SerializeEncrypted(file, c);
				}
				else
				{
					XmlSerializer serializer = new XmlSerializer(c.GetType());
					// CreateText replaces any existing content of the file.
					using (StreamWriter write = System.IO.File.CreateText(file))
					{
						serializer.Serialize(write, c);
						write.Flush();
						write.Close();
					}
				}
			}
			catch (System.Exception exc)
			{
				System.Windows.Forms.MessageBox.Show("Error writing to configuration file 304!\r\n" + exc.Message + "\r\n" + exc.InnerException, file);
				// The user sees the path and the error, and the exception still reaches the
				// caller, which must handle it.
				throw;
			}
		}

		/// <summary>
		/// Read .obc file from common application data folder
		/// </summary>
		/// <param name="pfile"></param>
		/// <returns></returns>
		public static ProgramConfig Deserialize(string pfile)
		{
			string file = pfile;
			try
			{
				//get file path from common application data folder
				// try C:\Documents and Settings\All Users\Application Data\OPN2001SSW
				/// C:\ProgramData
				file = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\OPN2001SSW\\" + pfile;

				// Same path rule as Serialize, so loading and saving resolve to the same file.
				if (!System.IO.File.Exists(file))
				{
					file = pfile;
				}

				XmlSerializer serializer = new XmlSerializer(typeof(OP2001ScanWedge.ProgramConfig));

				ProgramConfig ret = null;
				using (StreamReader read = System.IO.File.OpenText(file))
				{
						ret = (ProgramConfig)serializer.Deserialize(read);
						// Marks the instance plain, so a later Serialize writes plain XML.
						ret.encryptedForm = false;
						read.Close();
				}
				return ret;
			}
			catch (System.Exception)
			{
				// Any failure here, including a missing file or XML that cannot be read (such as
				// encrypted bytes), retries the same path as encrypted. That method catches every
				// exception, so a missing file ends in an error message and a default
				// configuration instead of an exception.
				return DeserializeEncrypted(file);
			}
		}


		/// <summary>
		/// Writes the same XML as the plain path but through MainProg.EncrypterTransform. When
		/// called directly, it skips the common-folder lookup and uses file exactly as given.
		/// </summary>
		public static void SerializeEncrypted(string file, OP2001ScanWedge.ProgramConfig c)
		{
			try
			{
				// FileMode.Create creates the file or truncates an existing one.
				using (FileStream fs = System.IO.File.Open(file, FileMode.Create))
				{
					// Disposing the CryptoStream at the end of this block flushes the transform's
					// final block before the file is closed. Closing only the file would leave the
					// encrypted output incomplete.
					using (CryptoStream encStream = new CryptoStream(fs, MainProg.EncrypterTransform, CryptoStreamMode.Write))
					{
						XmlSerializer serializer = new XmlSerializer(c.GetType());
						// Set on the caller's instance before writing, so later Serialize calls on
						// it keep taking the encrypted path.
						c.encryptedForm = true;
						serializer.Serialize(encStream, c);
					}

					fs.Close();
				}
			}
			catch (System.Exception exc)
			{
				System.Windows.Forms.MessageBox.Show("Error writing to configuration file 304!\r\n" + exc.Message + "\r\n" + exc.InnerException, file);
				throw;
			}
		}
		
		/// <summary>
		/// Reads through MainProg.DecrypterTransform, so the file must have been written with the
		/// matching encrypter transform.
		/// </summary>
		public static ProgramConfig DeserializeEncrypted(string file)
		{
			// This default instance is what the method returns if anything below fails.
			ProgramConfig c = new ProgramConfig();
			try
			{
				using (FileStream fs = System.IO.File.Open(file, FileMode.Open))
				using (CryptoStream decStream = new CryptoStream(fs, MainProg.DecrypterTransform, CryptoStreamMode.Read))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(OP2001ScanWedge.ProgramConfig));

					using (TextReader read = new System.IO.StreamReader(decStream))
					{
						c = (ProgramConfig)serializer.Deserialize(read);
						read.Close();
					}
				}
				// Reached only on success, so after a failed read the returned default still has
				// the flag false.
				c.encryptedForm = true;
				return c;
			}
			catch (System.Exception exc)
			{
                // Every failure is shown to the user and swallowed here, so callers always get a
                // usable object and never an exception.
                System.Windows.Forms.MessageBox.Show(exc.Message + " exc= " + exc.InnerException + " exi=" + exc.GetBaseException().ToString());				
			}
			return c;
		}

        /// <summary>
        /// Return copy of configuration array
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public PropertyGridStavka[] GetCopy(PropertyGridStavka[] config)
        {
            // Each item is copied too, so the Test Now handlers can fill and switch on the copy
            // without changing the saved configuration. A null config throws at config.Length.
            PropertyGridStavka[] confCopy = new PropertyGridStavka[config.Length];
            for (int i = 0; i < config.Length; i++)
                confCopy[i] = new PropertyGridStavka(config[i].key, config[i].valueData, config[i].Description, config[i].PropertyItemType, config[i].DropDownMemberValues);
            return confCopy;
        }

		/// <summary>
		/// if manually selected COM port (not auto find)
		/// </summary>
		public int ManualSelectedCOMPort
		{
			get { return _manualSelectedCOMPort; }
			set { _manualSelectedCOMPort = value; }
		}

		#region attribute property

		/// <summary>
		/// These properties are the XML-visible form of the private flags; the flags reach the file
		/// only through them.
		/// </summary>
		public bool A_RunMinimized
		{
			get
			{
				return _RunMinimized;
			}
			set
			{ _RunMinimized = value; }
		}


		public bool A_AutoDownloadBarcodes
		{
			get
			{
				return _AutoDownloadBarcodes;
			}
			set
			{ _AutoDownloadBarcodes = value; }
		}

		public bool A_AutoFindScanner
		{
			get
			{
				return _AutoFindScanner;
			}
			set
			{ _AutoFindScanner = value; }
		}

		/// <summary>
		/// The public setter lets XmlSerializer restore the stored version. A file without this
		/// element keeps the constructor's value.
		/// </summary>
		public int A_Version
		{
			get
			{
				return _Version;
			}
			set
			{
				_Version = value;
			}
		}
		#endregion
        #region Active services
        /// <summary>
        /// Reads only conf[0], so every service array must keep its Service Active item first.
        /// bool.TryParse accepts "True" or "false" in any case. For "yes" or an empty value it
        /// fails, ret stays false and the error is logged, so an unreadable flag means the service
        /// is off. An empty conf throws IndexOutOfRangeException.
        /// </summary>
        public bool GetSeriveActive(PropertyGridStavka[] conf)
        {
            bool ret = false;
            if (!bool.TryParse(conf[0].valueData, out ret))
            {
                mainForm.dodajErr("Error reading active service flag! ToBool(" + conf[0].valueData + ") failed! " + conf[0].Description);
            }

            return ret;
        }
        #endregion

	}
}

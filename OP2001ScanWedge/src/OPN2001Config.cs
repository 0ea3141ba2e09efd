/*
 * Holds the scanner configuration as a table of parameter entries with defaults and saves or loads
 * it as XML through XmlSerializer. The save and load pairs are symmetric: Serialize and
 * Deserialize use plain text, while SerializeCrypto and DeserializeCrypto wrap the same XML in a
 * CryptoStream using MainProg's shared transforms. DeserializeCrypto also accepts a plain file, so
 * both formats can be loaded through it. Other code can take a separate copy of the parameter
 * array through GetCopy.
 */
namespace OP2001ScanWedge {
    using System;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;
    using System.IO;
    using System.Security.Cryptography;
    
    [XmlRoot("OPN2001Configuration")]
    [Serializable()]
    public class OPN2001Config
    {
        /// <summary>
        /// Marked XmlIgnore, so it is never written to or read from the configuration file.
        /// </summary>
        [XmlIgnore()]
        public bool primer = false;

        /// <summary>
        /// Enabled and Disabled are the two values passed as defaults to EnabledDisabled entries
        /// below.
        /// </summary>
        const int Enabled = 0x01;
        const int Disabled = 0x00;
        /// <summary>
        /// Backing field for A_Version, written to the XML as the ConfgVersion attribute on the
        /// root element.
        /// </summary>
        private int _Version;

        /// <summary>
        /// Default parameter table in declaration order, written as Param items inside an
        /// OPNO2001ScanConfig element. A freshly constructed instance carries these defaults. On
        /// load, XmlSerializer builds a new array from the Param items in the file and assigns it
        /// here, so the loaded set replaces this table rather than being merged into it. ComboBox
        /// entries give their choices as one pipe-separated string.
        /// </summary>
        [XmlArrayItem("Param", typeof(PropertyStavka))]
        [XmlArray("OPNO2001ScanConfig")]
        public PropertyStavka[] CurrentConfiguration =
          {

            new PropertyStavka("Code 39",31,"",PropItemType.EnabledDisabled,Enabled),
            new PropertyStavka("UPC",9,"UPC & EAN",PropItemType.EnabledDisabled,Enabled),
            new PropertyStavka("Code128",8,"",PropItemType.EnabledDisabled,Enabled),

            new PropertyStavka("Code 39 Full ASCII",54,"",PropItemType.EnabledDisabled,Disabled),
            
            new PropertyStavka("UPC Addon",53,"",PropItemType.ComboBox,2,"No Addon|Addon Only|Both"),
            new PropertyStavka("Convert  UPCE to UPCA",41,"",PropItemType.EnabledDisabled,Disabled),
            new PropertyStavka("Convert EAN8 to EAN13",42,"Add zero's but do not change the code type",PropItemType.EnabledDisabled,Disabled),
            new PropertyStavka("Convert EAN8 to EAN13 Type",55,"Add zero's and change code type to EAN13",PropItemType.EnabledDisabled,Disabled),

            new PropertyStavka("UPC-A Transmit Check Digit",43,"",PropItemType.EnabledDisabled,Enabled),
            new PropertyStavka("UPC-E Transmit Check Digit",44,"",PropItemType.EnabledDisabled,Enabled),

            new PropertyStavka("Code 39 Check Digit",46,"",PropItemType.EnabledDisabled,Disabled),
            new PropertyStavka("Transmit Code 39 Check Digit",45,"",PropItemType.EnabledDisabled,Disabled),

            new PropertyStavka("UPCE Preamble",37,"0=None    1=System char    2=System + country code",PropItemType.ComboBox,Enabled,"None|System char|Sys char & country code"),
            new PropertyStavka("UPCA Preamble",36,"0=None    1=System char    2=System + country code",PropItemType.ComboBox,Enabled,"None|System char|Sys char & country code"),

            new PropertyStavka("EAN 128",52,"",PropItemType.EnabledDisabled,Enabled),


            new PropertyStavka("Coupon Code",56,"Unsuported",PropItemType.EnabledDisabled,Enabled), //Unsuported
            
            new PropertyStavka("Interleaved 2of5",58,"",PropItemType.EnabledDisabled,Enabled),
            new PropertyStavka("Interleaved 2of5  Check Digit",65,"",PropItemType.EnabledDisabled,Disabled),
            new PropertyStavka("Transmit Interleaved 2of5 Check Digit",64,"",PropItemType.EnabledDisabled,Disabled),

           new PropertyStavka("Interleaved Length 1",59,"One Discrete Length    L1 = length, L2 = 0 Two Discrete Lengths   L1 > L2 Length Within Range \t L1 < L2 Any Length L1 = 0, L2 = 0",PropItemType.NumericRange,0,30,14),
           new PropertyStavka("Interleaved Length 2",60,"One Discrete Length    L1 = length, L2 = 0 Two Discrete Lengths   L1 > L2 Length Within Range \t L1 < L2 Any Length L1 = 0, L2 = 0",PropItemType.NumericRange,0,30,0),

            new PropertyStavka("Convert ITF14 to EAN 13",63,"",PropItemType.EnabledDisabled,Disabled),


            new PropertyStavka("Industrial 2of5 ",57,"",PropItemType.EnabledDisabled,Disabled),
            new PropertyStavka("Industrial 2of5 Length 1",61,"",PropItemType.NumericRange,0,30,12),
            new PropertyStavka("Industrial 2of5 Length 2",62,"",PropItemType.NumericRange,0,30,0),

            new PropertyStavka("UPC/EAN Security level",47,"-",PropItemType.NumericRange,0,3,0),
            new PropertyStavka("UPC/EAN Supplemental Redundancy",48,"# of times to decode UPC/EAN barcode without addon.",PropItemType.NumericRange,2,20,2),

            new PropertyStavka("Scanner On-Time",17,"1 sec. – 10 sec. in 100 msec increments.",PropItemType.NumericRange,10,100,30),
            new PropertyStavka("Reject Redundant Barcode",4,"Disable=allow same barcode to be stored consecutively.    Enable=means that a code is allowed only if the previous code is not the same.   2= means that a code is allowed only if none of the previous codes are the same.",PropItemType.EnabledDisabled,Disabled),

            new PropertyStavka("Host Connect Beep ",10,"",PropItemType.EnabledDisabled,Enabled),
            new PropertyStavka("Host Complete Beep",11,"",PropItemType.EnabledDisabled,Enabled),

        new PropertyStavka("Low-Battery Indication",7,"Determines how low battery condition will be handled.",PropItemType.ComboBox,3,"No indication/No operation|NoIndication / Allow operation|Indicate/No operation|Indicate / Allow operation."),
  
            new PropertyStavka("Auto Clear",15,"Clear barcodes after upload. (default - disabled - handled by OPN2001 Software Wedge)",PropItemType.EnabledDisabled,Disabled),

            new PropertyStavka("Delete Enable",33,"Determines operation of the Delete key, the Clear All and Set All Default functions.",PropItemType.ComboBox,7,"0 Delete OFF Clear All OFF SetDefault OFF|1 Delete OFF ClearAll ON SetDefault OFF |2 Delete ON ClearAll OFF SetDefault OFF |3 Delete ON ClearAll ON SetDefault OFF|4 Delete OFF ClearAll OFF SetDefault ON|5 Delete OFF ClearAll ON SetDefault ON  |6 Delete ON ClearAll OFF SetDefault ON  |7 Delete ON ClearAll ON SetDefault ON"),

            new PropertyStavka("Max Barcode Length",34,"",PropItemType.NumericRange,1,99,30),
          

            new PropertyStavka("Good Decode LED On Time",30,"Range 250 ms. to 1 sec. in 250msec. Increments",PropItemType.ComboBox_1,4,"250ms|500ms|750ms|1000ms"),
            
            new PropertyStavka("Store RTC timestamp",35,"Store Real Time Clock data",PropItemType.EnabledDisabled,Enabled),
           new PropertyStavka("Beeper Toggle",85,"Allows user to toggle beeper On/Off with the scan key",PropItemType.EnabledDisabled,Enabled),
            new PropertyStavka("Beeper ON/OFF",87,"Enables or disables the beeper.",PropItemType.EnabledDisabled,Enabled),
            new PropertyStavka("Buzzer Volume",2,"Range -> 0: Off, 1: Loudest .. 5: Softest",PropItemType.NumericRange,0,5,1),

    
            new PropertyStavka("GS1-DataBar",20,"CC-Council.org, has renamed the Reduced Space Symbology (RSS) barcode to the GS1 Databar.",PropItemType.ComboBox,0,"Disable|Enable GS1Databar Limited|Enable GS1Databar|Enable GS1Databar And Limited|Enable GS1Databar Expanded|Enable GS1Databar Limited And Exp|Enable GS1Databar And Expanded|Enable GS1Databar All Symbologies"),

            new PropertyStavka("Aiming ON-Time",19,"",PropItemType.NumericRange,10,100,30),

            new PropertyStavka("Laser Mode",5,"",PropItemType.ComboBox,0,"Laser Mode Normal|Laser Mode Aiming Help|Laser Mode Small Laser")

          };

        /// <summary>
        /// Mapped to an XML attribute rather than an element, so it must stay a simple value type.
        /// </summary>
        [XmlAttribute(AttributeName = "ConfgVersion")]
        public int A_Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        /// <summary>
        /// XmlSerializer calls this parameterless constructor before applying file values, so a
        /// file without a ConfgVersion attribute loads with version 1.
        /// </summary>
        public OPN2001Config()
        {
            _Version = 1;
        }

        /// <summary>
        /// XmlSerializer only handles public members, so this private reference is never persisted
        /// whether or not the attribute is present.
        /// </summary>
        [XmlIgnore()]
        private MainProg mainForm = null;

        /// <summary>
        /// Stores the form reference on this instance only; a loaded instance has none until this
        /// is called again.
        /// </summary>
        public void setParent(MainProg pmainForm)
        {
            mainForm = pmainForm;
        }

        /// <summary>
        /// Writes unencrypted XML. File.CreateText creates the file or overwrites an existing one.
        /// Errors propagate to the caller.
        /// </summary>
        public static void Serialize(string file, OPN2001Config c)
        {
            XmlSerializer ser = new XmlSerializer(c.GetType());
            using (StreamWriter fileSer = File.CreateText(file))
            {
                ser.Serialize(fileSer, c);
                fileSer.Flush();
                fileSer.Close();
            }
        }

        /// <summary>
        /// Reads plain XML only. A missing file or malformed content throws to the caller with no
        /// fallback or message.
        /// </summary>
        public static OPN2001Config Deserialize(string file)
        {
            XmlSerializer ser = new XmlSerializer(typeof(OPN2001Config));
            OPN2001Config c;
            using (StreamReader fileSer = File.OpenText(file))
            {
                c = (OPN2001Config)ser.Deserialize(fileSer);
                fileSer.Close();
            }
            return c;
        }

        /// <summary>
        /// Writes the same XML as Serialize, passed through MainProg.EncrypterTransform.
        /// </summary>
        public static void SerializeCrypto(string file, OPN2001Config c)
        {
            try
            {
                // FileMode.Create truncates an existing file, so a failure partway through can
                // leave it incomplete.
                FileStream outFile = File.Open(file, FileMode.Create);

                // The CryptoStream has to be disposed at the end of this block, because that is
                // when the final encrypted block is written out; the file is complete only after
                // that.
                using (CryptoStream crStream = new CryptoStream(outFile, MainProg.EncrypterTransform, CryptoStreamMode.Write))
                {
                    XmlSerializer cons = new XmlSerializer(c.GetType());
                    cons.Serialize(crStream, c);
                }
                outFile.Close();

            }
            catch (Exception ex)
            {
                // Shows the file path as the caption, then rethrows so the caller still sees the
                // failure.
                MessageBox.Show("Error writing to configuration file 304!\r\n" + ex.Message + "\r\n" + ex.InnerException, file);
                throw;
            }
        }

        /// <summary>
        /// Tries decryption first, then falls back to plain XML, so files written by either
        /// Serialize or SerializeCrypto can be loaded here.
        /// </summary>
        public static OPN2001Config DeserializeCrypto(string file)
        {

            // Starts as a default instance, and this is what is returned if both the decrypted and
            // the plain read fail to parse.
            OPN2001Config RODeserialize = new OPN2001Config();
            try
            {
                FileStream InBackupFile = File.Open(file, FileMode.Open);
                using (CryptoStream cryptoBackupStream = new CryptoStream(InBackupFile, MainProg.DecrypterTransform, CryptoStreamMode.Read))
                {

                    XmlSerializer deserBackupRO = new XmlSerializer(typeof(OPN2001Config));
                    // XmlSerializer reads the decrypted bytes through a StreamReader, so the
                    // decrypted content has to be readable text XML.
                    using (StreamReader readBackupRO = new StreamReader(cryptoBackupStream))
                    {

                        RODeserialize = (OPN2001Config)deserBackupRO.Deserialize(readBackupRO);
                        readBackupRO.Close();
                    }
                }

                return RODeserialize;
            }
            catch (Exception exceptionRO)
            {

                // Any failure on the encrypted path, such as a plain file that does not decrypt or
                // deserialize, lands here and the same file is reread as plain text.
                try
                {
                    XmlSerializer deserBackupRO = new XmlSerializer(typeof(OPN2001Config));
                    StreamReader readBackupRO = File.OpenText(file);
                    try
                    {
                        // XmlSerializer wraps parse errors in an exception whose InnerException
                        // holds the detail, which is why both are shown.
                        RODeserialize = (OPN2001Config)deserBackupRO.Deserialize(readBackupRO);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error reading configuration file 202!\r\n" + ex.Message + "\r\n" + ex.InnerException, file);
                    }
                    readBackupRO.Close();
                }
                catch (Exception ex)
                {
                    // Reached when the file cannot be opened for the plain read, for example when
                    // it is missing; this case is rethrown.
                    MessageBox.Show("Error reading configuration file 102!\r\n" + ex.Message + "\r\n" + ex.InnerException, file);
                    throw;
                }

            }
            return RODeserialize;


        }
       

        /// <summary>
        /// Returns a new array of the same length holding the same elements; a null argument
        /// throws.
        /// </summary>
        public PropertyStavka[] GetCopy(PropertyStavka[] config)
        {
            PropertyStavka[] newConfig = new PropertyStavka[config.Length];

            // Array.Copy copies each element as it is, so if PropertyStavka is a reference type
            // the entries are shared between both arrays and only the array itself is separate.
            Array.Copy(config, newConfig, config.Length);
            return newConfig;
        }

    }
}

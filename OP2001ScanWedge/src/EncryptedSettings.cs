/*
 * Holds two program strings and saves them as XML written through a cryptographic stream, so the
 * file on disk is encrypted. Both methods use the shared MainProg.EncrypterTransform and
 * MainProg.DecrypterTransform, which must match before either is called. Saving reports any error
 * and rethrows, while loading falls back to an empty instance.
 */
using System;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;


namespace OP2001ScanWedge
{
    [Serializable(),XmlRootAttribute("Instz")]
    public class EncryptedSettings
    {
        // Version of program config.
        public int _Version = 1;

        private string _programString1 = "";
        /// <summary>
        /// Stored under the short element name a1 (a2 below); renaming it stops files written
        /// earlier from loading.
        /// </summary>
        [XmlElement("a1")]
        public string ProgramString1 { get => _programString1; set => _programString1 = value; }

        private string _programString2 = "";
        [XmlElement("a2")]
        public string ProgramString2 { get => _programString2; set => _programString2 = value; }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor, and Deserialize uses it for its
        /// empty fallback.
        /// </summary>
        public EncryptedSettings()
        {
        }

        #region Serialize route config array to xml file
        /// <summary>
        /// Serializes aitem to a specifiedfile
        /// </summary>
        /// <param name="file"></param>
        /// <param name="c"></param>
        public static void Serialize(string file, EncryptedSettings c, SymmetricAlgorithm key)
        {
            try
            {
                using (FileStream fs = System.IO.File.Open(file, FileMode.Create))
                {
                    
                    // Leaving this using block writes the final padded cipher block; without it
                    // the file cannot be decrypted.
                    using (CryptoStream cs = new CryptoStream(fs, MainProg.EncrypterTransform, CryptoStreamMode.Write))
                    {
                        XmlSerializer x = new XmlSerializer(c.GetType());
                        x.Serialize(cs, c);
                    }
                    
                    fs.Close();
                    

                }

            }
            catch (Exception ex)
            {
                // The file path becomes the message box caption, and the exception still reaches
                // the caller.
                MessageBox.Show(ex.Message + "\r\n" + ex.InnerException, file);
                throw;
            }
        }


        #endregion
        #region Deserialization of xml file
        /// <summary>
        /// Deserialzes aitem from the specified file
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static EncryptedSettings Deserialize(string file, SymmetricAlgorithm key)
        {
            EncryptedSettings c = new EncryptedSettings();
            try
            {

                using (FileStream fs = System.IO.File.Open(file, FileMode.Open))
                {
                    

                    using (CryptoStream cs = new CryptoStream(fs, MainProg.DecrypterTransform, CryptoStreamMode.Read))
                    {
                        XmlSerializer x = new XmlSerializer(typeof(EncryptedSettings));
                        using (TextReader textReader = new StreamReader(cs))
                        {
                            c = (EncryptedSettings)x.Deserialize(textReader);
                            textReader.Close();
                        }
                    }
                    fs.Close();
                }
                return c;
            }
            catch (Exception)
            {
                // A missing file, a mismatched transform or unexpected XML all give a fresh
                // instance whose two strings are empty.
                c = new EncryptedSettings();
                return c;
            }
        }
        #endregion
    }

}

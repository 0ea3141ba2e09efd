/*
 * Drives each DataLoggerClass output against local files or test servers. The outputs are file,
 * keyboard, web, e-mail, FTP and ODBC. Every test takes one of the program's service setting
 * arrays and switches it on through Active, then fills in settings by key. It hands the same
 * two-row barcode table to one Log2 method and checks the returned flag, the written or received
 * data, and the status text on failure. A fresh logger is built before each test on the started
 * program.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using NUnit.Framework;

namespace OP2001ScanWedge.Tests
{
    [TestFixture]
    public class LoggingTests : ProgramFixture
    {
        DataLoggerClass log;

        [SetUp]
        public void StartLogger()
        {
            log = new DataLoggerClass(Start(), new ConfigAttibutes());
        }

        static DataTable Barcodes()
        {
            // The table takes its columns from the program's own schema, so the rows must follow
            // that column order. The second barcode holds a comma and a plus sign, which lets the
            // file tests check quoting.
            DataTable dt = ScannerWorker.GetBarcodeDataTableEx();
            dt.Rows.Add("4006381333931", new DateTime(2026, 12, 1, 8, 30, 0), "EAN-13", "00000007", 1, new DateTime(2026, 12, 18, 9, 0, 0), 2);
            dt.Rows.Add("A+1,2", new DateTime(2026, 12, 1, 8, 31, 0), "Code 39", "00000007", 1, new DateTime(2026, 12, 18, 9, 0, 0), 2);
            return dt;
        }

        /// <summary>Switches the service on and sets the given settings by key.</summary>
        static PropertyGridStavka[] Active(PropertyGridStavka[] conf, params string[] keyValues)
        {
            // Entry 0 is the on/off switch of each service array.
            conf[0].valueData = "True";
            for (int i = 0; i < keyValues.Length; i += 2)
                Array.Find(conf, item => item.key == keyValues[i]).valueData = keyValues[i + 1];
            return conf;
        }

        [Test]
        public void FileLogWritesXmlCsvAndSpreadsheetNamedByDate()
        {
            // The FileName tokens {YEAR}{MONTH}{DAY} are expected to expand to the yyyyMMdd form
            // built here. The extension then follows the file format.
            string name = Path.Combine(Dir, "Scans-" + DateTime.Now.ToString("yyyyMMdd"));
            PropertyGridStavka[] conf = Active(MainProg.pconf.Send2FileConfiguration, "DefaultDirectory", Dir, "FileName", "Scans-{YEAR}{MONTH}{DAY}");
            Assert.IsTrue(log.Log2File(conf, Barcodes()));
            XmlDocument xml = new XmlDocument();
            xml.Load(name + ".xml");
            Assert.AreEqual("A+1,2", xml.SelectSingleNode("/Barcodes/Scan[2]/Barcode").InnerText);
            // Each Scan element carries six child fields.
            Assert.AreEqual(6, xml.SelectSingleNode("/Barcodes/Scan[1]").ChildNodes.Count);

            Active(conf, "FileFormat", "CSV", "Format - field selction", "{Barcode},{BarcodeType},{BarcodeCount}");
            Assert.IsTrue(log.Log2File(conf, Barcodes()));
            Assert.IsTrue(log.Log2File(conf, Barcodes()));
            string[] lines = File.ReadAllLines(name + ".csv");
            // Two sessions of two rows with no header line give 4 lines. The second write appends
            // rather than replaces.
            Assert.AreEqual(4, lines.Length, "CSV sessions are appended");
            // The barcode containing a comma is quoted, while the other fields are written bare.
            Assert.AreEqual("\"A+1,2\",Code 39,2", lines[1]);

            Active(conf, "FileFormat", "XLS");
            Assert.IsTrue(log.Log2File(conf, Barcodes()));
            xml.Load(name + ".xls");
            XmlNamespaceManager ns = new XmlNamespaceManager(xml.NameTable);
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            // The spreadsheet holds one header row plus the two data rows. Its third cell in the
            // first data row, the count, is typed Number.
            Assert.AreEqual(3, xml.SelectNodes("//ss:Row", ns).Count);
            Assert.AreEqual("Barcode", xml.SelectSingleNode("//ss:Row[1]/ss:Cell[1]/ss:Data", ns).InnerText);
            Assert.AreEqual("Number", xml.SelectSingleNode("//ss:Row[2]/ss:Cell[3]/ss:Data/@ss:Type", ns).Value);
        }

        [Test]
        public void FileLogIntoMissingFolderFails()
        {
            PropertyGridStavka[] conf = Active(MainProg.pconf.Send2FileConfiguration, "DefaultDirectory", Path.Combine(Dir, "missing"));
            // The folder is never created, so the write fails, and the logger raises ErrorFlag and
            // reports the failure in the status text.
            Assert.IsFalse(log.Log2File(conf, Barcodes()));
            Assert.IsTrue(log.ErrorFlag);
            StringAssert.Contains("Save barcodes to file failed!", StatusText);
        }

        [Test]
        public void KeyboardLogTypesIntoTheNamedWindowOrFailsWithoutIt()
        {
            Form target = new Form();
            target.Text = "Key Target 1";
            TextBox box = new TextBox();
            box.Multiline = true;
            box.AcceptsReturn = true;
            box.Dock = DockStyle.Fill;
            target.Controls.Add(box);
            target.Show();
            box.Focus();
            // Pumping messages lets the form appear and the text box take focus before any keys
            // are sent.
            Ui.Pump(200);
            // The lower-case pattern with a trailing star has to match the title Key Target 1, so
            // the lookup is expected to ignore case and treat star as a wildcard.
            PropertyGridStavka[] conf = Active(MainProg.pconf.Send2KeysConfiguration, "SendMode", "Send keystrokes to window*",
                "FocusWindowName", "key target*", "Format - field selction", "{Barcode}-{BarcodeType}{ENTER}");
            // Mono's SendKeys types no escaped characters such as {+}, so these barcodes have none.
            DataTable dt = Barcodes();
            dt.Rows[1]["Barcode"] = "X-1";
            try
            {
                Assert.IsTrue(log.Log2Keyboard(conf, dt));
                Ui.Pump(300);
                // {ENTER} ends each row. Carriage returns are dropped so the comparison works
                // whether Enter yields CRLF or LF.
                Assert.AreEqual("4006381333931-EAN-13\nX-1-Code 39\n", box.Text.Replace("\r", ""));

                Active(conf, "FocusWindowName", "Nowhere*");
                // No window title matches Nowhere*, so nothing is typed and the call returns
                // false.
                Assert.IsFalse(log.Log2Keyboard(conf, Barcodes()));
                StringAssert.Contains("Window not found: Nowhere*", StatusText);
            }
            finally
            {
                // Disposing in finally closes the target window even when an assert fails.
                target.Dispose();
            }
        }

        [Test]
        public void WebLogPostsTheSoapRequestWithItsHeaders()
        {
            using (Servers.Http http = new Servers.Http(200))
            {
                // The address carries no port, so the Port setting steers the request to the local
                // server's port.
                PropertyGridStavka[] conf = Active(MainProg.pconf.Send2WEBConfiguration, "Port", http.Port.ToString(),
                    "WebPageAddress", "http://127.0.0.1/barcodesvc.asmx");
                Assert.IsTrue(log.Log2web(conf, Barcodes()));
                // The server is disposed before its recorded request is read; the using block then
                // disposes it a second time.
                http.Dispose();
                Assert.AreEqual("POST", http.Method);
                Assert.AreEqual("text/xml", http.ContentType);
                Assert.AreEqual("O2001SSW web client", http.UserAgent);
                Assert.AreEqual("http://barcodes.example/webservices/BarcodeLoader", http.SoapAction);
                StringAssert.Contains("<soap:Body>", http.Body);
                StringAssert.Contains("<Barcode>4006381333931</Barcode>", http.Body);
            }
        }

        [Test]
        public void WebLogEncodesTheXmlForXmlRpcAndHttpPost()
        {
            using (Servers.Http http = new Servers.Http(200))
            {
                PropertyGridStavka[] conf = Active(MainProg.pconf.Send2WEBConfiguration, "Port", http.Port.ToString(),
                    "WebPageAddress", "http://127.0.0.1/rpc", "ServiceType", "XML-RPC",
                    "RequestData", "<methodCall><params><param><value><string>#barcodes-xml#</string></value></param></params></methodCall>");
                Assert.IsTrue(log.Log2web(conf, Barcodes()));
                http.Dispose();
                // For XML-RPC the inserted XML is escaped as text, so the opening tag appears as
                // &lt;Barcodes&gt;.
                StringAssert.Contains("<string>&lt;Barcodes&gt;", http.Body);
            }
            using (Servers.Http http = new Servers.Http(200))
            {
                PropertyGridStavka[] conf = Active(MainProg.pconf.Send2WEBConfiguration, "Port", http.Port.ToString(),
                    "ServiceType", "HTTP-Post", "RequestData", "barcodes=#barcodes-xml#", "HeadersAdd", "");
                Assert.IsTrue(log.Log2web(conf, Barcodes()));
                http.Dispose();
                // For HTTP-Post the XML is URL-encoded, so the opening tag becomes %3CBarcodes%3E.
                StringAssert.StartsWith("barcodes=%3CBarcodes%3E", http.Body);
            }
        }

        [Test]
        public void WebLogFailsOnAServerError()
        {
            using (Servers.Http http = new Servers.Http(500))
            {
                PropertyGridStavka[] conf = Active(MainProg.pconf.Send2WEBConfiguration, "Port", http.Port.ToString(),
                    "WebPageAddress", "http://127.0.0.1/barcodesvc.asmx");
                // The server answers with status 500, which Log2web must report as failure rather
                // than success.
                Assert.IsFalse(log.Log2web(conf, Barcodes()));
                StringAssert.Contains("Send barcodes to web server failed!", StatusText);
            }
        }

        [Test]
        public void EmailLogSendsTheBarcodesAsAttachment()
        {
            using (Servers.Smtp smtp = new Servers.Smtp())
            {
                // SSL is switched off because the local server speaks plain SMTP. {YEAR} in the
                // attachment name expands to the current year.
                PropertyGridStavka[] conf = Active(MainProg.pconf.Log2emailConfiguration, "Host", "127.0.0.1", "Port", smtp.Port.ToString(),
                    "SSL Enabled", "False", "To", "office@example.com", "From", "wedge@example.com", "Subject", "Scans",
                    "MailAttachmentFormat", "CSV", "MailAttachmentName", "Scans-{YEAR}", "Format - field selction", "{Barcode};{ScannerID}");
                Assert.IsTrue(log.Log2Email(conf, Barcodes()));
                smtp.Dispose();
                StringAssert.Contains("RCPT TO:<office@example.com>", smtp.Text);
                StringAssert.Contains("Scans-" + DateTime.Now.Year + ".csv", smtp.Text);
                // Fields are joined by a semicolon, yet the barcode holding a comma is still
                // quoted. Each row ends in CRLF.
                string csv = Convert.ToBase64String(Encoding.UTF8.GetBytes("4006381333931;00000007\r\n\"A+1,2\";00000007\r\n"));
                // Line breaks are removed from the captured mail so that a base64 body wrapped
                // over several lines still matches.
                StringAssert.Contains(csv, smtp.Text.Replace("\n", ""));
            }
        }

        [Test]
        public void EmailLogWithSslFailsOnAPlainServer()
        {
            using (Servers.Smtp smtp = new Servers.Smtp())
            {
                // This call leaves SSL Enabled as the array holds it. The expected failure relies
                // on SSL being on against a server that only speaks plain text.
                PropertyGridStavka[] conf = Active(MainProg.pconf.Log2emailConfiguration, "Host", "127.0.0.1", "Port", smtp.Port.ToString(),
                    "To", "office@example.com", "From", "wedge@example.com");
                Assert.IsFalse(log.Log2Email(conf, Barcodes()));
                StringAssert.Contains("Send barcodes by e-mail failed!", StatusText);
            }
        }

        [Test]
        public void FtpLogUploadsTheFileOrFailsWithWrongPassword()
        {
            string root = Path.Combine(Dir, "ftp");
            // The FTP server serves this folder, so it must exist before the server starts.
            Directory.CreateDirectory(root);
            using (Servers.Ftp ftp = new Servers.Ftp(root))
            {
                PropertyGridStavka[] conf = Active(MainProg.pconf.Send2FTPConfiguration, "Host", "ftp://127.0.0.1", "Port", ftp.Port.ToString(),
                    "Username", "scan", "Password", "wedge", "PassiveMode", "True", "RemoteFileName", "Scans");
                Assert.IsTrue(log.Log2FTP(conf, Barcodes()));
                // With no format set, the remote name Scans gets the .xml extension and the file
                // holds XML.
                StringAssert.Contains("<Barcode>4006381333931</Barcode>", File.ReadAllText(Path.Combine(root, "Scans.xml")));

                Active(conf, "Password", "wrong", "RemoteFileName", "Other");
                // A wrong password makes the upload fail, and no file is created under the new
                // name.
                Assert.IsFalse(log.Log2FTP(conf, Barcodes()));
                Assert.IsFalse(File.Exists(Path.Combine(root, "Other.xml")));
            }
        }

        /// <summary>
        /// Each query opens and closes its own connection. ExecuteScalar returns the first column
        /// of the first row, and DDL statements go through it too.
        /// </summary>
        static object Query(string connection, string sql)
        {
            using (OdbcConnection c = new OdbcConnection(connection))
            {
                c.Open();
                return new OdbcCommand(sql, c).ExecuteScalar();
            }
        }

        [Test]
        public void OdbcLogInsertsEveryRowOrNone()
        {
            string connection = "Driver=SQLite3;Database=" + Path.Combine(Dir, "scans.db");
            Query(connection, "create table barcodelog(Barcode text, ScannerID text, BarcodeType text, ScannerTStamp timestamp, LogTime timestamp, BarcodeCount integer)");
            PropertyGridStavka[] conf = Active(MainProg.pconf.Send2ODBCConfiguration, "ConnectionDescriptor", connection);
            Assert.IsTrue(log.Log2ODBC(conf, Barcodes()));
            // Both rows carry a count of 2, so a full insert gives 2.
            Assert.AreEqual("2", Query(connection, "select count(*) from barcodelog where BarcodeCount = 2").ToString());
            Assert.AreEqual("Code 39", Query(connection, "select BarcodeType from barcodelog where Barcode = 'A+1,2'"));

            // Rows with a Barcode and ScannerTStamp pair already stored are now rejected.
            Query(connection, "create unique index one_scan on barcodelog(Barcode, ScannerTStamp)");
            DataTable again = Barcodes();
            // Only row 0 gets a new scanner clock value; row 1 stays a duplicate and breaks the
            // index.
            again.Rows[0]["ScannerRTC"] = DateTime.Now;
            Assert.IsFalse(log.Log2ODBC(conf, again));
            // The count stays at 2, so row 0's insert was undone along with the failing row 1.
            Assert.AreEqual("2", Query(connection, "select count(*) from barcodelog").ToString(), "the failed session is rolled back");
        }
    }
}

/*
 * Logs a downloaded barcode table through one service at a time, each driven by its settings
 * array from ProgramConfig: to a file, as keystrokes, to a web server, by e-mail, to an FTP
 * server or into a database through ODBC. The "Format - field selction" setting names the
 * fields, in order, as {Barcode}, {ScannerID}, {BarcodeType}, {ScannerRTC}, {SysTime},
 * {BarcodeCount} and {SessionCounter}; text outside the braces is kept as prefix or suffix. File
 * names may hold {YEAR}, {MONTH}, {DAY}, {HOUR}, {MINUTE} and {SECOND}. A service whose first
 * setting (Service Active) is not true is skipped. Every Log2 method reports its errors to the
 * main form and returns false on failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace OP2001ScanWedge
{
    /// <summary>
    /// One instance serves one logging run: ActivateLoggingEx creates it and calls the Log2 method
    /// of each enabled service with the same table, reading success from their return values.
    /// </summary>
    public class DataLoggerClass
    {
        /// <summary>
        /// Fail sets AllSuccess to false and ErrorFlag to true; nothing in this class sets them
        /// back.
        /// </summary>
        public bool AllSuccess = true;
        public bool ErrorFlag = false;

        /// <summary>
        /// May be null; Report and Fail then show nothing.
        /// </summary>
        private MainProg _mainProg;
        private ConfigAttibutes _configAttributes;
        /// <summary>
        /// Only these seven names count as fields, and matching is case-sensitive, so {barcode} or
        /// {Other} stays in the output as literal text.
        /// </summary>
        private static readonly Regex FieldToken = new Regex(@"\{(Barcode|ScannerID|BarcodeType|ScannerRTC|SysTime|BarcodeCount|SessionCounter)\}");

        public DataLoggerClass(MainProg mainProg, ConfigAttibutes configAttributes)
        {
            _mainProg = mainProg;
            _configAttributes = configAttributes;
        }

        #region settings and formatting
        /// <summary>
        /// Linear search for the first item whose key equals the given one exactly. Null items are
        /// skipped, and a missing key or a null value both give an empty string, so callers never
        /// get null.
        /// </summary>
        private static string Setting(PropertyGridStavka[] conf, string key)
        {
            foreach (PropertyGridStavka item in conf)
            {
                if (item != null && item.key == key)
                    return item.valueData ?? "";
            }
            return "";
        }

        private static bool BoolSetting(PropertyGridStavka[] conf, string key)
        {
            bool value;
            // bool.TryParse accepts True or False in any letter case; a missing or unparsable
            // setting counts as false.
            return bool.TryParse(Setting(conf, key), out value) && value;
        }

        private static bool IsActive(PropertyGridStavka[] conf)
        {
            bool active;
            // Reads the first array item by position, not by key, so every settings array must
            // keep Service Active first. IsActive runs before the try of each Log2 method, so an
            // empty array or a null first item throws to the caller instead of reaching Fail.
            return bool.TryParse(conf[0].valueData, out active) && active;
        }

        private static string FieldFormat(PropertyGridStavka[] conf)
        {
            return Setting(conf, "Format - field selction");
        }

        /// <summary>The field names of a format, in the order they appear.</summary>
        private static List<string> SelectedFields(string format)
        {
            List<string> fields = new List<string>();
            // Duplicates are kept in order: {Barcode};{SysTime};{Barcode} gives Barcode, SysTime,
            // Barcode.
            foreach (Match m in FieldToken.Matches(format))
                fields.Add(m.Groups[1].Value);
            return fields;
        }

        private static string FieldText(DataRow row, string field)
        {
            // A field with no column in the table, or a null cell, gives an empty string rather
            // than an error.
            if (!row.Table.Columns.Contains(field) || row.IsNull(field))
                return "";
            object value = row[field];
            // Dates follow the configured LanguageDateFormat under the current thread culture, so
            // every text output shows dates alike; other values use their own ToString.
            if (value is DateTime)
                return ((DateTime)value).ToString(MainProg.pconf.LanguageDateFormat);
            return value.ToString();
        }

        private static string FormatRow(string format, DataRow row, Func<string, string> escape)
        {
            // Only the field values pass through escape; literal text around the tokens is copied
            // as written. With format 'ID:{Barcode};' and Barcode 4711 the result is 'ID:4711;'.
            return FieldToken.Replace(format, m => escape(FieldText(row, m.Groups[1].Value)));
        }

        /// <summary>Replaces the date tokens of a file name with the given time.</summary>
        public static string ExpandFileName(string name, DateTime time)
        {
            // Tokens are replaced case-sensitively with zero-padded, 24-hour values, so at
            // 14:07:09 the name 'scan_{HOUR}{MINUTE}' becomes 'scan_1407'. A name without tokens
            // is returned unchanged.
            return name.Replace("{YEAR}", time.ToString("yyyy")).Replace("{MONTH}", time.ToString("MM"))
                       .Replace("{DAY}", time.ToString("dd")).Replace("{HOUR}", time.ToString("HH"))
                       .Replace("{MINUTE}", time.ToString("mm")).Replace("{SECOND}", time.ToString("ss"));
        }

        /// <summary>The expanded file name, with the format's extension when it has none.</summary>
        private static string OutputFileName(string name, string fileFormat)
        {
            // The time is read once, so all tokens of one name come from the same moment.
            string expanded = ExpandFileName(name, DateTime.Now);
            // Path.GetExtension looks only at the last name segment. 'barcodes' with FileFormat
            // CSV becomes 'barcodes.csv', while 'barcodes.txt' keeps its extension. An empty
            // FileFormat leaves the name ending in a bare dot.
            if (Path.GetExtension(expanded).Length == 0)
                expanded += "." + fileFormat.ToLowerInvariant();
            return expanded;
        }

        private static string CsvEscape(string value)
        {
            // Values without a comma, quote or line break pass unchanged. Others are wrapped in
            // quotes, with inner quotes doubled, so 'say "hi", Bob' becomes '"say ""hi"", Bob"'.
            if (value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
                return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>The table as XML, CSV or SpreadsheetML (XLS), with the format's fields.</summary>
        private static string BuildContent(string fileFormat, string format, DataTable dt)
        {
            // The format name is compared without regard to case. Any value other than CSV or XLS,
            // an empty one included, produces XML.
            switch (fileFormat.ToUpperInvariant())
            {
                case "CSV":
                    // CSV has no header row; each table row becomes one line ending in CR LF.
                    StringBuilder csv = new StringBuilder();
                    foreach (DataRow row in dt.Rows)
                        csv.Append(FormatRow(format, row, CsvEscape)).Append("\r\n");
                    return csv.ToString();
                case "XLS":
                    return BuildSpreadsheet(format, dt);
                default:
                    // BuildXml leaves out the declaration so that Log2web can embed its output;
                    // the declaration is added here only for whole documents.
                    return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" + BuildXml(format, dt);
            }
        }

        /// <summary>A Barcodes element with one Scan element a row, one child a field.</summary>
        private static string BuildXml(string format, DataTable dt)
        {
            List<string> fields = SelectedFields(format);
            StringBuilder xml = new StringBuilder();
            // Indenting adds whitespace between elements only. The field names allowed by the
            // regex are valid element names, and XmlWriter escapes the values.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(xml, settings))
            {
                writer.WriteStartElement("Barcodes");
                foreach (DataRow row in dt.Rows)
                {
                    writer.WriteStartElement("Scan");
                    foreach (string field in fields)
                        writer.WriteElementString(field, FieldText(row, field));
                    writer.WriteEndElement();
                }
                // An empty table still yields a root Barcodes element with no Scan children.
                writer.WriteEndElement();
            }
            return xml.ToString();
        }

        private static string BuildSpreadsheet(string format, DataTable dt)
        {
            List<string> fields = SelectedFields(format);
            StringBuilder xls = new StringBuilder();
            // Spreadsheet XML with one worksheet; the first row holds the field names as headers.
            xls.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<?mso-application progid=\"Excel.Sheet\"?>\r\n");
            xls.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\r\n");
            xls.Append("<Worksheet ss:Name=\"Barcodes\">\r\n<Table>\r\n<Row>");
            foreach (string field in fields)
                xls.Append("<Cell><Data ss:Type=\"String\">").Append(field).Append("</Data></Cell>");
            xls.Append("</Row>\r\n");
            foreach (DataRow row in dt.Rows)
            {
                xls.Append("<Row>");
                foreach (string field in fields)
                {
                    // Only the two counters are typed as numbers. Everything else, dates included,
                    // is stored as text, so the configured date format is kept.
                    string type = field == "BarcodeCount" || field == "SessionCounter" ? "Number" : "String";
                    // SecurityElement.Escape replaces the XML special characters in each value.
                    xls.Append("<Cell><Data ss:Type=\"").Append(type).Append("\">")
                       .Append(SecurityElement.Escape(FieldText(row, field))).Append("</Data></Cell>");
                }
                xls.Append("</Row>\r\n");
            }
            xls.Append("</Table>\r\n</Worksheet>\r\n</Workbook>\r\n");
            return xls.ToString();
        }

        /// <summary>
        /// Progress messages go to the main form's status list through dodaj.
        /// </summary>
        private void Report(string text)
        {
            if (_mainProg != null)
                _mainProg.dodaj(text);
        }

        /// <summary>
        /// Marks the run failed and joins the exception message with its inner message. It then
        /// shows the text through dodajErr and returns false, so a Log2 method can return its
        /// result directly.
        /// </summary>
        private bool Fail(string service, Exception ex)
        {
            ErrorFlag = true;
            AllSuccess = false;
            string text = service + " failed! " + ex.Message;
            if (ex.InnerException != null)
                text += " " + ex.InnerException.Message;
            if (_mainProg != null)
                _mainProg.dodajErr(text);
            return false;
        }
        #endregion

        #region file
        public bool Log2File(PropertyGridStavka[] conf, DataTable dt)
        {
            // An inactive service counts as success, so it never turns the run's result into a
            // failure.
            if (!IsActive(conf))
                return true;
            try
            {
                string fileFormat = Setting(conf, "FileFormat");
                string directory = Setting(conf, "DefaultDirectory");
                // A blank DefaultDirectory falls back to AppExeDir, which Main_Load fills, or to
                // the current directory when that is still empty.
                if (directory.Trim().Length == 0)
                    directory = MainProg.AppExeDir.Length > 0 ? MainProg.AppExeDir : Directory.GetCurrentDirectory();
                string file = Path.Combine(directory, OutputFileName(Setting(conf, "FileName"), fileFormat));
                string content = BuildContent(fileFormat, FieldFormat(conf), dt);
                // CSV lines add up across sessions; XML and XLS are whole documents.
                if (fileFormat.ToUpperInvariant() == "CSV")
                    File.AppendAllText(file, content);
                else
                    File.WriteAllText(file, content);
                Report("Log2File: " + dt.Rows.Count + " barcodes saved to " + file);
                return true;
            }
            catch (Exception ex)
            {
                return Fail("Save barcodes to file", ex);
            }
        }
        #endregion

        #region keyboard
        /// <summary>
        /// Used for windows of other processes; forms of this process are activated through
        /// Form.Activate instead.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        private static bool Matches(string text, string pattern)
        {
            // Whole-string, case-insensitive match in which only * is a wildcard and every other
            // character is literal. '*Orders' matches 'Daily Orders', and an empty pattern matches
            // only an empty text.
            return Regex.IsMatch(text, "^" + Regex.Escape(pattern.Trim()).Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase);
        }

        private static string SendKeysEscape(string value)
        {
            // Wraps each character that SendKeys treats as a command in braces: '5+3' becomes
            // '5{+}3' and '(A)' becomes '{(}A{)}'.
            return Regex.Replace(value, @"[+^%~(){}\[\]]", "{$0}");
        }

        /// <summary>Brings the window or the process named in the settings to the front.</summary>
        private static void FocusTarget(string sendMode, PropertyGridStavka[] conf)
        {
            // Window mode first looks through this program's own forms, then through the main
            // window titles of all processes; the first match gets the focus.
            if (sendMode.StartsWith("Send keystrokes to window"))
            {
                string pattern = Setting(conf, "FocusWindowName");
                foreach (Form form in Application.OpenForms)
                {
                    if (Matches(form.Text, pattern))
                    {
                        form.Activate();
                        return;
                    }
                }
                foreach (Process process in Process.GetProcesses())
                {
                    if (process.MainWindowHandle != IntPtr.Zero && Matches(process.MainWindowTitle, pattern))
                    {
                        SetForegroundWindow(process.MainWindowHandle);
                        return;
                    }
                }
                // Log2Keyboard's try catches this and reports it through Fail, so no keys are
                // sent.
                throw new ApplicationException("Window not found: " + pattern);
            }
            if (sendMode.StartsWith("Send keystrokes to process"))
            {
                string pattern = Setting(conf, "FocusProcessName");
                // Process names carry no extension, so a trailing .exe in the setting is dropped
                // before matching: 'orders.exe' becomes 'orders'.
                if (pattern.ToLowerInvariant().EndsWith(".exe"))
                    pattern = pattern.Substring(0, pattern.Length - 4);
                foreach (Process process in Process.GetProcesses())
                {
                    if (!Matches(process.ProcessName, pattern))
                        continue;
                    // When the matching process is this program, its first open form is activated
                    // instead of calling SetForegroundWindow.
                    if (process.Id == Process.GetCurrentProcess().Id && Application.OpenForms.Count > 0)
                        Application.OpenForms[0].Activate();
                    else
                        SetForegroundWindow(process.MainWindowHandle);
                    return;
                }
                throw new ApplicationException("Process not found: " + pattern);
            }
        }

        public bool Log2Keyboard(PropertyGridStavka[] conf, DataTable dt)
        {
            if (!IsActive(conf))
                return true;
            try
            {
                int delay;
                // DelayBetweenBarcodes is in milliseconds; a blank or unparsable value means no
                // pause.
                if (!int.TryParse(Setting(conf, "DelayBetweenBarcodes"), out delay))
                    delay = 0;
                // The target is focused once, before the first row. A SendMode starting with
                // neither prefix sends the keys to whichever window has the focus.
                FocusTarget(Setting(conf, "SendMode"), conf);
                string format = FieldFormat(conf);
                foreach (DataRow row in dt.Rows)
                {
                    // Literal text in the format reaches SendKeys unescaped. Key codes such as
                    // {ENTER} or {TAB} written around the field tokens are therefore sent as keys
                    // with each barcode.
                    SendKeys.SendWait(FormatRow(format, row, SendKeysEscape));
                    if (delay > 0)
                        Thread.Sleep(delay);
                }
                Report("Log2Keyboard: " + dt.Rows.Count + " barcodes sent as keystrokes.");
                return true;
            }
            catch (Exception ex)
            {
                return Fail("Send barcodes as keystrokes", ex);
            }
        }
        #endregion

        #region web
        public bool Log2web(PropertyGridStavka[] conf, DataTable dt)
        {
            if (!IsActive(conf))
                return true;
            try
            {
                // WebPageAddress may omit the scheme, since UriBuilder then assumes http.
                UriBuilder address = new UriBuilder(Setting(conf, "WebPageAddress").Trim());
                int port;
                // The Port setting overrides the address's port only when it parses to a positive
                // number.
                if (int.TryParse(Setting(conf, "Port"), out port) && port > 0)
                    address.Port = port;
                string xml = BuildXml(FieldFormat(conf), dt);
                string serviceType = Setting(conf, "ServiceType");
                // SOAP takes the XML as it is, XML-RPC as the text of a string value, and an HTTP
                // post as a form value.
                if (serviceType == "XML-RPC")
                    xml = SecurityElement.Escape(xml);
                else if (serviceType == "HTTP-Post")
                    xml = Uri.EscapeDataString(xml);
                // Every #barcodes-xml# placeholder in the RequestData template is replaced with
                // the escaped XML, and the body is encoded as UTF-8. A blank RequestMethod below
                // falls back to POST.
                byte[] body = Encoding.UTF8.GetBytes(Setting(conf, "RequestData").Replace("#barcodes-xml#", xml));

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address.Uri);
                string method = Setting(conf, "RequestMethod").Trim();
                request.Method = method.Length > 0 ? method : "POST";
                request.UserAgent = Setting(conf, "UserAgent");
                request.ContentType = Setting(conf, "ContentType");
                // HeadersAdd holds one 'Name: value' header per line. The split is at the first
                // colon, so values may contain colons, and lines with no name before a colon are
                // skipped.
                foreach (string line in Setting(conf, "HeadersAdd").Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0)
                        request.Headers.Add(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim());
                }
                // ContentLength has to be set before the request stream is opened.
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
                // GetResponse throws a WebException for error status codes, which ends in Fail;
                // only a success status reaches the report.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    Report("Log2web: " + dt.Rows.Count + " barcodes sent to " + address.Uri + " - " + (int)response.StatusCode + " " + response.StatusDescription);
                return true;
            }
            catch (Exception ex)
            {
                return Fail("Send barcodes to web server", ex);
            }
        }
        #endregion

        #region e-mail
        public bool Log2Email(PropertyGridStavka[] conf, DataTable dt)
        {
            if (!IsActive(conf))
                return true;
            try
            {
                string fileFormat = Setting(conf, "MailAttachmentFormat");
                using (MailMessage message = new MailMessage())
                {
                    message.From = new MailAddress(Setting(conf, "From"));
                    // MailAddressCollection.Add takes a comma-separated list, so semicolons in To
                    // are turned into commas first.
                    message.To.Add(Setting(conf, "To").Replace(';', ','));
                    message.Subject = Setting(conf, "Subject");
                    message.Body = Setting(conf, "Body");
                    message.IsBodyHtml = BoolSetting(conf, "IsBodyHtml");
                    byte[] content = Encoding.UTF8.GetBytes(BuildContent(fileFormat, FieldFormat(conf), dt));
                    // The attachment is built in memory with the same content a file would get.
                    // Disposing the message at the end of the using also disposes the attachment
                    // and its stream.
                    message.Attachments.Add(new Attachment(new MemoryStream(content), OutputFileName(Setting(conf, "MailAttachmentName"), fileFormat)));

                    // int.Parse throws on a blank or non-numeric Port, which is reported through
                    // Fail. Credentials are set only when Username is not empty.
                    SmtpClient client = new SmtpClient(Setting(conf, "Host").Trim(), int.Parse(Setting(conf, "Port")));
                    client.EnableSsl = BoolSetting(conf, "SSL Enabled");
                    if (Setting(conf, "Username").Length > 0)
                        client.Credentials = new NetworkCredential(Setting(conf, "Username"), Setting(conf, "Password"));
                    client.Send(message);
                }
                Report("Log2Email: " + dt.Rows.Count + " barcodes sent to " + Setting(conf, "To"));
                return true;
            }
            catch (Exception ex)
            {
                return Fail("Send barcodes by e-mail", ex);
            }
        }
        #endregion

        #region FTP
        public bool Log2FTP(PropertyGridStavka[] conf, DataTable dt)
        {
            if (!IsActive(conf))
                return true;
            try
            {
                string host = Setting(conf, "Host").Trim();
                if (!host.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase))
                    host = "ftp://" + host;
                UriBuilder address = new UriBuilder(host);
                int port;
                if (int.TryParse(Setting(conf, "Port"), out port) && port > 0)
                    address.Port = port;
                string fileFormat = Setting(conf, "FileFormat");
                // Trailing slashes of RemoteDirectory are removed before one is added: '/in/' with
                // 'scan.csv' gives '/in/scan.csv', and a blank directory gives '/scan.csv'.
                address.Path = Setting(conf, "RemoteDirectory").Trim().TrimEnd('/') + "/" + OutputFileName(Setting(conf, "RemoteFileName"), fileFormat);

                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(address.Uri);
                // Unlike the local file service, CSV content is uploaded as a whole file on each
                // run rather than appended.
                request.Method = WebRequestMethods.Ftp.UploadFile;
                // Binary mode sends the UTF-8 bytes unchanged.
                request.UseBinary = true;
                request.UsePassive = BoolSetting(conf, "PassiveMode");
                if (Setting(conf, "Username").Length > 0)
                    request.Credentials = new NetworkCredential(Setting(conf, "Username"), Setting(conf, "Password"));
                byte[] content = Encoding.UTF8.GetBytes(BuildContent(fileFormat, FieldFormat(conf), dt));
                request.ContentLength = content.Length;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(content, 0, content.Length);
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                    Report("Log2FTP: " + dt.Rows.Count + " barcodes uploaded to " + address.Uri + " - " + response.StatusDescription.Trim());
                return true;
            }
            catch (Exception ex)
            {
                return Fail("Save barcodes to FTP server", ex);
            }
        }
        #endregion

        #region ODBC
        /// <summary>
        /// Runs InsertSQL once a row in one transaction, binding the format's fields in order to
        /// its ? parameters.
        /// </summary>
        public bool Log2ODBC(PropertyGridStavka[] conf, DataTable dt)
        {
            if (!IsActive(conf))
                return true;
            try
            {
                // The format decides which columns are bound and in what order; literal text in
                // the format plays no part here.
                List<string> fields = SelectedFields(FieldFormat(conf));
                using (OdbcConnection connection = new OdbcConnection(Setting(conf, "ConnectionDescriptor")))
                {
                    connection.Open();
                    using (OdbcTransaction transaction = connection.BeginTransaction())
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            // ODBC binds ? markers by position, so the parameter names do not
                            // matter: the first field in the format fills the first ?, and so on.
                            using (OdbcCommand command = new OdbcCommand(Setting(conf, "InsertSQL"), connection, transaction))
                            {
                                foreach (string field in fields)
                                {
                                    // Values are bound as stored, so dates go in as DateTime
                                    // rather than formatted text. A field that has no column in
                                    // the table is bound as null.
                                    object value = row.Table.Columns.Contains(field) ? row[field] : DBNull.Value;
                                    command.Parameters.AddWithValue(field, value);
                                }
                                command.ExecuteNonQuery();
                            }
                        }
                        // If any insert throws, Commit is not reached and disposing the
                        // transaction rolls it back, so either every row is inserted or none.
                        transaction.Commit();
                    }
                }
                Report("Log2ODBC: " + dt.Rows.Count + " barcodes inserted into the database.");
                return true;
            }
            catch (Exception ex)
            {
                return Fail("Save barcodes to database (ODBC)", ex);
            }
        }
        #endregion
    }
}

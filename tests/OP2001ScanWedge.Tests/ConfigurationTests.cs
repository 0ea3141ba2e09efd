/*
 * NUnit tests that drive the main form through the base fixture's Start and the Ui helpers, which
 * click menu items, call private handlers and read private fields by name. Modal dialogs are
 * answered by OnDialog delegates or by the AnswerDialog override below. Each test then checks the
 * result in two places: the static MainProg.pconf, and config.xml read back through
 * ProgramConfig.Deserialize. MainProg.pconf and the thread culture are static state shared between
 * tests, so the culture tests restore the culture in finally blocks.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace OP2001ScanWedge.Tests
{
    [TestFixture]
    public class ConfigurationTests : ProgramFixture
    {
        /// <summary>
        /// How the export and import file dialogs are answered, by their own buttons (Mono's file
        /// dialog reports Cancel when it is closed otherwise); OK keeps the name the test gave them.
        /// </summary>
        DialogResult FileDialogAnswer = DialogResult.OK;

        /// <summary>
        /// A dialog whose text contains the configuration file title, meaning the export or import
        /// file dialog, is closed by clicking its own accept or cancel button, chosen by
        /// FileDialogAnswer; every other dialog gets the base fixture's answer.
        /// </summary>
        protected override DialogResult AnswerDialog(Form form, string text)
        {
            if (!text.Contains("O2001SSW Configuration"))
                return base.AnswerDialog(form, text);
            ((Button)(FileDialogAnswer == DialogResult.OK ? form.AcceptButton : form.CancelButton)).PerformClick();
            return DialogResult.None;
        }

        [Test]
        public void ConfigureDialogAndActiveBoxSaveToConfigXml()
        {
            // The delegate edits the first and third items, the active flag and the file name
            // pattern, then calls okButton_Click so the values are written back. Setting
            // DialogResult to OK then ends the modal dialog.
            Start();
            DataGridView grid = Ui.Field<DataGridView>(Program, "dataLogOptionsGrid");
            OnDialog = delegate(Form form)
            {
                PropertyGridApplication dialog = (PropertyGridApplication)form;
                dialog.CtrlProperties.Item[0].Value = true;
                dialog.CtrlProperties.Item[2].Value = "Scans-{DAY}";
                Ui.Click(dialog, "okButton_Click");
                dialog.DialogResult = DialogResult.OK;
            };
            // Row 0 is the file service and row 1 the keys service, as the asserts show. Making
            // column 1 of row 0 the current cell and then calling the content-click handler with
            // that same cell stands in for a click on the file service's configure cell.
            grid.CurrentCell = grid[1, 0];
            Ui.Call(Program, "dataLogOptionsGrid_CellContentClick", grid, new DataGridViewCellEventArgs(1, 0));
            ProgramConfig saved = ProgramConfig.Deserialize("config.xml");
            Assert.AreEqual("Scans-{DAY}", saved.Send2FileConfiguration[2].valueData);
            Assert.AreEqual("True", saved.Send2FileConfiguration[0].valueData);
            Assert.IsTrue(Program.ActiveServiceFile);

            // Ticking the box in column 0 of row 1 has to switch the keys service on and save
            // config.xml at once, with no dialog involved.
            grid[0, 1].Value = true;
            Assert.IsTrue(Program.ActiveServiceKeys);
            Assert.AreEqual("True", ProgramConfig.Deserialize("config.xml").Send2KeysConfiguration[0].valueData);
        }

        [Test]
        public void ActiveBoxesShowTheSavedStateAfterAStart()
        {
            // The flag is saved and loaded again before Start, so the grid must take its check
            // boxes from the loaded configuration: row 0 on and row 1 off.
            MainProg.pconf.Send2FileConfiguration[0].valueData = "True";
            ProgramConfig.Serialize("config.xml", MainProg.pconf);
            MainProg.pconf = ProgramConfig.Deserialize("config.xml");
            Start();
            DataGridView grid = Ui.Field<DataGridView>(Program, "dataLogOptionsGrid");
            Assert.AreEqual(true, grid[0, 0].FormattedValue);
            Assert.AreEqual(false, grid[0, 1].FormattedValue);
        }

        [Test]
        public void ExportedConfigurationImportsBackAndAnUnreadableFlagIsLogged()
        {
            string file = Path.Combine(Dir, "exported.xml");
            Start();
            // Both file dialogs get the same name, so the import reads exactly the file the export
            // wrote; because FileDialogAnswer is OK, AnswerDialog accepts that name.
            Ui.Field<SaveFileDialog>(Program, "saveFileDialog1").FileName = file;
            Ui.Field<OpenFileDialog>(Program, "openFileDialog1").FileName = file;
            MainProg.pconf.Send2FTPConfiguration[1].valueData = "ftp://127.0.0.1";
            Ui.Click(Program, "exportConfigurationToolStripMenuItem_Click");
            // The value is changed after the export, so only reading the file can bring the old
            // value back. The second assert shows that the import also saves config.xml.
            MainProg.pconf.Send2FTPConfiguration[1].valueData = "ftp://changed";
            Ui.Click(Program, "importConfigurationToolStripMenuItem_Click");
            Assert.AreEqual("ftp://127.0.0.1", MainProg.pconf.Send2FTPConfiguration[1].valueData);
            Assert.AreEqual("ftp://127.0.0.1", ProgramConfig.Deserialize("config.xml").Send2FTPConfiguration[1].valueData);

            ProgramConfig edited = ProgramConfig.Deserialize(file);
            // The text "yes" is not a value the active flag accepts. The import has to log the
            // ToBool failure in the status text and leave the file service off.
            edited.Send2FileConfiguration[0].valueData = "yes";
            ProgramConfig.Serialize(file, edited);
            Ui.Click(Program, "importConfigurationToolStripMenuItem_Click");
            StringAssert.Contains("Error reading active service flag! ToBool(yes) failed!", StatusText);
            Assert.IsFalse(Program.ActiveServiceFile);
        }

        [Test]
        public void CancelledImportAndExportChangeNothing()
        {
            Start();
            // Both file dialogs are cancelled by their own Cancel button. The configuration is
            // saved first so that its exact text can be compared afterwards; neither handler may
            // change pconf or config.xml, or write opn2001ssw.xml.
            FileDialogAnswer = DialogResult.Cancel;
            MainProg.pconf.Send2FTPConfiguration[1].valueData = "ftp://127.0.0.1";
            ProgramConfig.Serialize("config.xml", MainProg.pconf);
            string saved = File.ReadAllText("config.xml");
            Ui.Click(Program, "importConfigurationToolStripMenuItem_Click");
            Ui.Click(Program, "exportConfigurationToolStripMenuItem_Click");
            FileDialogAnswer = DialogResult.OK; // NUnit keeps one fixture for all its tests
            Assert.AreEqual("ftp://127.0.0.1", MainProg.pconf.Send2FTPConfiguration[1].valueData);
            Assert.AreEqual(saved, File.ReadAllText("config.xml"));
            Assert.IsFalse(File.Exists("opn2001ssw.xml"));
        }

        [Test]
        public void LogErrorBringToFrontIsSaved()
        {
            Start();
            // The saved RaiseOnError is read straight from config.xml after the single click, so
            // the menu handler must save the change at once.
            Ui.Click(Program, "onLogErrorBringToFrontToolStripMenuItem_Click");
            Assert.IsFalse(ProgramConfig.Deserialize("config.xml").RaiseOnError);
        }

        [Test]
        public void TestNowLogsTheSampleScansWithTheDialogSettings()
        {
            Start();
            // The dialog is built by hand, with its test button wired to the file test handler,
            // rather than opened from the main form. Item[1] is the format and Item[3] the folder.
            PropertyGridApplication dialog = new PropertyGridApplication(Program, "");
            dialog.loadConfiguration(MainProg.pconf.Send2FileConfiguration, "Save Barcodes To File Configuration");
            dialog.CtrlTest.Click += new EventHandler(dialog.TestNow_FileClick);
            dialog.Show();
            dialog.CtrlProperties.Item[1].Value = "CSV";
            dialog.CtrlProperties.Item[3].Value = Dir;
            dialog.CtrlTest.PerformClick();
            dialog.Dispose();
            // The run must write 10 lines to Barcodes.csv in Dir even though
            // Send2FileConfiguration still holds False and XML. A test run therefore uses the
            // dialog's unsaved values and does not save them.
            Assert.AreEqual("Save barcodes to file: Success!", Dialogs[0]);
            Assert.AreEqual(10, File.ReadAllLines(Path.Combine(Dir, "Barcodes.csv")).Length);
            Assert.AreEqual("False", MainProg.pconf.Send2FileConfiguration[0].valueData, "a test leaves the saved settings alone");
            Assert.AreEqual("XML", MainProg.pconf.Send2FileConfiguration[1].valueData);
        }
    
        [Test]
        public void DateFormatChoiceIsSavedAndApplied()
        {
            Start();
            // Choosing a date format changes the thread culture, so the culture is saved here and
            // restored in finally; otherwise it would carry over into later tests on the same
            // thread.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            OnDialog = delegate(Form form)
            {
                DateTimeFormatSelector selector = (DateTimeFormatSelector)form;
                ListBox cultures = Ui.Field<ListBox>(selector, "CulturesList");
                // The list holds display names, so the German entry is found by its name. The OK
                // handler applies the choice, and setting DialogResult closes the modal selector.
                cultures.SelectedIndex = cultures.Items.IndexOf("German (Germany)");
                Ui.Click(selector, "CtrolOK_Click");
                selector.DialogResult = DialogResult.OK;
            };
            try
            {
                Ui.Click(Program, "dateFormatToolStripMenuItem_Click");
                Assert.AreEqual("de-DE", Thread.CurrentThread.CurrentCulture.Name);
                ProgramConfig saved = ProgramConfig.Deserialize("config.xml");
                Assert.AreEqual("German (Germany)", saved.LanguageName);
                // The saved format is the culture's full date-time pattern, not a pattern typed by
                // the user.
                Assert.AreEqual(new CultureInfo("de-DE").DateTimeFormat.FullDateTimePattern, saved.LanguageDateFormat);

                string shown = null;
                // The selector is opened a second time to check that it preselects the saved
                // culture and that OK keeps de-DE in force.
                OnDialog = delegate(Form form)
                {
                    shown = (string)Ui.Field<ListBox>(form, "CulturesList").SelectedItem;
                    Ui.Click(form, "CtrolOK_Click");
                    form.DialogResult = DialogResult.OK;
                };
                Ui.Click(Program, "dateFormatToolStripMenuItem_Click");
                Assert.AreEqual("German (Germany)", shown, "reopened, the dialog shows the saved culture");
                Assert.AreEqual("de-DE", Thread.CurrentThread.CurrentCulture.Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    
        [Test]
        public void DateFormatTakesATypedPatternWhenTheSavedCultureIsNotListed()
        {
            // The saved name matches no listed culture, and the selector is created directly
            // instead of through the main form, so only the typed pattern can set the format.
            MainProg.pconf.LanguageName = "Culture of another computer";
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            DateTimeFormatSelector selector = new DateTimeFormatSelector();
            TextBox format = Ui.Field<TextBox>(selector, "textBoxFormat");
            try
            {
                // The unterminated quote makes .NET date formatting throw a FormatException, so
                // Apply must keep the previous format, which here is yyyy-MM-dd HH:mm:ss.
                format.Text = "dd.MM.yyyy 'h";
                Ui.Click(selector, "CtrlApply_Click");
                Assert.AreEqual("yyyy-MM-dd HH:mm:ss", DateTimeFormatSelector.LanguageDateFormat, "a malformed pattern is not taken");
                format.Text = "dd.MM.yyyy";
                Ui.Click(selector, "CtrlApply_Click");
                Ui.Click(selector, "CtrolOK_Click");
                Assert.AreEqual("dd.MM.yyyy", ProgramConfig.Deserialize("config.xml").LanguageDateFormat);
            }
            finally
            {
                selector.Dispose();
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Test]
        public void ConfigureDialogWritesEachEntryBackToItsOwnSlot()
        {
            // Slot 0 is null and the dialog skips it, so Item[0] is the Boolean entry and Item[1]
            // the Host entry. Saving must write "b" to config[2], keep "False" in config[1] and
            // leave slot 0 null.
            PropertyGridStavka[] config = { null, new PropertyGridStavka("Service Active", "False", "", PropertyGridItemType.Boolean), new PropertyGridStavka("Host", "a", "") };
            PropertyGridApplication dialog = new PropertyGridApplication(null, "");
            dialog.loadConfiguration(config, "Group");
            dialog.CtrlProperties.Item[1].Value = "b";
            dialog.saveCurrentConfiguration();
            dialog.Dispose();
            Assert.IsNull(config[0]);
            Assert.AreEqual("False", config[1].valueData);
            Assert.AreEqual("b", config[2].valueData);
        }

        [Test]
        public void EncryptedConfigurationReadsBackAndStaysEncrypted()
        {
            // A fixed key is set before Start so that the program can encrypt. Afterwards the
            // first dialog must be the irreversibility warning, and the file must no longer
            // contain the text ProgramConfiguration.
            MainProg.keyex = new System.Text.UnicodeEncoding().GetBytes("K3y-0PN2");
            Start();
            MainProg.pconf.Send2FTPConfiguration[1].valueData = "ftp://127.0.0.1";
            Ui.Click(Program, "encryptProgramConfigurationToolStripMenuItem_Click");
            StringAssert.StartsWith("Warning - Operation is not reversible.", Dialogs[0]);
            Assert.IsFalse(File.ReadAllText("config.xml").Contains("ProgramConfiguration"));

            ProgramConfig read = ProgramConfig.Deserialize("config.xml");
            Assert.IsTrue(read.isEncrypted());
            Assert.AreEqual("ftp://127.0.0.1", read.Send2FTPConfiguration[1].valueData);
            // The object read back reports isEncrypted() as true, so serializing it again has to
            // encrypt the file once more instead of writing it in plain text.
            ProgramConfig.Serialize("config.xml", read);
            Assert.IsTrue(ProgramConfig.Deserialize("config.xml").isEncrypted(), "an encrypted file is written back encrypted");
        }
    }
}

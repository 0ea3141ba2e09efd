/*
 * Exercises the scanner configuration dialog end to end. Each test builds a ScanerConfigurator on
 * the started program and loads an OPN2001Config into its property grid. It then edits entries
 * found by display name through Item, and saves either to the scanner or to an XML file. Finally
 * it checks what the scanner holds and which message texts were recorded. The dialog field is
 * shared by Open, the tests and CloseDialog, so any instance assigned to it is disposed after its
 * test, even when an assert fails.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using PropertyGridPlusNS;

namespace OP2001ScanWedge.Tests
{
    [TestFixture]
    public class ConfiguratorTests : ProgramFixture
    {
        /// <summary>
        /// Parameter number under which the scanner keeps the buzzer volume, used with GetParam and
        /// SetProperty.
        /// </summary>
        const int BuzzerVolume = 2;

        /// <summary>
        /// Finds an entry by its displayed name with a linear scan. A missing name throws
        /// ArgumentException carrying that name, so a renamed property fails the test at once
        /// instead of silently editing nothing.
        /// </summary>
        static CustomProperty Item(ScanerConfigurator dialog, string name)
        {
            foreach (CustomProperty item in dialog.CtrlProperties.Item)
            {
                if (item.Name == name)
                    return item;
            }
            throw new ArgumentException(name);
        }

        ScanerConfigurator dialog;

        /// <summary>Loads the dialog from the scanner, which its timer starts.</summary>
        ScanerConfigurator Open()
        {
            dialog = new ScanerConfigurator(Start());
            Assert.IsTrue(dialog.loadConfiguration(new OPN2001Config(), "OPN2001 Configuration"));
            // The grid fills asynchronously, so lookups wait until at least one item appears, for
            // up to 5000 ms.
            Assert.IsTrue(Ui.WaitFor(() => dialog.CtrlProperties.Item.Count > 0, 5000));
            return dialog;
        }

        [TearDown]
        public void CloseDialog()
        {
            if (dialog != null)
                dialog.Dispose();
            dialog = null;
        }

        [Test]
        public void ConfigurationDialogReadsEditsAndSendsTheParameters()
        {
            Start();
            object onTime = null;
            // This callback runs while the button click below is handled, so onTime is set and the
            // edits are made before that click returns. The local dialog shadows the field, so
            // CloseDialog does not dispose this instance.
            OnDialog = delegate(Form form)
            {
                ScanerConfigurator dialog = (ScanerConfigurator)form;
                Assert.IsTrue(Ui.WaitFor(() => dialog.CtrlProperties.Item.Count > 0, 5000));
                // Read before any edit, so this is the value loaded from the scanner: 30.
                onTime = Item(dialog, "Scanner On-Time").Value;
                Item(dialog, "Buzzer Volume").Value = 4;
                Item(dialog, "Good Decode LED On Time").Value = "500ms";
                Ui.Click(dialog, "okButton_Click");
            };
            Ui.Click(Program, "ConfigureScannerButton_Click");
            Assert.AreEqual(30, onTime);
            StringAssert.StartsWith("Configuration transmited to scanner.", Dialogs[0]);
            Assert.AreEqual(4, Program.scan.GetParam(BuzzerVolume, "Buzzer Volume"));
            // The option text 500ms reaches the scanner under parameter 30 as the value 2, not as
            // text.
            Assert.AreEqual(2, Program.scan.GetParam(30, "Good Decode LED On Time"));
        }

        [Test]
        public void ValueOutOfRangeIsNotSent()
        {
            Open();
            // 9 lies outside the range 0 to 5. Each rejected save adds one message, so this lands
            // in Dialogs[0] and the non-numeric one in Dialogs[1].
            Item(dialog, "Buzzer Volume").Value = "9";
            dialog.SaveCurrentConfiguration(false, "");
            StringAssert.StartsWith("Expected numeric value in range (0 to 5)", Dialogs[0]);
            Item(dialog, "Buzzer Volume").Value = "loud";
            dialog.SaveCurrentConfiguration(false, "");
            StringAssert.StartsWith("Expected numeric value, entered value: loud", Dialogs[1]);
            // Neither save reached the scanner, so the volume keeps its loaded value of 1.
            Assert.AreEqual(1, Program.scan.GetParam(BuzzerVolume, "Buzzer Volume"));
        }

        [Test]
        public void AFailureWhileSendingIsNotReportedAsSuccess()
        {
            Open();
            // A null value makes sending fail partway. The count check proves the error message is
            // not followed by the success text.
            Item(dialog, "Code 39").Value = null;
            dialog.SaveCurrentConfiguration(false, "");
            StringAssert.StartsWith("Error encountered!", Dialogs[0]);
            Assert.AreEqual(1, Dialogs.Count, "no success message follows");
        }

        [Test]
        public void SavingKeepsEachEntryInItsSlotAndStoresLiveOptionChoices()
        {
            OPN2001Config config = new OPN2001Config();
            // Slot 0 is left null so the test can see that saving keeps each entry at its own
            // index and leaves the gap as it is.
            config.CurrentConfiguration = new PropertyStavka[] {
                null,
                new PropertyStavka("Laser Mode", 5, "", PropItemType.WindowFinderComboLiveOptions, 0, "Normal|Aiming Help|Small Laser"),
                new PropertyStavka("Buzzer Volume", BuzzerVolume, "", PropItemType.NumericRange, 0, 5, 1) };
            dialog = new ScanerConfigurator(Start());
            Assert.IsTrue(dialog.loadConfiguration(config, "OPN2001 Configuration"));
            Assert.IsTrue(Ui.WaitFor(() => dialog.CtrlProperties.Item.Count > 0, 5000));
            Item(dialog, "Laser Mode").Value = "Small Laser";
            dialog.SaveCurrentConfiguration(true, Path.Combine(Dir, "scanner.xml"));
            // Saving to a file shows no message at all.
            CollectionAssert.IsEmpty(Dialogs);
            Assert.IsNull(config.CurrentConfiguration[0]);
            // A live option choice is stored as its position in the pipe-separated list: Normal is
            // 0, Aiming Help 1, Small Laser 2, hence 2.
            Assert.AreEqual(2, config.CurrentConfiguration[1].CurrentValue);
            Assert.AreEqual("Buzzer Volume", config.CurrentConfiguration[2].key);
        }

        [Test]
        public void ResetToFactoryDefaultsRestoresAndRereadsTheScanner()
        {
            Open();
            // The scanner's volume is changed behind the dialog so the reset has something to
            // undo. After the prompt, both the scanner and the reread grid entry are back to 1.
            Program.scan.SetProperty(BuzzerVolume, 5);
            Ui.Click(dialog, "CtrlResetToFactoryDefaults_Click");
            Assert.AreEqual("Reset To Factory Defaults?", Dialogs[0]);
            Assert.AreEqual(1, Program.scan.GetParam(BuzzerVolume, "Buzzer Volume"));
            Assert.AreEqual(1, Item(dialog, "Buzzer Volume").Value);
        }

        [Test]
        public void ConfigurationSavedToFileLoadsBack()
        {
            string file = Path.Combine(Dir, "scanner.xml");
            Open();
            Item(dialog, "Buzzer Volume").Value = 3;
            Item(dialog, "Code 39").Value = "Disabled";
            dialog.SaveCurrentConfiguration(true, file);

            // Also assigning the new instance to dialog lets CloseDialog dispose the reloaded
            // instance.
            ScanerConfigurator loaded = dialog = new ScanerConfigurator(Program);
            Assert.IsTrue(loaded.loadConfiguration(OPN2001Config.Deserialize(file), "OPN2001 Configuration"));
            // The asserts that follow read 3 and Disabled back from the file, while the scanner
            // still holds its loaded volume of 1.
            loaded.loadConfigurationEx(false);
            Assert.AreEqual(3, Item(loaded, "Buzzer Volume").Value);
            Assert.AreEqual("Disabled", Item(loaded, "Code 39").Value);
            Assert.AreEqual(1, Program.scan.GetParam(BuzzerVolume, "Buzzer Volume"), "saving to a file sends nothing");
        }
    }
}

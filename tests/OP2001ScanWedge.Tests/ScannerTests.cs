/*
 * Drives the main program against the scanner through its own button and menu handlers, reached by
 * name through Ui. The tests cover finding and connecting the port, manual and automatic download,
 * erasing the scanner, the evaluation limit and the scanner clock. Settings in MainProg.pconf are
 * set before Start when they must affect startup. Barcodes are loaded with Scan, and results are
 * checked in controls, the scanner memory file and the status text. The OPN2001SIM_PORT
 * environment variable chooses the port the scanner answers on.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;

namespace OP2001ScanWedge.Tests
{
    [TestFixture]
    public class ScannerTests : ProgramFixture
    {
        [Test]
        public void StartFindsTheScannerPortConnectsAndShowsItsInfo()
        {
            Start();
            // With automatic search on, Start finds the scanner on COM7 and connects to it.
            Assert.AreEqual(7, Program.opticonOnComPort);
            Assert.IsTrue(Program.scan.GetConnectedState);
            Assert.AreEqual("00000007", Ui.Field<Label>(Program, "labelaScannerID").Text);
            StringAssert.Contains("stand-in", Ui.Field<Label>(Program, "labelaScannerSoftware").Text);
            Assert.AreEqual("Battery OK", Ui.Field<Label>(Program, "labelaScannerStatus").Text);
        }

        [Test]
        public void AutoDownloadLogsNewBarcodesAndErasesTheScanner()
        {
            // Set before Start so that downloading is armed from startup.
            MainProg.pconf.A_AutoDownloadBarcodes = true;
            Start();
            // An entry of the form barcode,type gives its type explicitly; the bare EAN number has
            // its type decided by the program.
            Scan("4006381333931", "ABC-123,Code 39");
            // Automatic download ends by erasing the scanner, so an empty memory file marks
            // completion. The status text is shown if the 5000 ms wait runs out.
            Assert.IsTrue(Ui.WaitFor(() => File.ReadAllText(Memory).Length == 0, 5000), StatusText);
            DataGridView grid = Ui.Field<DataGridView>(Program, "dataGridViewBarcodes");
            Assert.AreEqual(2, grid.Rows.Count);
            Assert.AreEqual("EAN-13", grid.Rows[0].Cells["BarcodeType"].Value);
            // One download counts as one session.
            Assert.AreEqual(1, MainProg.SessionCounter);
        }
    
        [Test]
        public void ToolsMenuListsThePortsAndFindsTheScanner()
        {
            Start();
            // Clearing the known port makes the find command search again rather than reuse COM7.
            Program.opticonOnComPort = 0;
            Ui.Click(Program, "displayAvailableCOMPortsToolStripMenuItem_Click");
            Ui.Click(Program, "findOPN2001ScannerPortToolStripMenuItem_Click");
            StringAssert.Contains("COM7 - Opticon OPN-2001", StatusText);
            StringAssert.Contains("OPN-2001 scanner found on: COM7", StatusText);

            Environment.SetEnvironmentVariable("OPN2001SIM_PORT", "0"); // the scanner is unplugged
            Ui.Click(Program, "displayAvailableCOMPortsToolStripMenuItem_Click");
            Ui.Click(Program, "findOPN2001ScannerPortToolStripMenuItem_Click");
            Assert.AreEqual(0, Program.opticonOnComPort);
            // With no port offered, the search leaves the port at 0 and reports that nothing was
            // found.
            StringAssert.EndsWith("OPN-2001 not found.", StatusText);
        }

        [Test]
        public void ReplugOfTheManualPortReconnectsThatPort()
        {
            MainProg.pconf.A_AutoFindScanner = false;
            MainProg.pconf.ManualSelectedCOMPort = 7;
            MainProg.pconf.A_AutoDownloadBarcodes = true;
            Start();
            // The port list now names COM5, yet the program is expected to reconnect the manually
            // chosen COM7 that the notification names.
            Environment.SetEnvironmentVariable("OPN2001SIM_PORT", "5"); // the port list names an Opticon on COM5
            byte[] name = Encoding.Unicode.GetBytes("COM7\0");
            // Buffer size is 12 header bytes plus the UTF-16 name: COM7 and its terminator take 10
            // bytes, giving 22. It is written at offset 0, followed by the device type at 4, a
            // reserved zero at 8 and the name from 12.
            IntPtr broadcast = Marshal.AllocHGlobal(12 + name.Length); // DEV_BROADCAST_PORT and its name
            Marshal.WriteInt32(broadcast, 0, 12 + name.Length);
            Marshal.WriteInt32(broadcast, 4, 3);
            Marshal.WriteInt32(broadcast, 8, 0);
            Marshal.Copy(name, 0, broadcast + 12, name.Length);
            try
            {
                // WndProc is called directly and reads the buffer before returning, so the memory
                // can be freed right afterwards.
                Ui.Call(Program, "WndProc", Message.Create(Program.Handle, 0x0219, (IntPtr)0x8000, broadcast));
            }
            finally
            {
                Marshal.FreeHGlobal(broadcast);
            }
            Assert.IsTrue(Program.scan.GetConnectedState, StatusText);
            Assert.AreEqual(7, Program.scan.GetConnectedPort);
        }

        [Test]
        public void ManualPortConnectsAndDisconnects()
        {
            MainProg.pconf.A_AutoFindScanner = false;
            MainProg.pconf.ManualSelectedCOMPort = 7;
            Start();
            // Automatic search is off, so Start leaves the scanner disconnected until Connect is
            // clicked.
            Assert.IsFalse(Program.scan.GetConnectedState);
            Ui.Click(Program, "CtrlConnect_Click");
            Assert.IsTrue(Program.scan.GetConnectedState);
            // While connected, the Connect button stays disabled.
            Assert.IsFalse(Ui.Field<Button>(Program, "CtrlConnect").Enabled);
            Ui.Click(Program, "CtrlDisconnect_Click");
            Assert.IsFalse(Program.scan.GetConnectedState);
            // Disconnecting clears the scanner information shown.
            Assert.AreEqual("", Ui.Field<Label>(Program, "labelaScannerID").Text);
        }

        [Test]
        public void ManualPortWithoutScannerFailsToConnect()
        {
            MainProg.pconf.A_AutoFindScanner = false;
            MainProg.pconf.ManualSelectedCOMPort = 3;
            Start();
            Ui.Click(Program, "CtrlConnect_Click");
            Assert.IsFalse(Program.scan.GetConnectedState);
            // No scanner answers on COM3, so connecting fails and says so with the port.
            StringAssert.Contains("Connecting to OPN-2001 on COM3 failed!", StatusText);
        }

        [Test]
        public void ReadBarcodesFillsTheGridAndRunsTheActiveLogging()
        {
            Start();
            // Settings are set by position here: entry 1 is the file format, 3 the directory and 4
            // the field format.
            MainProg.pconf.Send2FileConfiguration[1].valueData = "CSV";
            MainProg.pconf.Send2FileConfiguration[3].valueData = Dir;
            MainProg.pconf.Send2FileConfiguration[4].valueData = "{Barcode};{BarcodeType};{SessionCounter}";
            Program.ActiveServiceFile = true;
            Scan("4006381333931", "X|1,Code 128");
            Ui.Click(Program, "ReadBarcodes_Click");
            Assert.AreEqual(2, Ui.Field<DataGridView>(Program, "dataGridViewBarcodes").Rows.Count);
            // With no file name set, rows go to Barcodes.csv. X|1,Code 128 yields barcode X|1 with
            // type Code 128, and both rows belong to session 1.
            Assert.AreEqual("4006381333931;EAN-13;1\r\nX|1;Code 128;1\r\n", File.ReadAllText(Path.Combine(Dir, "Barcodes.csv")));
            StringAssert.Contains(AppStrings.GetResText(12), StatusText);
            Assert.AreEqual(2, File.ReadAllLines(Memory).Length, "a manual read leaves the scanner memory as it is");
        }

        [Test]
        public void EvaluationCopyStopsDownloadingAfterTheSessionLimit()
        {
            Start();
            // Starting at the maximum makes the next download exceed the evaluation limit.
            MainProg.SessionCounter = MainProg.MaxSessionCounter;
            Scan("4006381333931");
            Ui.Click(Program, "ReadBarcodes_Click");
            // Nothing is downloaded once the limit is hit.
            Assert.AreEqual(0, Ui.Field<DataGridView>(Program, "dataGridViewBarcodes").Rows.Count);
            StringAssert.Contains("limit of " + MainProg.MaxSessionCounter + " download sessions", StatusText);
        }

        [Test]
        public void EraseBarcodesClearsTheScannerAfterConfirmation()
        {
            Start();
            Scan("4006381333931");
            Ui.Click(Program, "buttonEraseBarcodes_Click");
            StringAssert.StartsWith("This will erase", Dialogs[0]);
            // After the confirmation prompt, the scanner memory is empty.
            Assert.AreEqual("", File.ReadAllText(Memory));
        }

        [Test]
        public void SetTimeThenGetTimeShowsTheScannerClock()
        {
            Start();
            // The control is read from the private _ctl field so its clock can be set directly, 3
            // days behind.
            object control = Ui.Field<object>(Program.scan, "_ctl");
            ((OPNConnector.OPN2001Ctl)control).SetTime(DateTime.Now.AddDays(-3));
            Ui.Click(Program, "CtrlGetTime_Click");
            // Only the date part is compared, so the test does not depend on the seconds between
            // set and get.
            StringAssert.Contains("Scanner time: " + DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd"), StatusText);
            Ui.Click(Program, "CtrlSetTime_Click");
            Ui.Click(Program, "CtrlGetTime_Click");
            // Setting the time brings the scanner clock back to today.
            StringAssert.Contains("Scanner time: " + DateTime.Now.ToString("yyyy-MM-dd"), StatusText);
        }
    }
}

using System;
using System.Data;
using System.IO;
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
            Assert.AreEqual(7, Program.opticonOnComPort);
            Assert.IsTrue(Program.scan.GetConnectedState);
            Assert.AreEqual("00000007", Ui.Field<Label>(Program, "labelaScannerID").Text);
            StringAssert.Contains("stand-in", Ui.Field<Label>(Program, "labelaScannerSoftware").Text);
            Assert.AreEqual("Battery OK", Ui.Field<Label>(Program, "labelaScannerStatus").Text);
        }

        [Test]
        public void AutoDownloadLogsNewBarcodesAndErasesTheScanner()
        {
            MainProg.pconf.A_AutoDownloadBarcodes = true;
            Start();
            Scan("4006381333931", "ABC-123,Code 39");
            Assert.IsTrue(Ui.WaitFor(() => File.ReadAllText(Memory).Length == 0, 5000), StatusText);
            DataGridView grid = Ui.Field<DataGridView>(Program, "dataGridViewBarcodes");
            Assert.AreEqual(2, grid.Rows.Count);
            Assert.AreEqual("EAN-13", grid.Rows[0].Cells["BarcodeType"].Value);
            Assert.AreEqual(1, MainProg.SessionCounter);
        }
    }
}

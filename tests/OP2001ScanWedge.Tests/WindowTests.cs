/*
 * UI tests of the main window and the registration path, which call the forms' private event
 * handlers by reflection instead of sending real input. Dialogs the program opens are passed to
 * OnDialog, which fills them in and closes them. Message boxes are answered automatically, and
 * their texts are collected in Dialogs.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using NUnit.Framework;

namespace OP2001ScanWedge.Tests
{
    [TestFixture]
    public class WindowTests : ProgramFixture
    {
        /// <summary>
        /// Simulates a tray menu choice by passing the menu item, read from the form's field of
        /// that name, to the form's ItemClicked handler.
        /// </summary>
        void Click(ContextMenuStrip menu, string item)
        {
            Ui.Call(Program, "TrayContextMenu_ItemClicked", menu, new ToolStripItemClickedEventArgs(Ui.Field<ToolStripItem>(Program, item)));
        }

        [Test]
        public void TrayMenuShowsTheProgramTheAboutBoxAndExits()
        {
            Start();
            Assert.IsNotNull(Ui.Field<NotifyIcon>(Program, "nico").Icon, "the tray icon shows only with an icon");
            ContextMenuStrip menu = Ui.Field<ContextMenuStrip>(Program, "TrayContextMenu");
            Program.Hide();
            Click(menu, "trayMenuShowProgram");
            Assert.IsTrue(Program.Visible);

            string about = null;
            // The About box is modal, so the handler runs while the click is still waiting. It
            // records the title and sets DialogResult, which closes the box and lets the click
            // return.
            OnDialog = delegate(Form form)
            {
                about = form.Text;
                form.DialogResult = DialogResult.OK;
            };
            Click(menu, "trayMenuAbout");
            Assert.AreEqual("About OPN2001SW", about);

            // Exit must release the scanner and leave the window hidden.
            Click(menu, "trayMenuExit");
            Assert.IsNull(Program.scan);
            Assert.IsFalse(Program.Visible);
        }

        [Test]
        public void RunMinimizedStartsInTheTrayAndTheIconShowsTheWindow()
        {
            // The setting goes through Serialize and Deserialize in the test folder, so the window
            // starts from a configuration as it is read back from config.xml.
            MainProg.pconf.A_RunMinimized = true;
            ProgramConfig.Serialize("config.xml", MainProg.pconf);
            MainProg.pconf = ProgramConfig.Deserialize("config.xml");
            Start();
            Assert.IsFalse(Program.Visible);
            // A single left click with no coordinates, which is enough for the handler to bring
            // the window back.
            Ui.Call(Program, "nico_Click", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.IsTrue(Program.Visible);
        }

        [Test]
        public void EndSessionQueryMarksTheSystemShutdown()
        {
            Start();
            // systemShutdown is static, so it belongs to the class and not to this window.
            FieldInfo shutdown = typeof(MainProg).GetField("systemShutdown", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                // 0x0011 is WM_QUERYENDSESSION, which Windows sends when a session is about to
                // end.
                Ui.Call(Program, "WndProc", Message.Create(Program.Handle, 0x0011, IntPtr.Zero, IntPtr.Zero));
                Assert.IsTrue((bool)shutdown.GetValue(null), "closing now ends the program instead of hiding it");
            }
            finally
            {
                // The static flag outlives the window, so it is reset here to keep later tests
                // from seeing a shutdown.
                shutdown.SetValue(null, false);
            }
        }

        [Test]
        public void RegisterWithAMadeUpCodeSavesItAndIsRefused()
        {
            // The installer creates the common data folder.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "OPN2001SSW");
            string saved = Path.Combine(folder, "app.bin");
            Directory.CreateDirectory(folder);
            File.Delete(saved);
            // keder starts at 4 here, so the check below shows that the refused code did not set
            // it to 1.
            MainProg.keder = 4;
            AppStrings splash = new AppStrings(null, new DESCryptoServiceProvider());
            OnDialog = delegate(Form form)
            {
                RegistrationForm registration = (RegistrationForm)form;
                registration.RegisteredToBox.Text = "Jane Tester";
                registration.RegistrationCodeBox.Text = "ABCD-1234-EFGH";
                registration.DialogResult = DialogResult.OK;
            };
            try
            {
                splash.Show();
                Ui.Click(splash, "CtrlRegisterButton_Click");
                Assert.IsTrue(File.Exists(saved));
                // The refusal is the last message box the program showed.
                StringAssert.StartsWith("The registration information you have entered is not valid.", Dialogs[Dialogs.Count - 1]);
                Assert.AreNotEqual(1, MainProg.keder);
                Assert.IsTrue(splash.Visible, "back on the splash");
            }
            finally
            {
                splash.Dispose();
                // Removes the saved file, so other tests don't start with registration data left
                // behind.
                File.Delete(saved);
            }
        }
    }
}

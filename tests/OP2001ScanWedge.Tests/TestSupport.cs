using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace OP2001ScanWedge.Tests
{
    /// <summary>Reaches the forms' private members and pumps their message loop.</summary>
    public static class Ui
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, All).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, All).Invoke(target, args);
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static void Pump(int milliseconds)
        {
            WaitFor(() => false, milliseconds);
        }

        /// <summary>
        /// While the returned timer runs, each open modal form is passed to answer, which closes it
        /// by setting its DialogResult. Message boxes are answered by their own text.
        /// </summary>
        public static System.Windows.Forms.Timer Answer(Func<Form, string, DialogResult> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in new List<Form>(OpenForms()))
                {
                    if (!form.Modal || !form.Visible)
                        continue;
                    FieldInfo text = form.GetType().GetField("msgbox_text", All);
                    DialogResult result = answer(form, text == null ? form.Text : (string)text.GetValue(form));
                    if (result != DialogResult.None)
                        form.DialogResult = result;
                }
            };
            timer.Start();
            return timer;
        }

        static IEnumerable<Form> OpenForms()
        {
            foreach (Form form in Application.OpenForms)
                yield return form;
        }
    }

    /// <summary>
    /// Runs each test in a folder of its own, with the program's configuration at its defaults,
    /// the stand-in scanner on COM7 and its memory in memory.txt there.
    /// </summary>
    public abstract class ProgramFixture
    {
        protected string Dir;
        protected string Memory;
        protected MainProg Program;
        protected List<string> Dialogs = new List<string>();
        /// <summary>Called once for each other dialog the program shows.</summary>
        protected Action<Form> OnDialog;
        private HashSet<Form> _handled = new HashSet<Form>();
        private System.Windows.Forms.Timer _answerer;

        [SetUp]
        public void CreateFolder()
        {
            Dir = Path.Combine(Path.GetTempPath(), "opn2001-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Directory.SetCurrentDirectory(Dir);
            Memory = Path.Combine(Dir, "memory.txt");
            Environment.SetEnvironmentVariable("OPN2001SIM_PORT", "7");
            Environment.SetEnvironmentVariable("OPN2001SIM_BARCODES", Memory);
            MainProg.pconf = new ProgramConfig();
            MainProg.pconf.A_AutoDownloadBarcodes = false;
            MainProg.keder = 0;
            MainProg.SessionCounter = 0;
            MainProg.AppExeDir = "";
            Dialogs.Clear();
            OnDialog = null;
            _answerer = Ui.Answer(AnswerDialog);
        }

        /// <summary>Message boxes get Yes or OK; other dialogs are left to the test.</summary>
        protected virtual DialogResult AnswerDialog(Form form, string text)
        {
            if (form.GetType().Name != "MessageBoxForm")
            {
                // Run outside this tick, so the message boxes the dialog shows are answered too.
                if (OnDialog != null && _handled.Add(form))
                    form.BeginInvoke(new MethodInvoker(() => OnDialog(form)));
                return DialogResult.None;
            }
            Dialogs.Add(text);
            return text.Contains("?") ? DialogResult.Yes : DialogResult.OK;
        }

        [TearDown]
        public void StopProgram()
        {
            _answerer.Stop();
            if (Program != null)
            {
                if (Program.scan != null)
                    Program.scan.Dispose();
                Program.programExitInit = true;
                Program.Close();
                Program.Dispose();
                Program = null;
            }
            Directory.SetCurrentDirectory(Path.GetTempPath());
            Directory.Delete(Dir, true);
        }

        /// <summary>Starts the main window as Program.Main does once the splash is closed.</summary>
        protected MainProg Start()
        {
            MainProg.pconf.setParent(null);
            Program = new MainProg(new EncryptedSettings(), DateTime.Now.AddDays(-1.0));
            Program.Show();
            Ui.Pump(700);
            return Program;
        }

        protected void Scan(params string[] lines)
        {
            File.WriteAllLines(Memory, lines);
        }

        protected string StatusText
        {
            get
            {
                ListBox status = Ui.Field<ListBox>(Program, "listBoxStatus");
                List<string> lines = new List<string>();
                foreach (object line in status.Items)
                    lines.Add(line.ToString());
                return string.Join("\n", lines.ToArray());
            }
        }
    }
}

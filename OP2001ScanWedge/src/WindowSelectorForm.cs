/*
 * Lists the titles of the windows open on the desktop, so the keystroke logging can be pointed
 * at one of them. The caller reads CtrlList.SelectedItem after OK.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace OP2001ScanWedge
{
    public class WindowSelectorForm : Form
    {
        public ListBox CtrlList;
        private Button CtrlOK;
        private Button CtrlCancel;

        public WindowSelectorForm()
        {
            InitializeComponent();
            // Visible forms of this application are listed first, then the main-window title of
            // every process; the Contains check keeps a title listed once even when several
            // windows share it.
            foreach (Form form in Application.OpenForms)
            {
                if (form.Visible && form.Text.Length > 0 && !CtrlList.Items.Contains(form.Text))
                    CtrlList.Items.Add(form.Text);
            }
            foreach (Process process in Process.GetProcesses())
            {
                // Reading MainWindowTitle can throw, for example for a process that has exited
                // meanwhile, so such a process is skipped rather than ending the whole list.
                try
                {
                    if (process.MainWindowTitle.Length > 0 && !CtrlList.Items.Contains(process.MainWindowTitle))
                        CtrlList.Items.Add(process.MainWindowTitle);
                }
                catch (Exception)
                {
                }
            }
        }

        private void InitializeComponent()
        {
            this.CtrlList = new ListBox();
            this.CtrlOK = new Button();
            this.CtrlCancel = new Button();
            this.SuspendLayout();

            this.CtrlList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.CtrlList.Location = new Point(12, 12);
            this.CtrlList.Size = new Size(400, 260);
            this.CtrlList.DoubleClick += new EventHandler(this.CtrlList_DoubleClick);

            this.CtrlOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CtrlOK.DialogResult = DialogResult.OK;
            this.CtrlOK.Location = new Point(256, 282);
            this.CtrlOK.Size = new Size(75, 28);
            this.CtrlOK.Text = "&OK";

            this.CtrlCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CtrlCancel.DialogResult = DialogResult.Cancel;
            this.CtrlCancel.Location = new Point(337, 282);
            this.CtrlCancel.Size = new Size(75, 28);
            this.CtrlCancel.Text = "&Cancel";

            this.AcceptButton = this.CtrlOK;
            this.CancelButton = this.CtrlCancel;
            this.ClientSize = new Size(424, 322);
            this.Controls.Add(this.CtrlList);
            this.Controls.Add(this.CtrlOK);
            this.Controls.Add(this.CtrlCancel);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Window";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A double-click with nothing selected leaves the dialog open; with a selection, setting
        /// DialogResult closes the modal form just as OK does.
        /// </summary>
        void CtrlList_DoubleClick(object sender, EventArgs e)
        {
            if (CtrlList.SelectedItem != null)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}

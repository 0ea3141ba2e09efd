/*
 * About box: program name and version, and to whom the copy is registered, or that it runs as
 * an evaluation copy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OP2001ScanWedge
{
    public class AboutBoxDlg : Form
    {
        private Label CtrlProduct;
        private Label CtrlVersion;
        private Label CtrlLicence;
        private Button CtrlOK;

        /// <summary>
        /// Fills the version line from the application settings. The licence line shows resource
        /// text 14 followed by khk.ProgramString1 only when MainProg.keder is 1, and resource text
        /// 9 for any other value.
        /// </summary>
        public AboutBoxDlg(EncryptedSettings khk)
        {
            InitializeComponent();
            CtrlVersion.Text = "Version " + Properties.Settings.Default.ProgramVersion;
            if (MainProg.keder == 1)
                CtrlLicence.Text = AppStrings.GetResText(14) + " " + khk.ProgramString1;
            else
                CtrlLicence.Text = AppStrings.GetResText(9);
        }

        /// <summary>
        /// Fixed dialog layout; the OK button is the accept button and closes the dialog with
        /// DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.CtrlProduct = new Label();
            this.CtrlVersion = new Label();
            this.CtrlLicence = new Label();
            this.CtrlOK = new Button();
            this.SuspendLayout();

            this.CtrlProduct.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.CtrlProduct.Location = new Point(12, 12);
            this.CtrlProduct.Size = new Size(400, 24);
            this.CtrlProduct.Text = "O2001 Scanner Software Wedge";

            this.CtrlVersion.Location = new Point(12, 44);
            this.CtrlVersion.Size = new Size(400, 20);

            this.CtrlLicence.Location = new Point(12, 70);
            this.CtrlLicence.Size = new Size(400, 40);

            this.CtrlOK.DialogResult = DialogResult.OK;
            this.CtrlOK.Location = new Point(337, 118);
            this.CtrlOK.Size = new Size(75, 28);
            this.CtrlOK.Text = "&OK";

            this.AcceptButton = this.CtrlOK;
            this.ClientSize = new Size(424, 158);
            this.Controls.Add(this.CtrlProduct);
            this.Controls.Add(this.CtrlVersion);
            this.Controls.Add(this.CtrlLicence);
            this.Controls.Add(this.CtrlOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About OPN2001SW";
            this.ResumeLayout(false);
        }
    }
}

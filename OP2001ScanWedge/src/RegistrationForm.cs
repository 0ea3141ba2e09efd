/*
 * Modal dialog whose OK and Cancel buttons close it through their DialogResult values, after which
 * the caller reads RegisteredToBox and RegistrationCodeBox. On load, the title and identification
 * line come from AppStrings.GetResText. Copy puts the same identification text (entry 100) on the
 * clipboard.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OP2001ScanWedge
{
    public class RegistrationForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        private Button CtrlRegisterButton;
        private Label label2;
        private Label label1;
        private Label LabX;
        private Button CtrlCancel;
        public TextBox RegistrationCodeBox;
        public TextBox RegisteredToBox;
        private Button CtrlCopy;

        public RegistrationForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CtrlRegisterButton = new Button();
            this.label2 = new Label();
            this.RegistrationCodeBox = new TextBox();
            this.RegisteredToBox = new TextBox();
            this.label1 = new Label();
            this.LabX = new Label();
            this.CtrlCancel = new Button();
            this.CtrlCopy = new Button();
            this.SuspendLayout();

            // CtrlRegisterButton
            this.CtrlRegisterButton.BackColor = Color.Transparent;
            this.CtrlRegisterButton.DialogResult = DialogResult.OK;
            this.CtrlRegisterButton.Location = new Point(204, 147);
            this.CtrlRegisterButton.Margin = new Padding(4);
            this.CtrlRegisterButton.Name = "CtrlRegisterButton";
            this.CtrlRegisterButton.Size = new Size(155, 42);
            this.CtrlRegisterButton.TabIndex = 20;
            this.CtrlRegisterButton.Text = "OK";
            this.CtrlRegisterButton.UseVisualStyleBackColor = false;
            this.CtrlRegisterButton.Click += new EventHandler(this.CtrlRegisterButton_Click);

            // label2
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(32, 117);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(123, 17);
            this.label2.TabIndex = 19;
            this.label2.Text = "Registration code:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;

            // RegistrationCodeBox
            this.RegistrationCodeBox.Location = new Point(164, 117);
            this.RegistrationCodeBox.Margin = new Padding(4);
            this.RegistrationCodeBox.Name = "RegistrationCodeBox";
            this.RegistrationCodeBox.Size = new Size(397, 22);
            this.RegistrationCodeBox.TabIndex = 18;

            // RegisteredToBox
            this.RegisteredToBox.Location = new Point(164, 85);
            this.RegisteredToBox.Margin = new Padding(4);
            this.RegisteredToBox.Name = "RegisteredToBox";
            this.RegisteredToBox.Size = new Size(397, 22);
            this.RegisteredToBox.TabIndex = 17;

            // label1
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(58, 87);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(97, 17);
            this.label1.TabIndex = 16;
            this.label1.Text = "Registered to:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;

            // LabX
            this.LabX.AutoSize = true;
            this.LabX.BackColor = Color.Transparent;
            this.LabX.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.LabX.ForeColor = Color.White;
            this.LabX.Location = new Point(27, 23);
            this.LabX.Margin = new Padding(4, 0, 4, 0);
            this.LabX.Name = "LabX";
            this.LabX.Size = new Size(259, 20);
            this.LabX.TabIndex = 21;
            this.LabX.Text = "_________________________";

            // CtrlCancel
            this.CtrlCancel.BackColor = Color.Transparent;
            this.CtrlCancel.DialogResult = DialogResult.Cancel;
            this.CtrlCancel.Location = new Point(367, 147);
            this.CtrlCancel.Margin = new Padding(4);
            this.CtrlCancel.Name = "CtrlCancel";
            this.CtrlCancel.Size = new Size(155, 42);
            this.CtrlCancel.TabIndex = 22;
            this.CtrlCancel.Text = "Cancel";
            this.CtrlCancel.UseVisualStyleBackColor = false;

            // CtrlCopy
            this.CtrlCopy.Location = new Point(486, 23);
            this.CtrlCopy.Name = "CtrlCopy";
            this.CtrlCopy.Size = new Size(75, 30);
            this.CtrlCopy.TabIndex = 23;
            this.CtrlCopy.Text = "Copy";
            this.CtrlCopy.UseVisualStyleBackColor = true;
            this.CtrlCopy.Click += new EventHandler(this.CtrlCopy_Click);

            // RegistrationForm
            this.AutoScaleDimensions = new SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.SteelBlue;
            this.ClientSize = new Size(611, 218);
            this.ControlBox = false;
            this.Controls.Add(this.CtrlCopy);
            this.Controls.Add(this.CtrlCancel);
            this.Controls.Add(this.LabX);
            this.Controls.Add(this.CtrlRegisterButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.RegistrationCodeBox);
            this.Controls.Add(this.RegisteredToBox);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "RegistrationForm";
            this.TopMost = true;
            this.Load += new EventHandler(this.RegistrationForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        void RegistrationForm_Load(object sender, EventArgs e)
        {
            this.Text = AppStrings.GetResText(9);

            // Replaces the designer's placeholder underscores with the resource label, a colon and
            // the identification text.
            LabX.Text = AppStrings.GetResText(99) + ": " + AppStrings.GetResText(100);
        }

        void CtrlRegisterButton_Click(object sender, EventArgs e)
        {
        }

        void CtrlCopy_Click(object sender, EventArgs e)
        {
            // Copies only entry 100, without the label prefix that LabX shows.
            Clipboard.SetText(AppStrings.GetResText(100));
        }
    }
}

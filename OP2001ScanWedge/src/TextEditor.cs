/*
 * Modal editor for a long text setting, such as a field format or a request template. OK writes
 * the text back into the property; Cancel leaves it as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PropertyGridPlusNS;

namespace OP2001ScanWedge
{
    public class TextEditor : Form
    {
        private CustomProperty _item;
        private Label CtrlCaption;
        public TextBox CtrlText;
        private Button CtrlOK;
        private Button CtrlCancel;

        /// <summary>
        /// Shows the property's current value, or an empty box when it is null. The property is
        /// left untouched until OK.
        /// </summary>
        public TextEditor(string caption, CustomProperty item)
        {
            _item = item;
            InitializeComponent();
            CtrlCaption.Text = caption;
            CtrlText.Text = item.Value == null ? "" : item.Value.ToString();
        }

        private void InitializeComponent()
        {
            this.CtrlCaption = new Label();
            this.CtrlText = new TextBox();
            this.CtrlOK = new Button();
            this.CtrlCancel = new Button();
            this.SuspendLayout();

            this.CtrlCaption.Location = new Point(12, 9);
            this.CtrlCaption.Size = new Size(560, 20);

            this.CtrlText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.CtrlText.Location = new Point(12, 32);
            this.CtrlText.Multiline = true;
            this.CtrlText.AcceptsReturn = true;
            this.CtrlText.ScrollBars = ScrollBars.Both;
            this.CtrlText.Size = new Size(560, 280);

            this.CtrlOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CtrlOK.DialogResult = DialogResult.OK;
            this.CtrlOK.Location = new Point(416, 322);
            this.CtrlOK.Size = new Size(75, 28);
            this.CtrlOK.Text = "&OK";
            this.CtrlOK.Click += new EventHandler(this.CtrlOK_Click);

            this.CtrlCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CtrlCancel.DialogResult = DialogResult.Cancel;
            this.CtrlCancel.Location = new Point(497, 322);
            this.CtrlCancel.Size = new Size(75, 28);
            this.CtrlCancel.Text = "&Cancel";

            this.AcceptButton = this.CtrlOK;
            this.CancelButton = this.CtrlCancel;
            this.ClientSize = new Size(584, 362);
            this.Controls.Add(this.CtrlCaption);
            this.Controls.Add(this.CtrlText);
            this.Controls.Add(this.CtrlOK);
            this.Controls.Add(this.CtrlCancel);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stores the raw text, line breaks included. Because the box accepts Return, pressing
        /// Enter adds a line instead of triggering OK.
        /// </summary>
        void CtrlOK_Click(object sender, EventArgs e)
        {
            _item.Value = CtrlText.Text;
        }
    }
}

using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using System.Security.Permissions;




using PropertyGridPlusNS;

namespace OP2001ScanWedge
{
	partial class ScanerConfigurator
	{
        private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label CtrlConfigName;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button HelpButtonEx;
		private System.Windows.Forms.Button CancelButtonX;
		public PropertyGridPlusNS.PropertyGridEx CtrlProperties;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Button CtrlLoadfromFile;
        private System.Windows.Forms.Button CtrlSavetoFile;
        private System.Windows.Forms.Button CtrlResetToFactoryDefaults;
        private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label ScanLabel;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		
		
		/// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanerConfigurator));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.CtrlSavetoFile = new System.Windows.Forms.Button();
			this.CtrlLoadfromFile = new System.Windows.Forms.Button();
			this.CtrlConfigName = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.HelpButtonEx = new System.Windows.Forms.Button();
			this.CancelButtonX = new System.Windows.Forms.Button();
			this.CtrlProperties = new PropertyGridPlusNS.PropertyGridEx();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.CtrlResetToFactoryDefaults = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.ScanLabel = new System.Windows.Forms.Label();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.BackColor = System.Drawing.Color.White;
			this.groupBox1.Controls.Add(this.CtrlSavetoFile);
			this.groupBox1.Controls.Add(this.CtrlLoadfromFile);
			this.groupBox1.Controls.Add(this.CtrlConfigName);
			this.groupBox1.Location = new System.Drawing.Point(-7, -10);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(679, 79);
			this.groupBox1.TabIndex = 19;
			this.groupBox1.TabStop = false;
			// 
			// CtrlSavetoFile
			// 
			this.CtrlSavetoFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.CtrlSavetoFile.Enabled = false;
			this.CtrlSavetoFile.Location = new System.Drawing.Point(517, 18);
			this.CtrlSavetoFile.Name = "CtrlSavetoFile";
			this.CtrlSavetoFile.Size = new System.Drawing.Size(142, 39);
			this.CtrlSavetoFile.TabIndex = 30;
			this.CtrlSavetoFile.Text = "Save Configuration\nTo File...";
			this.CtrlSavetoFile.Click += new System.EventHandler(this.CtrlSavetoFile_Click);
			// 
			// CtrlLoadfromFile
			// 
			this.CtrlLoadfromFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.CtrlLoadfromFile.Enabled = false;
			this.CtrlLoadfromFile.Location = new System.Drawing.Point(369, 18);
			this.CtrlLoadfromFile.Name = "CtrlLoadfromFile";
			this.CtrlLoadfromFile.Size = new System.Drawing.Size(142, 39);
			this.CtrlLoadfromFile.TabIndex = 29;
			this.CtrlLoadfromFile.Text = "Load Configuration\nFrom File ...";
			this.CtrlLoadfromFile.Click += new System.EventHandler(this.CtrlLoadfromFile_Click);
			// 
			// CtrlConfigName
			// 
			this.CtrlConfigName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CtrlConfigName.Location = new System.Drawing.Point(19, 23);
			this.CtrlConfigName.Name = "CtrlConfigName";
			this.CtrlConfigName.Size = new System.Drawing.Size(194, 29);
			this.CtrlConfigName.TabIndex = 0;
			this.CtrlConfigName.Text = "Scanner Configuration";
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.Enabled = false;
			this.okButton.Location = new System.Drawing.Point(251, 515);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(200, 34);
			this.okButton.TabIndex = 25;
			this.okButton.Text = "OK - Configure Scanner ...";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// HelpButtonEx
			// 
			this.HelpButtonEx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.HelpButtonEx.Location = new System.Drawing.Point(572, 515);
			this.HelpButtonEx.Name = "HelpButtonEx";
			this.HelpButtonEx.Size = new System.Drawing.Size(78, 34);
			this.HelpButtonEx.TabIndex = 26;
			this.HelpButtonEx.Text = "&Help";
			this.HelpButtonEx.Click += new System.EventHandler(this.HelpButtonEx_Click);
			// 
			// CancelButtonX
			// 
			this.CancelButtonX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelButtonX.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButtonX.Enabled = false;
			this.CancelButtonX.Location = new System.Drawing.Point(496, 515);
			this.CancelButtonX.Name = "CancelButtonX";
			this.CancelButtonX.Size = new System.Drawing.Size(70, 34);
			this.CancelButtonX.TabIndex = 27;
			this.CancelButtonX.Text = "&Cancel";
			this.CancelButtonX.Click += new System.EventHandler(this.CancelButtonX_Click);
			// 
			// CtrlProperties
			// 
			this.CtrlProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			            | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.CtrlProperties.CommandsLinkColor = System.Drawing.Color.SteelBlue;
			// 
			// 
			// 
			this.CtrlProperties.DocCommentDescription.AccessibleName = "";
            this.CtrlProperties.DocCommentDescription.AutoEllipsis = true;
            this.CtrlProperties.DocCommentDescription.Cursor = System.Windows.Forms.Cursors.Default;
			this.CtrlProperties.DocCommentDescription.Location = new System.Drawing.Point(3, 21);
			this.CtrlProperties.DocCommentDescription.Name = "";
			this.CtrlProperties.DocCommentDescription.Size = new System.Drawing.Size(633, 34);
			this.CtrlProperties.DocCommentDescription.TabIndex = 1;
			// 
			// 
			// 
			this.CtrlProperties.DocCommentImage = null;
			// 
			// 
			// 
			this.CtrlProperties.DocCommentTitle.Cursor = System.Windows.Forms.Cursors.Default;
			this.CtrlProperties.DocCommentTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.CtrlProperties.DocCommentTitle.Location = new System.Drawing.Point(3, 3);
			this.CtrlProperties.DocCommentTitle.Name = "";
			this.CtrlProperties.DocCommentTitle.Size = new System.Drawing.Size(633, 18);
			this.CtrlProperties.DocCommentTitle.TabIndex = 0;
            this.CtrlProperties.DocCommentTitle.UseMnemonic = false;
			this.CtrlProperties.DrawFlatToolbar = true;
			this.CtrlProperties.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CtrlProperties.Item.Add(((PropertyGridPlusNS.CustomProperty)(resources.GetObject("CtrlProperties.Item"))));
			this.CtrlProperties.ItemSet.Add(((PropertyGridPlusNS.CustomPropertyCollection)(resources.GetObject("CtrlProperties.ItemSet"))));
			this.CtrlProperties.ItemSet.Add(((PropertyGridPlusNS.CustomPropertyCollection)(resources.GetObject("CtrlProperties.ItemSet1"))));
			this.CtrlProperties.LineColor = System.Drawing.Color.SteelBlue;
			this.CtrlProperties.Location = new System.Drawing.Point(12, 105);
			this.CtrlProperties.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.CtrlProperties.Name = "CtrlProperties";
			this.CtrlProperties.PropertySort = System.Windows.Forms.PropertySort.NoSort;
			this.CtrlProperties.SelectedObject = resources.GetObject("CtrlProperties.SelectedObject");
			this.CtrlProperties.ShowCustomPropertiesSet = true;
			this.CtrlProperties.Size = new System.Drawing.Size(639, 403);
			this.CtrlProperties.TabIndex = 28;
			this.CtrlProperties.ToolbarVisible = false;
			// 
			// 
			// 
			this.CtrlProperties.ToolStrip.AccessibleName = "ToolBar";
			this.CtrlProperties.ToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.CtrlProperties.ToolStrip.AllowMerge = false;
			this.CtrlProperties.ToolStrip.AutoSize = false;
			this.CtrlProperties.ToolStrip.CanOverflow = false;
			this.CtrlProperties.ToolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.CtrlProperties.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.CtrlProperties.ToolStrip.Location = new System.Drawing.Point(0, 1);
			this.CtrlProperties.ToolStrip.Name = "";
			this.CtrlProperties.ToolStrip.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
			this.CtrlProperties.ToolStrip.Size = new System.Drawing.Size(431, 25);
			this.CtrlProperties.ToolStrip.TabIndex = 1;
			this.CtrlProperties.ToolStrip.TabStop = true;
			this.CtrlProperties.ToolStrip.Text = "PropertyGridToolBar";
			this.CtrlProperties.ToolStrip.Visible = false;
			// 
			// CtrlResetToFactoryDefaults
			// 
			this.CtrlResetToFactoryDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CtrlResetToFactoryDefaults.Enabled = false;
			this.CtrlResetToFactoryDefaults.Location = new System.Drawing.Point(12, 515);
			this.CtrlResetToFactoryDefaults.Name = "CtrlResetToFactoryDefaults";
			this.CtrlResetToFactoryDefaults.Size = new System.Drawing.Size(194, 34);
			this.CtrlResetToFactoryDefaults.TabIndex = 29;
			this.CtrlResetToFactoryDefaults.Text = "Reset To Factory Defaults ...";
			this.CtrlResetToFactoryDefaults.Click += new System.EventHandler(this.CtrlResetToFactoryDefaults_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
|System.Windows.Forms.AnchorStyles.Right);
            this.progressBar1.Location = new System.Drawing.Point(12, 74);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(638, 24);
			this.progressBar1.TabIndex = 31;
			this.progressBar1.Visible = false;
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// ScanLabel
			// 
			this.ScanLabel.AutoSize = true;
			this.ScanLabel.Location = new System.Drawing.Point(13, 74);
			this.ScanLabel.Name = "ScanLabel";
			this.ScanLabel.Size = new System.Drawing.Size(59, 13);
			this.ScanLabel.TabIndex = 32;
			this.ScanLabel.Text = "Loading ...";
			this.ScanLabel.Click += new System.EventHandler(this.label1_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xml";
			this.saveFileDialog1.FileName = "opn2001cfg.xml";
			this.saveFileDialog1.Filter = "OPN2001 XML configuration|*.xml|All Files|*.*";
			this.saveFileDialog1.Title = "Save OPN2001 configuration to file";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "xml";
			this.openFileDialog1.FileName = "opn2001cfg.xml";
			this.openFileDialog1.Filter = "OPN XML Configuration file|*.xml|All files|*.*";
			// 
			// ScanerConfigurator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(664, 555);
			this.Controls.Add(this.ScanLabel);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.CtrlResetToFactoryDefaults);
			this.Controls.Add(this.CtrlProperties);
			this.Controls.Add(this.CancelButtonX);
			this.Controls.Add(this.HelpButtonEx);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScanerConfigurator";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Configuration";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.ScanerConfigurator_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

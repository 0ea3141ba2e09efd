/*
 * Shows one group of configuration entries in an editable property grid, writes the edits back
 * into the caller's array, and can run each output route against sample scans. The caller builds
 * the form, calls loadConfiguration with the entries, then shows it. loadConfiguration turns each
 * entry into one grid item, picks an editor for it by entry type, and keeps the entry in the
 * item's Tag. OK calls saveCurrentConfiguration, which copies every grid value back into that
 * entry of config. The test handlers work on a copy of config, filled from the grid, and use the table of
 * ten sample scans that the Load event builds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PropertyGridPlusNS;
using System.Reflection;  // Pull in Reflection

namespace OP2001ScanWedge
{
    public class PropertyGridApplication : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblTitleConfiguration;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button HelpButtonEx;
        private System.Windows.Forms.Button CancelButtonX;
        public PropertyGridPlusNS.PropertyGridEx CtrlProperties;
        public System.Windows.Forms.Button CtrlTest;
        private System.Windows.Forms.Label CtrlConfigName;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;

        /// <summary>
        /// The array passed to loadConfiguration; saveCurrentConfiguration writes into it and the
        /// test handlers copy it, so loadConfiguration must run before either is used.
        /// </summary>
        private PropertyGridStavka[] config = null;
        private MainProg _mainProg = null;
        /// <summary>
        /// Sample scan table filled in PropertyGridDlg_Load and passed to every Log2 call in the
        /// test handlers.
        /// </summary>
        private DataTable dt = null;
        private string HelpTopicName = "";

        private System.ComponentModel.IContainer components = null;

        public PropertyGridApplication(MainProg mainProg, string pHelpTopicName)
        {
            InitializeComponent();
            _mainProg = mainProg;
            //Pull in our PropertyGridPlus properties which is a much better way to go.
            CtrlProperties.ShowCustomProperties = true;
            // Removes the item that InitializeComponent loads from resources, so the grid holds
            // only entries added by loadConfiguration.
            CtrlProperties.Item.Clear();   // Clear out 
            HelpTopicName = pHelpTopicName; 
         
        }

        void PropertyGridDlg_Load(object sender, EventArgs e)
        {
            // Each added row supplies seven values in the column order of the table returned here.
            // The ten rows share the same code and timestamps and differ only by row.
            dt = ScannerWorker.GetBarcodeDataTableEx();
            for (int i = 0; i < 10; i++ )
                dt.Rows.Add(new object[] { "123456789012", DateTime.Now, "TESTSYMBOL", "FFFFFFF", MainProg.SessionCounter, DateTime.Now, 10 });
        }

        /// <summary>
        /// Puts a space before each word or run of capitals, then trims the leading one. For
        /// example, "MailServerID" matches "Mail", "Server" and "ID" (by the all-capitals branch),
        /// giving "Mail Server ID". A single digit such as the one in "Port1" matches no branch and
        /// stays attached. A new Regex is built on every call.
        /// </summary>
        string FixKeyName(string HeaderText)
        {
            //spaces are added before capitalized words, and before any sequence of two or more non-letters.
            //"ColumnNumber123" becomes "Column Number 123"

            System.Text.RegularExpressions.Regex space = new System.Text.RegularExpressions.Regex(@"([A-Z][a-z]+|[A-Z]+[A-Z]|[A-Z]|[^A-Za-z]+[^A-Za-z])", System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
            return space.Replace(HeaderText, " $1").TrimStart();
        }        

        /// <summary>
        /// Rebuilds the grid from config, one item per non-null entry in array order. Every branch
        /// below adds exactly one item, so Count - 1 always refers to the item for the current
        /// entry.
        /// </summary>
        public void loadConfiguration(PropertyGridStavka[] config, string stringGroupName)
        {
            this.config = config;
            CtrlConfigName.Text = stringGroupName;
            CtrlProperties.Item.Clear();   // Clear out 

            foreach (PropertyGridStavka row in config)
            {
                if (row != null)
                {
                    #region Bool Property from CSV file
                    if (row.PropertyItemType == PropertyGridItemType.Boolean)
                    {
                        bool boolValue = false;
                        // Any text that bool.TryParse rejects, including an empty value, shows as
                        // false.
                        if (!bool.TryParse(row.valueData, out boolValue))
                           boolValue = false;
                        CtrlProperties.Item.Add(FixKeyName(row.key), boolValue , row.readOnlyFlag, stringGroupName, row.Description, true);
                    }
                    #endregion
                    #region Integer Property from CSV File
                    else
                        if (row.PropertyItemType == PropertyGridItemType.IntItem)
                    {
                        int  intValue = 0;
                        // Unparsable text such as "12a" shows as 0 rather than failing the load.
                        if (!int.TryParse(row.valueData, out intValue))
                           intValue = 0;
                        CtrlProperties.Item.Add(FixKeyName(row.key), intValue, row.readOnlyFlag, stringGroupName, row.Description, true);
                    }
                    #endregion

                    #region Enumeration Property from CSV File
                    else
                        if (row.PropertyItemType == PropertyGridItemType.ComboBox || row.PropertyItemType == PropertyGridItemType.WindowFinderComboLiveOptions)
                        {
                            CtrlProperties.Item.Add(FixKeyName(row.key), row.valueData, row.readOnlyFlag, stringGroupName, row.Description, true);
                            // Choices come from DropDownMemberValues split on '|', so
                            // "COM1|COM2|COM3" gives three options. The current valueData stays as
                            // the shown value even if it is not one of them.
                            CtrlProperties.Item[(CtrlProperties.Item.Count - 1)].Choices = new CustomChoices(row.DropDownMemberValues.Split('|'), true);
                        }
                    #endregion
                    else
                        CtrlProperties.Item.Add(FixKeyName(row.key), row.valueData, row.readOnlyFlag, stringGroupName, row.Description, true);

                    #region Password Item
                    // These checks sit outside the else chain, so password, folder, text-editor
                    // and window-finder entries are first added as plain strings by the final
                    // else, then changed here.
                    if (row.PropertyItemType == PropertyGridItemType.PasswordItem)
                        CtrlProperties.Item[(CtrlProperties.Item.Count - 1)].IsPassword = true;
                    #endregion
                    #region Custom Directory Item
                    if (row.PropertyItemType == PropertyGridItemType.DirSelector)
                        CtrlProperties.Item[(CtrlProperties.Item.Count - 1)].OnClick += new PropertyGridPlusNS.UICustomEventEditor.OnClick(DirectorySelector_OnClick);
                    #endregion
                    #region TextEditor Dialog
                    if (row.PropertyItemType == PropertyGridItemType.TextEditorDialog)
                        CtrlProperties.Item[(CtrlProperties.Item.Count - 1)].OnClick += new PropertyGridPlusNS.UICustomEventEditor.OnClick(InvokeTextEditor_OnClick);

                    #endregion
                    #region Custom Event 
                    if (row.PropertyItemType == PropertyGridItemType.WindowFinder)
                        CtrlProperties.Item[(CtrlProperties.Item.Count - 1)].OnClick += new PropertyGridPlusNS.UICustomEventEditor.OnClick(InvokeWindowFinder_OnClick);
                    #endregion

                    // saveCurrentConfiguration reads the entry back from this Tag.
                    CtrlProperties.Item[(CtrlProperties.Item.Count - 1)].Tag = row; // Associate this row of configuration with the item in the Grid

                }
            }
                CtrlProperties.Refresh();  // Refresh our item from the screen 
        }

        /// <summary>
        /// Each grid item is written back to the config slot of the entry in its Tag, so null
        /// entries that the load skipped stay where they are. Values are stored as text, so a bool
        /// becomes "True" or "False", an int such as 5 becomes "5", both of which parse again on
        /// the next load, and a null value becomes "". If an item throws, the items before it stay
        /// written, and the message box is the only sign of the failure.
        /// </summary>
        public void saveCurrentConfiguration()
        {
            try
            {
                for (int i = 0; i < CtrlProperties.Item.Count; i++)
                {
                    PropertyGridStavka entry = (PropertyGridStavka)CtrlProperties.Item[i].Tag;
                    entry.valueData = Convert.ToString(CtrlProperties.Item[i].Value);
                    config[Array.IndexOf(config, entry)] = entry;
                }
    
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error encountered!\nUnable to read properties!\n" + ex.Message);
            }

        }

        private void MoveSplitter(PropertyGrid propertyGrid, int x)
        {
            object view = typeof(PropertyGrid)
                .InvokeMember("gridView", BindingFlags.GetField | BindingFlags.NonPublic
                 | BindingFlags.Instance, null, propertyGrid, null);
            view.GetType().InvokeMember("MoveSplitterTo",
                BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Instance,
                null, view, new object[] { x + 20 });  // factor in the space between columns
        }

        /// <summary>
        /// Does nothing when no MainProg was passed to the constructor.
        /// </summary>
        private void HelpButtonEx_Click(object sender, EventArgs e)
        {
            if (_mainProg != null)
              _mainProg.ShowHelp(this, HelpNavigator.Topic, HelpTopicName);
               
        }

        /// <summary>
        /// The button's DialogResult is OK, so the form closes after this save. Cancel has no
        /// handler, so grid edits are dropped when it is used.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            saveCurrentConfiguration();
        }


        /// <summary>
        /// Returns the chosen folder path, or the property's current value when the folder dialog
        /// is cancelled.
        /// </summary>
        private object DirectorySelector_OnClick(object sender, System.EventArgs e)
        {
            CustomProperty cnp = (CustomProperty)((CustomProperty.CustomPropertyDescriptor)(sender)).CustomProperty;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                return folderBrowserDialog.SelectedPath;

            return cnp.Value;
        }

        /// <summary>
        /// Writes the selected window entry straight into the property before returning it. On
        /// cancel the value is returned unchanged.
        /// </summary>
        private object InvokeWindowFinder_OnClick(object sender, System.EventArgs e)
        {
            CustomProperty cnp = (CustomProperty)((CustomProperty.CustomPropertyDescriptor)(sender)).CustomProperty;
            WindowSelectorForm a = new WindowSelectorForm();
            if (a.ShowDialog() == DialogResult.OK)
            {
                cnp.Value = a.CtrlList.SelectedItem.ToString();    // Returns the selected item
            }
            a.Dispose();

            return cnp.Value;

        }

        /// <summary>
        /// The TextEditor receives the property itself, and whatever value it holds after the modal
        /// dialog closes is returned.
        /// </summary>
        private object InvokeTextEditor_OnClick(object sender, System.EventArgs e)
        {
            CustomProperty cnp = (CustomProperty)((CustomProperty.CustomPropertyDescriptor)(sender)).CustomProperty;
            TextEditor a = new TextEditor("Enter value for" + cnp.Name, cnp);

            a.Text = "Edit " + cnp.Name;
            a.ShowDialog();
            a.Dispose();
            return cnp.Value;
        }

        private object CustomEventItem_OnClick(object sender, System.EventArgs e)
        {
            CustomProperty cnp = (CustomProperty)((CustomProperty.CustomPropertyDescriptor)(sender)).CustomProperty;
            return null;
        }



        #region Test buttons
        /// <summary>
        /// Every test handler follows the same steps. It creates a new DataLoggerClass, makes a
        /// copy of config with GetCopy, fills the copy by index from the current grid values,
        /// switches on entry 0, and sends the sample table dt. The saved config is never changed by
        /// a test.
        /// </summary>
        public void TestNow_EmailClick(object sender, EventArgs e)
        {
            DataLoggerClass _dl = new DataLoggerClass(_mainProg, null); // Use a fresh instance of our logger so it's not already instantiated

            PropertyGridStavka[] sconfig = MainProg.pconf.GetCopy(config);  // get a new copy of our configurationl

            try
            {
                for (int i = 0; i < CtrlProperties.Item.Count; i++)
                {
                    sconfig[i].valueData = CtrlProperties.Item[i].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // After this message the test still runs, using whatever grid values were copied
                // before the failure.
                MessageBox.Show("Error encountered!\nUnable to read properties!\n" + ex.Message);
            }

            sconfig[0].valueData = "true";  // Enable that function. 

            // A success message appears only on a true result; a false result shows nothing here.
            if (_dl.Log2Email(sconfig, dt))
                MessageBox.Show("Send to email: Success!");
        }

        /// <summary>
        /// Tests the file route the same way as the e-mail test, with the copied settings and
        /// sample table.
        /// </summary>
        public void TestNow_FileClick(object sender, EventArgs e)
        {
            DataLoggerClass _dl = new DataLoggerClass(_mainProg, null); // Use a fresh instance of our logger so it's not already instantiated

            PropertyGridStavka[] sconfig = MainProg.pconf.GetCopy(config);  // get a new copy of our configurationl

            try
            {
                for (int i = 0; i < CtrlProperties.Item.Count; i++)
                {
                            sconfig[i].valueData = CtrlProperties.Item[i].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error encountered!\nUnable to read properties!\n" + ex.Message);
            }

            sconfig[0].valueData = "true";  // Enable that function. 

            // Only a true result from Log2File is reported.
            if (_dl.Log2File(sconfig, dt))
                MessageBox.Show("Save barcodes to file: Success!");
               
        }


        /// <summary>
        /// Tests the ODBC route through Log2ODBC with the copied, switched-on settings.
        /// </summary>
        public void TestNow_ODBCClick(object sender, EventArgs e)
        {
            DataLoggerClass _dl = new DataLoggerClass(_mainProg, null); // Use a fresh instance of our logger so it's not already instantiated

            PropertyGridStavka[] sconfig = MainProg.pconf.GetCopy(config);  // get a new copy of our configurationl

            try
            {
                for (int i = 0; i < CtrlProperties.Item.Count; i++)
                {

                    sconfig[i].valueData = CtrlProperties.Item[i].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error encountered!\nUnable to read properties!\n" + ex.Message);
            }

            sconfig[0].valueData = "true";  // Enable that function. 

            if (_dl.Log2ODBC(sconfig, dt))
                MessageBox.Show("Save barcodes to database(ODBC): Success!");
        }

        /// <summary>
        /// Tests the web-service route through Log2web with the same copied settings and sample
        /// rows.
        /// </summary>
        public void TestNow_WebClick(object sender, EventArgs e)
        {
            DataLoggerClass _dl = new DataLoggerClass(_mainProg, null); // Use a fresh instance of our logger so it's not already instantiated

            PropertyGridStavka[] sconfig = MainProg.pconf.GetCopy(config);  // get a new copy of our configurationl

            try
            {
                for (int i = 0; i < CtrlProperties.Item.Count; i++)
                {

                    sconfig[i].valueData = CtrlProperties.Item[i].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error encountered!\nUnable to read properties!\n" + ex.Message);
            }


        sconfig[0].valueData = "true";  // Enable that function. 

            if (_dl.Log2web(sconfig, dt))
                MessageBox.Show("Send barcodes to WEB Service: Success!");

        }

        /// <summary>
        /// Tests the FTP route through Log2FTP, following the same copy-fill-enable steps.
        /// </summary>
        public void TestNow_FTPClick(object sender, EventArgs e)
        {
            DataLoggerClass _dl = new DataLoggerClass(_mainProg, null); // Use a fresh instance of our logger so it's not already instantiated

            PropertyGridStavka[] sconfig = MainProg.pconf.GetCopy(config);  // get a new copy of our configurationl

            try
            {
                for (int i = 0; i < CtrlProperties.Item.Count; i++)
                {
                    sconfig[i].valueData = CtrlProperties.Item[i].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error encountered!\nUnable to read properties!\n" + ex.Message);
            }


            sconfig[0].valueData = "true";  // Enable that function. 

            if (_dl.Log2FTP(sconfig, dt))
                MessageBox.Show("Save barcodes to FTP Server: Success!");

        }




        #endregion

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out the form and hooks the Load event to PropertyGridDlg_Load, which builds the
        /// sample table. OK and Cancel carry DialogResult values, so either one closes the form
        /// when it is shown with ShowDialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyGridApplication));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.CtrlConfigName = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblTitleConfiguration = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.HelpButtonEx = new System.Windows.Forms.Button();
            this.CancelButtonX = new System.Windows.Forms.Button();
            this.CtrlProperties = new PropertyGridPlusNS.PropertyGridEx();
            this.CtrlTest = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.CtrlConfigName);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.lblTitleConfiguration);
            this.groupBox1.Location = new System.Drawing.Point(-7, -10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(556, 79);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            // 
            // CtrlConfigName
            // 
            this.CtrlConfigName.AutoSize = true;
            this.CtrlConfigName.Location = new System.Drawing.Point(20, 48);
            this.CtrlConfigName.Name = "CtrlConfigName";
            this.CtrlConfigName.Size = new System.Drawing.Size(73, 13);
            this.CtrlConfigName.TabIndex = 2;
            this.CtrlConfigName.Text = "___________";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = global::OP2001ScanWedge.Properties.Resources.ConfigImage;
            this.pictureBox1.Location = new System.Drawing.Point(466, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(70, 60);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // lblTitleConfiguration
            // 
            this.lblTitleConfiguration.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleConfiguration.Location = new System.Drawing.Point(19, 19);
            this.lblTitleConfiguration.Name = "lblTitleConfiguration";
            this.lblTitleConfiguration.Size = new System.Drawing.Size(272, 29);
            this.lblTitleConfiguration.TabIndex = 0;
            this.lblTitleConfiguration.Text = "Application Settings";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(233, 515);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 34);
            this.okButton.TabIndex = 25;
            this.okButton.Text = "&OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // HelpButtonEx
            // 
            this.HelpButtonEx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.HelpButtonEx.Location = new System.Drawing.Point(152, 515);
            this.HelpButtonEx.Name = "HelpButtonEx";
            this.HelpButtonEx.Size = new System.Drawing.Size(75, 34);
            this.HelpButtonEx.TabIndex = 26;
            this.HelpButtonEx.Text = "&Help";
            this.HelpButtonEx.Click += new System.EventHandler(this.HelpButtonEx_Click);
            // 
            // CancelButtonX
            // 
            this.CancelButtonX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButtonX.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButtonX.Location = new System.Drawing.Point(314, 515);
            this.CancelButtonX.Name = "CancelButtonX";
            this.CancelButtonX.Size = new System.Drawing.Size(75, 34);
            this.CancelButtonX.TabIndex = 27;
            this.CancelButtonX.Text = "&Cancel";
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
            this.CtrlProperties.DocCommentDescription.Size = new System.Drawing.Size(510, 34);
            this.CtrlProperties.DocCommentDescription.TabIndex = 1;
            this.CtrlProperties.DocCommentImage = null;
            // 
            // 
            // 
            this.CtrlProperties.DocCommentTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.CtrlProperties.DocCommentTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.CtrlProperties.DocCommentTitle.Location = new System.Drawing.Point(3, 3);
            this.CtrlProperties.DocCommentTitle.Name = "";
            this.CtrlProperties.DocCommentTitle.Size = new System.Drawing.Size(510, 18);
            this.CtrlProperties.DocCommentTitle.TabIndex = 0;
            this.CtrlProperties.DocCommentTitle.UseMnemonic = false;
            this.CtrlProperties.DrawFlatToolbar = true;
            this.CtrlProperties.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CtrlProperties.Item.Add(((PropertyGridPlusNS.CustomProperty)(resources.GetObject("CtrlProperties.Item"))));
            this.CtrlProperties.ItemSet.Add(((PropertyGridPlusNS.CustomPropertyCollection)(resources.GetObject("CtrlProperties.ItemSet"))));
            this.CtrlProperties.ItemSet.Add(((PropertyGridPlusNS.CustomPropertyCollection)(resources.GetObject("CtrlProperties.ItemSet1"))));
            this.CtrlProperties.LineColor = System.Drawing.Color.SteelBlue;
            this.CtrlProperties.Location = new System.Drawing.Point(12, 75);
            this.CtrlProperties.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CtrlProperties.Name = "CtrlProperties";
            this.CtrlProperties.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.CtrlProperties.SelectedObject = ((object)(resources.GetObject("CtrlProperties.SelectedObject")));
            this.CtrlProperties.ShowCustomPropertiesSet = true;
            this.CtrlProperties.Size = new System.Drawing.Size(516, 433);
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
            // CtrlTest
            // 
            this.CtrlTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CtrlTest.Location = new System.Drawing.Point(12, 515);
            this.CtrlTest.Name = "CtrlTest";
            this.CtrlTest.Size = new System.Drawing.Size(93, 34);
            this.CtrlTest.TabIndex = 29;
            this.CtrlTest.Text = "Test Now...";
            // 
            // PropertyGridApplication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 555);
            this.Controls.Add(this.CtrlTest);
            this.Controls.Add(this.CtrlProperties);
            this.Controls.Add(this.CancelButtonX);
            this.Controls.Add(this.HelpButtonEx);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PropertyGridApplication";
            this.Text = "Configuration";
            this.Load += new System.EventHandler(this.PropertyGridDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }

}

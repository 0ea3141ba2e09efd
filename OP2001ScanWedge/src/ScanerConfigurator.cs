/*
 * A Windows Forms dialog that shows a scanner's parameter list in a property grid, lets the user
 * edit it, and sends it to the scanner or writes it to an XML file. loadConfiguration wakes the
 * scanner, stores the parameter array and arms the timer. On the first tick, loadConfigurationEx
 * reads every parameter from the scanner and builds one grid item per non-null entry, tagging each
 * item with its PropertyStavka. SaveCurrentConfiguration turns the edited grid values back into
 * integer CurrentValue settings. Loading from a file or resetting to factory defaults disables the
 * action buttons and rebuilds the grid, which turns them back on when it finishes.
 */
using System;
using System.ComponentModel;
using System.Reflection;

using System.Windows.Forms;
using System.Security.Permissions;




using PropertyGridPlusNS;

namespace OP2001ScanWedge
{
    /// <summary>
    /// Description of ScanerConfigurator.
    /// </summary>
    public partial class ScanerConfigurator : System.Windows.Forms.Form
    {
        /// <summary>
        /// Configuration object that is serialized on a file save; loading from a file replaces it.
        /// </summary>
        private OPN2001Config OPN2001ConfigClass;
        public ScanerConfigurator( MainProg mainProg) 
		{
			InitializeComponent();
			_mainProg = mainProg;
			CtrlProperties.ShowCustomProperties = true;
			// Removes the sample items the designer puts into the grid from resources, so only
			// items built by loadConfigurationEx are shown.
			CtrlProperties.Item.Clear();
		}

        /// <summary>
        /// Trims leading and trailing whitespace from a parameter key to form the grid label, e.g.
        /// " Beep " becomes "Beep".
        /// </summary>
        private string FixKeyName( string HeaderText)
        {
            return (HeaderText.Trim());
        }


		#region load configuration from Scanner 
		/// <summary>
		/// Shown as the form header and used as the category of every grid item.
		/// </summary>
		private string stringGroupName = "";
		
		
		/// <summary>
		/// Parameter definitions the grid is built from; loadConfiguration or a file load must set
		/// this before loadConfigurationEx iterates it.
		/// </summary>
		private PropertyStavka[] config =null;
		
		
		private MainProg _mainProg = null;
		/// <summary>
		/// Returns false, without arming the timer, if the scanner cannot be woken; otherwise the
		/// grid is filled later by the first timer tick.
		/// </summary>
		public bool loadConfiguration(OPN2001Config pconfig, string pstringGroupName)
		{
			//wake scanner, timer will kick off readin config. 
			if (!_mainProg.scan.WakeAndGetScanerID())
			{
				MessageBox.Show("Error reading scanner configuration!", "Error", MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			// A Windows Forms timer ticks on the UI thread, so it cannot fire before this method
			// has returned and config has been set.
			timer1.Enabled = true;
			config = pconfig.CurrentConfiguration;
			
			OPN2001ConfigClass = pconfig;
			
			stringGroupName = pstringGroupName;
			CtrlConfigName.Text = stringGroupName;
			ScanLabel.Visible = false;
			progressBar1.Visible = true;
			progressBar1.Enabled = true;
			try
			{
				progressBar1.Minimum = 0;
				progressBar1.Value =0;
				progressBar1.Step = 3;
				// loadConfigurationEx adds 1 per non-null entry, so 10 entries give a maximum of
				// 11. Any exception in this block, for example from a null config, is swallowed
				// and the method still returns true.
				progressBar1.Maximum = config.Length+1;
			}
			catch (Exception /*e2*/){}
				
			return true;

		}

		/// <summary>
		/// LoadFromScanner true reads each current value from the scanner with GetParam; false uses
		/// the stored CurrentValue (file load). Each item is added with valueDataInt as its
		/// default, then Value is overwritten with the current value.
		/// </summary>
		public void loadConfigurationEx(bool LoadFromScanner)
		{
			int IntegerTypeValue = 0;
            CtrlProperties.Item.Clear();
            foreach (PropertyStavka stavka in config)
            {
                if (null != stavka)
                {
                    if (LoadFromScanner)
                    {
                        IntegerTypeValue = _mainProg.scan.GetParam(stavka.ParamNumber, stavka.key);
                    }
                    else
                    {
                        IntegerTypeValue = stavka.CurrentValue;
                    }

                    try
                    {
                        progressBar1.Increment(1);
                    }
                    catch (Exception /*e3*/){}

                    if (stavka.PropertyItemType == PropItemType.Boolean)
                    {
                        bool defaultValue = false;
                        bool currentValue = false;

                        // Any positive integer counts as true; zero or a negative value counts as
                        // false.
                        if (stavka.valueDataInt > 0)
                        {
                            defaultValue = true;
                        }

                        if (IntegerTypeValue > 0)
                        {
                            currentValue = true;
                        }

                        CtrlProperties.Item.Add(FixKeyName(stavka.key), defaultValue, stavka.readOnlyFlag, stringGroupName, stavka.Description, true);
                        CtrlProperties.Item[CtrlProperties.Item.Count - 1].Value = currentValue;
                    }
                    else if (stavka.PropertyItemType == PropItemType.EnabledDisabled)
                    {
                        string[] choices = "Disabled|Enabled".Split('|');
                        // Both valueDataInt and the current value index a two-entry array, so only
                        // 0 ("Disabled") and 1 ("Enabled") work; any other value throws here.
                        CtrlProperties.Item.Add(FixKeyName(stavka.key), choices[stavka.valueDataInt], stavka.readOnlyFlag, stringGroupName, stavka.Description, true);
                        
                        CtrlProperties.Item[CtrlProperties.Item.Count - 1].Choices = new CustomChoices(choices);
                        CtrlProperties.Item[CtrlProperties.Item.Count - 1].Value = choices[IntegerTypeValue];
                        

                    }
                    else if (stavka.PropertyItemType == PropItemType.IntItem || stavka.PropertyItemType == PropItemType.NumericRange)
                    {
                        CtrlProperties.Item.Add(FixKeyName(stavka.key), stavka.valueDataInt, stavka.readOnlyFlag, stringGroupName, stavka.Description, true);
                        CtrlProperties.Item[CtrlProperties.Item.Count - 1].Value = IntegerTypeValue;
                        
                        
                    }
                    else if (stavka.PropertyItemType == PropItemType.ComboBox || stavka.PropertyItemType == PropItemType.ComboBox_1 || stavka.PropertyItemType == PropItemType.WindowFinderComboLiveOptions)
                    {
                        //ComboMemberlist item selection (this type of item starts at stavka.valueDataInt)
                        // notation works in 2 ways 
                        // ComboBox.... values start at  0 
                        // ComboBox_1... values start at 1
                        string[] choices = stavka.DropDownMemberValues.Split('|');
                        // The default is indexed by valueDataInt for both combo kinds, but the
                        // current value is shifted for ComboBox_1. With "Low|Mid|High" and a value
                        // of 2, ComboBox_1 shows "Mid" while ComboBox shows "High".
                        CtrlProperties.Item.Add(FixKeyName(stavka.key), choices[stavka.valueDataInt], stavka.readOnlyFlag, stringGroupName, stavka.Description, true);
                        
                        CtrlProperties.Item[CtrlProperties.Item.Count - 1].Choices = new CustomChoices(choices);
                        if (stavka.PropertyItemType == PropItemType.ComboBox_1)
                        {
                            CtrlProperties.Item[CtrlProperties.Item.Count - 1].Value = choices[IntegerTypeValue - 1];
                        }
                        else
                        {
                            CtrlProperties.Item[CtrlProperties.Item.Count - 1].Value = choices[IntegerTypeValue];
                        }
                    }
                    else
                    {
                        // Other types show StringValue; no value is read from the scanner for
                        // them.
                        CtrlProperties.Item.Add(FixKeyName(stavka.key), stavka.StringValue, stavka.readOnlyFlag, stringGroupName, stavka.Description, true);
                    }
                    // SaveCurrentConfiguration casts Tag back to PropertyStavka, so every item
                    // must carry its definition.
                    CtrlProperties.Item[CtrlProperties.Item.Count - 1].Tag = stavka;
                }
            }
            

			CtrlProperties.Refresh();
			progressBar1.Visible = false;
			ScanLabel.Text = "ScannerID: "+_mainProg.scan.GetScannerID;
			ScanLabel.Visible = true;
			// The designer leaves these disabled, so nothing can be saved or sent until the grid
			// is filled.
			CtrlLoadfromFile.Enabled = true;
			CtrlSavetoFile.Enabled = true;
			CtrlResetToFactoryDefaults.Enabled = true;
			CancelButtonX.Enabled =true;
			okButton.Enabled = true;
		}
		
		/// <summary>
		/// Works in two passes: the first validates numeric items and returns before anything is
		/// written if one is bad; the second converts each value and, when not saving to a file,
		/// sends it.
		/// </summary>
		public void SaveCurrentConfiguration(bool saveToFile,string fileName)
		{
			bool anyError = false;
			int inputIntegerValue = 0;

			try
			{
				// check and validate fileds in first loop
				for(int idx=0; idx < CtrlProperties.Item.Count; idx++)
				{
					PropertyStavka stavka = (PropertyStavka)CtrlProperties.Item[idx].Tag;
					// The parsed number stays in inputIntegerValue, and the range check below uses
					// it, since NumericRange items pass both tests. With LowRange 0, HiRange 99
					// and an entry of 120, the range message appears and nothing is written.
					if(stavka.PropertyItemType ==  PropItemType.NumericRange || stavka.PropertyItemType ==  PropItemType.IntItem)
					{
						//Test if filed contains interger value
						if(!int.TryParse(CtrlProperties.Item[idx].Value.ToString(),out inputIntegerValue))
						{
							MessageBox.Show("Expected numeric value, entered value: "+CtrlProperties.Item[idx].Value.ToString()+"\nItem <"+stavka.key+"> Default value: "+stavka.valueDataInt,"error",MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
					}
					if(stavka.PropertyItemType ==  PropItemType.NumericRange)
					{
						//Test if filed is in range
						if(!(inputIntegerValue >=stavka.LowRange && inputIntegerValue <= stavka.HiRange))
						{
							MessageBox.Show("Expected numeric value in range ("+stavka.LowRange+" to "+stavka.HiRange+") - Entered value: "+CtrlProperties.Item[idx].Value.ToString()+"\nItem <"+stavka.key+"> Default value: "+stavka.valueDataInt, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
						
					}
						
					
				}
				
				
				ScanLabel.Text = "Preparing parameter list ...";
				
				//transmit current configuration to scanner
				for(int idx=0; idx < CtrlProperties.Item.Count; idx++)
				{
					PropertyStavka stavka = (PropertyStavka)CtrlProperties.Item[idx].Tag;
					ScanLabel.Text = "Configuring property: "+stavka.key;
					object val=CtrlProperties.Item[idx].Value;
					// The match is a case-insensitive prefix test on "false"; every other text,
					// "True" included, stores 1.
					if(stavka.PropertyItemType ==  PropItemType.Boolean)
					{
						//stavka.valueDataInt == 0 nebo 1, 
						if(val.ToString().ToLower().StartsWith("false"))
						{ 
							stavka.CurrentValue = 0;  
						}
						else 
						{
							stavka.CurrentValue = 1; 
						}
					}
				
					else if(stavka.PropertyItemType ==  PropItemType.EnabledDisabled)
					{
						//stavka.valueDataInt == 0 nebo 1,
						if(val.ToString().ToLower().StartsWith("disabled"))
						{ 
							stavka.CurrentValue = 0;  
						}
						else 
						{
							stavka.CurrentValue = 1; 
						}
					}
				
					else if(stavka.PropertyItemType ==  PropItemType.ComboBox || stavka.PropertyItemType ==  PropItemType.ComboBox_1 || stavka.PropertyItemType ==  PropItemType.WindowFinderComboLiveOptions)
					{
						string[] choices = stavka.DropDownMemberValues.Split('|');
						//if ComboBox_1 then first combo item == 1, otherwise vlaue starts at 0
						for(int i1=0; i1 < choices.Length;i1++)
						{
							if(val.ToString().Equals(choices[i1]))
							{
								if(stavka.PropertyItemType !=  PropItemType.ComboBox_1)
									stavka.CurrentValue = i1;
								else
									stavka.CurrentValue = i1+1;
								break;
							}
						}
					}
					else if(stavka.PropertyItemType ==  PropItemType.NumericRange || stavka.PropertyItemType ==  PropItemType.IntItem)
					{
						//stavka.valueDataInt integerValue 
						if(!int.TryParse(val.ToString(),out inputIntegerValue))
						{
							MessageBox.Show("Expected numeric value, entered value: "+CtrlProperties.Item[idx].Value.ToString()+"\nItem <"+stavka.key+"> Default value: "+stavka.valueDataInt,"error",MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
						stavka.CurrentValue = inputIntegerValue;
					}
					else
					{
						// Processing continues after this message, and the unchanged CurrentValue
						// is still sent.
						MessageBox.Show("Unknown property type: "+stavka.PropertyItemType.ToString());
					}
					

					config[Array.IndexOf(config, stavka)] = stavka;
					// Each property goes to the scanner right after it is converted; the first
					// failure stops the loop, and properties already sent stay set.
					if(false == saveToFile)
					{
						anyError = !_mainProg.scan.SetProperty(stavka.ParamNumber, stavka.CurrentValue);
						if(anyError)
						{
							ScanLabel.Text = "Error while configuring property: "+stavka.key;
							break;
						}
					}
					
				}
			}
			catch(Exception e1)
			{
				// Setting anyError here means neither the success message nor the file write
				// happens.
				MessageBox.Show("Error encountered!\nUnable to configure scanner!\n"+e1.Message);
				anyError = true;
			}
			ScanLabel.Text = "Param list complete.";
			if(false == saveToFile && false == anyError)
			{
				// Logs through dodaj, shows a note, then closes the dialog; file saves leave it
				// open.
				_mainProg.dodaj("Configuration transmited to scanner."); 
				_mainProg.dodaj("Opertion completed successfully!");
				MessageBox.Show("Configuration transmited to scanner.\nOpertion completed successfully!", "Note", MessageBoxButtons.OK, MessageBoxIcon.None);
				okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
				Close();
			}
			else if(saveToFile && false == anyError)
			{
				// Writes OPN2001ConfigClass, whose CurrentConfiguration array config was taken
				// from.
				OPN2001Config.Serialize(fileName, OPN2001ConfigClass);
			}
			
		}
		#endregion
		
		/// <summary>
		/// Uses reflection to read PropertyGrid's non-public gridView field and to call its
		/// non-public MoveSplitterTo with x+20. This relies on those private member names existing.
		/// </summary>
		private void MoveSplitter(PropertyGrid propertyGrid, int x)
        {
            object gridView = typeof(PropertyGrid).InvokeMember(
                                "gridView",
                                BindingFlags.NonPublic |
                                    BindingFlags.Instance |
                                    BindingFlags.GetField,
                                null,
                                propertyGrid,
                                null
                            );

            gridView.GetType().InvokeMember(
                          "MoveSplitterTo",
                            BindingFlags.NonPublic |
                                BindingFlags.Instance |
                                BindingFlags.InvokeMethod,
                            null,
                            gridView,
                                new object[] { x + 20 }
                            );
        }

        //event handler funcitons 
        //click on help
        private void HelpButtonEx_Click(object sender, EventArgs e)
        {

        }
        //click ok
		private void okButton_Click(object sender, EventArgs e)
        {
			// The file name argument is not used when saveToFile is false.
			SaveCurrentConfiguration(false, "Configure scanner"); 
        }

        //event handler functions are working, they are ussed to make an action on click 
        #region custom Item handlers 
        private object DirectorySelector_OnClick(object sender,EventArgs e)
        {
            CustomProperty item = (CustomProperty)((CustomProperty.CustomPropertyDescriptor)sender).CustomProperty;

            // Cancelling returns the item's existing value, leaving it unchanged.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // set returned value
                return folderBrowserDialog.SelectedPath;
            }
            else
            {
                return item.Value;
            }
        }
		
        private object InvokeWindowFinder_OnClick(object sender, EventArgs e)
        {
            CustomProperty item = (CustomProperty)((CustomProperty.CustomPropertyDescriptor)sender).CustomProperty;
            WindowSelectorForm wf = new WindowSelectorForm();
            if (wf.ShowDialog() == DialogResult.OK)
            {
                // The value is set only when the window selector returns OK; the form is disposed
                // in either case.
                item.Value = wf.CtrlList.SelectedItem.ToString();
            }
            wf.Dispose();

            return item.Value;
        }
		
        private object InvokeTextEditor_OnClick(object sender, EventArgs e)
        {
            CustomProperty item = (CustomProperty)(((CustomProperty.CustomPropertyDescriptor)sender).CustomProperty);
            // The editor is given the item itself, and item.Value is returned after the dialog
            // closes.
            TextEditor ts = new TextEditor("Enter value for"+item.Name, item);
            ts.Text = "Edit "+item.Name;
            ts.ShowDialog();
            ts.Dispose();
            return item.Value;
        }
		
        private object CustomEventItem_OnClick(object sender,EventArgs e)
        {
            return null;
        }
        #endregion
		void CancelButtonX_Click(object sender, System.EventArgs e)
		{
		}
		void ScanerConfigurator_Load(object sender, System.EventArgs e)
		{
		}
		void CtrlResetToFactoryDefaults_Click(object sender, System.EventArgs e)
		{
			// Only Yes continues; No and Cancel do nothing.
			if(DialogResult.Yes == MessageBox.Show("Reset To Factory Defaults?",
			                                       "Please confirm!",
			                                       MessageBoxButtons.YesNoCancel,
			                                       MessageBoxIcon.Question)
			  )
			{
				// On success the buttons are disabled and the grid is reloaded from the scanner;
				// on failure nothing is shown.
				if(_mainProg.scan.RestToDefaults())
				{
					MessageBox.Show("Default configuration transmited to scanner.\nOpertion completed successfully!", 
					                "Note",
					                MessageBoxButtons.OK, 
					                MessageBoxIcon.None
					               );
					CtrlLoadfromFile.Enabled = false;
					CtrlSavetoFile.Enabled = false;
					CtrlResetToFactoryDefaults.Enabled = false;
					CancelButtonX.Enabled =true;
					okButton.Enabled = false;
					ScanLabel.Visible = false;
					progressBar1.Visible = true;
					loadConfigurationEx(true);
				}
			}
		}
		void timer1_Tick(object sender, System.EventArgs e)
		{
			// Disabling and disposing the timer first makes it a one-shot, so the scanner is read
			// only once.
			timer1.Enabled = false;
			timer1.Dispose();
			loadConfigurationEx(true);
		}
		
		
		void label1_Click(object sender, System.EventArgs e)
		{
		}
		void CtrlLoadfromFile_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog1.ShowDialog() ==  DialogResult.OK)
			{
				//read and send to scanner 
				OPN2001ConfigClass = OPN2001Config.Deserialize(openFileDialog1.FileName);
				config = OPN2001ConfigClass.CurrentConfiguration;
				CtrlLoadfromFile.Enabled = false;
				CtrlSavetoFile.Enabled = false;
				CtrlResetToFactoryDefaults.Enabled = false;
				CancelButtonX.Enabled =true;
				okButton.Enabled = false;
				ScanLabel.Visible = false;
				progressBar1.Visible = true;
				
				loadConfigurationEx(false);
			}
		}
		
		void CtrlSavetoFile_Click(object sender, System.EventArgs e)
		{
			// Only a confirmed dialog saves; the numeric checks in SaveCurrentConfiguration still
			// run first.
			if(saveFileDialog1.ShowDialog() ==  DialogResult.OK)
			{
				SaveCurrentConfiguration(true, saveFileDialog1.FileName);
			}
		}
    }
}

/*
 * A borderless splash window that fades in and enables its Continue Evaluation button after a
 * five-second countdown. It also opens the buy and information pages and takes a registration name
 * and code. The entered values are saved encrypted with the supplied crypto provider and passed to
 * native PinvokeLib.dll functions. MainProg.keder is then read to decide whether the form closes.
 * Encrypt and Decrypt convert a single line of text to and from encrypted bytes with any
 * SymmetricAlgorithm.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.Media;
using Microsoft.Win32;

namespace OP2001ScanWedge
{
	public class AppStrings : Form
	{
		public delegate bool FPtr();
		/// <summary>
		/// Seconds left before the evaluation button is enabled; it is set to 5 in the constructor
		/// and counted down by timer2.
		/// </summary>
		private int enableBrojac = 0;
		private string _registeredTo = "";
		private string _registrationCode = "";
		/// <summary>
		/// Counts timer1 ticks; after 25 ticks of 50 ms, about 1.3 seconds, the fade is forced to
		/// full opacity.
		/// </summary>
		private int brojac = 0;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button CtrlBuyNowButton;
		private System.Windows.Forms.Button CtrlRegisterButton;
		public System.Windows.Forms.Button CtrlEvalButton;
		private System.Windows.Forms.Label LabX;
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.LinkLabel linkLabel1;

		private Microsoft.Win32.RegistryKey _LM = null;
		public Microsoft.Win32.RegistryKey Registry
		{
			get { return _LM; }
			set { _LM = value; }
		}

		private DESCryptoServiceProvider _cryptoProvider = null;

		public delegate bool FPtr2();

		/// <summary>
		/// The registry key is only checked in Load, and the provider is used only when
		/// registration data is saved.
		/// </summary>
		public AppStrings(Microsoft.Win32.RegistryKey LM, DESCryptoServiceProvider cryptoProvider)
		{
			enableBrojac = 5;
			this._LM = LM;
			this._cryptoProvider = cryptoProvider;

			// The form starts hidden at opacity 0.1, which InitializeComponent sets; timer1 makes
			// it visible.
			this.Visible = false;

			InitializeComponent();

			CtrlEvalButton.Text = String.Format("Continue &Evaluation\r\nEnabled in {0} seconds...", enableBrojac);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.CtrlBuyNowButton = new System.Windows.Forms.Button();
			this.CtrlEvalButton = new System.Windows.Forms.Button();
			this.CtrlRegisterButton = new System.Windows.Forms.Button();
			this.LabX = new System.Windows.Forms.Label();
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Interval = 50;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// CtrlBuyNowButton
			// 
			this.CtrlBuyNowButton.BackColor = System.Drawing.Color.Transparent;
			this.CtrlBuyNowButton.Location = new System.Drawing.Point(213, 418);
			this.CtrlBuyNowButton.Margin = new System.Windows.Forms.Padding(4);
			this.CtrlBuyNowButton.Name = "CtrlBuyNowButton";
			this.CtrlBuyNowButton.Size = new System.Drawing.Size(137, 42);
			this.CtrlBuyNowButton.TabIndex = 3;
			this.CtrlBuyNowButton.Text = "&Buy Now";
			this.CtrlBuyNowButton.UseVisualStyleBackColor = false;
			this.CtrlBuyNowButton.Click += new System.EventHandler(this.CtrlBuyNowButton_Click);
			// 
			// CtrlEvalButton
			// 
			this.CtrlEvalButton.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.CtrlEvalButton.BackColor = System.Drawing.Color.Transparent;
			this.CtrlEvalButton.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.CtrlEvalButton.Enabled = false;
			this.CtrlEvalButton.Location = new System.Drawing.Point(32, 418);
			this.CtrlEvalButton.Margin = new System.Windows.Forms.Padding(4);
			this.CtrlEvalButton.Name = "CtrlEvalButton";
			this.CtrlEvalButton.Size = new System.Drawing.Size(173, 42);
			this.CtrlEvalButton.TabIndex = 4;
			this.CtrlEvalButton.Text = "Continue &Evaluation";
			this.CtrlEvalButton.UseVisualStyleBackColor = true;
			this.CtrlEvalButton.Click += new System.EventHandler(this.CtrlEvalButton_Click);
			// 
			// CtrlRegisterButton
			// 
			this.CtrlRegisterButton.BackColor = System.Drawing.Color.Transparent;
			this.CtrlRegisterButton.Location = new System.Drawing.Point(359, 418);
			this.CtrlRegisterButton.Margin = new System.Windows.Forms.Padding(4);
			this.CtrlRegisterButton.Name = "CtrlRegisterButton";
			this.CtrlRegisterButton.Size = new System.Drawing.Size(137, 42);
			this.CtrlRegisterButton.TabIndex = 9;
			this.CtrlRegisterButton.Text = "&Register";
			this.CtrlRegisterButton.UseVisualStyleBackColor = false;
			this.CtrlRegisterButton.Click += new System.EventHandler(this.CtrlRegisterButton_Click);
			// 
			// LabX
			// 
			this.LabX.AutoSize = true;
			this.LabX.BackColor = System.Drawing.Color.Transparent;
			this.LabX.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabX.ForeColor = System.Drawing.Color.Gold;
			this.LabX.Location = new System.Drawing.Point(61, 478);
			this.LabX.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.LabX.Name = "LabX";
			this.LabX.Size = new System.Drawing.Size(289, 20);
			this.LabX.TabIndex = 10;
			this.LabX.Text = "____________________________";
			this.LabX.Click += new System.EventHandler(this.LabX_Click);
			// 
			// timer2
			// 
			this.timer2.Enabled = true;
			this.timer2.Interval = 1000;
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkLabel1.LinkColor = System.Drawing.Color.White;
			this.linkLabel1.Location = new System.Drawing.Point(61, 508);
			this.linkLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(407, 18);
			this.linkLabel1.TabIndex = 12;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "http://www.vendor.example/o2001ssw-opticon-opn-2001.html";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BackgroundImage = global::OP2001ScanWedge.Properties.Resources.trial30;
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBox1.Location = new System.Drawing.Point(24, 15);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(485, 396);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// SplashForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.SteelBlue;
			this.CancelButton = this.CtrlEvalButton;
			this.ClientSize = new System.Drawing.Size(528, 554);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.LabX);
			this.Controls.Add(this.CtrlRegisterButton);
			this.Controls.Add(this.CtrlEvalButton);
			this.Controls.Add(this.CtrlBuyNowButton);
			this.Controls.Add(this.pictureBox1);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.HelpButton = true;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashForm";
			this.Opacity = 0.1D;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "---";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.CtrlSplashLogon_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Each tick adds 0.05 opacity, so starting from 0.1 it takes about 18 ticks to reach 1. If
		/// that never happens, the 25-tick cap ends the fade.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			brojac++;
			if (brojac > 25)
			{
				this.timer1.Enabled = false;
				this.Opacity = 1;
				this.Visible = true;
			}

			if (this.Opacity < 1)
			{
				try
				{
					// If setting opacity throws, the fade stops at full opacity.
					this.Opacity += 0.05f;
				}
				catch (Exception ex)
				{
					this.timer1.Enabled = false;
					this.Opacity = 1;
				}
			}
			else
			{
				this.timer1.Enabled = false;
			}

			// Visibility is set on the first tick, so the form appears while still faint.
			if (this.Visible == false)
			{
				this.Visible = true;
			}
		}

		/// <summary>
		/// Starts the countdown and the fade. The label text comes from native GetResText codes 99
		/// and 100. A null registry key only shows an error message, and the form still opens.
		/// </summary>
		private void CtrlSplashLogon_Load(object sender, EventArgs e)
		{
			this.timer2.Enabled = true;
			this.LabX.Text = GetResText(99) + ": " + GetResText(100);

			if (Registry == null)
			{
				MessageBox.Show("Error loading program. Error code: 71000\r\n" + "Program may be damaged!");
			}
			this.timer1.Enabled = true;
		}
		/// <summary>
		/// Ends the fade at full opacity and pauses 250 ms. The form closes here only when
		/// MainProg.keder is 1. If the form is shown modally, the button's DialogResult of Ignore
		/// closes it as well.
		/// </summary>
		private void CtrlEvalButton_Click(object sender, EventArgs e)
		{
			try
			{
				this.timer1.Enabled = false;
				this.Opacity = 1;
				Thread.Sleep(250);
			}
			finally
			{
				
				if (MainProg.keder == 1)
				{
					this.Close();
					
				}
			}
		}

		/// <summary>
		/// Drops TopMost so the opened page can come to the front. It then blocks the UI thread for
		/// five seconds before showing the form in the taskbar.
		/// </summary>
		private void CtrlBuyNowButton_Click(object sender, EventArgs e)
		{
			this.TopMost = false;
			Tools.PokreniIE("http://www.vendor.example/buy-now-o2001ssw-opn2001.html");

			try
			{
				Thread.Sleep(5000);
			}
			catch (Exception ex)
			{

			}
			this.ShowInTaskbar = true;
		}

		/// <summary>
		/// WriteLine adds a line terminator. Closing the writer and crypto stream flushes the final
		/// padded block before ToArray copies the bytes. Decrypt reads one line back, so only
		/// single-line text round-trips.
		/// </summary>
		public static Byte[] Encrypt(String PlainText, SymmetricAlgorithm key)
		{
			//return bytes
			MemoryStream ouStream = new MemoryStream();

			Byte[] Buffer;

			CryptoStream crStream = new CryptoStream(ouStream, key.CreateEncryptor(), CryptoStreamMode.Write);

			StreamWriter w = new StreamWriter(crStream);

			w.WriteLine(PlainText);

			w.Close();
			crStream.Close();

			Buffer = ouStream.ToArray();
			ouStream.Close();

			return Buffer;
		}
		public static String Decrypt(Byte[] CypherText, SymmetricAlgorithm key)
		{
			//read in bytes from the byte stream
			MemoryStream inStream = new MemoryStream(CypherText);

			CryptoStream crStream = new CryptoStream(inStream, key.CreateDecryptor(), CryptoStreamMode.Read);

			StreamReader w = new StreamReader(crStream);

			string strPlain = w.ReadLine();

			w.Close();
			crStream.Close();

			inStream.Close();

			return strPlain;
		}

		[DllImport("PinvokeLib.dll", CharSet = CharSet.Ansi, EntryPoint = "initTaltaVioAPP")]
		public static extern void initTaltaVioAPP(
					 FPtr cb1,
					FPtr2 cb2,
					[param: MarshalAs(UnmanagedType.LPStr)] String ppStr1,
					[param: MarshalAs(UnmanagedType.LPStr)] String ppStr2);


		[DllImport("PinvokeLib.dll", CharSet = CharSet.Ansi, EntryPoint = "GetResText")]
		public static extern void GetResText([Out] [MarshalAs(UnmanagedType.LPStr)] StringBuilder lpBuffer, [In] int code);
			
		/// <summary>
		/// Fills a 2048-character buffer through the native call and returns its contents.
		/// </summary>
		public static string GetResText(int code)
		{
			StringBuilder lpBuffer = new StringBuilder(2048);
			GetResText(lpBuffer, code);
			return lpBuffer.ToString(); 
		}

		[DllImport("PinvokeLib.dll", CharSet = CharSet.Ansi, EntryPoint = "InitAcePGBL")]
		public static extern void InitAcePGBL(
					[param: MarshalAs(UnmanagedType.LPStr)] String p_hardfinger,
					[param: MarshalAs(UnmanagedType.LPStr)] String p_regto,
					[param: MarshalAs(UnmanagedType.LPStr)] String p_serial,
					[param: MarshalAs(UnmanagedType.LPStr)] String AppVersionName2,
					[param: MarshalAs(UnmanagedType.I4)] int __USAP_VERSION_MAJOR,
					[param: MarshalAs(UnmanagedType.I4)] int __USAP_VERSION_MINOR,
					[param: MarshalAs(UnmanagedType.I4)] int __USAP_BUILD_COUNTER,
					[param: MarshalAs(UnmanagedType.LPStr)] String __USAP_DATE_STAMP);


		/// <summary>
		/// The button text counts 4, 3, 2, 1. On the fifth tick, about five seconds after start,
		/// the button is enabled and focused.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e)
		{
			this.timer2.Interval = 1000;

			if (enableBrojac < 2)
			{
				this.timer2.Enabled = false;
				CtrlEvalButton.Text = "Continue &Evaluation";
				CtrlEvalButton.Enabled = true;
				CtrlEvalButton.Focus();
			}
			else
			{
				enableBrojac--;
				CtrlEvalButton.Text = String.Format("Continue &Evaluation\r\nEnabled in {0} seconds...", enableBrojac);
				CtrlEvalButton.Invalidate();
			}		
		}

		private void pictureBox1_Click(object sender, EventArgs e)
		{

		}

		private void LabX_Click(object sender, EventArgs e)
		{

		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Tools.PokreniIE("http://www.vendor.example/o2001ssw-opticon-opn-2001.html");
		}

		/// <summary>
		/// Hides the splash while the modal registration dialog is open. Nothing is saved or
		/// checked unless the name has at least 3 characters and the code more than 8.
		/// </summary>
		private void CtrlRegisterButton_Click(object sender, EventArgs e)
		{
			this.TopMost = false;
			this.Visible = false;
			RegistrationForm f2 = new RegistrationForm();
			f2.TopMost = true;
			if (f2.ShowDialog() == DialogResult.OK)
			{
				this._registeredTo = f2.RegisteredToBox.Text.Trim();
				this._registrationCode = f2.RegistrationCodeBox.Text.Trim();

				if (this._registeredTo.Length >= 3 && this._registrationCode.Length > 8)
				{
					//save application settings block

					EncryptedSettings zb = new EncryptedSettings();
					zb.ProgramString1 = this._registeredTo;
					zb.ProgramString2 = this._registrationCode;
					// Saved under the common application data folder. If that file doesn't exist
					// afterwards, the data is written again to the program folder.
					String app_defaultka7 = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\OPN2001SSW\app.bin";
					EncryptedSettings.Serialize(app_defaultka7, zb, this._cryptoProvider);
					if (!File.Exists(app_defaultka7))
					{
						MessageBox.Show("Error writing registration info!");
						app_defaultka7 = Application.StartupPath + @"\app.bin";
						EncryptedSettings.Serialize(app_defaultka7, zb, this._cryptoProvider);
					}

					// The two MainProg methods are passed as callbacks along with the entered name
					// and code. MainProg.keder is read afterwards to choose between the success
					// and rejection paths.
					FPtr f = new FPtr(MainProg.MainLood);
					FPtr2 f2x = new FPtr2(MainProg.MainLoad);

					initTaltaVioAPP(
						 f,
						 f2x,
						 zb.ProgramString1,
						 zb.ProgramString2);

					if (MainProg.keder == 1)
					{
						// The version arguments are Major, Minor and Revision; the last number is
						// Revision, not Build.
						InitAcePGBL(GetResText(100),
						 zb.ProgramString1,
						 zb.ProgramString2,
						 "SW2001",
						 System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major,
						 System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor,
						 System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision,
						 System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
						 
						MessageBox.Show("Thank You. Please Start Application Again!");
						this.Close();
					}
					else
					{
						MessageBox.Show("The registration information you have entered is not valid. Please check that \"Registered to:\" and \"Registration code:\" are entered exactly as shown on your acknowledgment email.");
					}
				}
			}
			// Restores visibility, enabled state and TopMost after the dialog is cancelled or the
			// values are rejected.
			this.Visible = true;
			this.Enabled = true;
			this.TopMost = true;
		}
	}
}

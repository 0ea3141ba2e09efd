/*
 * Lets the user pick a culture's full date/time pattern or type a custom pattern, previews a
 * sample, and commits the choice on OK. The constructor fills the list with specific cultures (one
 * entry per English name), preselects the saved name and seeds the text box and the static fields
 * from MainProg.pconf. Choosing a list entry updates the static LanguageName, LanguageDateFormat
 * and LanguageDateLCID. Apply copies the typed pattern, if well formed, into those statics. OK
 * writes them to config.xml and puts a culture with that pattern on the current thread. OK saves
 * only what the statics hold, so a typed pattern reaches the configuration only after Apply has
 * run.
 */
using System; 
using System.Drawing; 
using System.Windows.Forms; 
using System.Runtime.Serialization; 
using System.Runtime.Serialization.Formatters.Binary; 
using System.Globalization; 
using System.Threading;

namespace OP2001ScanWedge
{
	/// <summary>
	/// Summary description for DateTimeFormatSelector.
	/// </summary>
	public class DateTimeFormatSelector : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sentinel list entry: choosing it keeps the current thread culture and leaves the pattern
		/// as typed or saved.
		/// </summary>
		public const string CustomFormatName="*** Custom Format... ***";
		public static string LanguageName=CustomFormatName;
		public static string LanguageDateFormat="yyyy-MM-dd HH:mm:ss";
		public static int LanguageDateLCID=0;
		private System.Windows.Forms.ListBox CulturesList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxFormat;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label SampleDate;
		private System.Windows.Forms.Button CtrlApply;
		private System.Windows.Forms.Button CtrolOK;
		private System.Windows.Forms.Button CtrlCancel;
		/// <summary>
		/// Set by OK to the culture that is then installed on the current thread.
		/// </summary>
		public static CultureInfo ActiveCulture;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Snapshot that the selection handler searches by English name.
		/// </summary>
		CultureInfo[] cinfo=CultureInfo.GetCultures(CultureTypes.SpecificCultures);
		/// <summary>
		/// The thread culture, as for the custom entry, until a list selection fires; Apply reads
		/// its Calendar and OK reads its LCID.
		/// </summary>
		CultureInfo SelectedCI=Thread.CurrentThread.CurrentCulture;
		public DateTimeFormatSelector()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			CulturesList.Items.Add(CustomFormatName);
			foreach (CultureInfo ci in cinfo)
			{
			
				// Several cultures can share an English name; only the first is listed, and the
				// selection handler also stops at the first match in the same order.
				if (!CulturesList.Items.Contains(ci.EnglishName))
					CulturesList.Items.Add(ci.EnglishName);
			}
			// Sorted first, so the index found is the saved name's place in the sorted list.
			// Setting SelectedIndex raises SelectedIndexChanged, which loads the culture's full
			// pattern. Lines below then restore the saved pattern, so a saved custom format wins.
			CulturesList.Sorted=true;
			int indx=CulturesList.Items.IndexOf(MainProg.pconf.LanguageName);
			if (indx >= 0)
				CulturesList.SelectedIndex=indx;
			textBoxFormat.Text=MainProg.pconf.LanguageDateFormat;
			SampleDate.Text=DateTime.Now.ToString(MainProg.pconf.LanguageDateFormat);
			LanguageName=MainProg.pconf.LanguageName;
			LanguageDateFormat=MainProg.pconf.LanguageDateFormat;
			CulturesList.Invalidate();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CulturesList = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxFormat = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SampleDate = new System.Windows.Forms.Label();
			this.CtrlApply = new System.Windows.Forms.Button();
			this.CtrolOK = new System.Windows.Forms.Button();
			this.CtrlCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// CulturesList
			// 
			this.CulturesList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.CulturesList.FormattingEnabled = true;
			this.CulturesList.ItemHeight = 20;
			this.CulturesList.Location = new System.Drawing.Point(12, 27);
			this.CulturesList.Name = "CulturesList";
			this.CulturesList.Size = new System.Drawing.Size(438, 224);
			this.CulturesList.TabIndex = 0;
			this.CulturesList.SelectedIndexChanged += new System.EventHandler(this.CulturesList_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(54, 293);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Sample: ";
			// 
			// textBoxFormat
			// 
			this.textBoxFormat.Location = new System.Drawing.Point(121, 257);
			this.textBoxFormat.Name = "textBoxFormat";
			this.textBoxFormat.Size = new System.Drawing.Size(248, 20);
			this.textBoxFormat.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 261);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Selected Format: ";
			// 
			// SampleDate
			// 
			this.SampleDate.Location = new System.Drawing.Point(118, 288);
			this.SampleDate.Name = "SampleDate";
			this.SampleDate.Size = new System.Drawing.Size(297, 22);
			this.SampleDate.TabIndex = 4;
			this.SampleDate.Text = "----";
			// 
			// CtrlApply
			// 
			this.CtrlApply.Location = new System.Drawing.Point(375, 256);
			this.CtrlApply.Name = "CtrlApply";
			this.CtrlApply.Size = new System.Drawing.Size(75, 23);
			this.CtrlApply.TabIndex = 5;
			this.CtrlApply.Text = "Apply";
			this.CtrlApply.UseVisualStyleBackColor = true;
			this.CtrlApply.Click += new System.EventHandler(this.CtrlApply_Click);
			// 
			// CtrolOK
			// 
			this.CtrolOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.CtrolOK.Location = new System.Drawing.Point(138, 326);
			this.CtrolOK.Name = "CtrolOK";
			this.CtrolOK.Size = new System.Drawing.Size(88, 30);
			this.CtrolOK.TabIndex = 6;
			this.CtrolOK.Text = "OK";
			this.CtrolOK.UseVisualStyleBackColor = true;
			this.CtrolOK.Click += new System.EventHandler(this.CtrolOK_Click);
			// 
			// CtrlCancel
			// 
			this.CtrlCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CtrlCancel.Location = new System.Drawing.Point(232, 326);
			this.CtrlCancel.Name = "CtrlCancel";
			this.CtrlCancel.Size = new System.Drawing.Size(88, 30);
			this.CtrlCancel.TabIndex = 7;
			this.CtrlCancel.Text = "Cancel";
			this.CtrlCancel.UseVisualStyleBackColor = true;
			// 
			// DateTimeFormatSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(459, 368);
			this.Controls.Add(this.CtrlCancel);
			this.Controls.Add(this.CtrolOK);
			this.Controls.Add(this.CtrlApply);
			this.Controls.Add(this.SampleDate);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxFormat);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CulturesList);
			this.Name = "DateTimeFormatSelector";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DateTimeFormatSelector";
			this.Load += new System.EventHandler(this.DateTimeFormatSelector_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void DateTimeFormatSelector_Load(object sender, System.EventArgs e)
		{
		}

		private void CulturesList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (CulturesList.Text.Equals(CustomFormatName))
			{
				// The custom entry has no culture of its own, so it borrows the thread culture's
				// calendar and LCID and keeps LanguageDateFormat unchanged.
				SelectedCI=Thread.CurrentThread.CurrentCulture;
				textBoxFormat.Text=LanguageDateFormat;
				SampleDate.Text=DateTime.Now.ToString(textBoxFormat.Text);
				LanguageName=CulturesList.Text;
				LanguageDateLCID=SelectedCI.LCID;
			}
			else
			foreach (CultureInfo ci in cinfo)
			{
				if (ci.EnglishName.Equals(CulturesList.Text))
				{
					textBoxFormat.Text=ci.DateTimeFormat.FullDateTimePattern;
					// Formatting with ci gives month and day names in that culture; one second is
					// added through the culture's calendar.
					SampleDate.Text=ci.Calendar.AddSeconds(DateTime.Now,1).ToString(textBoxFormat.Text,ci);
					SelectedCI=ci;
					LanguageName=CulturesList.Text;
					LanguageDateFormat=textBoxFormat.Text;
					LanguageDateLCID=SelectedCI.LCID;
					break;
				}
			}
		}

		private void CtrlApply_Click(object sender, System.EventArgs e)
		{
			// Re-renders the sample with the typed pattern, then commits that pattern to the
			// statics. A malformed pattern shows its error as the sample and is not committed.
			try
			{
				SampleDate.Text=SelectedCI.Calendar.AddSeconds(DateTime.Now,1).ToString(textBoxFormat.Text,SelectedCI);
			}
			catch (FormatException ex)
			{
				SampleDate.Text=ex.Message;
				return;
			}
			LanguageName=CulturesList.Text;
			LanguageDateFormat=textBoxFormat.Text;
			int indx=CulturesList.Items.IndexOf(LanguageName);
			if (indx >= 0)
				CulturesList.SelectedIndex=indx;
		}

		private void CtrolOK_Click(object sender, System.EventArgs e)
		{
			// A blank or whitespace-only pattern skips both saving and applying. The dialog still
			// closes through the button's DialogResult.
			if (LanguageDateFormat.Trim().Length>0)
			{
				MainProg.pconf.LanguageName=LanguageName;
				MainProg.pconf.LanguageDateFormat=LanguageDateFormat;
				// The LCID is taken from SelectedCI, not from LanguageDateLCID.
				MainProg.pconf.LanguageDateLCID=SelectedCI.LCID;
				ProgramConfig.Serialize("config.xml", MainProg.pconf);
				// Any exception from building the culture or setting the pattern leaves the thread
				// culture as it was.
				try
				{
					// LCID 0 falls back to a new instance of the thread's current culture.
					if (MainProg.pconf.LanguageDateLCID==0)
						ActiveCulture = new CultureInfo(Thread.CurrentThread.CurrentCulture.LCID);
					else
						ActiveCulture = new CultureInfo(MainProg.pconf.LanguageDateLCID);
					if (MainProg.pconf.LanguageDateFormat.Length>0)
					{
						DateTimeFormatInfo dtf=ActiveCulture.DateTimeFormat;
						// Only LongDatePattern is replaced, so the chosen pattern is what the "D"
						// standard format produces.
						dtf.LongDatePattern=MainProg.pconf.LanguageDateFormat;
						ActiveCulture.DateTimeFormat=dtf;
						Thread.CurrentThread.CurrentCulture = ActiveCulture;
						Thread.CurrentThread.CurrentUICulture = ActiveCulture;
					}
				}
				catch (Exception)
				{
	
				}

			}
		}
	}
}

// From 073_EVTADORRevolutionrev1280v307cyle/src/GeneralControl.cs, namespace renamed; the clipboard asked with ContainsText, which Mono answers when it is empty.
using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using WizardWorks;

namespace EVTADOR.Revolution.revqube2
{
	/// <summary>
	/// Summary description for GeneralControl.
	/// </summary>
	public class GeneralControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		#region Local Variables

		GeneralData m_General;
		/// <summary>
		/// Non-null only while the text view is shown; SetView creates it on the first text-view
		/// request and disposes it when ControllerGraphics is chosen.
		/// </summary>
		RichTextBox m_rtfTextView;
        /// <summary>
        /// Subscribed to in the constructor and unsubscribed in Dispose, so the settings object
        /// never holds a handler for a disposed control.
        /// </summary>
        private AppSettings m_Settings;
		/// <summary>
		/// True only while LoadData runs; every selection and value handler checks it so that
		/// refilling the lists does not write back into m_General.
		/// </summary>
		bool m_isLoading;

		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Label lblDate;
		internal System.Windows.Forms.Label lblTime;
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Label label3;
		internal System.Windows.Forms.Label label4;
		internal System.Windows.Forms.ListBox uxDateSep;
		internal EVTADOR.Revolution.Library.GradientLabel uxDateDisplay;
		internal System.Windows.Forms.ListBox uxDateFormat;
		internal System.Windows.Forms.ListBox uxTimeFormat;
		internal EVTADOR.Revolution.Library.GradientLabel uxTimeDisplay;
		internal System.Windows.Forms.ListBox uxTimeSep;
		private System.Windows.Forms.TabPage tabPage3;
		internal System.Windows.Forms.Label label10;
		internal System.Windows.Forms.ListBox uxSampleRate;
		internal System.Windows.Forms.Label label5;
		internal System.Windows.Forms.ListBox uxADFir;
		internal System.Windows.Forms.Label label6;
		/// <summary>
		/// The designer leaves Minimum at the default of 0 and sets Maximum to 10, so this control
		/// accepts only whole values from 0 to 10.
		/// </summary>
		private System.Windows.Forms.NumericUpDown warmupSpinControl;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructors / Destructors

		/// <summary>
		/// InitializeComponent must run first because it creates lblTitle, which the settings lines
		/// then style. LoadData comes last because it reads GeneralObj through m_General.
		/// </summary>
		public GeneralControl (GeneralData GeneralObj)
		{
			InitializeComponent();
            m_Settings = AppSettings.Create();
            m_Settings.SettingsChanged += SettingsChanged;
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_General = GeneralObj;

			LoadData();
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed members are released only on the explicit Dispose path; the finalizer path,
            // where disposing is false, goes straight to the base class.
            if (disposing)
            {
                m_Settings.SettingsChanged -= SettingsChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

		#region Component Designer generated code

		/// <summary>
		/// The AD FIR label and list are created disabled and hidden, so a user can never select in
		/// uxADFir and its empty handler is never reached that way.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.uxDateSep = new System.Windows.Forms.ListBox();
			this.uxDateDisplay = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblDate = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.uxDateFormat = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.uxTimeFormat = new System.Windows.Forms.ListBox();
			this.uxTimeDisplay = new EVTADOR.Revolution.Library.GradientLabel();
			this.uxTimeSep = new System.Windows.Forms.ListBox();
			this.lblTime = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.label6 = new System.Windows.Forms.Label();
			this.warmupSpinControl = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.uxADFir = new System.Windows.Forms.ListBox();
			this.label10 = new System.Windows.Forms.Label();
			this.uxSampleRate = new System.Windows.Forms.ListBox();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.warmupSpinControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(504, 36);
			this.Panel1.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(504, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "General";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabSections);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(504, 440);
			this.Panel2.TabIndex = 1;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.Controls.Add(this.tabPage3);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(4, 4);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Controls.Add(this.uxDateSep);
			this.TabPage1.Controls.Add(this.uxDateDisplay);
			this.TabPage1.Controls.Add(this.lblDate);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.uxDateFormat);
			this.TabPage1.Controls.Add(this.label3);
			this.TabPage1.Controls.Add(this.uxTimeFormat);
			this.TabPage1.Controls.Add(this.uxTimeDisplay);
			this.TabPage1.Controls.Add(this.uxTimeSep);
			this.TabPage1.Controls.Add(this.lblTime);
			this.TabPage1.Controls.Add(this.label4);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 1;
			this.TabPage1.Text = "Formatting";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(32, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Date Format";
			// 
			// uxDateSep
			// 
			this.uxDateSep.Location = new System.Drawing.Point(32, 168);
			this.uxDateSep.Name = "uxDateSep";
			this.uxDateSep.Size = new System.Drawing.Size(176, 56);
			this.uxDateSep.TabIndex = 2;
			this.uxDateSep.SelectedIndexChanged += new System.EventHandler(this.uxDateSep_SelectedIndexChanged);
			// 
			// uxDateDisplay
			// 
			this.uxDateDisplay.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.uxDateDisplay.BorderColor = System.Drawing.SystemColors.Highlight;
			this.uxDateDisplay.ColorLeft = System.Drawing.SystemColors.Window;
			this.uxDateDisplay.ColorRight = System.Drawing.SystemColors.Control;
			this.uxDateDisplay.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.uxDateDisplay.EnableColorBorder = true;
			this.uxDateDisplay.EnableGradient = true;
			this.uxDateDisplay.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.uxDateDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.uxDateDisplay.Location = new System.Drawing.Point(100, 32);
			this.uxDateDisplay.Name = "uxDateDisplay";
			this.uxDateDisplay.Size = new System.Drawing.Size(108, 20);
			this.uxDateDisplay.TabIndex = 1;
			this.uxDateDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDate
			// 
			this.lblDate.BackColor = System.Drawing.Color.Transparent;
			this.lblDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDate.Location = new System.Drawing.Point(16, 34);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(72, 16);
			this.lblDate.TabIndex = 0;
			this.lblDate.Text = "Sample Date:";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(32, 152);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(176, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "Date Separator";
			// 
			// uxDateFormat
			// 
			this.uxDateFormat.Location = new System.Drawing.Point(32, 88);
			this.uxDateFormat.Name = "uxDateFormat";
			this.uxDateFormat.Size = new System.Drawing.Size(176, 56);
			this.uxDateFormat.TabIndex = 1;
			this.uxDateFormat.SelectedIndexChanged += new System.EventHandler(this.uxDateFormat_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(264, 152);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(176, 16);
			this.label3.TabIndex = 11;
			this.label3.Text = "Time Separator";
			// 
			// uxTimeFormat
			// 
			this.uxTimeFormat.Location = new System.Drawing.Point(264, 88);
			this.uxTimeFormat.Name = "uxTimeFormat";
			this.uxTimeFormat.Size = new System.Drawing.Size(176, 56);
			this.uxTimeFormat.TabIndex = 3;
			this.uxTimeFormat.SelectedIndexChanged += new System.EventHandler(this.uxTimeFormat_SelectedIndexChanged);
			// 
			// uxTimeDisplay
			// 
			this.uxTimeDisplay.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.uxTimeDisplay.BorderColor = System.Drawing.SystemColors.Highlight;
			this.uxTimeDisplay.ColorLeft = System.Drawing.SystemColors.Window;
			this.uxTimeDisplay.ColorRight = System.Drawing.SystemColors.Control;
			this.uxTimeDisplay.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.uxTimeDisplay.EnableColorBorder = true;
			this.uxTimeDisplay.EnableGradient = true;
			this.uxTimeDisplay.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.uxTimeDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.uxTimeDisplay.Location = new System.Drawing.Point(328, 32);
			this.uxTimeDisplay.Name = "uxTimeDisplay";
			this.uxTimeDisplay.Size = new System.Drawing.Size(112, 20);
			this.uxTimeDisplay.TabIndex = 3;
			this.uxTimeDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// uxTimeSep
			// 
			this.uxTimeSep.Location = new System.Drawing.Point(264, 168);
			this.uxTimeSep.Name = "uxTimeSep";
			this.uxTimeSep.Size = new System.Drawing.Size(176, 56);
			this.uxTimeSep.TabIndex = 4;
			this.uxTimeSep.SelectedIndexChanged += new System.EventHandler(this.uxTimeSep_SelectedIndexChanged);
			// 
			// lblTime
			// 
			this.lblTime.BackColor = System.Drawing.Color.Transparent;
			this.lblTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTime.Location = new System.Drawing.Point(240, 34);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(80, 16);
			this.lblTime.TabIndex = 2;
			this.lblTime.Text = "Sample Time:";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(264, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 16);
			this.label4.TabIndex = 9;
			this.label4.Text = "Time Format";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.label6);
			this.tabPage3.Controls.Add(this.warmupSpinControl);
			this.tabPage3.Controls.Add(this.label5);
			this.tabPage3.Controls.Add(this.uxADFir);
			this.tabPage3.Controls.Add(this.label10);
			this.tabPage3.Controls.Add(this.uxSampleRate);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(476, 394);
			this.tabPage3.TabIndex = 3;
			this.tabPage3.Text = "Sample Rate";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(32, 133);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(176, 16);
			this.label6.TabIndex = 10;
			this.label6.Text = "Warmup Time (min)";
			// 
			// warmupSpinControl
			// 
			this.warmupSpinControl.Location = new System.Drawing.Point(32, 152);
			this.warmupSpinControl.Maximum = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.warmupSpinControl.Name = "warmupSpinControl";
			this.warmupSpinControl.Size = new System.Drawing.Size(176, 21);
			this.warmupSpinControl.TabIndex = 9;
			this.warmupSpinControl.ValueChanged += new System.EventHandler(this.warmupSpinControl_ValueChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Enabled = false;
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(264, 32);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(176, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "AD FIR";
			this.label5.Visible = false;
			// 
			// uxADFir
			// 
			this.uxADFir.Enabled = false;
			this.uxADFir.Location = new System.Drawing.Point(264, 48);
			this.uxADFir.Name = "uxADFir";
			this.uxADFir.Size = new System.Drawing.Size(176, 56);
			this.uxADFir.TabIndex = 7;
			this.uxADFir.Visible = false;
			this.uxADFir.SelectedIndexChanged += new System.EventHandler(this.uxADFir_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label10.Location = new System.Drawing.Point(32, 32);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(176, 16);
			this.label10.TabIndex = 6;
			this.label10.Text = "Sample Rate";
			// 
			// uxSampleRate
			// 
			this.uxSampleRate.Location = new System.Drawing.Point(32, 48);
			this.uxSampleRate.Name = "uxSampleRate";
			this.uxSampleRate.Size = new System.Drawing.Size(176, 56);
			this.uxSampleRate.TabIndex = 5;
			this.uxSampleRate.SelectedIndexChanged += new System.EventHandler(this.uxSampleRate_SelectedIndexChanged);
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			this.ErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("ErrorProvider1.Icon")));
			// 
			// GeneralControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "GeneralControl";
			this.Size = new System.Drawing.Size(504, 476);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.warmupSpinControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Helper Functions

		void LoadData()
		{
			// The flag stops the SelectedIndexChanged and ValueChanged handlers from writing back
			// into m_General while the lists are refilled and selected here; clearing it before
			// the last assignment would push half-loaded values into the data object.
			m_isLoading = true;

			// Clearing before AddRange matters because LoadData runs again after ReloadDefaults
			// and GetFromIndicator; without it each reload would append a second copy of every
			// entry.
			uxDateFormat.Items.Clear();
			uxDateFormat.Items.AddRange(m_General.DateFormatList.HumanReadableArray);
			// FindStringExact returns -1 when the stored value is not in the list, which leaves
			// the list with no selection rather than throwing.
			uxDateFormat.SelectedIndex = uxDateFormat.FindStringExact(m_General.DateFormat);

			uxDateSep.Items.Clear();
			uxDateSep.Items.AddRange(m_General.DateSeparatorList.HumanReadableArray);
			uxDateSep.SelectedIndex = uxDateSep.FindStringExact(m_General.DateSeparator);

			uxTimeFormat.Items.Clear();
			uxTimeFormat.Items.AddRange(m_General.TimeFormatList.HumanReadableArray);
			uxTimeFormat.SelectedIndex =  uxTimeFormat.FindStringExact(m_General.TimeFormat);

			uxTimeSep.Items.Clear();
			uxTimeSep.Items.AddRange(m_General.TimeSeparatorList.HumanReadableArray);
			uxTimeSep.SelectedIndex = uxTimeSep.FindStringExact(m_General.TimeSeparator);

            // The sample rate has no preview label, so unlike the date and time lists nothing else
            // is refreshed from it.
            uxSampleRate.Items.Clear();
            uxSampleRate.Items.AddRange(m_General.SampleRateList.HumanReadableArray);
            uxSampleRate.SelectedIndex = uxSampleRate.FindStringExact(m_General.SampleRate);

            // Setting Value outside the spin control's range of 0 to 10 throws
            // ArgumentOutOfRangeException, so a stored warm-up above 10 or below 0 fails the whole
            // load.
            warmupSpinControl.Value = m_General.Warmup;

			// The samples are built from m_General, not from the list selections, so they show the
			// stored values even when a list found no match.
			SetDateDisplay();
			SetTimeDisplay();
			m_isLoading = false;
		}

		/// <summary>
		/// Builds the date preview from the stored DateFormat and DateSeparator, not from the list
		/// boxes. It is called by LoadData and by both date handlers after they store the new
		/// choice.
		/// </summary>
		void SetDateDisplay()
		{
			string separator;

			// The separator is chosen by the start of the stored human-readable name; any name not
			// starting with "Slash" or "Dash" shows ";". For example "Slash..." with "DDMMYY"
			// gives 31/12/2009.
			if(m_General.DateSeparator.StartsWith("Slash"))
				   separator = "/";
			else if(m_General.DateSeparator.StartsWith("Dash"))
				   separator = "-";
			else
				   separator = ";";


			// Cleared first so a format other than the three known codes leaves the sample blank
			// instead of showing the previous text.
			uxDateDisplay.Text = "";
			// These are exact, case-sensitive comparisons against the stored format. For example,
			// "YYMMDD" with a "Dash..." separator gives 2009-12-31.
			if(m_General.DateFormat == "MMDDYY")
				   uxDateDisplay.Text = "12"+ separator +"31"+ separator  +"2009";
			else if(m_General.DateFormat == "DDMMYY")
				   uxDateDisplay.Text = "31"+ separator  +"12"+ separator  +"2009";
			else if(m_General.DateFormat == "YYMMDD")
				   uxDateDisplay.Text = "2009" + separator + "12" + separator + "31";
		}
		/// <summary>
		/// Builds the time preview from the stored TimeFormat and TimeSeparator. LoadData and both
		/// time handlers call it after the data object is updated.
		/// </summary>
		void SetTimeDisplay()
		{
			string separator;

			// Any separator name not starting with "Colon" is shown as ",", so a colon separator
			// with a 12-hour format shows 10:30PM.
			if(m_General.TimeSeparator.StartsWith("Colon"))
				separator = ":";
			else
				separator = ",";

			uxTimeDisplay.Text = "";
			// Only the leading "12" is tested; every other time format is shown as 24-hour, for
			// example 22:30.
			if(m_General.TimeFormat.StartsWith("12"))
				uxTimeDisplay.Text = "10" + separator + "30PM";
			else
				uxTimeDisplay.Text = "22" + separator + "30";
		}
		/// <summary>
		/// Passed to SendToIndicator as the screen error callback; it returns false for every
		/// command.
		/// </summary>
		bool DownloadScreenErrHandler(string Command)
		{
			// Process all errors
			return false;
		}

        /// <summary>
        /// Keeps the title tile in step with the shared application settings; the handler is
        /// removed in Dispose so the settings object does not keep this control alive.
        /// </summary>
        void SettingsChanged(object sender, System.EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

		#endregion

		#region Windows Form Designer Event Handlers
	
		/// <summary>
		/// A user selection goes to m_General first and then redraws the preview, because
		/// SetDateDisplay reads only from m_General.
		/// </summary>
		void uxDateFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				// SelectedItem is null when the selection is cleared, so this line would throw;
				// outside loading it is reached only through user selection.
				m_General.DateFormat = uxDateFormat.SelectedItem.ToString();
				SetDateDisplay();
			}
		}

		/// <summary>
		/// The item's text is stored as it appears in the list; SetDateDisplay later matches that
		/// text by its "Slash" or "Dash" prefix.
		/// </summary>
		void uxDateSep_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_General.DateSeparator = uxDateSep.SelectedItem.ToString();
				SetDateDisplay();
			}
		}

		void uxTimeFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_General.TimeFormat = uxTimeFormat.SelectedItem.ToString();
				SetTimeDisplay();
			}
		}

		void uxTimeSep_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_General.TimeSeparator = uxTimeSep.SelectedItem.ToString();
				SetTimeDisplay();
			}
		}
		/// <summary>
		/// Sample rate follows the same guarded write as the other lists but has no preview to
		/// redraw.
		/// </summary>
		void uxSampleRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_General.SampleRate = uxSampleRate.SelectedItem.ToString();
			}
		}
		void uxADFir_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		#endregion 

		#region IChild Member Functions

		/// <summary>
		/// Switches between the tab pages and a read-only text view. The text box is created once
		/// and filled from m_General when the text view is first entered, so asking for the text
		/// view again does not refresh it; returning to Normal disposes it.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			// Layout is suspended while the tab control and the text box are swapped.
			// ResumeLayout(true) then performs the pending layout once, with the final set of
			// controls.
			this.SuspendLayout();
			if(newView == ChildViewType.ControllerGraphics)
			{
				if(m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					// The text box is removed from Panel2 before it is disposed, so the panel does
					// not keep a disposed child. Setting the field to null lets a later text-view
					// request build a fresh box.
					Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else
			{
				// A second request for the text view while one is shown is ignored, which keeps a
				// single text box in Panel2.
				if(m_rtfTextView == null)
				{
					// The tab control is hidden rather than removed. Returning to
					// ControllerGraphics only needs to make it visible again, and its selections
					// are kept.
					tabSections.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);
					
					// The text is read from m_General once, at creation. Changes made afterwards
					// show only after switching to ControllerGraphics and back.
					string text = m_General.GetTextViewData();
					m_rtfTextView.Text = text;

					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout(true);
		}

		#endregion

		#region IReloadDefaults Member Functions

		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_General).ReloadDefaults();
			// The lists are reloaded after the data object resets so the page and the samples show
			// the defaults.
			LoadData();
		}

		#endregion

		#region IChildPrint Member Functions

		/// <summary>
		/// The result is passed straight to the print controller's caller; an empty string means
		/// this page adds nothing to the printout.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			string text="";
			// m_General is asked for print text only if its type implements IChildPrint, matched
			// by name ignoring case; otherwise an empty string is printed.
			if(m_General.GetType().GetInterface("IChildPrint",true) != null)
				text = ((IChildPrint)m_General).GetPrintData(pc);
			return text;
		}

		#endregion 

		#region IChildSync Member Functions

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// The callback returns false for every command it is given. The result of
			// m_General.SendToIndicator is returned unchanged.
			DownloadErrorHandlerCallback screenError = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_General.SendToIndicator(indicatorComm, screenError);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// The page is reloaded even when the read fails, so it always reflects whatever
			// m_General holds afterwards.
			bool success = m_General.GetFromIndicator(indicatorComm);
			LoadData();
			return success;
		}

		#endregion 

		#region IClipboard Member Functions

		/// <summary>
		/// The clipboard members act only when the focused control derives from TextBoxBase. The
		/// text view's RichTextBox does; the list boxes do not.
		/// </summary>
		void IClipboard.Cut()
		{
			// Are we cutting text
			if(this.ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				System.Windows.Forms.TextBoxBase text = (System.Windows.Forms.TextBoxBase)this.ActiveControl;
				// With no selection, Cut is skipped, so the clipboard keeps its current contents.
				if(text.SelectionLength > 0)
					text.Cut();
			}
		}

		void IClipboard.Copy()
		{
			// Are we copying text
			if(this.ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				System.Windows.Forms.TextBoxBase text = (System.Windows.Forms.TextBoxBase)this.ActiveControl;
				if(text.SelectionLength > 0)
					text.Copy();
			}
		}

		/// <summary>
		/// Both the focus and the clipboard are checked, so with no text on the clipboard the
		/// focused box is left untouched.
		/// </summary>
		void IClipboard.Paste()
		{
			// Are we pasting text
			if(this.ActiveControl is System.Windows.Forms.TextBoxBase && Clipboard.ContainsText() == true)
				((System.Windows.Forms.TextBoxBase)this.ActiveControl).Paste();

		}

		void IClipboard.Undo()
		{
			// Are we undoing text
			if(this.ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				System.Windows.Forms.TextBoxBase text = (System.Windows.Forms.TextBoxBase)this.ActiveControl;
				// CanUndo guards the call, so Undo runs only when the box holds an undoable edit.
				if(text.CanUndo)
					text.Undo();
			}
		}


		/// <summary>
		/// The conditions here match Cut, so a cut command enabled from this property always finds
		/// a focused text box with a selection.
		/// </summary>
		bool IClipboard.CanCut
		{
			get
			{
				if(this.ActiveControl is System.Windows.Forms.TextBoxBase && ((System.Windows.Forms.TextBoxBase)this.ActiveControl).SelectionLength > 0)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Same condition as Copy: a focused TextBoxBase with at least one selected character.
		/// </summary>
		bool IClipboard.CanCopy 
		{
			get
			{
				if(this.ActiveControl is System.Windows.Forms.TextBoxBase && ((System.Windows.Forms.TextBoxBase)this.ActiveControl).SelectionLength > 0)
					return true;
				else
					return false;
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// Unlike Paste, this does not check the focused control, so it can report true
				// when Paste would do nothing.
				if(Clipboard.ContainsText())
					return true;

				return false;
			}
		}

		/// <summary>
		/// Mirrors Undo: true only for a focused TextBoxBase whose CanUndo is true.
		/// </summary>
		bool IClipboard.CanUndo 
		{
			get
			{
				// Are we undoing text
				if(this.ActiveControl is System.Windows.Forms.TextBoxBase && ((System.Windows.Forms.TextBoxBase)this.ActiveControl).CanUndo)
					return true;
				else
					return false;
			}
		}
				
		#endregion

        private void warmupSpinControl_ValueChanged(object sender, EventArgs e)
        {
            // The same loading guard as the list handlers applies here. LoadData setting Value
            // therefore does not write the value it just read back into m_General.
            if (!m_isLoading)
            {
                // NumericUpDown holds a decimal; with no decimal places set the cast keeps the
                // whole minutes from 0 to 10.
                m_General.Warmup = (int)warmupSpinControl.Value;
            }
        }
    }
}

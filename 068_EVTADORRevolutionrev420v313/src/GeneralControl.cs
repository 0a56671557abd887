/*
 * Shows the fields of a GeneralData object in a WinForms control and writes each user edit
 * straight back into that object. The constructor subscribes to the shared settings and then calls
 * LoadData. LoadData fills every list from the data object's HumanReadableArray and selects the
 * stored value, with m_isLoading raised so the change handlers don't write anything back during
 * that fill. After loading, each handler copies its control's value into the matching GeneralData
 * property, and the date and time handlers also rebuild sample previews. The interface members
 * hand printing, default reloading and indicator transfer to GeneralData, and they re-run LoadData
 * wherever the data may have changed underneath the controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev420.v313
{
    /// <summary>
    /// This is the UserControl that contains the UI for the GeneralData object.
    /// Use it as a display for the data and a means for allowing the user to change
    /// the GeneralData information.
    /// </summary>
	public class GeneralControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		#region Declarations

		/// <summary>
		/// The one data object behind this control, set in the constructor; LoadData reads from it
		/// and every handler writes into it directly, so there is no separate apply step.
		/// </summary>
		private GeneralData m_General;
        /// <summary>
        /// Non-null only while the text view is shown; SetView tests it against null to decide
        /// which view is active.
        /// </summary>
        private System.Windows.Forms.RichTextBox m_rtfTextView;
        /// <summary>
        /// Kept so Dispose can remove the handler from the same settings object it was added to.
        /// </summary>
        private AppSettings m_Settings;
        /// <summary>
        /// True only inside LoadData; handlers check it so that filling lists and setting
        /// SelectedIndex or Text in code doesn't echo back into m_General.
        /// </summary>
        private bool m_isLoading;

        /// <summary>
        /// Maximum characters the KeyPress handlers allow in both consecutive number boxes; seven
        /// digits top out at 9999999, well inside Int32.
        /// </summary>
        private const Int32 CONS_NUMBER_LEN = 7;
        /// <summary>
        /// Maximum characters txtUnitID_KeyPress lets the user type into the ID box.
        /// </summary>
        private const Int32 UNIT_ID_LEN = 7;
        internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		/// <summary>
		/// Shows the "Value out of range" icon beside a consecutive number box when its text fails
		/// to convert.
		/// </summary>
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal EVTADOR.Windows.Forms.ThemedTabPage TabPage1;
        internal EVTADOR.Windows.Forms.ThemedLabel label7;
		internal System.Windows.Forms.ListBox lstPowerup;
        internal EVTADOR.Windows.Forms.ThemedLabel label8;
        internal TextBox txtConsNbr;
        internal EVTADOR.Windows.Forms.ThemedLabel label9;
        internal TextBox txtConsNbrStart;
		internal System.Windows.Forms.ListBox lstRegulatory;
        internal EVTADOR.Windows.Forms.ThemedLabel label6;
        internal EVTADOR.Windows.Forms.ThemedLabel label5;
		internal System.Windows.Forms.TextBox txtUnitID;
		internal EVTADOR.Windows.Forms.ThemedGroupBox GroupBox1;
		internal System.Windows.Forms.ListBox lstTimeSep;
        internal EVTADOR.Windows.Forms.ThemedLabel label3;
        internal System.Windows.Forms.ListBox lstTimeFormat;
        internal EVTADOR.Windows.Forms.ThemedLabel label4;
        internal System.Windows.Forms.ListBox lstDateSep;
        internal EVTADOR.Windows.Forms.ThemedLabel label2;
        internal System.Windows.Forms.ListBox lstDateFormat;
        internal EVTADOR.Windows.Forms.ThemedLabel label1;
        internal EVTADOR.Revolution.Library.GradientLabel lblTimeDisplay;
        internal EVTADOR.Windows.Forms.ThemedLabel lblTime;
        internal EVTADOR.Revolution.Library.GradientLabel lblDateDisplay;
        internal EVTADOR.Windows.Forms.ThemedLabel lblDate;
		internal EVTADOR.Windows.Forms.ThemedGroupBox GroupBox2;
        internal EVTADOR.Windows.Forms.ThemedLabel label10;
        internal System.Windows.Forms.ListBox lstSampleSize;
        internal EVTADOR.Windows.Forms.ThemedLabel label12;
        internal System.Windows.Forms.ListBox lstCountMode;
        private EVTADOR.Windows.Forms.ThemedTabPage TabPage2;
        internal EVTADOR.Windows.Forms.ThemedLabel themedLabel1;
        /// <summary>
        /// A drop-down-list ComboBox, so its handler reads Text, which equals the selected item's
        /// text.
        /// </summary>
        private ComboBox accumulateList;
        private ComboBox streamRateList;
        internal EVTADOR.Windows.Forms.ThemedLabel themedLabel2;
		/// <summary>
		/// Owns ErrorProvider1 and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion


		/// <summary>
		/// Constructor needs a GeneralData object to populate the UI with.
		/// </summary>
		/// <param name="GeneralObj">The GeneralData object.</param>
		public GeneralControl(GeneralData GeneralObj)
		{
			//
			// This call is required by the Windows.Forms Designer.
			//
			InitializeComponent();

			// Register with the settings singleton
			m_Settings = AppSettings.Create();
			// Removed again in Dispose; without that, the settings object would keep a reference
			// to this control after it is disposed.
			m_Settings.SettingsChanged += SettingsChanged;
			// The title's tile image is copied here once and again whenever settings change.
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            // Must be assigned before LoadData, which dereferences it on its first line of work.
            m_General = GeneralObj;

			LoadData();
		}

		/// <summary>
        /// Populate the screen.
		/// </summary>
		private void LoadData()
		{
            // Set before any Items.Clear, AddRange or SelectedIndex call, because those raise
            // SelectedIndexChanged.
            m_isLoading = true;
            // Powerup Mode
            lstPowerup.Items.Clear(); 
            // List contents come from the data object's own option list, not from the designer.
            lstPowerup.Items.AddRange(m_General.PowerupModes.HumanReadableArray);
            // FindStringExact returns -1 when the stored text is not in the list, and
            // SelectedIndex -1 leaves nothing selected rather than throwing.
            lstPowerup.SelectedIndex = lstPowerup.FindStringExact(m_General.PowerupMode);

            // Consec number and id number
            txtConsNbrStart.Text = m_General.ConsNumberStartup.ToString();
            // Setting Text raises TextChanged; the handler skips parsing while loading, so the
            // stored number isn't rewritten.
            txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();
            // The ID is shown as raw text; no parsing is involved.
            txtUnitID.Text = m_General.UnitID;

            // Regulatory
            lstRegulatory.Items.Clear();
            lstRegulatory.Items.AddRange(m_General.Regulatorys.HumanReadableArray);
            lstRegulatory.SelectedIndex = lstRegulatory.FindStringExact(m_General.Regulatory);

            // Serial stream rate
            streamRateList.Items.Clear();
            streamRateList.Items.AddRange(m_General.StreamRateList.HumanReadableArray);
            // streamRateList is a ComboBox but follows the same find-and-select pattern.
            streamRateList.SelectedIndex = streamRateList.FindStringExact(m_General.StreamRate);

            // Accumulator value
            accumulateList.Items.Clear();
            accumulateList.Items.AddRange(m_General.AccumulateValues.HumanReadableArray);
            accumulateList.SelectedIndex = accumulateList.FindStringExact(m_General.Accumulate);

            // Count mode
            lstCountMode.Items.Clear();
            lstCountMode.Items.AddRange(m_General.CountModes.HumanReadableArray);
            lstCountMode.SelectedIndex = lstCountMode.FindStringExact(m_General.CountMode);

            // Sample size
            lstSampleSize.Items.Clear();
            lstSampleSize.Items.AddRange(m_General.SampleSizes.HumanReadableArray);
            lstSampleSize.SelectedIndex = lstSampleSize.FindStringExact(m_General.SampleSize);

            // Date Format
            lstDateFormat.Items.Clear();
            lstDateFormat.Items.AddRange(m_General.DateFormats.HumanReadableArray);
            lstDateFormat.SelectedIndex = lstDateFormat.FindStringExact(m_General.DateFormat);

            // Date Separator
            lstDateSep.Items.Clear();
            lstDateSep.Items.AddRange(m_General.DateSeparators.HumanReadableArray);
            lstDateSep.SelectedIndex = lstDateSep.FindStringExact(m_General.DateSeparator);

            // Time Format
            lstTimeFormat.Items.Clear();
            lstTimeFormat.Items.AddRange(m_General.TimeFormats.HumanReadableArray);
            lstTimeFormat.SelectedIndex = lstTimeFormat.FindStringExact(m_General.TimeFormat);

            // Time Separators
            lstTimeSep.Items.Clear();
            lstTimeSep.Items.AddRange(m_General.TimeSeparators.HumanReadableArray);
            lstTimeSep.SelectedIndex = lstTimeSep.FindStringExact(m_General.TimeSeparator);

            // Previews are built from m_General's values, not from the lists, so they reflect
            // stored settings even when no list item matched.
            SetDateDisplay();
            SetTimeDisplay();
            // Cleared only after the previews, so every write above stays silent.
            m_isLoading = false;
		}

        /// <summary>
        /// Generate the date display based on the chosen format and separator.
        /// </summary>
        private void SetDateDisplay()
        {
            // Chosen from the prefix of the stored separator text, not from the list index.
            string separator;

            // Set the separator
            if (m_General.DateSeparator.StartsWith("Slash"))
            {
                separator = "/";
            }
            else if (m_General.DateSeparator.StartsWith("Dash"))
            {
                separator = "-";
            }
            else
            {
                // Any separator text not starting with "Slash" or "Dash" falls through to a
                // semicolon.
                separator = ";";
            }

            // Generate the date based on the format
            lblDateDisplay.Text = "";
            // Format strings are matched exactly; a value other than these four leaves the preview
            // empty because of the clearing line above. The sample is always 31 December 1999 with
            // a four-digit year.
            if (m_General.DateFormat == "MMDDYY")
            {
                lblDateDisplay.Text = "12" + separator + "31" + separator + "1999";
            }
            else if (m_General.DateFormat == "DDMMYY")
            {
                // Example: DateFormat "DDMMYY" with a separator starting "Dash" gives
                // "31-12-1999".
                lblDateDisplay.Text = "31" + separator + "12" + separator + "1999";
            }
            else if (m_General.DateFormat == "YYMMDD")
            {
                lblDateDisplay.Text = "1999" + separator + "12" + separator + "31";
            }
            else if (m_General.DateFormat == "YYDDMM")
            {
                lblDateDisplay.Text = "1999" + separator + "31" + separator + "12";
            }
        }

        /// <summary>
        /// Generate the time display based on the chosen format and separator.
        /// </summary>
        private void SetTimeDisplay()
        {
            // Any separator text not starting with "Colon" gives a comma.
            string separator;

            // Set the separator
            if (m_General.TimeSeparator.StartsWith("Colon"))
            {
                separator = ":";
            }
            else
            {
                separator = ",";
            }

            // Generate the time based on the format
            lblTimeDisplay.Text = "";
            // Formats starting with "12" show the 12-hour sample "10:30PM"; every other format
            // shows the same instant as "22:30". With a comma separator the 12-hour sample becomes
            // "10,30PM".
            if (m_General.TimeFormat.StartsWith("12"))
            {
                lblTimeDisplay.Text = "10" + separator + "30PM";
            }
            else
            {
                lblTimeDisplay.Text = "22" + separator + "30";
            }
        }

        /// <summary>
        /// Controls whether to handle errors on Download operations or not.
        /// </summary>
        /// <param name="Command">the command were attempting.</param>
        /// <returns>True tells DownloadScreen() to continue on command errors, False halts.</returns>
        private bool DownloadScreenErrHandler(string Command)
        {
            // Passed as the DownloadErrorHandlerCallback in IChildSync.SendToIndicator; Command is
            // not examined, so every command error gets the same answer.
            return false;
        }

  
		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            // The settings handler and components are released only on the explicit-dispose path,
            // matching the subscription made in the constructor.
            if (disposing)
            {
                // Unwire events
                m_Settings.SettingsChanged -= SettingsChanged;

                // Get rid of components.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base class disposes the child controls added in InitializeComponent.
            base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new EVTADOR.Windows.Forms.ThemedTabPage();
            this.accumulateList = new System.Windows.Forms.ComboBox();
            this.themedLabel1 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.GroupBox2 = new EVTADOR.Windows.Forms.ThemedGroupBox();
            this.lstSampleSize = new System.Windows.Forms.ListBox();
            this.label12 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lstCountMode = new System.Windows.Forms.ListBox();
            this.label10 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.txtUnitID = new System.Windows.Forms.TextBox();
            this.label5 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.txtConsNbrStart = new System.Windows.Forms.TextBox();
            this.label9 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.txtConsNbr = new System.Windows.Forms.TextBox();
            this.label8 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lstPowerup = new System.Windows.Forms.ListBox();
            this.label7 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lstRegulatory = new System.Windows.Forms.ListBox();
            this.label6 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.TabPage2 = new EVTADOR.Windows.Forms.ThemedTabPage();
            this.GroupBox1 = new EVTADOR.Windows.Forms.ThemedGroupBox();
            this.lstTimeSep = new System.Windows.Forms.ListBox();
            this.label3 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lstTimeFormat = new System.Windows.Forms.ListBox();
            this.label4 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lstDateSep = new System.Windows.Forms.ListBox();
            this.label2 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lstDateFormat = new System.Windows.Forms.ListBox();
            this.label1 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lblTimeDisplay = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblTime = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lblDateDisplay = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblDate = new EVTADOR.Windows.Forms.ThemedLabel();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.streamRateList = new System.Windows.Forms.ComboBox();
            this.themedLabel2 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.GroupBox1.SuspendLayout();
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
            this.lblTitle.Text = " Program";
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
            this.tabSections.Controls.Add(this.TabPage2);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(4, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.streamRateList);
            this.TabPage1.Controls.Add(this.themedLabel2);
            this.TabPage1.Controls.Add(this.accumulateList);
            this.TabPage1.Controls.Add(this.themedLabel1);
            this.TabPage1.Controls.Add(this.GroupBox2);
            this.TabPage1.Controls.Add(this.txtUnitID);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.txtConsNbrStart);
            this.TabPage1.Controls.Add(this.label9);
            this.TabPage1.Controls.Add(this.txtConsNbr);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.lstPowerup);
            this.TabPage1.Controls.Add(this.label7);
            this.TabPage1.Controls.Add(this.lstRegulatory);
            this.TabPage1.Controls.Add(this.label6);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 1;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // accumulateList
            // 
            this.accumulateList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.accumulateList.Location = new System.Drawing.Point(34, 274);
            this.accumulateList.Name = "accumulateList";
            this.accumulateList.Size = new System.Drawing.Size(168, 21);
            this.accumulateList.TabIndex = 9;
            this.accumulateList.SelectedIndexChanged += new System.EventHandler(this.accumulateList_SelectedIndexChanged);
            // 
            // themedLabel1
            // 
            this.themedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.themedLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.themedLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.themedLabel1.Location = new System.Drawing.Point(34, 258);
            this.themedLabel1.Name = "themedLabel1";
            this.themedLabel1.Size = new System.Drawing.Size(168, 16);
            this.themedLabel1.TabIndex = 8;
            this.themedLabel1.Text = "Accumulator";
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.lstSampleSize);
            this.GroupBox2.Controls.Add(this.label12);
            this.GroupBox2.Controls.Add(this.lstCountMode);
            this.GroupBox2.Controls.Add(this.label10);
            this.GroupBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.GroupBox2.Location = new System.Drawing.Point(248, 97);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(202, 226);
            this.GroupBox2.TabIndex = 14;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Piece Count";
            // 
            // lstSampleSize
            // 
            this.lstSampleSize.Location = new System.Drawing.Point(17, 128);
            this.lstSampleSize.Name = "lstSampleSize";
            this.lstSampleSize.Size = new System.Drawing.Size(170, 82);
            this.lstSampleSize.TabIndex = 3;
            this.lstSampleSize.SelectedIndexChanged += new System.EventHandler(this.lstSampleSize_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label12.Location = new System.Drawing.Point(17, 112);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(170, 16);
            this.label12.TabIndex = 2;
            this.label12.Text = "Sample Size";
            // 
            // lstCountMode
            // 
            this.lstCountMode.IntegralHeight = false;
            this.lstCountMode.Location = new System.Drawing.Point(15, 48);
            this.lstCountMode.Name = "lstCountMode";
            this.lstCountMode.Size = new System.Drawing.Size(170, 44);
            this.lstCountMode.TabIndex = 1;
            this.lstCountMode.SelectedIndexChanged += new System.EventHandler(this.lstCountMode_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(16, 32);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(170, 16);
            this.label10.TabIndex = 0;
            this.label10.Text = "Count Mode";
            // 
            // txtUnitID
            // 
            this.txtUnitID.Location = new System.Drawing.Point(34, 225);
            this.txtUnitID.Name = "txtUnitID";
            this.txtUnitID.Size = new System.Drawing.Size(168, 21);
            this.txtUnitID.TabIndex = 7;
            this.txtUnitID.TextChanged += new System.EventHandler(this.txtUnitID_TextChanged);
            this.txtUnitID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUnitID_KeyPress);
            this.txtUnitID.Leave += new System.EventHandler(this.txtUnitID_Leave);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(34, 209);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(168, 16);
            this.label5.TabIndex = 6;
            this.label5.Text = "ID Number";
            // 
            // txtConsNbrStart
            // 
            this.txtConsNbrStart.Location = new System.Drawing.Point(34, 121);
            this.txtConsNbrStart.Name = "txtConsNbrStart";
            this.txtConsNbrStart.Size = new System.Drawing.Size(168, 21);
            this.txtConsNbrStart.TabIndex = 3;
            this.txtConsNbrStart.TextChanged += new System.EventHandler(this.txtConsNbrStart_TextChanged);
            this.txtConsNbrStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConsNbrStart_KeyPress);
            this.txtConsNbrStart.Leave += new System.EventHandler(this.txtConsNbrStart_Leave);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(34, 105);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(168, 14);
            this.label9.TabIndex = 2;
            this.label9.Text = "Consecutive Number Start";
            // 
            // txtConsNbr
            // 
            this.txtConsNbr.Location = new System.Drawing.Point(34, 170);
            this.txtConsNbr.Name = "txtConsNbr";
            this.txtConsNbr.Size = new System.Drawing.Size(168, 21);
            this.txtConsNbr.TabIndex = 5;
            this.txtConsNbr.TextChanged += new System.EventHandler(this.txtConsNbr_TextChanged);
            this.txtConsNbr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConsNbr_KeyPress);
            this.txtConsNbr.Leave += new System.EventHandler(this.txtConsNbr_Leave);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(34, 154);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(168, 16);
            this.label8.TabIndex = 4;
            this.label8.Text = "Consecutive Number";
            // 
            // lstPowerup
            // 
            this.lstPowerup.IntegralHeight = false;
            this.lstPowerup.Location = new System.Drawing.Point(34, 31);
            this.lstPowerup.Name = "lstPowerup";
            this.lstPowerup.Size = new System.Drawing.Size(168, 60);
            this.lstPowerup.TabIndex = 1;
            this.lstPowerup.SelectedIndexChanged += new System.EventHandler(this.lstPowerup_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(34, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(168, 16);
            this.label7.TabIndex = 0;
            this.label7.Text = "Powerup Mode";
            // 
            // lstRegulatory
            // 
            this.lstRegulatory.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lstRegulatory.IntegralHeight = false;
            this.lstRegulatory.Location = new System.Drawing.Point(266, 31);
            this.lstRegulatory.Name = "lstRegulatory";
            this.lstRegulatory.Size = new System.Drawing.Size(168, 60);
            this.lstRegulatory.TabIndex = 13;
            this.lstRegulatory.SelectedIndexChanged += new System.EventHandler(this.lstRegulatory_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(266, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(168, 16);
            this.label6.TabIndex = 12;
            this.label6.Text = "Regulatory";
            // 
            // TabPage2
            // 
            this.TabPage2.Controls.Add(this.GroupBox1);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Size = new System.Drawing.Size(476, 394);
            this.TabPage2.TabIndex = 2;
            this.TabPage2.Text = "Formatting";
            this.TabPage2.UseVisualStyleBackColor = true;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.lstTimeSep);
            this.GroupBox1.Controls.Add(this.label3);
            this.GroupBox1.Controls.Add(this.lstTimeFormat);
            this.GroupBox1.Controls.Add(this.label4);
            this.GroupBox1.Controls.Add(this.lstDateSep);
            this.GroupBox1.Controls.Add(this.label2);
            this.GroupBox1.Controls.Add(this.lstDateFormat);
            this.GroupBox1.Controls.Add(this.label1);
            this.GroupBox1.Controls.Add(this.lblTimeDisplay);
            this.GroupBox1.Controls.Add(this.lblTime);
            this.GroupBox1.Controls.Add(this.lblDateDisplay);
            this.GroupBox1.Controls.Add(this.lblDate);
            this.GroupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.GroupBox1.Location = new System.Drawing.Point(28, 34);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(424, 234);
            this.GroupBox1.TabIndex = 12;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Formats";
            // 
            // lstTimeSep
            // 
            this.lstTimeSep.Location = new System.Drawing.Point(248, 160);
            this.lstTimeSep.Name = "lstTimeSep";
            this.lstTimeSep.Size = new System.Drawing.Size(144, 56);
            this.lstTimeSep.TabIndex = 4;
            this.lstTimeSep.SelectedIndexChanged += new System.EventHandler(this.lstTimeSep_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(248, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(144, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Time Separator";
            // 
            // lstTimeFormat
            // 
            this.lstTimeFormat.Location = new System.Drawing.Point(248, 72);
            this.lstTimeFormat.Name = "lstTimeFormat";
            this.lstTimeFormat.Size = new System.Drawing.Size(144, 56);
            this.lstTimeFormat.TabIndex = 3;
            this.lstTimeFormat.SelectedIndexChanged += new System.EventHandler(this.lstTimeFormat_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(248, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(144, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "Time Format";
            // 
            // lstDateSep
            // 
            this.lstDateSep.Location = new System.Drawing.Point(32, 160);
            this.lstDateSep.Name = "lstDateSep";
            this.lstDateSep.Size = new System.Drawing.Size(144, 56);
            this.lstDateSep.TabIndex = 2;
            this.lstDateSep.SelectedIndexChanged += new System.EventHandler(this.lstDateSep_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(32, 144);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Date Separator";
            // 
            // lstDateFormat
            // 
            this.lstDateFormat.Location = new System.Drawing.Point(32, 72);
            this.lstDateFormat.Name = "lstDateFormat";
            this.lstDateFormat.Size = new System.Drawing.Size(144, 56);
            this.lstDateFormat.TabIndex = 1;
            this.lstDateFormat.SelectedIndexChanged += new System.EventHandler(this.lstDateFormat_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(32, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Date Format";
            // 
            // lblTimeDisplay
            // 
            this.lblTimeDisplay.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTimeDisplay.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblTimeDisplay.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblTimeDisplay.ColorRight = System.Drawing.SystemColors.Control;
            this.lblTimeDisplay.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblTimeDisplay.EnableColorBorder = true;
            this.lblTimeDisplay.EnableGradient = true;
            this.lblTimeDisplay.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblTimeDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTimeDisplay.Location = new System.Drawing.Point(280, 20);
            this.lblTimeDisplay.Name = "lblTimeDisplay";
            this.lblTimeDisplay.Size = new System.Drawing.Size(112, 20);
            this.lblTimeDisplay.TabIndex = 3;
            this.lblTimeDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime
            // 
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTime.Location = new System.Drawing.Point(232, 24);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(40, 16);
            this.lblTime.TabIndex = 2;
            this.lblTime.Text = "Time:";
            // 
            // lblDateDisplay
            // 
            this.lblDateDisplay.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblDateDisplay.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblDateDisplay.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblDateDisplay.ColorRight = System.Drawing.SystemColors.Control;
            this.lblDateDisplay.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblDateDisplay.EnableColorBorder = true;
            this.lblDateDisplay.EnableGradient = true;
            this.lblDateDisplay.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblDateDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDateDisplay.Location = new System.Drawing.Point(68, 20);
            this.lblDateDisplay.Name = "lblDateDisplay";
            this.lblDateDisplay.Size = new System.Drawing.Size(108, 20);
            this.lblDateDisplay.TabIndex = 1;
            this.lblDateDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDate
            // 
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDate.Location = new System.Drawing.Point(24, 22);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(40, 16);
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = "Date:";
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("ErrorProvider1.Icon")));
            // 
            // streamRateList
            // 
            this.streamRateList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.streamRateList.Location = new System.Drawing.Point(34, 324);
            this.streamRateList.Name = "streamRateList";
            this.streamRateList.Size = new System.Drawing.Size(168, 21);
            this.streamRateList.TabIndex = 11;
            this.streamRateList.SelectedIndexChanged += new System.EventHandler(this.streamRateList_SelectedIndexChanged);
            // 
            // themedLabel2
            // 
            this.themedLabel2.BackColor = System.Drawing.Color.Transparent;
            this.themedLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.themedLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.themedLabel2.Location = new System.Drawing.Point(34, 308);
            this.themedLabel2.Name = "themedLabel2";
            this.themedLabel2.Size = new System.Drawing.Size(168, 16);
            this.themedLabel2.TabIndex = 10;
            this.themedLabel2.Text = "Stream Rate";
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
            this.TabPage1.PerformLayout();
            this.GroupBox2.ResumeLayout(false);
            this.TabPage2.ResumeLayout(false);
            this.GroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        #region Events

        /// <summary>
        /// Skipped during LoadData; otherwise the combo's Text becomes the stored accumulator
        /// value.
        /// </summary>
        private void accumulateList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                m_General.Accumulate = accumulateList.Text;
            }
        }

        /// <summary>
        /// Re-reads both tile values on every settings change so the title follows the shared
        /// setting.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        /// <summary>
        /// Set the data into the object field.
        /// </summary>
        /// <param name="sender">The ListBox.</param>
        /// <param name="e">Event.</param>
        private void lstDateFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The property is written before SetDateDisplay runs, because the preview reads
            // m_General rather than the list.
            if (!m_isLoading)
            {
                m_General.DateFormat = lstDateFormat.SelectedItem.ToString();
                SetDateDisplay();
            }
        }

        /// <summary>
        /// Set the data into the object field.
        /// </summary>
        /// <param name="sender">The ListBox.</param>
        /// <param name="e">Event.</param>
        private void lstDateSep_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                // Same order as the format handler: store first, then rebuild the date preview
                // from the stored values.
                m_General.DateSeparator = lstDateSep.SelectedItem.ToString();
                SetDateDisplay();
            }
        }

        /// <summary>
        /// Set the data into the object field.
        /// </summary>
        /// <param name="sender">The ListBox.</param>
        /// <param name="e">Event.</param>
        private void lstTimeFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                // Stores the format, then rebuilds the time preview from the stored values.
                m_General.TimeFormat = lstTimeFormat.SelectedItem.ToString();
                SetTimeDisplay();
            }
        }

        /// <summary>
        /// Set the data into the object field.
        /// </summary>
        /// <param name="sender">The ListBox.</param>
        /// <param name="e">Event.</param>
        private void lstTimeSep_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                // Example: picking an item starting "Colon" while the format starts with "12"
                // makes the preview "10:30PM".
                m_General.TimeSeparator = lstTimeSep.SelectedItem.ToString();
                SetTimeDisplay();
            }
        }

        /// <summary>
        /// Set the data into the object field.
        /// </summary>
        /// <param name="sender">The ListBox.</param>
        /// <param name="e">Event.</param>
        private void lstPowerup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                // Stores the selected item's text exactly as shown in the list.
                m_General.PowerupMode = lstPowerup.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Set the data into the object field.
        /// </summary>
        /// <param name="sender">The TextBox.</param>
        /// <param name="e">Event.</param>
        private void txtConsNbrStart_TextChanged(object sender, System.EventArgs e)
        {
            // Parses on every keystroke. Convert.ToInt32 throws FormatException for empty or
            // non-numeric text and OverflowException for values beyond Int32; both land in the
            // catch, and the property keeps its last good value. Typing "12a" leaves 12 stored and
            // shows the error icon.
            try
            {
                if (!m_isLoading)
                {
                    m_General.ConsNumberStartup = Convert.ToInt32(txtConsNbrStart.Text);
                    // An empty message removes the error icon once the text parses.
                    ErrorProvider1.SetError(txtConsNbrStart, "");
                }
            }
            catch
            {
                // Places the icon left of the box before the message is set.
                ErrorProvider1.SetIconAlignment(txtConsNbrStart, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtConsNbrStart, "Value out of range");
            }
        }

        /// <summary>
        /// Set the data into the object field.
        /// </summary>
        /// <param name="sender">The TextBox.</param>
        /// <param name="e">Event.</param>
        private void txtConsNbrStart_Leave(object sender, System.EventArgs e)
        {
            // Discards any unparsed text on leaving. This assignment raises TextChanged, which
            // parses the valid number and clears the error: "12a" becomes "12" with no icon.
            txtConsNbrStart.Text = m_General.ConsNumberStartup.ToString();
        }

        private void txtConsNbrStart_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Backspace (char 8) is always let through; any other key is swallowed once the box
            // holds seven characters. Non-digits are not filtered here; they are caught by the
            // conversion in TextChanged.
            if ((e.KeyChar != (char)8) && (txtConsNbrStart.Text.Length >= CONS_NUMBER_LEN))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Set the data into the object field.
        /// </summary>
        /// <param name="sender">The TextBox.</param>
        /// <param name="e">Event.</param>
        private void txtConsNbr_TextChanged(object sender, System.EventArgs e)
        {
            // Same parse-per-keystroke and error-icon behaviour as the start box, but for
            // ConsecutiveNumber.
            try
            {
                if (!m_isLoading)
                {
                    m_General.ConsecutiveNumber = Convert.ToInt32(txtConsNbr.Text);
                    ErrorProvider1.SetError(txtConsNbr, "");
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtConsNbr, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtConsNbr, "Value out of range");
            }
        }

        /// <summary>
        /// Set the data into the object field.
        /// </summary>
        /// <param name="sender">The TextBox.</param>
        /// <param name="e">Event.</param>
        private void txtConsNbr_Leave(object sender, System.EventArgs e)
        {
            // Restores the last valid stored number on leaving, which also clears any error icon
            // through TextChanged.
            txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();
        }

        private void txtConsNbr_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Same seven-character cap as the start box, with backspace always allowed.
            if ((e.KeyChar != (char)8) && (txtConsNbr.Text.Length >= CONS_NUMBER_LEN))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Set the data into the object field.
        /// </summary>
        /// <param name="sender">The ListBox.</param>
        /// <param name="e">Event.</param>
        private void lstRegulatory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                // Stores the selected item's text exactly as shown.
                m_General.Regulatory = lstRegulatory.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Set the data into the object field.
        /// </summary>
        /// <param name="sender">The TextBox.</param>
        /// <param name="e">Event.</param>
        private void txtUnitID_TextChanged(object sender, System.EventArgs e)
        {
            // Stored as raw text with no conversion, so this box has no error path.
            if (!m_isLoading)
            {
                m_General.UnitID = txtUnitID.Text;
            }
        }

        /// <summary>
        /// Set the data into the object field.
        /// </summary>
        /// <param name="sender">The TextBox.</param>
        /// <param name="e">Event.</param>
        private void txtUnitID_Leave(object sender, System.EventArgs e)
        {
            // Rewrites the box from the stored ID on leaving; while not loading, this matches what
            // TextChanged already stored.
            txtUnitID.Text = m_General.UnitID.ToString();
        }

        private void txtUnitID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Caps the ID at seven typed characters; backspace is always allowed.
            if ((e.KeyChar != (char)8) && (txtUnitID.Text.Length >= UNIT_ID_LEN))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Set the data into the object field.
        /// </summary>
        /// <param name="sender">The ListBox.</param>
        /// <param name="e">Event.</param>
        private void lstCountMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                // Stores the selected count mode text.
                m_General.CountMode = lstCountMode.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Set the data into the object field.
        /// </summary>
        /// <param name="sender">The ListBox.</param>
        /// <param name="e">Event.</param>
        private void lstSampleSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                // Stores the selected sample size text.
                m_General.SampleSize = lstSampleSize.SelectedItem.ToString();
            }
        }

        #endregion Events

        #region IChildView

        /// <summary>
        /// Hide the current view.
        /// </summary>
        /// <param name="newView">The view to switch to.</param>
        void IChildView.SetView(ChildViewType newView)
        {
            // Layout stays suspended while controls are swapped, and the final ResumeLayout(true)
            // lays them out once.
            this.SuspendLayout();

            // If we're going to the wizard view
            if (newView == ChildViewType.ControllerGraphics)
            {
                // If the text view is displayed, hide it and remove it
                if (m_rtfTextView != null)
                {
                    // The text box is hidden, removed, disposed and nulled, so the next switch to
                    // text view builds a fresh one from current data.
                    m_rtfTextView.Visible = false;
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                // Make the wizard page visible
                tabSections.Visible = true;
             }

            // If we're going to the text view
            else
            {
                // If the text view is not displayed
                if (m_rtfTextView == null)
                {
                    // Hide the wizard page with the generated data
                    tabSections.Visible = false;

                    // Create the text view control and add it to the display panel
                    m_rtfTextView = new System.Windows.Forms.RichTextBox();
                    // Fills Panel2 in place of the hidden tab control.
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    // Only ControllerGraphics shows the tabs; any other view type comes here. If
                    // the text view already exists, nothing changes, so its text stays as it was
                    // when first built.
                    Panel2.Controls.Add(m_rtfTextView);

                    // Get and display the text view data.
                    string textView = m_General.GetTextViewData();
                    // A snapshot of the data at this moment; no handler is attached, so edits
                    // typed here don't reach m_General.
                    m_rtfTextView.Text = textView;

                    // Window colour is set so the text view looks like a normal editable page.
                    m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            // Resume the layout
            this.ResumeLayout(true);
        }

        #endregion IChildView

        #region ReloadDefaults

        /// <summary>
        /// The data object is reset first and LoadData runs second so the controls show the new
        /// defaults; reversing them would display the old values.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_General).ReloadDefaults();
            LoadData();
        }

        #endregion ReloadDefaults

        #region IChildPrint

        /// <summary>
        /// Get the data to be printed from the MIDL object.
        /// </summary>
        /// <param name="pc">The printcontroller sending the request.</param>
        /// <returns>A string containing the formatted text to print.</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Printing is handed entirely to the data object; this control adds nothing to the
            // text.
            return ((IChildPrint)m_General).GetPrintData(pc);
        }

        #endregion IChildPrint

        #region IChildSynch

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // Wraps DownloadScreenErrHandler so the data object can consult it during the
            // download.
            DownloadErrorHandlerCallback downloadErrHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);

            // The data object's result is returned unchanged to the caller.
            return m_General.SendToIndicator(indicatorComm, downloadErrHandler);
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // LoadData runs even when the read reports failure, so the screen always shows
            // whatever m_General holds afterwards.
            bool retVal = m_General.GetFromIndicator(indicatorComm);
            LoadData();
            return retVal;
        }

        #endregion IChildSynch

        #region IClipboard

        /// <summary>
        /// Applies only when the focused control is a TextBoxBase (one of the text boxes, or the
        /// RichTextBox in text view); list selections are ignored.
        /// </summary>
        void IClipboard.Cut()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase ctrl = (TextBoxBase)this.ActiveControl;
                // Cut runs only when something is selected.
                if (ctrl.SelectionLength > 0)
                {
                    ctrl.Cut();
                }
            }
        }

        /// <summary>
        /// Same checks as Cut, but copies without removing the selection.
        /// </summary>
        void IClipboard.Copy()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase ctrl = (TextBoxBase)this.ActiveControl;
                if (ctrl.SelectionLength > 0)
                {
                    ctrl.Copy();
                }
            }
        }

        /// <summary>
        /// Pasted text reaches the data through the box's TextChanged handler, just like typed
        /// input.
        /// </summary>
        void IClipboard.Paste()
        {
            if ((this.ActiveControl is TextBoxBase) &&
                Clipboard.ContainsText())
            {
                ((TextBoxBase)this.ActiveControl).Paste();
            }
        }

        /// <summary>
        /// Undo runs only when the focused text box reports CanUndo.
        /// </summary>
        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase ctrl = (TextBoxBase)this.ActiveControl;
                if (ctrl.CanUndo)
                {
                    ctrl.Undo();
                }
            }
        }

        /// <summary>
        /// Uses the same two conditions as Cut, so a caller enabling a menu from this matches what
        /// Cut will do.
        /// </summary>
        bool IClipboard.CanCut
        {
            get
            {
                return (this.ActiveControl is TextBoxBase) && 
                       (((TextBoxBase)this.ActiveControl).SelectionLength > 0);
            }
        }

        /// <summary>
        /// Same test as CanCut, because copying also needs a focused text box with a selection.
        /// </summary>
        bool IClipboard.CanCopy
        {
            get
            {
                return (this.ActiveControl is TextBoxBase) &&
                       (((TextBoxBase)this.ActiveControl).SelectionLength > 0);
            }
        }

        /// <summary>
        /// Checks the clipboard only; Paste itself also requires a focused text box.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                return Clipboard.ContainsText();
            }
        }

        /// <summary>
        /// True only when the focused control is a text box that can undo, the same test Undo
        /// applies.
        /// </summary>
        bool IClipboard.CanUndo
        {
            get
            {
                return (this.ActiveControl is TextBoxBase) &&
                       (((TextBoxBase)this.ActiveControl).CanUndo);
            }
        }

        #endregion IClipboard

        /// <summary>
        /// Reads Text from the drop-down-list combo, which equals the selected item's text.
        /// </summary>
        private void streamRateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                // Skipped during LoadData, like every other handler that writes to m_General.
                m_General.StreamRate = streamRateList.Text;
            }
        }
    }
}

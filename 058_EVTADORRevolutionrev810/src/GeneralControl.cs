/*
 * A Windows Forms user control that edits one GeneralData object through four tabs of list boxes,
 * text boxes and a combo box. LoadData fills every control from the data object, and the change
 * handlers write each user edit back into it. The shared m_isLoading flag stops those handlers
 * from writing while LoadData is filling the controls. Reading from the indicator and reloading
 * defaults both change the data object first and then call LoadData again; sending to the
 * indicator does not reload. Settings-change events keep the title tiling current, and clipboard
 * commands act on whichever text box is active.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using System.Globalization;

namespace EVTADOR.Revolution.rev810
{
	/// <summary>
	/// Summary description for GeneralControl.
	/// </summary>
	public class GeneralControl : System.Windows.Forms.UserControl, 
      IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
        /// <summary>
        /// Upper limit on the length of txtConsNbr's text. It is enforced only in
        /// txtConsNbr_KeyPress, so it limits typed keystrokes and nothing else.
        /// </summary>
        const int CONS_NUMBER_LEN = 7;

        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        internal System.Windows.Forms.Label lblDate;
        internal System.Windows.Forms.Label lblTime;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.ListBox lstDateFormat;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ListBox lstDateSep;
        internal System.Windows.Forms.ListBox lstTimeSep;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ListBox lstTimeFormat;
        internal System.Windows.Forms.Label label4;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal EVTADOR.Revolution.Library.GradientLabel lblDateDisplay;
        internal EVTADOR.Revolution.Library.GradientLabel lblTimeDisplay;
        internal System.Windows.Forms.TabPage TabPage2;
        internal System.Windows.Forms.ListBox lstPeakHold;
        internal System.Windows.Forms.Label label5;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
        internal System.Windows.Forms.TextBox txtConsNbr;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.ListBox lstPowerup;
        internal System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ListBox lstTruckMode;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ListBox lstTareFunction;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ListBox lstChannels;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ListBox lstTotals;
        private System.Windows.Forms.ListBox lstPulseInput;
        private System.Windows.Forms.ListBox lstAnalogFilter;
        private System.Windows.Forms.ListBox lstFrequency;
        private System.Windows.Forms.ListBox lstResolution;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cboBargraphReference;
        private System.Windows.Forms.ListBox lstBargraphMode;
        private System.Windows.Forms.TextBox txtBargraphBandValue;
        private System.ComponentModel.Container components;

        /// <summary>
        /// The data object that every control reads from and writes to. It must be non-null,
        /// because the constructor calls LoadData, which dereferences it right away.
        /// </summary>
        GeneralData m_General = null;
        /// <summary>
        /// Exists only while the text view is shown and is null in the graphics view. SetView uses
        /// that null to tell which view is current.
        /// </summary>
        RichTextBox m_rtfTextView = null;
        AppSettings m_Settings;
        /// <summary>
        /// True only while LoadData runs. Each write-back handler checks it, so selections made by
        /// code during a reload are not pushed back into m_General. It also keeps the date and time
        /// previews from being rebuilt halfway through filling the lists.
        /// </summary>
        private bool m_isLoading = false;

		/// <summary>
		/// InitializeComponent has to run first, because the lines below set properties on lblTitle
		/// and LoadData fills the child controls. m_General must also be assigned before LoadData
		/// is called.
		/// </summary>
		public GeneralControl(GeneralData GeneralObj)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            m_Settings = AppSettings.Create();
            m_Settings.SettingsChanged += new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(this.SettingsChanged);

            // Applies the current tiling settings now. SettingsChanged reapplies the same two
            // values whenever the settings raise that event.
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            m_General = GeneralObj;
            LoadData();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                // A new delegate instance still removes the handler, because delegate equality
                // compares target and method. Without this line the settings object would keep
                // calling into a disposed control.
                m_Settings.SettingsChanged -= new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
            
                if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GeneralControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.lstTareFunction = new System.Windows.Forms.ListBox();
			this.label9 = new System.Windows.Forms.Label();
			this.lstTruckMode = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lstPeakHold = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.txtConsNbr = new System.Windows.Forms.TextBox();
			this.lstPowerup = new System.Windows.Forms.ListBox();
			this.label7 = new System.Windows.Forms.Label();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.lstDateSep = new System.Windows.Forms.ListBox();
			this.lblDateDisplay = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblDate = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lstDateFormat = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lstTimeFormat = new System.Windows.Forms.ListBox();
			this.lblTimeDisplay = new EVTADOR.Revolution.Library.GradientLabel();
			this.lstTimeSep = new System.Windows.Forms.ListBox();
			this.lblTime = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.lstResolution = new System.Windows.Forms.ListBox();
			this.lstFrequency = new System.Windows.Forms.ListBox();
			this.lstAnalogFilter = new System.Windows.Forms.ListBox();
			this.lstPulseInput = new System.Windows.Forms.ListBox();
			this.lstTotals = new System.Windows.Forms.ListBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.lstChannels = new System.Windows.Forms.ListBox();
			this.label10 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.cboBargraphReference = new System.Windows.Forms.ComboBox();
			this.lstBargraphMode = new System.Windows.Forms.ListBox();
			this.txtBargraphBandValue = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage3.SuspendLayout();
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
			this.lblTitle.TileImage = false;
			this.lblTitle.TileImageIndex = 0;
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
			this.tabSections.Controls.Add(this.TabPage2);
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.Controls.Add(this.tabPage4);
			this.tabSections.Controls.Add(this.tabPage3);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(4, 4);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage2
			// 
			this.TabPage2.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage2.Controls.Add(this.lstTareFunction);
			this.TabPage2.Controls.Add(this.label9);
			this.TabPage2.Controls.Add(this.lstTruckMode);
			this.TabPage2.Controls.Add(this.label6);
			this.TabPage2.Controls.Add(this.lstPeakHold);
			this.TabPage2.Controls.Add(this.label5);
			this.TabPage2.Controls.Add(this.label8);
			this.TabPage2.Controls.Add(this.txtConsNbr);
			this.TabPage2.Controls.Add(this.lstPowerup);
			this.TabPage2.Controls.Add(this.label7);
			this.TabPage2.Location = new System.Drawing.Point(4, 22);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new System.Drawing.Size(476, 394);
			this.TabPage2.TabIndex = 2;
			this.TabPage2.Text = "General";
			this.TabPage2.Visible = false;
			// 
			// lstTareFunction
			// 
			this.lstTareFunction.Location = new System.Drawing.Point(264, 176);
			this.lstTareFunction.Name = "lstTareFunction";
			this.lstTareFunction.Size = new System.Drawing.Size(176, 95);
			this.lstTareFunction.TabIndex = 19;
			this.lstTareFunction.SelectedIndexChanged += new System.EventHandler(this.lstTareFunction_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(264, 160);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(176, 16);
			this.label9.TabIndex = 18;
			this.label9.Text = "Tare Function";
			// 
			// lstTruckMode
			// 
			this.lstTruckMode.Location = new System.Drawing.Point(32, 176);
			this.lstTruckMode.Name = "lstTruckMode";
			this.lstTruckMode.Size = new System.Drawing.Size(176, 95);
			this.lstTruckMode.TabIndex = 17;
			this.lstTruckMode.SelectedIndexChanged += new System.EventHandler(this.lstTruckMode_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(32, 160);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(176, 16);
			this.label6.TabIndex = 16;
			this.label6.Text = "Truck Mode";
			// 
			// lstPeakHold
			// 
			this.lstPeakHold.Location = new System.Drawing.Point(32, 48);
			this.lstPeakHold.Name = "lstPeakHold";
			this.lstPeakHold.Size = new System.Drawing.Size(176, 95);
			this.lstPeakHold.TabIndex = 15;
			this.lstPeakHold.SelectedIndexChanged += new System.EventHandler(this.lstPeakHold_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(32, 32);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(176, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Peak Hold";
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(32, 288);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(176, 16);
			this.label8.TabIndex = 8;
			this.label8.Text = "Consecutive Number";
			// 
			// txtConsNbr
			// 
			this.txtConsNbr.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.txtConsNbr.Location = new System.Drawing.Point(32, 304);
			this.txtConsNbr.Name = "txtConsNbr";
			this.txtConsNbr.Size = new System.Drawing.Size(176, 21);
			this.txtConsNbr.TabIndex = 8;
			this.txtConsNbr.Text = "";
			this.txtConsNbr.TextChanged += new System.EventHandler(this.txtConsNbr_TextChanged);
			this.txtConsNbr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConsNbr_KeyPress);
			this.txtConsNbr.Leave += new System.EventHandler(this.txtConsNbr_Leave);
			// 
			// lstPowerup
			// 
			this.lstPowerup.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lstPowerup.IntegralHeight = false;
			this.lstPowerup.Location = new System.Drawing.Point(264, 48);
			this.lstPowerup.Name = "lstPowerup";
			this.lstPowerup.Size = new System.Drawing.Size(176, 96);
			this.lstPowerup.TabIndex = 5;
			this.lstPowerup.SelectedIndexChanged += new System.EventHandler(this.lstPowerup_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(264, 32);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(176, 16);
			this.label7.TabIndex = 6;
			this.label7.Text = "Powerup Mode";
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Controls.Add(this.lstDateSep);
			this.TabPage1.Controls.Add(this.lblDateDisplay);
			this.TabPage1.Controls.Add(this.lblDate);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.lstDateFormat);
			this.TabPage1.Controls.Add(this.label3);
			this.TabPage1.Controls.Add(this.lstTimeFormat);
			this.TabPage1.Controls.Add(this.lblTimeDisplay);
			this.TabPage1.Controls.Add(this.lstTimeSep);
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
			// lstDateSep
			// 
			this.lstDateSep.Location = new System.Drawing.Point(32, 168);
			this.lstDateSep.Name = "lstDateSep";
			this.lstDateSep.Size = new System.Drawing.Size(176, 56);
			this.lstDateSep.TabIndex = 2;
			this.lstDateSep.SelectedIndexChanged += new System.EventHandler(this.lstDateSep_SelectedIndexChanged);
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
			this.lblDateDisplay.Location = new System.Drawing.Point(96, 32);
			this.lblDateDisplay.Name = "lblDateDisplay";
			this.lblDateDisplay.Size = new System.Drawing.Size(108, 20);
			this.lblDateDisplay.TabIndex = 1;
			this.lblDateDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDate
			// 
			this.lblDate.BackColor = System.Drawing.Color.Transparent;
			this.lblDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDate.Location = new System.Drawing.Point(48, 34);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(40, 16);
			this.lblDate.TabIndex = 0;
			this.lblDate.Text = "Date:";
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
			// lstDateFormat
			// 
			this.lstDateFormat.Location = new System.Drawing.Point(32, 88);
			this.lstDateFormat.Name = "lstDateFormat";
			this.lstDateFormat.Size = new System.Drawing.Size(176, 56);
			this.lstDateFormat.TabIndex = 1;
			this.lstDateFormat.SelectedIndexChanged += new System.EventHandler(this.lstDateFormat_SelectedIndexChanged);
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
			// lstTimeFormat
			// 
			this.lstTimeFormat.Location = new System.Drawing.Point(264, 88);
			this.lstTimeFormat.Name = "lstTimeFormat";
			this.lstTimeFormat.Size = new System.Drawing.Size(176, 56);
			this.lstTimeFormat.TabIndex = 3;
			this.lstTimeFormat.SelectedIndexChanged += new System.EventHandler(this.lstTimeFormat_SelectedIndexChanged);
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
			this.lblTimeDisplay.Location = new System.Drawing.Point(328, 32);
			this.lblTimeDisplay.Name = "lblTimeDisplay";
			this.lblTimeDisplay.Size = new System.Drawing.Size(112, 20);
			this.lblTimeDisplay.TabIndex = 3;
			this.lblTimeDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstTimeSep
			// 
			this.lstTimeSep.Location = new System.Drawing.Point(264, 168);
			this.lstTimeSep.Name = "lstTimeSep";
			this.lstTimeSep.Size = new System.Drawing.Size(176, 56);
			this.lstTimeSep.TabIndex = 4;
			this.lstTimeSep.SelectedIndexChanged += new System.EventHandler(this.lstTimeSep_SelectedIndexChanged);
			// 
			// lblTime
			// 
			this.lblTime.BackColor = System.Drawing.Color.Transparent;
			this.lblTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTime.Location = new System.Drawing.Point(280, 34);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(40, 16);
			this.lblTime.TabIndex = 2;
			this.lblTime.Text = "Time:";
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
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.lstResolution);
			this.tabPage4.Controls.Add(this.lstFrequency);
			this.tabPage4.Controls.Add(this.lstAnalogFilter);
			this.tabPage4.Controls.Add(this.lstPulseInput);
			this.tabPage4.Controls.Add(this.lstTotals);
			this.tabPage4.Controls.Add(this.label15);
			this.tabPage4.Controls.Add(this.label14);
			this.tabPage4.Controls.Add(this.label13);
			this.tabPage4.Controls.Add(this.label12);
			this.tabPage4.Controls.Add(this.label11);
			this.tabPage4.Controls.Add(this.lstChannels);
			this.tabPage4.Controls.Add(this.label10);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(476, 394);
			this.tabPage4.TabIndex = 4;
			this.tabPage4.Text = "Set Analog";
			// 
			// lstResolution
			// 
			this.lstResolution.Location = new System.Drawing.Point(264, 48);
			this.lstResolution.Name = "lstResolution";
			this.lstResolution.Size = new System.Drawing.Size(176, 69);
			this.lstResolution.TabIndex = 11;
			this.lstResolution.SelectedIndexChanged += new System.EventHandler(this.lstResolution_SelectedIndexChanged);
			// 
			// lstFrequency
			// 
			this.lstFrequency.Location = new System.Drawing.Point(264, 152);
			this.lstFrequency.Name = "lstFrequency";
			this.lstFrequency.Size = new System.Drawing.Size(176, 69);
			this.lstFrequency.TabIndex = 10;
			this.lstFrequency.SelectedIndexChanged += new System.EventHandler(this.lstFrequency_SelectedIndexChanged);
			// 
			// lstAnalogFilter
			// 
			this.lstAnalogFilter.Location = new System.Drawing.Point(264, 256);
			this.lstAnalogFilter.Name = "lstAnalogFilter";
			this.lstAnalogFilter.Size = new System.Drawing.Size(176, 69);
			this.lstAnalogFilter.TabIndex = 9;
			this.lstAnalogFilter.SelectedIndexChanged += new System.EventHandler(this.lstAnalogFilter_SelectedIndexChanged);
			// 
			// lstPulseInput
			// 
			this.lstPulseInput.Location = new System.Drawing.Point(32, 256);
			this.lstPulseInput.Name = "lstPulseInput";
			this.lstPulseInput.Size = new System.Drawing.Size(176, 69);
			this.lstPulseInput.TabIndex = 8;
			this.lstPulseInput.SelectedIndexChanged += new System.EventHandler(this.lstPulseInput_SelectedIndexChanged);
			// 
			// lstTotals
			// 
			this.lstTotals.Location = new System.Drawing.Point(32, 152);
			this.lstTotals.Name = "lstTotals";
			this.lstTotals.Size = new System.Drawing.Size(176, 69);
			this.lstTotals.TabIndex = 7;
			this.lstTotals.SelectedIndexChanged += new System.EventHandler(this.lstTotals_SelectedIndexChanged);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Location = new System.Drawing.Point(264, 240);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(176, 16);
			this.label15.TabIndex = 6;
			this.label15.Text = "Analog Filter";
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(264, 136);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(176, 16);
			this.label14.TabIndex = 5;
			this.label14.Text = "Frequency";
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(264, 32);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(176, 16);
			this.label13.TabIndex = 4;
			this.label13.Text = "Resolution";
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(32, 240);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(176, 16);
			this.label12.TabIndex = 3;
			this.label12.Text = "Pulse Input";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(32, 136);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(176, 16);
			this.label11.TabIndex = 2;
			this.label11.Text = "Totals";
			// 
			// lstChannels
			// 
			this.lstChannels.Location = new System.Drawing.Point(32, 48);
			this.lstChannels.Name = "lstChannels";
			this.lstChannels.Size = new System.Drawing.Size(176, 69);
			this.lstChannels.TabIndex = 1;
			this.lstChannels.SelectedIndexChanged += new System.EventHandler(this.lstChannels_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(32, 32);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(176, 16);
			this.label10.TabIndex = 0;
			this.label10.Text = "Channels";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.cboBargraphReference);
			this.tabPage3.Controls.Add(this.lstBargraphMode);
			this.tabPage3.Controls.Add(this.txtBargraphBandValue);
			this.tabPage3.Controls.Add(this.label18);
			this.tabPage3.Controls.Add(this.label17);
			this.tabPage3.Controls.Add(this.label16);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(476, 394);
			this.tabPage3.TabIndex = 3;
			this.tabPage3.Text = "Bar Graph";
			// 
			// cboBargraphReference
			// 
			this.cboBargraphReference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBargraphReference.Location = new System.Drawing.Point(264, 48);
			this.cboBargraphReference.Name = "cboBargraphReference";
			this.cboBargraphReference.Size = new System.Drawing.Size(176, 21);
			this.cboBargraphReference.TabIndex = 6;
			this.cboBargraphReference.SelectedIndexChanged += new System.EventHandler(this.cboBargraphReference_SelectedIndexChanged);
			// 
			// lstBargraphMode
			// 
			this.lstBargraphMode.Location = new System.Drawing.Point(32, 48);
			this.lstBargraphMode.Name = "lstBargraphMode";
			this.lstBargraphMode.Size = new System.Drawing.Size(176, 69);
			this.lstBargraphMode.TabIndex = 5;
			this.lstBargraphMode.SelectedIndexChanged += new System.EventHandler(this.lstBargraphMode_SelectedIndexChanged);
			// 
			// txtBargraphBandValue
			// 
			this.txtBargraphBandValue.Location = new System.Drawing.Point(264, 104);
			this.txtBargraphBandValue.Name = "txtBargraphBandValue";
			this.txtBargraphBandValue.Size = new System.Drawing.Size(176, 21);
			this.txtBargraphBandValue.TabIndex = 4;
			this.txtBargraphBandValue.Text = "";
			this.txtBargraphBandValue.TextChanged += new System.EventHandler(this.txtBargraphBandValue_TextChanged);
			this.txtBargraphBandValue.Leave += new System.EventHandler(this.txtBargraphBandValue_Leave);
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.Location = new System.Drawing.Point(264, 88);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(176, 16);
			this.label18.TabIndex = 2;
			this.label18.Text = "Bargraph Band Value";
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Location = new System.Drawing.Point(264, 32);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(176, 16);
			this.label17.TabIndex = 1;
			this.label17.Text = "Bargraph Setpoint Reference";
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(32, 32);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(176, 16);
			this.label16.TabIndex = 0;
			this.label16.Text = "Bargraph Mode";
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
			this.TabPage2.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Rebuilds every list from its HumanReadableArray and selects the entry that matches the
        /// stored string through FindStringExact, which ignores case. If nothing matches, it
        /// returns -1, which leaves that list with no selection. This method is called from the
        /// constructor, GetFromIndicator and ReloadDefaults.
        /// </summary>
        private void LoadData()
        {
            //Powerup mode
            m_isLoading = true;
            // Clearing before AddRange keeps repeated reloads from duplicating entries.
            this.lstPowerup.Items.Clear();
            this.lstPowerup.Items.AddRange(m_General.PowerUpModeList.HumanReadableArray);
            this.lstPowerup.SelectedIndex = this.lstPowerup.FindStringExact(m_General.PowerupMode);

            //Truck mode
            this.lstTruckMode.Items.Clear();
            this.lstTruckMode.Items.AddRange(m_General.TruckModeList.HumanReadableArray);
            this.lstTruckMode.SelectedIndex = this.lstTruckMode.FindStringExact(m_General.TruckMode);

            //Peak Hold
            this.lstPeakHold.Items.Clear();
            this.lstPeakHold.Items.AddRange(m_General.PeakHoldList.HumanReadableArray);
            this.lstPeakHold.SelectedIndex = this.lstPeakHold.FindStringExact(m_General.PeakHold);

            // Tare Function
            this.lstTareFunction.Items.Clear();
            this.lstTareFunction.Items.AddRange(m_General.TareFunctionList.HumanReadableArray);
            this.lstTareFunction.SelectedIndex = this.lstTareFunction.FindStringExact(m_General.TareFunction);

            //Consecutive Number
            this.txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();

            //Date Format
            this.lstDateFormat.Items.Clear();
            this.lstDateFormat.Items.AddRange(m_General.DateFormatList.HumanReadableArray);
            this.lstDateFormat.SelectedIndex = this.lstDateFormat.FindStringExact(m_General.DateFormat);

            //Date Separator
            this.lstDateSep.Items.Clear();
            this.lstDateSep.Items.AddRange(m_General.DateSeparatorList.HumanReadableArray);
            this.lstDateSep.SelectedIndex = this.lstDateSep.FindStringExact(m_General.DateSeparator);

            //Time Format
            this.lstTimeFormat.Items.Clear();
            this.lstTimeFormat.Items.AddRange(m_General.TimeFormatList.HumanReadableArray);
            this.lstTimeFormat.SelectedIndex = this.lstTimeFormat.FindStringExact(m_General.TimeFormat);

            //Time Separator
            this.lstTimeSep.Items.Clear();
            this.lstTimeSep.Items.AddRange(m_General.TimeSeparatorList.HumanReadableArray);
            this.lstTimeSep.SelectedIndex = this.lstTimeSep.FindStringExact(m_General.TimeSeparator);

            //Channels
            this.lstChannels.Items.Clear();
            this.lstChannels.Items.AddRange(m_General.ChannelsList.HumanReadableArray);
            this.lstChannels.SelectedIndex = this.lstChannels.FindStringExact(m_General.Channels);

            //Totals
            this.lstTotals.Items.Clear();
            this.lstTotals.Items.AddRange(m_General.TotalsList.HumanReadableArray);
            this.lstTotals.SelectedIndex = this.lstTotals.FindStringExact(m_General.Totals);

            //Pulse Input
            this.lstPulseInput.Items.Clear();
            this.lstPulseInput.Items.AddRange(m_General.PulseInputList.HumanReadableArray);
            this.lstPulseInput.SelectedIndex = this.lstPulseInput.FindStringExact(m_General.PulseInput);

            //Resolution
            this.lstResolution.Items.Clear();
            this.lstResolution.Items.AddRange(m_General.ResolutionList.HumanReadableArray);
            this.lstResolution.SelectedIndex = this.lstResolution.FindStringExact(m_General.Resolution);

            //Frequency
            this.lstFrequency.Items.Clear();
            this.lstFrequency.Items.AddRange(m_General.FrequencyList.HumanReadableArray);
            this.lstFrequency.SelectedIndex = this.lstFrequency.FindStringExact(m_General.Frequency);

            //Analog Filter
            this.lstAnalogFilter.Items.Clear();
            this.lstAnalogFilter.Items.AddRange(m_General.AnalogFilterList.HumanReadableArray);
            this.lstAnalogFilter.SelectedIndex = this.lstAnalogFilter.FindStringExact(m_General.AnalogFilter);

            // Bargraph Mode
            this.lstBargraphMode.Items.Clear();
            this.lstBargraphMode.Items.AddRange(m_General.BargraphModeList.HumanReadableArray);
            this.lstBargraphMode.SelectedIndex = this.lstBargraphMode.FindStringExact(m_General.BargraphMode);
            // Runs right after BargraphMode is selected, so the reference and band controls come
            // up enabled or disabled to match the loaded mode.
            SetBargraphUIState();

            // Bargraph Reference
            this.cboBargraphReference.Items.Clear();
            // The combo lists "1" through NumberOfSetpoints. With 4 setpoints it would hold "1" to
            // "4". BargraphReference is matched by its ToString(), so a stored 0, or a value above
            // the count, leaves the combo with no selection.
            for (int i = 0; i < Indicator.NumberOfSetpoints; ++i)
            {
                cboBargraphReference.Items.Add((i + 1).ToString());
            }
            this.cboBargraphReference.SelectedIndex = this.cboBargraphReference.FindStringExact(m_General.BargraphReference.ToString());

            // Bargraph Band Value
            this.txtBargraphBandValue.Text = m_General.BargraphBandValue.ToString();

            //Display Format
            SetDateDisplay();
            // Both previews read the values stored in m_General, not the list selections, so they
            // match the data even when a list found no match.
            SetTimeDisplay();

            // There is no try/finally. An exception above leaves the flag true, and every
            // write-back handler then stays inactive.
            m_isLoading = false;
        }

        /// <summary>
        /// Shows a sample date, 31 December 1999, in the chosen order. The separator is picked by
        /// prefix: "Slash" gives "/", "Dash" gives "-", and anything else gives ";". For example,
        /// DDMMYY with a Dash separator shows "31-12-1999". A format outside the three exact
        /// strings leaves the label blank.
        /// </summary>
        private void SetDateDisplay()
        {
            string separator = "";
            if (m_General.DateSeparator.StartsWith("Slash"))
                separator = "/";
            else if (m_General.DateSeparator.StartsWith("Dash"))
                separator = "-";
            else
                separator = ";";

            // Clearing first makes an unknown format show blank instead of the previous sample.
            this.lblDateDisplay.Text = "";
            if (m_General.DateFormat == "MMDDYY")
                this.lblDateDisplay.Text = "12" + separator + "31" + separator + "1999";
            else if (m_General.DateFormat == "DDMMYY")
                this.lblDateDisplay.Text = "31" + separator + "12" + separator + "1999";
            else if (m_General.DateFormat == "YYMMDD")
                this.lblDateDisplay.Text = "1999" + separator + "12" + separator + "31";
        }

        /// <summary>
        /// Shows a sample time. A separator starting with "Colon" uses ":" and any other uses ",".
        /// A format starting with "12" gives "10:30PM"; any other format gives the 24-hour "22:30".
        /// </summary>
        private void SetTimeDisplay()
        {
            string separator = "";
            if (m_General.TimeSeparator.StartsWith("Colon"))
                separator = ":";
            else
                separator = ",";

            this.lblTimeDisplay.Text = "";
            if (m_General.TimeFormat.StartsWith("12"))
                this.lblTimeDisplay.Text = "10" + separator + "30PM";
            else
                this.lblTimeDisplay.Text = "22" + separator + "30";
        }

        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        //
        // Implement IChildPrint
        //
        string IChildPrint.GetPrintData(EVTADOR.Revolution.Interfaces.IPrintController pc)
        {
            // Returns an empty string unless the runtime type of m_General implements an interface
            // named IChildPrint. GetInterface is called with ignoreCase true, so the match is by
            // name without regard to case. When it matches, the print data comes entirely from the
            // data object.
            string tmp = "";
            // true if GeneralObj implements IChildPrint
            if (m_General.GetType().GetInterface("IChildPrint", true) != null)
                tmp = ((IChildPrint)m_General).GetPrintData(pc);
            return tmp;
        }

        //
        // Implement IChildSync
        //
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // The data object does the transfer and receives DownloadScreenErrHandler as its error
            // callback. The controls are not reloaded after sending, because sending does not
            // change the stored values here.
            DownloadErrorHandlerCallback callback = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
            return m_General.SendToIndicator(indicatorComm, callback);
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            bool retVal = m_General.GetFromIndicator(indicatorComm);
            // LoadData runs even when the read reports failure, so the controls always show
            // whatever the data object holds afterwards.
            LoadData();
            return retVal;
        }

        //
        // Implement IChildView
        //
        void IChildView.SetView(ChildViewType newView)
        {
            // Any view other than ControllerGraphics hides the tabs and shows a borderless rich
            // text box filled from GetTextViewData. The box is built only when none exists, so
            // switching between two text-type views keeps the text captured when it was created.
            // SuspendLayout and ResumeLayout batch the layout changes.
            SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    // Removes the box from Panel2 before disposing it. Setting the field to null
                    // lets the next text view build a fresh one.
                    this.Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                this.tabSections.Visible = true;
            }
            else
            {
                if (m_rtfTextView == null)
                {
                    this.tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    this.Panel2.Controls.Add(m_rtfTextView);

                    string txt = m_General.GetTextViewData();
                    m_rtfTextView.Text = txt;
                    m_rtfTextView.BackColor = SystemColors.Window;

                    m_rtfTextView.Visible = true;
                }
            }

            ResumeLayout(true);
        }

        //
        // Implement IReloadDefaults
        //
        void IReloadDefaults.ReloadDefaults()
        {
            // Invoke the interface on the data object
            ((IReloadDefaults)m_General).ReloadDefaults();

            // Refresh all of the data on the panel
            LoadData();
        }


        #region Screen Event Handlers

        private void lstDateFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                // Stores the selected entry and then redraws the preview from the updated data
                // object. The reverse order would show the previous format.
                m_General.DateFormat = lstDateFormat.SelectedItem.ToString();
                SetDateDisplay();
            }
        }

        private void lstDateSep_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                m_General.DateSeparator = lstDateSep.SelectedItem.ToString();
                SetDateDisplay();
            }
        }

        private void lstTimeFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                m_General.TimeFormat = lstTimeFormat.SelectedItem.ToString();
                SetTimeDisplay();
            }
        }

        private void lstTimeSep_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                m_General.TimeSeparator = lstTimeSep.SelectedItem.ToString();
                SetTimeDisplay();
            }
        }

        private void lstPowerup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
                m_General.PowerupMode = lstPowerup.SelectedItem.ToString();
        }

        /// <summary>
        /// Convert.ToInt32 throws on empty text, non-digits, or values outside Int32. For example,
        /// "" and "12a" both land in the catch. The catch handles any exception, including one from
        /// the ConsecutiveNumber setter, shows the error icon, and leaves m_General with its last
        /// accepted value. A negative entry such as "-5" parses and is stored.
        /// </summary>
        private void txtConsNbr_TextChanged(object sender, System.EventArgs e)
        {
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

        private void txtConsNbr_Leave(object sender, EventArgs e)
        {
            // Puts back the last accepted value when focus leaves. Setting Text raises TextChanged
            // again, which parses the good value and clears any error icon.
            txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();
        }

        private void txtConsNbr_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace always passes. Any other key is swallowed once the text holds
            // CONS_NUMBER_LEN characters. For example, with "1234567" shown, typing "8" does
            // nothing. Non-digit keys are let through here and rejected later by TextChanged.
            if (((int)e.KeyChar != (int)Keys.Back))
            {
                if (txtConsNbr.Text.Length >= CONS_NUMBER_LEN)
                    e.Handled = true;
            }
        }

        private void lstPeakHold_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
                m_General.PeakHold = lstPeakHold.SelectedItem.ToString();
        }

        private void lstChannels_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
            	// ListBox.Text gives the selected item's display text, the same kind of string
            	// FindStringExact matched when the list was loaded.
            	m_General.Channels = lstChannels.Text;
            }
        }

        private void lstResolution_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
            	m_General.Resolution = lstResolution.Text;
            }
        }

        private void lstTotals_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
            	m_General.Totals = lstTotals.Text;
            }
        }

        private void lstFrequency_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
            	m_General.Frequency = lstFrequency.Text;
            }
        }

        private void lstPulseInput_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
            	m_General.PulseInput = lstPulseInput.Text;
            }
        }

        private void lstAnalogFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
            	m_General.AnalogFilter = lstAnalogFilter.Text;
            }
        }

		private void lstTruckMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_General.TruckMode = lstTruckMode.Text;
		}

		private void lstTareFunction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_General.TareFunction = lstTareFunction.Text;
		}

		private void lstBargraphMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
            {
				m_General.BargraphMode = lstBargraphMode.Text;
                // Must follow the store, because SetBargraphUIState reads the mode command from
                // m_General, not from the list.
                SetBargraphUIState();
            }
		}
        
        private void cboBargraphReference_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    // The items are "1" to "N", so parsing normally succeeds. The catch shows an
                    // error if parsing or the BargraphReference setter throws.
                    m_General.BargraphReference = Int32.Parse(cboBargraphReference.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(cboBargraphReference, "");
                }
                catch
                {
					ErrorProvider1.SetError(cboBargraphReference, "Value out of range.");
                }
            }
        }

		private void txtBargraphBandValue_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					// Parses with the current culture, so the decimal separator follows the user's
					// locale. Empty or non-numeric text shows the error and keeps the previous
					// band value.
					m_General.BargraphBandValue = double.Parse(txtBargraphBandValue.Text , CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtBargraphBandValue, "");
				}
				catch
				{
					ErrorProvider1.SetError(txtBargraphBandValue, "Value out of range.");
				}
			}
		}

		private void txtBargraphBandValue_Leave(object sender, EventArgs e)
		{
			// Restores the last accepted value. ToString also uses the current culture, so it
			// round-trips with the Parse above, and the TextChanged it raises clears the error.
			txtBargraphBandValue.Text = m_General.BargraphBandValue.ToString();
		}

        #endregion //Screen Event Handlers

        #region IClipboard Members

        void IClipboard.Cut()
        {
            // Only a TextBoxBase-derived control gets the command, such as the two text boxes or
            // the rich text view. List boxes and the combo box are ignored.
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase textBoxBase = (TextBoxBase)ActiveControl;
                if (textBoxBase.SelectionLength > 0)
                    textBoxBase.Cut();
            }
        }

        void IClipboard.Copy()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase textBoxBase = (TextBoxBase)ActiveControl;
                if (textBoxBase.SelectionLength > 0)
                    textBoxBase.Copy();
            }
        }

        void IClipboard.Paste()
        {
            // Pastes only when the clipboard holds text. CanPaste checks just the clipboard, so it
            // can report true while the focused control is not a text box.
            if (ActiveControl is TextBoxBase && Clipboard.ContainsText())
                ((TextBoxBase)ActiveControl).Paste();
        }

        void IClipboard.Undo()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase textBoxBase = (TextBoxBase)ActiveControl;
                if (textBoxBase.CanUndo)
                    textBoxBase.Undo();
            }
        }

        bool IClipboard.CanCut
        {
            get { return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0; }
        }

        bool IClipboard.CanCopy
        {
            get { return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0; }
        }

        bool IClipboard.CanPaste
        {
            get { return Clipboard.ContainsText(); }
        }

        bool IClipboard.CanUndo
        {
            get { return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo; }
        }

        #endregion

		/// <summary>
		/// The error callback handed to SendToIndicator. It returns false for every command it is
		/// given.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

        private void SetBargraphUIState()
        {
            // Only an exact "GRAPH" command enables the reference and band controls. Disabling
            // them leaves their stored values in m_General unchanged.
            if (m_General.getBargraphModeCommand() == "GRAPH")
            {
				cboBargraphReference.Enabled = true;
				txtBargraphBandValue.Enabled = true;
            }
            else
            {
				cboBargraphReference.Enabled = false;
	            txtBargraphBandValue.Enabled = false;
            }
        }
    }
}

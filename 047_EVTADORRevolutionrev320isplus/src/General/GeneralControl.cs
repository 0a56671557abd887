/*
 * Edits a GeneralData object through a tabbed WinForms control, and can also show that data as
 * plain text. The constructor builds the controls, hooks AppSettings so the title tiles follow
 * setting changes, then LoadData copies every value from m_generalData into the text boxes and
 * list boxes. Edits go the other way one control at a time: each text box parses an integer on
 * every change, and each list box writes its selected text. The m_isLoading flag keeps those
 * handlers quiet while LoadData fills the controls. ReloadDefaults and GetFromIndicator change the
 * data first and then call LoadData to refresh the screen.
 */
#region Using statements

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

#endregion

namespace EVTADOR.Revolution.rev320isplus.General
{
	#region Public Class GeneralControl

	/// <summary>
	/// Summary description for General.
	/// </summary>
	public class GeneralControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{

		// MEMBERS

		private GeneralData m_generalData;
		/// <summary>
		/// Stays null while the tabbed view is shown; SetView creates it for any other view and
		/// disposes it when switching back.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView;
		/// <summary>
		/// The handler attached in the constructor is detached in Dispose, so the settings object's
		/// event no longer references this control.
		/// </summary>
		private AppSettings m_settings;
        /// <summary>
        /// True only while LoadData runs; every change handler checks it, so filling the controls
        /// from code does not write back into m_generalData or set error marks.
        /// </summary>
        private bool m_isLoading;

		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		/// <summary>
		/// Shows "Value out of range" beside a text box whose last change failed to parse or store,
		/// and is cleared on the next successful change.
		/// </summary>
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Label label8;
		internal System.Windows.Forms.TextBox txtConsNbr;
		internal System.Windows.Forms.Label label9;
		internal System.Windows.Forms.TextBox txtConsNbrStart;
		internal System.Windows.Forms.ListBox lstRegulatory;
		internal System.Windows.Forms.Label label6;
		internal System.Windows.Forms.TextBox txtUnitID;
		internal System.Windows.Forms.Label label10;
		internal System.Windows.Forms.Label lblStandbyDelay;
		internal System.Windows.Forms.TextBox txtStandbyDelay;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstPowerUpMode;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstCountMode;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox lstSampleSize;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ListBox lstTimeFormat;
		private System.Windows.Forms.ListBox lstTimeSeperator;
		private System.Windows.Forms.ListBox lstDateSeperator;
		private System.Windows.Forms.ListBox lstDateFormat;
		private System.ComponentModel.IContainer components;

		#region Construction

		public GeneralControl(GeneralData generalData)
		{
			// InitializeComponent must come first because the next lines use lblTitle, and
			// LoadData must come last because it reads m_generalData.
			InitializeComponent();
			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
			m_generalData = generalData;
			LoadData();
		}

		#region Component Designer generated code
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
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.lstSampleSize = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lstCountMode = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lstPowerUpMode = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtStandbyDelay = new System.Windows.Forms.TextBox();
			this.lblStandbyDelay = new System.Windows.Forms.Label();
			this.txtUnitID = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtConsNbrStart = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtConsNbr = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.lstRegulatory = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.lstTimeFormat = new System.Windows.Forms.ListBox();
			this.lstTimeSeperator = new System.Windows.Forms.ListBox();
			this.lstDateSeperator = new System.Windows.Forms.ListBox();
			this.lstDateFormat = new System.Windows.Forms.ListBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lblTitle});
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
			this.Panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.tabSections});
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(504, 440);
			this.Panel2.TabIndex = 1;
			// 
			// tabSections
			// 
			this.tabSections.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.TabPage1,
																					  this.tabPage2});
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
			this.TabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.lstSampleSize,
																				   this.label3,
																				   this.lstCountMode,
																				   this.label2,
																				   this.lstPowerUpMode,
																				   this.label1,
																				   this.txtStandbyDelay,
																				   this.lblStandbyDelay,
																				   this.txtUnitID,
																				   this.label10,
																				   this.txtConsNbrStart,
																				   this.label9,
																				   this.txtConsNbr,
																				   this.label8,
																				   this.lstRegulatory,
																				   this.label6});
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 1;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// lstSampleSize
			// 
			this.lstSampleSize.Location = new System.Drawing.Point(248, 216);
			this.lstSampleSize.Name = "lstSampleSize";
			this.lstSampleSize.Size = new System.Drawing.Size(192, 56);
			this.lstSampleSize.TabIndex = 15;
			this.lstSampleSize.SelectedIndexChanged += new System.EventHandler(this.lstSampleSize_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(248, 200);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(192, 16);
			this.label3.TabIndex = 14;
			this.label3.Text = "Sample Size";
			// 
			// lstCountMode
			// 
			this.lstCountMode.Location = new System.Drawing.Point(248, 128);
			this.lstCountMode.Name = "lstCountMode";
			this.lstCountMode.Size = new System.Drawing.Size(192, 56);
			this.lstCountMode.TabIndex = 13;
			this.lstCountMode.SelectedIndexChanged += new System.EventHandler(this.lstCountMode_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(248, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(192, 16);
			this.label2.TabIndex = 12;
			this.label2.Text = "Count Mode";
			// 
			// lstPowerUpMode
			// 
			this.lstPowerUpMode.Location = new System.Drawing.Point(248, 40);
			this.lstPowerUpMode.Name = "lstPowerUpMode";
			this.lstPowerUpMode.Size = new System.Drawing.Size(192, 56);
			this.lstPowerUpMode.TabIndex = 11;
			this.lstPowerUpMode.SelectedIndexChanged += new System.EventHandler(this.lstPowerUpMode_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(248, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(192, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "Power Up Mode";
			// 
			// txtStandbyDelay
			// 
			this.txtStandbyDelay.Location = new System.Drawing.Point(32, 296);
			this.txtStandbyDelay.Name = "txtStandbyDelay";
			this.txtStandbyDelay.Size = new System.Drawing.Size(192, 21);
			this.txtStandbyDelay.TabIndex = 9;
			this.txtStandbyDelay.TextChanged += new System.EventHandler(this.txtStandbyDelay_TextChanged);
			this.txtStandbyDelay.Leave += new System.EventHandler(this.txtStandbyDelay_Leave);
			// 
			// lblStandbyDelay
			// 
			this.lblStandbyDelay.BackColor = System.Drawing.Color.Transparent;
			this.lblStandbyDelay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStandbyDelay.Location = new System.Drawing.Point(32, 280);
			this.lblStandbyDelay.Name = "lblStandbyDelay";
			this.lblStandbyDelay.Size = new System.Drawing.Size(192, 16);
			this.lblStandbyDelay.TabIndex = 8;
			this.lblStandbyDelay.Text = "Standby Mode Delay";
			// 
			// txtUnitID
			// 
			this.txtUnitID.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.txtUnitID.Location = new System.Drawing.Point(32, 240);
			this.txtUnitID.Name = "txtUnitID";
			this.txtUnitID.Size = new System.Drawing.Size(192, 21);
			this.txtUnitID.TabIndex = 7;
			this.txtUnitID.TextChanged += new System.EventHandler(this.txtUnitID_TextChanged);
			this.txtUnitID.Leave += new System.EventHandler(this.txtUnitID_Leave);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label10.Location = new System.Drawing.Point(32, 224);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(192, 16);
			this.label10.TabIndex = 6;
			this.label10.Text = "Unit ID";
			// 
			// txtConsNbrStart
			// 
			this.txtConsNbrStart.Location = new System.Drawing.Point(32, 128);
			this.txtConsNbrStart.Name = "txtConsNbrStart";
			this.txtConsNbrStart.Size = new System.Drawing.Size(192, 21);
			this.txtConsNbrStart.TabIndex = 3;
			this.txtConsNbrStart.TextChanged += new System.EventHandler(this.txtConsNbrStart_TextChanged);
			this.txtConsNbrStart.Leave += new System.EventHandler(this.txtConsNbrStart_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label9.Location = new System.Drawing.Point(32, 112);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(192, 16);
			this.label9.TabIndex = 2;
			this.label9.Text = "Consecutive Number Start";
			// 
			// txtConsNbr
			// 
			this.txtConsNbr.Location = new System.Drawing.Point(32, 184);
			this.txtConsNbr.Name = "txtConsNbr";
			this.txtConsNbr.Size = new System.Drawing.Size(192, 21);
			this.txtConsNbr.TabIndex = 5;
			this.txtConsNbr.TextChanged += new System.EventHandler(this.txtConsNbr_TextChanged);
			this.txtConsNbr.Leave += new System.EventHandler(this.txtConsNbr_Leave);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(32, 168);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(192, 16);
			this.label8.TabIndex = 4;
			this.label8.Text = "Consecutive Number";
			// 
			// lstRegulatory
			// 
			this.lstRegulatory.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lstRegulatory.IntegralHeight = false;
			this.lstRegulatory.Location = new System.Drawing.Point(32, 40);
			this.lstRegulatory.Name = "lstRegulatory";
			this.lstRegulatory.Size = new System.Drawing.Size(192, 56);
			this.lstRegulatory.TabIndex = 1;
			this.lstRegulatory.SelectedIndexChanged += new System.EventHandler(this.lstRegulatory_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(32, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(192, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "Regulatory Agency";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.lstTimeFormat,
																				   this.lstTimeSeperator,
																				   this.lstDateSeperator,
																				   this.lstDateFormat,
																				   this.label11,
																				   this.label7,
																				   this.label5,
																				   this.label4});
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(476, 394);
			this.tabPage2.TabIndex = 2;
			this.tabPage2.Text = "Date/Time Formatting";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// lstTimeFormat
			// 
			this.lstTimeFormat.Location = new System.Drawing.Point(248, 40);
			this.lstTimeFormat.Name = "lstTimeFormat";
			this.lstTimeFormat.Size = new System.Drawing.Size(192, 56);
			this.lstTimeFormat.TabIndex = 5;
			this.lstTimeFormat.SelectedIndexChanged += new System.EventHandler(this.lstTimeFormat_SelectedIndexChanged);
			// 
			// lstTimeSeperator
			// 
			this.lstTimeSeperator.Location = new System.Drawing.Point(248, 128);
			this.lstTimeSeperator.Name = "lstTimeSeperator";
			this.lstTimeSeperator.Size = new System.Drawing.Size(192, 56);
			this.lstTimeSeperator.TabIndex = 7;
			this.lstTimeSeperator.SelectedIndexChanged += new System.EventHandler(this.lstTimeSeperator_SelectedIndexChanged);
			// 
			// lstDateSeperator
			// 
			this.lstDateSeperator.Location = new System.Drawing.Point(32, 128);
			this.lstDateSeperator.Name = "lstDateSeperator";
			this.lstDateSeperator.Size = new System.Drawing.Size(192, 56);
			this.lstDateSeperator.TabIndex = 3;
			this.lstDateSeperator.SelectedIndexChanged += new System.EventHandler(this.lstDateSeperator_SelectedIndexChanged);
			// 
			// lstDateFormat
			// 
			this.lstDateFormat.Location = new System.Drawing.Point(32, 40);
			this.lstDateFormat.Name = "lstDateFormat";
			this.lstDateFormat.Size = new System.Drawing.Size(192, 56);
			this.lstDateFormat.TabIndex = 1;
			this.lstDateFormat.SelectedIndexChanged += new System.EventHandler(this.lstDateFormat_SelectedIndexChanged);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(248, 112);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(192, 16);
			this.label11.TabIndex = 6;
			this.label11.Text = "Time Seperator";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(32, 112);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(192, 16);
			this.label7.TabIndex = 2;
			this.label7.Text = "Date Seperator";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(248, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(192, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Time Format";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(32, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(192, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "Date Format";
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			this.ErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("ErrorProvider1.Icon")));
			// 
			// GeneralControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Panel2,
																		  this.Panel1});
			this.Name = "GeneralControl";
			this.Size = new System.Drawing.Size(504, 476);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Destruction

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A new delegate instance still removes the handler because delegates compare
				// equal by target and method.
				m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void LoadData()
        {
            // Set isLoading to true, so we are not looking 
            // for change events from the forms controls.
            m_isLoading = true;

			// Current culture is used here and in the int.Parse calls of the handlers, so the text
			// round-trips: a value of 42 shows as "42", which parses back to 42.
			txtConsNbrStart.Text = m_generalData.ConsNumberStartup.ToString(System.Globalization.CultureInfo.CurrentCulture);
			txtConsNbr.Text = m_generalData.ConsecutiveNumber.ToString(System.Globalization.CultureInfo.CurrentCulture);
			txtUnitID.Text = m_generalData.UnitID.ToString(System.Globalization.CultureInfo.CurrentCulture);
			txtStandbyDelay.Text = m_generalData.StandbyDelay.ToString(System.Globalization.CultureInfo.CurrentCulture);

			// Each list is cleared before AddRange so that repeated LoadData calls from
			// ReloadDefaults or GetFromIndicator do not duplicate items. FindStringExact ignores
			// case and returns -1 when the stored value is not in the list, which leaves nothing
			// selected.
			lstRegulatory.Items.Clear();
			lstRegulatory.Items.AddRange(m_generalData.RegulatoryAgencyList.HumanReadableArray);
			lstRegulatory.SelectedIndex = lstRegulatory.FindStringExact(m_generalData.RegulatoryAgency);
			
			lstPowerUpMode.Items.Clear();
			lstPowerUpMode.Items.AddRange(m_generalData.PowerUpModeList.HumanReadableArray);
			lstPowerUpMode.SelectedIndex = lstPowerUpMode.FindStringExact(m_generalData.PowerUpMode);
			
			lstCountMode.Items.Clear();
			lstCountMode.Items.AddRange(m_generalData.CountModeList.HumanReadableArray);
			lstCountMode.SelectedIndex = lstCountMode.FindStringExact(m_generalData.CountMode);
			
			lstSampleSize.Items.Clear();
			lstSampleSize.Items.AddRange(m_generalData.SampleSizeList.HumanReadableArray);
			lstSampleSize.SelectedIndex = lstSampleSize.FindStringExact(m_generalData.SampleSize);
			
			
			lstDateFormat.Items.Clear();
			lstDateFormat.Items.AddRange(m_generalData.DateFormatList.HumanReadableArray);
			lstDateFormat.SelectedIndex = lstDateFormat.FindStringExact(m_generalData.DateFormat);
			
			lstDateSeperator.Items.Clear();
			lstDateSeperator.Items.AddRange(m_generalData.DateSeperatorList.HumanReadableArray);
			lstDateSeperator.SelectedIndex = lstDateSeperator.FindStringExact(m_generalData.DateSeperator);
			
			lstTimeFormat.Items.Clear();
			lstTimeFormat.Items.AddRange(m_generalData.TimeFormatList.HumanReadableArray);
			lstTimeFormat.SelectedIndex = lstTimeFormat.FindStringExact(m_generalData.TimeFormat);
			
			lstTimeSeperator.Items.Clear();
			lstTimeSeperator.Items.AddRange(m_generalData.TimeSeperatorList.HumanReadableArray);
			lstTimeSeperator.SelectedIndex = lstTimeSeperator.FindStringExact(m_generalData.TimeSeperator);

            // Clear the isLoading flag
            m_isLoading = false; 
		}

		#endregion

		#region IChildView Members

		/// <summary>
		/// Returns true for every command and is only used as the callback that SendToIndicator
		/// receives.
		/// </summary>
		private bool DownloadScreenErrHandler(string command)
		{
			return true;
		}

		void IChildView.SetView(ChildViewType newView)
		{
			// The ControllerGraphics view tears down the text box and shows the tabs; any other
			// view builds the text box only if none exists. A repeated non-graphics call therefore
			// keeps the old text rather than refreshing it.
			SuspendLayout();
			if (newView == ChildViewType.ControllerGraphics)
			{
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else
			{
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);
					// The text is a snapshot taken when the box is created; later edits to the
					// data do not update it until the view is rebuilt.
					string sData = m_generalData.GetTextViewData();
					m_rtfTextView.Text = sData;
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			ResumeLayout(true);
		}

		#endregion

		#region IReloadDefaults Members

		public void ReloadDefaults()
		{
			// The data is reset before LoadData so that the controls show the new defaults, and
			// LoadData's flag stops the handlers from echoing them back.
			m_generalData.ReloadDefaults();
			LoadData();
		}

		#endregion

		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			string sPrintData = "";
			// Looks the interface up by name with case ignored; when the data object does not
			// implement it, an empty string is returned.
			if (m_generalData.GetType().GetInterface("IChildPrint", true) != null)
			{
				sPrintData = ((IChildPrint)m_generalData).GetPrintData(pc);
			}
			return sPrintData;
		}

		#endregion

		#region IChildSync Members

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback downloadErrHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			// The data object does the transfer; this control only supplies the callback.
			return m_generalData.SendToIndicator(indicatorComm, downloadErrHandler);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// The status is saved before LoadData so that the controls are refreshed whether the
			// read succeeded or not.
			bool status = m_generalData.GetFromIndicator(indicatorComm);
			LoadData();
			return status;
		}

		#endregion

		#region IClipboard Members

		void IClipboard.Cut()
		{
			// Only text boxes take part; when a list box has focus, the clipboard operations do
			// nothing. Cut and Copy also need a non-empty selection.
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase control = (TextBoxBase)this.ActiveControl;
				if (control.SelectionLength > 0)
				{
					control.Cut();
				}
			}
		}

		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase control = (TextBoxBase)this.ActiveControl;
				if (control.SelectionLength > 0)
				{
					control.Copy();
				}
			}
		}

		void IClipboard.Paste()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				if (Clipboard.ContainsText())
				{
					((TextBoxBase)this.ActiveControl).Paste();
				}
			}
		}

		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase control = (TextBoxBase)this.ActiveControl;
				if (control.CanUndo)
				{
					control.Undo();
				}
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).SelectionLength > 0));
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).SelectionLength > 0));
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// Unlike the other Can properties, this one ignores the focused control, so it can
				// be true while Paste does nothing.
				return Clipboard.ContainsText();
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return (((this.ActiveControl is TextBoxBase)) && (((TextBoxBase)this.ActiveControl).CanUndo));
			}
		}

		#endregion

		/// <summary>
		/// Re-applies the same two title properties that the constructor sets, so the tile image
		/// follows setting changes.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		#region Event Handlers

		private void txtConsNbrStart_TextChanged(object sender, EventArgs e)
		{
			try
			{
                if (!m_isLoading)
                {
				    // The catch takes any exception, from int.Parse on empty, non-numeric or
				    // beyond-Int32 text, or from the property setter. The data then keeps its
				    // previous value: after "12" then "12a", the data stays 12 and the box is
				    // flagged.
				    m_generalData.ConsNumberStartup = int.Parse(txtConsNbrStart.Text, System.Globalization.CultureInfo.CurrentCulture);
				    ErrorProvider1.SetError(txtConsNbrStart, "");
                }
			}
			catch
			{
				ErrorProvider1.SetError(txtConsNbrStart, "Value out of range");
			}
		}


		private void txtConsNbrStart_Leave(object sender, EventArgs e)
		{
			// Rewrites the box from the data when focus leaves. In the "12a" case the text becomes
			// "12", and the TextChanged this raises parses 12 and clears the error mark.
			txtConsNbrStart.Text = m_generalData.ConsNumberStartup.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}



		private void txtConsNbr_TextChanged(object sender, EventArgs e)
		{
			try
			{
                if (!m_isLoading)
                {
				// Same parse-store-or-flag pattern as txtConsNbrStart_TextChanged, for the
				// consecutive number.
				m_generalData.ConsecutiveNumber = int.Parse(txtConsNbr.Text, System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(txtConsNbr, "");
                }
			}
			catch
			{
				ErrorProvider1.SetError(txtConsNbr, "Value out of range");
			}
		}


		private void txtConsNbr_Leave(object sender, EventArgs e)
		{
			// Restores the last accepted value, discarding any text that failed to parse.
			txtConsNbr.Text = m_generalData.ConsecutiveNumber.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}



		private void txtStandbyDelay_TextChanged(object sender, EventArgs e)
		{
			try
			{
                if (!m_isLoading)
                {
				// Same pattern again; an unparsable delay keeps the previous delay in the data.
				m_generalData.StandbyDelay = int.Parse(txtStandbyDelay.Text, System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(txtStandbyDelay, "");
                }
			}
			catch
			{
				ErrorProvider1.SetError(txtStandbyDelay, "Value out of range");
			}
		}


		private void txtStandbyDelay_Leave(object sender, EventArgs e)
		{
			txtStandbyDelay.Text = m_generalData.StandbyDelay.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		private void lstRegulatory_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (!m_isLoading)
            {
                // Stores the selected item's display text, the same text that FindStringExact
                // matched in LoadData.
                m_generalData.RegulatoryAgency = lstRegulatory.Text;
            }
		}

		private void txtUnitID_TextChanged(object sender, EventArgs e)
		{
			try
			{
                if (!m_isLoading)
                {
				    // Same parse-store-or-flag pattern as the other integer boxes.
				    m_generalData.UnitID = int.Parse(txtUnitID.Text, System.Globalization.CultureInfo.CurrentCulture);
				    ErrorProvider1.SetError(txtUnitID, "");
                }
			}
			catch
			{
				ErrorProvider1.SetError(txtUnitID, "Value out of range");
			}
		}

		private void txtUnitID_Leave(object sender, EventArgs e)
		{
			// Restores the last accepted unit ID when focus leaves.
			txtUnitID.Text = m_generalData.UnitID.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		private void lstPowerUpMode_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Early-return form of the same m_isLoading guard used by the other handlers.
            if (m_isLoading)
            {
                return;
            }
			m_generalData.PowerUpMode = lstPowerUpMode.Text;
		}

		private void lstCountMode_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (m_isLoading)
            {
                return;
            }
			m_generalData.CountMode = lstCountMode.Text;
		}

		private void lstSampleSize_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (m_isLoading)
            {
                return;
            }
			// Like the other list boxes, the selected display text is stored as is, with no
			// parsing.
			m_generalData.SampleSize = lstSampleSize.Text;
		}

		private void lstDateFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (m_isLoading)
            {
                return;
            }
			m_generalData.DateFormat = lstDateFormat.Text;
		}

		private void lstDateSeperator_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (m_isLoading)
            {
                return;
            }
			m_generalData.DateSeperator = lstDateSeperator.Text;
		}

		private void lstTimeFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (m_isLoading)
            {
                return;
            }
			m_generalData.TimeFormat = lstTimeFormat.Text;
		}

		private void lstTimeSeperator_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (m_isLoading)
            {
                return;
            }
			m_generalData.TimeSeperator = lstTimeSeperator.Text;
		}
		#endregion

	}

	#endregion

}

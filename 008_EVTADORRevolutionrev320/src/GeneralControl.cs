/*
 * Presents a GeneralData object as an editable form and keeps the two in step. LoadData copies the
 * model into the text boxes, list box and combo boxes while m_isLoading is set, so the change
 * handlers fired by that filling do not write back. After that, each edit is parsed and written
 * straight into the model, with an ErrorProvider flagging text that fails to parse, and leaving a
 * text box rewrites it from the model. The explicit interface members swap in a read-only text
 * view and forward print, reload-defaults and indicator sync calls to the model, then refill the
 * form where the model may have changed. The clipboard members act on the focused text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev320
{
	public class GeneralControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		#region Data
		/// <summary>
		/// Model edited by this control; each handler reads and writes it directly, so there is no
		/// separate apply step.
		/// </summary>
		private	GeneralData m_General;
		/// <summary>
		/// Non-null only while the text view is shown; SetView creates it and disposes it.
		/// </summary>
		private	RichTextBox	m_rtfTextView = null;
		/// <summary>
		/// Source of the title tile images; this control subscribes to its SettingsChanged event
		/// and unsubscribes in Dispose.
		/// </summary>
		private	AppSettings m_Settings;
		/// <summary>
		/// True only while LoadData fills the controls; every change handler checks it so that
		/// filling the form does not write back into the model.
		/// </summary>
		private bool m_isLoading;
		#endregion
		#region Windows Form Designer generated code
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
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
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboAutoZero;
		private System.Windows.Forms.GroupBox PushButtonGroup;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cboZeroKey;
		private System.Windows.Forms.ComboBox cboGrossNetKey;
		private System.Windows.Forms.ComboBox cboTareKey;
		private System.Windows.Forms.ComboBox cboUnitsKey;
		private System.Windows.Forms.ComboBox cboPrintKey;
		internal System.Windows.Forms.TextBox txtUnitID;
		internal System.Windows.Forms.Label label10;
		internal System.Windows.Forms.Label lblStandbyDelay;
		internal System.Windows.Forms.TextBox txtStandbyDelay;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent must run first because it creates lblTitle and the input controls
		/// used below, and m_General must be assigned before LoadData reads it.
		/// </summary>
		public GeneralControl(GeneralData GeneralObj)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_General = GeneralObj;
			LoadData ();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// A new delegate with the same target and method compares equal, so this removes
				// the handler added in the constructor; without it the settings object would keep
				// a reference to this control and keep calling SettingsChanged on it after
				// disposal.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				
				if(components != null)
					components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.txtStandbyDelay = new System.Windows.Forms.TextBox();
			this.lblStandbyDelay = new System.Windows.Forms.Label();
			this.cboAutoZero = new System.Windows.Forms.ComboBox();
			this.PushButtonGroup = new System.Windows.Forms.GroupBox();
			this.cboPrintKey = new System.Windows.Forms.ComboBox();
			this.cboUnitsKey = new System.Windows.Forms.ComboBox();
			this.cboTareKey = new System.Windows.Forms.ComboBox();
			this.cboGrossNetKey = new System.Windows.Forms.ComboBox();
			this.cboZeroKey = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtUnitID = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtConsNbrStart = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtConsNbr = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.lstRegulatory = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.PushButtonGroup.SuspendLayout();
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
			this.TabPage1.Controls.Add(this.txtStandbyDelay);
			this.TabPage1.Controls.Add(this.lblStandbyDelay);
			this.TabPage1.Controls.Add(this.cboAutoZero);
			this.TabPage1.Controls.Add(this.PushButtonGroup);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Controls.Add(this.txtUnitID);
			this.TabPage1.Controls.Add(this.label10);
			this.TabPage1.Controls.Add(this.txtConsNbrStart);
			this.TabPage1.Controls.Add(this.label9);
			this.TabPage1.Controls.Add(this.txtConsNbr);
			this.TabPage1.Controls.Add(this.label8);
			this.TabPage1.Controls.Add(this.lstRegulatory);
			this.TabPage1.Controls.Add(this.label6);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 1;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// txtStandbyDelay
			// 
			this.txtStandbyDelay.Location = new System.Drawing.Point(32, 344);
			this.txtStandbyDelay.Name = "txtStandbyDelay";
			this.txtStandbyDelay.Size = new System.Drawing.Size(192, 21);
			this.txtStandbyDelay.TabIndex = 6;
			this.txtStandbyDelay.TextChanged += new System.EventHandler(this.txtStandbyDelay_TextChanged);
			this.txtStandbyDelay.Leave += new System.EventHandler(this.txtStandbyDelay_Leave);
			// 
			// lblStandbyDelay
			// 
			this.lblStandbyDelay.BackColor = System.Drawing.Color.Transparent;
			this.lblStandbyDelay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStandbyDelay.Location = new System.Drawing.Point(32, 328);
			this.lblStandbyDelay.Name = "lblStandbyDelay";
			this.lblStandbyDelay.Size = new System.Drawing.Size(112, 16);
			this.lblStandbyDelay.TabIndex = 17;
			this.lblStandbyDelay.Text = "Standby Mode Delay:";
			// 
			// cboAutoZero
			// 
			this.cboAutoZero.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAutoZero.Location = new System.Drawing.Point(32, 192);
			this.cboAutoZero.Name = "cboAutoZero";
			this.cboAutoZero.Size = new System.Drawing.Size(192, 21);
			this.cboAutoZero.TabIndex = 4;
			this.cboAutoZero.SelectedIndexChanged += new System.EventHandler(this.cboAutoZero_SelectedIndexChanged);
			// 
			// PushButtonGroup
			// 
			this.PushButtonGroup.Controls.Add(this.cboPrintKey);
			this.PushButtonGroup.Controls.Add(this.cboUnitsKey);
			this.PushButtonGroup.Controls.Add(this.cboTareKey);
			this.PushButtonGroup.Controls.Add(this.cboGrossNetKey);
			this.PushButtonGroup.Controls.Add(this.cboZeroKey);
			this.PushButtonGroup.Controls.Add(this.label7);
			this.PushButtonGroup.Controls.Add(this.label5);
			this.PushButtonGroup.Controls.Add(this.label4);
			this.PushButtonGroup.Controls.Add(this.label3);
			this.PushButtonGroup.Controls.Add(this.label2);
			this.PushButtonGroup.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.PushButtonGroup.Location = new System.Drawing.Point(264, 24);
			this.PushButtonGroup.Name = "PushButtonGroup";
			this.PushButtonGroup.Size = new System.Drawing.Size(184, 296);
			this.PushButtonGroup.TabIndex = 15;
			this.PushButtonGroup.TabStop = false;
            this.PushButtonGroup.Text = "Front Panel Buttons";
			// 
			// cboPrintKey
			// 
			this.cboPrintKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPrintKey.Location = new System.Drawing.Point(40, 248);
			this.cboPrintKey.Name = "cboPrintKey";
			this.cboPrintKey.Size = new System.Drawing.Size(104, 21);
			this.cboPrintKey.TabIndex = 11;
			this.cboPrintKey.SelectedIndexChanged += new System.EventHandler(this.cboPrintKey_SelectedIndexChanged);
			// 
			// cboUnitsKey
			// 
			this.cboUnitsKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUnitsKey.Location = new System.Drawing.Point(40, 200);
			this.cboUnitsKey.Name = "cboUnitsKey";
			this.cboUnitsKey.Size = new System.Drawing.Size(104, 21);
			this.cboUnitsKey.TabIndex = 10;
			this.cboUnitsKey.SelectedIndexChanged += new System.EventHandler(this.cboUnitsKey_SelectedIndexChanged);
			// 
			// cboTareKey
			// 
			this.cboTareKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTareKey.Location = new System.Drawing.Point(40, 144);
			this.cboTareKey.Name = "cboTareKey";
			this.cboTareKey.Size = new System.Drawing.Size(104, 21);
			this.cboTareKey.TabIndex = 9;
			this.cboTareKey.SelectedIndexChanged += new System.EventHandler(this.cboTareKey_SelectedIndexChanged);
			// 
			// cboGrossNetKey
			// 
			this.cboGrossNetKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGrossNetKey.Location = new System.Drawing.Point(40, 96);
			this.cboGrossNetKey.Name = "cboGrossNetKey";
			this.cboGrossNetKey.Size = new System.Drawing.Size(104, 21);
			this.cboGrossNetKey.TabIndex = 8;
			this.cboGrossNetKey.SelectedIndexChanged += new System.EventHandler(this.cboGrossNetKey_SelectedIndexChanged);
			// 
			// cboZeroKey
			// 
			this.cboZeroKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboZeroKey.Location = new System.Drawing.Point(40, 48);
			this.cboZeroKey.Name = "cboZeroKey";
			this.cboZeroKey.Size = new System.Drawing.Size(104, 21);
			this.cboZeroKey.TabIndex = 7;
			this.cboZeroKey.SelectedIndexChanged += new System.EventHandler(this.cboZeroKey_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(40, 232);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(104, 16);
			this.label7.TabIndex = 4;
			this.label7.Text = "Print";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(40, 184);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(104, 16);
			this.label5.TabIndex = 3;
			this.label5.Text = "Units";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(40, 128);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 16);
			this.label4.TabIndex = 2;
			this.label4.Text = "Tare";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(40, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "Gross/Net";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(40, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Zero";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(32, 176);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(192, 16);
			this.label1.TabIndex = 13;
			this.label1.Text = "Auto Zero";
			// 
			// txtUnitID
			// 
			this.txtUnitID.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.txtUnitID.Location = new System.Drawing.Point(32, 136);
			this.txtUnitID.Name = "txtUnitID";
			this.txtUnitID.Size = new System.Drawing.Size(192, 21);
			this.txtUnitID.TabIndex = 3;
			this.txtUnitID.TextChanged += new System.EventHandler(this.txtUnitID_TextChanged);
			this.txtUnitID.Leave += new System.EventHandler(this.txtUnitID_Leave);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label10.Location = new System.Drawing.Point(32, 120);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(192, 16);
			this.label10.TabIndex = 12;
			this.label10.Text = "Unit ID";
			// 
			// txtConsNbrStart
			// 
			this.txtConsNbrStart.Location = new System.Drawing.Point(32, 40);
			this.txtConsNbrStart.Name = "txtConsNbrStart";
			this.txtConsNbrStart.Size = new System.Drawing.Size(192, 21);
			this.txtConsNbrStart.TabIndex = 1;
			this.txtConsNbrStart.TextChanged += new System.EventHandler(this.txtConsNbrStart_TextChanged);
			this.txtConsNbrStart.Leave += new System.EventHandler(this.txtConsNbrStart_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label9.Location = new System.Drawing.Point(32, 24);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(192, 16);
			this.label9.TabIndex = 10;
			this.label9.Text = "Consecutive Number Start";
			// 
			// txtConsNbr
			// 
			this.txtConsNbr.Location = new System.Drawing.Point(32, 88);
			this.txtConsNbr.Name = "txtConsNbr";
			this.txtConsNbr.Size = new System.Drawing.Size(192, 21);
			this.txtConsNbr.TabIndex = 2;
			this.txtConsNbr.TextChanged += new System.EventHandler(this.txtConsNbr_TextChanged);
			this.txtConsNbr.Leave += new System.EventHandler(this.txtConsNbr_Leave);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(32, 72);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(192, 16);
			this.label8.TabIndex = 8;
			this.label8.Text = "Consecutive Number";
			// 
			// lstRegulatory
			// 
			this.lstRegulatory.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lstRegulatory.IntegralHeight = false;
			this.lstRegulatory.Location = new System.Drawing.Point(32, 256);
			this.lstRegulatory.Name = "lstRegulatory";
			this.lstRegulatory.Size = new System.Drawing.Size(192, 56);
			this.lstRegulatory.TabIndex = 5;
			this.lstRegulatory.SelectedIndexChanged += new System.EventHandler(this.lstRegulatory_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(32, 240);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(192, 16);
			this.label6.TabIndex = 4;
			this.label6.Text = "Regulatory Agency";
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
			this.TabPage1.PerformLayout();
			this.PushButtonGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Methods
		/// <summary>
		/// Called by the constructor, ReloadDefaults and GetFromIndicator, so it must be safe to
		/// run repeatedly: each list is cleared before it is refilled.
		/// </summary>
		private void LoadData()
		{
			m_isLoading = true;

			this.txtConsNbrStart.Text = m_General.ConsNumberStartup.ToString();
			this.txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();
			this.txtUnitID.Text = m_General.UnitID.ToString();
			this.txtStandbyDelay.Text = m_General.StandbyDelay.ToString();

			// Regulatory agency
			lstRegulatory.Items.Clear();						
			// The list shows the model's readable strings, and the selection is later written back
			// as that same string.
			lstRegulatory.Items.AddRange( m_General.RegulatoryList.HumanReadableArray );
			// FindStringExact returns -1 when the stored agency is not in the list, which leaves
			// nothing selected rather than throwing.
			lstRegulatory.SelectedIndex = lstRegulatory.FindStringExact(m_General.RegulatoryAgency);
			// Auto Zero
			cboAutoZero.Items.Clear();
			cboAutoZero.Items.AddRange( m_General.AutoZeroList.HumanReadableArray );
			cboAutoZero.SelectedIndex = cboAutoZero.FindStringExact(m_General.AutoZero);
			// Zero
			cboZeroKey.Items.Clear();
			// All five button combos share the same choice list, and each selects its own stored
			// value from it.
			cboZeroKey.Items.AddRange( m_General.PushButtonList.HumanReadableArray );
			cboZeroKey.SelectedIndex = cboZeroKey.FindStringExact(m_General.ZeroKeyEnabled);
			// Gross/Net
			cboGrossNetKey.Items.Clear();
			cboGrossNetKey.Items.AddRange( m_General.PushButtonList.HumanReadableArray );
			cboGrossNetKey.SelectedIndex = cboGrossNetKey.FindStringExact(m_General.GrossNetKeyEnabled);
			// Tare
			cboTareKey.Items.Clear();
			cboTareKey.Items.AddRange( m_General.PushButtonList.HumanReadableArray );
			cboTareKey.SelectedIndex = cboTareKey.FindStringExact(m_General.TareKeyEnabled);
			// Units
			cboUnitsKey.Items.Clear();
			cboUnitsKey.Items.AddRange( m_General.PushButtonList.HumanReadableArray );
			cboUnitsKey.SelectedIndex = cboUnitsKey.FindStringExact(m_General.UnitsKeyEnabled);
			// Prnt
			cboPrintKey.Items.Clear();
			cboPrintKey.Items.AddRange( m_General.PushButtonList.HumanReadableArray );
			cboPrintKey.SelectedIndex = cboPrintKey.FindStringExact(m_General.PrintKeyEnabled);

			// Cleared only after every control is filled; any exception before this point would
			// leave it true, and all edits would then be ignored.
			m_isLoading = false;
			return;
		}

		// Die silently: download error handler passed to SendToIndicator.
		private bool DownloadScreenErrHandler(string Command)
		{
			return (false);
		}

		// Used when tile images changed
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		/// <summary>
		/// Writes to the model only when the text parses as an int in the current culture. Empty
		/// text, letters or values beyond Int32 throw, the catch flags the box, and the model keeps
		/// its last good value.
		/// </summary>
		private void txtConsNbrStart_TextChanged(object sender, System.EventArgs e)
		{
			try 
			{
				if (!m_isLoading)
				{
					m_General.ConsNumberStartup = int.Parse(txtConsNbrStart.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtConsNbrStart, "");
				};
			}
			catch 
			{
				ErrorProvider1.SetError( txtConsNbrStart, "Value out of range");
			};
		}

		/// <summary>
		/// Rewrites the box from the model when focus leaves. For example, after typing "12a" over
		/// "12", the model still holds 12, so the box is reset to "12". Setting Text raises
		/// TextChanged again, which parses "12" and clears the error.
		/// </summary>
		private void txtConsNbrStart_Leave(object sender, System.EventArgs e)
		{
			txtConsNbrStart.Text = m_General.ConsNumberStartup.ToString();
		}

		private void txtConsNbr_TextChanged( object sender, System.EventArgs e )
		{
			try 
			{
				if (!m_isLoading)
				{
					// Convert.ToInt32 with this provider throws on empty or non-numeric text just
					// as int.Parse does, so the catch below covers both cases.
					m_General.ConsecutiveNumber = Convert.ToInt32(txtConsNbr.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtConsNbr, "");
				};
			}
			catch 
			{
				ErrorProvider1.SetError( txtConsNbr, "Value out of range");
			};
		}

		/// <summary>
		/// Discards any text that failed to parse by showing the model's value again.
		/// </summary>
		private void txtConsNbr_Leave(object sender, System.EventArgs e)
		{
			txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();
		}

		/// <summary>
		/// Same parse, write and flag pattern as the other numeric boxes, with StandbyDelay as the
		/// target.
		/// </summary>
		private void txtStandbyDelay_TextChanged(object sender, System.EventArgs e)
		{
			try 
			{
				if (!m_isLoading)
				{
					m_General.StandbyDelay = int.Parse(txtStandbyDelay.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtStandbyDelay, "");
				};
			}
			catch 
			{
				ErrorProvider1.SetError( txtStandbyDelay, "Value out of range");
			};
		}
		private void txtStandbyDelay_Leave(object sender, System.EventArgs e)
		{
			txtStandbyDelay.Text = m_General.StandbyDelay.ToString();
		}

		private void lstRegulatory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				// Writes the selected item's display string, the same readable form that LoadData
				// matches against.
				m_General.RegulatoryAgency = lstRegulatory.SelectedItem.ToString();
			};
			return;
		}

		private void txtUnitID_TextChanged(object sender, System.EventArgs e)
		{
			try 
			{
				if (!m_isLoading)
				{
					// Unit ID is stored as an int, so non-numeric IDs are flagged and not saved.
					m_General.UnitID = int.Parse(txtUnitID.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtUnitID, "");
				};
			}
			catch 
			{
				ErrorProvider1.SetError( txtUnitID, "Value out of range");
			};
		}

		private void txtUnitID_Leave(object sender, System.EventArgs e)
		{
			txtUnitID.Text = m_General.UnitID.ToString();
		}

		/// <summary>
		/// With DropDownList style, Text is the selected item's string, so the model receives one
		/// of the readable strings from AutoZeroList.
		/// </summary>
		private void cboAutoZero_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_General.AutoZero = this.cboAutoZero.Text;
			}
		}

		/// <summary>
		/// Each key combo writes its own model property; the five handlers differ only in the
		/// property and the control.
		/// </summary>
		private void cboZeroKey_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_General.ZeroKeyEnabled = this.cboZeroKey.Text;
			}
		}

		private void cboGrossNetKey_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_General.GrossNetKeyEnabled = this.cboGrossNetKey.Text;
			}
		}

		private void cboTareKey_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_General.TareKeyEnabled = this.cboTareKey.Text;
			}
		}

		private void cboUnitsKey_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_General.UnitsKeyEnabled = this.cboUnitsKey.Text;
			}
		}

		private void cboPrintKey_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_General.PrintKeyEnabled = this.cboPrintKey.Text;
			}
		}

		#endregion
		// End Methods

		#region Interface IChildView
		//--------------------------------------------------
		// Interface IChildView
		//--------------------------------------------------
		void IChildView.SetView(ChildViewType newView)
		{
			// Layout is suspended so that hiding the tabs and adding or removing the text box
			// cause a single relayout.
			this.SuspendLayout();
			if (newView == ChildViewType.Normal)
			{
				// Normal view disposes the text box and nulls it so that a later switch builds a
				// fresh one from current model data.
				if (m_rtfTextView != null)
				{
					// Get rid of RTF control
					m_rtfTextView.Visible = false;
					Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				};
				// Make form visible again
				this.tabSections.Visible = true;
			}
			else if (m_rtfTextView == null)
			{
				// User wants Text view
				tabSections.Visible = false;
				// Create object
				m_rtfTextView = new RichTextBox();
				m_rtfTextView.Dock = DockStyle.Fill;
				m_rtfTextView.BorderStyle = BorderStyle.None;
				Panel2.Controls.Add(m_rtfTextView);
				// The model's text is assigned as plain Text, not as RTF markup.
				string strRTF = m_General.GetTextViewData();
				m_rtfTextView.Text = strRTF;
				m_rtfTextView.BackColor = SystemColors.Window;
				m_rtfTextView.Visible = true;
			};
			this.ResumeLayout(true);
		}

		#endregion

		#region Interface IReloadDefaults
		//--------------------------------------------------
		// Interface IReloadDefaults
		//--------------------------------------------------
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_General).ReloadDefaults();
			// The model is reset first, then the form is refilled from it; m_isLoading keeps this
			// refill from writing back.
			this.LoadData();
		}

		#endregion

		#region Interface IChildPrint
		//--------------------------------------------------
		// Interface IChildPrint
		//--------------------------------------------------
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			string strData = "";
			// The interface is looked up by name, ignoring case; if the model does not implement
			// it, an empty string is printed.
			if (m_General.GetType().GetInterface("IChildPrint", true) != null)
			{
				strData = ((IChildPrint)m_General).GetPrintData(pc);
			};
			return(strData);
		}

		#endregion

		#region Interface IChildSync
		//--------------------------------------------------
		// Interface IChildSync
		//--------------------------------------------------
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// Passes the error handler, which returns false for every command; how the model
			// treats that result is up to the model.
			DownloadErrorHandlerCallback DownloadScreenErrHandlerCB = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return(m_General.SendToIndicator(indicatorComm, DownloadScreenErrHandlerCB));
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			bool Retval = m_General.GetFromIndicator(indicatorComm);
			// Repopulate UI
			this.LoadData();
			return(Retval);
		}

		#endregion

		#region Interface IClipboard
		//--------------------------------------------------
		// Interface IClipboard
		//--------------------------------------------------
		void IClipboard.Cut()
		{
			// Only text boxes support cut; with any other control focused, or with no selection,
			// nothing happens.
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tbControl = (TextBoxBase)this.ActiveControl;
				if (tbControl.SelectionLength > 0)
					tbControl.Cut();
			}
		}

		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tbControl = (TextBoxBase)this.ActiveControl;
				if (tbControl.SelectionLength > 0)
					tbControl.Copy();
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				// Matches the checks in Cut, so a cut command is offered only when Cut would act.
				return(this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return(this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
			}
		}

		void IClipboard.Paste()
		{
			// Paste requires both a focused text box and text on the clipboard.
			if (this.ActiveControl is TextBoxBase && Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
				((TextBoxBase)this.ActiveControl).Paste();
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// Unlike Paste, this does not check which control has focus, so it can be true
				// when Paste would do nothing.
				return(Clipboard.GetDataObject().GetDataPresent(DataFormats.Text));
			}
		}

		void IClipboard.Undo()
		{
			// Undo is delegated to the focused text box's own undo buffer and only when that box
			// reports it can undo.
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tbControl = (TextBoxBase)this.ActiveControl;
				if (tbControl.CanUndo)
					tbControl.Undo();
			}
			return;
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo);
			}
		}
		#endregion
	}
}

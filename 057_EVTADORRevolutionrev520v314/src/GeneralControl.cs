/*
 * A three-tab settings editor that binds a GeneralData object to list boxes, check boxes and text
 * boxes, and writes each user change straight back into that object. LoadData fills every list
 * from the object's option arrays, selects the current value by exact text match and fills the
 * boxes, all under the m_isLoading flag so the change handlers don't echo those values back.
 * Numeric text boxes parse on every change and flag bad input with the error provider while the
 * model keeps its last good value; on leaving, they restore their text from the model. The control
 * also serves the host's view, defaults, print, sync and clipboard interfaces: it can swap the
 * tabs for a text dump, and it refreshes its controls after defaults are reloaded or values are
 * read from the indicator.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Globalization;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev520.v314
{
	/// <summary>
	/// No copy of the settings is kept; the object passed to the constructor is edited in place, so
	/// a change is in the model as soon as its handler runs.
	/// </summary>
	public class GeneralControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// Settings object being edited: every handler writes into it, and LoadData reads every
		/// control value from it.
		/// </summary>
		private GeneralData			m_General;
		/// <summary>
		/// Exists only while a non-graphics view is shown; null means the tab pages are visible.
		/// </summary>
		private RichTextBox			m_rtfTextView;
		private AppSettings			m_Settings;
		/// <summary>
		/// True while LoadData assigns control values; each change handler checks it so
		/// programmatic selections and text are not written back into m_General.
		/// </summary>
		private bool				m_isLoading;
		/// <summary>
		/// Maximum characters accepted by the two consecutive-number boxes, enforced in their
		/// KeyPress handlers.
		/// </summary>
		private const int			CONS_NUMBER_LEN = 7;
		/// <summary>
		/// Maximum characters accepted by the unit ID box, enforced in txtUnitID_KeyPress.
		/// </summary>
		private const int			UNIT_ID_LEN = 7;

		#region Class Designer Generated Code
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.Label lblDate;
		internal EVTADOR.Revolution.Library.GradientLabel lblDateDisplay;
		internal System.Windows.Forms.Label lblTime;
		internal EVTADOR.Revolution.Library.GradientLabel lblTimeDisplay;
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.ListBox lstDateFormat;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.ListBox lstDateSep;
		internal System.Windows.Forms.ListBox lstTimeSep;
		internal System.Windows.Forms.Label label3;
		internal System.Windows.Forms.ListBox lstTimeFormat;
		internal System.Windows.Forms.Label label4;
		internal System.Windows.Forms.Label label7;
		internal System.Windows.Forms.ListBox lstPowerup;
		internal System.Windows.Forms.Label label8;
		internal System.Windows.Forms.TextBox txtConsNbr;
		internal System.Windows.Forms.Label label9;
		internal System.Windows.Forms.TextBox txtConsNbrStart;
		internal System.Windows.Forms.Label label10;
		internal System.Windows.Forms.TextBox txtUnitID;
		internal System.Windows.Forms.TabPage TabPage2;
		internal System.Windows.Forms.GroupBox groupBox3;
		internal System.Windows.Forms.Label label11;
		internal System.Windows.Forms.Label label12;
		internal System.Windows.Forms.GroupBox groupBox4;
		internal System.Windows.Forms.CheckBox chkAccumulator;
		internal System.Windows.Forms.CheckBox chkKeyboardLock;
		internal System.Windows.Forms.CheckBox chkZeroKey;
		internal System.Windows.Forms.ListBox lstPeakHold;
		internal System.Windows.Forms.Label label5;
		internal System.Windows.Forms.TabPage TabPage3;
		internal System.Windows.Forms.GroupBox groupBox5;
		internal System.Windows.Forms.Label label15;
		private System.Windows.Forms.ListBox lstCwMode;
		internal System.Windows.Forms.GroupBox groupBox6;
		internal System.Windows.Forms.Label label16;
		internal System.Windows.Forms.TextBox txtWeightUnder;
		internal System.Windows.Forms.TextBox txtWeightOver;
		internal System.Windows.Forms.Label label17;
		internal System.Windows.Forms.TextBox txtPercentOver;
		internal System.Windows.Forms.Label label18;
		internal System.Windows.Forms.TextBox txtPercentUnder;
		internal System.Windows.Forms.Label label19;
		internal System.Windows.Forms.Label label20;
		internal System.Windows.Forms.TextBox txtTargetWeight;
		internal System.Windows.Forms.Label label21;
		private System.Windows.Forms.ListBox lstZeroBand;
		internal System.Windows.Forms.Label label22;
		internal System.Windows.Forms.ListBox lstPrint;

		private System.ComponentModel.IContainer components;

		#endregion


		internal System.Windows.Forms.ListBox lstRegulatory;
		internal System.Windows.Forms.Label label6;
		internal System.Windows.Forms.ListBox lstSampleSize;
		internal System.Windows.Forms.ListBox lstCountMode;
		internal System.Windows.Forms.Label label13;
		private System.Windows.Forms.ListBox lstRegWord;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtConfigPassword;
		internal System.Windows.Forms.CheckBox chkNegNet;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.ListBox lstSetpointDecimalFormat;
		private System.Windows.Forms.ListBox fbTrack;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox accumulatorRTZGradsTextBox;

		#region Class Constructors

		/// <summary>
		/// InitializeComponent must run first, because the tile settings and LoadData touch the
		/// designer-created controls.
		/// </summary>
		public GeneralControl(GeneralData GeneralObj)
		{
			// This call is required by the Class Designer.
			InitializeComponent();

			m_Settings = AppSettings.Create();
			// Keeps the title tile in step with the application settings; Dispose removes this
			// handler.
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_General = (GeneralData)GeneralObj;

			LoadData();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing == true)
			{
				// Delegate removal matches on target and method, so this new delegate instance
				// removes the one added in the constructor, and the settings event stops
				// referencing this control.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion


		#region Class Methods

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
			this.txtConfigPassword = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.lstRegWord = new System.Windows.Forms.ListBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtUnitID = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtConsNbrStart = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtConsNbr = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.lstPowerup = new System.Windows.Forms.ListBox();
			this.label7 = new System.Windows.Forms.Label();
			this.lstRegulatory = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.lstTimeSep = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lstTimeFormat = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lstDateSep = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lstDateFormat = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblTime = new System.Windows.Forms.Label();
			this.lblDate = new System.Windows.Forms.Label();
			this.lblTimeDisplay = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblDateDisplay = new EVTADOR.Revolution.Library.GradientLabel();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.fbTrack = new System.Windows.Forms.ListBox();
			this.label24 = new System.Windows.Forms.Label();
			this.lstSetpointDecimalFormat = new System.Windows.Forms.ListBox();
			this.label23 = new System.Windows.Forms.Label();
			this.lstPeakHold = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.accumulatorRTZGradsTextBox = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.chkNegNet = new System.Windows.Forms.CheckBox();
			this.chkZeroKey = new System.Windows.Forms.CheckBox();
			this.chkKeyboardLock = new System.Windows.Forms.CheckBox();
			this.chkAccumulator = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lstSampleSize = new System.Windows.Forms.ListBox();
			this.lstCountMode = new System.Windows.Forms.ListBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.lstPrint = new System.Windows.Forms.ListBox();
			this.label22 = new System.Windows.Forms.Label();
			this.lstZeroBand = new System.Windows.Forms.ListBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txtTargetWeight = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.txtPercentOver = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtPercentUnder = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.lstCwMode = new System.Windows.Forms.ListBox();
			this.label15 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.txtWeightOver = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtWeightUnder = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.GroupBox1.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox5.SuspendLayout();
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
			this.tabSections.Controls.Add(this.TabPage3);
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
			this.TabPage1.Controls.Add(this.txtConfigPassword);
			this.TabPage1.Controls.Add(this.label14);
			this.TabPage1.Controls.Add(this.lstRegWord);
			this.TabPage1.Controls.Add(this.label13);
			this.TabPage1.Controls.Add(this.txtUnitID);
			this.TabPage1.Controls.Add(this.label10);
			this.TabPage1.Controls.Add(this.txtConsNbrStart);
			this.TabPage1.Controls.Add(this.label9);
			this.TabPage1.Controls.Add(this.txtConsNbr);
			this.TabPage1.Controls.Add(this.label8);
			this.TabPage1.Controls.Add(this.lstPowerup);
			this.TabPage1.Controls.Add(this.label7);
			this.TabPage1.Controls.Add(this.lstRegulatory);
			this.TabPage1.Controls.Add(this.label6);
			this.TabPage1.Controls.Add(this.GroupBox1);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 1;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// txtConfigPassword
			// 
			this.txtConfigPassword.Location = new System.Drawing.Point(166, 352);
			this.txtConfigPassword.Name = "txtConfigPassword";
			this.txtConfigPassword.Size = new System.Drawing.Size(136, 21);
			this.txtConfigPassword.TabIndex = 16;
			this.txtConfigPassword.TextChanged += new System.EventHandler(this.txtConfigPassword_TextChanged);
			this.txtConfigPassword.Leave += new System.EventHandler(this.txtConfigPassword_Leave);
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(166, 336);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(130, 16);
			this.label14.TabIndex = 15;
			this.label14.Text = "Configuration Password";
			// 
			// lstRegWord
			// 
			this.lstRegWord.Location = new System.Drawing.Point(328, 350);
			this.lstRegWord.Name = "lstRegWord";
			this.lstRegWord.Size = new System.Drawing.Size(120, 30);
			this.lstRegWord.TabIndex = 14;
			this.lstRegWord.SelectedIndexChanged += new System.EventHandler(this.lstRegWord_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label13.Location = new System.Drawing.Point(328, 334);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(120, 16);
			this.label13.TabIndex = 13;
			this.label13.Text = "Regulatory Term";
			// 
			// txtUnitID
			// 
			this.txtUnitID.Location = new System.Drawing.Point(24, 352);
			this.txtUnitID.Name = "txtUnitID";
			this.txtUnitID.Size = new System.Drawing.Size(120, 21);
			this.txtUnitID.TabIndex = 6;
			this.txtUnitID.TextChanged += new System.EventHandler(this.txtUnitID_TextChanged);
			this.txtUnitID.Leave += new System.EventHandler(this.txtUnitID_Leave);
			this.txtUnitID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUnitID_KeyPress);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label10.Location = new System.Drawing.Point(24, 336);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(120, 16);
			this.label10.TabIndex = 12;
			this.label10.Text = "Unit ID";
			// 
			// txtConsNbrStart
			// 
			this.txtConsNbrStart.Location = new System.Drawing.Point(166, 264);
			this.txtConsNbrStart.Name = "txtConsNbrStart";
			this.txtConsNbrStart.Size = new System.Drawing.Size(136, 21);
			this.txtConsNbrStart.TabIndex = 7;
			this.txtConsNbrStart.TextChanged += new System.EventHandler(this.txtConsNbrStart_TextChanged);
			this.txtConsNbrStart.Leave += new System.EventHandler(this.txtConsNbrStart_Leave);
			this.txtConsNbrStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConsNbrStart_KeyPress);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label9.Location = new System.Drawing.Point(166, 248);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(136, 16);
			this.label9.TabIndex = 10;
			this.label9.Text = "Consecutive Number Start";
			// 
			// txtConsNbr
			// 
			this.txtConsNbr.Location = new System.Drawing.Point(166, 312);
			this.txtConsNbr.Name = "txtConsNbr";
			this.txtConsNbr.Size = new System.Drawing.Size(136, 21);
			this.txtConsNbr.TabIndex = 8;
			this.txtConsNbr.TextChanged += new System.EventHandler(this.txtConsNbr_TextChanged);
			this.txtConsNbr.Leave += new System.EventHandler(this.txtConsNbr_Leave);
			this.txtConsNbr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConsNbr_KeyPress);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(166, 296);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(136, 16);
			this.label8.TabIndex = 8;
			this.label8.Text = "Consecutive Number";
			// 
			// lstPowerup
			// 
			this.lstPowerup.IntegralHeight = false;
			this.lstPowerup.Location = new System.Drawing.Point(24, 264);
			this.lstPowerup.Name = "lstPowerup";
			this.lstPowerup.Size = new System.Drawing.Size(120, 56);
			this.lstPowerup.TabIndex = 5;
			this.lstPowerup.SelectedIndexChanged += new System.EventHandler(this.lstPowerup_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(24, 248);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(120, 18);
			this.label7.TabIndex = 6;
			this.label7.Text = "Powerup Mode";
			// 
			// lstRegulatory
			// 
			this.lstRegulatory.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lstRegulatory.IntegralHeight = false;
			this.lstRegulatory.Location = new System.Drawing.Point(328, 264);
			this.lstRegulatory.Name = "lstRegulatory";
			this.lstRegulatory.Size = new System.Drawing.Size(120, 56);
			this.lstRegulatory.TabIndex = 9;
			this.lstRegulatory.SelectedIndexChanged += new System.EventHandler(this.lstRegulatory_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(328, 248);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 16);
			this.label6.TabIndex = 4;
			this.label6.Text = "Regulatory Mode";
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
			this.GroupBox1.Controls.Add(this.lblTime);
			this.GroupBox1.Controls.Add(this.lblDate);
			this.GroupBox1.Controls.Add(this.lblTimeDisplay);
			this.GroupBox1.Controls.Add(this.lblDateDisplay);
			this.GroupBox1.Location = new System.Drawing.Point(24, 8);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(424, 224);
			this.GroupBox1.TabIndex = 1;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Formats";
			// 
			// lstTimeSep
			// 
			this.lstTimeSep.Location = new System.Drawing.Point(248, 152);
			this.lstTimeSep.Name = "lstTimeSep";
			this.lstTimeSep.Size = new System.Drawing.Size(144, 56);
			this.lstTimeSep.TabIndex = 4;
			this.lstTimeSep.SelectedIndexChanged += new System.EventHandler(this.lstTimeSep_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(248, 136);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(144, 16);
			this.label3.TabIndex = 11;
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
			this.label4.TabIndex = 9;
			this.label4.Text = "Time Format";
			// 
			// lstDateSep
			// 
			this.lstDateSep.Location = new System.Drawing.Point(32, 152);
			this.lstDateSep.Name = "lstDateSep";
			this.lstDateSep.Size = new System.Drawing.Size(144, 56);
			this.lstDateSep.TabIndex = 2;
			this.lstDateSep.SelectedIndexChanged += new System.EventHandler(this.lstDateSep_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(32, 136);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(144, 16);
			this.label2.TabIndex = 7;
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
			this.label1.TabIndex = 4;
			this.label1.Text = "Date Format";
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
			// TabPage2
			// 
			this.TabPage2.BackColor = System.Drawing.Color.Transparent;
			this.TabPage2.Controls.Add(this.fbTrack);
			this.TabPage2.Controls.Add(this.label24);
			this.TabPage2.Controls.Add(this.lstSetpointDecimalFormat);
			this.TabPage2.Controls.Add(this.label23);
			this.TabPage2.Controls.Add(this.lstPeakHold);
			this.TabPage2.Controls.Add(this.label5);
			this.TabPage2.Controls.Add(this.groupBox4);
			this.TabPage2.Controls.Add(this.groupBox3);
			this.TabPage2.Location = new System.Drawing.Point(4, 22);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new System.Drawing.Size(476, 394);
			this.TabPage2.TabIndex = 2;
			this.TabPage2.Text = "Features";
			this.TabPage2.UseVisualStyleBackColor = true;
			this.TabPage2.Visible = false;
			// 
			// fbTrack
			// 
			this.fbTrack.Location = new System.Drawing.Point(272, 328);
			this.fbTrack.Name = "fbTrack";
			this.fbTrack.Size = new System.Drawing.Size(176, 43);
			this.fbTrack.TabIndex = 19;
			this.fbTrack.SelectedIndexChanged += new System.EventHandler(this.fbTrack_SelectedIndexChanged);
			// 
			// label24
			// 
			this.label24.BackColor = System.Drawing.Color.Transparent;
			this.label24.Location = new System.Drawing.Point(272, 312);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(176, 16);
			this.label24.TabIndex = 18;
			this.label24.Text = "Field Bus Update Tracking";
			// 
			// lstSetpointDecimalFormat
			// 
			this.lstSetpointDecimalFormat.Location = new System.Drawing.Point(272, 248);
			this.lstSetpointDecimalFormat.Name = "lstSetpointDecimalFormat";
			this.lstSetpointDecimalFormat.Size = new System.Drawing.Size(176, 43);
			this.lstSetpointDecimalFormat.TabIndex = 17;
			this.lstSetpointDecimalFormat.SelectedIndexChanged += new System.EventHandler(this.lstSetpointDecimalFormat_SelectedIndexChanged);
			// 
			// label23
			// 
			this.label23.BackColor = System.Drawing.Color.Transparent;
			this.label23.Location = new System.Drawing.Point(272, 232);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(176, 16);
			this.label23.TabIndex = 16;
			this.label23.Text = "Setpoint Decimal Point Format";
			// 
			// lstPeakHold
			// 
			this.lstPeakHold.Location = new System.Drawing.Point(272, 160);
			this.lstPeakHold.Name = "lstPeakHold";
			this.lstPeakHold.Size = new System.Drawing.Size(176, 43);
			this.lstPeakHold.TabIndex = 15;
			this.lstPeakHold.SelectedIndexChanged += new System.EventHandler(this.lstPeakHold_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(272, 144);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(176, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Peak Hold";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.accumulatorRTZGradsTextBox);
			this.groupBox4.Controls.Add(this.label25);
			this.groupBox4.Controls.Add(this.chkNegNet);
			this.groupBox4.Controls.Add(this.chkZeroKey);
			this.groupBox4.Controls.Add(this.chkKeyboardLock);
			this.groupBox4.Controls.Add(this.chkAccumulator);
			this.groupBox4.Location = new System.Drawing.Point(24, 144);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(200, 224);
			this.groupBox4.TabIndex = 0;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Feature Enable/Disable";
			// 
			// accumulatorRTZGradsTextBox
			// 
			this.accumulatorRTZGradsTextBox.Location = new System.Drawing.Point(48, 72);
			this.accumulatorRTZGradsTextBox.Name = "accumulatorRTZGradsTextBox";
			this.accumulatorRTZGradsTextBox.Size = new System.Drawing.Size(136, 21);
			this.accumulatorRTZGradsTextBox.TabIndex = 2;
			this.accumulatorRTZGradsTextBox.TextChanged += new System.EventHandler(this.accumulatorRTZGradsTextBox_TextChanged);
			this.accumulatorRTZGradsTextBox.Leave += new System.EventHandler(this.accumulatorRTZGradsTextBox_Leave);
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(48, 56);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(128, 16);
			this.label25.TabIndex = 1;
			this.label25.Text = "Return to Zero Grads";
			// 
			// chkNegNet
			// 
			this.chkNegNet.BackColor = System.Drawing.Color.Transparent;
			this.chkNegNet.Location = new System.Drawing.Point(24, 192);
			this.chkNegNet.Name = "chkNegNet";
			this.chkNegNet.Size = new System.Drawing.Size(150, 16);
			this.chkNegNet.TabIndex = 4;
			this.chkNegNet.Text = "Negative Net Display";
			this.chkNegNet.UseVisualStyleBackColor = false;
			this.chkNegNet.CheckedChanged += new System.EventHandler(this.chkNegNet_CheckedChanged);
			// 
			// chkZeroKey
			// 
			this.chkZeroKey.BackColor = System.Drawing.Color.Transparent;
			this.chkZeroKey.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkZeroKey.Location = new System.Drawing.Point(24, 152);
			this.chkZeroKey.Name = "chkZeroKey";
			this.chkZeroKey.Size = new System.Drawing.Size(150, 16);
			this.chkZeroKey.TabIndex = 14;
			this.chkZeroKey.Text = "Allow Zero Key Only";
			this.chkZeroKey.UseVisualStyleBackColor = false;
			this.chkZeroKey.CheckedChanged += new System.EventHandler(this.chkZeroKey_CheckedChanged);
			// 
			// chkKeyboardLock
			// 
			this.chkKeyboardLock.BackColor = System.Drawing.Color.Transparent;
			this.chkKeyboardLock.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkKeyboardLock.Location = new System.Drawing.Point(24, 112);
			this.chkKeyboardLock.Name = "chkKeyboardLock";
			this.chkKeyboardLock.Size = new System.Drawing.Size(150, 16);
			this.chkKeyboardLock.TabIndex = 3;
			this.chkKeyboardLock.Text = "Keyboard Locked";
			this.chkKeyboardLock.UseVisualStyleBackColor = false;
			this.chkKeyboardLock.CheckedChanged += new System.EventHandler(this.chkKeyboardLock_CheckedChanged);
			// 
			// chkAccumulator
			// 
			this.chkAccumulator.BackColor = System.Drawing.Color.Transparent;
			this.chkAccumulator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkAccumulator.Location = new System.Drawing.Point(24, 32);
			this.chkAccumulator.Name = "chkAccumulator";
			this.chkAccumulator.Size = new System.Drawing.Size(150, 16);
			this.chkAccumulator.TabIndex = 0;
			this.chkAccumulator.Text = "Accumulator Enabled";
			this.chkAccumulator.UseVisualStyleBackColor = false;
			this.chkAccumulator.CheckedChanged += new System.EventHandler(this.chkAccumulator_CheckedChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lstSampleSize);
			this.groupBox3.Controls.Add(this.lstCountMode);
			this.groupBox3.Controls.Add(this.label12);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Location = new System.Drawing.Point(24, 24);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(424, 112);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Piece Count";
			// 
			// lstSampleSize
			// 
			this.lstSampleSize.Location = new System.Drawing.Point(248, 40);
			this.lstSampleSize.Name = "lstSampleSize";
			this.lstSampleSize.Size = new System.Drawing.Size(144, 56);
			this.lstSampleSize.TabIndex = 11;
			this.lstSampleSize.SelectedIndexChanged += new System.EventHandler(this.lstSampleSize_SelectedIndexChanged);
			// 
			// lstCountMode
			// 
			this.lstCountMode.Location = new System.Drawing.Point(32, 40);
			this.lstCountMode.Name = "lstCountMode";
			this.lstCountMode.Size = new System.Drawing.Size(144, 56);
			this.lstCountMode.TabIndex = 10;
			this.lstCountMode.SelectedIndexChanged += new System.EventHandler(this.lstCountMode_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label12.Location = new System.Drawing.Point(248, 24);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(144, 16);
			this.label12.TabIndex = 2;
			this.label12.Text = "Sample Size";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label11.Location = new System.Drawing.Point(32, 24);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(144, 16);
			this.label11.TabIndex = 0;
			this.label11.Text = "Count Mode:";
			// 
			// TabPage3
			// 
			this.TabPage3.BackColor = System.Drawing.Color.Transparent;
			this.TabPage3.Controls.Add(this.lstPrint);
			this.TabPage3.Controls.Add(this.label22);
			this.TabPage3.Controls.Add(this.lstZeroBand);
			this.TabPage3.Controls.Add(this.label21);
			this.TabPage3.Controls.Add(this.txtTargetWeight);
			this.TabPage3.Controls.Add(this.label20);
			this.TabPage3.Controls.Add(this.groupBox6);
			this.TabPage3.Controls.Add(this.lstCwMode);
			this.TabPage3.Controls.Add(this.label15);
			this.TabPage3.Controls.Add(this.groupBox5);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(476, 394);
			this.TabPage3.TabIndex = 3;
			this.TabPage3.Text = "Check Weighing";
			this.TabPage3.UseVisualStyleBackColor = true;
			this.TabPage3.Visible = false;
			// 
			// lstPrint
			// 
			this.lstPrint.Location = new System.Drawing.Point(312, 304);
			this.lstPrint.Name = "lstPrint";
			this.lstPrint.Size = new System.Drawing.Size(144, 56);
			this.lstPrint.TabIndex = 23;
			this.lstPrint.SelectedIndexChanged += new System.EventHandler(this.lstPrint_SelectedIndexChanged);
			// 
			// label22
			// 
			this.label22.BackColor = System.Drawing.Color.Transparent;
			this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label22.Location = new System.Drawing.Point(312, 288);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(144, 16);
			this.label22.TabIndex = 10;
			this.label22.Text = "Print";
			// 
			// lstZeroBand
			// 
			this.lstZeroBand.Location = new System.Drawing.Point(312, 152);
			this.lstZeroBand.Name = "lstZeroBand";
			this.lstZeroBand.Size = new System.Drawing.Size(144, 108);
			this.lstZeroBand.TabIndex = 22;
			this.lstZeroBand.SelectedIndexChanged += new System.EventHandler(this.lstZeroBand_SelectedIndexChanged);
			// 
			// label21
			// 
			this.label21.BackColor = System.Drawing.Color.Transparent;
			this.label21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label21.Location = new System.Drawing.Point(312, 136);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(144, 16);
			this.label21.TabIndex = 8;
			this.label21.Text = "Zero Band";
			// 
			// txtTargetWeight
			// 
			this.txtTargetWeight.Location = new System.Drawing.Point(184, 48);
			this.txtTargetWeight.Name = "txtTargetWeight";
			this.txtTargetWeight.Size = new System.Drawing.Size(144, 21);
			this.txtTargetWeight.TabIndex = 17;
			this.txtTargetWeight.TextChanged += new System.EventHandler(this.txtTargetWeight_TextChanged);
			this.txtTargetWeight.Leave += new System.EventHandler(this.txtTargetWeight_Leave);
			this.txtTargetWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTargetWeight_KeyPress);
			// 
			// label20
			// 
			this.label20.BackColor = System.Drawing.Color.Transparent;
			this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label20.Location = new System.Drawing.Point(184, 32);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(144, 16);
			this.label20.TabIndex = 6;
			this.label20.Text = "Target Weight";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.txtPercentOver);
			this.groupBox6.Controls.Add(this.label18);
			this.groupBox6.Controls.Add(this.txtPercentUnder);
			this.groupBox6.Controls.Add(this.label19);
			this.groupBox6.Location = new System.Drawing.Point(24, 264);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(272, 96);
			this.groupBox6.TabIndex = 5;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Percent of Target";
			// 
			// txtPercentOver
			// 
			this.txtPercentOver.Location = new System.Drawing.Point(160, 48);
			this.txtPercentOver.Name = "txtPercentOver";
			this.txtPercentOver.Size = new System.Drawing.Size(88, 21);
			this.txtPercentOver.TabIndex = 21;
			this.txtPercentOver.TextChanged += new System.EventHandler(this.txtPercentOver_TextChanged);
			this.txtPercentOver.Leave += new System.EventHandler(this.txtPercentOver_Leave);
			this.txtPercentOver.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPercentOver_KeyPress);
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label18.Location = new System.Drawing.Point(160, 32);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(88, 16);
			this.label18.TabIndex = 6;
			this.label18.Text = "Percent Over";
			// 
			// txtPercentUnder
			// 
			this.txtPercentUnder.Location = new System.Drawing.Point(24, 48);
			this.txtPercentUnder.Name = "txtPercentUnder";
			this.txtPercentUnder.Size = new System.Drawing.Size(88, 21);
			this.txtPercentUnder.TabIndex = 20;
			this.txtPercentUnder.TextChanged += new System.EventHandler(this.txtPercentUnder_TextChanged);
			this.txtPercentUnder.Leave += new System.EventHandler(this.txtPercentUnder_Leave);
			this.txtPercentUnder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPercentUnder_KeyPress);
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label19.Location = new System.Drawing.Point(24, 32);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(88, 16);
			this.label19.TabIndex = 4;
			this.label19.Text = "Percent Under";
			// 
			// lstCwMode
			// 
			this.lstCwMode.Location = new System.Drawing.Point(24, 48);
			this.lstCwMode.Name = "lstCwMode";
			this.lstCwMode.Size = new System.Drawing.Size(144, 69);
			this.lstCwMode.TabIndex = 16;
			this.lstCwMode.SelectedIndexChanged += new System.EventHandler(this.lstCwMode_SelectedIndexChanged);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label15.Location = new System.Drawing.Point(24, 28);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(144, 16);
			this.label15.TabIndex = 3;
			this.label15.Text = "Checkweigh Mode";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.txtWeightOver);
			this.groupBox5.Controls.Add(this.label17);
			this.groupBox5.Controls.Add(this.txtWeightUnder);
			this.groupBox5.Controls.Add(this.label16);
			this.groupBox5.Location = new System.Drawing.Point(24, 144);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(272, 96);
			this.groupBox5.TabIndex = 2;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Absolute Value";
			// 
			// txtWeightOver
			// 
			this.txtWeightOver.Location = new System.Drawing.Point(160, 48);
			this.txtWeightOver.Name = "txtWeightOver";
			this.txtWeightOver.Size = new System.Drawing.Size(88, 21);
			this.txtWeightOver.TabIndex = 19;
			this.txtWeightOver.TextChanged += new System.EventHandler(this.txtWeightOver_TextChanged);
			this.txtWeightOver.Leave += new System.EventHandler(this.txtWeightOver_Leave);
			this.txtWeightOver.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWeightOver_KeyPress);
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label17.Location = new System.Drawing.Point(160, 32);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(88, 16);
			this.label17.TabIndex = 2;
			this.label17.Text = "Weight Over";
			// 
			// txtWeightUnder
			// 
			this.txtWeightUnder.Location = new System.Drawing.Point(24, 48);
			this.txtWeightUnder.Name = "txtWeightUnder";
			this.txtWeightUnder.Size = new System.Drawing.Size(88, 21);
			this.txtWeightUnder.TabIndex = 18;
			this.txtWeightUnder.TextChanged += new System.EventHandler(this.txtWeightUnder_TextChanged);
			this.txtWeightUnder.Leave += new System.EventHandler(this.txtWeightUnder_Leave);
			this.txtWeightUnder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWeightUnder_KeyPress);
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label16.Location = new System.Drawing.Point(24, 32);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(88, 16);
			this.label16.TabIndex = 0;
			this.label16.Text = "Weight Under";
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
			this.GroupBox1.ResumeLayout(false);
			this.TabPage2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.TabPage3.ResumeLayout(false);
			this.TabPage3.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Rebuilds every list from the option arrays of m_General and selects the current value
		/// with FindStringExact, which returns -1 when the stored text matches no option exactly,
		/// so that list ends with no selection. Runs from the constructor, after reloading defaults
		/// and after reading from the indicator.
		/// </summary>
		private void LoadData()
		{
			// Set before any control is touched, because clearing lists and assigning Text raise
			// the change events this flag suppresses.
			m_isLoading = true;

			// populate password
			txtConfigPassword.Text = m_General.ConfigPassword;

			// populate date format list
			lstDateFormat.Items.Clear();
			lstDateFormat.Items.AddRange(m_General.DateFormats.HumanReadableArray);
			// Items must be added before selecting; against an empty list FindStringExact finds
			// nothing.
			lstDateFormat.SelectedIndex = lstDateFormat.FindStringExact(m_General.DateFormat);
			lstDateSep.Items.Clear();
			lstDateSep.Items.AddRange(m_General.DateSeparators.HumanReadableArray);
			lstDateSep.SelectedIndex = lstDateSep.FindStringExact(m_General.DateSeparator);

			// populate time format list
			lstTimeFormat.Items.Clear();
			lstTimeFormat.Items.AddRange(m_General.TimeFormats.HumanReadableArray);
			lstTimeFormat.SelectedIndex = lstTimeFormat.FindStringExact(m_General.TimeFormat);
			lstTimeSep.Items.Clear();
			lstTimeSep.Items.AddRange(m_General.TimeSeparators.HumanReadableArray);
			lstTimeSep.SelectedIndex = lstTimeSep.FindStringExact(m_General.TimeSeparator);

			// populate powerup mode and get current settings
			lstPowerup.Items.Clear();
			lstPowerup.Items.AddRange(m_General.PowerupModes.HumanReadableArray);
			lstPowerup.SelectedIndex = lstPowerup.FindStringExact(m_General.PowerupMode);

			// Numbers are shown with Convert.ToString under the current culture; the TextChanged
			// handlers parse them back with Convert.ToInt32.
			txtConsNbrStart.Text = System.Convert.ToString(m_General.ConsNumberStartup);
			txtConsNbr.Text = System.Convert.ToString(m_General.ConsecutiveNumber);
			txtUnitID.Text = m_General.UnitID;

			// populate regulatory mode and get current settings
			lstRegulatory.Items.Clear();
			lstRegulatory.Items.AddRange(m_General.Regulatorys.HumanReadableArray);
			lstRegulatory.SelectedIndex = lstRegulatory.FindStringExact(m_General.Regulatory);

			lstRegWord.Items.Clear();
			lstRegWord.Items.AddRange(m_General.RegulatoryWords.HumanReadableArray);
			lstRegWord.SelectedIndex = lstRegWord.FindStringExact(m_General.RegulatoryWord);

			// populate features
			lstCountMode.Items.Clear();
			lstCountMode.Items.AddRange(m_General.CountModes.HumanReadableArray);
			lstCountMode.SelectedIndex = lstCountMode.FindStringExact(m_General.CountMode);
			lstSampleSize.Items.Clear();
			lstSampleSize.Items.AddRange(m_General.SampleSizes.HumanReadableArray);
			lstSampleSize.SelectedIndex = lstSampleSize.FindStringExact(m_General.SampleSize);

			lstPeakHold.Items.Clear();
			lstPeakHold.Items.AddRange(m_General.PeakHolds.HumanReadableArray);
			lstPeakHold.SelectedIndex = lstPeakHold.FindStringExact(m_General.PeakHold);

			lstSetpointDecimalFormat.Items.Clear();
			lstSetpointDecimalFormat.Items.AddRange(m_General.SetpointDecimalFormatList.HumanReadableArray);
			lstSetpointDecimalFormat.SelectedIndex = lstSetpointDecimalFormat.FindStringExact(m_General.SetpointDecimalFormat);

			// Check state comes from a case-insensitive comparison with "ON"; any other text, such
			// as "Off", leaves the box unchecked.
			chkAccumulator.Checked = (m_General.Accumulator.ToUpper() == "ON");
			chkKeyboardLock.Checked = (m_General.KeyboardLock.ToUpper() == "ON");
			chkZeroKey.Checked = (m_General.ZeroOnly.ToUpper() == "ON");
			chkNegNet.Checked = (m_General.NegativeNet.ToUpper() == "ON");
			// Setting chkAccumulator.Checked above may already have enabled or disabled this box,
			// because its CheckedChanged handler sets Enabled even during loading.
			this.accumulatorRTZGradsTextBox.Text = m_General.AccumulatorRTZGrads.ToString(CultureInfo.CurrentCulture);

			// populate check weigh mode
			lstCwMode.Items.Clear();
			lstCwMode.Items.AddRange(m_General.CheckWeighModes.HumanReadableArray);
			lstCwMode.SelectedIndex = lstCwMode.FindStringExact(m_General.CheckWeighMode);

			txtTargetWeight.Text = System.Convert.ToString(m_General.CheckWeighTarget);
			txtWeightUnder.Text = System.Convert.ToString(m_General.CheckWeighUnderWt);
			txtWeightOver.Text = System.Convert.ToString(m_General.CheckWeighOverWt);
			txtPercentUnder.Text = System.Convert.ToString(m_General.CheckWeighUnderPct);
			txtPercentOver.Text = System.Convert.ToString(m_General.CheckWeighOverPct);

			lstPrint.Items.Clear();
			lstPrint.Items.AddRange(m_General.CheckWeighPrints.HumanReadableArray);
			lstPrint.SelectedIndex = lstPrint.FindStringExact(m_General.CheckWeighPrint);

			lstZeroBand.Items.Clear();
			lstZeroBand.Items.AddRange(m_General.CheckWeighZeroBands.HumanReadableArray);
			lstZeroBand.SelectedIndex = lstZeroBand.FindStringExact(m_General.CheckWeighZeroBand);

			fbTrack.Items.Clear();
			fbTrack.Items.AddRange(m_General.FieldBusUpdateList.HumanReadableArray);
			fbTrack.SelectedIndex = fbTrack.FindStringExact(m_General.FieldBusUpdate);

			// populate some manual user interface objects
			SetDateDisplay();
			// The sample labels and the check-weigh enable states are computed from m_General, not
			// from the list selections, so they are refreshed here after all values are in place.
			SetTimeDisplay();
			SetCWControlStates();

			m_isLoading = false;
		}

		/// <summary>
		/// Shows a fixed sample date, 31 December 1999, ordered by the model's DateFormat and
		/// joined by a separator chosen from the start of DateSeparator's text. Example: DateFormat
		/// "DDMMYY" with a separator starting "Dash" gives "31-12-1999".
		/// </summary>
		private void SetDateDisplay()
		{
			string sep;

			// Matching is by prefix, so any option text beginning with Slash, Dash or Dot maps to
			// its character; any other text falls through to a semicolon.
			if (m_General.DateSeparator.StartsWith("Slash"))
				sep = "/";
			else if (m_General.DateSeparator.StartsWith("Dash"))
				sep = "-";
			else if (m_General.DateSeparator.StartsWith("Dot"))
				sep = ".";
			else
				sep = ";";

			// Cleared first, so a format other than the three known codes leaves the label blank
			// instead of showing the previous sample.
			lblDateDisplay.Text = "";
			if (m_General.DateFormat == "MMDDYY")
				lblDateDisplay.Text = "12" + sep + "31" + sep + "1999";
			else if (m_General.DateFormat == "DDMMYY")
				lblDateDisplay.Text = "31" + sep + "12" + sep + "1999";
			else if (m_General.DateFormat == "YYMMDD")
				lblDateDisplay.Text = "1999" + sep + "12" + sep + "31";
		}

		/// <summary>
		/// Shows the time 22:30 as a sample. A TimeFormat starting with "12" gives "10:30PM",
		/// anything else gives "22:30". A separator not starting with "Colon" becomes a comma, e.g.
		/// "22,30".
		/// </summary>
		private void SetTimeDisplay()
		{
			string sep;

			if (m_General.TimeSeparator.StartsWith("Colon"))
				sep = ":";
			else
				sep = ",";

			lblTimeDisplay.Text = "";
			if (m_General.TimeFormat.StartsWith("12"))
				lblTimeDisplay.Text = "10" + sep + "30PM";
			else
				lblTimeDisplay.Text = "22" + sep + "30";
		}

		/// <summary>
		/// Enables only the check-weigh inputs the current mode uses. "Off", compared exactly and
		/// case-sensitively, disables all seven. A mode starting with "Percent" enables the target
		/// and percent boxes. Any other mode enables the absolute under/over weight boxes.
		/// </summary>
		private void SetCWControlStates()
		{
			if (m_General.CheckWeighMode == "Off")
			{
				// turn off controls
				lstPrint.Enabled = false;
				lstZeroBand.Enabled = false;
				txtTargetWeight.Enabled = false;
				txtWeightUnder.Enabled = false;
				txtWeightOver.Enabled = false;
				txtPercentUnder.Enabled = false;
				txtPercentOver.Enabled = false;
			}
			else
			{
				// turn on controls
				lstPrint.Enabled = true;
				lstZeroBand.Enabled = true;

				if (m_General.CheckWeighMode.StartsWith("Percent"))
				{
					txtTargetWeight.Enabled = true;
					txtWeightUnder.Enabled = false;
					txtWeightOver.Enabled = false;
					txtPercentUnder.Enabled = true;
					txtPercentOver.Enabled = true;
				}
				else
				{
					txtTargetWeight.Enabled = false;
					txtWeightUnder.Enabled = true;
					txtWeightOver.Enabled = true;
					txtPercentUnder.Enabled = false;
					txtPercentOver.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Returns false for every command; SendToIndicator receives it as the download error
		/// callback.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		/// <summary>
		/// Raised by AppSettings; rereads the tile backgrounds and index so the title follows a
		/// settings change.
		/// </summary>
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		/// <summary>
		/// Like each list handler here, writes the selected item's text into m_General only when
		/// the user changed the selection, not LoadData, then refreshes the dependent sample label.
		/// </summary>
		private void lstDateFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				m_General.DateFormat = (string)lstDateFormat.SelectedItem;
				SetDateDisplay();
			}
		}

		private void lstDateSep_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				m_General.DateSeparator = (string)lstDateSep.SelectedItem;
				SetDateDisplay();
			}
		}

		private void lstTimeFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				m_General.TimeFormat = (string)lstTimeFormat.SelectedItem;
				SetTimeDisplay();
			}
		}

		private void lstTimeSep_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				m_General.TimeSeparator = (string)lstTimeSep.SelectedItem;
				SetTimeDisplay();
			}
		}

		/// <summary>
		/// No display depends on the powerup mode, so only the model is updated.
		/// </summary>
		private void lstPowerup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				m_General.PowerupMode = (string)lstPowerup.SelectedItem;
			}
		}

		/// <summary>
		/// Parses on every text change. Any exception, whether from Convert.ToInt32 or from the
		/// property setter, shows "Value out of range" and leaves ConsNumberStartup at its last
		/// accepted value. Example: typing "12a" after "12" keeps 12 in the model and flags the
		/// box; an emptied box throws FormatException and is flagged the same way.
		/// </summary>
		private void txtConsNbrStart_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (m_isLoading == false)
				{
					m_General.ConsNumberStartup = System.Convert.ToInt32(txtConsNbrStart.Text);
					// Clears the icon once a value parses, so correcting an entry removes the
					// error.
					ErrorProvider1.SetError(txtConsNbrStart,"");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtConsNbrStart,ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtConsNbrStart,"Value out of range");
			}
		}

		/// <summary>
		/// Replaces whatever was typed with the model's value, so a rejected entry reverts on
		/// leaving. This assignment raises TextChanged again, which reparses the model's own value
		/// and clears the error icon.
		/// </summary>
		private void txtConsNbrStart_Leave(object sender, System.EventArgs e)
		{
			txtConsNbrStart.Text = System.Convert.ToString(m_General.ConsNumberStartup);
		}

		/// <summary>
		/// Swallows every key except backspace (character 8) once the box holds CONS_NUMBER_LEN
		/// characters. Example: with "1234567" present, an eighth digit is dropped but backspace
		/// still works. Letters are not blocked here; TextChanged rejects them.
		/// </summary>
		private void txtConsNbrStart_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar != 8 && txtConsNbrStart.Text.Length >= CONS_NUMBER_LEN)
				e.Handled = true;
		}

		/// <summary>
		/// Same parse, flag and keep-last-good scheme as the start number, writing
		/// ConsecutiveNumber.
		/// </summary>
		private void txtConsNbr_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (m_isLoading == false)
				{
					m_General.ConsecutiveNumber = System.Convert.ToInt32(txtConsNbr.Text);
					ErrorProvider1.SetError(txtConsNbr,"");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtConsNbr,ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtConsNbr,"Value out of range");
			}
		}

		private void txtConsNbr_Leave(object sender, System.EventArgs e)
		{
			txtConsNbr.Text = System.Convert.ToString(m_General.ConsecutiveNumber);
		}

		/// <summary>
		/// Same CONS_NUMBER_LEN cap as the start-number box.
		/// </summary>
		private void txtConsNbr_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar != 8 && txtConsNbr.Text.Length >= CONS_NUMBER_LEN)
				e.Handled = true;
		}

		private void lstRegulatory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				m_General.Regulatory = (string)lstRegulatory.SelectedItem;
			}
		}

		/// <summary>
		/// Stores the chosen regulatory term text as shown in the list.
		/// </summary>
		private void lstRegWord_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				m_General.RegulatoryWord = (string)lstRegWord.SelectedItem;
			}
		}

		/// <summary>
		/// Unit ID is stored as typed with no parsing, so every keystroke reaches the model and no
		/// error icon is used.
		/// </summary>
		private void txtUnitID_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				m_General.UnitID = txtUnitID.Text;
			}
		}

		/// <summary>
		/// Convert.ToString returns a string argument unchanged, so this simply rewrites the box
		/// with the model's value.
		/// </summary>
		private void txtUnitID_Leave(object sender, System.EventArgs e)
		{
			txtUnitID.Text = System.Convert.ToString(m_General.UnitID);
		}

		/// <summary>
		/// Caps the box at UNIT_ID_LEN characters, backspace excepted.
		/// </summary>
		private void txtUnitID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar != 8 && txtUnitID.Text.Length >= UNIT_ID_LEN)
				e.Handled = true;
		}

		private void lstCountMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				m_General.CountMode = (string)lstCountMode.SelectedItem;
			}
		}

		private void lstSampleSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				m_General.SampleSize = (string)lstSampleSize.SelectedItem;
			}
		
		}

		private void lstPeakHold_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				m_General.PeakHold = (string)lstPeakHold.SelectedItem;
			}		
		}

		/// <summary>
		/// Convert.ToInt32 maps unchecked to 0 and checked to 1, and that index picks the stored
		/// text from AccumStates: element 0 when unchecked, element 1 when checked. LoadData reads
		/// the state back by comparing with "ON".
		/// </summary>
		private void chkAccumulator_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				int index = System.Convert.ToInt32(chkAccumulator.Checked);
				m_General.Accumulator = m_General.AccumStates.HumanReadableArray[index];
			}
		
			// Sits outside the loading guard so the grads box follows the checkbox even when
			// LoadData sets it; CheckedChanged fires only when the state actually changes.
			this.accumulatorRTZGradsTextBox.Enabled = this.chkAccumulator.Checked;
		}

		/// <summary>
		/// Same 0/1 index scheme, reading the text from KBLockStates.
		/// </summary>
		private void chkKeyboardLock_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				int index = System.Convert.ToInt32(chkKeyboardLock.Checked);
				m_General.KeyboardLock = m_General.KBLockStates.HumanReadableArray[index];
			}
		}

		/// <summary>
		/// Same 0/1 index scheme, reading the text from ZeroOnlyStates.
		/// </summary>
		private void chkZeroKey_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				int index = System.Convert.ToInt32(chkZeroKey.Checked);
				m_General.ZeroOnly = m_General.ZeroOnlyStates.HumanReadableArray[index];
			}		
		}

		/// <summary>
		/// Same 0/1 index scheme, reading the text from NegNetStates.
		/// </summary>
		private void chkNegNet_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				int index = System.Convert.ToInt32(chkNegNet.Checked);
				m_General.NegativeNet = m_General.NegNetStates.HumanReadableArray[index];
			}
		}

		/// <summary>
		/// SetCWControlStates reads the mode from m_General, so the mode must be stored before it
		/// runs.
		/// </summary>
		private void lstCwMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				m_General.CheckWeighMode = (string)lstCwMode.SelectedItem;
				SetCWControlStates();
			}
		}

		/// <summary>
		/// Parses the target weight like the other numeric boxes; bad or out-of-range text is
		/// flagged and CheckWeighTarget keeps its last good value.
		/// </summary>
		private void txtTargetWeight_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (m_isLoading == false)
				{
					m_General.CheckWeighTarget = System.Convert.ToInt32(txtTargetWeight.Text);
					ErrorProvider1.SetError(txtTargetWeight,"");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtTargetWeight,ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtTargetWeight,"Value out of range");
			}
		}

		private void txtTargetWeight_Leave(object sender, System.EventArgs e)
		{
			txtTargetWeight.Text = System.Convert.ToString(m_General.CheckWeighTarget);
		}

		/// <summary>
		/// Caps input at as many characters as MaxWeightValue has digits, backspace excepted.
		/// Example: if MaxWeightValue were 99999, the box would stop accepting keys at five
		/// characters.
		/// </summary>
		private void txtTargetWeight_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar != 8)
			{
				if (txtTargetWeight.Text.Length >= m_General.MaxWeightValue.ToString().Length)
					e.Handled = true;
			}
		}

		/// <summary>
		/// Same parse-and-flag scheme, writing CheckWeighUnderWt.
		/// </summary>
		private void txtWeightUnder_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (m_isLoading == false)
				{
					m_General.CheckWeighUnderWt = System.Convert.ToInt32(txtWeightUnder.Text);
					ErrorProvider1.SetError(txtWeightUnder,"");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtWeightUnder,ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtWeightUnder,"Value out of range");
			}
		}

		private void txtWeightUnder_Leave(object sender, System.EventArgs e)
		{
			txtWeightUnder.Text = System.Convert.ToString(m_General.CheckWeighUnderWt);
		}

		/// <summary>
		/// Same MaxWeightValue digit-count cap as the target weight box.
		/// </summary>
		private void txtWeightUnder_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar != 8)
			{
				if (txtWeightUnder.Text.Length >= m_General.MaxWeightValue.ToString().Length)
					e.Handled = true;
			}
		}

		/// <summary>
		/// Same parse-and-flag scheme, writing CheckWeighOverWt.
		/// </summary>
		private void txtWeightOver_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (m_isLoading == false)
				{
					m_General.CheckWeighOverWt = System.Convert.ToInt32(txtWeightOver.Text);
					ErrorProvider1.SetError(txtWeightOver,"");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtWeightOver,ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtWeightOver,"Value out of range");
			}
		}

		private void txtWeightOver_Leave(object sender, System.EventArgs e)
		{
			txtWeightOver.Text = System.Convert.ToString(m_General.CheckWeighOverWt);
		}

		private void txtWeightOver_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar != 8)
			{
				if (txtWeightOver.Text.Length >= m_General.MaxWeightValue.ToString().Length)
					e.Handled = true;
			}
		}

		/// <summary>
		/// Same parse-and-flag scheme, writing CheckWeighUnderPct.
		/// </summary>
		private void txtPercentUnder_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (m_isLoading == false)
				{
					m_General.CheckWeighUnderPct = System.Convert.ToInt32(txtPercentUnder.Text);
					ErrorProvider1.SetError(txtPercentUnder,"");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtPercentUnder,ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtPercentUnder,"Value out of range");
			}
		}
	
		private void txtPercentUnder_Leave(object sender, System.EventArgs e)
		{
			txtPercentUnder.Text = System.Convert.ToString(m_General.CheckWeighUnderPct);
		}

		/// <summary>
		/// The percent boxes also take their length cap from the digit count of MaxWeightValue.
		/// </summary>
		private void txtPercentUnder_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar != 8)
			{
				if (txtPercentUnder.Text.Length >= m_General.MaxWeightValue.ToString().Length)
					e.Handled = true;
			}
		}

		/// <summary>
		/// Same parse-and-flag scheme, writing CheckWeighOverPct.
		/// </summary>
		private void txtPercentOver_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (m_isLoading == false)
				{
					m_General.CheckWeighOverPct = System.Convert.ToInt32(txtPercentOver.Text);
					ErrorProvider1.SetError(txtPercentOver,"");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtPercentOver,ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtPercentOver,"Value out of range");
			}
		}

		private void txtPercentOver_Leave(object sender, System.EventArgs e)
		{
			txtPercentOver.Text = System.Convert.ToString(m_General.CheckWeighOverPct);
		}

		private void txtPercentOver_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar != 8)
			{
				if (txtPercentOver.Text.Length >= m_General.MaxWeightValue.ToString().Length)
					e.Handled = true;
			}
		}

		/// <summary>
		/// Stores the zero band text; the list is disabled while the check-weigh mode is "Off".
		/// </summary>
		private void lstZeroBand_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				m_General.CheckWeighZeroBand = (string)lstZeroBand.SelectedItem;
			}
		}

		private void lstPrint_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				m_General.CheckWeighPrint = (string)lstPrint.SelectedItem;
			}
		}

		/// <summary>
		/// The password goes to the model as typed, with no length cap or parsing.
		/// </summary>
		private void txtConfigPassword_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading == false)
			{
				m_General.ConfigPassword = txtConfigPassword.Text;
			}		
		}

		private void txtConfigPassword_Leave(object sender, System.EventArgs e)
		{
			txtConfigPassword.Text = System.Convert.ToString(m_General.ConfigPassword);
		}

		/// <summary>
		/// ListBox.Text returns the selected item's text, the same value the other lists read
		/// through SelectedItem.
		/// </summary>
		private void lstSetpointDecimalFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}

			m_General.SetpointDecimalFormat = lstSetpointDecimalFormat.Text;
		}

		/// <summary>
		/// Same pattern, storing the field-bus update choice from fbTrack.
		/// </summary>
		private void fbTrack_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}

			m_General.FieldBusUpdate = fbTrack.Text;
		}

		/// <summary>
		/// Follows the numeric-box scheme for AccumulatorRTZGrads. This box has no KeyPress cap, so
		/// its length is limited only by what Convert.ToInt32 accepts.
		/// </summary>
		private void accumulatorRTZGradsTextBox_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (m_isLoading == false)
				{
					m_General.AccumulatorRTZGrads = System.Convert.ToInt32(accumulatorRTZGradsTextBox.Text);
					ErrorProvider1.SetError(accumulatorRTZGradsTextBox,"");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(accumulatorRTZGradsTextBox,ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(accumulatorRTZGradsTextBox,"Value out of range");
			}
		}

		/// <summary>
		/// Restores the model's value formatted with the current culture, as LoadData does.
		/// </summary>
		private void accumulatorRTZGradsTextBox_Leave(object sender, System.EventArgs e)
		{
			this.accumulatorRTZGradsTextBox.Text = m_General.AccumulatorRTZGrads.ToString(CultureInfo.CurrentCulture);
		}

		#endregion


		#region IChildView Members
		/// <summary>
		/// Switches between the tab pages and a text view. The graphics view removes and disposes
		/// any RichTextBox and shows the tabs. Any other view creates the RichTextBox once, fills
		/// it from GetTextViewData and hides the tabs. Calling again with another non-graphics view
		/// keeps the existing text.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			// Layout is suspended so that adding, docking and hiding controls cause a single
			// layout pass at ResumeLayout(true).
			this.SuspendLayout();

			// recreate control if necessary
			if (newView == ChildViewType.ControllerGraphics)
			{
				// check if we're in text view already
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					Panel2.Controls.Remove(m_rtfTextView);
					// Disposed here because a fresh one is created on the next switch to a text
					// view.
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
					m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;

					// Docked Fill inside Panel2, it takes the area the hidden tab control
					// occupied.
					Panel2.Controls.Add(m_rtfTextView);

					string text = m_General.GetTextViewData();
					m_rtfTextView.Text = text;

					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}

			this.ResumeLayout(true);
		}

		#endregion

		#region IReloadDefaults Members
		/// <summary>
		/// Restores the model's defaults first, then rereads every control from it; LoadData's
		/// loading flag keeps the handlers from writing the refilled values back.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_General).ReloadDefaults();
			LoadData();
		}

		#endregion

		#region IChildPrint Members
		/// <summary>
		/// Returns the model's print text when its runtime type implements an interface named
		/// IChildPrint, which GetInterface matches case-insensitively here; otherwise returns an
		/// empty string.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			string output = "";
			if (m_General.GetType().GetInterface("IChildPrint",true) != null)
			{
				output = ((IChildPrint)m_General).GetPrintData(pc);
			}
			return output;
		}

		#endregion

		#region IChildSync Members
		/// <summary>
		/// Sends through the model with DownloadScreenErrHandler as its error callback; the result
		/// is the model's own.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback callback = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_General.SendToIndicator(indicatorComm, callback);
		}

		/// <summary>
		/// Reads into the model, refreshes the controls whether or not the read succeeded, then
		/// returns the model's result.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			bool retVal = m_General.GetFromIndicator(indicatorComm);
			LoadData();
			return retVal;
		}

		#endregion

		#region IClipboard Members

		/// <summary>
		/// Acts only when the focused control is a TextBoxBase with a non-empty selection; this
		/// includes the text-view RichTextBox.
		/// </summary>
		void IClipboard.Cut()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase t = (TextBoxBase)this.ActiveControl;
				if (t.SelectionLength > 0)
				{
					t.Cut();
				}
			}
		}

		/// <summary>
		/// Same precondition as Cut: a focused TextBoxBase with a non-empty selection.
		/// </summary>
		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase t = (TextBoxBase)this.ActiveControl;
				if (t.SelectionLength > 0)
				{
					t.Copy();
				}
			}
		}

		/// <summary>
		/// Requires both a focused TextBoxBase and text on the clipboard.
		/// </summary>
		void IClipboard.Paste()
		{
			if (this.ActiveControl is TextBoxBase && Clipboard.ContainsText())
			{
				((TextBoxBase)this.ActiveControl).Paste();
			}
		}

		/// <summary>
		/// Undoes only when the focused text box reports that it can undo.
		/// </summary>
		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase t = (TextBoxBase)this.ActiveControl;
				if (t.CanUndo)
				{
					t.Undo();
				}
			}
		}

		/// <summary>
		/// Same condition Cut checks before acting.
		/// </summary>
		bool IClipboard.CanCut
		{
			get
			{
				return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
			}
		}

		/// <summary>
		/// Reports only whether the clipboard holds text; the focused control is not checked here,
		/// as it is in Paste.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get
			{
				return Clipboard.ContainsText();
			}
		}

		/// <summary>
		/// Same condition Undo checks before acting.
		/// </summary>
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

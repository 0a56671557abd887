/*
 * A WinForms user control that edits the settings of each scale in a ScaleDataCollection. A list
 * view on the left names the scales, and tab pages on the right show the selected scale's general,
 * filtering, formatting and calibration values. Selecting a scale sets m_currentScale and runs
 * LoadData, which fills the tabs while m_isLoading is set, so the control handlers that write
 * edits back into m_currentScale by command key do nothing while the form fills itself. Text boxes
 * parse on each keystroke, flag bad input with the error provider, and on Leave reload the stored
 * value, while the primary capacity label is recomputed from graduations, display division and
 * decimal point. The explicit interface members let a host switch to a text view, reload defaults,
 * print, sync with an indicator, run clipboard commands and open a calibration wizard, mostly
 * acting on the current scale.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.revcounterpart.Base;
using EVTADOR.Revolution.revcounterpart.Calibration;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart.Scale
{
	/// <summary>
	/// Summary description for ScalesControl.
	/// </summary>
	public class ScalesControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, ICalibration
	{
		/// <summary>
		/// Supplied by the constructor and never replaced; LoadScalesList lists one item per entry,
		/// selection looks entries up in it by command suffix, and the text view is built from it.
		/// </summary>
		ScaleDataCollection m_scales;
		/// <summary>
		/// Scale whose values the tabs show and edit; it stays null until a list item is selected,
		/// which is why the loaders and most handlers return early on null.
		/// </summary>
		ScaleData m_currentScale;
		/// <summary>
		/// Exists only while the text view is shown; SetView disposes it and sets it back to null
		/// when returning to the tab view, so null means the tabs are showing.
		/// </summary>
		RichTextBox m_rtfTextView = null;
		#region Private Members >>

		/// <summary>
		/// Supplies the title tile image and index; the constructor subscribes to its
		/// SettingsChanged event and Dispose unsubscribes the same handler.
		/// </summary>
		private Library.AppSettings m_Settings;
		/// <summary>Flag used during data loading.</summary>
		private bool m_isLoading;
		#endregion
		#region Controls >>
		internal System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		internal Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.ListBox lstOverload;
		internal System.Windows.Forms.TextBox txtGraduations;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Label Label12;
		internal System.Windows.Forms.Label Label13;
		internal System.Windows.Forms.Label Label14;
		internal System.Windows.Forms.Label Label16;
		internal System.Windows.Forms.TabPage TabPage2;
		internal System.Windows.Forms.TabControl tabFormatting;
		internal System.Windows.Forms.TabPage TabPage4;
		internal System.Windows.Forms.ListBox lstPriUnits;
		internal System.Windows.Forms.ListBox lstPriDspDiv;
		internal System.Windows.Forms.ListBox lstPriDecPoint;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.TabPage TabPage5;
		internal System.Windows.Forms.ListBox lstSecUnits;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.TabPage TabPage3;
		internal System.Windows.Forms.Label Label7;
		private System.Windows.Forms.Label label9;
		private EVTADOR.Revolution.Library.GradientLabel lblPrimaryGrads;
		private System.Windows.Forms.Label label20;
		private EVTADOR.Revolution.Library.GradientLabel lblPrimaryCapacity;
		private System.Windows.Forms.Button btnFilteringHelp;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ListView itemsList;
		private System.Windows.Forms.ColumnHeader itemNameColumn;
		private System.Windows.Forms.Panel tabPanel;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TextBox zeroTrackBand;
		private System.Windows.Forms.TextBox zeroRange;
		private System.Windows.Forms.TextBox motionBand;
		private System.Windows.Forms.TextBox standstillTime;
		internal System.Windows.Forms.Label label11;
		private System.Windows.Forms.CheckBox accumulator;
		internal System.Windows.Forms.ListBox tareFunctionList;
		internal System.Windows.Forms.Label label23;
		internal System.Windows.Forms.ListBox powerUpModeList;
		internal System.Windows.Forms.Label label24;
		private System.Windows.Forms.TabPage tabPage7;
		internal System.Windows.Forms.Label label29;
		private System.Windows.Forms.TabPage tabPage8;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.ComboBox digitalFilter1;
		private System.Windows.Forms.ComboBox digitalFilter2;
		private System.Windows.Forms.ComboBox digitalFilter3;
		internal System.Windows.Forms.Label label35;
		internal System.Windows.Forms.Label label36;
		internal System.Windows.Forms.Label label37;
		internal System.Windows.Forms.ListBox digitalFilterSensitivityList;
		internal System.Windows.Forms.ListBox sampleRateList;
		internal System.Windows.Forms.ListBox digitalFilterThresholdList;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.TextBox wZero;
		private System.Windows.Forms.TextBox wSpan;
		private System.Windows.Forms.TextBox wVal;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.TextBox linWeight1;
		private System.Windows.Forms.TextBox linCount1;
		private System.Windows.Forms.TextBox linWeight2;
		private System.Windows.Forms.TextBox linCount2;
		private System.Windows.Forms.TextBox linWeight3;
		private System.Windows.Forms.TextBox linCount3;
		private System.Windows.Forms.TextBox linWeight4;
		private System.Windows.Forms.TextBox linCount4;
		private System.Windows.Forms.TextBox linWeight5;
		private System.Windows.Forms.TextBox linCount5;
		private EVTADOR.Revolution.Library.SeparatorLine seperatorLine1;
		internal System.Windows.Forms.ListBox lstTerUnits;
		private System.Windows.Forms.ContextMenu scaleListContext;
		private System.Windows.Forms.MenuItem configureScaleTypeMenuItem;
		private System.Windows.Forms.Panel linearPanel;
		private System.Windows.Forms.TextBox zeroReference;
		private System.Windows.Forms.Label label66;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructor, Destructor >>

		/// <summary>
		/// ScalesControl constructor.
		/// </summary>
		public ScalesControl(ScaleDataCollection scaleCollection)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The settings object must exist before the title styling below reads from it;
			// subscribing here makes later settings changes restyle the title through
			// SettingsChanged.
			m_Settings = Library.AppSettings.Create();
			m_Settings.SettingsChanged += new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);

			// Reset the title icon
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			// The collection must be stored before LoadScalesList iterates it; selecting an item
			// there raises itemsList_SelectedIndexChanged, which performs the first LoadData.
			m_scales = scaleCollection;
			LoadScalesList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// A new delegate for the same method and target compares equal to the one added in
				// the constructor, so this removes that subscription and the settings object no
				// longer calls into a disposed control.
				m_Settings.SettingsChanged -= new Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if ( components != null )
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		#endregion
		#region Designer generated code

		/// <summary>
		/// Designer-built layout: the title panel docks at the top, the scale list docks left
		/// beside a splitter, and the tab pages fill the rest; the edit controls' change and Leave
		/// events are wired here to the handlers further down.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScalesControl));
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.powerUpModeList = new System.Windows.Forms.ListBox();
			this.label24 = new System.Windows.Forms.Label();
			this.tareFunctionList = new System.Windows.Forms.ListBox();
			this.label23 = new System.Windows.Forms.Label();
			this.accumulator = new System.Windows.Forms.CheckBox();
			this.standstillTime = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.motionBand = new System.Windows.Forms.TextBox();
			this.zeroRange = new System.Windows.Forms.TextBox();
			this.zeroTrackBand = new System.Windows.Forms.TextBox();
			this.lstOverload = new System.Windows.Forms.ListBox();
			this.txtGraduations = new System.Windows.Forms.TextBox();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label12 = new System.Windows.Forms.Label();
			this.Label13 = new System.Windows.Forms.Label();
			this.Label14 = new System.Windows.Forms.Label();
			this.Label16 = new System.Windows.Forms.Label();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.digitalFilterThresholdList = new System.Windows.Forms.ListBox();
			this.label37 = new System.Windows.Forms.Label();
			this.sampleRateList = new System.Windows.Forms.ListBox();
			this.label36 = new System.Windows.Forms.Label();
			this.digitalFilterSensitivityList = new System.Windows.Forms.ListBox();
			this.label35 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.digitalFilter3 = new System.Windows.Forms.ComboBox();
			this.digitalFilter2 = new System.Windows.Forms.ComboBox();
			this.digitalFilter1 = new System.Windows.Forms.ComboBox();
			this.Label7 = new System.Windows.Forms.Label();
			this.btnFilteringHelp = new System.Windows.Forms.Button();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.tabFormatting = new System.Windows.Forms.TabControl();
			this.TabPage4 = new System.Windows.Forms.TabPage();
			this.label20 = new System.Windows.Forms.Label();
			this.lblPrimaryGrads = new Revolution.Library.GradientLabel();
			this.label9 = new System.Windows.Forms.Label();
			this.lblPrimaryCapacity = new Revolution.Library.GradientLabel();
			this.lstPriUnits = new System.Windows.Forms.ListBox();
			this.lstPriDspDiv = new System.Windows.Forms.ListBox();
			this.lstPriDecPoint = new System.Windows.Forms.ListBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.TabPage5 = new System.Windows.Forms.TabPage();
			this.lstSecUnits = new System.Windows.Forms.ListBox();
			this.Label5 = new System.Windows.Forms.Label();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.lstTerUnits = new System.Windows.Forms.ListBox();
			this.label29 = new System.Windows.Forms.Label();
			this.tabPage8 = new System.Windows.Forms.TabPage();
			this.zeroReference = new System.Windows.Forms.TextBox();
			this.label66 = new System.Windows.Forms.Label();
			this.linearPanel = new System.Windows.Forms.Panel();
			this.label42 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.seperatorLine1 = new Revolution.Library.SeparatorLine();
			this.linWeight5 = new System.Windows.Forms.TextBox();
			this.linCount5 = new System.Windows.Forms.TextBox();
			this.linWeight4 = new System.Windows.Forms.TextBox();
			this.linCount4 = new System.Windows.Forms.TextBox();
			this.linWeight3 = new System.Windows.Forms.TextBox();
			this.linCount3 = new System.Windows.Forms.TextBox();
			this.linWeight2 = new System.Windows.Forms.TextBox();
			this.linCount2 = new System.Windows.Forms.TextBox();
			this.linCount1 = new System.Windows.Forms.TextBox();
			this.linWeight1 = new System.Windows.Forms.TextBox();
			this.label49 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.wVal = new System.Windows.Forms.TextBox();
			this.label40 = new System.Windows.Forms.Label();
			this.wSpan = new System.Windows.Forms.TextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.wZero = new System.Windows.Forms.TextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.itemsList = new System.Windows.Forms.ListView();
			this.itemNameColumn = new System.Windows.Forms.ColumnHeader();
			this.scaleListContext = new System.Windows.Forms.ContextMenu();
			this.configureScaleTypeMenuItem = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabPanel.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.tabFormatting.SuspendLayout();
			this.TabPage4.SuspendLayout();
			this.TabPage5.SuspendLayout();
			this.tabPage7.SuspendLayout();
			this.tabPage8.SuspendLayout();
			this.linearPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			this.ErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("ErrorProvider1.Icon")));
			// 
			// Panel1
			// 
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(656, 36);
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
			this.lblTitle.Size = new System.Drawing.Size(656, 32);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = " Scale";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabPanel);
			this.Panel2.Controls.Add(this.splitter1);
			this.Panel2.Controls.Add(this.itemsList);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Padding = new System.Windows.Forms.Padding(4);
			this.Panel2.Size = new System.Drawing.Size(656, 444);
			this.Panel2.TabIndex = 1;
			// 
			// tabPanel
			// 
			this.tabPanel.AutoScroll = true;
			this.tabPanel.Controls.Add(this.tabSections);
			this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPanel.Location = new System.Drawing.Point(152, 4);
			this.tabPanel.Name = "tabPanel";
			this.tabPanel.Size = new System.Drawing.Size(496, 432);
			this.tabPanel.TabIndex = 7;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.Controls.Add(this.TabPage3);
			this.tabSections.Controls.Add(this.TabPage2);
			this.tabSections.Controls.Add(this.tabPage8);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(0, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 4;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage1.Controls.Add(this.powerUpModeList);
			this.TabPage1.Controls.Add(this.label24);
			this.TabPage1.Controls.Add(this.tareFunctionList);
			this.TabPage1.Controls.Add(this.label23);
			this.TabPage1.Controls.Add(this.accumulator);
			this.TabPage1.Controls.Add(this.standstillTime);
			this.TabPage1.Controls.Add(this.label11);
			this.TabPage1.Controls.Add(this.motionBand);
			this.TabPage1.Controls.Add(this.zeroRange);
			this.TabPage1.Controls.Add(this.zeroTrackBand);
			this.TabPage1.Controls.Add(this.lstOverload);
			this.TabPage1.Controls.Add(this.txtGraduations);
			this.TabPage1.Controls.Add(this.Label4);
			this.TabPage1.Controls.Add(this.Label12);
			this.TabPage1.Controls.Add(this.Label13);
			this.TabPage1.Controls.Add(this.Label14);
			this.TabPage1.Controls.Add(this.Label16);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			// 
			// powerUpModeList
			// 
			this.powerUpModeList.IntegralHeight = false;
			this.powerUpModeList.Location = new System.Drawing.Point(264, 160);
			this.powerUpModeList.Name = "powerUpModeList";
			this.powerUpModeList.Size = new System.Drawing.Size(184, 40);
			this.powerUpModeList.TabIndex = 34;
			this.powerUpModeList.SelectedIndexChanged += new System.EventHandler(this.powerUpModeList_SelectedIndexChanged);
			// 
			// label24
			// 
			this.label24.BackColor = System.Drawing.Color.Transparent;
			this.label24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label24.Location = new System.Drawing.Point(264, 144);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(184, 16);
			this.label24.TabIndex = 33;
			this.label24.Text = "Power Up Mode";
			// 
			// tareFunctionList
			// 
			this.tareFunctionList.IntegralHeight = false;
			this.tareFunctionList.Location = new System.Drawing.Point(264, 96);
			this.tareFunctionList.Name = "tareFunctionList";
			this.tareFunctionList.Size = new System.Drawing.Size(184, 40);
			this.tareFunctionList.TabIndex = 32;
			this.tareFunctionList.SelectedIndexChanged += new System.EventHandler(this.tareFunctionList_SelectedIndexChanged);
			// 
			// label23
			// 
			this.label23.BackColor = System.Drawing.Color.Transparent;
			this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label23.Location = new System.Drawing.Point(264, 80);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(184, 16);
			this.label23.TabIndex = 31;
			this.label23.Text = "Tare Function";
			// 
			// accumulator
			// 
			this.accumulator.BackColor = System.Drawing.Color.Transparent;
			this.accumulator.Location = new System.Drawing.Point(24, 256);
			this.accumulator.Name = "accumulator";
			this.accumulator.Size = new System.Drawing.Size(184, 16);
			this.accumulator.TabIndex = 29;
			this.accumulator.Text = "Accumulator";
			this.accumulator.UseVisualStyleBackColor = false;
			this.accumulator.CheckedChanged += new System.EventHandler(this.accumulator_CheckedChanged);
			// 
			// standstillTime
			// 
			this.standstillTime.Location = new System.Drawing.Point(24, 224);
			this.standstillTime.Name = "standstillTime";
			this.standstillTime.Size = new System.Drawing.Size(184, 21);
			this.standstillTime.TabIndex = 28;
			this.standstillTime.TextChanged += new System.EventHandler(this.standstillTime_TextChanged);
			this.standstillTime.Leave += new System.EventHandler(this.standstillTime_Leave);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label11.Location = new System.Drawing.Point(24, 208);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(184, 16);
			this.label11.TabIndex = 27;
			this.label11.Text = "Standstill Time";
			// 
			// motionBand
			// 
			this.motionBand.Location = new System.Drawing.Point(24, 176);
			this.motionBand.Name = "motionBand";
			this.motionBand.Size = new System.Drawing.Size(184, 21);
			this.motionBand.TabIndex = 26;
			this.motionBand.TextChanged += new System.EventHandler(this.motionBand_TextChanged);
			this.motionBand.Leave += new System.EventHandler(this.motionBand_Leave);
			// 
			// zeroRange
			// 
			this.zeroRange.Location = new System.Drawing.Point(24, 128);
			this.zeroRange.Name = "zeroRange";
			this.zeroRange.Size = new System.Drawing.Size(184, 21);
			this.zeroRange.TabIndex = 25;
			this.zeroRange.TextChanged += new System.EventHandler(this.zeroRange_TextChanged);
			this.zeroRange.Leave += new System.EventHandler(this.zeroRange_Leave);
			// 
			// zeroTrackBand
			// 
			this.zeroTrackBand.Location = new System.Drawing.Point(24, 80);
			this.zeroTrackBand.Name = "zeroTrackBand";
			this.zeroTrackBand.Size = new System.Drawing.Size(184, 21);
			this.zeroTrackBand.TabIndex = 24;
			this.zeroTrackBand.TextChanged += new System.EventHandler(this.zeroTrackBand_TextChanged);
			this.zeroTrackBand.Leave += new System.EventHandler(this.zeroTrackBand_Leave);
			// 
			// lstOverload
			// 
			this.lstOverload.IntegralHeight = false;
			this.lstOverload.Location = new System.Drawing.Point(264, 32);
			this.lstOverload.Name = "lstOverload";
			this.lstOverload.Size = new System.Drawing.Size(184, 40);
			this.lstOverload.TabIndex = 18;
			this.lstOverload.SelectedIndexChanged += new System.EventHandler(this.lstOverload_SelectedIndexChanged);
			// 
			// txtGraduations
			// 
			this.txtGraduations.Location = new System.Drawing.Point(24, 32);
			this.txtGraduations.MaxLength = 7;
			this.txtGraduations.Name = "txtGraduations";
			this.txtGraduations.Size = new System.Drawing.Size(184, 21);
			this.txtGraduations.TabIndex = 5;
			this.txtGraduations.TextChanged += new System.EventHandler(this.txtGraduations_TextChanged);
			this.txtGraduations.Leave += new System.EventHandler(this.txtGraduations_Leave);
			// 
			// Label4
			// 
			this.Label4.BackColor = System.Drawing.Color.Transparent;
			this.Label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label4.Location = new System.Drawing.Point(264, 16);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(184, 16);
			this.Label4.TabIndex = 6;
			this.Label4.Text = "&Overload Range";
			// 
			// Label12
			// 
			this.Label12.BackColor = System.Drawing.Color.Transparent;
			this.Label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label12.Location = new System.Drawing.Point(24, 112);
			this.Label12.Name = "Label12";
			this.Label12.Size = new System.Drawing.Size(184, 16);
			this.Label12.TabIndex = 4;
			this.Label12.Text = "&Zero Range";
			// 
			// Label13
			// 
			this.Label13.BackColor = System.Drawing.Color.Transparent;
			this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label13.Location = new System.Drawing.Point(24, 16);
			this.Label13.Name = "Label13";
			this.Label13.Size = new System.Drawing.Size(184, 16);
			this.Label13.TabIndex = 0;
			this.Label13.Text = "&Graduations";
			// 
			// Label14
			// 
			this.Label14.BackColor = System.Drawing.Color.Transparent;
			this.Label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label14.Location = new System.Drawing.Point(24, 160);
			this.Label14.Name = "Label14";
			this.Label14.Size = new System.Drawing.Size(184, 16);
			this.Label14.TabIndex = 10;
			this.Label14.Text = "&Motion Band";
			// 
			// Label16
			// 
			this.Label16.BackColor = System.Drawing.Color.Transparent;
			this.Label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label16.Location = new System.Drawing.Point(24, 64);
			this.Label16.Name = "Label16";
			this.Label16.Size = new System.Drawing.Size(184, 16);
			this.Label16.TabIndex = 2;
			this.Label16.Text = "Zero Track &Band";
			// 
			// TabPage3
			// 
			this.TabPage3.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage3.Controls.Add(this.digitalFilterThresholdList);
			this.TabPage3.Controls.Add(this.label37);
			this.TabPage3.Controls.Add(this.sampleRateList);
			this.TabPage3.Controls.Add(this.label36);
			this.TabPage3.Controls.Add(this.digitalFilterSensitivityList);
			this.TabPage3.Controls.Add(this.label35);
			this.TabPage3.Controls.Add(this.label34);
			this.TabPage3.Controls.Add(this.label33);
			this.TabPage3.Controls.Add(this.label32);
			this.TabPage3.Controls.Add(this.digitalFilter3);
			this.TabPage3.Controls.Add(this.digitalFilter2);
			this.TabPage3.Controls.Add(this.digitalFilter1);
			this.TabPage3.Controls.Add(this.Label7);
			this.TabPage3.Controls.Add(this.btnFilteringHelp);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(476, 394);
			this.TabPage3.TabIndex = 2;
			this.TabPage3.Text = "Filtering";
			this.TabPage3.Visible = false;
			// 
			// digitalFilterThresholdList
			// 
			this.digitalFilterThresholdList.IntegralHeight = false;
			this.digitalFilterThresholdList.Location = new System.Drawing.Point(24, 208);
			this.digitalFilterThresholdList.Name = "digitalFilterThresholdList";
			this.digitalFilterThresholdList.Size = new System.Drawing.Size(184, 48);
			this.digitalFilterThresholdList.TabIndex = 24;
			this.digitalFilterThresholdList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterThresholdList_SelectedIndexChanged);
			// 
			// label37
			// 
			this.label37.BackColor = System.Drawing.Color.Transparent;
			this.label37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label37.Location = new System.Drawing.Point(24, 192);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(184, 16);
			this.label37.TabIndex = 23;
			this.label37.Text = "Digital Filter Threshold";
			// 
			// sampleRateList
			// 
			this.sampleRateList.IntegralHeight = false;
			this.sampleRateList.Location = new System.Drawing.Point(264, 136);
			this.sampleRateList.Name = "sampleRateList";
			this.sampleRateList.Size = new System.Drawing.Size(184, 120);
			this.sampleRateList.TabIndex = 22;
			this.sampleRateList.SelectedIndexChanged += new System.EventHandler(this.sampleRateList_SelectedIndexChanged);
			// 
			// label36
			// 
			this.label36.BackColor = System.Drawing.Color.Transparent;
			this.label36.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label36.Location = new System.Drawing.Point(264, 120);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(184, 16);
			this.label36.TabIndex = 21;
			this.label36.Text = "Sample Rate";
			// 
			// digitalFilterSensitivityList
			// 
			this.digitalFilterSensitivityList.IntegralHeight = false;
			this.digitalFilterSensitivityList.Location = new System.Drawing.Point(24, 136);
			this.digitalFilterSensitivityList.Name = "digitalFilterSensitivityList";
			this.digitalFilterSensitivityList.Size = new System.Drawing.Size(184, 48);
			this.digitalFilterSensitivityList.TabIndex = 20;
			this.digitalFilterSensitivityList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterSensitivityList_SelectedIndexChanged);
			// 
			// label35
			// 
			this.label35.BackColor = System.Drawing.Color.Transparent;
			this.label35.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label35.Location = new System.Drawing.Point(24, 120);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(184, 16);
			this.label35.TabIndex = 19;
			this.label35.Text = "Digital Filter Sensitivity";
			// 
			// label34
			// 
			this.label34.BackColor = System.Drawing.Color.Transparent;
			this.label34.Location = new System.Drawing.Point(264, 40);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(96, 16);
			this.label34.TabIndex = 17;
			this.label34.Text = "Stage Three";
			// 
			// label33
			// 
			this.label33.BackColor = System.Drawing.Color.Transparent;
			this.label33.Location = new System.Drawing.Point(152, 40);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(96, 16);
			this.label33.TabIndex = 16;
			this.label33.Text = "Stage Two";
			// 
			// label32
			// 
			this.label32.BackColor = System.Drawing.Color.Transparent;
			this.label32.Location = new System.Drawing.Point(32, 40);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(96, 16);
			this.label32.TabIndex = 15;
			this.label32.Text = "Stage One";
			// 
			// digitalFilter3
			// 
			this.digitalFilter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.digitalFilter3.Location = new System.Drawing.Point(264, 56);
			this.digitalFilter3.Name = "digitalFilter3";
			this.digitalFilter3.Size = new System.Drawing.Size(96, 21);
			this.digitalFilter3.TabIndex = 14;
			this.digitalFilter3.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// digitalFilter2
			// 
			this.digitalFilter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.digitalFilter2.Location = new System.Drawing.Point(152, 56);
			this.digitalFilter2.Name = "digitalFilter2";
			this.digitalFilter2.Size = new System.Drawing.Size(96, 21);
			this.digitalFilter2.TabIndex = 13;
			this.digitalFilter2.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// digitalFilter1
			// 
			this.digitalFilter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.digitalFilter1.Location = new System.Drawing.Point(32, 56);
			this.digitalFilter1.Name = "digitalFilter1";
			this.digitalFilter1.Size = new System.Drawing.Size(96, 21);
			this.digitalFilter1.TabIndex = 12;
			this.digitalFilter1.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// Label7
			// 
			this.Label7.BackColor = System.Drawing.Color.Transparent;
			this.Label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label7.Location = new System.Drawing.Point(24, 16);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(184, 16);
			this.Label7.TabIndex = 0;
			this.Label7.Text = "Digital Filters";
			// 
			// btnFilteringHelp
			// 
			this.btnFilteringHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnFilteringHelp.Location = new System.Drawing.Point(376, 48);
			this.btnFilteringHelp.Name = "btnFilteringHelp";
			this.btnFilteringHelp.Size = new System.Drawing.Size(88, 24);
			this.btnFilteringHelp.TabIndex = 11;
			this.btnFilteringHelp.Text = "Filtering Help";
			this.btnFilteringHelp.Visible = false;
			this.btnFilteringHelp.Click += new System.EventHandler(this.btnFilteringHelp_Click);
			// 
			// TabPage2
			// 
			this.TabPage2.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage2.Controls.Add(this.tabFormatting);
			this.TabPage2.Location = new System.Drawing.Point(4, 22);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new System.Drawing.Size(476, 394);
			this.TabPage2.TabIndex = 1;
			this.TabPage2.Text = "Formatting";
			this.TabPage2.Visible = false;
			// 
			// tabFormatting
			// 
			this.tabFormatting.Controls.Add(this.TabPage4);
			this.tabFormatting.Controls.Add(this.TabPage5);
			this.tabFormatting.Controls.Add(this.tabPage7);
			this.tabFormatting.ItemSize = new System.Drawing.Size(48, 18);
			this.tabFormatting.Location = new System.Drawing.Point(32, 24);
			this.tabFormatting.Name = "tabFormatting";
			this.tabFormatting.SelectedIndex = 0;
			this.tabFormatting.Size = new System.Drawing.Size(416, 344);
			this.tabFormatting.TabIndex = 0;
			// 
			// TabPage4
			// 
			this.TabPage4.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage4.Controls.Add(this.label20);
			this.TabPage4.Controls.Add(this.lblPrimaryGrads);
			this.TabPage4.Controls.Add(this.label9);
			this.TabPage4.Controls.Add(this.lblPrimaryCapacity);
			this.TabPage4.Controls.Add(this.lstPriUnits);
			this.TabPage4.Controls.Add(this.lstPriDspDiv);
			this.TabPage4.Controls.Add(this.lstPriDecPoint);
			this.TabPage4.Controls.Add(this.Label3);
			this.TabPage4.Controls.Add(this.Label2);
			this.TabPage4.Controls.Add(this.Label1);
			this.TabPage4.Location = new System.Drawing.Point(4, 22);
			this.TabPage4.Name = "TabPage4";
			this.TabPage4.Size = new System.Drawing.Size(408, 318);
			this.TabPage4.TabIndex = 0;
			this.TabPage4.Text = "Primary";
			this.TabPage4.Paint += new System.Windows.Forms.PaintEventHandler(this.PrimaryTab_Paint);
			// 
			// label20
			// 
			this.label20.BackColor = System.Drawing.Color.Transparent;
			this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label20.Location = new System.Drawing.Point(224, 24);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(54, 16);
			this.label20.TabIndex = 8;
			this.label20.Text = "Capacity:";
			// 
			// lblPrimaryGrads
			// 
			this.lblPrimaryGrads.BackColor = System.Drawing.Color.Transparent;
			this.lblPrimaryGrads.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblPrimaryGrads.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblPrimaryGrads.ColorRight = System.Drawing.SystemColors.Control;
			this.lblPrimaryGrads.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblPrimaryGrads.EnableColorBorder = true;
			this.lblPrimaryGrads.EnableGradient = true;
			this.lblPrimaryGrads.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblPrimaryGrads.Location = new System.Drawing.Point(104, 20);
			this.lblPrimaryGrads.Name = "lblPrimaryGrads";
			this.lblPrimaryGrads.Size = new System.Drawing.Size(80, 21);
			this.lblPrimaryGrads.TabIndex = 7;
			this.lblPrimaryGrads.Text = "10000";
			this.lblPrimaryGrads.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label9.Location = new System.Drawing.Point(32, 24);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(68, 16);
			this.label9.TabIndex = 6;
			this.label9.Text = "Graduations:";
			// 
			// lblPrimaryCapacity
			// 
			this.lblPrimaryCapacity.BackColor = System.Drawing.Color.Transparent;
			this.lblPrimaryCapacity.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblPrimaryCapacity.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblPrimaryCapacity.ColorRight = System.Drawing.SystemColors.Control;
			this.lblPrimaryCapacity.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblPrimaryCapacity.EnableColorBorder = true;
			this.lblPrimaryCapacity.EnableGradient = true;
			this.lblPrimaryCapacity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblPrimaryCapacity.Location = new System.Drawing.Point(284, 20);
			this.lblPrimaryCapacity.Name = "lblPrimaryCapacity";
			this.lblPrimaryCapacity.Size = new System.Drawing.Size(92, 21);
			this.lblPrimaryCapacity.TabIndex = 9;
			this.lblPrimaryCapacity.Text = "10000";
			this.lblPrimaryCapacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lstPriUnits
			// 
			this.lstPriUnits.IntegralHeight = false;
			this.lstPriUnits.Location = new System.Drawing.Point(224, 72);
			this.lstPriUnits.Name = "lstPriUnits";
			this.lstPriUnits.Size = new System.Drawing.Size(152, 80);
			this.lstPriUnits.TabIndex = 15;
			this.lstPriUnits.SelectedIndexChanged += new System.EventHandler(this.lstPriUnits_SelectedIndexChanged);
			// 
			// lstPriDspDiv
			// 
			this.lstPriDspDiv.IntegralHeight = false;
			this.lstPriDspDiv.Location = new System.Drawing.Point(32, 200);
			this.lstPriDspDiv.Name = "lstPriDspDiv";
			this.lstPriDspDiv.Size = new System.Drawing.Size(152, 64);
			this.lstPriDspDiv.TabIndex = 7;
			this.lstPriDspDiv.SelectedIndexChanged += new System.EventHandler(this.lstPriDspDiv_SelectedIndexChanged);
			// 
			// lstPriDecPoint
			// 
			this.lstPriDecPoint.IntegralHeight = false;
			this.lstPriDecPoint.Location = new System.Drawing.Point(32, 72);
			this.lstPriDecPoint.Name = "lstPriDecPoint";
			this.lstPriDecPoint.Size = new System.Drawing.Size(152, 104);
			this.lstPriDecPoint.TabIndex = 2;
			this.lstPriDecPoint.SelectedIndexChanged += new System.EventHandler(this.lstPriDecPoint_SelectedIndexChanged);
			// 
			// Label3
			// 
			this.Label3.BackColor = System.Drawing.Color.Transparent;
			this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label3.Location = new System.Drawing.Point(224, 56);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(152, 16);
			this.Label3.TabIndex = 4;
			this.Label3.Text = "&Units";
			// 
			// Label2
			// 
			this.Label2.BackColor = System.Drawing.Color.Transparent;
			this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label2.Location = new System.Drawing.Point(32, 184);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(152, 16);
			this.Label2.TabIndex = 2;
			this.Label2.Text = "&Display Division";
			// 
			// Label1
			// 
			this.Label1.BackColor = System.Drawing.Color.Transparent;
			this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label1.Location = new System.Drawing.Point(32, 56);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(152, 16);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "Decimal &Point";
			// 
			// TabPage5
			// 
			this.TabPage5.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage5.Controls.Add(this.lstSecUnits);
			this.TabPage5.Controls.Add(this.Label5);
			this.TabPage5.Location = new System.Drawing.Point(4, 22);
			this.TabPage5.Name = "TabPage5";
			this.TabPage5.Size = new System.Drawing.Size(408, 318);
			this.TabPage5.TabIndex = 1;
			this.TabPage5.Text = "Secondary";
			this.TabPage5.Visible = false;
			this.TabPage5.Paint += new System.Windows.Forms.PaintEventHandler(this.SecondaryTab_Paint);
			// 
			// lstSecUnits
			// 
			this.lstSecUnits.IntegralHeight = false;
			this.lstSecUnits.Location = new System.Drawing.Point(35, 42);
			this.lstSecUnits.Name = "lstSecUnits";
			this.lstSecUnits.Size = new System.Drawing.Size(152, 80);
			this.lstSecUnits.TabIndex = 16;
			this.lstSecUnits.SelectedIndexChanged += new System.EventHandler(this.lstSecUnits_SelectedIndexChanged);
			// 
			// Label5
			// 
			this.Label5.BackColor = System.Drawing.Color.Transparent;
			this.Label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label5.Location = new System.Drawing.Point(35, 26);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(152, 16);
			this.Label5.TabIndex = 4;
			this.Label5.Text = "&Units";
			// 
			// tabPage7
			// 
			this.tabPage7.Controls.Add(this.lstTerUnits);
			this.tabPage7.Controls.Add(this.label29);
			this.tabPage7.Location = new System.Drawing.Point(4, 22);
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.Size = new System.Drawing.Size(408, 318);
			this.tabPage7.TabIndex = 3;
			this.tabPage7.Text = "Tertiary";
			// 
			// lstTerUnits
			// 
			this.lstTerUnits.IntegralHeight = false;
			this.lstTerUnits.Location = new System.Drawing.Point(35, 42);
			this.lstTerUnits.Name = "lstTerUnits";
			this.lstTerUnits.Size = new System.Drawing.Size(152, 79);
			this.lstTerUnits.TabIndex = 31;
			this.lstTerUnits.SelectedIndexChanged += new System.EventHandler(this.lstTerUnits_SelectedIndexChanged);
			// 
			// label29
			// 
			this.label29.BackColor = System.Drawing.Color.Transparent;
			this.label29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label29.Location = new System.Drawing.Point(35, 26);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(152, 16);
			this.label29.TabIndex = 24;
			this.label29.Text = "&Units";
			// 
			// tabPage8
			// 
			this.tabPage8.Controls.Add(this.zeroReference);
			this.tabPage8.Controls.Add(this.label66);
			this.tabPage8.Controls.Add(this.linearPanel);
			this.tabPage8.Controls.Add(this.wVal);
			this.tabPage8.Controls.Add(this.label40);
			this.tabPage8.Controls.Add(this.wSpan);
			this.tabPage8.Controls.Add(this.label39);
			this.tabPage8.Controls.Add(this.wZero);
			this.tabPage8.Controls.Add(this.label38);
			this.tabPage8.Location = new System.Drawing.Point(4, 22);
			this.tabPage8.Name = "tabPage8";
			this.tabPage8.Size = new System.Drawing.Size(476, 394);
			this.tabPage8.TabIndex = 3;
			this.tabPage8.Text = "Calibration";
			// 
			// zeroReference
			// 
			this.zeroReference.Location = new System.Drawing.Point(264, 80);
			this.zeroReference.Name = "zeroReference";
			this.zeroReference.ReadOnly = true;
			this.zeroReference.Size = new System.Drawing.Size(184, 21);
			this.zeroReference.TabIndex = 52;
			this.zeroReference.TextChanged += new System.EventHandler(this.zeroReference_TextChanged);
			this.zeroReference.Leave += new System.EventHandler(this.zeroReference_Leave);
			// 
			// label66
			// 
			this.label66.BackColor = System.Drawing.Color.Transparent;
			this.label66.Location = new System.Drawing.Point(264, 64);
			this.label66.Name = "label66";
			this.label66.Size = new System.Drawing.Size(184, 16);
			this.label66.TabIndex = 51;
			this.label66.Text = "Zero Reference";
			// 
			// linearPanel
			// 
			this.linearPanel.BackColor = System.Drawing.Color.Transparent;
			this.linearPanel.Controls.Add(this.label42);
			this.linearPanel.Controls.Add(this.label41);
			this.linearPanel.Controls.Add(this.seperatorLine1);
			this.linearPanel.Controls.Add(this.linWeight5);
			this.linearPanel.Controls.Add(this.linCount5);
			this.linearPanel.Controls.Add(this.linWeight4);
			this.linearPanel.Controls.Add(this.linCount4);
			this.linearPanel.Controls.Add(this.linWeight3);
			this.linearPanel.Controls.Add(this.linCount3);
			this.linearPanel.Controls.Add(this.linWeight2);
			this.linearPanel.Controls.Add(this.linCount2);
			this.linearPanel.Controls.Add(this.linCount1);
			this.linearPanel.Controls.Add(this.linWeight1);
			this.linearPanel.Controls.Add(this.label49);
			this.linearPanel.Controls.Add(this.label48);
			this.linearPanel.Controls.Add(this.label47);
			this.linearPanel.Controls.Add(this.label46);
			this.linearPanel.Controls.Add(this.label45);
			this.linearPanel.Controls.Add(this.label44);
			this.linearPanel.Controls.Add(this.label43);
			this.linearPanel.Location = new System.Drawing.Point(8, 128);
			this.linearPanel.Name = "linearPanel";
			this.linearPanel.Size = new System.Drawing.Size(456, 216);
			this.linearPanel.TabIndex = 50;
			// 
			// label42
			// 
			this.label42.BackColor = System.Drawing.Color.Transparent;
			this.label42.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label42.Location = new System.Drawing.Point(24, 40);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(48, 16);
			this.label42.TabIndex = 31;
			this.label42.Text = "Points";
			// 
			// label41
			// 
			this.label41.BackColor = System.Drawing.Color.Transparent;
			this.label41.Location = new System.Drawing.Point(16, 8);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(112, 16);
			this.label41.TabIndex = 30;
			this.label41.Text = "Linear Calibration";
			// 
			// seperatorLine1
			// 
			this.seperatorLine1.BackColor = System.Drawing.Color.Transparent;
			this.seperatorLine1.Location = new System.Drawing.Point(152, 16);
			this.seperatorLine1.Name = "seperatorLine1";
			this.seperatorLine1.Size = new System.Drawing.Size(296, 8);
			this.seperatorLine1.TabIndex = 49;
			// 
			// linWeight5
			// 
			this.linWeight5.Location = new System.Drawing.Point(136, 168);
			this.linWeight5.Name = "linWeight5";
			this.linWeight5.ReadOnly = true;
			this.linWeight5.Size = new System.Drawing.Size(96, 21);
			this.linWeight5.TabIndex = 48;
			// 
			// linCount5
			// 
			this.linCount5.Location = new System.Drawing.Point(248, 168);
			this.linCount5.Name = "linCount5";
			this.linCount5.ReadOnly = true;
			this.linCount5.Size = new System.Drawing.Size(96, 21);
			this.linCount5.TabIndex = 47;
			// 
			// linWeight4
			// 
			this.linWeight4.Location = new System.Drawing.Point(136, 144);
			this.linWeight4.Name = "linWeight4";
			this.linWeight4.ReadOnly = true;
			this.linWeight4.Size = new System.Drawing.Size(96, 21);
			this.linWeight4.TabIndex = 46;
			// 
			// linCount4
			// 
			this.linCount4.Location = new System.Drawing.Point(248, 144);
			this.linCount4.Name = "linCount4";
			this.linCount4.ReadOnly = true;
			this.linCount4.Size = new System.Drawing.Size(96, 21);
			this.linCount4.TabIndex = 45;
			// 
			// linWeight3
			// 
			this.linWeight3.Location = new System.Drawing.Point(136, 120);
			this.linWeight3.Name = "linWeight3";
			this.linWeight3.ReadOnly = true;
			this.linWeight3.Size = new System.Drawing.Size(96, 21);
			this.linWeight3.TabIndex = 44;
			// 
			// linCount3
			// 
			this.linCount3.Location = new System.Drawing.Point(248, 120);
			this.linCount3.Name = "linCount3";
			this.linCount3.ReadOnly = true;
			this.linCount3.Size = new System.Drawing.Size(96, 21);
			this.linCount3.TabIndex = 43;
			// 
			// linWeight2
			// 
			this.linWeight2.Location = new System.Drawing.Point(136, 96);
			this.linWeight2.Name = "linWeight2";
			this.linWeight2.ReadOnly = true;
			this.linWeight2.Size = new System.Drawing.Size(96, 21);
			this.linWeight2.TabIndex = 42;
			// 
			// linCount2
			// 
			this.linCount2.Location = new System.Drawing.Point(248, 96);
			this.linCount2.Name = "linCount2";
			this.linCount2.ReadOnly = true;
			this.linCount2.Size = new System.Drawing.Size(96, 21);
			this.linCount2.TabIndex = 41;
			// 
			// linCount1
			// 
			this.linCount1.Location = new System.Drawing.Point(248, 72);
			this.linCount1.Name = "linCount1";
			this.linCount1.ReadOnly = true;
			this.linCount1.Size = new System.Drawing.Size(96, 21);
			this.linCount1.TabIndex = 40;
			// 
			// linWeight1
			// 
			this.linWeight1.Location = new System.Drawing.Point(136, 72);
			this.linWeight1.Name = "linWeight1";
			this.linWeight1.ReadOnly = true;
			this.linWeight1.Size = new System.Drawing.Size(96, 21);
			this.linWeight1.TabIndex = 39;
			// 
			// label49
			// 
			this.label49.BackColor = System.Drawing.Color.Transparent;
			this.label49.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label49.Location = new System.Drawing.Point(24, 168);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(48, 16);
			this.label49.TabIndex = 38;
			this.label49.Text = "5";
			this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label48
			// 
			this.label48.BackColor = System.Drawing.Color.Transparent;
			this.label48.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label48.Location = new System.Drawing.Point(24, 144);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(48, 16);
			this.label48.TabIndex = 37;
			this.label48.Text = "4";
			this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label47
			// 
			this.label47.BackColor = System.Drawing.Color.Transparent;
			this.label47.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label47.Location = new System.Drawing.Point(24, 120);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(48, 16);
			this.label47.TabIndex = 36;
			this.label47.Text = "3";
			this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label46
			// 
			this.label46.BackColor = System.Drawing.Color.Transparent;
			this.label46.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label46.Location = new System.Drawing.Point(24, 96);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(48, 16);
			this.label46.TabIndex = 35;
			this.label46.Text = "2";
			this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label45
			// 
			this.label45.BackColor = System.Drawing.Color.Transparent;
			this.label45.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label45.Location = new System.Drawing.Point(24, 72);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(48, 16);
			this.label45.TabIndex = 34;
			this.label45.Text = "1";
			this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label44
			// 
			this.label44.BackColor = System.Drawing.Color.Transparent;
			this.label44.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label44.Location = new System.Drawing.Point(248, 40);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(48, 16);
			this.label44.TabIndex = 33;
			this.label44.Text = "Count";
			// 
			// label43
			// 
			this.label43.BackColor = System.Drawing.Color.Transparent;
			this.label43.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label43.Location = new System.Drawing.Point(136, 40);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(48, 16);
			this.label43.TabIndex = 32;
			this.label43.Text = "Weight";
			// 
			// wVal
			// 
			this.wVal.Location = new System.Drawing.Point(24, 80);
			this.wVal.Name = "wVal";
			this.wVal.ReadOnly = true;
			this.wVal.Size = new System.Drawing.Size(184, 21);
			this.wVal.TabIndex = 29;
			this.wVal.TextChanged += new System.EventHandler(this.wVal_TextChanged);
			this.wVal.Leave += new System.EventHandler(this.wVal_Leave);
			// 
			// label40
			// 
			this.label40.BackColor = System.Drawing.Color.Transparent;
			this.label40.Location = new System.Drawing.Point(24, 64);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(184, 16);
			this.label40.TabIndex = 28;
			this.label40.Text = "Weight Value";
			// 
			// wSpan
			// 
			this.wSpan.Location = new System.Drawing.Point(264, 32);
			this.wSpan.Name = "wSpan";
			this.wSpan.ReadOnly = true;
			this.wSpan.Size = new System.Drawing.Size(184, 21);
			this.wSpan.TabIndex = 27;
			this.wSpan.TextChanged += new System.EventHandler(this.wSpan_TextChanged);
			this.wSpan.Leave += new System.EventHandler(this.wSpan_Leave);
			// 
			// label39
			// 
			this.label39.BackColor = System.Drawing.Color.Transparent;
			this.label39.Location = new System.Drawing.Point(264, 16);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(184, 16);
			this.label39.TabIndex = 26;
			this.label39.Text = "Weight Span";
			// 
			// wZero
			// 
			this.wZero.Location = new System.Drawing.Point(24, 32);
			this.wZero.Name = "wZero";
			this.wZero.ReadOnly = true;
			this.wZero.Size = new System.Drawing.Size(184, 21);
			this.wZero.TabIndex = 25;
			this.wZero.TextChanged += new System.EventHandler(this.wZero_TextChanged);
			this.wZero.Leave += new System.EventHandler(this.wZero_Leave);
			// 
			// label38
			// 
			this.label38.BackColor = System.Drawing.Color.Transparent;
			this.label38.Location = new System.Drawing.Point(24, 16);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(184, 16);
			this.label38.TabIndex = 0;
			this.label38.Text = "Weight Zero";
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(144, 4);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 432);
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;
			// 
			// itemsList
			// 
			this.itemsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.itemNameColumn});
			this.itemsList.ContextMenu = this.scaleListContext;
			this.itemsList.Dock = System.Windows.Forms.DockStyle.Left;
			this.itemsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.itemsList.HideSelection = false;
			this.itemsList.Location = new System.Drawing.Point(4, 4);
			this.itemsList.Name = "itemsList";
			this.itemsList.Size = new System.Drawing.Size(140, 432);
			this.itemsList.SmallImageList = this.imageList1;
			this.itemsList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.itemsList.TabIndex = 5;
			this.itemsList.UseCompatibleStateImageBehavior = false;
			this.itemsList.View = System.Windows.Forms.View.Details;
			this.itemsList.SelectedIndexChanged += new System.EventHandler(this.itemsList_SelectedIndexChanged);
			this.itemsList.Resize += new System.EventHandler(this.itemsList_Resize);
			// 
			// itemNameColumn
			// 
			this.itemNameColumn.Width = 130;
			// 
			// scaleListContext
			// 
			this.scaleListContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.configureScaleTypeMenuItem});
			this.scaleListContext.Popup += new System.EventHandler(this.scaleListContext_Popup);
			// 
			// configureScaleTypeMenuItem
			// 
			this.configureScaleTypeMenuItem.Index = 0;
			this.configureScaleTypeMenuItem.Text = "Configure Scale Type...";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// ScalesControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Name = "ScalesControl";
			this.Size = new System.Drawing.Size(656, 480);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.TabPage3.ResumeLayout(false);
			this.TabPage2.ResumeLayout(false);
			this.tabFormatting.ResumeLayout(false);
			this.TabPage4.ResumeLayout(false);
			this.TabPage5.ResumeLayout(false);
			this.tabPage7.ResumeLayout(false);
			this.tabPage8.ResumeLayout(false);
			this.tabPage8.PerformLayout();
			this.linearPanel.ResumeLayout(false);
			this.linearPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#region Public Methods >>

		#endregion

		#region Private Methods >>
		/// <summary>Fills the list of scales.</summary>
		private void LoadScalesList()
		{
			// Each item's text is "Scale " plus the command suffix, and the suffix is also kept in
			// Tag so the selection handler can pass it to GetScaleData. The list sorts ascending,
			// so display order follows item text rather than collection order.
			itemsList.BeginUpdate();
			itemsList.Items.Clear();
			foreach( ScaleData scale in m_scales )
			{
				ListViewItem itemList = new ListViewItem();
				itemList.Text = "Scale " + scale.CommandSuffix;
				itemList.Tag = scale.CommandSuffix;
				itemList.ImageIndex = 0;
				itemsList.Items.Add(itemList);
			}
			itemsList.EndUpdate();
			// Setting Selected raises itemsList_SelectedIndexChanged, which loads that scale into
			// the tabs; the item chosen is the one at index 1 of the sorted list.
			if (itemsList.Items.Count > 0)
			{
				itemsList.Items[1].Selected = true;
			}
		}

		/// <summary>
		/// Replaces the items of a ListBox or ComboBox with the command's human-readable parameter
		/// strings. Callers then select the current value with FindStringExact on the command's
		/// ToString, so the stored value's text must match one of these strings exactly. Any other
		/// ListControl type throws ApplicationException. BeginUpdate and EndUpdate make each refill
		/// repaint once.
		/// </summary>
		private void LoadListControl(ListControl listControl, SerialCommandList command)
		{
			ListBox listBox = listControl as ListBox;
			if (listBox != null)
			{
				listBox.BeginUpdate();
				listBox.Items.Clear();
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				listBox.EndUpdate();
			}
			else
			{
				ComboBox comboBox = listControl as ComboBox;
				if (comboBox != null)
				{
					comboBox.BeginUpdate();
					comboBox.Items.Clear();
					comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
					comboBox.EndUpdate();
				}
				else
				{
					throw new ApplicationException("Control type must be a listbox or combobox");
				}
			}
		}

		/// <summary>
		/// Fills the primary decimal point, display division and units lists and the secondary and
		/// tertiary units lists from the current scale, each refilled and then selected by exact
		/// text.
		/// </summary>
		private void LoadFormattingControls()
		{
			// Exit if m_currentScale is null
			if (m_currentScale == null)
				return;

			// Set local flag for loading of data
			bool loading = m_isLoading;
			// The old flag is saved and restored rather than cleared. A call nested in LoadData
			// therefore leaves the outer flag set, while a direct call still keeps the selection
			// handlers, which clearing and reselecting fire, from writing values back.
			m_isLoading = true;

			lstPriDecPoint.Enabled = true;
			LoadListControl(lstPriDecPoint, (SerialCommandList)m_currentScale["SC.PRI.DECPNT"]);
			// FindStringExact returns -1 when the stored text is not among the items, and
			// assigning -1 leaves the list with no selection.
			lstPriDecPoint.SelectedIndex = lstPriDecPoint.FindStringExact(m_currentScale["SC.PRI.DECPNT"].ToString());

			lstPriDspDiv.Enabled = true;
			LoadListControl(lstPriDspDiv, (SerialCommandList)m_currentScale["SC.PRI.DSPDIV"]);
			lstPriDspDiv.SelectedIndex = lstPriDspDiv.FindStringExact(m_currentScale["SC.PRI.DSPDIV"].ToString());

			lstPriUnits.Enabled = true;
			LoadListControl(lstPriUnits, (SerialCommandList)m_currentScale["SC.PRI.UNITS"]);
			lstPriUnits.SelectedIndex = lstPriUnits.FindStringExact(m_currentScale["SC.PRI.UNITS"].ToString());

			lstSecUnits.Enabled = true;
			LoadListControl(lstSecUnits, (SerialCommandList)m_currentScale["SC.SEC"]);
			lstSecUnits.SelectedIndex = lstSecUnits.FindStringExact(m_currentScale["SC.SEC"].ToString());

			lstTerUnits.Enabled = true;
			LoadListControl(lstTerUnits, (SerialCommandList)m_currentScale["SC.TER"]);
			lstTerUnits.SelectedIndex = lstTerUnits.FindStringExact(m_currentScale["SC.TER"].ToString());

			// Reset local loading flag
			m_isLoading = loading;
		}

		/// <summary>
		/// Fills the General tab. Numeric settings go into text boxes as strings formatted for the
		/// current culture, list settings are refilled and selected by exact text, and the
		/// accumulator box is set from the command's machine value. The loading flag is saved and
		/// restored as in LoadFormattingControls.
		/// </summary>
		private void LoadGeneralControls()
		{
			// exit if m_currentScale is null
			if (m_currentScale == null)
				return;

			// Set local flag for loading of data
			bool loading = m_isLoading;
			m_isLoading = true;

			txtGraduations.Enabled = true;
			txtGraduations.Text = m_currentScale["SC.GRADS"].ToString(System.Globalization.CultureInfo.CurrentCulture);

			zeroTrackBand.Enabled = true;
			zeroTrackBand.Text = m_currentScale["SC.ZTRKBND"].ToString(System.Globalization.CultureInfo.CurrentCulture);

			zeroRange.Enabled = true;
			zeroRange.Text = m_currentScale["SC.ZRANGE"].ToString(System.Globalization.CultureInfo.CurrentCulture);

			motionBand.Enabled = true;
			motionBand.Text = m_currentScale["SC.MOTBAND"].ToString(System.Globalization.CultureInfo.CurrentCulture);

			lstOverload.Enabled = true;
			LoadListControl(lstOverload, (SerialCommandList)m_currentScale["SC.OVRLOAD"]);
			lstOverload.SelectedIndex = lstOverload.FindStringExact(m_currentScale["SC.OVRLOAD"].ToString());

			standstillTime.Enabled = true;
			standstillTime.Text = m_currentScale["SC.SSTIME"].ToString(System.Globalization.CultureInfo.CurrentCulture);

			accumulator.Enabled = true;
			// The box is checked only when the machine value equals "ON" ignoring case, so "on" or
			// "On" also check it; "OFF" or any other value leaves it clear.
			accumulator.Checked = (string.Compare( ((SerialCommandList)m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0);

			tareFunctionList.Enabled = true;
			LoadListControl(tareFunctionList, (SerialCommandList)m_currentScale["SC.TAREFN"]);
			tareFunctionList.SelectedIndex = tareFunctionList.FindStringExact(m_currentScale["SC.TAREFN"].ToString());

			powerUpModeList.Enabled = true;
			LoadListControl(powerUpModeList, (SerialCommandList)m_currentScale["SC.PWRUPMD"]);
			powerUpModeList.SelectedIndex = powerUpModeList.FindStringExact(m_currentScale["SC.PWRUPMD"].ToString());

			// Reset local loading flag
			m_isLoading = loading;
		}

		/// <summary>
		/// Fills the three filter-stage combo boxes and the sensitivity, threshold and sample rate
		/// lists. All three combos share lstDigFilters_SelectedIndexChanged, which the loading flag
		/// holds back while they are refilled.
		/// </summary>
		private void LoadFilteringControls()
		{
			// Exit if m_currentScale is null
			if (m_currentScale == null)
				return;

			// Set local flag for loading of data
			bool loading = m_isLoading;
			m_isLoading = true;

			// load the digital filter lists
			digitalFilter1.Enabled = true;
			digitalFilter2.Enabled = true;
			digitalFilter3.Enabled = true;
			// All three combos are refilled before any of them is given a selection.
			LoadListControl(digitalFilter1, (SerialCommandList)m_currentScale["SC.DIGFLTR1"]);
			LoadListControl(digitalFilter2, (SerialCommandList)m_currentScale["SC.DIGFLTR2"]);
			LoadListControl(digitalFilter3, (SerialCommandList)m_currentScale["SC.DIGFLTR3"]);
			digitalFilter1.SelectedIndex = digitalFilter1.FindStringExact(m_currentScale["SC.DIGFLTR1"].ToString());
			digitalFilter2.SelectedIndex = digitalFilter2.FindStringExact(m_currentScale["SC.DIGFLTR2"].ToString());
			digitalFilter3.SelectedIndex = digitalFilter3.FindStringExact(m_currentScale["SC.DIGFLTR3"].ToString());

			// load the digital filter sensity list
			digitalFilterSensitivityList.Enabled = true;
			LoadListControl(digitalFilterSensitivityList, (SerialCommandList)m_currentScale["SC.DFSENS"]);
			digitalFilterSensitivityList.SelectedIndex = digitalFilterSensitivityList.FindStringExact(m_currentScale["SC.DFSENS"].ToString());

			// load the digital filter threshold
			digitalFilterThresholdList.Enabled = true;
			LoadListControl(digitalFilterThresholdList, (SerialCommandList)m_currentScale["SC.DFTHRH"]);
			digitalFilterThresholdList.SelectedIndex = digitalFilterThresholdList.FindStringExact(m_currentScale["SC.DFTHRH"].ToString());

			// load the sample rate
			sampleRateList.Enabled = true;
			LoadListControl(sampleRateList, (SerialCommandList)m_currentScale["SC.SMPRAT"]);
			sampleRateList.SelectedIndex = sampleRateList.FindStringExact(m_currentScale["SC.SMPRAT"].ToString());

			// Reset local loading flag
			m_isLoading = loading;
		}

		/// <summary>
		/// Fills the calibration tab's read-only boxes from the current scale. Show also calls this
		/// method by itself after the wizard closes, so its own save and restore of the loading
		/// flag keeps the TextChanged handlers from storing the reloaded text again.
		/// </summary>
		private void LoadCalibrationControls()
		{
			// Exit if m_currentScale is null
			if (m_currentScale == null)
				return;

			// Set local flag for loading of data
			bool loading = m_isLoading;
			m_isLoading = true;

			// load the calibration form
			wZero.Enabled = true;
			wZero.Text = m_currentScale["SC.LC.CD"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			wSpan.Enabled = true;
			wSpan.Text = m_currentScale["SC.LC.CW"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			wVal.Enabled = true;
			wVal.Text = m_currentScale["SC.WVAL"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			zeroReference.Enabled = true;
			zeroReference.Text = m_currentScale["SC.LC.CZ"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			linearPanel.Visible = true;
			// The ten linear point boxes are filled only when the suffix is not "#3"; for "#3"
			// they keep whatever text they last held, and itemsList_SelectedIndexChanged removes
			// the whole calibration tab for that scale.
			if (m_currentScale.CommandSuffix != "#3")
			{
				linWeight1.Text = m_currentScale["SC.WLIN.V1"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				linWeight2.Text = m_currentScale["SC.WLIN.V2"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				linWeight3.Text = m_currentScale["SC.WLIN.V3"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				linWeight4.Text = m_currentScale["SC.WLIN.V4"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				linWeight5.Text = m_currentScale["SC.WLIN.V5"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				linCount1.Text = m_currentScale["SC.WLIN.F1"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				linCount2.Text = m_currentScale["SC.WLIN.F2"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				linCount3.Text = m_currentScale["SC.WLIN.F3"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				linCount4.Text = m_currentScale["SC.WLIN.F4"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				linCount5.Text = m_currentScale["SC.WLIN.F5"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			}

			// Reset local loading flag
			m_isLoading = loading;
		}

		/// <summary>Load data from indicator after connection is established.</summary>
		private void LoadData()
		{
			// exit if m_currentScale is null
			if (m_currentScale == null)
				return;

			// Set local flag for loading of data
			m_isLoading = true;

			// Each loader saves and restores the flag, so it stays true through all four and is
			// cleared only after the last one; the capacity label is therefore not recomputed
			// here, and the caller does that.
			LoadGeneralControls();
			LoadFormattingControls();
			LoadFilteringControls();
			LoadCalibrationControls();

			// Ensure form loading flag is false
			m_isLoading = false;
		}

		/// <summary>
		/// Download error callback handed to SendToIndicator: it returns false for every command
		/// and takes no other action.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			// just bubble the error up to the caller
			return false;
		}


		/// <summary>
		/// Calculates the primary capacity based on:
		/// Decimal Point x Gradutations x Display Divisions
		/// </summary>
		private void CalculateCapacities()
		{
			// do not re-calculate during form load
			if (m_isLoading)
				return;

			// Capacity is graduations × display division × decimal multiplier, formatted with "N"
			// and the parsed precision. Example: 10000 graduations, division 5 and decimal point
			// "0.00" give multiplier 0.01 and precision "2", so 10000 × 5 × 0.01 = 500, shown as
			// 500.00 with the current culture's separators.
			double decimalMultiplier = 1;
			string displayedPrecision = "";
			double capacity = 0;

			// get the decimal point and calculate the decimal multiplier.
			ParseDecimalPointInfo(lstPriDecPoint.Text, ref displayedPrecision, ref decimalMultiplier);

			// calculate primary capacity
			try
			{
				// Int32.Parse throws on empty or non-numeric text, for instance when no display
				// division is selected. The catch then blanks the label instead of leaving an
				// older figure in place.
				capacity = (Int32.Parse(txtGraduations.Text, System.Globalization.CultureInfo.CurrentCulture) * Int32.Parse(lstPriDspDiv.Text, System.Globalization.CultureInfo.CurrentCulture)) * decimalMultiplier;
				lblPrimaryCapacity.Text = String.Format("{0:N" + displayedPrecision + "}", capacity);
			}
			catch
			{
				lblPrimaryCapacity.Text = "";
			}
		}


		/// <summary>Parses the decimal point information from the indicator data.</summary>
		/// <param name="decimalPointSelection">The decimal point selection string from the indicator data.</param>
		/// <param name="displayedPrecision">The display precision string that will be used to format the capacity display.</param>
		/// <param name="decimalMultiplier">The decimal multiplier that will be used in the capacity calculation.</param>
		private void ParseDecimalPointInfo(string decimalPointSelection, ref string displayedPrecision, ref double decimalMultiplier)
		{
			// find the location of the decimal point
			int decPointPos = decimalPointSelection.IndexOf(".");

			// With no "." the precision is 0 and trailing zeros set the multiplier: "200" gives
			// 100, "20" gives 10, "2" gives 1. An empty selection, which ListBox.Text returns when
			// nothing is chosen, also gives precision 0 and multiplier 1.
			if (decPointPos == -1)
			{
				// no decimal point was found
				displayedPrecision = "0";
				// The two-zero test has to come first, because any string ending in "00" also ends
				// in "0" and would otherwise get 10.
				if (decimalPointSelection.EndsWith("00"))
				{
					decimalMultiplier = 100.0f;
					return;
				}
				if (decimalPointSelection.EndsWith("0"))
				{
					decimalMultiplier = 10.0f;
					return;
				}
				decimalMultiplier = 1.0f;
				return;
			}

			// Counts the characters after the first "."; for "0.00" the point is at index 1 and
			// the length is 4, so 4 - 1 - 1 = 2 digits, precision "2" and multiplier 10^-2 = 0.01.
			int numberOfDigits = decimalPointSelection.Length - decPointPos - 1;
			displayedPrecision = numberOfDigits.ToString();
			decimalMultiplier = Math.Pow(10, -numberOfDigits);
		}

		private void itemsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The event also fires on deselection, when SelectedItems is empty; nothing happens
			// then and the previous scale stays current.
			if (itemsList.SelectedItems.Count > 0)
			{
				m_currentScale = m_scales.GetScaleData((string)itemsList.SelectedItems[0].Tag);
				LoadData();
				// The label and capacity are refreshed here because CalculateCapacities returned
				// early while LoadData held the loading flag.
				lblPrimaryGrads.Text = txtGraduations.Text;
				CalculateCapacities();

				// The calibration tab is removed for suffix "#3" and put back for other suffixes.
				// Add appends it after the other tabs, and the Contains test keeps it from being
				// added twice.
				if (m_currentScale.CommandSuffix == "#3")
				{
					tabSections.TabPages.Remove(tabPage8);
				}
				else if (!tabSections.TabPages.Contains(tabPage8))
				{
					tabSections.TabPages.Add(tabPage8);
				}
			}
		}

		private void itemsList_Resize(object sender, EventArgs e)
		{
			// Keeps the single header-less column 5 pixels narrower than the list so names fill
			// the width; a list 5 pixels wide or narrower leaves the column width unchanged.
			int width = itemsList.Width - 5;
			if (width > 0)
			{
				itemNameColumn.Width = width;
			}
		}

		private void scaleListContext_Popup(object sender, EventArgs e)
		{
			// The only menu item is disabled each time the menu opens, and no Click handler is
			// attached to it in this control.
			configureScaleTypeMenuItem.Enabled = false;
		}
		#region local settings support
		/// <summary>
		/// Re-applies the tile image and index that the constructor set, so settings changes show
		/// on the title without rebuilding the control.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			// Set the tile image
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}
		#endregion
		#region Control event handlers

		/// <summary>
		/// Each keystroke is parsed and written to the graduations value, mirrored on the Primary
		/// tab label, and the capacity is recomputed. Empty, non-numeric or out-of-Int32 text shows
		/// "Value out of range" and leaves the stored value unchanged; an exception from the Value
		/// setter lands in the same catch.
		/// </summary>
		private void txtGraduations_TextChanged(object sender, System.EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			// parse the value to ensure its the correct type and is within range
			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				try
				{
					m_currentScale["SC.GRADS"].Value = Int32.Parse(textbox.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(textbox, "");
					lblPrimaryGrads.Text = txtGraduations.Text;
					CalculateCapacities();
				}
				catch
				{
					ErrorProvider1.SetError(textbox, "Value out of range");
				}
			}
		}

		private void txtGraduations_Leave(object sender, System.EventArgs e)
		{
			// exit if m_currentScale is null
			if (m_currentScale == null)
				return;

			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				// Leaving the box replaces its text with the stored value, so an unparsable edit
				// such as "12a" gives way to the last valid number. If the text actually changes,
				// TextChanged runs again and stores that same value.
				textbox.Text = m_currentScale["SC.GRADS"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				lblPrimaryGrads.Text = textbox.Text;
				CalculateCapacities();
				ErrorProvider1.SetError(textbox, "");
			}
		}

		private void lstOverload_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			// List handlers store the selected item's text, which comes from the
			// HumanReadableArray that LoadListControl put into the list.
			m_currentScale["SC.OVRLOAD"].Value = lstOverload.Text;
		}

		private void lstPriDecPoint_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			m_currentScale["SC.PRI.DECPNT"].Value = lstPriDecPoint.Text;
			// Decimal point, display division and units selections each recompute the capacity
			// label.
			CalculateCapacities();
		}

		private void lstPriDspDiv_SelectedIndexChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			m_currentScale["SC.PRI.DSPDIV"].Value = lstPriDspDiv.Text;
			CalculateCapacities();
		}

		private void lstPriUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			m_currentScale["SC.PRI.UNITS"].Value = lstPriUnits.Text;
			CalculateCapacities();
		}

		private void lstSecUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			m_currentScale["SC.SEC"].Value = lstSecUnits.Text;
		}

		private void lstDigFilters_SelectedIndexChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			// One handler serves all three filter combos; the sender's identity picks which key is
			// written, and any other sender is ignored.
			if (sender == digitalFilter1)
			{
				m_currentScale["SC.DIGFLTR1"].Value = ((ListControl)sender).Text;
			}
			else if (sender == digitalFilter2)
			{
				m_currentScale["SC.DIGFLTR2"].Value = ((ListControl)sender).Text;
			}
			else if (sender == digitalFilter3)
			{
				m_currentScale["SC.DIGFLTR3"].Value = ((ListControl)sender).Text;
			}
		}

		/// <summary>
		/// Refreshes the graduation and capacity labels each time the Primary tab paints, so they
		/// show current figures whenever the tab is displayed; during loading, CalculateCapacities
		/// returns without changing the capacity.
		/// </summary>
		private void PrimaryTab_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			lblPrimaryGrads.Text = txtGraduations.Text;
			CalculateCapacities();
		}

		private void SecondaryTab_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}
		#endregion
		private void btnFilteringHelp_Click(object sender, EventArgs e)
		{
			// try to launch the applicable filtering help topic
			try
			{
				// Opens the "filter.htm" topic in the indicator's help file. Any exception,
				// including one raised when no scale is selected, is only written to the trace.
				// The button is created hidden.
				Help.ShowHelp(this, m_currentScale.Indicator.HelpFilePath, HelpNavigator.Topic, "filter.htm");
			}
			catch (Exception exc)
			{
				Trace.WriteLine(exc.ToString());
			}
		}

		#region New control event handlers

		/// <summary>
		/// Same parse-on-keystroke pattern as graduations, but parsed as Double, so fractional
		/// input is accepted in the current culture's format. Zero range and weight value also
		/// parse as Double, while motion band, standstill time and the calibration counts parse as
		/// Int32.
		/// </summary>
		private void zeroTrackBand_TextChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			// parse the value to ensure its the correct type and is within range
			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				try
				{
					m_currentScale["SC.ZTRKBND"].Value = Double.Parse(textbox.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(textbox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textbox, "Value out of range");
				}
			}
		}

		private void zeroTrackBand_Leave(object sender, EventArgs e)
		{
			// exit if m_currentScale is null
			if (m_currentScale == null)
				return;

			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				// As in txtGraduations_Leave, the stored value replaces the text and clears the
				// error mark; each _Leave handler below follows the same pattern with its own key.
				textbox.Text = m_currentScale["SC.ZTRKBND"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(textbox, "");
			}
		}

		private void zeroRange_TextChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			// parse the value to ensure its the correct type and is within range
			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				try
				{
					m_currentScale["SC.ZRANGE"].Value = Double.Parse(textbox.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(textbox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textbox, "Value out of range");
				}
			}
		}

		private void zeroRange_Leave(object sender, EventArgs e)
		{
			// exit if m_currentScale is null
			if (m_currentScale == null)
				return;

			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				textbox.Text = m_currentScale["SC.ZRANGE"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(textbox, "");
			}
		}

		private void motionBand_TextChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			// parse the value to ensure its the correct type and is within range
			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				try
				{
					// Int32 parse: a fractional entry such as "1.5" is rejected with the error
					// mark rather than rounded.
					m_currentScale["SC.MOTBAND"].Value = Int32.Parse(textbox.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(textbox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textbox, "Value out of range");
				}
			}
		}

		private void motionBand_Leave(object sender, EventArgs e)
		{
			// exit if m_currentScale is null
			if (m_currentScale == null)
				return;

			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				textbox.Text = m_currentScale["SC.MOTBAND"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(textbox, "");
			}
		}

		private void standstillTime_TextChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			// parse the value to ensure its the correct type and is within range
			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				try
				{
					m_currentScale["SC.SSTIME"].Value = Int32.Parse(textbox.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(textbox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textbox, "Value out of range");
				}
			}
		}

		private void standstillTime_Leave(object sender, EventArgs e)
		{
			// exit if m_currentScale is null
			if (m_currentScale == null)
				return;

			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				textbox.Text = m_currentScale["SC.SSTIME"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(textbox, "");
			}
		}

		private void accumulator_CheckedChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			// The check box maps to the command's human-readable text for the machine values "ON"
			// and "OFF", the reverse of the machine-value test in LoadGeneralControls.
			SerialCommandList command = (SerialCommandList)m_currentScale["SC.ACCUM"];
			if (accumulator.Checked)
			{
				command.Value = command.ParameterList.GetHumanReadable("ON");
			}
			else
			{
				command.Value = command.ParameterList.GetHumanReadable("OFF");
			}
		}

		private void tareFunctionList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			// The sender is cast rather than assumed, so the handler writes nothing if it is wired
			// to a control that is not a ListBox.
			ListBox listBox = sender as ListBox;
			if (listBox != null)
			{
				m_currentScale["SC.TAREFN"].Value = listBox.Text;
			}
		}

		private void powerUpModeList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			ListBox listBox = sender as ListBox;
			if (listBox != null)
			{
				m_currentScale["SC.PWRUPMD"].Value = listBox.Text;
			}
		}

		private void lstTerUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			ListBox listBox = sender as ListBox;
			if (listBox != null)
			{
				m_currentScale["SC.TER"].Value = listBox.Text;
			}
		}

		private void digitalFilterSensitivityList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			ListBox listBox = sender as ListBox;
			if (listBox != null)
			{
				m_currentScale["SC.DFSENS"].Value = listBox.Text;
			}
		}

		private void digitalFilterThresholdList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			ListBox listBox = sender as ListBox;
			if (listBox != null)
			{
				m_currentScale["SC.DFTHRH"].Value = listBox.Text;
			}
		}

		private void sampleRateList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			ListBox listBox = sender as ListBox;
			if (listBox != null)
			{
				m_currentScale["SC.SMPRAT"].Value = listBox.Text;
			}
		}

		/// <summary>
		/// The calibration boxes are read-only, so this and the handlers below mostly run when code
		/// sets Text. The loaders' assignments are held back by the loading flag, but a Leave
		/// handler's rewrite is parsed and stored again.
		/// </summary>
		private void wZero_TextChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			// parse the value to ensure its the correct type and is within range
			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				try
				{
					m_currentScale["SC.LC.CD"].Value = Int32.Parse(textbox.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(textbox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textbox, "Value out of range");
				}
			}
		}

		private void wZero_Leave(object sender, EventArgs e)
		{
			// exit if m_currentScale is null
			if (m_currentScale == null)
				return;

			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				textbox.Text = m_currentScale["SC.LC.CD"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(textbox, "");
			}
		}

		private void wSpan_TextChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			// parse the value to ensure its the correct type and is within range
			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				try
				{
					m_currentScale["SC.LC.CW"].Value = Int32.Parse(textbox.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(textbox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textbox, "Value out of range");
				}
			}
		}

		private void wSpan_Leave(object sender, EventArgs e)
		{
			// exit if m_currentScale is null
			if (m_currentScale == null)
				return;

			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				textbox.Text = m_currentScale["SC.LC.CW"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(textbox, "");
			}
		}

		private void wVal_TextChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			// parse the value to ensure its the correct type and is within range
			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				try
				{
					// Weight value parses as Double, unlike the Int32 zero, span and zero
					// reference values around it.
					m_currentScale["SC.WVAL"].Value = Double.Parse(textbox.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(textbox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textbox, "Value out of range");
				}
			}
		}

		private void wVal_Leave(object sender, EventArgs e)
		{
			// exit if m_currentScale is null
			if (m_currentScale == null)
				return;

			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				textbox.Text = m_currentScale["SC.WVAL"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(textbox, "");
			}
		}

		private void zeroReference_TextChanged(object sender, EventArgs e)
		{
			// exit if loading or m_currentScale is null
			if (m_isLoading || m_currentScale == null)
				return;

			// parse the value to ensure its the correct type and is within range
			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				try
				{
					m_currentScale["SC.LC.CZ"].Value = Int32.Parse(textbox.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(textbox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textbox, "Value out of range");
				}
			}
		}

		private void zeroReference_Leave(object sender, EventArgs e)
		{
			// exit if m_currentScale is null
			if (m_currentScale == null)
				return;

			TextBox textbox = sender as TextBox;
			if (textbox != null)
			{
				textbox.Text = m_currentScale["SC.LC.CZ"].ToString(System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(textbox, "");
			}
		}
		#endregion
		#endregion

		#region IChildView Members

		/// <summary>
		/// The graphics view disposes any text box and shows the tabs again. Any other view hides
		/// the tabs and builds a RichTextBox once; while it exists, repeated calls do not refresh
		/// its text. Layout is suspended around the swap and resumed with a forced layout.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();

			if (newView == ChildViewType.ControllerGraphics)
			{
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					// The box is removed from tabPanel before disposal so the panel no longer
					// holds a disposed child.
					this.tabPanel.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else
			{	// Show text view
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
					tabPanel.Controls.Add(m_rtfTextView);
					// The text comes from the whole collection object, not from m_currentScale.
					string settings = m_scales.GetTextViewData();
					m_rtfTextView.Text = settings;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}

			this.ResumeLayout(true);
		}

		#endregion

		#region IReloadDefaults Members

		/// <summary>Reload the user interface with the default data</summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_currentScale).ReloadDefaults();
			// Defaults are applied to the current scale first, then LoadData copies them into the
			// controls under the loading flag so the handlers do not write them back.
			LoadData();
		}

		#endregion

		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			string text = "";
			// The current scale's print text is used only when its runtime type implements an
			// interface named IChildPrint, matched ignoring case; otherwise the result is an empty
			// string.
			if (m_currentScale.GetType().GetInterface("IChildPrint", true) != null)
			{
				text = ((IChildPrint)m_currentScale).GetPrintData(pc);	
			}		
			return text;
		}
		#endregion
		
		#region IChildSync Members

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback errHandler = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
			// Only the current scale is sent, with DownloadScreenErrHandler as the error callback,
			// and its result is returned unchanged.
			return m_currentScale.SendToIndicator(indicatorComm, errHandler);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// Reads the current scale from the indicator and reloads every tab; this member
			// returns true after the reload in every case that completes.
			m_currentScale.GetFromIndicator(indicatorComm, true);
			LoadData();
			return true;
		}
		#endregion

		#region IClipboard Members

		void IClipboard.Cut()
		{
			// Clipboard commands act only when the focused control derives from TextBoxBase, which
			// covers TextBox and RichTextBox; cut and copy also need a non-empty selection.
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textbox = (TextBoxBase)this.ActiveControl;
				if (textbox.SelectionLength > 0)
				{
					textbox.Cut();
				}
			}
		}

		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textbox = (TextBoxBase)this.ActiveControl;
				if (textbox.SelectionLength > 0)
				{
					textbox.Copy();
				}
			}
		}

		void IClipboard.Paste()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				// Paste needs text on the clipboard; CanPaste checks only that and not the active
				// control, so it can report true while Paste does nothing.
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
				TextBoxBase textbox = (TextBoxBase)this.ActiveControl;
				if (textbox.CanUndo)
				{
					textbox.Undo();
				}
			}
		}

		/// <summary>
		/// Mirrors the conditions Cut checks, so a host enabling its command from this never gets a
		/// Cut that does nothing.
		/// </summary>
		bool IClipboard.CanCut
		{
			get
			{
				return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)(this.ActiveControl)).SelectionLength > 0));
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)(this.ActiveControl)).SelectionLength > 0));
			}
		}

		bool IClipboard.CanPaste
		{
			get { return Clipboard.ContainsText(); }
		}

		bool IClipboard.CanUndo
		{
			// Undo availability follows the focused text box's own undo buffer.
			get { return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)(this.ActiveControl)).CanUndo)); }
		}
		#endregion
		#region ICalibration Members

		public void Show(IIndicatorComm indicatorComm)
		{
			// perform weight calibration
			if (m_currentScale != null)
			{
				// The wizard opens only for suffix "#1" or "#2"; other suffixes and a null scale
				// do nothing. It is modal and owned by this control, the using block disposes it
				// after ShowDialog returns, and LoadCalibrationControls then refreshes the tab
				// with values the wizard may have changed.
				if (m_currentScale.CommandSuffix == "#1" || m_currentScale.CommandSuffix == "#2")
				{
					using(CalibrationWizardForm wizard = new CalibrationWizardForm(indicatorComm, m_currentScale))
					{
						wizard.ShowDialog(this);
					}

					// reload any possible changes (zero reference)
					LoadCalibrationControls();
				}
			}
		}

		#endregion
	}
}

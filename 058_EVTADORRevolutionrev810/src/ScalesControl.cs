/*
 * Edits the scales of a ScaleDataCollection. The left list has one entry per scale, and selecting
 * one loads its settings into the tabbed list boxes and text boxes, whose change handlers write
 * back into that ScaleData. While LoadData fills the controls, m_isLoading stops those handlers
 * and the capacity calculation from running, so filling the lists never overwrites the scale.
 * Primary and secondary capacities are derived from the graduations, display division, decimal
 * point and secondary multiplier, and are shown in labels on the formatting tabs. Interface
 * members let a host switch to a text view of all scales, reload defaults, print, sync with an
 * indicator through the selected scale, run the scale wizard, and use clipboard commands on the
 * active text box.
 */
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev810
{
	/// <summary>
	/// The sync, print, defaults and wizard members act on the scale selected in the list, SetView
	/// acts on the whole collection, and the clipboard members act on the active text box.
	/// </summary>
	public class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard
	{
		/// <summary>
		/// Collection supplied by the caller; it fills the left list and provides the text view,
		/// and each list item's Tag refers to one of its ScaleData entries.
		/// </summary>
		private ScaleDataCollection m_scales;
		/// <summary>
		/// Scale whose settings the controls show and edit; it stays null until an item is
		/// selected, which is why the handlers check it.
		/// </summary>
		private ScaleData m_currentScale;
		/// <summary>
		/// Text view shown in place of the tabs; non-null only while a view other than
		/// ControllerGraphics is active.
		/// </summary>
		private RichTextBox m_rtfTextView;
		private AppSettings m_Settings;
		/// <summary>
		/// True while LoadData writes into the controls, so that the change events it raises are
		/// ignored instead of being written back.
		/// </summary>
		private bool m_isLoading;
		internal System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.ListBox lstMotionBand;
		internal System.Windows.Forms.ListBox lstOverload;
		internal System.Windows.Forms.ListBox lstZeroRange;
		internal System.Windows.Forms.ListBox lstZeroTrackBand;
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
		internal System.Windows.Forms.Button btnSelectSecMultiplier;
		internal System.Windows.Forms.TextBox txtSecMultiplier;
		internal System.Windows.Forms.Label Label18;
		internal System.Windows.Forms.ListBox lstSecUnits;
		internal System.Windows.Forms.ListBox lstSecDspDiv;
		internal System.Windows.Forms.ListBox lstSecDecPoint;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.Label Label6;
		internal System.Windows.Forms.Label Label17;
		internal System.Windows.Forms.TabPage TabPage3;
		internal System.Windows.Forms.ListBox lstDigFilter1;
		internal System.Windows.Forms.Label Label7;
		private System.Windows.Forms.Label label9;
		private EVTADOR.Revolution.Library.GradientLabel lblPrimaryGrads;
		private System.Windows.Forms.Label label20;
		private EVTADOR.Revolution.Library.GradientLabel lblPrimaryCapacity;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label21;
		private EVTADOR.Revolution.Library.GradientLabel lblSecondaryGrads;
		private EVTADOR.Revolution.Library.GradientLabel lblSecondaryCapacity;
		private System.Windows.Forms.Button btnWizard;
		private System.Windows.Forms.Button btnFilteringHelp;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ListView itemsList;
		private System.Windows.Forms.ColumnHeader itemNameColumn;
		private System.Windows.Forms.Panel tabPanel;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.ListBox lstRocDisplayDivisions;
		private System.Windows.Forms.ListBox lstRocDecimal;
		private System.Windows.Forms.ListBox lstRocTime;
		private System.Windows.Forms.TextBox txtRocMultiplier;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;

		public ScalesControl(ScaleDataCollection scaleCollection)
		{
			InitializeComponent();

			// Subscribes to settings changes so the title banner follows the tile settings;
			// Dispose removes this handler.
			this.m_Settings = AppSettings.Create();
			this.m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
			this.lblTitle.TileImage = this.m_Settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = this.m_Settings.TileImageIndex;

			// The collection must be assigned before LoadList, which enumerates it.
			this.m_scales = scaleCollection;

			this.LoadList();
			// Selecting the first entry raises itemsList_SelectedIndexChanged, which sets
			// m_currentScale and loads its data; with an empty collection nothing is selected and
			// the controls stay empty.
			if (this.itemsList.Items.Count > 0)
				this.itemsList.Items[0].Selected = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// A new delegate for the same instance and method compares equal, so this removes
				// the handler added in the constructor.
				this.m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScalesControl));
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.btnWizard = new System.Windows.Forms.Button();
			this.lstMotionBand = new System.Windows.Forms.ListBox();
			this.lstOverload = new System.Windows.Forms.ListBox();
			this.lstZeroRange = new System.Windows.Forms.ListBox();
			this.lstZeroTrackBand = new System.Windows.Forms.ListBox();
			this.txtGraduations = new System.Windows.Forms.TextBox();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label12 = new System.Windows.Forms.Label();
			this.Label13 = new System.Windows.Forms.Label();
			this.Label14 = new System.Windows.Forms.Label();
			this.Label16 = new System.Windows.Forms.Label();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.tabFormatting = new System.Windows.Forms.TabControl();
			this.TabPage4 = new System.Windows.Forms.TabPage();
			this.label20 = new System.Windows.Forms.Label();
			this.lblPrimaryGrads = new EVTADOR.Revolution.Library.GradientLabel();
			this.label9 = new System.Windows.Forms.Label();
			this.lblPrimaryCapacity = new EVTADOR.Revolution.Library.GradientLabel();
			this.lstPriUnits = new System.Windows.Forms.ListBox();
			this.lstPriDspDiv = new System.Windows.Forms.ListBox();
			this.lstPriDecPoint = new System.Windows.Forms.ListBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.TabPage5 = new System.Windows.Forms.TabPage();
			this.label21 = new System.Windows.Forms.Label();
			this.lblSecondaryGrads = new EVTADOR.Revolution.Library.GradientLabel();
			this.label19 = new System.Windows.Forms.Label();
			this.lblSecondaryCapacity = new EVTADOR.Revolution.Library.GradientLabel();
			this.btnSelectSecMultiplier = new System.Windows.Forms.Button();
			this.txtSecMultiplier = new System.Windows.Forms.TextBox();
			this.Label18 = new System.Windows.Forms.Label();
			this.lstSecUnits = new System.Windows.Forms.ListBox();
			this.lstSecDspDiv = new System.Windows.Forms.ListBox();
			this.lstSecDecPoint = new System.Windows.Forms.ListBox();
			this.Label5 = new System.Windows.Forms.Label();
			this.Label6 = new System.Windows.Forms.Label();
			this.Label17 = new System.Windows.Forms.Label();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.lstRocTime = new System.Windows.Forms.ListBox();
			this.label22 = new System.Windows.Forms.Label();
			this.txtRocMultiplier = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.lstRocDisplayDivisions = new System.Windows.Forms.ListBox();
			this.lstRocDecimal = new System.Windows.Forms.ListBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.lstDigFilter1 = new System.Windows.Forms.ListBox();
			this.Label7 = new System.Windows.Forms.Label();
			this.btnFilteringHelp = new System.Windows.Forms.Button();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.itemsList = new System.Windows.Forms.ListView();
			this.itemNameColumn = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabPanel.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.tabFormatting.SuspendLayout();
			this.TabPage4.SuspendLayout();
			this.TabPage5.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.TabPage3.SuspendLayout();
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
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
			this.lblTitle.TileImage = false;
			this.lblTitle.TileImageIndex = 0;
			// 
			// Panel2
			// 
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabPanel);
			this.Panel2.Controls.Add(this.splitter1);
			this.Panel2.Controls.Add(this.itemsList);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.DockPadding.All = 4;
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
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
			this.tabSections.Controls.Add(this.TabPage2);
			this.tabSections.Controls.Add(this.TabPage3);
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
			this.TabPage1.Controls.Add(this.btnWizard);
			this.TabPage1.Controls.Add(this.lstMotionBand);
			this.TabPage1.Controls.Add(this.lstOverload);
			this.TabPage1.Controls.Add(this.lstZeroRange);
			this.TabPage1.Controls.Add(this.lstZeroTrackBand);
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
			// btnWizard
			// 
			this.btnWizard.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnWizard.Image = ((System.Drawing.Image)(resources.GetObject("btnWizard.Image")));
			this.btnWizard.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnWizard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnWizard.Location = new System.Drawing.Point(72, 296);
			this.btnWizard.Name = "btnWizard";
			this.btnWizard.Size = new System.Drawing.Size(104, 72);
			this.btnWizard.TabIndex = 23;
			this.btnWizard.Text = "Launch Scale Wizard";
			this.btnWizard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnWizard.Click += new System.EventHandler(this.btnWizard_Click);
			// 
			// lstMotionBand
			// 
			this.lstMotionBand.IntegralHeight = false;
			this.lstMotionBand.Location = new System.Drawing.Point(264, 144);
			this.lstMotionBand.Name = "lstMotionBand";
			this.lstMotionBand.Size = new System.Drawing.Size(184, 104);
			this.lstMotionBand.TabIndex = 22;
			this.lstMotionBand.SelectedIndexChanged += new System.EventHandler(this.lstMotionBand_SelectedIndexChanged);
			// 
			// lstOverload
			// 
			this.lstOverload.IntegralHeight = false;
			this.lstOverload.Location = new System.Drawing.Point(264, 40);
			this.lstOverload.Name = "lstOverload";
			this.lstOverload.Size = new System.Drawing.Size(184, 72);
			this.lstOverload.TabIndex = 18;
			this.lstOverload.SelectedIndexChanged += new System.EventHandler(this.lstOverload_SelectedIndexChanged);
			// 
			// lstZeroRange
			// 
			this.lstZeroRange.IntegralHeight = false;
			this.lstZeroRange.Location = new System.Drawing.Point(32, 208);
			this.lstZeroRange.Name = "lstZeroRange";
			this.lstZeroRange.Size = new System.Drawing.Size(184, 72);
			this.lstZeroRange.TabIndex = 17;
			this.lstZeroRange.SelectedIndexChanged += new System.EventHandler(this.lstZeroRange_SelectedIndexChanged);
			// 
			// lstZeroTrackBand
			// 
			this.lstZeroTrackBand.IntegralHeight = false;
			this.lstZeroTrackBand.Location = new System.Drawing.Point(32, 96);
			this.lstZeroTrackBand.Name = "lstZeroTrackBand";
			this.lstZeroTrackBand.Size = new System.Drawing.Size(184, 80);
			this.lstZeroTrackBand.TabIndex = 9;
			this.lstZeroTrackBand.SelectedIndexChanged += new System.EventHandler(this.lstZeroTrackBand_SelectedIndexChanged);
			// 
			// txtGraduations
			// 
			this.txtGraduations.Location = new System.Drawing.Point(32, 40);
			this.txtGraduations.MaxLength = 7;
			this.txtGraduations.Name = "txtGraduations";
			this.txtGraduations.Size = new System.Drawing.Size(184, 21);
			this.txtGraduations.TabIndex = 5;
			this.txtGraduations.Text = "";
			this.txtGraduations.TextChanged += new System.EventHandler(this.txtGraduations_TextChanged);
			this.txtGraduations.Leave += new System.EventHandler(this.txtGraduations_Leave);
			// 
			// Label4
			// 
			this.Label4.BackColor = System.Drawing.Color.Transparent;
			this.Label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label4.Location = new System.Drawing.Point(264, 24);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(184, 16);
			this.Label4.TabIndex = 6;
			this.Label4.Text = "&Overload Range";
			// 
			// Label12
			// 
			this.Label12.BackColor = System.Drawing.Color.Transparent;
			this.Label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label12.Location = new System.Drawing.Point(32, 192);
			this.Label12.Name = "Label12";
			this.Label12.Size = new System.Drawing.Size(184, 16);
			this.Label12.TabIndex = 4;
			this.Label12.Text = "&Zero Range";
			// 
			// Label13
			// 
			this.Label13.BackColor = System.Drawing.Color.Transparent;
			this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label13.Location = new System.Drawing.Point(32, 24);
			this.Label13.Name = "Label13";
			this.Label13.Size = new System.Drawing.Size(184, 16);
			this.Label13.TabIndex = 0;
			this.Label13.Text = "&Graduations";
			// 
			// Label14
			// 
			this.Label14.BackColor = System.Drawing.Color.Transparent;
			this.Label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label14.Location = new System.Drawing.Point(264, 128);
			this.Label14.Name = "Label14";
			this.Label14.Size = new System.Drawing.Size(184, 16);
			this.Label14.TabIndex = 10;
			this.Label14.Text = "&Motion Band";
			// 
			// Label16
			// 
			this.Label16.BackColor = System.Drawing.Color.Transparent;
			this.Label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label16.Location = new System.Drawing.Point(32, 80);
			this.Label16.Name = "Label16";
			this.Label16.Size = new System.Drawing.Size(184, 16);
			this.Label16.TabIndex = 2;
			this.Label16.Text = "Zero Track &Band";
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
			this.tabFormatting.Controls.Add(this.tabPage6);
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
			this.lstPriUnits.Size = new System.Drawing.Size(152, 120);
			this.lstPriUnits.TabIndex = 15;
			this.lstPriUnits.SelectedIndexChanged += new System.EventHandler(this.lstPriUnits_SelectedIndexChanged);
			// 
			// lstPriDspDiv
			// 
			this.lstPriDspDiv.IntegralHeight = false;
			this.lstPriDspDiv.Location = new System.Drawing.Point(32, 232);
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
			this.lstPriDecPoint.Size = new System.Drawing.Size(152, 128);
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
			this.Label2.Location = new System.Drawing.Point(32, 216);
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
			this.TabPage5.Controls.Add(this.label21);
			this.TabPage5.Controls.Add(this.lblSecondaryGrads);
			this.TabPage5.Controls.Add(this.label19);
			this.TabPage5.Controls.Add(this.lblSecondaryCapacity);
			this.TabPage5.Controls.Add(this.btnSelectSecMultiplier);
			this.TabPage5.Controls.Add(this.txtSecMultiplier);
			this.TabPage5.Controls.Add(this.Label18);
			this.TabPage5.Controls.Add(this.lstSecUnits);
			this.TabPage5.Controls.Add(this.lstSecDspDiv);
			this.TabPage5.Controls.Add(this.lstSecDecPoint);
			this.TabPage5.Controls.Add(this.Label5);
			this.TabPage5.Controls.Add(this.Label6);
			this.TabPage5.Controls.Add(this.Label17);
			this.TabPage5.Location = new System.Drawing.Point(4, 22);
			this.TabPage5.Name = "TabPage5";
			this.TabPage5.Size = new System.Drawing.Size(408, 318);
			this.TabPage5.TabIndex = 1;
			this.TabPage5.Text = "Secondary";
			this.TabPage5.Visible = false;
			this.TabPage5.Paint += new System.Windows.Forms.PaintEventHandler(this.SecondaryTab_Paint);
			// 
			// label21
			// 
			this.label21.BackColor = System.Drawing.Color.Transparent;
			this.label21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label21.Location = new System.Drawing.Point(224, 24);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(54, 16);
			this.label21.TabIndex = 10;
			this.label21.Text = "Capacity:";
			// 
			// lblSecondaryGrads
			// 
			this.lblSecondaryGrads.BackColor = System.Drawing.Color.Transparent;
			this.lblSecondaryGrads.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblSecondaryGrads.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblSecondaryGrads.ColorRight = System.Drawing.SystemColors.Control;
			this.lblSecondaryGrads.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblSecondaryGrads.EnableColorBorder = true;
			this.lblSecondaryGrads.EnableGradient = true;
			this.lblSecondaryGrads.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSecondaryGrads.Location = new System.Drawing.Point(104, 20);
			this.lblSecondaryGrads.Name = "lblSecondaryGrads";
			this.lblSecondaryGrads.Size = new System.Drawing.Size(80, 21);
			this.lblSecondaryGrads.TabIndex = 11;
			this.lblSecondaryGrads.Text = "10000";
			this.lblSecondaryGrads.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label19.Location = new System.Drawing.Point(32, 24);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(68, 16);
			this.label19.TabIndex = 9;
			this.label19.Text = "Graduations:";
			// 
			// lblSecondaryCapacity
			// 
			this.lblSecondaryCapacity.BackColor = System.Drawing.Color.Transparent;
			this.lblSecondaryCapacity.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblSecondaryCapacity.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblSecondaryCapacity.ColorRight = System.Drawing.SystemColors.Control;
			this.lblSecondaryCapacity.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblSecondaryCapacity.EnableColorBorder = true;
			this.lblSecondaryCapacity.EnableGradient = true;
			this.lblSecondaryCapacity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSecondaryCapacity.Location = new System.Drawing.Point(284, 20);
			this.lblSecondaryCapacity.Name = "lblSecondaryCapacity";
			this.lblSecondaryCapacity.Size = new System.Drawing.Size(92, 21);
			this.lblSecondaryCapacity.TabIndex = 12;
			this.lblSecondaryCapacity.Text = "5000.0";
			this.lblSecondaryCapacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnSelectSecMultiplier
			// 
			this.btnSelectSecMultiplier.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSelectSecMultiplier.Location = new System.Drawing.Point(352, 232);
			this.btnSelectSecMultiplier.Name = "btnSelectSecMultiplier";
			this.btnSelectSecMultiplier.Size = new System.Drawing.Size(24, 21);
			this.btnSelectSecMultiplier.TabIndex = 20;
			this.btnSelectSecMultiplier.Text = "...";
			this.btnSelectSecMultiplier.Click += new System.EventHandler(this.btnSelectSecMultiplier_Click);
			// 
			// txtSecMultiplier
			// 
			this.txtSecMultiplier.Location = new System.Drawing.Point(224, 232);
			this.txtSecMultiplier.Name = "txtSecMultiplier";
			this.txtSecMultiplier.Size = new System.Drawing.Size(120, 21);
			this.txtSecMultiplier.TabIndex = 19;
			this.txtSecMultiplier.Text = "";
			this.txtSecMultiplier.TextChanged += new System.EventHandler(this.txtSecMultiplier_TextChanged);
			// 
			// Label18
			// 
			this.Label18.BackColor = System.Drawing.Color.Transparent;
			this.Label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label18.Location = new System.Drawing.Point(224, 216);
			this.Label18.Name = "Label18";
			this.Label18.Size = new System.Drawing.Size(152, 16);
			this.Label18.TabIndex = 6;
			this.Label18.Text = "&Multiplier";
			// 
			// lstSecUnits
			// 
			this.lstSecUnits.IntegralHeight = false;
			this.lstSecUnits.Location = new System.Drawing.Point(224, 72);
			this.lstSecUnits.Name = "lstSecUnits";
			this.lstSecUnits.Size = new System.Drawing.Size(152, 120);
			this.lstSecUnits.TabIndex = 16;
			this.lstSecUnits.SelectedIndexChanged += new System.EventHandler(this.lstSecUnits_SelectedIndexChanged);
			// 
			// lstSecDspDiv
			// 
			this.lstSecDspDiv.IntegralHeight = false;
			this.lstSecDspDiv.Location = new System.Drawing.Point(32, 232);
			this.lstSecDspDiv.Name = "lstSecDspDiv";
			this.lstSecDspDiv.Size = new System.Drawing.Size(152, 64);
			this.lstSecDspDiv.TabIndex = 8;
			this.lstSecDspDiv.SelectedIndexChanged += new System.EventHandler(this.lstSecDspDiv_SelectedIndexChanged);
			// 
			// lstSecDecPoint
			// 
			this.lstSecDecPoint.IntegralHeight = false;
			this.lstSecDecPoint.Location = new System.Drawing.Point(32, 72);
			this.lstSecDecPoint.Name = "lstSecDecPoint";
			this.lstSecDecPoint.Size = new System.Drawing.Size(152, 128);
			this.lstSecDecPoint.TabIndex = 3;
			this.lstSecDecPoint.SelectedIndexChanged += new System.EventHandler(this.lstSecDecPoint_SelectedIndexChanged);
			// 
			// Label5
			// 
			this.Label5.BackColor = System.Drawing.Color.Transparent;
			this.Label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label5.Location = new System.Drawing.Point(224, 56);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(152, 16);
			this.Label5.TabIndex = 4;
			this.Label5.Text = "&Units";
			// 
			// Label6
			// 
			this.Label6.BackColor = System.Drawing.Color.Transparent;
			this.Label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label6.Location = new System.Drawing.Point(32, 216);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(152, 16);
			this.Label6.TabIndex = 2;
			this.Label6.Text = "&Display Division";
			// 
			// Label17
			// 
			this.Label17.BackColor = System.Drawing.Color.Transparent;
			this.Label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label17.Location = new System.Drawing.Point(32, 56);
			this.Label17.Name = "Label17";
			this.Label17.Size = new System.Drawing.Size(152, 16);
			this.Label17.TabIndex = 0;
			this.Label17.Text = "Decimal &Point";
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.lstRocTime);
			this.tabPage6.Controls.Add(this.label22);
			this.tabPage6.Controls.Add(this.txtRocMultiplier);
			this.tabPage6.Controls.Add(this.label15);
			this.tabPage6.Controls.Add(this.lstRocDisplayDivisions);
			this.tabPage6.Controls.Add(this.lstRocDecimal);
			this.tabPage6.Controls.Add(this.label10);
			this.tabPage6.Controls.Add(this.label8);
			this.tabPage6.Location = new System.Drawing.Point(4, 22);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(408, 318);
			this.tabPage6.TabIndex = 2;
			this.tabPage6.Text = "Rate of Change";
			// 
			// lstRocTime
			// 
			this.lstRocTime.Location = new System.Drawing.Point(224, 96);
			this.lstRocTime.Name = "lstRocTime";
			this.lstRocTime.Size = new System.Drawing.Size(152, 43);
			this.lstRocTime.TabIndex = 10;
			this.lstRocTime.SelectedIndexChanged += new System.EventHandler(this.lstRocTime_SelectedIndexChanged);
			// 
			// label22
			// 
			this.label22.BackColor = System.Drawing.Color.Transparent;
			this.label22.Location = new System.Drawing.Point(224, 80);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(152, 16);
			this.label22.TabIndex = 8;
			this.label22.Text = "Time";
			// 
			// txtRocMultiplier
			// 
			this.txtRocMultiplier.Location = new System.Drawing.Point(224, 40);
			this.txtRocMultiplier.Name = "txtRocMultiplier";
			this.txtRocMultiplier.Size = new System.Drawing.Size(152, 21);
			this.txtRocMultiplier.TabIndex = 7;
			this.txtRocMultiplier.Text = "";
			this.txtRocMultiplier.TextChanged += new System.EventHandler(this.txtRocMultiplier_TextChanged);
			this.txtRocMultiplier.Leave += new System.EventHandler(this.txtRocMultiplier_Leave);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Location = new System.Drawing.Point(224, 24);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(152, 16);
			this.label15.TabIndex = 6;
			this.label15.Text = "Multiplier";
			// 
			// lstRocDisplayDivisions
			// 
			this.lstRocDisplayDivisions.Location = new System.Drawing.Point(32, 208);
			this.lstRocDisplayDivisions.Name = "lstRocDisplayDivisions";
			this.lstRocDisplayDivisions.Size = new System.Drawing.Size(152, 56);
			this.lstRocDisplayDivisions.TabIndex = 3;
			this.lstRocDisplayDivisions.SelectedIndexChanged += new System.EventHandler(this.lstRocDisplayDivisions_SelectedIndexChanged);
			// 
			// lstRocDecimal
			// 
			this.lstRocDecimal.IntegralHeight = false;
			this.lstRocDecimal.Location = new System.Drawing.Point(32, 40);
			this.lstRocDecimal.Name = "lstRocDecimal";
			this.lstRocDecimal.Size = new System.Drawing.Size(152, 128);
			this.lstRocDecimal.TabIndex = 2;
			this.lstRocDecimal.SelectedIndexChanged += new System.EventHandler(this.lstRocDecimal_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(32, 192);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(152, 16);
			this.label10.TabIndex = 1;
			this.label10.Text = "Display Divisions";
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(32, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(152, 16);
			this.label8.TabIndex = 0;
			this.label8.Text = "Decimal Point";
			// 
			// TabPage3
			// 
			this.TabPage3.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage3.Controls.Add(this.lstDigFilter1);
			this.TabPage3.Controls.Add(this.Label7);
			this.TabPage3.Controls.Add(this.btnFilteringHelp);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(476, 394);
			this.TabPage3.TabIndex = 2;
			this.TabPage3.Text = "Filtering";
			this.TabPage3.Visible = false;
			// 
			// lstDigFilter1
			// 
			this.lstDigFilter1.Location = new System.Drawing.Point(32, 40);
			this.lstDigFilter1.Name = "lstDigFilter1";
			this.lstDigFilter1.Size = new System.Drawing.Size(184, 186);
			this.lstDigFilter1.TabIndex = 1;
			this.lstDigFilter1.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// Label7
			// 
			this.Label7.BackColor = System.Drawing.Color.Transparent;
			this.Label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label7.Location = new System.Drawing.Point(32, 24);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(184, 16);
			this.Label7.TabIndex = 0;
			this.Label7.Text = "Digital Filter";
			// 
			// btnFilteringHelp
			// 
			this.btnFilteringHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnFilteringHelp.Location = new System.Drawing.Point(368, 344);
			this.btnFilteringHelp.Name = "btnFilteringHelp";
			this.btnFilteringHelp.Size = new System.Drawing.Size(88, 24);
			this.btnFilteringHelp.TabIndex = 11;
			this.btnFilteringHelp.Text = "Filtering Help";
			this.btnFilteringHelp.Click += new System.EventHandler(this.btnFilteringHelp_Click);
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
			this.itemsList.Dock = System.Windows.Forms.DockStyle.Left;
			this.itemsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.itemsList.HideSelection = false;
			this.itemsList.Location = new System.Drawing.Point(4, 4);
			this.itemsList.Name = "itemsList";
			this.itemsList.Size = new System.Drawing.Size(140, 432);
			this.itemsList.SmallImageList = this.imageList1;
			this.itemsList.TabIndex = 5;
			this.itemsList.View = System.Windows.Forms.View.Details;
			this.itemsList.SelectedIndexChanged += new System.EventHandler(this.itemsList_SelectedIndexChanged);
			// 
			// itemNameColumn
			// 
			this.itemNameColumn.Width = 116;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ScalesControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ScalesControl";
			this.Size = new System.Drawing.Size(656, 480);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage2.ResumeLayout(false);
			this.tabFormatting.ResumeLayout(false);
			this.TabPage4.ResumeLayout(false);
			this.TabPage5.ResumeLayout(false);
			this.tabPage6.ResumeLayout(false);
			this.TabPage3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Rebuilds the left list with one item per scale in collection order; scale number 0 is
		/// labelled as the total scale, others as Scale # plus the number, so scale 3 becomes Scale
		/// #3.
		/// </summary>
		private void LoadList()
		{
			// BeginUpdate and EndUpdate suppress repainting while items are cleared and added.
			this.itemsList.BeginUpdate();
			this.itemsList.Items.Clear();
			foreach (ScaleData scale in this.m_scales)
			{
				ListViewItem newItem = new ListViewItem();
				if (scale.ScaleNumber == 0)
					newItem.Text = "Total Scale";
				else
					newItem.Text = "Scale #" + scale.ScaleNumber.ToString();
				// The Tag holds the ScaleData itself, which the selection handler reads back.
				newItem.Tag = scale;
				newItem.ImageIndex = 0;
				this.itemsList.Items.Add(newItem);
			}
			this.itemsList.EndUpdate();
		}

		/// <summary>
		/// Copies every setting of the current scale into the controls. Each list is cleared,
		/// filled from the scale's HumanReadableArray for that setting, then selected by exact text
		/// match; when the stored text is not in the list, FindStringExact gives -1 and the list
		/// ends up with no selection.
		/// </summary>
		private void LoadData()
		{
			if (this.m_currentScale == null)
				return;

			// Setting Text and SelectedIndex below raises the change handlers; with this flag set
			// they return without touching the scale.
			this.m_isLoading = true;

			object[] ta;

			// Graduations, zero, motion and overload settings and the wizard are editable only for
			// numbered scales; for the total scale (number 0) they are disabled and emptied.
			if (this.m_currentScale.ScaleNumber != 0)
			{
				this.txtGraduations.Enabled = true;
				this.txtGraduations.Text = this.m_currentScale.Grads.ToString();

				this.lstZeroTrackBand.Enabled = true;
				this.lstZeroTrackBand.Items.Clear();
				ta = this.m_currentScale.ZeroTrackBands.HumanReadableArray;
				this.lstZeroTrackBand.Items.AddRange(ta);
				this.lstZeroTrackBand.SelectedIndex = this.lstZeroTrackBand.FindStringExact(this.m_currentScale.ZeroTrackBand);

				this.lstZeroRange.Enabled = true;
				this.lstZeroRange.Items.Clear();
				ta = this.m_currentScale.ZeroRanges.HumanReadableArray;
				this.lstZeroRange.Items.AddRange(ta);
				this.lstZeroRange.SelectedIndex = this.lstZeroRange.FindStringExact(this.m_currentScale.ZeroRange);

				// this is a new addition for 2.72, was missing in all previous editions
				this.lstMotionBand.Enabled = true;
				this.lstMotionBand.Items.Clear();
				ta = this.m_currentScale.MotionBands.HumanReadableArray;
				this.lstMotionBand.Items.AddRange(ta);
				this.lstMotionBand.SelectedIndex = this.lstMotionBand.FindStringExact(this.m_currentScale.MotionBand);

				// this is a new addition for 2.72, was missing in all previous editions
				this.lstOverload.Enabled = true;
				this.lstOverload.Items.Clear();
				ta = this.m_currentScale.OverloadRanges.HumanReadableArray;
				this.lstOverload.Items.AddRange(ta);
				this.lstOverload.SelectedIndex = this.lstOverload.FindStringExact(this.m_currentScale.OverloadRange);

				this.btnWizard.Enabled = true;
			}
			else
			{
				this.txtGraduations.Text = "";
				this.txtGraduations.Enabled = false;
				this.lstZeroTrackBand.Enabled = false;
				this.lstZeroTrackBand.Items.Clear();
				this.lstZeroRange.Enabled = false;
				this.lstZeroRange.Items.Clear();
				this.lstMotionBand.Enabled = false;
				this.lstMotionBand.Items.Clear();
				this.lstOverload.Enabled = false;
				this.lstOverload.Items.Clear();
				this.btnWizard.Enabled = false;
			}

			// Formatting and rate-of-change settings are loaded for every scale, the total scale
			// included.
			this.lstPriDecPoint.Items.Clear();
			ta = this.m_currentScale.DecimalPoints.HumanReadableArray;
			this.lstPriDecPoint.Items.AddRange(ta);
			this.lstPriDecPoint.SelectedIndex = this.lstPriDecPoint.FindStringExact(this.m_currentScale.PrimaryDecimalPoint);

			this.lstSecDecPoint.Items.Clear();
			ta = this.m_currentScale.SecondaryDecimalPointsList.HumanReadableArray;
			this.lstSecDecPoint.Items.AddRange(ta);
			this.lstSecDecPoint.SelectedIndex = this.lstSecDecPoint.FindStringExact(this.m_currentScale.SecondaryDecimalPoint);

			// this section reverse engineered from hints in lib_decs.inc

			this.lstPriDspDiv.Items.Clear();
			ta = this.m_currentScale.DisplayDivisions.HumanReadableArray;
			this.lstPriDspDiv.Items.AddRange(ta);
			this.lstPriDspDiv.SelectedIndex = this.lstPriDspDiv.FindStringExact(this.m_currentScale.PrimaryDisplayDivision);

			this.lstSecDspDiv.Items.Clear();
			ta = this.m_currentScale.SecondaryDisplayDivisionsList.HumanReadableArray;
			this.lstSecDspDiv.Items.AddRange(ta);
			this.lstSecDspDiv.SelectedIndex = this.lstSecDspDiv.FindStringExact(this.m_currentScale.SecondaryDisplayDivision);

			this.lstPriUnits.Items.Clear();
			ta = this.m_currentScale.Units.HumanReadableArray;
			this.lstPriUnits.Items.AddRange(ta);
			this.lstPriUnits.SelectedIndex = this.lstPriUnits.FindStringExact(this.m_currentScale.PrimaryUnits);

			this.lstSecUnits.Items.Clear();
			ta = this.m_currentScale.SecondaryUnitsList.HumanReadableArray;
			this.lstSecUnits.Items.AddRange(ta);
			this.lstSecUnits.SelectedIndex = this.lstSecUnits.FindStringExact(this.m_currentScale.SecondaryUnits);

			this.txtSecMultiplier.Text = this.m_currentScale.SecondaryMultiplier.ToString();

			this.lstRocDecimal.Items.Clear();
			ta = this.m_currentScale.RocDecimalPoints.HumanReadableArray;
			this.lstRocDecimal.Items.AddRange(ta);
			this.lstRocDecimal.SelectedIndex = this.lstRocDecimal.FindStringExact(this.m_currentScale.RocDecimalPoint);

			this.lstRocDisplayDivisions.Items.Clear();
			ta = this.m_currentScale.RocDisplayDivisions.HumanReadableArray;
			this.lstRocDisplayDivisions.Items.AddRange(ta);
			this.lstRocDisplayDivisions.SelectedIndex = this.lstRocDisplayDivisions.FindStringExact(this.m_currentScale.RocDisplayDivision);

			this.lstRocTime.Items.Clear();
			ta = this.m_currentScale.RocTimes.HumanReadableArray;
			this.lstRocTime.Items.AddRange(ta);
			this.lstRocTime.SelectedIndex = this.lstRocTime.FindStringExact(this.m_currentScale.RocTime);

			this.txtRocMultiplier.Text = this.m_currentScale.RocMultiplier.ToString();

			// The digital filter follows the same rule as the general tab: enabled only for
			// numbered scales.
			if (this.m_currentScale.ScaleNumber != 0)
			{
				this.lstDigFilter1.Enabled = true;
				this.lstDigFilter1.Items.Clear();
				ta = this.m_currentScale.DigitalFilters.HumanReadableArray;
				this.lstDigFilter1.Items.AddRange(ta);
				this.lstDigFilter1.SelectedIndex = this.lstDigFilter1.FindStringExact(this.m_currentScale.DigitalFilter);
			}
			else
			{
				this.lstDigFilter1.Enabled = false;
				this.lstDigFilter1.Items.Clear();
			}

			// Cleared at the end, so a handler fired after loading writes back normally. LoadData
			// does not recompute capacities itself; the selection handler and the wizard button do
			// that afterwards.
			this.m_isLoading = false;
		}

		/// <summary>
		/// Error callback handed to the selected scale during SendToIndicator; it returns false for
		/// every command.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		/// <summary>
		/// Recomputes both capacity labels from the current control texts, not from the stored
		/// scale, and does nothing while loading. Primary capacity is graduations × primary display
		/// division × decimal multiplier, shown with the primary decimal places. Secondary capacity
		/// is that primary value × the secondary multiplier, shown with the secondary decimal
		/// places. Example: 10000 graduations, division 2 and a 0.0 selection give 10000 × 2 × 0.1
		/// = 2000, formatted with N1.
		/// </summary>
		private void CalculateCapacities() // primary AND secondary
		{
			// this section reverse engineered from hints in lib_decs.inc and some cached helper ideas

			if (this.m_isLoading)
				return;

			// primary section
			double decimalMultiplier = 1;
			// Both values are filled by ParseDecimalPointInfo for the primary section and
			// overwritten for the secondary section.
			string DisplayedPrecision = "";
			// absPriGrads keeps 0 if the primary parse fails, so the secondary capacity then shows
			// zero when the multiplier parses, rather than being cleared.
			double absPriGrads = 0.0;
			double absSecGrads = 0.0;
			this.ParseDecimalPointInfo(this.lstPriDecPoint.Text, ref DisplayedPrecision, ref decimalMultiplier);
			try
			{
				// int.Parse throws on empty or non-numeric graduations or division text, for
				// example when a list has no selection, and the catch below clears the label.
				absPriGrads = int.Parse(this.txtGraduations.Text, CultureInfo.CurrentCulture) * int.Parse(this.lstPriDspDiv.Text, CultureInfo.CurrentCulture) * decimalMultiplier;
				// The format string is built from the precision, such as {0:N2} for two decimals,
				// so group and decimal separators follow the current culture.
				this.lblPrimaryCapacity.Text = string.Format("{0:N" + DisplayedPrecision + "}", absPriGrads);
			}
			catch
			{
				this.lblPrimaryCapacity.Text = "";
			}

			// secondary section
			this.ParseDecimalPointInfo(this.lstSecDecPoint.Text, ref DisplayedPrecision, ref decimalMultiplier);
			try
			{
				// Multiplies the primary value computed above, so a primary of 2000 with a
				// multiplier of 2.2046 gives 4409.2 before formatting.
				absSecGrads = absPriGrads * double.Parse(this.txtSecMultiplier.Text, CultureInfo.CurrentCulture);
				this.lblSecondaryCapacity.Text = string.Format("{0:N" + DisplayedPrecision + "}", absSecGrads);
			}
			catch
			{
				this.lblSecondaryCapacity.Text = "";
			}
		}

		/// <summary>
		/// Turns a decimal-point selection into the number of displayed decimals and a multiplier
		/// for graduation counts. With a dot, the digits after it set both: 0.00 gives precision 2
		/// and multiplier 10^-2 = 0.01. Without a dot, precision is 0 and trailing zeros scale up:
		/// text ending in 00 gives 100, text ending in a single 0 gives 10, anything else gives 1.
		/// </summary>
		private void ParseDecimalPointInfo(string decimalPointSelection, ref string displayedPrecision, ref double decimalMultiplier)
		{
			// this section reverse engineered from hints in lib_decs.inc

			int DecPosition = decimalPointSelection.IndexOf(".", 0);
			if (DecPosition == -1) // no decimal point
			{
				displayedPrecision = "0";
				// The 00 test must come before the 0 test, because any text ending in 00 also ends
				// in 0.
				if (decimalPointSelection.EndsWith("00"))
					decimalMultiplier = 100.0;
				else if (decimalPointSelection.EndsWith("0"))
					decimalMultiplier = 10.0;
				else
					decimalMultiplier = 1.0;
				return;
			}

			// Counts the characters after the dot; for 0.000, length 5 minus position 1 minus 1
			// gives 3.
			int decDigits = decimalPointSelection.Length - DecPosition - 1;
			displayedPrecision = decDigits.ToString();
			decimalMultiplier = System.Math.Pow(10.0, -decDigits);
		}

		#region Events

		// misc events
		private void itemsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The event also fires when the selection is cleared, which leaves Count at 0; the
			// previous scale then stays current.
			if (this.itemsList.SelectedItems.Count > 0)
			{
				this.m_currentScale = this.itemsList.SelectedItems[0].Tag as ScaleData;
				// The first tab is retitled with the list entry's text.
				this.TabPage1.Text = this.itemsList.SelectedItems[0].Text + " Properties";

				this.LoadData();
				// Graduation labels on the formatting tabs mirror the text box, which is empty for
				// the total scale.
				this.lblPrimaryGrads.Text = this.txtGraduations.Text;
				this.lblSecondaryGrads.Text = this.txtGraduations.Text;
				this.CalculateCapacities();
			}
		}

		/// <summary>
		/// Re-reads the tile settings into the title banner whenever AppSettings reports a change.
		/// </summary>
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			this.lblTitle.TileImage = this.m_Settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = this.m_Settings.TileImageIndex;
		}


		// primary tab events
		private void txtGraduations_TextChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			// The typed value is stored as soon as it converts to an int; on failure the error
			// icon is shown and Grads keeps its last good value.
			try
			{
				// Convert.ToInt32 throws on text that is empty, non-numeric or outside the int
				// range; MaxLength 7 on the box limits how long the text can get.
				this.m_currentScale.Grads = System.Convert.ToInt32(this.txtGraduations.Text);
				// An empty message removes the error icon from the box.
				this.ErrorProvider1.SetError((Control)sender, "");

				// this next line is the link that updates persistently to the UDC list graduations
				this.lblPrimaryGrads.Text = this.txtGraduations.Text;
				this.lblSecondaryGrads.Text = this.txtGraduations.Text;
				this.CalculateCapacities();
			}
			catch
			{
				this.ErrorProvider1.SetError((Control)sender, "Value out of range");
			}
		}

		private void txtGraduations_Leave(object sender, System.EventArgs e)
		{
			if (this.m_currentScale == null)
				return;

			// On leaving, the box is rewritten from the stored Grads, so text that failed to
			// convert reverts to the last accepted value and the capacities follow it.
			this.txtGraduations.Text = this.m_currentScale.Grads.ToString();
			this.lblPrimaryGrads.Text = this.txtGraduations.Text;
			this.lblSecondaryGrads.Text = this.txtGraduations.Text;
			this.CalculateCapacities();
		}

		private void lstZeroRange_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			// List handlers like this one store the selected text as is, so the scale receives the
			// same human-readable strings the lists were filled with.
			this.m_currentScale.ZeroRange = this.lstZeroRange.Text;
		}

		private void lstZeroTrackBand_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			this.m_currentScale.ZeroTrackBand = this.lstZeroTrackBand.Text;
		}

		private void lstOverload_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			this.m_currentScale.OverloadRange = this.lstOverload.Text;
		}

		private void lstMotionBand_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			this.m_currentScale.MotionBand = this.lstMotionBand.Text;
		}

		private void lstPriDecPoint_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			// Decimal point and display division feed the capacity formula, so changing them
			// triggers a recalculation.
			this.m_currentScale.PrimaryDecimalPoint = this.lstPriDecPoint.Text;
			this.CalculateCapacities();
		}

		private void lstPriDspDiv_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			this.m_currentScale.PrimaryDisplayDivision = this.lstPriDspDiv.Text;
			this.CalculateCapacities();
		}

		private void lstPriUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			// Changing the units may change the secondary multiplier.
			// ScaleFormatMultiplier.Calculate gets the current multiplier text and both units, and
			// an empty result leaves the box unchanged.
			this.m_currentScale.PrimaryUnits = this.lstPriUnits.Text;

			// this next segment follows logic in setup.cpp, and is routined in ScaleFormatMultiplier object
			string calculatedMultiplier = ScaleFormatMultiplier.Calculate(this, this.txtSecMultiplier.Text, this.m_currentScale.PrimaryUnits, this.m_currentScale.SecondaryUnits);
			// Assigning the text raises txtSecMultiplier_TextChanged, which stores the new
			// multiplier on the scale when it parses.
			if (calculatedMultiplier != "")
				this.txtSecMultiplier.Text = calculatedMultiplier;

			this.CalculateCapacities();
		}


		// secondary tab events
		private void lstSecDecPoint_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			this.m_currentScale.SecondaryDecimalPoint = this.lstSecDecPoint.Text;
			this.CalculateCapacities();
		}

		private void lstSecDspDiv_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			this.m_currentScale.SecondaryDisplayDivision = this.lstSecDspDiv.Text;
			this.CalculateCapacities();
		}

		private void lstSecUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			// Same multiplier update as for the primary units; capacities are refreshed through
			// the multiplier box's change handler when its text actually changes.
			this.m_currentScale.SecondaryUnits = this.lstSecUnits.Text;

			// this next segment follows logic in setup.cpp, and is routined in ScaleFormatMultiplier object
			string calculatedMultiplier = ScaleFormatMultiplier.Calculate(this, this.txtSecMultiplier.Text, this.m_currentScale.PrimaryUnits, this.m_currentScale.SecondaryUnits);
			if (calculatedMultiplier != "")
				this.txtSecMultiplier.Text = calculatedMultiplier;
		}

		private void txtSecMultiplier_TextChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			try
			{
				// Parsed with the current culture, so the decimal separator depends on the user's
				// settings; a failed parse leaves SecondaryMultiplier unchanged.
				this.m_currentScale.SecondaryMultiplier = double.Parse(this.txtSecMultiplier.Text, CultureInfo.CurrentCulture);
				this.ErrorProvider1.SetError((Control)sender, "");
				this.CalculateCapacities();
			}
			catch
			{
				this.ErrorProvider1.SetError((Control)sender, "Value out of range");
			}
		}

		private void txtSecMultiplier_Leave(object sender, System.EventArgs e)
		{
			// Rewrites the box from the stored multiplier, so text that could not be parsed is
			// replaced by the last accepted value.
			if (this.m_currentScale == null)
				return;

			// this should return the text displayed to assured single multiplier
			this.txtSecMultiplier.Text = this.m_currentScale.SecondaryMultiplier.ToString();
		}

		private void btnSelectSecMultiplier_Click(object sender, System.EventArgs e)
		{
			// setup.cpp ~ 10220 refer

			// this segment follows logic in setup.cpp, and is routined in ScaleFormatMultiplier object
			string calculatedMultiplier = ScaleFormatMultiplier.Show(this, this.txtSecMultiplier.Text, this.m_currentScale.PrimaryUnits, this.m_currentScale.SecondaryUnits);
			// An empty result leaves the box as is; otherwise the new text passes through the
			// TextChanged handler and the box gets focus.
			if (calculatedMultiplier != "")
			{
				this.txtSecMultiplier.Text = calculatedMultiplier;
				this.txtSecMultiplier.Focus();
			}
		}


		// digital filter tab events
		private void lstDigFilters_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			this.m_currentScale.DigitalFilter = this.lstDigFilter1.Text;
		}


		// "custom" event handlers to update paint areas
		private void PrimaryTab_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Each repaint of the primary tab refreshes its graduation label and both capacities,
			// so they are current whenever the tab is shown.
			this.lblPrimaryGrads.Text = this.txtGraduations.Text;
			this.CalculateCapacities();

			// Two one-pixel lines in dark and light system colours draw an etched rule from x 32
			// to 376, between the graduation and capacity row and the lists below it.
			e.Graphics.DrawLine(SystemPens.ControlDark, 32, 55, 376, 55);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 32, 56, 376, 56);
		}

		private void SecondaryTab_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Same refresh and rule as the primary tab, applied to the secondary tab's labels.
			this.lblSecondaryGrads.Text = this.txtGraduations.Text;
			this.CalculateCapacities();

			e.Graphics.DrawLine(SystemPens.ControlDark, 32, 55, 376, 55);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 32, 56, 376, 56);
		}

		private void btnWizard_Click(object sender, System.EventArgs e)
		{
			// The wizard edits the current scale; the using block disposes the dialog however it
			// closes.
			using (ScaleWizardForm wizardForm = new ScaleWizardForm(this.m_currentScale))
			{
				if (wizardForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					// Controls are reloaded only on OK; capacities are recomputed in every case.
					this.LoadData();
				}
			}
			this.CalculateCapacities();
		}

		private void btnFilteringHelp_Click(object sender, System.EventArgs e)
		{
			// reverse engineered from xid_value.prg
			try
			{
				// Opens the filter topic in the help file named by the scale's indicator; any
				// exception is written to the trace output and goes no further.
				System.Windows.Forms.Help.ShowHelp(this, this.m_currentScale.Indicator.HelpFilePath, HelpNavigator.Topic, "filter.htm");
			}
			catch (System.Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		// ROC tab events
		private void lstRocDecimal_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			this.m_currentScale.RocDecimalPoint = this.lstRocDecimal.Text;
		}

		private void lstRocDisplayDivisions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			this.m_currentScale.RocDisplayDivision = this.lstRocDisplayDivisions.Text;
		}

		private void lstRocTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			this.m_currentScale.RocTime = this.lstRocTime.Text;
		}

		private void txtRocMultiplier_TextChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading || this.m_currentScale == null)
				return;

			try
			{
				// Same pattern as the secondary multiplier, but the rate-of-change multiplier
				// feeds no capacity, so no recalculation follows.
				this.m_currentScale.RocMultiplier = double.Parse(this.txtRocMultiplier.Text, CultureInfo.CurrentCulture);
				this.ErrorProvider1.SetError((Control)sender, "");
			}
			catch
			{
				this.ErrorProvider1.SetError((Control)sender, "Value out of range");
			}
		}

		private void txtRocMultiplier_Leave(object sender, System.EventArgs e)
		{
			// Rewrites the box from the stored RocMultiplier, so text that failed to parse reverts
			// to the last accepted value.
			if (this.m_currentScale == null)
				return;

			// this should return the text displayed to assured single multiplier
			this.txtRocMultiplier.Text = this.m_currentScale.RocMultiplier.ToString();
		}

		#endregion Events

		#region IScaleWizard Interface

		void IScaleWizard.Show()
		{
			// Lets the host launch the wizard exactly as the button would, including the reload
			// and the recalculation.
			this.btnWizard_Click(this, new System.EventArgs());
		}

		#endregion IScaleWizard Interface

		#region IChildView Interface

		/// <summary>
		/// Switches the right-hand area between the tab pages (ControllerGraphics) and a text view
		/// of the whole collection. Layout is suspended so that removing and adding controls is
		/// laid out in one pass.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();

			if (newView == ChildViewType.ControllerGraphics)
			{
				// The text box is removed and disposed rather than hidden, so the next text view
				// is built afresh with current data.
				if (this.m_rtfTextView != null)
				{
					this.m_rtfTextView.Visible = false;
					this.tabPanel.Controls.Remove(this.m_rtfTextView);
					this.m_rtfTextView.Dispose();
					this.m_rtfTextView = null;
				}
				this.tabSections.Visible = true;
			}
			else if (this.m_rtfTextView == null)
			{
				// For any other view, the text box is created only if none exists; switching
				// between two non-graphics views keeps the existing text unchanged.
				this.tabSections.Visible = false;
				this.m_rtfTextView = new RichTextBox();
				this.m_rtfTextView.Dock = DockStyle.Fill;
				this.m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
				this.tabPanel.Controls.Add(this.m_rtfTextView);

				// The text comes from the collection, so it covers every scale, not just the
				// selected one.
				string DataFileContents = this.m_scales.GetTextViewData();
				this.m_rtfTextView.Text = DataFileContents;
				this.m_rtfTextView.BackColor = SystemColors.Window;
				this.m_rtfTextView.Visible = true;
			}

			this.ResumeLayout(true);
		}

		#endregion IChildView Interface

		#region IReloadDefaults Members

		/// <summary>
		/// Resets the selected scale through its own IReloadDefaults implementation, then refills
		/// the controls; the capacity labels update the next time a formatting tab paints.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)this.m_currentScale).ReloadDefaults();
			this.LoadData();
		}

		#endregion IReloadDefaults Members

		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			string printData = "";

			// The scale is printed only if its runtime type implements an interface named
			// IChildPrint, looked up by name ignoring case; otherwise the result is an empty
			// string.
			if(this.m_currentScale.GetType().GetInterface("IChildPrint", true) != null)
				printData = (this.m_currentScale as IChildPrint).GetPrintData(pc);

			return printData;
		}

		#endregion IChildPrint Members

		#region IChildSync Members

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// The scale does the transfer itself; this control only supplies the error callback
			// and returns the scale's result.
			DownloadErrorHandlerCallback DownloadErrorHandler = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);

			return this.m_currentScale.SendToIndicator(indicatorComm, DownloadErrorHandler);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// Controls are reloaded from the scale after the read, which reports the outcome.
			bool result = this.m_currentScale.GetFromIndicator(indicatorComm);
			this.LoadData();
			return result;
		}

		#endregion IChildSync Members

		#region IClipboard Members

		/// <summary>
		/// Clipboard commands act only when the focused child is a text box; Cut and Copy also need
		/// a non-empty selection.
		/// </summary>
		void IClipboard.Cut()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = this.ActiveControl as TextBoxBase;
				if (textBox.SelectionLength > 0)
					textBox.Cut();
			}
		}

		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = this.ActiveControl as TextBoxBase;
				if (textBox.SelectionLength > 0)
					textBox.Copy();
			}
		}

		void IClipboard.Paste()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				// Paste also requires text on the clipboard.
				if (Clipboard.ContainsText())
					((TextBoxBase)this.ActiveControl).Paste();
			}
		}

		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = this.ActiveControl as TextBoxBase;
				if (textBox.CanUndo)
					textBox.Undo();
			}
		}

		bool IClipboard.CanCut
		{
			get { return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).SelectionLength > 0)); }
		}

		bool IClipboard.CanCopy
		{
			get { return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).SelectionLength > 0)); }
		}

		/// <summary>
		/// CanPaste depends only on the clipboard holding text, while Paste also needs an active
		/// text box.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get { return Clipboard.ContainsText(); }
		}

		bool IClipboard.CanUndo
		{
			get { return (this.ActiveControl is TextBoxBase) && ((TextBoxBase)this.ActiveControl).CanUndo; }
		}

		#endregion IClipboard Members
	}
}

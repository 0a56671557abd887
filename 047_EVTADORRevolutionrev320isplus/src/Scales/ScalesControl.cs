/*
 * Edits one ScalesData object through a WinForms user control. LoadData fills the text boxes and
 * list boxes from the data's option lists and current values. Each change handler writes the new
 * text back into that same object, and all of them skip the write while m_isLoading is set. The
 * capacity labels on the Formatting tabs are recomputed from the graduations, the display division
 * and the decimal-point choice. Reload-defaults, get-from-indicator and an accepted wizard each
 * call LoadData afterwards so the controls match the data. The control also switches between the
 * tab view and a plain-text view, serves print data and clipboard actions, and follows settings
 * changes for its title tile until Dispose detaches that handler.
 */
using System;
using System.IO;
using System.Globalization;

using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Diagnostics;

using Lassalle.Flow;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev320isplus.Scales
{
	/// <summary>
	/// Each implemented interface maps onto a region below; the explicit implementations are
	/// reachable only through an interface reference.
	/// </summary>
	public class ScalesControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard
	{
		/// <summary>
		/// Holds the model that every handler writes into directly. The same reference is passed to
		/// ScaleWizardForm, so wizard edits land in this object too.
		/// </summary>
		private ScalesData m_scalesData;
		/// <summary>
		/// Null while the tab view is shown. SetView creates it on demand and disposes it again
		/// when the graphics view returns.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView;
		private AppSettings m_settings;
		/// <summary>
		/// Set only for the duration of LoadData. Filling the controls programmatically raises
		/// TextChanged and SelectedIndexChanged, and this flag stops those events from writing back
		/// into m_scalesData or recalculating capacities.
		/// </summary>
		private bool m_isLoading;
		#region " Windows Form Designer generated code "

		public ScalesControl(ScalesData scalesData)
		{

			//This call is required by the Windows Form Designer.
			InitializeComponent();
			m_settings = AppSettings.Create();
			// This subscription is paired with the removal in Dispose so the settings object keeps
			// no reference to a disposed control.
			m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);

			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			//Add any initailization after the InitializeComponent() call
			m_scalesData = scalesData;
			// Must run after m_scalesData is assigned, because LoadData reads every value from it.
			LoadData();
		}
		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// A new delegate instance removes the earlier one because delegate equality
				// compares target and method.
				m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		internal Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.ListBox lstMotionBand;
		internal System.Windows.Forms.ListBox lstTareFunction;
		internal System.Windows.Forms.ListBox lstOverload;
		internal System.Windows.Forms.ListBox lstZeroRange;
		internal System.Windows.Forms.ListBox lstZeroTrackBand;
		internal System.Windows.Forms.TextBox txtGraduations;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Label Label12;
		internal System.Windows.Forms.Label Label13;
		internal System.Windows.Forms.Label Label14;
		internal System.Windows.Forms.Label Label15;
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
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.TabPage TabPage3;
		internal System.Windows.Forms.ListBox lstDFThreshold;
		internal System.Windows.Forms.ListBox lstDFSensitivity;
		internal System.Windows.Forms.Label Label11;
		internal System.Windows.Forms.Label Label10;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.ListBox lstDigFilter1;
		internal System.Windows.Forms.Label Label7;
		private System.Windows.Forms.Label label9;
		private GradientLabel lblPrimaryGrads;
		private System.Windows.Forms.Label label20;
		private GradientLabel lblPrimaryCapacity;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label21;
		private GradientLabel lblSecondaryGrads;
		private GradientLabel lblSecondaryCapacity;
		private System.Windows.Forms.Button btnWizard;
		internal System.Windows.Forms.Label label22;
		private System.Windows.Forms.Button btnFilteringHelp;
		private System.Windows.Forms.ListBox lstDisplayRate;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ListBox lstSampleRate;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.ListBox lstDigFilter2;
		private System.Windows.Forms.ListBox lstDigFilter3;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScalesControl));
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.btnWizard = new System.Windows.Forms.Button();
			this.lstMotionBand = new System.Windows.Forms.ListBox();
			this.lstTareFunction = new System.Windows.Forms.ListBox();
			this.lstOverload = new System.Windows.Forms.ListBox();
			this.lstZeroRange = new System.Windows.Forms.ListBox();
			this.lstZeroTrackBand = new System.Windows.Forms.ListBox();
			this.txtGraduations = new System.Windows.Forms.TextBox();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label12 = new System.Windows.Forms.Label();
			this.Label13 = new System.Windows.Forms.Label();
			this.Label14 = new System.Windows.Forms.Label();
			this.Label15 = new System.Windows.Forms.Label();
			this.Label16 = new System.Windows.Forms.Label();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.tabFormatting = new System.Windows.Forms.TabControl();
			this.TabPage4 = new System.Windows.Forms.TabPage();
			this.lblPrimaryCapacity = new GradientLabel();
			this.label20 = new System.Windows.Forms.Label();
			this.lblPrimaryGrads = new GradientLabel();
			this.label9 = new System.Windows.Forms.Label();
			this.lstPriUnits = new System.Windows.Forms.ListBox();
			this.lstPriDspDiv = new System.Windows.Forms.ListBox();
			this.lstPriDecPoint = new System.Windows.Forms.ListBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.TabPage5 = new System.Windows.Forms.TabPage();
			this.lblSecondaryCapacity = new GradientLabel();
			this.lblSecondaryGrads = new GradientLabel();
			this.label21 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.btnSelectSecMultiplier = new System.Windows.Forms.Button();
			this.txtSecMultiplier = new System.Windows.Forms.TextBox();
			this.Label18 = new System.Windows.Forms.Label();
			this.lstSecUnits = new System.Windows.Forms.ListBox();
			this.Label5 = new System.Windows.Forms.Label();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.lstSampleRate = new System.Windows.Forms.ListBox();
			this.label8 = new System.Windows.Forms.Label();
			this.lstDisplayRate = new System.Windows.Forms.ListBox();
			this.label22 = new System.Windows.Forms.Label();
			this.lstDFThreshold = new System.Windows.Forms.ListBox();
			this.lstDFSensitivity = new System.Windows.Forms.ListBox();
			this.Label11 = new System.Windows.Forms.Label();
			this.Label10 = new System.Windows.Forms.Label();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.lstDigFilter3 = new System.Windows.Forms.ListBox();
			this.lstDigFilter2 = new System.Windows.Forms.ListBox();
			this.label25 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.btnFilteringHelp = new System.Windows.Forms.Button();
			this.lstDigFilter1 = new System.Windows.Forms.ListBox();
			this.Label7 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.tabFormatting.SuspendLayout();
			this.TabPage4.SuspendLayout();
			this.TabPage5.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.GroupBox1.SuspendLayout();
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
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = " Scale";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabSections);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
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
			this.tabSections.TabIndex = 11;
			this.tabSections.TabStop = false;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.Color.Transparent;
			this.TabPage1.Controls.Add(this.btnWizard);
			this.TabPage1.Controls.Add(this.lstMotionBand);
			this.TabPage1.Controls.Add(this.lstTareFunction);
			this.TabPage1.Controls.Add(this.lstOverload);
			this.TabPage1.Controls.Add(this.lstZeroRange);
			this.TabPage1.Controls.Add(this.lstZeroTrackBand);
			this.TabPage1.Controls.Add(this.txtGraduations);
			this.TabPage1.Controls.Add(this.Label4);
			this.TabPage1.Controls.Add(this.Label12);
			this.TabPage1.Controls.Add(this.Label13);
			this.TabPage1.Controls.Add(this.Label14);
			this.TabPage1.Controls.Add(this.Label15);
			this.TabPage1.Controls.Add(this.Label16);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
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
			this.btnWizard.TabIndex = 3;
			this.btnWizard.Text = "Launch Scale Wizard";
			this.btnWizard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnWizard.Click += new System.EventHandler(this.btnWizard_Click);
			// 
			// lstMotionBand
			// 
			this.lstMotionBand.IntegralHeight = false;
			this.lstMotionBand.Location = new System.Drawing.Point(264, 256);
			this.lstMotionBand.Name = "lstMotionBand";
			this.lstMotionBand.Size = new System.Drawing.Size(184, 104);
			this.lstMotionBand.TabIndex = 6;
			this.lstMotionBand.SelectedIndexChanged += new System.EventHandler(this.lstMotionBand_SelectedIndexChanged);
			// 
			// lstTareFunction
			// 
			this.lstTareFunction.IntegralHeight = false;
			this.lstTareFunction.Location = new System.Drawing.Point(264, 144);
			this.lstTareFunction.Name = "lstTareFunction";
			this.lstTareFunction.Size = new System.Drawing.Size(184, 80);
			this.lstTareFunction.TabIndex = 5;
			this.lstTareFunction.SelectedIndexChanged += new System.EventHandler(this.lstTareFunction_SelectedIndexChanged);
			// 
			// lstOverload
			// 
			this.lstOverload.IntegralHeight = false;
			this.lstOverload.Location = new System.Drawing.Point(264, 40);
			this.lstOverload.Name = "lstOverload";
			this.lstOverload.Size = new System.Drawing.Size(184, 72);
			this.lstOverload.TabIndex = 4;
			this.lstOverload.SelectedIndexChanged += new System.EventHandler(this.lstOverload_SelectedIndexChanged);
			// 
			// lstZeroRange
			// 
			this.lstZeroRange.IntegralHeight = false;
			this.lstZeroRange.Location = new System.Drawing.Point(32, 208);
			this.lstZeroRange.Name = "lstZeroRange";
			this.lstZeroRange.Size = new System.Drawing.Size(184, 72);
			this.lstZeroRange.TabIndex = 2;
			this.lstZeroRange.SelectedIndexChanged += new System.EventHandler(this.lstZeroRange_SelectedIndexChanged);
			// 
			// lstZeroTrackBand
			// 
			this.lstZeroTrackBand.IntegralHeight = false;
			this.lstZeroTrackBand.Location = new System.Drawing.Point(32, 96);
			this.lstZeroTrackBand.Name = "lstZeroTrackBand";
			this.lstZeroTrackBand.Size = new System.Drawing.Size(184, 80);
			this.lstZeroTrackBand.TabIndex = 1;
			this.lstZeroTrackBand.SelectedIndexChanged += new System.EventHandler(this.lstZeroTrackBand_SelectedIndexChanged);
			// 
			// txtGraduations
			// 
			this.txtGraduations.Location = new System.Drawing.Point(32, 40);
			this.txtGraduations.MaxLength = 7;
			this.txtGraduations.Name = "txtGraduations";
			this.txtGraduations.Size = new System.Drawing.Size(184, 21);
			this.txtGraduations.TabIndex = 0;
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
			this.Label14.Location = new System.Drawing.Point(264, 240);
			this.Label14.Name = "Label14";
			this.Label14.Size = new System.Drawing.Size(184, 16);
			this.Label14.TabIndex = 10;
			this.Label14.Text = "&Motion Band";
			// 
			// Label15
			// 
			this.Label15.BackColor = System.Drawing.Color.Transparent;
			this.Label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label15.Location = new System.Drawing.Point(264, 128);
			this.Label15.Name = "Label15";
			this.Label15.Size = new System.Drawing.Size(184, 16);
			this.Label15.TabIndex = 8;
			this.Label15.Text = "&Tare Function";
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
			this.TabPage2.BackColor = System.Drawing.Color.Transparent;
			this.TabPage2.Controls.Add(this.tabFormatting);
			this.TabPage2.Location = new System.Drawing.Point(4, 22);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new System.Drawing.Size(476, 394);
			this.TabPage2.TabIndex = 1;
			this.TabPage2.Text = "Formatting";
			this.TabPage2.UseVisualStyleBackColor = true;
			this.TabPage2.Visible = false;
			// 
			// tabFormatting
			// 
			this.tabFormatting.Controls.Add(this.TabPage4);
			this.tabFormatting.Controls.Add(this.TabPage5);
			this.tabFormatting.ItemSize = new System.Drawing.Size(48, 18);
			this.tabFormatting.Location = new System.Drawing.Point(32, 24);
			this.tabFormatting.Name = "tabFormatting";
			this.tabFormatting.SelectedIndex = 0;
			this.tabFormatting.Size = new System.Drawing.Size(416, 344);
			this.tabFormatting.TabIndex = 7;
			this.tabFormatting.TabStop = false;
			// 
			// TabPage4
			// 
			this.TabPage4.BackColor = System.Drawing.Color.Transparent;
			this.TabPage4.Controls.Add(this.lblPrimaryCapacity);
			this.TabPage4.Controls.Add(this.label20);
			this.TabPage4.Controls.Add(this.lblPrimaryGrads);
			this.TabPage4.Controls.Add(this.label9);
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
			this.TabPage4.UseVisualStyleBackColor = true;
			this.TabPage4.Paint += new System.Windows.Forms.PaintEventHandler(this.PrimaryTab_Paint);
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
			// label20
			// 
			this.label20.BackColor = System.Drawing.Color.Transparent;
			this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label20.Location = new System.Drawing.Point(224, 22);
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
			this.label9.Location = new System.Drawing.Point(32, 22);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(68, 16);
			this.label9.TabIndex = 6;
			this.label9.Text = "Graduations:";
			// 
			// lstPriUnits
			// 
			this.lstPriUnits.IntegralHeight = false;
			this.lstPriUnits.Location = new System.Drawing.Point(224, 80);
			this.lstPriUnits.Name = "lstPriUnits";
			this.lstPriUnits.Size = new System.Drawing.Size(152, 120);
			this.lstPriUnits.TabIndex = 9;
			this.lstPriUnits.SelectedIndexChanged += new System.EventHandler(this.lstPriUnits_SelectedIndexChanged);
			// 
			// lstPriDspDiv
			// 
			this.lstPriDspDiv.IntegralHeight = false;
			this.lstPriDspDiv.Location = new System.Drawing.Point(32, 232);
			this.lstPriDspDiv.Name = "lstPriDspDiv";
			this.lstPriDspDiv.Size = new System.Drawing.Size(152, 64);
			this.lstPriDspDiv.TabIndex = 8;
			this.lstPriDspDiv.SelectedIndexChanged += new System.EventHandler(this.lstPriDspDiv_SelectedIndexChanged);
			// 
			// lstPriDecPoint
			// 
			this.lstPriDecPoint.IntegralHeight = false;
			this.lstPriDecPoint.Location = new System.Drawing.Point(32, 80);
			this.lstPriDecPoint.Name = "lstPriDecPoint";
			this.lstPriDecPoint.Size = new System.Drawing.Size(152, 120);
			this.lstPriDecPoint.TabIndex = 7;
			this.lstPriDecPoint.SelectedIndexChanged += new System.EventHandler(this.lstPriDecPoint_SelectedIndexChanged);
			// 
			// Label3
			// 
			this.Label3.BackColor = System.Drawing.Color.Transparent;
			this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label3.Location = new System.Drawing.Point(224, 64);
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
			this.Label1.Location = new System.Drawing.Point(32, 64);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(152, 16);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "Decimal &Point";
			// 
			// TabPage5
			// 
			this.TabPage5.BackColor = System.Drawing.Color.Transparent;
			this.TabPage5.Controls.Add(this.lblSecondaryCapacity);
			this.TabPage5.Controls.Add(this.lblSecondaryGrads);
			this.TabPage5.Controls.Add(this.label21);
			this.TabPage5.Controls.Add(this.label19);
			this.TabPage5.Controls.Add(this.btnSelectSecMultiplier);
			this.TabPage5.Controls.Add(this.txtSecMultiplier);
			this.TabPage5.Controls.Add(this.Label18);
			this.TabPage5.Controls.Add(this.lstSecUnits);
			this.TabPage5.Controls.Add(this.Label5);
			this.TabPage5.Location = new System.Drawing.Point(4, 22);
			this.TabPage5.Name = "TabPage5";
			this.TabPage5.Size = new System.Drawing.Size(408, 318);
			this.TabPage5.TabIndex = 1;
			this.TabPage5.Text = "Secondary";
			this.TabPage5.UseVisualStyleBackColor = true;
			this.TabPage5.Visible = false;
			this.TabPage5.Paint += new System.Windows.Forms.PaintEventHandler(this.SecondaryTab_Paint);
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
			// label21
			// 
			this.label21.BackColor = System.Drawing.Color.Transparent;
			this.label21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label21.Location = new System.Drawing.Point(224, 22);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(54, 16);
			this.label21.TabIndex = 10;
			this.label21.Text = "Capacity:";
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label19.Location = new System.Drawing.Point(32, 22);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(68, 16);
			this.label19.TabIndex = 9;
			this.label19.Text = "Graduations:";
			// 
			// btnSelectSecMultiplier
			// 
			this.btnSelectSecMultiplier.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSelectSecMultiplier.Location = new System.Drawing.Point(160, 232);
			this.btnSelectSecMultiplier.Name = "btnSelectSecMultiplier";
			this.btnSelectSecMultiplier.Size = new System.Drawing.Size(24, 21);
			this.btnSelectSecMultiplier.TabIndex = 16;
			this.btnSelectSecMultiplier.Text = "...";
			this.btnSelectSecMultiplier.Click += new System.EventHandler(this.btnSelectSecMultiplier_Click);
			// 
			// txtSecMultiplier
			// 
			this.txtSecMultiplier.Location = new System.Drawing.Point(32, 232);
			this.txtSecMultiplier.Name = "txtSecMultiplier";
			this.txtSecMultiplier.Size = new System.Drawing.Size(120, 21);
			this.txtSecMultiplier.TabIndex = 15;
			this.txtSecMultiplier.TextChanged += new System.EventHandler(this.txtSecMultiplier_TextChanged);
			this.txtSecMultiplier.Leave += new System.EventHandler(this.txtSecMultiplier_Leave);
			// 
			// Label18
			// 
			this.Label18.BackColor = System.Drawing.Color.Transparent;
			this.Label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label18.Location = new System.Drawing.Point(32, 216);
			this.Label18.Name = "Label18";
			this.Label18.Size = new System.Drawing.Size(152, 16);
			this.Label18.TabIndex = 6;
			this.Label18.Text = "&Multiplier";
			// 
			// lstSecUnits
			// 
			this.lstSecUnits.IntegralHeight = false;
			this.lstSecUnits.Location = new System.Drawing.Point(32, 80);
			this.lstSecUnits.Name = "lstSecUnits";
			this.lstSecUnits.Size = new System.Drawing.Size(152, 120);
			this.lstSecUnits.TabIndex = 14;
			this.lstSecUnits.SelectedIndexChanged += new System.EventHandler(this.lstSecUnits_SelectedIndexChanged);
			// 
			// Label5
			// 
			this.Label5.BackColor = System.Drawing.Color.Transparent;
			this.Label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label5.Location = new System.Drawing.Point(32, 64);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(152, 16);
			this.Label5.TabIndex = 4;
			this.Label5.Text = "&Units";
			// 
			// TabPage3
			// 
			this.TabPage3.BackColor = System.Drawing.Color.Transparent;
			this.TabPage3.Controls.Add(this.lstSampleRate);
			this.TabPage3.Controls.Add(this.label8);
			this.TabPage3.Controls.Add(this.lstDisplayRate);
			this.TabPage3.Controls.Add(this.label22);
			this.TabPage3.Controls.Add(this.lstDFThreshold);
			this.TabPage3.Controls.Add(this.lstDFSensitivity);
			this.TabPage3.Controls.Add(this.Label11);
			this.TabPage3.Controls.Add(this.Label10);
			this.TabPage3.Controls.Add(this.GroupBox1);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(476, 394);
			this.TabPage3.TabIndex = 2;
			this.TabPage3.Text = "Filtering";
			this.TabPage3.UseVisualStyleBackColor = true;
			this.TabPage3.Visible = false;
			// 
			// lstSampleRate
			// 
			this.lstSampleRate.Location = new System.Drawing.Point(32, 296);
			this.lstSampleRate.Name = "lstSampleRate";
			this.lstSampleRate.Size = new System.Drawing.Size(192, 69);
			this.lstSampleRate.TabIndex = 23;
			this.lstSampleRate.SelectedIndexChanged += new System.EventHandler(this.lstSampleRate_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(32, 280);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(192, 16);
			this.label8.TabIndex = 22;
			this.label8.Text = "Sample Rate";
			// 
			// lstDisplayRate
			// 
			this.lstDisplayRate.Location = new System.Drawing.Point(32, 192);
			this.lstDisplayRate.Name = "lstDisplayRate";
			this.lstDisplayRate.Size = new System.Drawing.Size(192, 69);
			this.lstDisplayRate.TabIndex = 19;
			this.lstDisplayRate.SelectedIndexChanged += new System.EventHandler(this.lstDisplayRate_SelectedIndexChanged);
			// 
			// label22
			// 
			this.label22.BackColor = System.Drawing.Color.Transparent;
			this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label22.Location = new System.Drawing.Point(32, 176);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(192, 16);
			this.label22.TabIndex = 5;
			this.label22.Text = "Display Rate";
			// 
			// lstDFThreshold
			// 
			this.lstDFThreshold.IntegralHeight = false;
			this.lstDFThreshold.Location = new System.Drawing.Point(256, 192);
			this.lstDFThreshold.Name = "lstDFThreshold";
			this.lstDFThreshold.Size = new System.Drawing.Size(192, 69);
			this.lstDFThreshold.TabIndex = 21;
			this.lstDFThreshold.SelectedIndexChanged += new System.EventHandler(this.lstDFThreshold_SelectedIndexChanged);
			// 
			// lstDFSensitivity
			// 
			this.lstDFSensitivity.IntegralHeight = false;
			this.lstDFSensitivity.Location = new System.Drawing.Point(256, 296);
			this.lstDFSensitivity.Name = "lstDFSensitivity";
			this.lstDFSensitivity.Size = new System.Drawing.Size(192, 69);
			this.lstDFSensitivity.TabIndex = 20;
			this.lstDFSensitivity.SelectedIndexChanged += new System.EventHandler(this.lstDFSensitivity_SelectedIndexChanged);
			// 
			// Label11
			// 
			this.Label11.BackColor = System.Drawing.Color.Transparent;
			this.Label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label11.Location = new System.Drawing.Point(256, 176);
			this.Label11.Name = "Label11";
			this.Label11.Size = new System.Drawing.Size(192, 16);
			this.Label11.TabIndex = 3;
			this.Label11.Text = "Digital Filter &Threshold";
			// 
			// Label10
			// 
			this.Label10.BackColor = System.Drawing.Color.Transparent;
			this.Label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label10.Location = new System.Drawing.Point(256, 280);
			this.Label10.Name = "Label10";
			this.Label10.Size = new System.Drawing.Size(192, 16);
			this.Label10.TabIndex = 1;
			this.Label10.Text = "Digital Filter &Sensitivity";
			// 
			// GroupBox1
			// 
			this.GroupBox1.Controls.Add(this.lstDigFilter3);
			this.GroupBox1.Controls.Add(this.lstDigFilter2);
			this.GroupBox1.Controls.Add(this.label25);
			this.GroupBox1.Controls.Add(this.label24);
			this.GroupBox1.Controls.Add(this.btnFilteringHelp);
			this.GroupBox1.Controls.Add(this.lstDigFilter1);
			this.GroupBox1.Controls.Add(this.Label7);
			this.GroupBox1.Location = new System.Drawing.Point(22, 20);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(434, 140);
			this.GroupBox1.TabIndex = 0;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Digital Filters";
			// 
			// lstDigFilter3
			// 
			this.lstDigFilter3.Location = new System.Drawing.Point(224, 40);
			this.lstDigFilter3.Name = "lstDigFilter3";
			this.lstDigFilter3.Size = new System.Drawing.Size(88, 82);
			this.lstDigFilter3.TabIndex = 22;
			this.lstDigFilter3.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// lstDigFilter2
			// 
			this.lstDigFilter2.Location = new System.Drawing.Point(120, 40);
			this.lstDigFilter2.Name = "lstDigFilter2";
			this.lstDigFilter2.Size = new System.Drawing.Size(88, 82);
			this.lstDigFilter2.TabIndex = 21;
			this.lstDigFilter2.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// label25
			// 
			this.label25.BackColor = System.Drawing.Color.Transparent;
			this.label25.Location = new System.Drawing.Point(224, 24);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(88, 16);
			this.label25.TabIndex = 20;
			this.label25.Text = "Stage Three";
			// 
			// label24
			// 
			this.label24.BackColor = System.Drawing.Color.Transparent;
			this.label24.Location = new System.Drawing.Point(120, 24);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(88, 16);
			this.label24.TabIndex = 19;
			this.label24.Text = "Stage Two";
			// 
			// btnFilteringHelp
			// 
			this.btnFilteringHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnFilteringHelp.Location = new System.Drawing.Point(328, 40);
			this.btnFilteringHelp.Name = "btnFilteringHelp";
			this.btnFilteringHelp.Size = new System.Drawing.Size(80, 24);
			this.btnFilteringHelp.TabIndex = 18;
			this.btnFilteringHelp.Text = "Filtering Help";
			this.btnFilteringHelp.Visible = false;
			this.btnFilteringHelp.Click += new System.EventHandler(this.btnFilteringHelp_Click);
			// 
			// lstDigFilter1
			// 
			this.lstDigFilter1.Location = new System.Drawing.Point(16, 40);
			this.lstDigFilter1.Name = "lstDigFilter1";
			this.lstDigFilter1.Size = new System.Drawing.Size(88, 82);
			this.lstDigFilter1.TabIndex = 17;
			this.lstDigFilter1.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// Label7
			// 
			this.Label7.BackColor = System.Drawing.Color.Transparent;
			this.Label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label7.Location = new System.Drawing.Point(16, 24);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(88, 16);
			this.Label7.TabIndex = 0;
			this.Label7.Text = "Stage &One";
			// 
			// ScalesControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Name = "ScalesControl";
			this.Size = new System.Drawing.Size(504, 476);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.TabPage2.ResumeLayout(false);
			this.tabFormatting.ResumeLayout(false);
			this.TabPage4.ResumeLayout(false);
			this.TabPage5.ResumeLayout(false);
			this.TabPage5.PerformLayout();
			this.TabPage3.ResumeLayout(false);
			this.GroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region "Local Sub Procedures"
		/// <summary>
		/// Each list follows the same three steps: clear it, add the human-readable options, then
		/// select the entry whose text exactly matches the stored value. If nothing matches,
		/// FindStringExact returns -1 and the selection stays empty.
		/// </summary>
		private void LoadData()
		{
			m_isLoading = true;
			// This raises txtGraduations_TextChanged. Under the loading flag the value is not
			// stored again, but the graduation labels are still copied from the text box.
			txtGraduations.Text = m_scalesData.Graduations.ToString();

			lstZeroTrackBand.Items.Clear();
			lstZeroTrackBand.Items.AddRange(m_scalesData.ZeroTrackBandList.HumanReadableArray);
			lstZeroTrackBand.SelectedIndex = lstZeroTrackBand.FindStringExact(m_scalesData.ZeroTrackBand);

			lstZeroRange.Items.Clear();
			lstZeroRange.Items.AddRange(m_scalesData.ZeroRangeList.HumanReadableArray);
			lstZeroRange.SelectedIndex = lstZeroRange.FindStringExact(m_scalesData.ZeroRange);

			lstMotionBand.Items.Clear();
			lstMotionBand.Items.AddRange(m_scalesData.MotionBandList.HumanReadableArray);
			lstMotionBand.SelectedIndex = lstMotionBand.FindStringExact(m_scalesData.MotionBand);

			lstOverload.Items.Clear();
			lstOverload.Items.AddRange(m_scalesData.OverloadRangeList.HumanReadableArray);
			lstOverload.SelectedIndex = lstOverload.FindStringExact(m_scalesData.OverloadRange);

			lstTareFunction.Items.Clear();
			lstTareFunction.Items.AddRange(m_scalesData.TareFunctionList.HumanReadableArray);
			lstTareFunction.SelectedIndex = lstTareFunction.FindStringExact(m_scalesData.TareFunction);

			lstPriDecPoint.Items.Clear();
			lstPriDecPoint.Items.AddRange(m_scalesData.DecimalPointList.HumanReadableArray);
			lstPriDecPoint.SelectedIndex = lstPriDecPoint.FindStringExact(m_scalesData.PrimaryDecimalPoint);

			lstPriDspDiv.Items.Clear();
			lstPriDspDiv.Items.AddRange(m_scalesData.DisplayDivisionList.HumanReadableArray);
			lstPriDspDiv.SelectedIndex = lstPriDspDiv.FindStringExact(m_scalesData.PrimaryDisplayDivision);
			lstPriUnits.Items.Clear();

			lstPriUnits.Items.AddRange(m_scalesData.PrimaryUnitsList.HumanReadableArray);
			lstPriUnits.SelectedIndex = lstPriUnits.FindStringExact(m_scalesData.PrimaryUnits);

			lstSecUnits.Items.Clear();
			lstSecUnits.Items.AddRange(m_scalesData.SecondaryUnitsList.HumanReadableArray);
			lstSecUnits.SelectedIndex = lstSecUnits.FindStringExact(m_scalesData.SecondaryUnits);

			txtSecMultiplier.Text = m_scalesData.SecondaryMultiplier.ToString();

			// All three filter stages offer the same DigitalFilterList options and differ only in
			// which stored value they select.
			lstDigFilter1.Items.Clear();
			lstDigFilter1.Items.AddRange(m_scalesData.DigitalFilterList.HumanReadableArray);
			lstDigFilter1.SelectedIndex = lstDigFilter1.FindStringExact(m_scalesData.DigitalFilter1);

			lstDigFilter2.Items.Clear();
			lstDigFilter2.Items.AddRange(m_scalesData.DigitalFilterList.HumanReadableArray);
			lstDigFilter2.SelectedIndex = lstDigFilter2.FindStringExact(m_scalesData.DigitalFilter2);

			lstDigFilter3.Items.Clear();
			lstDigFilter3.Items.AddRange(m_scalesData.DigitalFilterList.HumanReadableArray);
			lstDigFilter3.SelectedIndex = lstDigFilter3.FindStringExact(m_scalesData.DigitalFilter3);

			lstDFSensitivity.Items.Clear();
			lstDFSensitivity.Items.AddRange(m_scalesData.DigitalFilterSensitivityList.HumanReadableArray);
			lstDFSensitivity.SelectedIndex = lstDFSensitivity.FindStringExact(m_scalesData.DigitalFilterSensitivity);

			lstDFThreshold.Items.Clear();
			lstDFThreshold.Items.AddRange(m_scalesData.DigitalFilterThresholdList.HumanReadableArray);
			lstDFThreshold.SelectedIndex = lstDFThreshold.FindStringExact(m_scalesData.DigitalFilterThreshold);

			lstDisplayRate.Items.Clear();
			lstDisplayRate.Items.AddRange(m_scalesData.DisplayRateList.HumanReadableArray);
			lstDisplayRate.SelectedIndex = lstDisplayRate.FindStringExact(m_scalesData.DisplayRate);

			
			lstSampleRate.Items.Clear();
			lstSampleRate.Items.AddRange(m_scalesData.SampleRateList.HumanReadableArray);
			lstSampleRate.SelectedIndex = lstSampleRate.FindStringExact(m_scalesData.SampleRate);

			// Runs before the flag is cleared so the multiplier controls' enabled state matches
			// the loaded units.
			ToggleSecondaryUnitsEnabled();
			m_isLoading = false;
		}

		/// <summary>
		/// Passed to SendToIndicator as the download error callback. It ignores the command and
		/// returns true in every case.
		/// </summary>
		private bool DownloadScreenErrHandler(string command)
		{
			return true;
		}
		/// <summary>
		/// Calculates Capacity values for Primary and Secondary scale formats
		/// </summary>
		/// <remarks></remarks>
		private void CalculateCapacities()
		{
			// Does nothing during LoadData, so capacities refresh through later edits or through
			// the Paint handlers of the Formatting tabs.
			if (!m_isLoading)
			{
				double DecimalMultiplier = 1;
				string DecimalPrecision = "";
				double Capacity = 0;

				ParseDecimalPointInfo(lstPriDecPoint.Text, ref DecimalPrecision, ref DecimalMultiplier);
				try
				{
					// Example: graduations "10000", display division "2" and decimal point "0.00"
					// give a multiplier of 0.01 and precision "2". That yields 10000 * 2 * 0.01 =
					// 200, shown as "200.00" in the current culture. Empty or non-integer text in
					// either source throws, and the catch blanks the label.
					Capacity = int.Parse(txtGraduations.Text, CultureInfo.CurrentCulture) * int.Parse(lstPriDspDiv.Text, CultureInfo.CurrentCulture) * DecimalMultiplier;
					lblPrimaryCapacity.Text = string.Format("{0:N" + DecimalPrecision + "}", Capacity);
				}
				catch
				{
					lblPrimaryCapacity.Text = "";
				}
				// The secondary capacity is not computed; this fixed text replaces it on every
				// call outside loading.
				lblSecondaryCapacity.Text = "Optimal";
			}
		}
		/// <summary>
		/// Derives a format precision and a scale factor from the decimal-point list text. "100"
		/// gives precision "0" and multiplier 100, "10" gives 10, and "1" gives 1. "0.000" has its
		/// dot at index 1, so the places are 5 - 1 - 1 = 3 and the multiplier is 10^-3. An empty
		/// selection gives precision "0" and multiplier 1.
		/// </summary>
		private void ParseDecimalPointInfo(string decimalPointSelection, ref string displayedPrecision, ref double decimalMultiplier)
		{
			int DecimalPointLocation = decimalPointSelection.IndexOf(".", 0);
			if (DecimalPointLocation == -1)
			{
				displayedPrecision = "0";
				// The "00" test must come before the "0" test, because any text ending in "00"
				// also ends in "0".
				if (decimalPointSelection.EndsWith("00"))
				{
					decimalMultiplier = 100;
				}
				else if (decimalPointSelection.EndsWith("0"))
				{
					decimalMultiplier = 10;
				}
				else
				{
					decimalMultiplier = 1;
				}
			}
			else
			{
				int NumberOfPlaces = decimalPointSelection.Length - DecimalPointLocation - 1;
				displayedPrecision = NumberOfPlaces.ToString();
				decimalMultiplier = Math.Pow(10, -NumberOfPlaces);
			}
		}
		private void ToggleSecondaryUnitsEnabled()
		{
			// Despite the variable name, this compares only against "USER". The multiplier box and
			// its button are disabled exactly when the stored secondary units command is "USER".
			bool OffOrUser = this.m_scalesData.getSecondaryUnitsCommandText().ToUpper() == "USER";

			this.txtSecMultiplier.Enabled = !OffOrUser;
			this.btnSelectSecMultiplier.Enabled = !OffOrUser;
		}
		#endregion

		#region "IScaleWizard Implementations"
		void IScaleWizard.Show()
		{
			// Runs the same path as a click on the wizard button, including the reload when the
			// wizard returns OK.
			this.btnWizard_Click(this, new EventArgs());
		}
		#endregion

		#region "IChildView Implementations"
		/// <summary>
		/// The graphics view disposes any text view and shows the tabs. Any other view builds the
		/// rich-text box once from GetTextViewData. If the box already exists, the call changes
		/// nothing, so its text is not refreshed.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();
			if (newView == ChildViewType.ControllerGraphics)
			{
				// free the rich-text control, if it got created
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					// The control is taken out of the panel before Dispose, and the field is
					// nulled so a later text view builds a new box.
					this.Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				//no other visibility stuff needs to happen to the form-view, I guess...
				this.tabSections.Visible = true;
			}
			else if (m_rtfTextView == null)
			{
				//initialize the rich-text-box for the text view
				this.tabSections.Visible = false;
				m_rtfTextView = new RichTextBox();
				m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
				m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;
				this.Panel2.Controls.Add(m_rtfTextView);
				string TextData = this.m_scalesData.GetTextViewData();
				this.m_rtfTextView.Text = TextData;
				this.m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
				this.m_rtfTextView.Visible = true;
			}
			this.ResumeLayout(true);
		}
		#endregion

		#region "IReloadDefaults Implementations"
		/// <summary>
		/// The data is reset first so that LoadData repopulates the controls from the defaults.
		/// </summary>
		public void ReloadDefaults()
		{
			m_scalesData.ReloadDefaults();
			LoadData();
		}
		#endregion

		#region "IChildPrint Implementations"
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			string PrintData = "";
			// The interface is looked up by name with case ignored. If the data object does not
			// implement it, an empty string is returned.
			if (m_scalesData.GetType().GetInterface("IChildPrint", true) != null)
			{
				PrintData = ((IChildPrint)m_scalesData).GetPrintData(pc);
			}
			return PrintData;
		}
		#endregion

		#region "IChildSync Implementations"
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback errHandler = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
			return m_scalesData.SendToIndicator(indicatorComm, errHandler);
		}
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// The result of the read is not checked. The controls are reloaded, and true is
			// returned in every case.
			m_scalesData.GetFromIndicator(indicatorComm);
			LoadData();
			return true;
		}
		#endregion

		#region "IClipboard Implementations"
		/// <summary>
		/// Cut and copy act only when the focused control is a text box with selected text;
		/// otherwise they do nothing.
		/// </summary>
		bool IClipboard.CanCut
		{
			get { return (this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).SelectionLength > 0); }
		}
		void IClipboard.Cut()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tbase = (TextBoxBase)this.ActiveControl;
				if (tbase.SelectionLength > 0)
				{
					tbase.Cut();
				}
			}
		}
		bool IClipboard.CanCopy
		{
			get { return (this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).SelectionLength > 0); }
		}
		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tbase = (TextBoxBase)this.ActiveControl;
				if (tbase.SelectionLength > 0)
				{
					tbase.Copy();
				}
			}
		}
		bool IClipboard.CanPaste
		{
			// Looks only at the clipboard. Paste also requires a focused text box and otherwise
			// does nothing.
			get { return Clipboard.ContainsText(); }
		}
		void IClipboard.Paste()
		{
			if ((this.ActiveControl is TextBoxBase) && Clipboard.ContainsText())
			{
				((TextBoxBase)this.ActiveControl).Paste();
			}
		}
		bool IClipboard.CanUndo
		{
			get { return (this.ActiveControl is TextBoxBase) && ((TextBoxBase)this.ActiveControl).CanUndo; }
		}
		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tbase = (TextBoxBase)this.ActiveControl;
				if (tbase.CanUndo)
				{
					tbase.Undo();
				}
			}
		}
		#endregion

		private void SettingsChanged(object sender, EventArgs e)
		{
			// Re-applies the same two settings the constructor set, so the title follows later
			// changes.
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		/// <summary>
		/// Convert.ToInt32 throws on empty, non-numeric or out-of-range text. The catch then shows
		/// the error icon, the stored graduations keep their last accepted value, and the labels
		/// are not updated. MaxLength 7 caps the entry at seven characters.
		/// </summary>
		private void txtGraduations_TextChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					m_scalesData.Graduations = Convert.ToInt32(txtGraduations.Text, CultureInfo.CurrentCulture);
					this.ErrorProvider1.SetError(txtGraduations, "");
				}
				lblPrimaryGrads.Text = txtGraduations.Text;
				lblSecondaryGrads.Text = txtGraduations.Text;
				CalculateCapacities();
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtGraduations, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtGraduations, "Value out of range");
			}
		}
		// Added this function to prevent an invalid entry from T-A-B-bing out of the textbox.
		private void txtGraduations_Leave(System.Object sender, System.EventArgs e)
		{
			// Reverts the box to the last value the data accepted. That change raises TextChanged
			// again, which clears any error shown.
			txtGraduations.Text = m_scalesData.Graduations.ToString();
			lblPrimaryGrads.Text = txtGraduations.Text;
			lblSecondaryGrads.Text = txtGraduations.Text;
			CalculateCapacities();
		}
		/// <summary>
		/// Like the other list handlers below, this stores the selected text only outside loading.
		/// </summary>
		private void lstZeroRange_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_scalesData.ZeroRange = lstZeroRange.Text;
			}
		}

		private void lstZeroTrackBand_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_scalesData.ZeroTrackBand = lstZeroTrackBand.Text;
			}
		}
		private void lstOverload_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_scalesData.OverloadRange = lstOverload.Text;
			}
		}
		private void lstTareFunction_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_scalesData.TareFunction = lstTareFunction.Text;
			}
		}
		private void lstMotionBand_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_scalesData.MotionBand = lstMotionBand.Text;
			}
		}
		private void lstPriDecPoint_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_scalesData.PrimaryDecimalPoint = lstPriDecPoint.Text;
				this.CalculateCapacities();
			}
		}
		private void lstPriDspDiv_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_scalesData.PrimaryDisplayDivision = lstPriDspDiv.Text;
				this.CalculateCapacities();
			}
		}
		private void lstPriUnits_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_scalesData.PrimaryUnits = lstPriUnits.Text;
				// A changed primary unit can change the conversion to the secondary unit. An empty
				// result leaves the multiplier text as it is. Setting the text fires
				// txtSecMultiplier_TextChanged, which parses and stores the value.
				string tempMultiplier = ScaleFormatMultiplier.Calculate(this, txtSecMultiplier.Text, m_scalesData.PrimaryUnits, m_scalesData.SecondaryUnits);
				if (tempMultiplier != "")
				{
					txtSecMultiplier.Text = tempMultiplier;
				}
				this.CalculateCapacities();
			}
		}
		private void lstSecUnits_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				// This check reads the units stored before this change. The "OFF" check below
				// reads the units just stored from SelectedItem.
				if (this.m_scalesData.getSecondaryUnitsCommandText().ToUpper() != "USER")
				{
					m_scalesData.SecondaryUnits = lstSecUnits.SelectedItem.ToString();
					string tempMultiplier;
					if (this.m_scalesData.getSecondaryUnitsCommandText().ToUpper() != "OFF")
					{
						tempMultiplier = ScaleFormatMultiplier.Calculate(this, txtSecMultiplier.Text, m_scalesData.PrimaryUnits, m_scalesData.SecondaryUnits);
					}
					else
					{
						// With secondary units off, the multiplier is set to "1.0" instead of
						// calling the calculator.
						tempMultiplier = "1.0";
					}
					if (tempMultiplier != "")
					{
						txtSecMultiplier.Text = tempMultiplier;
					}
				}
				else
				{
					m_scalesData.SecondaryUnits = lstSecUnits.Text;
				}
			}
			// Runs even during loading, so the enabled state always reflects the stored units.
			this.ToggleSecondaryUnitsEnabled();
		}
		private void txtSecMultiplier_TextChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					// Parses with the current culture, the same culture ToString uses in
					// txtSecMultiplier_Leave, so the stored text round-trips. Parse failures show
					// the error icon and keep the last stored multiplier.
					m_scalesData.SecondaryMultiplier = double.Parse(txtSecMultiplier.Text, CultureInfo.CurrentCulture);
					this.ErrorProvider1.SetError(txtSecMultiplier, "");
				}
				this.CalculateCapacities();
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtSecMultiplier, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtSecMultiplier, "Value out of range"); 
			}
		}
		// Added this function to prevent an invalid entry from T-A-B-bing out of the textbox.
		private void txtSecMultiplier_Leave(System.Object sender, System.EventArgs e)
		{
			txtSecMultiplier.Text = m_scalesData.SecondaryMultiplier.ToString();
		}
		private void btnSelectSecMultiplier_Click(System.Object sender, System.EventArgs e)
		{
			// Opens the multiplier dialog. An empty return is treated as no change; otherwise
			// TextChanged stores the new value.
			string tempMultiplier = ScaleFormatMultiplier.Show(this, txtSecMultiplier.Text, m_scalesData.PrimaryUnits, m_scalesData.SecondaryUnits);
			if (tempMultiplier != "")
			{
				txtSecMultiplier.Text = tempMultiplier;
			}
		}
		/// <summary>
		/// One handler serves all three filter stages, and the sender decides which stored stage
		/// receives the text.
		/// </summary>
		private void lstDigFilters_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				if (sender == lstDigFilter1)
				{
					m_scalesData.DigitalFilter1 = lstDigFilter1.Text;
				}
				else if (sender == lstDigFilter2)
				{
					m_scalesData.DigitalFilter2 = lstDigFilter2.Text;
				}
				else if (sender == lstDigFilter3)
				{
					m_scalesData.DigitalFilter3 = lstDigFilter3.Text;
				}
			}
		}
		private void lstDFSensitivity_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_scalesData.DigitalFilterSensitivity = lstDFSensitivity.Text;
			}
		}
		private void lstDFThreshold_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_scalesData.DigitalFilterThreshold = lstDFThreshold.Text;
			}
		}

		private void PrimaryTab_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The capacity labels are refreshed every time this tab repaints, which covers changes
			// made while it was hidden.
			lblPrimaryGrads.Text = txtGraduations.Text;
			this.CalculateCapacities();
			// A dark line at y 55 and a light line at y 56 form a two-pixel separator between the
			// graduation/capacity row and the lists below.
			e.Graphics.DrawLine(SystemPens.ControlDark, 32, 55, 376, 55);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 32, 56, 376, 56);
		}
		private void SecondaryTab_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
		{
			lblSecondaryGrads.Text = txtGraduations.Text;
			this.CalculateCapacities();
			// The Secondary tab also re-evaluates whether the multiplier can be edited.
			this.ToggleSecondaryUnitsEnabled();
			e.Graphics.DrawLine(SystemPens.ControlDark, 32, 55, 376, 55);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 32, 56, 376, 56);
		}
		private void btnWizard_Click(System.Object sender, System.EventArgs e)
		{
			// The wizard edits m_scalesData directly. The using block disposes the form after the
			// dialog closes.
			using (ScaleWizardForm wizard = new ScaleWizardForm(m_scalesData))
			{

				if (wizard.ShowDialog(this) == DialogResult.OK)
				{
					// Only an OK result reloads the controls. Capacities are recalculated after
					// either result.
					LoadData();
				}
				this.CalculateCapacities();
			}
		}
		private void btnFilteringHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens a fixed topic in the indicator's help file. Any exception is written to
				// Trace instead of being shown; the button itself starts hidden.
				System.Windows.Forms.Help.ShowHelp(this, this.m_scalesData.Indicator.HelpFilePath, HelpNavigator.Topic, "filter.htm");
			}
			catch (Exception Err)
			{
				Trace.WriteLine(Err.ToString());
			}
		}

		private void lstDisplayRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Uses an early return, but follows the same loading rule as the other list handlers.
			if (this.m_isLoading) return;

			this.m_scalesData.DisplayRate = this.lstDisplayRate.Text;
		}

		private void lstSampleRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoading) return;

			this.m_scalesData.SampleRate = this.lstSampleRate.Text;
		}
		
	}
}

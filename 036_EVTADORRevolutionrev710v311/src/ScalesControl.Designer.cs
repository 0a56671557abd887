using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// The layout of the Scale screen, whose controls ScalesControl.cs declares and
	/// ScalesControl.Handlers.cs fills and handles: a Configuration tab, a Formatting tab with the primary
	/// and secondary units, and a Filtering tab.
	/// </summary>
	public partial class ScalesControl
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ErrorProvider1 = new ErrorProvider(this.components);
			this.Panel1 = new Panel();
			this.Panel2 = new Panel();
			this.lblTitle = new TileLabel();
			this.btnWizard = new Button();
			this.tabSections = new TabControl();
			this.TabPage1 = new TabPage();
			this.TabPage2 = new TabPage();
			this.TabPage3 = new TabPage();
			this.tabFormatting = new TabControl();
			this.TabPage4 = new TabPage();
			this.TabPage5 = new TabPage();
			this.GroupBox1 = new GroupBox();
			this.txtGraduations = new TextBox();
			this.lstZeroTrackBand = new ListBox();
			this.lstZeroRange = new ListBox();
			this.lstMotionBand = new ListBox();
			this.lstOverload = new ListBox();
			this.lstTareFunction = new ListBox();
			this.chkRattleTrap = new CheckBox();
			this.lstPriUnits = new ListBox();
			this.lstPriDspDiv = new ListBox();
			this.lstPriDecPoint = new ListBox();
			this.lblPrimaryGrads = new GradientLabel();
			this.lblPrimaryCapacity = new GradientLabel();
			this.lstSecUnits = new ListBox();
			this.lstSecDspDiv = new ListBox();
			this.lstSecDecPoint = new ListBox();
			this.txtSecMultiplier = new TextBox();
			this.btnSelectSecMultiplier = new Button();
			this.lblSecondaryGrads = new GradientLabel();
			this.lblSecondaryCapacity = new GradientLabel();
			this.lstDigFilter1 = new ListBox();
			this.lstDigFilter2 = new ListBox();
			this.lstDFSensitivity = new ListBox();
			this.lstDFThreshold = new ListBox();
			this.lstSampleRate = new ListBox();
			this.lstDisplayRate = new ListBox();
			this.lstAnalogFilter = new ListBox();
			this.btnFilteringHelp = new Button();
			this.Label4 = new Label();
			this.Label12 = new Label();
			this.Label13 = new Label();
			this.Label14 = new Label();
			this.Label15 = new Label();
			this.Label16 = new Label();
			this.Label1 = new Label();
			this.Label2 = new Label();
			this.Label3 = new Label();
			this.label9 = new Label();
			this.label20 = new Label();
			this.Label5 = new Label();
			this.Label6 = new Label();
			this.Label17 = new Label();
			this.Label18 = new Label();
			this.label19 = new Label();
			this.label21 = new Label();
			this.Label7 = new Label();
			this.Label8 = new Label();
			this.Label10 = new Label();
			this.Label11 = new Label();
			this.label22 = new Label();
			this.label23 = new Label();
			this.label24 = new Label();
			this.SuspendLayout();

			// Title
			this.lblTitle.Dock = DockStyle.Fill;
			this.lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
			this.lblTitle.Text = "Scale Configuration";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			this.btnWizard.Dock = DockStyle.Right;
			this.btnWizard.Name = "btnWizard";
			this.btnWizard.Text = "Wizard...";
			this.btnWizard.Width = 90;
			this.btnWizard.Click += new EventHandler(this.btnWizard_Click);
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Controls.Add(this.btnWizard);
			this.Panel1.Dock = DockStyle.Top;
			this.Panel1.Height = 40;

			// Configuration
			this.TabPage1.Text = "Configuration";
			Place(this.TabPage1, this.Label4, "Graduations:", this.txtGraduations, nameof(txtGraduations), 16, 16);
			Place(this.TabPage1, this.Label12, "Zero Track Band:", this.lstZeroTrackBand, nameof(lstZeroTrackBand), 16, 52);
			Place(this.TabPage1, this.Label13, "Zero Range:", this.lstZeroRange, nameof(lstZeroRange), 16, 140);
			Place(this.TabPage1, this.Label14, "Motion Band:", this.lstMotionBand, nameof(lstMotionBand), 16, 228);
			Place(this.TabPage1, this.Label15, "Overload:", this.lstOverload, nameof(lstOverload), 280, 52);
			Place(this.TabPage1, this.Label16, "Tare Function:", this.lstTareFunction, nameof(lstTareFunction), 280, 140);
			this.chkRattleTrap.Name = "chkRattleTrap";
			this.chkRattleTrap.Text = "RattleTrap Filtering";
			this.chkRattleTrap.Location = new Point(280, 228);
			this.chkRattleTrap.Size = new Size(220, 20);
			this.TabPage1.Controls.Add(this.chkRattleTrap);
			this.txtGraduations.TextChanged += new EventHandler(this.txtGraduations_TextChanged);
			this.txtGraduations.Leave += new EventHandler(this.txtGraduations_Leave);
			this.lstZeroTrackBand.SelectedIndexChanged += new EventHandler(this.lstZeroTrackBand_SelectedIndexChanged);
			this.lstZeroRange.SelectedIndexChanged += new EventHandler(this.lstZeroRange_SelectedIndexChanged);
			this.lstMotionBand.SelectedIndexChanged += new EventHandler(this.lstMotionBand_SelectedIndexChanged);
			this.lstOverload.SelectedIndexChanged += new EventHandler(this.lstOverload_SelectedIndexChanged);
			this.lstTareFunction.SelectedIndexChanged += new EventHandler(this.lstTareFunction_SelectedIndexChanged);
			this.chkRattleTrap.CheckedChanged += new EventHandler(this.chkRattleTrap_CheckedChanged);

			// Formatting: primary units
			this.TabPage4.Text = "Primary";
			Place(this.TabPage4, this.label9, "Graduations:", this.lblPrimaryGrads, nameof(lblPrimaryGrads), 16, 16);
			Place(this.TabPage4, this.label20, "Capacity:", this.lblPrimaryCapacity, nameof(lblPrimaryCapacity), 260, 16);
			Place(this.TabPage4, this.Label1, "Units:", this.lstPriUnits, nameof(lstPriUnits), 16, 64);
			Place(this.TabPage4, this.Label2, "Display Divisions:", this.lstPriDspDiv, nameof(lstPriDspDiv), 16, 152);
			Place(this.TabPage4, this.Label3, "Decimal Point:", this.lstPriDecPoint, nameof(lstPriDecPoint), 260, 64);
			this.TabPage4.Paint += new PaintEventHandler(this.PrimaryTab_Paint);
			this.lstPriUnits.SelectedIndexChanged += new EventHandler(this.lstPriUnits_SelectedIndexChanged);
			this.lstPriDspDiv.SelectedIndexChanged += new EventHandler(this.lstPriDspDiv_SelectedIndexChanged);
			this.lstPriDecPoint.SelectedIndexChanged += new EventHandler(this.lstPriDecPoint_SelectedIndexChanged);

			// Formatting: secondary units
			this.TabPage5.Text = "Secondary";
			Place(this.TabPage5, this.label19, "Graduations:", this.lblSecondaryGrads, nameof(lblSecondaryGrads), 16, 16);
			Place(this.TabPage5, this.label21, "Capacity:", this.lblSecondaryCapacity, nameof(lblSecondaryCapacity), 260, 16);
			Place(this.TabPage5, this.Label5, "Units:", this.lstSecUnits, nameof(lstSecUnits), 16, 64);
			Place(this.TabPage5, this.Label6, "Display Divisions:", this.lstSecDspDiv, nameof(lstSecDspDiv), 16, 152);
			Place(this.TabPage5, this.Label17, "Decimal Point:", this.lstSecDecPoint, nameof(lstSecDecPoint), 260, 64);
			Place(this.TabPage5, this.Label18, "Multiplier:", this.txtSecMultiplier, nameof(txtSecMultiplier), 260, 152);
			this.btnSelectSecMultiplier.Text = "...";
			this.btnSelectSecMultiplier.Location = new Point(470, 168);
			this.btnSelectSecMultiplier.Size = new Size(28, 21);
			this.TabPage5.Controls.Add(this.btnSelectSecMultiplier);
			this.TabPage5.Paint += new PaintEventHandler(this.SecondaryTab_Paint);
			this.lstSecUnits.SelectedIndexChanged += new EventHandler(this.lstSecUnits_SelectedIndexChanged);
			this.lstSecDspDiv.SelectedIndexChanged += new EventHandler(this.lstSecDspDiv_SelectedIndexChanged);
			this.lstSecDecPoint.SelectedIndexChanged += new EventHandler(this.lstSecDecPoint_SelectedIndexChanged);
			this.txtSecMultiplier.TextChanged += new EventHandler(this.txtSecMultiplier_TextChanged);
			this.txtSecMultiplier.Leave += new EventHandler(this.txtSecMultiplier_Leave);
			this.btnSelectSecMultiplier.Click += new EventHandler(this.btnSelectSecMultiplier_Click);

			this.tabFormatting.Controls.Add(this.TabPage4);
			this.tabFormatting.Controls.Add(this.TabPage5);
			this.tabFormatting.Dock = DockStyle.Fill;
			this.TabPage2.Text = "Formatting";
			this.TabPage2.Controls.Add(this.tabFormatting);

			// Filtering
			this.TabPage3.Text = "Filtering";
			this.GroupBox1.Text = "Digital Filtering";
			this.GroupBox1.Location = new Point(8, 8);
			this.GroupBox1.Size = new Size(250, 200);
			Place(this.GroupBox1, this.Label7, "Stage 1:", this.lstDigFilter1, nameof(lstDigFilter1), 8, 20);
			Place(this.GroupBox1, this.Label8, "Stage 2:", this.lstDigFilter2, nameof(lstDigFilter2), 8, 108);
			this.TabPage3.Controls.Add(this.GroupBox1);
			Place(this.TabPage3, this.Label10, "Sensitivity:", this.lstDFSensitivity, nameof(lstDFSensitivity), 270, 16);
			Place(this.TabPage3, this.Label11, "Threshold:", this.lstDFThreshold, nameof(lstDFThreshold), 270, 104);
			Place(this.TabPage3, this.label22, "Sample Rate:", this.lstSampleRate, nameof(lstSampleRate), 16, 216);
			Place(this.TabPage3, this.label24, "Display Rate:", this.lstDisplayRate, nameof(lstDisplayRate), 270, 192);
			Place(this.TabPage3, this.label23, "Analog Filter:", this.lstAnalogFilter, nameof(lstAnalogFilter), 16, 304);
			this.btnFilteringHelp.Text = "Filtering Help";
			this.btnFilteringHelp.Location = new Point(270, 290);
			this.btnFilteringHelp.Size = new Size(110, 23);
			this.TabPage3.Controls.Add(this.btnFilteringHelp);
			this.lstDigFilter1.SelectedIndexChanged += new EventHandler(this.lstDigFilters_SelectedIndexChanged);
			this.lstDigFilter2.SelectedIndexChanged += new EventHandler(this.lstDigFilters_SelectedIndexChanged);
			this.lstDFSensitivity.SelectedIndexChanged += new EventHandler(this.lstDFSensitivity_SelectedIndexChanged);
			this.lstDFThreshold.SelectedIndexChanged += new EventHandler(this.lstDFThreshold_SelectedIndexChanged);
			this.lstSampleRate.SelectedIndexChanged += new EventHandler(this.lstSampleRate_SelectedIndexChanged);
			this.lstDisplayRate.SelectedIndexChanged += new EventHandler(this.lstDisplayRate_SelectedIndexChanged);
			this.lstAnalogFilter.SelectedIndexChanged += new EventHandler(this.lstAnalogFilter_SelectedIndexChanged);
			this.btnFilteringHelp.Click += new EventHandler(this.btnFilteringHelp_Click);

			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.Controls.Add(this.TabPage2);
			this.tabSections.Controls.Add(this.TabPage3);
			this.tabSections.Dock = DockStyle.Fill;
			this.Panel2.Controls.Add(this.tabSections);
			this.Panel2.Dock = DockStyle.Fill;

			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Font = new Font("Tahoma", 8.25F);
			this.Name = "ScalesControl";
			this.Size = new Size(560, 480);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// A caption with its field below it; list boxes get room for four entries.
		/// </summary>
		private static void Place(Control parent, Label label, string caption, Control field, string name, int left, int top)
		{
			field.Name = name;
			label.Text = caption;
			label.Location = new Point(left, top);
			label.Size = new Size(200, 16);
			field.Location = new Point(left, top + 18);
			field.Size = new Size(field is ListBox ? 200 : 180, field is ListBox ? 64 : 21);
			parent.Controls.Add(label);
			parent.Controls.Add(field);
		}
	}
}

/*
 * A Windows Forms user control that edits the settings of each scale in a ScaleDataCollection and
 * writes every accepted edit straight back to the selected ScaleData object. LoadList fills the
 * left-hand list, and each item's Tag holds its ScaleData. Selecting an item sets m_currentScale,
 * LoadData copies that scale into the tabbed editors, and CalculateCapacities derives the capacity
 * labels. While LoadData runs, the m_isLoading flag keeps the change handlers from writing values
 * back. The host reaches calibration, indicator sync, printing, clipboard, default reload and the
 * text view through explicit interface members, and most of them act on m_currentScale, so a scale
 * must be selected first.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using Help = System.Windows.Forms.Help;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	/// <summary>
	/// The control is itself the child view the host talks to: the interfaces on this line are
	/// implemented explicitly, so those members can only be reached through an interface reference.
	/// </summary>
	public class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, ICalibration
	{
		/// <summary>
		/// Collection passed to the constructor; it feeds the list, the text view dump, the
		/// assigned-scales choices and every calibration wizard.
		/// </summary>
		private ScaleDataCollection m_scales = null;
		/// <summary>
		/// Scale currently shown; only the list selection handler sets it, from the selected item's
		/// Tag, and it stays null until something is selected.
		/// </summary>
		private ScaleData m_currentScale = null;
		/// <summary>
		/// Exists only while a non-graphics view is active; SetView creates it, then removes and
		/// disposes it when switching back to graphics.
		/// </summary>
		private RichTextBox m_rtfTextView = null;
		/// <summary>
		/// Source of the title tile settings; its SettingsChanged event is subscribed in the
		/// constructor and must be removed in Dispose.
		/// </summary>
		private AppSettings m_Settings = null;
		/// <summary>
		/// True only while LoadData is pushing values into the controls, so their change handlers
		/// and CalculateCapacities return without writing the half-loaded values back to the scale.
		/// </summary>
		private bool m_isLoading = false;

		#region cyleDex Calibration
		/// <summary>
		/// Runs the configuration check against the indicator first, then the calibration choice
		/// dialog, then the wizard or command matching that choice, and finally reloads the
		/// editors.
		/// </summary>
		void ICalibration.Show(IIndicatorComm indicatorComm)
		{
			// With no connection, nothing is checked, shown or reloaded.
			if(indicatorComm == null) return;

			// A mismatch stops here, before any dialog opens and without reloading the editors.
			if(CheckCriticalParameters( indicatorComm) == false)
			{
				MessageBox.Show(this, "Configuration in the cyleDex2 and Revolution III do not match. Upload or Download as desired.",
					"Configuration Mismatch",MessageBoxButtons.OK);
				return;
			}

			// The using block disposes the selection form once the chosen wizard has closed.
			using(CalibrationSelectionForm calForm = new CalibrationSelectionForm())
			{
				calForm.ShowDialog();
				// Any result other than OK skips every wizard, but the reload after this block
				// still runs.
				if(calForm.DialogResult == DialogResult.OK)
				{
					if(calForm.CalibrationSelection == CalSelection.Standard)
					{
						// Calibration type is read from the load cell assignment entry indexed by
						// this scale's number; the three compares are exact and case-sensitive, so
						// any other value opens no wizard.
						if(m_currentScale.Indicator.ScaleLoadcellAssignmentChild[m_currentScale.ScaleNumber].CalibrationType == "2-Point")
						{
							// Each wizard receives the scale number, the live connection and the
							// whole collection, not just the current scale.
							using(MultiCalibrationWizard wizard = new MultiCalibrationWizard(m_currentScale.ScaleNumber,indicatorComm, m_scales))
							{
								wizard.ShowDialog(this);
							}
						}
						else if(m_currentScale.Indicator.ScaleLoadcellAssignmentChild[m_currentScale.ScaleNumber].CalibrationType == "Corner Match")
						{
							using(CornerCalibrationWizard wizard = new CornerCalibrationWizard(m_currentScale.ScaleNumber,indicatorComm, m_scales))
							{
								wizard.ShowDialog(this);
							}
						}
						else if(m_currentScale.Indicator.ScaleLoadcellAssignmentChild[m_currentScale.ScaleNumber].CalibrationType == "Section Match")
						{
							using(SectionCalibrationWizard wizard = new SectionCalibrationWizard(m_currentScale.ScaleNumber,indicatorComm, m_scales))
							{
								wizard.ShowDialog(this);
							}
						}
					}
					else if(calForm.CalibrationSelection == CalSelection.TempZero)
					{
						using(TempZeroCalibrationWizard wizard = new TempZeroCalibrationWizard(m_currentScale.ScaleNumber,indicatorComm, m_scales))
						{
							wizard.ShowDialog(this);
						}
					}
					else if(calForm.CalibrationSelection == CalSelection.Theoretical)
					{
						DoTheoreticalCalibration(indicatorComm);
					}
				}
			}

			// Reloads the editors so values a wizard or command changed appear; LoadData returns
			// at once if no scale is selected.
			LoadData();
		}
		#endregion

		#region Control Layout

		/// <summary>
		/// Designer-created controls; InitializeComponent sets their layout and connects their
		/// events to the handlers in this class.
		/// </summary>
		internal System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Label Label12;
		internal System.Windows.Forms.Label Label13;
		internal System.Windows.Forms.Label Label14;
		internal System.Windows.Forms.Label Label16;
		internal System.Windows.Forms.TabPage TabPage2;
		internal System.Windows.Forms.TabControl tabFormatting;
		internal System.Windows.Forms.TabPage TabPage4;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.TabPage TabPage5;
		internal System.Windows.Forms.Label Label18;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.Label Label6;
		internal System.Windows.Forms.Label Label17;
		internal System.Windows.Forms.TabPage TabPage3;
		internal System.Windows.Forms.Label Label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Button btnFilteringHelp;

		internal TileLabel lblTitle;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Splitter splitter1;
		/// <summary>
		/// Left-hand scale picker; single selection only, and each item's Tag is the ScaleData it
		/// stands for.
		/// </summary>
		private System.Windows.Forms.ListView itemsList;
		private System.Windows.Forms.ColumnHeader itemNameColumn;
		private System.Windows.Forms.Panel tabPanel;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TabPage tabPage6;
		internal System.Windows.Forms.Label label23;
		internal System.Windows.Forms.ListBox uxDfSensitivity;
		internal System.Windows.Forms.TextBox uxName;
		internal System.Windows.Forms.Label label24;
		internal System.Windows.Forms.TextBox uxUnitId;
		internal System.Windows.Forms.Label label25;
		internal System.Windows.Forms.Label label26;
		internal System.Windows.Forms.Label label27;
		internal System.Windows.Forms.ListBox uxRegulatoryMode;
		internal System.Windows.Forms.Label label28;
		internal System.Windows.Forms.ListBox uxOverload;
		internal System.Windows.Forms.TextBox uxGraduations;
		internal System.Windows.Forms.TextBox uxConsecutiveNumberStart;
		internal System.Windows.Forms.TextBox uxConsecutiveNumber;
		internal System.Windows.Forms.ListBox uxTareFunction;
		internal System.Windows.Forms.Label label29;
		internal System.Windows.Forms.TextBox uxMotionBand;
		internal System.Windows.Forms.ListBox uxPriUnits;
		internal System.Windows.Forms.ListBox uxPriDspDiv;
		internal System.Windows.Forms.ListBox uxPriDecPoint;
		internal System.Windows.Forms.Button uxSelectSecMultiplier;
		internal System.Windows.Forms.TextBox uxSecMultiplier;
		internal System.Windows.Forms.ListBox uxSecUnits;
		internal System.Windows.Forms.ListBox uxSecDspDiv;
		internal System.Windows.Forms.ListBox uxSecDecPoint;
		/// <summary>
		/// Read-only labels: the two Grads labels echo the graduations box, and the two Capacity
		/// labels show what CalculateCapacities computes.
		/// </summary>
		private GradientLabel uxPrimaryGrads;
		private GradientLabel uxSecondaryGrads;
		private GradientLabel uxPrimaryCapacity;
		private GradientLabel uxSecondaryCapacity;
		/// <summary>
		/// The designer creates this button disabled and hidden; LoadData toggles only Enabled, so
		/// Visible stays as the designer set it.
		/// </summary>
		private System.Windows.Forms.Button uxWizard;
		internal System.Windows.Forms.TextBox uxZeroTrackBand;
		internal System.Windows.Forms.TextBox uxZeroRange;
		internal System.Windows.Forms.ListBox uxDfThreshold;
		/// <summary>
		/// Multi-select list of scales that feed the total scale, shown only when the total scale
		/// is selected.
		/// </summary>
		internal System.Windows.Forms.ListBox uxAssignedScales;
		internal System.Windows.Forms.Label uxAssignedScalesLabel;
		private System.Windows.Forms.TabPage tabPage7;
		private System.Windows.Forms.TextBox uxSpanCoefficient;
		private System.Windows.Forms.TextBox uxCalibrationWeight;
		private System.Windows.Forms.TextBox uxZeroCoefficient;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TextBox uxTemporaryZero;
		private System.Windows.Forms.TextBox uxCalibrationMultiplier;
		private System.Windows.Forms.GroupBox uxLinearCalibrationGroup;
		/// <summary>
		/// Five pairs of linear point boxes; both counts and weights are stored on the scale as
		/// text.
		/// </summary>
		private System.Windows.Forms.TextBox uxLinearCounts5;
		private System.Windows.Forms.TextBox uxLinearCounts4;
		private System.Windows.Forms.TextBox uxLinearCounts3;
		private System.Windows.Forms.TextBox uxLinearCounts2;
		private System.Windows.Forms.TextBox uxLinearCounts1;
		private System.Windows.Forms.TextBox uxLinearWeight5;
		private System.Windows.Forms.TextBox uxLinearWeight4;
		private System.Windows.Forms.TextBox uxLinearWeight3;
		private System.Windows.Forms.TextBox uxLinearWeight2;
		private System.Windows.Forms.TextBox uxLinearWeight1;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		internal System.Windows.Forms.Label label40;
		internal System.Windows.Forms.Label label41;
		internal System.Windows.Forms.Label label42;
		private System.Windows.Forms.GroupBox uxStreaming;
		internal System.Windows.Forms.ListBox uxStreamDestination;
		internal System.Windows.Forms.Label label22;
		internal System.Windows.Forms.ListBox uxStreamFormat;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox uxDemand;
		internal System.Windows.Forms.ListBox uxNfmt;
		internal System.Windows.Forms.Label label15;
		internal System.Windows.Forms.ListBox uxPrintDestination;
		private System.Windows.Forms.Label label10;
		internal System.Windows.Forms.ListBox uxGfmt;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox uxPolling;
		private System.Windows.Forms.Label label44;
		internal System.Windows.Forms.ListBox uxPfmt;
		/// <summary>
		/// Designer container for the error provider and image list, disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors / Destructors

		/// <summary>
		/// InitializeComponent must run first because the settings step below writes to lblTitle,
		/// and m_scales must be set before LoadList reads it.
		/// </summary>
		public ScalesControl(ScaleDataCollection scaleCollection)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_Settings = AppSettings.Create();
			// Keeps the title tiles in step with later settings changes; Dispose removes this
			// handler again.
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_scales = scaleCollection;

			LoadList();

			// Marking the first item selected makes it the scale shown; with an empty list
			// m_currentScale stays null and every edit handler returns early.
			if(itemsList.Items.Count > 0)
			{
				itemsList.Items[0].Selected = true;
			}
		}

		/// <summary>
		/// Removing the SettingsChanged handler stops the settings object from keeping a reference
		/// to this disposed control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// A new delegate instance removes the earlier one because delegates compare equal
				// when their target and method match.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class disposes the child controls.
			base.Dispose( disposing );
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Designer-generated layout: five top-level tabs (General, Filtering, Formatting with
		/// Primary and Secondary sub-tabs, Communications, Calibration), each edit box wired to a
		/// TextChanged and a Leave handler, and each list wired to a SelectedIndexChanged handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScalesControl));
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.uxAssignedScales = new System.Windows.Forms.ListBox();
			this.uxAssignedScalesLabel = new System.Windows.Forms.Label();
			this.uxZeroRange = new System.Windows.Forms.TextBox();
			this.uxZeroTrackBand = new System.Windows.Forms.TextBox();
			this.uxMotionBand = new System.Windows.Forms.TextBox();
			this.uxTareFunction = new System.Windows.Forms.ListBox();
			this.label29 = new System.Windows.Forms.Label();
			this.uxRegulatoryMode = new System.Windows.Forms.ListBox();
			this.label28 = new System.Windows.Forms.Label();
			this.uxConsecutiveNumberStart = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.uxConsecutiveNumber = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.uxUnitId = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.uxName = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.uxWizard = new System.Windows.Forms.Button();
			this.uxOverload = new System.Windows.Forms.ListBox();
			this.uxGraduations = new System.Windows.Forms.TextBox();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label12 = new System.Windows.Forms.Label();
			this.Label13 = new System.Windows.Forms.Label();
			this.Label14 = new System.Windows.Forms.Label();
			this.Label16 = new System.Windows.Forms.Label();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.uxDfThreshold = new System.Windows.Forms.ListBox();
			this.label23 = new System.Windows.Forms.Label();
			this.uxDfSensitivity = new System.Windows.Forms.ListBox();
			this.Label7 = new System.Windows.Forms.Label();
			this.btnFilteringHelp = new System.Windows.Forms.Button();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.tabFormatting = new System.Windows.Forms.TabControl();
			this.TabPage4 = new System.Windows.Forms.TabPage();
			this.uxPrimaryCapacity = new EVTADOR.Revolution.Library.GradientLabel();
			this.uxPrimaryGrads = new EVTADOR.Revolution.Library.GradientLabel();
			this.label20 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.uxPriUnits = new System.Windows.Forms.ListBox();
			this.uxPriDspDiv = new System.Windows.Forms.ListBox();
			this.uxPriDecPoint = new System.Windows.Forms.ListBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.TabPage5 = new System.Windows.Forms.TabPage();
			this.uxSecondaryCapacity = new EVTADOR.Revolution.Library.GradientLabel();
			this.uxSecondaryGrads = new EVTADOR.Revolution.Library.GradientLabel();
			this.label21 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.uxSelectSecMultiplier = new System.Windows.Forms.Button();
			this.uxSecMultiplier = new System.Windows.Forms.TextBox();
			this.Label18 = new System.Windows.Forms.Label();
			this.uxSecUnits = new System.Windows.Forms.ListBox();
			this.uxSecDspDiv = new System.Windows.Forms.ListBox();
			this.uxSecDecPoint = new System.Windows.Forms.ListBox();
			this.Label5 = new System.Windows.Forms.Label();
			this.Label6 = new System.Windows.Forms.Label();
			this.Label17 = new System.Windows.Forms.Label();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.uxPolling = new System.Windows.Forms.GroupBox();
			this.uxPfmt = new System.Windows.Forms.ListBox();
			this.label44 = new System.Windows.Forms.Label();
			this.uxDemand = new System.Windows.Forms.GroupBox();
			this.uxNfmt = new System.Windows.Forms.ListBox();
			this.label15 = new System.Windows.Forms.Label();
			this.uxPrintDestination = new System.Windows.Forms.ListBox();
			this.label10 = new System.Windows.Forms.Label();
			this.uxGfmt = new System.Windows.Forms.ListBox();
			this.label8 = new System.Windows.Forms.Label();
			this.uxStreaming = new System.Windows.Forms.GroupBox();
			this.uxStreamDestination = new System.Windows.Forms.ListBox();
			this.label22 = new System.Windows.Forms.Label();
			this.uxStreamFormat = new System.Windows.Forms.ListBox();
			this.label11 = new System.Windows.Forms.Label();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.uxSpanCoefficient = new System.Windows.Forms.TextBox();
			this.uxCalibrationWeight = new System.Windows.Forms.TextBox();
			this.uxZeroCoefficient = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.uxTemporaryZero = new System.Windows.Forms.TextBox();
			this.uxCalibrationMultiplier = new System.Windows.Forms.TextBox();
			this.uxLinearCalibrationGroup = new System.Windows.Forms.GroupBox();
			this.uxLinearCounts5 = new System.Windows.Forms.TextBox();
			this.uxLinearCounts4 = new System.Windows.Forms.TextBox();
			this.uxLinearCounts3 = new System.Windows.Forms.TextBox();
			this.uxLinearCounts2 = new System.Windows.Forms.TextBox();
			this.uxLinearCounts1 = new System.Windows.Forms.TextBox();
			this.uxLinearWeight5 = new System.Windows.Forms.TextBox();
			this.uxLinearWeight4 = new System.Windows.Forms.TextBox();
			this.uxLinearWeight3 = new System.Windows.Forms.TextBox();
			this.uxLinearWeight2 = new System.Windows.Forms.TextBox();
			this.uxLinearWeight1 = new System.Windows.Forms.TextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.itemsList = new System.Windows.Forms.ListView();
			this.itemNameColumn = new System.Windows.Forms.ColumnHeader();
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
			this.tabPage6.SuspendLayout();
			this.uxPolling.SuspendLayout();
			this.uxDemand.SuspendLayout();
			this.uxStreaming.SuspendLayout();
			this.tabPage7.SuspendLayout();
			this.uxLinearCalibrationGroup.SuspendLayout();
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
			this.Panel1.Size = new System.Drawing.Size(720, 36);
			this.Panel1.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(720, 32);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "Scales";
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
			this.Panel2.Size = new System.Drawing.Size(720, 532);
			this.Panel2.TabIndex = 0;
			// 
			// tabPanel
			// 
			this.tabPanel.AutoScroll = true;
			this.tabPanel.Controls.Add(this.tabSections);
			this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPanel.Location = new System.Drawing.Point(152, 4);
			this.tabPanel.Name = "tabPanel";
			this.tabPanel.Size = new System.Drawing.Size(560, 520);
			this.tabPanel.TabIndex = 7;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.Controls.Add(this.TabPage3);
			this.tabSections.Controls.Add(this.TabPage2);
			this.tabSections.Controls.Add(this.tabPage6);
			this.tabSections.Controls.Add(this.tabPage7);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(0, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(496, 504);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage1.Controls.Add(this.uxAssignedScales);
			this.TabPage1.Controls.Add(this.uxAssignedScalesLabel);
			this.TabPage1.Controls.Add(this.uxZeroRange);
			this.TabPage1.Controls.Add(this.uxZeroTrackBand);
			this.TabPage1.Controls.Add(this.uxMotionBand);
			this.TabPage1.Controls.Add(this.uxTareFunction);
			this.TabPage1.Controls.Add(this.label29);
			this.TabPage1.Controls.Add(this.uxRegulatoryMode);
			this.TabPage1.Controls.Add(this.label28);
			this.TabPage1.Controls.Add(this.uxConsecutiveNumberStart);
			this.TabPage1.Controls.Add(this.label26);
			this.TabPage1.Controls.Add(this.uxConsecutiveNumber);
			this.TabPage1.Controls.Add(this.label27);
			this.TabPage1.Controls.Add(this.uxUnitId);
			this.TabPage1.Controls.Add(this.label25);
			this.TabPage1.Controls.Add(this.uxName);
			this.TabPage1.Controls.Add(this.label24);
			this.TabPage1.Controls.Add(this.uxWizard);
			this.TabPage1.Controls.Add(this.uxOverload);
			this.TabPage1.Controls.Add(this.uxGraduations);
			this.TabPage1.Controls.Add(this.Label4);
			this.TabPage1.Controls.Add(this.Label12);
			this.TabPage1.Controls.Add(this.Label13);
			this.TabPage1.Controls.Add(this.Label14);
			this.TabPage1.Controls.Add(this.Label16);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(488, 478);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			// 
			// uxAssignedScales
			// 
			this.uxAssignedScales.IntegralHeight = false;
			this.uxAssignedScales.Location = new System.Drawing.Point(264, 376);
			this.uxAssignedScales.Name = "uxAssignedScales";
			this.uxAssignedScales.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.uxAssignedScales.Size = new System.Drawing.Size(184, 56);
			this.uxAssignedScales.TabIndex = 23;
			this.uxAssignedScales.SelectedIndexChanged += new System.EventHandler(this.uxAssignedScales_SelectedIndexChanged);
			// 
			// uxAssignedScalesLabel
			// 
			this.uxAssignedScalesLabel.BackColor = System.Drawing.Color.Transparent;
			this.uxAssignedScalesLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.uxAssignedScalesLabel.Location = new System.Drawing.Point(264, 360);
			this.uxAssignedScalesLabel.Name = "uxAssignedScalesLabel";
			this.uxAssignedScalesLabel.Size = new System.Drawing.Size(184, 16);
			this.uxAssignedScalesLabel.TabIndex = 22;
			this.uxAssignedScalesLabel.Text = "Assigned Scales";
			// 
			// uxZeroRange
			// 
			this.uxZeroRange.Location = new System.Drawing.Point(32, 136);
			this.uxZeroRange.MaxLength = 7;
			this.uxZeroRange.Name = "uxZeroRange";
			this.uxZeroRange.Size = new System.Drawing.Size(184, 21);
			this.uxZeroRange.TabIndex = 5;
			this.uxZeroRange.TextChanged += new System.EventHandler(this.uxZeroRange_TextChanged);
			this.uxZeroRange.Leave += new System.EventHandler(this.uxZeroRange_Leave);
			// 
			// uxZeroTrackBand
			// 
			this.uxZeroTrackBand.Location = new System.Drawing.Point(32, 88);
			this.uxZeroTrackBand.MaxLength = 7;
			this.uxZeroTrackBand.Name = "uxZeroTrackBand";
			this.uxZeroTrackBand.Size = new System.Drawing.Size(184, 21);
			this.uxZeroTrackBand.TabIndex = 3;
			this.uxZeroTrackBand.TextChanged += new System.EventHandler(this.uxZeroTrackBand_TextChanged);
			this.uxZeroTrackBand.Leave += new System.EventHandler(this.uxZeroTrackBand_Leave);
			// 
			// uxMotionBand
			// 
			this.uxMotionBand.Location = new System.Drawing.Point(264, 40);
			this.uxMotionBand.MaxLength = 7;
			this.uxMotionBand.Name = "uxMotionBand";
			this.uxMotionBand.Size = new System.Drawing.Size(184, 21);
			this.uxMotionBand.TabIndex = 13;
			this.uxMotionBand.TextChanged += new System.EventHandler(this.uxMotionBand_TextChanged);
			this.uxMotionBand.Leave += new System.EventHandler(this.uxMotionBand_Leave);
			// 
			// uxTareFunction
			// 
			this.uxTareFunction.IntegralHeight = false;
			this.uxTareFunction.Location = new System.Drawing.Point(32, 184);
			this.uxTareFunction.Name = "uxTareFunction";
			this.uxTareFunction.Size = new System.Drawing.Size(184, 56);
			this.uxTareFunction.TabIndex = 7;
			this.uxTareFunction.SelectedIndexChanged += new System.EventHandler(this.uxTareFunction_SelectedIndexChanged);
			// 
			// label29
			// 
			this.label29.BackColor = System.Drawing.Color.Transparent;
			this.label29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label29.Location = new System.Drawing.Point(32, 168);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(184, 16);
			this.label29.TabIndex = 6;
			this.label29.Text = "Tare Function";
			// 
			// uxRegulatoryMode
			// 
			this.uxRegulatoryMode.IntegralHeight = false;
			this.uxRegulatoryMode.Location = new System.Drawing.Point(264, 88);
			this.uxRegulatoryMode.Name = "uxRegulatoryMode";
			this.uxRegulatoryMode.Size = new System.Drawing.Size(184, 56);
			this.uxRegulatoryMode.TabIndex = 15;
			this.uxRegulatoryMode.SelectedIndexChanged += new System.EventHandler(this.uxRegulatoryMode_SelectedIndexChanged);
			// 
			// label28
			// 
			this.label28.BackColor = System.Drawing.Color.Transparent;
			this.label28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label28.Location = new System.Drawing.Point(264, 72);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(184, 16);
			this.label28.TabIndex = 14;
			this.label28.Text = "Regulatory Mode";
			// 
			// uxConsecutiveNumberStart
			// 
			this.uxConsecutiveNumberStart.Location = new System.Drawing.Point(264, 320);
			this.uxConsecutiveNumberStart.MaxLength = 7;
			this.uxConsecutiveNumberStart.Name = "uxConsecutiveNumberStart";
			this.uxConsecutiveNumberStart.Size = new System.Drawing.Size(184, 21);
			this.uxConsecutiveNumberStart.TabIndex = 21;
			this.uxConsecutiveNumberStart.TextChanged += new System.EventHandler(this.uxConsecutiveNumberStart_TextChanged);
			this.uxConsecutiveNumberStart.Leave += new System.EventHandler(this.uxConsecutiveNumberStart_Leave);
			// 
			// label26
			// 
			this.label26.BackColor = System.Drawing.Color.Transparent;
			this.label26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label26.Location = new System.Drawing.Point(264, 304);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(184, 16);
			this.label26.TabIndex = 20;
			this.label26.Text = "Consecutive Number Start";
			// 
			// uxConsecutiveNumber
			// 
			this.uxConsecutiveNumber.Location = new System.Drawing.Point(264, 272);
			this.uxConsecutiveNumber.MaxLength = 7;
			this.uxConsecutiveNumber.Name = "uxConsecutiveNumber";
			this.uxConsecutiveNumber.Size = new System.Drawing.Size(184, 21);
			this.uxConsecutiveNumber.TabIndex = 19;
			this.uxConsecutiveNumber.TextChanged += new System.EventHandler(this.uxConsecutiveNumber_TextChanged);
			this.uxConsecutiveNumber.Leave += new System.EventHandler(this.uxConsecutiveNumber_Leave);
			// 
			// label27
			// 
			this.label27.BackColor = System.Drawing.Color.Transparent;
			this.label27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label27.Location = new System.Drawing.Point(264, 256);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(184, 16);
			this.label27.TabIndex = 18;
			this.label27.Text = "Consecutive Number";
			// 
			// uxUnitId
			// 
			this.uxUnitId.Location = new System.Drawing.Point(32, 320);
			this.uxUnitId.MaxLength = 7;
			this.uxUnitId.Name = "uxUnitId";
			this.uxUnitId.Size = new System.Drawing.Size(184, 21);
			this.uxUnitId.TabIndex = 11;
			this.uxUnitId.TextChanged += new System.EventHandler(this.uxUnitId_TextChanged);
			this.uxUnitId.Leave += new System.EventHandler(this.uxUnitId_Leave);
			// 
			// label25
			// 
			this.label25.BackColor = System.Drawing.Color.Transparent;
			this.label25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label25.Location = new System.Drawing.Point(32, 304);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(184, 16);
			this.label25.TabIndex = 10;
			this.label25.Text = "Unit ID";
			// 
			// uxName
			// 
			this.uxName.Location = new System.Drawing.Point(32, 272);
			this.uxName.MaxLength = 7;
			this.uxName.Name = "uxName";
			this.uxName.Size = new System.Drawing.Size(184, 21);
			this.uxName.TabIndex = 9;
			this.uxName.TextChanged += new System.EventHandler(this.uxName_TextChanged);
			this.uxName.Leave += new System.EventHandler(this.uxName_Leave);
			// 
			// label24
			// 
			this.label24.BackColor = System.Drawing.Color.Transparent;
			this.label24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label24.Location = new System.Drawing.Point(32, 256);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(184, 16);
			this.label24.TabIndex = 8;
			this.label24.Text = "Name";
			// 
			// uxWizard
			// 
			this.uxWizard.Enabled = false;
			this.uxWizard.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.uxWizard.Image = ((System.Drawing.Image)(resources.GetObject("uxWizard.Image")));
			this.uxWizard.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.uxWizard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.uxWizard.Location = new System.Drawing.Point(67, 365);
			this.uxWizard.Name = "uxWizard";
			this.uxWizard.Size = new System.Drawing.Size(112, 67);
			this.uxWizard.TabIndex = 23;
			this.uxWizard.Text = "Launch Scale Wizard";
			this.uxWizard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.uxWizard.Visible = false;
			this.uxWizard.Click += new System.EventHandler(this.uxWizard_Click);
			// 
			// uxOverload
			// 
			this.uxOverload.IntegralHeight = false;
			this.uxOverload.Location = new System.Drawing.Point(264, 184);
			this.uxOverload.Name = "uxOverload";
			this.uxOverload.Size = new System.Drawing.Size(184, 56);
			this.uxOverload.TabIndex = 17;
			this.uxOverload.SelectedIndexChanged += new System.EventHandler(this.uxOverload_SelectedIndexChanged);
			// 
			// uxGraduations
			// 
			this.uxGraduations.Location = new System.Drawing.Point(32, 40);
			this.uxGraduations.MaxLength = 7;
			this.uxGraduations.Name = "uxGraduations";
			this.uxGraduations.Size = new System.Drawing.Size(184, 21);
			this.uxGraduations.TabIndex = 1;
			this.uxGraduations.TextChanged += new System.EventHandler(this.uxGraduations_TextChanged);
			this.uxGraduations.Leave += new System.EventHandler(this.uxGraduations_Leave);
			// 
			// Label4
			// 
			this.Label4.BackColor = System.Drawing.Color.Transparent;
			this.Label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label4.Location = new System.Drawing.Point(264, 168);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(184, 16);
			this.Label4.TabIndex = 16;
			this.Label4.Text = "&Overload Range";
			// 
			// Label12
			// 
			this.Label12.BackColor = System.Drawing.Color.Transparent;
			this.Label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label12.Location = new System.Drawing.Point(32, 120);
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
			this.Label14.Location = new System.Drawing.Point(264, 24);
			this.Label14.Name = "Label14";
			this.Label14.Size = new System.Drawing.Size(184, 16);
			this.Label14.TabIndex = 12;
			this.Label14.Text = "&Motion Band";
			// 
			// Label16
			// 
			this.Label16.BackColor = System.Drawing.Color.Transparent;
			this.Label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label16.Location = new System.Drawing.Point(32, 72);
			this.Label16.Name = "Label16";
			this.Label16.Size = new System.Drawing.Size(184, 16);
			this.Label16.TabIndex = 2;
			this.Label16.Text = "Zero Track &Band";
			// 
			// TabPage3
			// 
			this.TabPage3.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage3.Controls.Add(this.uxDfThreshold);
			this.TabPage3.Controls.Add(this.label23);
			this.TabPage3.Controls.Add(this.uxDfSensitivity);
			this.TabPage3.Controls.Add(this.Label7);
			this.TabPage3.Controls.Add(this.btnFilteringHelp);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(488, 478);
			this.TabPage3.TabIndex = 2;
			this.TabPage3.Text = "Filtering";
			this.TabPage3.Visible = false;
			// 
			// uxDfThreshold
			// 
			this.uxDfThreshold.Location = new System.Drawing.Point(256, 40);
			this.uxDfThreshold.Name = "uxDfThreshold";
			this.uxDfThreshold.Size = new System.Drawing.Size(184, 173);
			this.uxDfThreshold.TabIndex = 3;
			this.uxDfThreshold.SelectedIndexChanged += new System.EventHandler(this.uxDfThreshold_SelectedIndexChanged);
			// 
			// label23
			// 
			this.label23.BackColor = System.Drawing.Color.Transparent;
			this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label23.Location = new System.Drawing.Point(256, 24);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(184, 16);
			this.label23.TabIndex = 2;
			this.label23.Text = "Digital Filter Threshold";
			// 
			// uxDfSensitivity
			// 
			this.uxDfSensitivity.Location = new System.Drawing.Point(32, 40);
			this.uxDfSensitivity.Name = "uxDfSensitivity";
			this.uxDfSensitivity.Size = new System.Drawing.Size(184, 69);
			this.uxDfSensitivity.TabIndex = 1;
			this.uxDfSensitivity.SelectedIndexChanged += new System.EventHandler(this.uxDfSensitivity_SelectedIndexChanged);
			// 
			// Label7
			// 
			this.Label7.BackColor = System.Drawing.Color.Transparent;
			this.Label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label7.Location = new System.Drawing.Point(32, 24);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(184, 16);
			this.Label7.TabIndex = 0;
			this.Label7.Text = "Digital Filter Sensitivity";
			// 
			// btnFilteringHelp
			// 
			this.btnFilteringHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnFilteringHelp.Location = new System.Drawing.Point(368, 344);
			this.btnFilteringHelp.Name = "btnFilteringHelp";
			this.btnFilteringHelp.Size = new System.Drawing.Size(88, 24);
			this.btnFilteringHelp.TabIndex = 4;
			this.btnFilteringHelp.Text = "Filtering Help";
			this.btnFilteringHelp.Click += new System.EventHandler(this.btnFilteringHelp_Click);
			// 
			// TabPage2
			// 
			this.TabPage2.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage2.Controls.Add(this.tabFormatting);
			this.TabPage2.Location = new System.Drawing.Point(4, 22);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new System.Drawing.Size(488, 478);
			this.TabPage2.TabIndex = 1;
			this.TabPage2.Text = "Formatting";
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
			this.tabFormatting.TabIndex = 0;
			// 
			// TabPage4
			// 
			this.TabPage4.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage4.Controls.Add(this.uxPrimaryCapacity);
			this.TabPage4.Controls.Add(this.uxPrimaryGrads);
			this.TabPage4.Controls.Add(this.label20);
			this.TabPage4.Controls.Add(this.label9);
			this.TabPage4.Controls.Add(this.uxPriUnits);
			this.TabPage4.Controls.Add(this.uxPriDspDiv);
			this.TabPage4.Controls.Add(this.uxPriDecPoint);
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
			// uxPrimaryCapacity
			// 
			this.uxPrimaryCapacity.BorderColor = System.Drawing.SystemColors.Highlight;
			this.uxPrimaryCapacity.ColorLeft = System.Drawing.SystemColors.Window;
			this.uxPrimaryCapacity.ColorRight = System.Drawing.SystemColors.Control;
			this.uxPrimaryCapacity.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.uxPrimaryCapacity.EnableColorBorder = true;
			this.uxPrimaryCapacity.EnableGradient = false;
			this.uxPrimaryCapacity.Location = new System.Drawing.Point(280, 16);
			this.uxPrimaryCapacity.Name = "uxPrimaryCapacity";
			this.uxPrimaryCapacity.Size = new System.Drawing.Size(100, 23);
			this.uxPrimaryCapacity.TabIndex = 11;
			this.uxPrimaryCapacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uxPrimaryGrads
			// 
			this.uxPrimaryGrads.BackColor = System.Drawing.SystemColors.Control;
			this.uxPrimaryGrads.BorderColor = System.Drawing.SystemColors.Highlight;
			this.uxPrimaryGrads.ColorLeft = System.Drawing.SystemColors.Window;
			this.uxPrimaryGrads.ColorRight = System.Drawing.SystemColors.Control;
			this.uxPrimaryGrads.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.uxPrimaryGrads.EnableColorBorder = true;
			this.uxPrimaryGrads.EnableGradient = false;
			this.uxPrimaryGrads.Location = new System.Drawing.Point(104, 16);
			this.uxPrimaryGrads.Name = "uxPrimaryGrads";
			this.uxPrimaryGrads.Size = new System.Drawing.Size(100, 23);
			this.uxPrimaryGrads.TabIndex = 10;
			this.uxPrimaryGrads.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label20
			// 
			this.label20.BackColor = System.Drawing.Color.Transparent;
			this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label20.Location = new System.Drawing.Point(224, 24);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(54, 16);
			this.label20.TabIndex = 2;
			this.label20.Text = "Capacity:";
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label9.Location = new System.Drawing.Point(32, 24);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(68, 16);
			this.label9.TabIndex = 0;
			this.label9.Text = "Graduations:";
			// 
			// uxPriUnits
			// 
			this.uxPriUnits.IntegralHeight = false;
			this.uxPriUnits.Location = new System.Drawing.Point(224, 72);
			this.uxPriUnits.Name = "uxPriUnits";
			this.uxPriUnits.Size = new System.Drawing.Size(152, 120);
			this.uxPriUnits.TabIndex = 9;
			this.uxPriUnits.SelectedIndexChanged += new System.EventHandler(this.uxPriUnits_SelectedIndexChanged);
			// 
			// uxPriDspDiv
			// 
			this.uxPriDspDiv.IntegralHeight = false;
			this.uxPriDspDiv.Location = new System.Drawing.Point(32, 232);
			this.uxPriDspDiv.Name = "uxPriDspDiv";
			this.uxPriDspDiv.Size = new System.Drawing.Size(152, 64);
			this.uxPriDspDiv.TabIndex = 7;
			this.uxPriDspDiv.SelectedIndexChanged += new System.EventHandler(this.uxPriDspDiv_SelectedIndexChanged);
			// 
			// uxPriDecPoint
			// 
			this.uxPriDecPoint.IntegralHeight = false;
			this.uxPriDecPoint.Location = new System.Drawing.Point(32, 72);
			this.uxPriDecPoint.Name = "uxPriDecPoint";
			this.uxPriDecPoint.Size = new System.Drawing.Size(152, 128);
			this.uxPriDecPoint.TabIndex = 5;
			this.uxPriDecPoint.SelectedIndexChanged += new System.EventHandler(this.uxPriDecPoint_SelectedIndexChanged);
			// 
			// Label3
			// 
			this.Label3.BackColor = System.Drawing.Color.Transparent;
			this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label3.Location = new System.Drawing.Point(224, 56);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(152, 16);
			this.Label3.TabIndex = 8;
			this.Label3.Text = "&Units";
			// 
			// Label2
			// 
			this.Label2.BackColor = System.Drawing.Color.Transparent;
			this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label2.Location = new System.Drawing.Point(32, 216);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(152, 16);
			this.Label2.TabIndex = 6;
			this.Label2.Text = "&Display Division";
			// 
			// Label1
			// 
			this.Label1.BackColor = System.Drawing.Color.Transparent;
			this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label1.Location = new System.Drawing.Point(32, 56);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(152, 16);
			this.Label1.TabIndex = 4;
			this.Label1.Text = "Decimal &Point";
			// 
			// TabPage5
			// 
			this.TabPage5.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage5.Controls.Add(this.uxSecondaryCapacity);
			this.TabPage5.Controls.Add(this.uxSecondaryGrads);
			this.TabPage5.Controls.Add(this.label21);
			this.TabPage5.Controls.Add(this.label19);
			this.TabPage5.Controls.Add(this.uxSelectSecMultiplier);
			this.TabPage5.Controls.Add(this.uxSecMultiplier);
			this.TabPage5.Controls.Add(this.Label18);
			this.TabPage5.Controls.Add(this.uxSecUnits);
			this.TabPage5.Controls.Add(this.uxSecDspDiv);
			this.TabPage5.Controls.Add(this.uxSecDecPoint);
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
			// uxSecondaryCapacity
			// 
			this.uxSecondaryCapacity.BorderColor = System.Drawing.SystemColors.Highlight;
			this.uxSecondaryCapacity.ColorLeft = System.Drawing.SystemColors.Window;
			this.uxSecondaryCapacity.ColorRight = System.Drawing.SystemColors.Control;
			this.uxSecondaryCapacity.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.uxSecondaryCapacity.EnableColorBorder = true;
			this.uxSecondaryCapacity.EnableGradient = false;
			this.uxSecondaryCapacity.Location = new System.Drawing.Point(280, 16);
			this.uxSecondaryCapacity.Name = "uxSecondaryCapacity";
			this.uxSecondaryCapacity.Size = new System.Drawing.Size(100, 23);
			this.uxSecondaryCapacity.TabIndex = 14;
			this.uxSecondaryCapacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uxSecondaryGrads
			// 
			this.uxSecondaryGrads.BorderColor = System.Drawing.SystemColors.Highlight;
			this.uxSecondaryGrads.ColorLeft = System.Drawing.SystemColors.Window;
			this.uxSecondaryGrads.ColorRight = System.Drawing.SystemColors.Control;
			this.uxSecondaryGrads.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.uxSecondaryGrads.EnableColorBorder = true;
			this.uxSecondaryGrads.EnableGradient = false;
			this.uxSecondaryGrads.Location = new System.Drawing.Point(104, 16);
			this.uxSecondaryGrads.Name = "uxSecondaryGrads";
			this.uxSecondaryGrads.Size = new System.Drawing.Size(100, 23);
			this.uxSecondaryGrads.TabIndex = 13;
			this.uxSecondaryGrads.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label21
			// 
			this.label21.BackColor = System.Drawing.Color.Transparent;
			this.label21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label21.Location = new System.Drawing.Point(224, 24);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(54, 16);
			this.label21.TabIndex = 2;
			this.label21.Text = "Capacity:";
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label19.Location = new System.Drawing.Point(32, 24);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(68, 16);
			this.label19.TabIndex = 0;
			this.label19.Text = "Graduations:";
			// 
			// uxSelectSecMultiplier
			// 
			this.uxSelectSecMultiplier.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.uxSelectSecMultiplier.Location = new System.Drawing.Point(352, 232);
			this.uxSelectSecMultiplier.Name = "uxSelectSecMultiplier";
			this.uxSelectSecMultiplier.Size = new System.Drawing.Size(24, 21);
			this.uxSelectSecMultiplier.TabIndex = 12;
			this.uxSelectSecMultiplier.Text = "...";
			this.uxSelectSecMultiplier.Click += new System.EventHandler(this.uxSelectSecMultiplier_Click);
			// 
			// uxSecMultiplier
			// 
			this.uxSecMultiplier.Location = new System.Drawing.Point(224, 232);
			this.uxSecMultiplier.Name = "uxSecMultiplier";
			this.uxSecMultiplier.Size = new System.Drawing.Size(120, 21);
			this.uxSecMultiplier.TabIndex = 11;
			this.uxSecMultiplier.TextChanged += new System.EventHandler(this.uxSecMultiplier_TextChanged);
			this.uxSecMultiplier.Leave += new System.EventHandler(this.uxSecMultiplier_Leave);
			// 
			// Label18
			// 
			this.Label18.BackColor = System.Drawing.Color.Transparent;
			this.Label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label18.Location = new System.Drawing.Point(224, 216);
			this.Label18.Name = "Label18";
			this.Label18.Size = new System.Drawing.Size(152, 16);
			this.Label18.TabIndex = 10;
			this.Label18.Text = "&Multiplier";
			// 
			// uxSecUnits
			// 
			this.uxSecUnits.IntegralHeight = false;
			this.uxSecUnits.Location = new System.Drawing.Point(224, 72);
			this.uxSecUnits.Name = "uxSecUnits";
			this.uxSecUnits.Size = new System.Drawing.Size(152, 120);
			this.uxSecUnits.TabIndex = 9;
			this.uxSecUnits.SelectedIndexChanged += new System.EventHandler(this.uxSecUnits_SelectedIndexChanged);
			// 
			// uxSecDspDiv
			// 
			this.uxSecDspDiv.IntegralHeight = false;
			this.uxSecDspDiv.Location = new System.Drawing.Point(32, 232);
			this.uxSecDspDiv.Name = "uxSecDspDiv";
			this.uxSecDspDiv.Size = new System.Drawing.Size(152, 64);
			this.uxSecDspDiv.TabIndex = 7;
			this.uxSecDspDiv.SelectedIndexChanged += new System.EventHandler(this.uxSecDspDiv_SelectedIndexChanged);
			// 
			// uxSecDecPoint
			// 
			this.uxSecDecPoint.IntegralHeight = false;
			this.uxSecDecPoint.Location = new System.Drawing.Point(32, 72);
			this.uxSecDecPoint.Name = "uxSecDecPoint";
			this.uxSecDecPoint.Size = new System.Drawing.Size(152, 128);
			this.uxSecDecPoint.TabIndex = 5;
			this.uxSecDecPoint.SelectedIndexChanged += new System.EventHandler(this.uxSecDecPoint_SelectedIndexChanged);
			// 
			// Label5
			// 
			this.Label5.BackColor = System.Drawing.Color.Transparent;
			this.Label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label5.Location = new System.Drawing.Point(224, 56);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(152, 16);
			this.Label5.TabIndex = 8;
			this.Label5.Text = "&Units";
			// 
			// Label6
			// 
			this.Label6.BackColor = System.Drawing.Color.Transparent;
			this.Label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label6.Location = new System.Drawing.Point(32, 216);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(152, 16);
			this.Label6.TabIndex = 6;
			this.Label6.Text = "&Display Division";
			// 
			// Label17
			// 
			this.Label17.BackColor = System.Drawing.Color.Transparent;
			this.Label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label17.Location = new System.Drawing.Point(32, 56);
			this.Label17.Name = "Label17";
			this.Label17.Size = new System.Drawing.Size(152, 16);
			this.Label17.TabIndex = 4;
			this.Label17.Text = "Decimal &Point";
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.uxPolling);
			this.tabPage6.Controls.Add(this.uxDemand);
			this.tabPage6.Controls.Add(this.uxStreaming);
			this.tabPage6.Location = new System.Drawing.Point(4, 22);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(488, 478);
			this.tabPage6.TabIndex = 3;
			this.tabPage6.Text = "Communications";
			// 
			// uxPolling
			// 
			this.uxPolling.BackColor = System.Drawing.SystemColors.Control;
			this.uxPolling.Controls.Add(this.uxPfmt);
			this.uxPolling.Controls.Add(this.label44);
			this.uxPolling.Location = new System.Drawing.Point(256, 304);
			this.uxPolling.Name = "uxPolling";
			this.uxPolling.Size = new System.Drawing.Size(216, 144);
			this.uxPolling.TabIndex = 2;
			this.uxPolling.TabStop = false;
			this.uxPolling.Text = "Polling";
			// 
			// uxPfmt
			// 
			this.uxPfmt.IntegralHeight = false;
			this.uxPfmt.Location = new System.Drawing.Point(16, 40);
			this.uxPfmt.Name = "uxPfmt";
			this.uxPfmt.Size = new System.Drawing.Size(184, 88);
			this.uxPfmt.TabIndex = 1;
			this.uxPfmt.SelectedIndexChanged += new System.EventHandler(this.uxPfmt_SelectedIndexChanged);
			// 
			// label44
			// 
			this.label44.BackColor = System.Drawing.Color.Transparent;
			this.label44.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label44.Location = new System.Drawing.Point(16, 24);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(184, 16);
			this.label44.TabIndex = 0;
			this.label44.Text = "Poll Format";
			// 
			// uxDemand
			// 
			this.uxDemand.BackColor = System.Drawing.SystemColors.Control;
			this.uxDemand.Controls.Add(this.uxNfmt);
			this.uxDemand.Controls.Add(this.label15);
			this.uxDemand.Controls.Add(this.uxPrintDestination);
			this.uxDemand.Controls.Add(this.label10);
			this.uxDemand.Controls.Add(this.uxGfmt);
			this.uxDemand.Controls.Add(this.label8);
			this.uxDemand.Location = new System.Drawing.Point(24, 24);
			this.uxDemand.Name = "uxDemand";
			this.uxDemand.Size = new System.Drawing.Size(216, 368);
			this.uxDemand.TabIndex = 0;
			this.uxDemand.TabStop = false;
			this.uxDemand.Text = "Demand";
			// 
			// uxNfmt
			// 
			this.uxNfmt.IntegralHeight = false;
			this.uxNfmt.Location = new System.Drawing.Point(16, 152);
			this.uxNfmt.Name = "uxNfmt";
			this.uxNfmt.Size = new System.Drawing.Size(184, 88);
			this.uxNfmt.TabIndex = 3;
			this.uxNfmt.SelectedIndexChanged += new System.EventHandler(this.uxNfmt_SelectedIndexChanged);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label15.Location = new System.Drawing.Point(16, 136);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(184, 16);
			this.label15.TabIndex = 2;
			this.label15.Text = "Net Print Format";
			// 
			// uxPrintDestination
			// 
			this.uxPrintDestination.IntegralHeight = false;
			this.uxPrintDestination.Location = new System.Drawing.Point(16, 264);
			this.uxPrintDestination.Name = "uxPrintDestination";
			this.uxPrintDestination.Size = new System.Drawing.Size(184, 88);
			this.uxPrintDestination.TabIndex = 5;
			this.uxPrintDestination.SelectedIndexChanged += new System.EventHandler(this.uxPrintDestination_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label10.Location = new System.Drawing.Point(16, 248);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(184, 16);
			this.label10.TabIndex = 4;
			this.label10.Text = "Print Destination";
			// 
			// uxGfmt
			// 
			this.uxGfmt.IntegralHeight = false;
			this.uxGfmt.Location = new System.Drawing.Point(16, 40);
			this.uxGfmt.Name = "uxGfmt";
			this.uxGfmt.Size = new System.Drawing.Size(184, 88);
			this.uxGfmt.TabIndex = 1;
			this.uxGfmt.SelectedIndexChanged += new System.EventHandler(this.uxGfmt_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(16, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(184, 16);
			this.label8.TabIndex = 0;
			this.label8.Text = "Gross Print Format";
			// 
			// uxStreaming
			// 
			this.uxStreaming.BackColor = System.Drawing.SystemColors.Control;
			this.uxStreaming.Controls.Add(this.uxStreamDestination);
			this.uxStreaming.Controls.Add(this.label22);
			this.uxStreaming.Controls.Add(this.uxStreamFormat);
			this.uxStreaming.Controls.Add(this.label11);
			this.uxStreaming.Location = new System.Drawing.Point(256, 24);
			this.uxStreaming.Name = "uxStreaming";
			this.uxStreaming.Size = new System.Drawing.Size(216, 256);
			this.uxStreaming.TabIndex = 1;
			this.uxStreaming.TabStop = false;
			this.uxStreaming.Text = "Streaming";
			// 
			// uxStreamDestination
			// 
			this.uxStreamDestination.IntegralHeight = false;
			this.uxStreamDestination.Location = new System.Drawing.Point(16, 152);
			this.uxStreamDestination.Name = "uxStreamDestination";
			this.uxStreamDestination.Size = new System.Drawing.Size(184, 88);
			this.uxStreamDestination.TabIndex = 3;
			this.uxStreamDestination.SelectedIndexChanged += new System.EventHandler(this.uxStreamDestination_SelectedIndexChanged);
			// 
			// label22
			// 
			this.label22.BackColor = System.Drawing.Color.Transparent;
			this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label22.Location = new System.Drawing.Point(16, 136);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(184, 16);
			this.label22.TabIndex = 2;
			this.label22.Text = "Stream Destination";
			// 
			// uxStreamFormat
			// 
			this.uxStreamFormat.IntegralHeight = false;
			this.uxStreamFormat.Location = new System.Drawing.Point(16, 40);
			this.uxStreamFormat.Name = "uxStreamFormat";
			this.uxStreamFormat.Size = new System.Drawing.Size(184, 88);
			this.uxStreamFormat.TabIndex = 1;
			this.uxStreamFormat.SelectedIndexChanged += new System.EventHandler(this.uxStreamFormat_SelectedIndexChanged);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label11.Location = new System.Drawing.Point(16, 24);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(184, 16);
			this.label11.TabIndex = 0;
			this.label11.Text = "Stream Format";
			// 
			// tabPage7
			// 
			this.tabPage7.Controls.Add(this.uxSpanCoefficient);
			this.tabPage7.Controls.Add(this.uxCalibrationWeight);
			this.tabPage7.Controls.Add(this.uxZeroCoefficient);
			this.tabPage7.Controls.Add(this.label30);
			this.tabPage7.Controls.Add(this.label31);
			this.tabPage7.Controls.Add(this.uxTemporaryZero);
			this.tabPage7.Controls.Add(this.uxCalibrationMultiplier);
			this.tabPage7.Controls.Add(this.uxLinearCalibrationGroup);
			this.tabPage7.Controls.Add(this.label40);
			this.tabPage7.Controls.Add(this.label41);
			this.tabPage7.Controls.Add(this.label42);
			this.tabPage7.Location = new System.Drawing.Point(4, 22);
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.Size = new System.Drawing.Size(488, 478);
			this.tabPage7.TabIndex = 4;
			this.tabPage7.Text = "Calibration";
			// 
			// uxSpanCoefficient
			// 
			this.uxSpanCoefficient.Location = new System.Drawing.Point(24, 120);
			this.uxSpanCoefficient.Name = "uxSpanCoefficient";
			this.uxSpanCoefficient.Size = new System.Drawing.Size(176, 21);
			this.uxSpanCoefficient.TabIndex = 5;
			this.uxSpanCoefficient.TextChanged += new System.EventHandler(this.uxSpanCoefficient_TextChanged);
			this.uxSpanCoefficient.Leave += new System.EventHandler(this.uxSpanCoefficient_Leave);
			// 
			// uxCalibrationWeight
			// 
			this.uxCalibrationWeight.Location = new System.Drawing.Point(24, 80);
			this.uxCalibrationWeight.Name = "uxCalibrationWeight";
			this.uxCalibrationWeight.Size = new System.Drawing.Size(176, 21);
			this.uxCalibrationWeight.TabIndex = 3;
			this.uxCalibrationWeight.TextChanged += new System.EventHandler(this.uxCalibrationWeight_TextChanged);
			this.uxCalibrationWeight.Leave += new System.EventHandler(this.uxCalibrationWeight_Leave);
			// 
			// uxZeroCoefficient
			// 
			this.uxZeroCoefficient.Location = new System.Drawing.Point(24, 40);
			this.uxZeroCoefficient.Name = "uxZeroCoefficient";
			this.uxZeroCoefficient.Size = new System.Drawing.Size(176, 21);
			this.uxZeroCoefficient.TabIndex = 1;
			this.uxZeroCoefficient.TextChanged += new System.EventHandler(this.uxZeroCoefficient_TextChanged);
			this.uxZeroCoefficient.Leave += new System.EventHandler(this.uxZeroCoefficient_Leave);
			// 
			// label30
			// 
			this.label30.BackColor = System.Drawing.Color.Transparent;
			this.label30.Location = new System.Drawing.Point(264, 64);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(152, 16);
			this.label30.TabIndex = 8;
			this.label30.Text = "Calibration Multiplier";
			// 
			// label31
			// 
			this.label31.BackColor = System.Drawing.Color.Transparent;
			this.label31.Location = new System.Drawing.Point(264, 24);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(100, 16);
			this.label31.TabIndex = 6;
			this.label31.Text = "Temporary Zero";
			// 
			// uxTemporaryZero
			// 
			this.uxTemporaryZero.Location = new System.Drawing.Point(264, 40);
			this.uxTemporaryZero.Name = "uxTemporaryZero";
			this.uxTemporaryZero.Size = new System.Drawing.Size(176, 21);
			this.uxTemporaryZero.TabIndex = 7;
			this.uxTemporaryZero.TextChanged += new System.EventHandler(this.uxTemporaryZero_TextChanged);
			this.uxTemporaryZero.Leave += new System.EventHandler(this.uxTemporaryZero_Leave);
			// 
			// uxCalibrationMultiplier
			// 
			this.uxCalibrationMultiplier.Location = new System.Drawing.Point(264, 80);
			this.uxCalibrationMultiplier.Name = "uxCalibrationMultiplier";
			this.uxCalibrationMultiplier.Size = new System.Drawing.Size(176, 21);
			this.uxCalibrationMultiplier.TabIndex = 9;
			this.uxCalibrationMultiplier.TextChanged += new System.EventHandler(this.uxCalibrationMultiplier_TextChanged);
			this.uxCalibrationMultiplier.Leave += new System.EventHandler(this.uxCalibrationMultiplier_Leave);
			// 
			// uxLinearCalibrationGroup
			// 
			this.uxLinearCalibrationGroup.BackColor = System.Drawing.SystemColors.Control;
			this.uxLinearCalibrationGroup.Controls.Add(this.uxLinearCounts5);
			this.uxLinearCalibrationGroup.Controls.Add(this.uxLinearCounts4);
			this.uxLinearCalibrationGroup.Controls.Add(this.uxLinearCounts3);
			this.uxLinearCalibrationGroup.Controls.Add(this.uxLinearCounts2);
			this.uxLinearCalibrationGroup.Controls.Add(this.uxLinearCounts1);
			this.uxLinearCalibrationGroup.Controls.Add(this.uxLinearWeight5);
			this.uxLinearCalibrationGroup.Controls.Add(this.uxLinearWeight4);
			this.uxLinearCalibrationGroup.Controls.Add(this.uxLinearWeight3);
			this.uxLinearCalibrationGroup.Controls.Add(this.uxLinearWeight2);
			this.uxLinearCalibrationGroup.Controls.Add(this.uxLinearWeight1);
			this.uxLinearCalibrationGroup.Controls.Add(this.label32);
			this.uxLinearCalibrationGroup.Controls.Add(this.label33);
			this.uxLinearCalibrationGroup.Controls.Add(this.label34);
			this.uxLinearCalibrationGroup.Controls.Add(this.label35);
			this.uxLinearCalibrationGroup.Controls.Add(this.label36);
			this.uxLinearCalibrationGroup.Controls.Add(this.label37);
			this.uxLinearCalibrationGroup.Controls.Add(this.label38);
			this.uxLinearCalibrationGroup.Controls.Add(this.label39);
			this.uxLinearCalibrationGroup.Location = new System.Drawing.Point(24, 160);
			this.uxLinearCalibrationGroup.Name = "uxLinearCalibrationGroup";
			this.uxLinearCalibrationGroup.Size = new System.Drawing.Size(424, 208);
			this.uxLinearCalibrationGroup.TabIndex = 10;
			this.uxLinearCalibrationGroup.TabStop = false;
			this.uxLinearCalibrationGroup.Text = "Linear Points";
			// 
			// uxLinearCounts5
			// 
			this.uxLinearCounts5.Location = new System.Drawing.Point(256, 176);
			this.uxLinearCounts5.Name = "uxLinearCounts5";
			this.uxLinearCounts5.Size = new System.Drawing.Size(80, 21);
			this.uxLinearCounts5.TabIndex = 17;
			this.uxLinearCounts5.TextChanged += new System.EventHandler(this.uxLinearCounts5_TextChanged);
			this.uxLinearCounts5.Leave += new System.EventHandler(this.uxLinearCounts5_Leave);
			// 
			// uxLinearCounts4
			// 
			this.uxLinearCounts4.Location = new System.Drawing.Point(256, 144);
			this.uxLinearCounts4.Name = "uxLinearCounts4";
			this.uxLinearCounts4.Size = new System.Drawing.Size(80, 21);
			this.uxLinearCounts4.TabIndex = 14;
			this.uxLinearCounts4.TextChanged += new System.EventHandler(this.uxLinearCounts4_TextChanged);
			this.uxLinearCounts4.Leave += new System.EventHandler(this.uxLinearCounts4_Leave);
			// 
			// uxLinearCounts3
			// 
			this.uxLinearCounts3.Location = new System.Drawing.Point(256, 112);
			this.uxLinearCounts3.Name = "uxLinearCounts3";
			this.uxLinearCounts3.Size = new System.Drawing.Size(80, 21);
			this.uxLinearCounts3.TabIndex = 11;
			this.uxLinearCounts3.TextChanged += new System.EventHandler(this.uxLinearCounts3_TextChanged);
			this.uxLinearCounts3.Leave += new System.EventHandler(this.uxLinearCounts3_Leave);
			// 
			// uxLinearCounts2
			// 
			this.uxLinearCounts2.Location = new System.Drawing.Point(256, 80);
			this.uxLinearCounts2.Name = "uxLinearCounts2";
			this.uxLinearCounts2.Size = new System.Drawing.Size(80, 21);
			this.uxLinearCounts2.TabIndex = 8;
			this.uxLinearCounts2.TextChanged += new System.EventHandler(this.uxLinearCounts2_TextChanged);
			this.uxLinearCounts2.Leave += new System.EventHandler(this.uxLinearCounts2_Leave);
			// 
			// uxLinearCounts1
			// 
			this.uxLinearCounts1.Location = new System.Drawing.Point(256, 48);
			this.uxLinearCounts1.Name = "uxLinearCounts1";
			this.uxLinearCounts1.Size = new System.Drawing.Size(80, 21);
			this.uxLinearCounts1.TabIndex = 5;
			this.uxLinearCounts1.TextChanged += new System.EventHandler(this.uxLinearCounts1_TextChanged);
			this.uxLinearCounts1.Leave += new System.EventHandler(this.uxLinearCounts1_Leave);
			// 
			// uxLinearWeight5
			// 
			this.uxLinearWeight5.Location = new System.Drawing.Point(136, 176);
			this.uxLinearWeight5.Name = "uxLinearWeight5";
			this.uxLinearWeight5.Size = new System.Drawing.Size(80, 21);
			this.uxLinearWeight5.TabIndex = 16;
			this.uxLinearWeight5.TextChanged += new System.EventHandler(this.uxLinearWeight5_TextChanged);
			this.uxLinearWeight5.Leave += new System.EventHandler(this.uxLinearWeight5_Leave);
			// 
			// uxLinearWeight4
			// 
			this.uxLinearWeight4.Location = new System.Drawing.Point(136, 144);
			this.uxLinearWeight4.Name = "uxLinearWeight4";
			this.uxLinearWeight4.Size = new System.Drawing.Size(80, 21);
			this.uxLinearWeight4.TabIndex = 13;
			this.uxLinearWeight4.TextChanged += new System.EventHandler(this.uxLinearWeight4_TextChanged);
			this.uxLinearWeight4.Leave += new System.EventHandler(this.uxLinearWeight4_Leave);
			// 
			// uxLinearWeight3
			// 
			this.uxLinearWeight3.Location = new System.Drawing.Point(136, 112);
			this.uxLinearWeight3.Name = "uxLinearWeight3";
			this.uxLinearWeight3.Size = new System.Drawing.Size(80, 21);
			this.uxLinearWeight3.TabIndex = 10;
			this.uxLinearWeight3.TextChanged += new System.EventHandler(this.uxLinearWeight3_TextChanged);
			this.uxLinearWeight3.Leave += new System.EventHandler(this.uxLinearWeight3_Leave);
			// 
			// uxLinearWeight2
			// 
			this.uxLinearWeight2.Location = new System.Drawing.Point(136, 80);
			this.uxLinearWeight2.Name = "uxLinearWeight2";
			this.uxLinearWeight2.Size = new System.Drawing.Size(80, 21);
			this.uxLinearWeight2.TabIndex = 7;
			this.uxLinearWeight2.TextChanged += new System.EventHandler(this.uxLinearWeight2_TextChanged);
			this.uxLinearWeight2.Leave += new System.EventHandler(this.uxLinearWeight2_Leave);
			// 
			// uxLinearWeight1
			// 
			this.uxLinearWeight1.Location = new System.Drawing.Point(136, 48);
			this.uxLinearWeight1.Name = "uxLinearWeight1";
			this.uxLinearWeight1.Size = new System.Drawing.Size(80, 21);
			this.uxLinearWeight1.TabIndex = 4;
			this.uxLinearWeight1.TextChanged += new System.EventHandler(this.uxLinearWeight1_TextChanged);
			this.uxLinearWeight1.Leave += new System.EventHandler(this.uxLinearWeight1_Leave);
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(64, 176);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(16, 23);
			this.label32.TabIndex = 15;
			this.label32.Text = "5";
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(64, 144);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(16, 23);
			this.label33.TabIndex = 12;
			this.label33.Text = "4";
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(64, 112);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(16, 23);
			this.label34.TabIndex = 9;
			this.label34.Text = "3";
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(64, 80);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(16, 23);
			this.label35.TabIndex = 6;
			this.label35.Text = "2";
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(64, 48);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(16, 23);
			this.label36.TabIndex = 3;
			this.label36.Text = "1";
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(256, 24);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(100, 23);
			this.label37.TabIndex = 2;
			this.label37.Text = "Counts";
			// 
			// label38
			// 
			this.label38.Location = new System.Drawing.Point(136, 24);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(40, 24);
			this.label38.TabIndex = 1;
			this.label38.Text = "Weight";
			// 
			// label39
			// 
			this.label39.Location = new System.Drawing.Point(56, 24);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(56, 23);
			this.label39.TabIndex = 0;
			this.label39.Text = "Points";
			// 
			// label40
			// 
			this.label40.BackColor = System.Drawing.Color.Transparent;
			this.label40.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label40.Location = new System.Drawing.Point(24, 64);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(184, 16);
			this.label40.TabIndex = 2;
			this.label40.Text = "Calibration Weight";
			// 
			// label41
			// 
			this.label41.BackColor = System.Drawing.Color.Transparent;
			this.label41.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label41.Location = new System.Drawing.Point(24, 104);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(184, 16);
			this.label41.TabIndex = 4;
			this.label41.Text = "Span Coefficient";
			// 
			// label42
			// 
			this.label42.BackColor = System.Drawing.Color.Transparent;
			this.label42.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label42.Location = new System.Drawing.Point(24, 24);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(184, 16);
			this.label42.TabIndex = 0;
			this.label42.Text = "Zero Coefficient";
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(144, 4);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 520);
			this.splitter1.TabIndex = 1;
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
			this.itemsList.MultiSelect = false;
			this.itemsList.Name = "itemsList";
			this.itemsList.Size = new System.Drawing.Size(140, 520);
			this.itemsList.SmallImageList = this.imageList1;
			this.itemsList.TabIndex = 0;
			this.itemsList.UseCompatibleStateImageBehavior = false;
			this.itemsList.View = System.Windows.Forms.View.Details;
			this.itemsList.SelectedIndexChanged += new System.EventHandler(this.itemsList_SelectedIndexChanged);
			// 
			// itemNameColumn
			// 
			this.itemNameColumn.Width = 116;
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
			this.Size = new System.Drawing.Size(720, 568);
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
			this.TabPage5.PerformLayout();
			this.tabPage6.ResumeLayout(false);
			this.uxPolling.ResumeLayout(false);
			this.uxDemand.ResumeLayout(false);
			this.uxStreaming.ResumeLayout(false);
			this.tabPage7.ResumeLayout(false);
			this.tabPage7.PerformLayout();
			this.uxLinearCalibrationGroup.ResumeLayout(false);
			this.uxLinearCalibrationGroup.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Rebuilds the picker from m_scales; BeginUpdate and EndUpdate stop the list from
		/// redrawing for each added item.
		/// </summary>
		private void LoadList()
		{
			itemsList.BeginUpdate();
			itemsList.Items.Clear();

			foreach(ScaleData scale in m_scales)
			{
				ListViewItem item = new ListViewItem();
				// Scales without load cells are left out, but the total scale entry is always
				// listed.
				if(scale.HasLoadcells || scale.ScaleNumber == Indicator.TotalScaleIndex)
				{
					if(scale.ScaleNumber == Indicator.TotalScaleIndex)
					{
						item.Text = "Total Scale";
					}
					else
					{
						// Labels are one-based: ScaleNumber 0 is shown as "Scale #1".
						item.Text = "Scale #"+(scale.ScaleNumber+1).ToString();
					}
					item.Tag = scale;
					// Index 0 is the single image put in imageList1 by the designer.
					item.ImageIndex = 0;
					itemsList.Items.Add(item);
				}
			}

			itemsList.EndUpdate();
		}
	
		/// <summary>
		/// Copies every setting of m_currentScale into the editors and sets which editors are
		/// enabled; it does nothing when no scale is selected.
		/// </summary>
		private void LoadData()
		{
			if(m_currentScale == null) return;

			// Set before any control changes, because each Text or SelectedIndex assignment below
			// raises a change handler that must not write back.
			m_isLoading = true;

			uxName.Enabled = true;
			uxName.Text			= m_currentScale.Name.ToString();

			uxUnitId.Enabled = true;
			uxUnitId.Text = m_currentScale.UnitId.ToString();

			uxConsecutiveNumber.Enabled = true;
			uxConsecutiveNumber.Text = m_currentScale.ConsecutiveNumber.ToString();

			uxConsecutiveNumberStart.Enabled = true;
			uxConsecutiveNumberStart.Text = m_currentScale.ConsecutiveNumberStart.ToString();

			// For the total scale, the per-scale General fields are blanked and disabled, and the
			// assigned-scales list takes their place.
			if(m_currentScale.ScaleNumber != Indicator.TotalScaleIndex)
			{
				uxGraduations.Enabled = true;
				uxGraduations.Text	= m_currentScale.Grads.ToString();

				uxZeroTrackBand.Enabled = true;
				uxZeroTrackBand.Text	= m_currentScale.ZeroTrackBand.ToString();
		
				uxZeroRange.Enabled = true;
				uxZeroRange.Text	= m_currentScale.ZeroRange.ToString();

				uxMotionBand.Enabled = true;
				uxMotionBand.Text	= m_currentScale.MotionBand.ToString();

				uxOverload.Enabled = true;
				uxOverload.Items.Clear();
				// Each list is refilled with the scale's human-readable choices and then selected
				// by exact text; FindStringExact returns -1 when the stored value is not among the
				// choices, which leaves the list unselected.
				uxOverload.Items.AddRange(m_currentScale.OverloadRanges.HumanReadableArray);
				uxOverload.SelectedIndex = uxOverload.FindStringExact(m_currentScale.OverloadRange);

				uxRegulatoryMode.Enabled = true;
				uxRegulatoryMode.Items.Clear();
				uxRegulatoryMode.Items.AddRange(m_currentScale.RegulatoryModes.HumanReadableArray);
				uxRegulatoryMode.SelectedIndex = uxRegulatoryMode.FindStringExact(m_currentScale.RegulatoryMode);

				uxTareFunction.Enabled = true;
				uxTareFunction.Items.Clear();
				uxTareFunction.Items.AddRange(m_currentScale.TareFunctions.HumanReadableArray);
				uxTareFunction.SelectedIndex = uxTareFunction.FindStringExact(m_currentScale.TareFunction);

				// A regular scale has no assigned scales, so that list and its label are hidden
				// and disabled.
				uxAssignedScalesLabel.Visible = false;
				uxAssignedScales.Enabled = false;
				uxAssignedScales.Visible = false;
				uxWizard.Enabled = true;
			}
			else
			{
				uxGraduations.Text	="";
				uxGraduations.Enabled = false;

				uxZeroTrackBand.Text	="";
				uxZeroTrackBand.Enabled = false;
		
				uxZeroRange.Text	="";
				uxZeroRange.Enabled = false;

				uxMotionBand.Text	="";
				uxMotionBand.Enabled = false;

				uxTareFunction.Items.Clear();
				uxTareFunction.Enabled = false;

				uxRegulatoryMode.Items.Clear();
				uxRegulatoryMode.Enabled = false;

				uxOverload.Items.Clear();
				uxOverload.Enabled = false;

				uxWizard.Enabled = false;
				uxAssignedScalesLabel.Visible = true;
				uxAssignedScales.Enabled = true;
				uxAssignedScales.Visible = true;
				uxAssignedScales.Items.Clear();

				// Holds one-based scale numbers as text in the same order as the items added to
				// uxAssignedScales, so an index into this list is also an index into the list box.
				ArrayList al = new ArrayList();

				foreach (ScaleData scale in m_scales) 
				{ 
					// Choices are the scales with load cells, excluding the total scale itself.
					if (scale.HasLoadcells && (scale.ScaleNumber != Indicator.TotalScaleIndex)) 
					{ 
						uxAssignedScales.Items.Add("Scale #" + (scale.ScaleNumber + 1).ToString()); 
						al.Add((scale.ScaleNumber + 1).ToString()); 
					} 
				} 

				// The stored value is either "NONE" or comma-separated one-based numbers; for
				// example "1,3", with scales 1, 2 and 3 listed, selects list items 0 and 2.
				string[] sa = m_currentScale.ScalesAssignedToTotal.Split(','); 
				// "NONE" leaves every item unselected; only the first split entry is tested for
				// it.
				if(sa[0] != "NONE") 
				{ 
					for(int alig=0; alig < (al.Count); alig++) 
					{ 
						for(int sag=0; sag < (sa.Length); sag++) 
						{ 
							// Matching is exact string equality, so a stored entry with extra
							// spaces selects nothing.
							if((string)al[alig] == sa[sag]) 
							{ 
								uxAssignedScales.SetSelected(alig,true); 
							} 
						} 
					} 
				} 
			}

			// Unit lists are filled for every scale, including the total scale.
			uxPriUnits.Enabled = true;
			uxPriUnits.Items.Clear();
			uxPriUnits.Items.AddRange(m_currentScale.PrimaryUnitsList.HumanReadableArray);
			uxPriUnits.SelectedIndex = uxPriUnits.FindStringExact(m_currentScale.PrimaryUnits);

			uxSecUnits.Enabled = true;
			uxSecUnits.Items.Clear();
			uxSecUnits.Items.AddRange(m_currentScale.SecondaryUnitsList.HumanReadableArray);
			uxSecUnits.SelectedIndex = uxSecUnits.FindStringExact(m_currentScale.SecondaryUnits);

			// Decimal point, display division and multiplier apply only to single scales; for the
			// total scale they are cleared and disabled.
			if(m_currentScale.ScaleNumber != Indicator.TotalScaleIndex)
			{
				uxPriDecPoint.Enabled = true;
				uxPriDecPoint.Items.Clear();
				uxPriDecPoint.Items.AddRange(m_currentScale.PrimaryDecimalPoints.HumanReadableArray);
				uxPriDecPoint.SelectedIndex = uxPriDecPoint.FindStringExact(m_currentScale.PrimaryDecimalPoint);

				uxSecDecPoint.Enabled = true;
				uxSecDecPoint.Items.Clear();
				uxSecDecPoint.Items.AddRange(m_currentScale.SecondaryDecimalPoints.HumanReadableArray);
				uxSecDecPoint.SelectedIndex = uxSecDecPoint.FindStringExact(m_currentScale.SecondaryDecimalPoint);
				
				uxPriDspDiv.Enabled = true;
				uxPriDspDiv.Items.Clear();
				uxPriDspDiv.Items.AddRange(m_currentScale.PrimaryDisplayDivisions.HumanReadableArray);
				uxPriDspDiv.SelectedIndex = uxPriDspDiv.FindStringExact(m_currentScale.PrimaryDisplayDivision);

				uxSecDspDiv.Enabled = true;
				uxSecDspDiv.Items.Clear();
				uxSecDspDiv.Items.AddRange(m_currentScale.SecondaryDisplayDivisions.HumanReadableArray);
				uxSecDspDiv.SelectedIndex = uxSecDspDiv.FindStringExact(m_currentScale.SecondaryDisplayDivision);

				uxSecMultiplier.Enabled = true;
				uxSecMultiplier.Text = m_currentScale.SecondaryMultiplier.ToString();
			}
			else
			{
				uxPriDecPoint.Items.Clear();
				uxPriDecPoint.Enabled = false;

				uxSecDecPoint.Items.Clear();
				uxSecDecPoint.Enabled = false;
				
				uxPriDspDiv.Items.Clear();
				uxPriDspDiv.Enabled = false;

				uxSecDspDiv.Items.Clear();
				uxSecDspDiv.Enabled = false;

				uxSecMultiplier.Text = "";
				uxSecMultiplier.Enabled = false;
			}

			// Digital filter settings apply only to single scales.
			if(m_currentScale.ScaleNumber != Indicator.TotalScaleIndex)
			{
				uxDfSensitivity.Enabled = true;
				uxDfSensitivity.Items.Clear();
				uxDfSensitivity.Items.AddRange(m_currentScale.DigitalFilterSensitivities.HumanReadableArray);
				uxDfSensitivity.SelectedIndex = uxDfSensitivity.FindStringExact(m_currentScale.DigitalFilterSense);

				uxDfThreshold.Enabled = true;
				uxDfThreshold.Items.Clear();
				uxDfThreshold.Items.AddRange(m_currentScale.DigitalFilterThresholds.HumanReadableArray);
				uxDfThreshold.SelectedIndex = uxDfThreshold.FindStringExact(m_currentScale.DigtialFilterThreshold);
			}
			else
			{
				uxDfSensitivity.Items.Clear();
				uxDfSensitivity.Enabled = false;
				uxDfThreshold.Items.Clear();
				uxDfThreshold.Enabled = false;
			}

			// Print, poll and stream settings are filled for every scale, including the total
			// scale.
			uxGfmt.Enabled = true;
			uxGfmt.Items.Clear();
			uxGfmt.Items.AddRange(m_currentScale.GrossFormats.HumanReadableArray);
			uxGfmt.SelectedIndex = uxGfmt.FindStringExact(m_currentScale.GrossFormat);

			uxNfmt.Enabled = true;
			uxNfmt.Items.Clear();
			uxNfmt.Items.AddRange(m_currentScale.NetFormats.HumanReadableArray);
			uxNfmt.SelectedIndex = uxNfmt.FindStringExact(m_currentScale.NetFormat);

			uxPfmt.Enabled = true;
			uxPfmt.Items.Clear();
			uxPfmt.Items.AddRange(m_currentScale.PollFormats.HumanReadableArray);
			uxPfmt.SelectedIndex = uxPfmt.FindStringExact(m_currentScale.PollFormat);

			uxStreamFormat.Enabled = true;
			uxStreamFormat.Items.Clear();
			uxStreamFormat.Items.AddRange(m_currentScale.StreamFormats.HumanReadableArray);
			uxStreamFormat.SelectedIndex = uxStreamFormat.FindStringExact(m_currentScale.StreamFormat);

			uxStreamDestination.Enabled = true;
			uxStreamDestination.Items.Clear();
			uxStreamDestination.Items.AddRange(m_currentScale.StreamDestinations.HumanReadableArray);
			uxStreamDestination.SelectedIndex = uxStreamDestination.FindStringExact(m_currentScale.StreamDestination);

			uxPrintDestination.Enabled = true;
			uxPrintDestination.Items.Clear();
			uxPrintDestination.Items.AddRange(m_currentScale.PrintDestinations.HumanReadableArray);
			uxPrintDestination.SelectedIndex = uxPrintDestination.FindStringExact(m_currentScale.PrintDestination);

			// Calibration values apply only to single scales; for the total scale every box is
			// emptied and disabled.
			if(m_currentScale.ScaleNumber != Indicator.TotalScaleIndex)
			{							
				uxZeroCoefficient.Enabled = true;
				uxZeroCoefficient.Text = m_currentScale.ZeroCounts.ToString();

				uxSpanCoefficient.Enabled = true;
				uxSpanCoefficient.Text	= m_currentScale.SpanCounts.ToString();

				uxCalibrationWeight.Enabled = true;
				uxCalibrationWeight.Text = m_currentScale.WeightValue.ToString();

				uxTemporaryZero.Enabled = true;
				uxTemporaryZero.Text	= m_currentScale.TempZeroCounts.ToString();

				uxCalibrationMultiplier.Enabled = true;
				uxCalibrationMultiplier.Text	= m_currentScale.CalibrationMultiplier.ToString();

				uxLinearCounts1.Enabled = true;
				uxLinearCounts1.Text = m_currentScale.LinearCounts1.ToString();

				uxLinearCounts2.Enabled = true;
				uxLinearCounts2.Text = m_currentScale.LinearCounts2.ToString();

				uxLinearCounts3.Enabled = true;
				uxLinearCounts3.Text = m_currentScale.LinearCounts3.ToString();

				uxLinearCounts4.Enabled = true;
				uxLinearCounts4.Text = m_currentScale.LinearCounts4.ToString();

				uxLinearCounts5.Enabled = true;
				uxLinearCounts5.Text = m_currentScale.LinearCounts5.ToString();

				uxLinearWeight1.Enabled = true;
				uxLinearWeight1.Text	= m_currentScale.LinearValue1;

				uxLinearWeight2.Enabled = true;
				uxLinearWeight2.Text	= m_currentScale.LinearValue2;

				uxLinearWeight3.Enabled = true;
				uxLinearWeight3.Text	= m_currentScale.LinearValue3;

				uxLinearWeight4.Enabled = true;
				uxLinearWeight4.Text	= m_currentScale.LinearValue4;

				uxLinearWeight5.Enabled = true;
				uxLinearWeight5.Text	= m_currentScale.LinearValue5;
				
			}
			else
			{
				uxZeroCoefficient.Enabled = false;
				uxZeroCoefficient.Text = "";

				uxSpanCoefficient.Enabled = false;
				uxSpanCoefficient.Text	= "";

				uxCalibrationWeight.Enabled = false;
				uxCalibrationWeight.Text = "";

				uxTemporaryZero.Enabled = false;
				uxTemporaryZero.Text	= "";

				uxCalibrationMultiplier.Enabled = false;
				uxCalibrationMultiplier.Text	= "";

				uxLinearCounts1.Enabled = false;
 				uxLinearCounts1.Text = "";

				uxLinearCounts2.Enabled = false;
 				uxLinearCounts2.Text = "";

				uxLinearCounts3.Enabled = false;
 				uxLinearCounts3.Text = "";

				uxLinearCounts4.Enabled = false;
 				uxLinearCounts4.Text = "";

				uxLinearCounts5.Enabled = false;
 				uxLinearCounts5.Text = "";

				uxLinearWeight1.Enabled = false;
				uxLinearWeight1.Text	= "";

				uxLinearWeight2.Enabled = false;
				uxLinearWeight2.Text	= "";

				uxLinearWeight3.Enabled = false;
				uxLinearWeight3.Text	= "";

				uxLinearWeight4.Enabled = false;
				uxLinearWeight4.Text	= "";

				uxLinearWeight5.Enabled = false;
				uxLinearWeight5.Text	= "";
			}

			// Cleared last so that later user edits flow back to the scale and capacities
			// recalculate.
			m_isLoading = false;
		}

		/// <summary>
		/// Error callback passed to SendToIndicator; it ignores the command text and returns false
		/// every time.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		/// <summary>
		/// Computes primary capacity as graduations times primary display division times the
		/// decimal multiplier, and secondary capacity as primary capacity times the secondary
		/// multiplier, each formatted with its own precision.
		/// </summary>
		private void CalculateCapacities()
		{
			// Skipped during LoadData; callers such as the selection handler call it again once
			// loading has finished.
			if(m_isLoading == false)
			{
				double decimalMultiplier = 1.0;
				string displayedPrecision = "";
				double primaryCapacity = 0.0;
				double secondaryCapacity = 0.0;

				// Example: decimal point "0.00" gives multiplier 0.01 and precision "2", so 10000
				// graduations with division "5" gives 10000 * 5 * 0.01 = 500, shown as "500.00" in
				// a culture using those separators.
				ParseDecimalPointInfo(uxPriDecPoint.Text,out displayedPrecision, out decimalMultiplier);
				try
				{
					// Empty or non-numeric graduation or division text throws, which blanks the
					// label; this is what happens for the total scale, whose graduation box is
					// empty.
					primaryCapacity = (int.Parse(uxGraduations.Text,CultureInfo.CurrentCulture) * 
						int.Parse(uxPriDspDiv.Text,CultureInfo.CurrentCulture)) * decimalMultiplier;
					uxPrimaryCapacity.Text = String.Format("{0:N"+displayedPrecision+"}",primaryCapacity);
				}
				catch
				{
					uxPrimaryCapacity.Text = "";
				}

				// Only the precision from the secondary decimal point is used below; the secondary
				// value is always derived from the primary capacity.
				ParseDecimalPointInfo(uxSecDecPoint.Text,out displayedPrecision, out decimalMultiplier);
				try
				{
					// If the primary parse failed, primaryCapacity is still 0.0, so a valid
					// multiplier shows a zero here rather than an empty label.
					secondaryCapacity = primaryCapacity * double.Parse(uxSecMultiplier.Text,CultureInfo.CurrentCulture);
					uxSecondaryCapacity.Text = String.Format("{0:N"+displayedPrecision+"}",secondaryCapacity);
				}
				catch
				{
					uxSecondaryCapacity.Text = "";
				}
			}
		}

		/// <summary>
		/// Turns a decimal point choice into a format precision and a scale factor: text with a dot
		/// gives one decimal place per character after the first dot, and text without a dot gives
		/// zero places and a factor taken from trailing zeros.
		/// </summary>
		private void ParseDecimalPointInfo(string decimalPointSelection, out string displayedPrecision, out double decimalMultiplier)
		{
			//determine the decimal multiplier & the decimal point position:
			int decPos = decimalPointSelection.IndexOf(".",0);
			if(decPos == -1)
			{
				displayedPrecision = "0";
				// Trailing "00" gives 100, so "100" and "1000" both give 100; a single trailing
				// "0" gives 10; anything else, including empty text from an unselected list, gives
				// 1.
				if(decimalPointSelection.EndsWith("00"))
				{
					decimalMultiplier = 100.0;
				}
				else if(decimalPointSelection.EndsWith("0"))
				{
					decimalMultiplier = 10.0;
				}
				else
				{
					decimalMultiplier = 1.0;
				}
			}
			else
			{
				// Example "0.000": the dot is at index 1 and the length is 5, so 3 digits follow,
				// the precision is "3" and the multiplier is 10^-3 = 0.001.
				int decimalDists = (decimalPointSelection.Length - decPos)-1;
				displayedPrecision = decimalDists.ToString();
				decimalMultiplier = Math.Pow(10.0,((double)(-decimalDists)));
			}	
		}

		/// <summary>
		/// Returns true only when the indicator's reported calibration type appears as a substring
		/// of this scale's local load cell assignment data, and then its load cell list matches
		/// that data's NCELLS line. A calibration type mismatch returns at once, so the load cell
		/// list is never requested.
		/// </summary>
		private bool CheckCriticalParameters(IIndicatorComm IndicatorComm)
		{
			string currentData;
			string datastring;
			// Stays false unless both checks pass.
			bool retVal = false;
		
			// first check Cal Type 
			currentData = m_currentScale.Indicator.ScaleLoadcellAssignmentChild[m_currentScale.ScaleNumber].GetConfigData(false).Replace("\n","");
	

			// Keys use the one-based scale number, so scale 0 is queried as "SC1.CALTYPE".
			datastring = "SC" + (m_currentScale.ScaleNumber+1) + ".CALTYPE";
			// Newlines are stripped from both sides so that the substring checks below compare
			// flat text.
			string CalTypeData =  IndicatorComm.GetData(datastring,1,true,true,Encoding.UTF8).Replace("\n","");

			// String.IndexOf returns 0 for an empty search string, so an empty reply counts as a
			// match.
			if ( currentData.IndexOf(CalTypeData) != -1)
			{
				retVal = true;
			}
			else
			{
				return false;
			}

			// second check load cell count
			if(retVal == true)
			{
				datastring = "SC" + (m_currentScale.ScaleNumber+1) + ".NCELLS";
				string LoadCellData =  IndicatorComm.GetData(datastring,1,true,true,Encoding.UTF8).Replace("\n","");
				// The local data must contain the exact "SCn.NCELLS=value" text built from the
				// indicator's reply; any other spacing or formatting counts as a mismatch.
				if ( currentData.IndexOf(datastring + "=" + LoadCellData) == -1)
				{
					retVal = false;
				}
			}

			return retVal;
	
		}

		/// <summary>
		/// Sends the theoretical calibration command for the current scale and reports the
		/// command's success or failure in a message box.
		/// </summary>
		private void DoTheoreticalCalibration(IIndicatorComm IndicatorComm)
		{
			//Called to perform a theoretical calibration:
		
			string datastring;

			// One-based scale number again, for example "SC2.THEORETIC" for scale 1.
			datastring = "SC" + (m_currentScale.ScaleNumber+1) + ".THEORETIC";

			// 10 second timeout
			if(IndicatorComm.SendCommand(datastring,0,10000,5,Encoding.UTF8) == true)
			{
				MessageBox.Show(this, "Theoretical Calibration Complete.");
			}
			else
			{
				MessageBox.Show(this, "Theoretical Calibration Error.");
			}
		}

		#endregion
		#region UI Event Handlers

		/// <summary>
		/// Single point where the shown scale changes; ListView also raises this event while the
		/// selection is being cleared, and with nothing selected the previous scale stays current.
		/// </summary>
		private void itemsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(itemsList.SelectedItems.Count > 0)
			{
				m_currentScale = itemsList.SelectedItems[0].Tag as ScaleData;
				// Renames the General tab after the selected entry, for example "Scale #2
				// Properties".
				TabPage1.Text = itemsList.SelectedItems[0].Text + " Properties";
				LoadData();
				// Copies graduations to both labels and recalculates after LoadData, because both
				// steps are skipped while m_isLoading is set.
				uxPrimaryGrads.Text = uxGraduations.Text;
				uxSecondaryGrads.Text = uxGraduations.Text;
				CalculateCapacities();
			}
		}

		/// <summary>
		/// Re-applies the tile settings to the title whenever AppSettings reports a change.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		/// <summary>
		/// Writes on every keystroke: valid text updates the scale at once and clears the error
		/// icon; any exception from parsing or from the property setter shows the error and leaves
		/// the scale's value unchanged.
		/// </summary>
		private void uxGraduations_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				// Convert.ToInt32 throws on empty or non-numeric text and on values outside the
				// Int32 range.
				m_currentScale.Grads = Convert.ToInt32(uxGraduations.Text);
				ErrorProvider1.SetError(uxGraduations,"");
				uxPrimaryGrads.Text = uxGraduations.Text;
				uxSecondaryGrads.Text = uxGraduations.Text;
				CalculateCapacities();
			}
			catch
			{
				ErrorProvider1.SetError(uxGraduations,"Value out of range");
			}
		}

		/// <summary>
		/// Replaces whatever is in the box with the scale's last accepted value, so invalid text
		/// typed in this field does not survive losing focus.
		/// </summary>
		private void uxGraduations_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			// This assignment raises TextChanged, which parses the same accepted value again.
			uxGraduations.Text = m_currentScale.Grads.ToString();
			uxPrimaryGrads.Text = uxGraduations.Text;
			uxSecondaryGrads.Text = uxGraduations.Text;
			CalculateCapacities();
		}

		/// <summary>
		/// Same keystroke-to-scale pattern as graduations, without the capacity update.
		/// </summary>
		private void uxZeroTrackBand_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.ZeroTrackBand = Convert.ToInt32(uxZeroTrackBand.Text);
				ErrorProvider1.SetError(uxZeroTrackBand,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxZeroTrackBand,"Value out of range");
			}
		}

		/// <summary>
		/// Restores the last accepted value on leaving.
		/// </summary>
		private void uxZeroTrackBand_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxZeroTrackBand.Text = m_currentScale.ZeroTrackBand.ToString();
		}

		private void uxZeroRange_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.ZeroRange = Convert.ToInt32(uxZeroRange.Text);
				ErrorProvider1.SetError(uxZeroRange,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxZeroRange,"Value out of range");
			}
		}

		private void uxZeroRange_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxZeroRange.Text = m_currentScale.ZeroRange.ToString();
		}

		/// <summary>
		/// Stores the chosen entry's display text, the same form LoadData matches with
		/// FindStringExact.
		/// </summary>
		private void uxOverload_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.OverloadRange = uxOverload.Text;
		}

		private void uxMotionBand_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.MotionBand = Convert.ToInt32(uxMotionBand.Text);
				ErrorProvider1.SetError(uxMotionBand,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxMotionBand,"Value out of range");
			}
		}

		private void uxMotionBand_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxMotionBand.Text = m_currentScale.MotionBand.ToString();
		}

		/// <summary>
		/// Changing the decimal point changes the multiplier and precision, so capacities are
		/// recomputed.
		/// </summary>
		private void uxPriDecPoint_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.PrimaryDecimalPoint = uxPriDecPoint.Text;

			CalculateCapacities();
		}

		private void uxPriDspDiv_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.PrimaryDisplayDivision = uxPriDspDiv.Text;
			CalculateCapacities();
		}

		/// <summary>
		/// After storing the units, asks ScaleFormatMultiplier for a secondary multiplier fitting
		/// the new unit pair; an empty result leaves the multiplier box as it is.
		/// </summary>
		private void uxPriUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.PrimaryUnits = uxPriUnits.Text;

			string newFormat = ScaleFormatMultiplier.Calculate(this,uxSecMultiplier.Text,m_currentScale.PrimaryUnits,m_currentScale.SecondaryUnits);
			if(newFormat != "")
			{
				// Setting this text raises uxSecMultiplier_TextChanged, which stores the new
				// multiplier on the scale.
				uxSecMultiplier.Text = newFormat;
			}

			CalculateCapacities();
		}

		private void uxSecDecPoint_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.SecondaryDecimalPoint = uxSecDecPoint.Text;
			CalculateCapacities();
		}

		private void uxSecDspDiv_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.SecondaryDisplayDivision = uxSecDspDiv.Text;
			CalculateCapacities();
		}

		/// <summary>
		/// Same multiplier update as the primary units handler, but with no explicit capacity
		/// recalculation; capacities change here only through the multiplier box's own handler.
		/// </summary>
		private void uxSecUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.SecondaryUnits = uxSecUnits.Text;

			string newFormat = ScaleFormatMultiplier.Calculate(this,uxSecMultiplier.Text,m_currentScale.PrimaryUnits,m_currentScale.SecondaryUnits);
			if(newFormat != "")
			{
				uxSecMultiplier.Text = newFormat;
			}
		}

		private void uxRegulatoryMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.RegulatoryMode = uxRegulatoryMode.Text;
		}

		private void uxTareFunction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.TareFunction	= uxTareFunction.Text;
		}

		private void uxDfSensitivity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.DigitalFilterSense = uxDfSensitivity.Text;
		}

		private void uxDfThreshold_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.DigtialFilterThreshold	= uxDfThreshold.Text;
		}

		/// <summary>
		/// double.Parse uses the current culture, so the decimal separator follows the user's
		/// locale settings.
		/// </summary>
		private void uxSecMultiplier_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.SecondaryMultiplier = double.Parse(uxSecMultiplier.Text,CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(uxSecMultiplier,"");
				// A new multiplier changes the secondary capacity, so capacities are recomputed.
				CalculateCapacities();
			}
			catch
			{
				ErrorProvider1.SetError(uxSecMultiplier,"Value out of range");
			}
		}

		private void uxSecMultiplier_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxSecMultiplier.Text = m_currentScale.SecondaryMultiplier.ToString();
		}

		/// <summary>
		/// Plain text is assigned, so only the Name setter can throw into the catch.
		/// </summary>
		private void uxName_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.Name = uxName.Text;
				ErrorProvider1.SetError(uxName,"");
				CalculateCapacities();
			}
			catch
			{
				ErrorProvider1.SetError(uxName,"Value out of range");
			}
		}

		private void uxName_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxName.Text	= m_currentScale.Name.ToString();
		}

		/// <summary>
		/// int.Parse with the current culture; empty text or out-of-range values show the error
		/// icon.
		/// </summary>
		private void	uxConsecutiveNumber_TextChanged(object sender, EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.ConsecutiveNumber = int.Parse(uxConsecutiveNumber.Text ,CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(uxConsecutiveNumber,"");
				CalculateCapacities();
			}
			catch
			{
				ErrorProvider1.SetError(uxConsecutiveNumber,"Value out of range");
			}
		}

		private void	uxConsecutiveNumber_Leave(object sender, EventArgs e)
		{
			if(m_currentScale == null) return;

			uxConsecutiveNumber.Text	= m_currentScale.ConsecutiveNumber.ToString();
		}

		/// <summary>
		/// Same pattern as the consecutive number field.
		/// </summary>
		private void	uxConsecutiveNumberStart_TextChanged(object sender, EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.ConsecutiveNumberStart = int.Parse(uxConsecutiveNumberStart.Text ,CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(uxConsecutiveNumberStart,"");
				CalculateCapacities();
			}
			catch
			{
				ErrorProvider1.SetError(uxConsecutiveNumberStart,"Value out of range");
			}
		}

		private void	uxConsecutiveNumberStart_Leave(object sender, EventArgs e)
		{
			if(m_currentScale == null) return;

			uxConsecutiveNumberStart.Text	= m_currentScale.ConsecutiveNumberStart.ToString();
		}

		/// <summary>
		/// Unit ID parses as an Int32 with the current culture.
		/// </summary>
		private void uxUnitId_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.UnitId = int.Parse(uxUnitId.Text, CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(uxUnitId,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxUnitId,"Value out of range");
			}
		}

		private void uxUnitId_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxUnitId.Text = m_currentScale.UnitId.ToString();
		}

		/// <summary>
		/// Opens the multiplier chooser for the current unit pair; m_currentScale must already be
		/// set.
		/// </summary>
		private void uxSelectSecMultiplier_Click(object sender, System.EventArgs e)
		{
			string newFormat = ScaleFormatMultiplier.Show(this,uxSecMultiplier.Text,m_currentScale.PrimaryUnits,m_currentScale.SecondaryUnits);
			// A non-empty choice replaces the text, and moving focus to the box means its Leave
			// handler runs when the user moves on.
			if(newFormat != "")
			{
				uxSecMultiplier.Text = newFormat;
				uxSecMultiplier.Focus();
			}
		}

		/// <summary>
		/// Each repaint of the Primary tab refreshes the graduations label and capacities, then
		/// draws an etched divider: a dark line at y=55 and a light line at y=56, from x=32 to
		/// x=376, just above the Decimal Point and Units labels.
		/// </summary>
		private void PrimaryTab_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			uxPrimaryGrads.Text = uxGraduations.Text;
			CalculateCapacities();

			e.Graphics.DrawLine(SystemPens.ControlDark,  32,  55,  376,  55);
			e.Graphics.DrawLine(SystemPens.ControlLightLight,  32,  56,  376,  56);
		}

		/// <summary>
		/// Same refresh and divider for the Secondary tab.
		/// </summary>
		private void SecondaryTab_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			uxSecondaryGrads.Text = uxGraduations.Text;
			CalculateCapacities();

			e.Graphics.DrawLine(SystemPens.ControlDark,  32,  55,  376,  55);
			e.Graphics.DrawLine(SystemPens.ControlLightLight,  32,  56,  376,  56);
		}

		/// <summary>
		/// The wizard edits the current scale; the editors are reloaded only when it closes with
		/// OK, but capacities are recomputed either way.
		/// </summary>
		private void uxWizard_Click(object sender, System.EventArgs e)
		{
			using(ScaleWizardForm _Wizard = new ScaleWizardForm(m_currentScale))
			{
				if(_Wizard.ShowDialog(this) == DialogResult.OK)
				{
					LoadData();
				}
			}
			CalculateCapacities();		
		}

		/// <summary>
		/// Opens the "filtering" anchor of the Scales topic in the indicator's help file; any
		/// exception is written to the trace output instead of being shown.
		/// </summary>
		private void btnFilteringHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				Help.ShowHelp( this, m_currentScale.Indicator.HelpFilePath, HelpNavigator.Topic,"Scales.htm#filtering");
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Rebuilds ScalesAssignedToTotal from the selection, for example items "Scale #1" and
		/// "Scale #3" give "1,3".
		/// </summary>
		private void uxAssignedScales_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(uxAssignedScales.SelectedItems.Count > 0)
			{
				// MaxDataLength is only the builder's starting capacity, not a limit.
				StringBuilder stemp = new StringBuilder(IndicatorChildBase.MaxDataLength);
				
				foreach(string tempstring in uxAssignedScales.SelectedItems)
				{ 
					// Only the final character of each item is taken, so an item such as "Scale
					// #12" contributes "2".
					stemp.Append(tempstring.Substring(tempstring.Length-1,1)+","); 
				}	
				// Drops the trailing comma; at least one item is selected in this branch, so the
				// builder is never empty.
				stemp.Remove(stemp.Length-1,1);

				m_currentScale.ScalesAssignedToTotal = stemp.ToString();
			}
			else
			{
				// "NONE" is the same marker LoadData tests before restoring the selection.
				m_currentScale.ScalesAssignedToTotal = "NONE";
			}
		}

		/// <summary>
		/// Zero coefficient parses as an Int32 with the current culture.
		/// </summary>
		private void uxZeroCoefficient_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.ZeroCounts = int.Parse(uxZeroCoefficient.Text,CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(uxZeroCoefficient,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxZeroCoefficient,"Value out of range");
			}
		}

		private void uxZeroCoefficient_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxZeroCoefficient.Text	= m_currentScale.ZeroCounts.ToString();
		}

		/// <summary>
		/// Like the other format lists, this stores the chosen entry's display text on the scale.
		/// </summary>
		private void uxStreamFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.StreamFormat	= uxStreamFormat.Text;
		}

		private void uxStreamDestination_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.StreamDestination	= uxStreamDestination.Text;
		}

		private void uxGfmt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.GrossFormat	= uxGfmt.Text;
		}

		private void uxNfmt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.NetFormat	= uxNfmt.Text;
		}

		private void uxPrintDestination_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.PrintDestination	= uxPrintDestination.Text;
		}

		private void uxPfmt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			m_currentScale.PollFormat	= uxPfmt.Text;
		}

		/// <summary>
		/// Calibration weight parses as a double with the current culture.
		/// </summary>
		private void	uxCalibrationWeight_TextChanged(object sender, EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.WeightValue = double.Parse(uxCalibrationWeight.Text,CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(uxCalibrationWeight,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxCalibrationWeight,"Value out of range");
			}
		}

		private void uxCalibrationWeight_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxCalibrationWeight.Text = m_currentScale.WeightValue.ToString();
		}

		/// <summary>
		/// Span coefficient parses as an Int32 with the current culture.
		/// </summary>
		private void uxSpanCoefficient_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.SpanCounts = int.Parse(uxSpanCoefficient.Text,CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(uxSpanCoefficient,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxSpanCoefficient,"Value out of range");
			}
		}

		private void uxSpanCoefficient_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxSpanCoefficient.Text	= m_currentScale.SpanCounts.ToString();
		}

		/// <summary>
		/// Temporary zero parses as an Int32 with the current culture.
		/// </summary>
		private void uxTemporaryZero_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.TempZeroCounts = int.Parse(uxTemporaryZero.Text,CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(uxTemporaryZero,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxTemporaryZero,"Value out of range");
			}
		}

		private void uxTemporaryZero_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxTemporaryZero.Text	= m_currentScale.TempZeroCounts.ToString();
		}

		/// <summary>
		/// Linear weights are stored as raw text with no parsing here, so only the property setter
		/// can trigger the error icon.
		/// </summary>
		private void uxLinearWeight1_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.LinearValue1 = uxLinearWeight1.Text;
				ErrorProvider1.SetError(uxLinearWeight1,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxLinearWeight1,"Value out of range");
			}
		}

		private void uxLinearWeight1_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxLinearWeight1.Text	= m_currentScale.LinearValue1;
		}

		private void uxLinearWeight2_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.LinearValue2 = uxLinearWeight2.Text;
				ErrorProvider1.SetError(uxLinearWeight2,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxLinearWeight2,"Value out of range");
			}
		}

		private void uxLinearWeight2_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxLinearWeight2.Text	= m_currentScale.LinearValue2;
		}

		private void uxLinearWeight3_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.LinearValue3 = uxLinearWeight3.Text;
				ErrorProvider1.SetError(uxLinearWeight3,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxLinearWeight3,"Value out of range");
			}
		}

		private void uxLinearWeight3_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxLinearWeight3.Text	= m_currentScale.LinearValue3;
		}

		private void uxLinearWeight4_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.LinearValue4 = uxLinearWeight4.Text;
				ErrorProvider1.SetError(uxLinearWeight4,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxLinearWeight4,"Value out of range");
			}
		}

		private void uxLinearWeight4_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxLinearWeight4.Text	= m_currentScale.LinearValue4;
		}

		private void uxLinearWeight5_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.LinearValue5 = uxLinearWeight5.Text;
				ErrorProvider1.SetError(uxLinearWeight5,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxLinearWeight5,"Value out of range");
			}
		}

		private void uxLinearWeight5_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxLinearWeight5.Text	= m_currentScale.LinearValue5;
		}

		/// <summary>
		/// Linear counts are also stored as raw text; any validation happens only in the setter.
		/// </summary>
		private void uxLinearCounts1_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.LinearCounts1 = uxLinearCounts1.Text;
				ErrorProvider1.SetError(uxLinearCounts1,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxLinearCounts1,"Value out of range");
			}
		}

		private void uxLinearCounts1_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxLinearCounts1.Text	= m_currentScale.LinearCounts1;
		}

		private void uxLinearCounts2_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.LinearCounts2 = uxLinearCounts2.Text;
				ErrorProvider1.SetError(uxLinearCounts2,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxLinearCounts2,"Value out of range");
			}
		}

		private void uxLinearCounts2_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxLinearCounts2.Text	= m_currentScale.LinearCounts2;
		}

		private void uxLinearCounts3_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.LinearCounts3 = uxLinearCounts3.Text;
				ErrorProvider1.SetError(uxLinearCounts3,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxLinearCounts3,"Value out of range");
			}
		}

		private void uxLinearCounts3_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxLinearCounts3.Text	= m_currentScale.LinearCounts3;
		}

		private void uxLinearCounts4_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.LinearCounts4 = uxLinearCounts4.Text;
				ErrorProvider1.SetError(uxLinearCounts4,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxLinearCounts4,"Value out of range");
			}
		}

		private void uxLinearCounts4_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxLinearCounts4.Text	= m_currentScale.LinearCounts4;
		}

		private void uxLinearCounts5_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.LinearCounts5 = uxLinearCounts5.Text;
				ErrorProvider1.SetError(uxLinearCounts5,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxLinearCounts5,"Value out of range");
			}
		}

		private void uxLinearCounts5_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxLinearCounts5.Text = m_currentScale.LinearCounts5;
		}

		/// <summary>
		/// Calibration multiplier parses as a double with the current culture.
		/// </summary>
		private void uxCalibrationMultiplier_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || (m_currentScale == null)) return;

			try
			{
				m_currentScale.CalibrationMultiplier = double.Parse(uxCalibrationMultiplier.Text,CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(uxCalibrationMultiplier,"");
			}
			catch
			{
				ErrorProvider1.SetError(uxCalibrationMultiplier,"Value out of range");
			}
		}

		private void uxCalibrationMultiplier_Leave(object sender, System.EventArgs e)
		{
			if(m_currentScale == null) return;

			uxCalibrationMultiplier.Text	= m_currentScale.CalibrationMultiplier.ToString();
		}


		#endregion

		#region IChildView
		/// <summary>
		/// Switches between the tabbed editors and a read-only text dump of the whole collection,
		/// batching the layout changes between SuspendLayout and ResumeLayout.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			SuspendLayout();

			if(newView == ChildViewType.ControllerGraphics)
			{
				// The text box is disposed rather than hidden, so the next text view builds a
				// fresh dump.
				if(m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					tabPanel.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				tabSections.Visible = true;
			}
			else if(m_rtfTextView == null)
			{
				tabSections.Visible = false;

				m_rtfTextView = new RichTextBox();
				m_rtfTextView.Dock = DockStyle.Fill;
				m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
				tabPanel.Controls.Add(m_rtfTextView);

				// Text for every scale in the collection, not only the selected one.
				string data = m_scales.GetTextViewData();

				m_rtfTextView.Text = data;
				m_rtfTextView.BackColor = SystemColors.Window;
				m_rtfTextView.Visible = true;
			}

			ResumeLayout(true);
		}
		#endregion

		#region IReloadDefaults
		/// <summary>
		/// Restores defaults on the selected scale object itself, then reloads the editors so they
		/// show the new values.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_currentScale).ReloadDefaults();
			LoadData();
		}
		#endregion

		#region IChildPrint
		/// <summary>
		/// Returns an empty string unless the selected scale's type implements IChildPrint; the
		/// reflection lookup by name ignores case.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			string retVal = "";

			if(m_currentScale.GetType().GetInterface("IChildPrint",true) != null)
			{
				retVal = ((IChildPrint)m_currentScale).GetPrintData(pc);
			}

			return retVal;
		}
		#endregion

		#region IChildSync
		/// <summary>
		/// Pushes only the selected scale; the callback supplied here returns false for every
		/// command.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback errHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);

			return m_currentScale.SendToIndicator (indicatorComm,errHandler);
		}

		/// <summary>
		/// Pulls the selected scale from the indicator and reloads the editors; it returns true
		/// whatever the read did.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			m_currentScale.GetFromIndicator (indicatorComm);
			LoadData();
			return true;
		}
		#endregion

		#region IClipboard
		/// <summary>
		/// The clipboard commands act only when the focused control is a text box; lists and
		/// buttons are ignored.
		/// </summary>
		void IClipboard.Cut()
		{
			if(ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase)ActiveControl;
				// Cut and Copy require a non-empty selection.
				if(textBox.SelectionLength > 0) textBox.Cut();
			}
		}

		void IClipboard.Copy()
		{
			if(ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase)ActiveControl;
				if(textBox.SelectionLength > 0) textBox.Copy();
			}
		}

		void IClipboard.Paste()
		{
			// Paste requires both a focused text box and text on the clipboard.
			if((ActiveControl is TextBoxBase) && (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text)))
			{
				((TextBoxBase)ActiveControl).Paste();
			}
		}

		void IClipboard.Undo()
		{
			if(ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase)ActiveControl;
				// Undo runs only when the text box reports something to undo.
				if(textBox.CanUndo) textBox.Undo();
			}
		}

		/// <summary>
		/// Mirrors the Cut condition, so menu state matches what Cut will do.
		/// </summary>
		bool IClipboard.CanCut
		{
			get
			{
				return ((ActiveControl is TextBoxBase) && (((TextBoxBase)ActiveControl).SelectionLength > 0));
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return ((ActiveControl is TextBoxBase) && (((TextBoxBase)ActiveControl).SelectionLength > 0));
			}
		}

		/// <summary>
		/// Checks only the clipboard contents and not the focused control, so it can report true
		/// while Paste does nothing.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get
			{
				return Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);
			}
		}

		/// <summary>
		/// True only when the focused text box can undo.
		/// </summary>
		bool IClipboard.CanUndo
		{
			get
			{
				return ((ActiveControl is TextBoxBase) && ((TextBoxBase)ActiveControl).CanUndo);
			}
		}
		#endregion
	}
}

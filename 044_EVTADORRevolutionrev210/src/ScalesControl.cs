/*
 * A WinForms user control that edits one ScalesData object in place. LoadData fills each list box
 * from one of the object's option arrays and selects the object's current string, and each change
 * handler writes the chosen string straight back to the object. The m_isLoading flag stops
 * handlers from writing back while LoadData sets controls. CalculateCapacities builds a capacity
 * preview from the graduations, display division and decimal point. The explicit interface members
 * switch between the tabbed editor and a text view, reload defaults, pass printing and indicator
 * sync through to the object, and run clipboard commands on the focused text box.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev210
{
	/// <summary>
	/// The interfaces are implemented explicitly, so the view, print, sync and clipboard members
	/// can only be reached through an interface reference.
	/// </summary>
	public class ScalesControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// The object being edited; handlers write into it at once, with no local copy to commit or
		/// roll back.
		/// </summary>
		private ScalesData				m_Scales;
		/// <summary>
		/// Exists only while the text view is shown and is null in the tabbed view; SetView creates
		/// and disposes it.
		/// </summary>
		private RichTextBox				m_rtfTextView;
		private Library.AppSettings		m_Settings;
		/// <summary>
		/// True only inside LoadData. Setting SelectedIndex or Text there raises the change events,
		/// and this flag keeps those events from writing the values back into m_Scales.
		/// </summary>
		private	bool					m_isLoading = false;
		#region Component Designer content
		internal System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		internal Library.TileLabel lblTitle;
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
		internal System.Windows.Forms.Label Label17;
		internal System.Windows.Forms.TabPage TabPage3;
		private System.Windows.Forms.Label label9;
		private Library.GradientLabel lblPrimaryGrads;
		private System.Windows.Forms.Label label20;
		private Library.GradientLabel lblPrimaryCapacity;
		internal System.Windows.Forms.ListBox lstAltLB;
		internal System.Windows.Forms.ListBox lstAltKG;
		internal System.Windows.Forms.Label label5;
		internal System.Windows.Forms.ListBox lstAltOZ;
		internal System.Windows.Forms.Label label6;
		internal System.Windows.Forms.ListBox lstAltG;
		internal System.Windows.Forms.Label label15;
		internal System.Windows.Forms.ListBox lstAltLBOZ;
		internal System.Windows.Forms.Label label18;
		private System.Windows.Forms.Button btnFilteringHelp;
		internal System.Windows.Forms.ListBox lstDigFilter1;
		internal System.Windows.Forms.Label Label7;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// CalculateCapacities writes to lblPrimaryCapacity, which starts hidden here along with
		/// its caption; lblPrimaryGrads is the visible copy of the graduations text.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScalesControl));
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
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
			this.lblPrimaryCapacity = new Library.GradientLabel();
			this.label20 = new System.Windows.Forms.Label();
			this.lblPrimaryGrads = new Library.GradientLabel();
			this.label9 = new System.Windows.Forms.Label();
			this.lstPriUnits = new System.Windows.Forms.ListBox();
			this.lstPriDspDiv = new System.Windows.Forms.ListBox();
			this.lstPriDecPoint = new System.Windows.Forms.ListBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.TabPage5 = new System.Windows.Forms.TabPage();
			this.lstAltLBOZ = new System.Windows.Forms.ListBox();
			this.label18 = new System.Windows.Forms.Label();
			this.lstAltG = new System.Windows.Forms.ListBox();
			this.label15 = new System.Windows.Forms.Label();
			this.lstAltOZ = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lstAltKG = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.lstAltLB = new System.Windows.Forms.ListBox();
			this.Label17 = new System.Windows.Forms.Label();
			this.TabPage3 = new System.Windows.Forms.TabPage();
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
			this.tabSections.TabIndex = 4;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.Color.Transparent;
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
			this.TabPage1.UseVisualStyleBackColor = true;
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
			this.txtGraduations.MaxLength = 5;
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
			this.tabFormatting.TabIndex = 0;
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
			this.TabPage4.Paint += new System.Windows.Forms.PaintEventHandler(this.FormatTabPage_Paint);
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
			this.lblPrimaryCapacity.Visible = false;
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
			this.label20.Visible = false;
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
			this.lstPriUnits.Location = new System.Drawing.Point(224, 82);
			this.lstPriUnits.Name = "lstPriUnits";
			this.lstPriUnits.Size = new System.Drawing.Size(152, 147);
			this.lstPriUnits.TabIndex = 15;
			this.lstPriUnits.SelectedIndexChanged += new System.EventHandler(this.lstPriUnits_SelectedIndexChanged);
			// 
			// lstPriDspDiv
			// 
			this.lstPriDspDiv.Location = new System.Drawing.Point(32, 238);
			this.lstPriDspDiv.Name = "lstPriDspDiv";
			this.lstPriDspDiv.Size = new System.Drawing.Size(152, 56);
			this.lstPriDspDiv.TabIndex = 7;
			this.lstPriDspDiv.SelectedIndexChanged += new System.EventHandler(this.lstPriDspDiv_SelectedIndexChanged);
			// 
			// lstPriDecPoint
			// 
			this.lstPriDecPoint.Location = new System.Drawing.Point(32, 82);
			this.lstPriDecPoint.Name = "lstPriDecPoint";
			this.lstPriDecPoint.Size = new System.Drawing.Size(152, 121);
			this.lstPriDecPoint.TabIndex = 2;
			this.lstPriDecPoint.SelectedIndexChanged += new System.EventHandler(this.lstPriDecPoint_SelectedIndexChanged);
			// 
			// Label3
			// 
			this.Label3.BackColor = System.Drawing.Color.Transparent;
			this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label3.Location = new System.Drawing.Point(224, 66);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(152, 16);
			this.Label3.TabIndex = 4;
			this.Label3.Text = "&Units";
			// 
			// Label2
			// 
			this.Label2.BackColor = System.Drawing.Color.Transparent;
			this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label2.Location = new System.Drawing.Point(32, 222);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(152, 16);
			this.Label2.TabIndex = 2;
			this.Label2.Text = "&Display Division";
			// 
			// Label1
			// 
			this.Label1.BackColor = System.Drawing.Color.Transparent;
			this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label1.Location = new System.Drawing.Point(32, 66);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(152, 16);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "Decimal &Point";
			// 
			// TabPage5
			// 
			this.TabPage5.BackColor = System.Drawing.Color.Transparent;
			this.TabPage5.Controls.Add(this.lstAltLBOZ);
			this.TabPage5.Controls.Add(this.label18);
			this.TabPage5.Controls.Add(this.lstAltG);
			this.TabPage5.Controls.Add(this.label15);
			this.TabPage5.Controls.Add(this.lstAltOZ);
			this.TabPage5.Controls.Add(this.label6);
			this.TabPage5.Controls.Add(this.lstAltKG);
			this.TabPage5.Controls.Add(this.label5);
			this.TabPage5.Controls.Add(this.lstAltLB);
			this.TabPage5.Controls.Add(this.Label17);
			this.TabPage5.Location = new System.Drawing.Point(4, 22);
			this.TabPage5.Name = "TabPage5";
			this.TabPage5.Size = new System.Drawing.Size(408, 318);
			this.TabPage5.TabIndex = 1;
			this.TabPage5.Text = "Alternate Units";
			this.TabPage5.UseVisualStyleBackColor = true;
			this.TabPage5.Visible = false;
			this.TabPage5.Paint += new System.Windows.Forms.PaintEventHandler(this.FormatTabPage_Paint);
			// 
			// lstAltLBOZ
			// 
			this.lstAltLBOZ.Location = new System.Drawing.Point(32, 200);
			this.lstAltLBOZ.Name = "lstAltLBOZ";
			this.lstAltLBOZ.Size = new System.Drawing.Size(152, 43);
			this.lstAltLBOZ.TabIndex = 11;
			this.lstAltLBOZ.SelectedIndexChanged += new System.EventHandler(this.lstAltUnits_SelectedIndexChanged);
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label18.Location = new System.Drawing.Point(32, 184);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(152, 16);
			this.label18.TabIndex = 10;
			this.label18.Text = "Pounds and Ounces";
			// 
			// lstAltG
			// 
			this.lstAltG.Location = new System.Drawing.Point(224, 120);
			this.lstAltG.Name = "lstAltG";
			this.lstAltG.Size = new System.Drawing.Size(152, 43);
			this.lstAltG.TabIndex = 9;
			this.lstAltG.SelectedIndexChanged += new System.EventHandler(this.lstAltUnits_SelectedIndexChanged);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label15.Location = new System.Drawing.Point(224, 104);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(152, 16);
			this.label15.TabIndex = 8;
			this.label15.Text = "Grams";
			// 
			// lstAltOZ
			// 
			this.lstAltOZ.Location = new System.Drawing.Point(32, 120);
			this.lstAltOZ.Name = "lstAltOZ";
			this.lstAltOZ.Size = new System.Drawing.Size(152, 43);
			this.lstAltOZ.TabIndex = 7;
			this.lstAltOZ.SelectedIndexChanged += new System.EventHandler(this.lstAltUnits_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(32, 104);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(152, 16);
			this.label6.TabIndex = 6;
			this.label6.Text = "Ounces";
			// 
			// lstAltKG
			// 
			this.lstAltKG.Location = new System.Drawing.Point(224, 40);
			this.lstAltKG.Name = "lstAltKG";
			this.lstAltKG.Size = new System.Drawing.Size(152, 43);
			this.lstAltKG.TabIndex = 5;
			this.lstAltKG.SelectedIndexChanged += new System.EventHandler(this.lstAltUnits_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(224, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(152, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Kilograms";
			// 
			// lstAltLB
			// 
			this.lstAltLB.Location = new System.Drawing.Point(32, 40);
			this.lstAltLB.Name = "lstAltLB";
			this.lstAltLB.Size = new System.Drawing.Size(152, 43);
			this.lstAltLB.TabIndex = 3;
			this.lstAltLB.SelectedIndexChanged += new System.EventHandler(this.lstAltUnits_SelectedIndexChanged);
			// 
			// Label17
			// 
			this.Label17.BackColor = System.Drawing.Color.Transparent;
			this.Label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label17.Location = new System.Drawing.Point(32, 24);
			this.Label17.Name = "Label17";
			this.Label17.Size = new System.Drawing.Size(152, 16);
			this.Label17.TabIndex = 0;
			this.Label17.Text = "Pounds";
			// 
			// TabPage3
			// 
			this.TabPage3.BackColor = System.Drawing.Color.Transparent;
			this.TabPage3.Controls.Add(this.btnFilteringHelp);
			this.TabPage3.Controls.Add(this.lstDigFilter1);
			this.TabPage3.Controls.Add(this.Label7);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(476, 394);
			this.TabPage3.TabIndex = 2;
			this.TabPage3.Text = "Filtering";
			this.TabPage3.UseVisualStyleBackColor = true;
			this.TabPage3.Visible = false;
			// 
			// btnFilteringHelp
			// 
			this.btnFilteringHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnFilteringHelp.Location = new System.Drawing.Point(184, 80);
			this.btnFilteringHelp.Name = "btnFilteringHelp";
			this.btnFilteringHelp.Size = new System.Drawing.Size(92, 24);
			this.btnFilteringHelp.TabIndex = 14;
			this.btnFilteringHelp.Text = "Filtering Help";
			this.btnFilteringHelp.Click += new System.EventHandler(this.btnFilteringHelp_Click);
			// 
			// lstDigFilter1
			// 
			this.lstDigFilter1.Location = new System.Drawing.Point(32, 40);
			this.lstDigFilter1.Name = "lstDigFilter1";
			this.lstDigFilter1.Size = new System.Drawing.Size(120, 108);
			this.lstDigFilter1.TabIndex = 13;
			this.lstDigFilter1.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// Label7
			// 
			this.Label7.BackColor = System.Drawing.Color.Transparent;
			this.Label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label7.Location = new System.Drawing.Point(32, 24);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(120, 16);
			this.Label7.TabIndex = 12;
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
			this.TabPage3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Constructors
		public ScalesControl (ScalesData ScaleObj)
		{
			// Must run first, because LoadData sets controls that it creates; m_Scales must be
			// assigned before LoadData for the same reason.
			InitializeComponent();
			m_Settings = Library.AppSettings.Create();
			// Removed in Dispose with a newly built delegate, which matches because delegates
			// compare equal by target and method.
			m_Settings.SettingsChanged += new Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);

			// Add the form's title/version object.
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
			m_Scales = ScaleObj;
			LoadData();
		}
		#endregion

		#region Disposal
		//free up the resources when no longer needed.
		protected override void Dispose(bool disposing)
		{
			// Managed cleanup runs only on an explicit Dispose, not from the finalizer path.
			if (disposing)
			{
				m_Settings.SettingsChanged -= new Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if (components != null) components.Dispose();
			}
			//clean up parent controls
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// Every list follows the same steps: clear, add the readable option strings, then select
		/// the model's value with FindStringExact. If the value is not in the list, FindStringExact
		/// returns -1 and the list is left with no selection. Setting txtGraduations.Text here
		/// still raises TextChanged, which updates lblPrimaryGrads but skips the write-back. This
		/// method is called by the constructor, ReloadDefaults and GetFromIndicator.
		/// </summary>
		private void LoadData()
		{
			// Turn off event handlers...
			m_isLoading = true;

			// Set all of the controls based upon the current m_Scales content
			txtGraduations.Text = m_Scales.Grads.ToString();

			// General values...
			lstZeroTrackBand.Items.Clear();
			lstZeroTrackBand.Items.AddRange(m_Scales.ZeroTrackBands.HumanReadableArray);
			lstZeroTrackBand.SelectedIndex = lstZeroTrackBand.FindStringExact(m_Scales.ZeroTrackBand);

			lstZeroRange.Items.Clear();
			lstZeroRange.Items.AddRange(m_Scales.ZeroRanges.HumanReadableArray);
			lstZeroRange.SelectedIndex = lstZeroRange.FindStringExact(m_Scales.ZeroRange);

			lstMotionBand.Items.Clear();
			lstMotionBand.Items.AddRange(m_Scales.MotionBands.HumanReadableArray);
			lstMotionBand.SelectedIndex = lstMotionBand.FindStringExact(m_Scales.MotionBand);

			lstOverload.Items.Clear();
			lstOverload.Items.AddRange(m_Scales.OverloadRanges.HumanReadableArray);
			lstOverload.SelectedIndex = lstOverload.FindStringExact(m_Scales.OverloadRange);

			// Formatting and filtering...
			lstPriDecPoint.Items.Clear();
			lstPriDecPoint.Items.AddRange(m_Scales.DecimalPoints.HumanReadableArray);
			lstPriDecPoint.SelectedIndex = lstPriDecPoint.FindStringExact(m_Scales.PrimaryDecimalPoint);

			lstPriDspDiv.Items.Clear();
			lstPriDspDiv.Items.AddRange(m_Scales.DisplayDivisions.HumanReadableArray);
			lstPriDspDiv.SelectedIndex = lstPriDspDiv.FindStringExact(m_Scales.PrimaryDisplayDivision);

			lstPriUnits.Items.Clear();
			lstPriUnits.Items.AddRange(m_Scales.Units.HumanReadableArray);
			lstPriUnits.SelectedIndex = lstPriUnits.FindStringExact(m_Scales.PrimaryUnits);

			// Alt units...
			lstAltLB.Items.Clear();
			// All five alternate-unit lists get the same option array, but each one selects its
			// own property.
			lstAltLB.Items.AddRange(m_Scales.AltUnits.HumanReadableArray);
			lstAltLB.SelectedIndex = lstAltLB.FindStringExact(m_Scales.AltUnitsLB);

			lstAltKG.Items.Clear();
			lstAltKG.Items.AddRange(m_Scales.AltUnits.HumanReadableArray);
			lstAltKG.SelectedIndex = lstAltKG.FindStringExact(m_Scales.AltUnitsKG);

			lstAltG.Items.Clear();
			lstAltG.Items.AddRange(m_Scales.AltUnits.HumanReadableArray);
			lstAltG.SelectedIndex = lstAltG.FindStringExact(m_Scales.AltUnitsGM);

			lstAltOZ.Items.Clear();
			lstAltOZ.Items.AddRange(m_Scales.AltUnits.HumanReadableArray);
			lstAltOZ.SelectedIndex = lstAltOZ.FindStringExact(m_Scales.AltUnitsOZ);

			lstAltLBOZ.Items.Clear();
			lstAltLBOZ.Items.AddRange(m_Scales.AltUnits.HumanReadableArray);
			lstAltLBOZ.SelectedIndex = lstAltLBOZ.FindStringExact(m_Scales.AltUnitsLBOZ);

			// Digital filtering...
			lstDigFilter1.Items.Clear();
			lstDigFilter1.Items.AddRange(m_Scales.DigitalFilters.HumanReadableArray);
			lstDigFilter1.SelectedIndex = lstDigFilter1.FindStringExact(m_Scales.DigitalFilter);

			// Turn on control event handlers...
			m_isLoading = false;

			// Called after the flag is cleared because CalculateCapacities does nothing while
			// loading, so the preview is computed once from the fully populated controls.
			CalculateCapacities();
		}

		/// <summary>
		/// Passed to m_Scales.SendToIndicator as the download error callback; it returns false for
		/// any command string.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		#region Selections that change displayed capacity...
		/// <summary>
		/// Picks a branch from m_Scales.PrimaryDecimalPoint. A value with no space scales grads ×
		/// division by the decimal multiplier. The two spaced patterns divide grads × division by
		/// 16 and append a fixed suffix. Any other value, and any failure, leaves the label empty.
		/// </summary>
		private void CalculateCapacities()
		{
			// Monitor for one-time these changes...
			if(!m_isLoading)
			{
				double decimalMultiplier = 1;
				string displayedPrecision = "";
				double capacity = 0;

				try
				{
					// Do primary...
					if(m_Scales.PrimaryDecimalPoint.IndexOf(" ") == -1)
					{
						// Reads the list's current text, while the branch test reads the model;
						// the two agree once the selection has been written back.
						ParseDecimalPointInfo(lstPriDecPoint.Text, out displayedPrecision, out decimalMultiplier);

						try
						{
							// Example: grads "5000", division "2" and selection "88.88" give
							// multiplier 0.01 and precision "2", so 5000 × 2 × 0.01 = 100 and the
							// label shows "100.00" in the current culture. Empty or non-integer
							// text makes int.Parse throw, and the catch below blanks the label.
							capacity = int.Parse(txtGraduations.Text, System.Globalization.CultureInfo.CurrentCulture) * int.Parse(lstPriDspDiv.Text, System.Globalization.CultureInfo.CurrentCulture) * decimalMultiplier;
							lblPrimaryCapacity.Text = String.Format("{0:N" + displayedPrecision + "}", capacity);
						}
						catch
						{
							lblPrimaryCapacity.Text = "";
						}
					}
					else if(m_Scales.PrimaryDecimalPoint == "88 88.8")
					{
						// The division is done on ints before the result becomes a double. For
						// example, 100 × 5 / 16 = 500 / 16 = 31, not 31.25, and the else branch
						// then shows "31 00.0".
						capacity = (int.Parse(txtGraduations.Text, System.Globalization.CultureInfo.CurrentCulture) * int.Parse(lstPriDspDiv.Text, System.Globalization.CultureInfo.CurrentCulture)/16);

						// The test is strictly greater than 100, so 150 shows "150 00" but exactly
						// 100 shows "100 00.0"; the width of 2 is only a minimum.
						if(capacity > 100.00)
							lblPrimaryCapacity.Text = String.Format("{0,3:N0}", capacity) + " 00";
						else
							lblPrimaryCapacity.Text = String.Format("{0,2:N0}", capacity) + " 00.0";
					}
					else if(m_Scales.PrimaryDecimalPoint == "888 88")
					{
						// Example: 1000 × 2 / 16 = 125, shown as "125 00".
						capacity = (int.Parse(txtGraduations.Text, System.Globalization.CultureInfo.CurrentCulture) * int.Parse(lstPriDspDiv.Text, System.Globalization.CultureInfo.CurrentCulture)/16);
						lblPrimaryCapacity.Text = String.Format("{0,3:N0}", capacity) + " 00";
					}
					else
						lblPrimaryCapacity.Text = "";
				}
				catch
				{
					// Catches parse failures in the two spaced branches, and the
					// NullReferenceException from IndexOf if PrimaryDecimalPoint is null.
					lblPrimaryCapacity.Text = "";
				}
			}
		}

		/// <summary>
		/// With no dot, the precision is "0" and trailing zeros set the multiplier: "88880" gives
		/// 10 and "888800" gives 100. "00" is tested before "0" because every string ending in "00"
		/// also ends in "0". With a dot, "88.88" has pos 2 and length 5, giving precision "2" and
		/// multiplier 0.01.
		/// </summary>
		private void ParseDecimalPointInfo(string decimalPointSelection, out string displayedPrecision, out double decimalMultiplier)
		{
			int pos = decimalPointSelection.IndexOf(".", 0);

			// Determine the decimal position...
			if(pos == -1)
			{
				displayedPrecision = "0";

				if(decimalPointSelection.EndsWith("00"))
					decimalMultiplier = 100;
				else if(decimalPointSelection.EndsWith("0"))
					decimalMultiplier = 10;
				else
					decimalMultiplier = 1;
			}
			else
			{
				// Counts the characters after the dot: length − pos − 1.
				int decimalPlacesRight = decimalPointSelection.Length - pos - 1;
				displayedPrecision = decimalPlacesRight.ToString();

				// A negative power, so three places right of the dot gives 10^-3 = 0.001.
				decimalMultiplier = Math.Pow(10.0, -(decimalPlacesRight));
			}
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Reapplies the same tile settings as the constructor whenever the shared settings change.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			// Add the form's title/version object.
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		#region Tab General...
		/// <summary>
		/// Convert.ToInt32 throws on empty, non-numeric or out-of-range text. The catch then marks
		/// the box with an error and Grads keeps its last accepted value. lblPrimaryGrads and the
		/// preview update only when the conversion succeeds, because they come after it inside the
		/// try.
		/// </summary>
		private void txtGraduations_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(!m_isLoading)
				{
					m_Scales.Grads = Convert.ToInt32(txtGraduations.Text, System.Globalization.CultureInfo.CurrentCulture);				
					this.ErrorProvider1.SetError(txtGraduations, "");
				}
				lblPrimaryGrads.Text = txtGraduations.Text;
				CalculateCapacities();
			}
			catch
			{
				this.ErrorProvider1.SetIconAlignment(txtGraduations, ErrorIconAlignment.MiddleLeft);
				this.ErrorProvider1.SetError(txtGraduations, "Value out of range");
			}
		}
		/// <summary>
		/// Replaces whatever was typed with the model's last accepted value. Setting Text raises
		/// TextChanged again, which converts cleanly and clears the error mark.
		/// </summary>
		private void txtGraduations_Leave(object sender, System.EventArgs e)
		{
			txtGraduations.Text = m_Scales.Grads.ToString();
			lblPrimaryGrads.Text = txtGraduations.Text;
			CalculateCapacities();
		}

		/// <summary>
		/// The model stores the same readable string that LoadData matches with FindStringExact, so
		/// a stored value is selected again on the next load.
		/// </summary>
		private void lstZeroRange_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
				m_Scales.ZeroRange = lstZeroRange.SelectedItem.ToString();
		}

		private void lstZeroTrackBand_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
				m_Scales.ZeroTrackBand = lstZeroTrackBand.SelectedItem.ToString();
		}

		private void lstOverload_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
				m_Scales.OverloadRange = lstOverload.SelectedItem.ToString();
		}

		private void lstMotionBand_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
				m_Scales.MotionBand = lstMotionBand.SelectedItem.ToString();
		}
		#endregion

		#region Tab Scale...
		private void lstPriDecPoint_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				try
				{
					// If the model's setter throws, the catch tells the user and reselects the
					// stored value. That reselection raises this handler again, which writes back
					// the value the model already holds.
					m_Scales.PrimaryDecimalPoint = lstPriDecPoint.SelectedItem.ToString();
					CalculateCapacities();
				}
				catch
				{
					MessageBox.Show(this, "This parameter can not be selected unless the units is set to Pounds and Ounces.");
					lstPriDecPoint.SelectedIndex = lstPriDecPoint.FindStringExact(m_Scales.PrimaryDecimalPoint);
				}
			}
		}

		/// <summary>
		/// Unlike the decimal point and units handlers, this has no catch, so a rejection by the
		/// setter is not handled here.
		/// </summary>
		private void lstPriDspDiv_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Scales.PrimaryDisplayDivision = lstPriDspDiv.SelectedItem.ToString();
				CalculateCapacities();
			}
		}

		private void lstPriUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				try
				{
					// Mirrors the decimal point handler, but a units change does not recompute the
					// capacity preview.
					m_Scales.PrimaryUnits = lstPriUnits.SelectedItem.ToString();
				}
				catch
				{
					MessageBox.Show(this, "This parameter can not be selected while the decimal point is set to display Pounds and Ounces.");
					lstPriUnits.SelectedIndex = lstPriUnits.FindStringExact(m_Scales.PrimaryUnits);
				}
			}
		}

		private void lstDigFilters_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				// Only one filter stage exists, so a sender other than lstDigFilter1 changes
				// nothing.
				if(sender == this.lstDigFilter1)
					m_Scales.DigitalFilter = lstDigFilter1.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// Shared by the Primary and Alternate Units pages. It draws a dark line at y = 55 and a
		/// light line at y = 56, from x 32 to 376, between the graduations row and the lists below
		/// it.
		/// </summary>
		private void FormatTabPage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Middle line...
			e.Graphics.DrawLine(SystemPens.ControlDark, 32, 55, 376, 55);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 32, (55+1), 376, (55+1));

		}

		private void lstAltUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				// One handler serves all five alternate-unit lists; the sender's identity decides
				// which property receives the string.
				if(sender == this.lstAltLB)
					m_Scales.AltUnitsLB = lstAltLB.SelectedItem.ToString();
				else if(sender == this.lstAltKG)
					m_Scales.AltUnitsKG = lstAltKG.SelectedItem.ToString();
				else if(sender == this.lstAltG)
					m_Scales.AltUnitsGM = lstAltG.SelectedItem.ToString();
				else if(sender == this.lstAltOZ)
					m_Scales.AltUnitsOZ = lstAltOZ.SelectedItem.ToString();
				else if(sender == this.lstAltLBOZ)
					m_Scales.AltUnitsLBOZ = lstAltLBOZ.SelectedItem.ToString();
			}
		}
		#endregion

		#region Tab Digital Filtering
		private void btnFilteringHelp_Click(object sender, System.EventArgs e)
		{
		try
		{
			// Any exception, including a null Indicator, is written to the trace output rather
			// than shown to the user.
			Help.ShowHelp(this, m_Scales.Indicator.HelpFilePath, HelpNavigator.Topic, "filter.htm");
		}
		catch(Exception ex)
		{
			Trace.WriteLine(ex.ToString());
		}

		}
		#endregion

		#endregion

		#region IChildView implementation
		/// <summary>
		/// ControllerGraphics shows the tabs and discards any text view; every other view value
		/// builds the text view once. The text is read from GetTextViewData only when the box is
		/// created, so it is not refreshed while the text view stays open. Layout is suspended so
		/// the swap happens in a single layout pass.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();

			// Handle the transition to Full Parts View
			if(newView == ChildViewType.ControllerGraphics)
			{
				// Show the tabbed view...
				if (this.m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					this.Panel2.Controls.Remove(this.m_rtfTextView);
					m_rtfTextView.Dispose();
					// Cleared so that the next switch to the text view builds a new box with
					// current data.
					m_rtfTextView = null;
				}

				tabSections.Visible = true;
			}
			else
			{
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;
					this.m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;
					this.Panel2.Controls.Add(this.m_rtfTextView);

					string textViewData = m_Scales.GetTextViewData();
					m_rtfTextView.Text = textViewData;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}

			this.ResumeLayout(true);
		}
		#endregion

		#region IReloadDefaults Members
		/// <summary>
		/// The model is reset first so that LoadData shows the new defaults; the reverse order
		/// would show the old values.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_Scales).ReloadDefaults();
			this.LoadData();
		}
		#endregion

		#region IChildPrint Members
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			string data = "";

			// Looks up the interface by name, ignoring case. If m_Scales does not implement it, an
			// empty string is returned.
			if(m_Scales.GetType().GetInterface("IChildPrint", true) != null)
				data = ((IChildPrint)m_Scales).GetPrintData(pc);

			return data;
		}
		#endregion

		#region IChildSync Members
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback ErrHandler = new 
				DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
			// Returns the model's result unchanged.
			bool rc = m_Scales.SendToIndicator(indicatorComm, ErrHandler);
			return rc;
		}

		/// <summary>
		/// Reports success whenever GetFromIndicator returns without throwing, then refreshes every
		/// control from the values just read.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			m_Scales.GetFromIndicator(indicatorComm);
			LoadData();
			return true;
		}
		#endregion

		#region IClipboard implementation...
		/// <summary>
		/// The clipboard commands act only when the focused control is a text box, meaning
		/// txtGraduations or the text view; focus on a list box does nothing.
		/// </summary>
		void IClipboard.Cut()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tbox = (TextBoxBase)this.ActiveControl;
				if(tbox.SelectionLength > 0)
					tbox.Cut();
			}
		}
		void IClipboard.Copy()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tbox = (TextBoxBase)this.ActiveControl;
				if(tbox.SelectionLength > 0)
					tbox.Copy();
			}
		}
		void IClipboard.Paste()
		{
			if(this.ActiveControl is TextBoxBase && Clipboard.ContainsText())
			{
				((TextBoxBase)this.ActiveControl).Paste();
			}
		}
		void IClipboard.Undo()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tbox = (TextBoxBase)this.ActiveControl;
				if(tbox.CanUndo)
					tbox.Undo();
			}
		}
		/// <summary>
		/// Uses the same tests as Cut, so the command is enabled exactly when Cut would act.
		/// </summary>
		bool IClipboard.CanCut
		{
			get 
			{
				if(this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0)
					return true;

				return false;
			}
		}
		bool IClipboard.CanCopy
		{
			get
			{
				if(this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0)
					return true;

				return false;
			}
		}
		/// <summary>
		/// Checks only the clipboard, not the focused control, so it can be true while Paste does
		/// nothing because a list box has focus.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get
			{
				return Clipboard.ContainsText();
			}
		}
		bool IClipboard.CanUndo
		{
			get
			{
				if(this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo)
					return true;

				return false;
			}
		}
		#endregion
	}
}

/*
 * Edits per-scale diagnostic settings held in a DiagnosticCollection. The left list shows one
 * entry per Diagnostic, and selecting one makes it the current diagnostic. LoadData then copies
 * its values into the tab pages, setting m_isLoading so the change handlers do not write them
 * back. Each editor's change handler parses the input and writes it straight into the current
 * Diagnostic, except that the noise values go into the collection itself; a failed parse shows an
 * ErrorProvider mark instead. Leave rewrites each box from the stored value. Explicit interface
 * members forward printing, default reload and indicator upload or download to the collection, and
 * SetView swaps the tabs for a read-only text dump.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Text;

using System.Globalization;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	public class DiagnosticsControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IChildSync, IClipboard
	{
		/// <summary>
		/// Subscribed in the constructor and unsubscribed in Dispose; supplies the title label's
		/// tile image.
		/// </summary>
		private AppSettings m_Settings;
		/// <summary>
		/// Supplied by the constructor and may be null; LoadList, SetView and the IChildSync
		/// members check for that.
		/// </summary>
		private DiagnosticCollection m_diagnosticList;
		/// <summary>
		/// Stays null until a list entry is selected, and every editor handler returns early while
		/// it is null.
		/// </summary>
		private Diagnostic m_currentDiagnostic;
		/// <summary>
		/// True only while LoadData is filling the editors, so the TextChanged and CheckedChanged
		/// handlers skip writing to the model.
		/// </summary>
		private bool m_isLoading;
		/// <summary>
		/// Exists only in the text view; SetView creates it on entering that view and disposes it
		/// when returning to ControllerGraphics.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView;
		internal System.Windows.Forms.Panel Panel1;
		internal TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.Panel tabPanel;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
	    private System.Windows.Forms.Splitter splitter1;
	    private System.Windows.Forms.ColumnHeader itemNameColumn;
	    private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
	    private System.Windows.Forms.ListView lvwItemsList;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TextBox uxDriftTime;
		private System.Windows.Forms.Label label6;
		internal System.Windows.Forms.TextBox uxDriftThreshold;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.TextBox uxDriftRange;
		internal System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox uxDriftEnable;
		private System.Windows.Forms.CheckBox uxZrefEnable;
		private System.Windows.Forms.TextBox uxZrefTime;
		private System.Windows.Forms.Label themedLabel1;
		internal System.Windows.Forms.TextBox uxZrefRange;
		internal System.Windows.Forms.Label themedLabel3;
		private System.Windows.Forms.CheckBox uxBalanceEnable;
		internal System.Windows.Forms.TextBox uxBalanceThreshold;
		internal System.Windows.Forms.Label themedLabel4;
		internal System.Windows.Forms.TextBox uxBalanceRange;
		internal System.Windows.Forms.Label themedLabel5;
		private System.Windows.Forms.CheckBox uxNoiseEnable;
		internal System.Windows.Forms.TextBox uxUnderload;
		internal System.Windows.Forms.Label themedLabel8;
		internal System.Windows.Forms.TextBox uxOverload;
		internal System.Windows.Forms.Label themedLabel9;
		private System.Windows.Forms.TextBox uxZrefThreshold;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox uxNoiseGroup;
		private System.Windows.Forms.Label uxGlobalMessage;
		internal System.Windows.Forms.Label themedLabel6;
		private System.Windows.Forms.Label themedLabel2;
		internal System.Windows.Forms.TextBox uxNoiseThreshold;
		private System.Windows.Forms.TextBox uxNoiseTime;
		private System.ComponentModel.IContainer components;

		public DiagnosticsControl(DiagnosticCollection diagnosticCollection)
		{
			InitializeComponent();

			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);

			//theme background image for panels
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
			
			// The column width is set before any items are added, from the list's designer width:
			// 140 - 20 gives 116.
			SizeListColumnHeader();
			m_diagnosticList = diagnosticCollection;
			LoadList();
			if (lvwItemsList.Items.Count > 0)
			{
				// m_currentDiagnostic is set only in lvwItemsList_SelectedIndexChanged, so this
				// selection is what the editors rely on; with an empty collection nothing is
				// selected and every handler stays inert.
				lvwItemsList.Items[0].Selected = true;
			}
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Detaching the handler stops the settings object from calling SettingsChanged on
				// a disposed control.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
				if(components != null)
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DiagnosticsControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.uxZrefThreshold = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.uxZrefEnable = new System.Windows.Forms.CheckBox();
			this.uxZrefTime = new System.Windows.Forms.TextBox();
			this.themedLabel1 = new System.Windows.Forms.Label();
			this.uxZrefRange = new System.Windows.Forms.TextBox();
			this.themedLabel3 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.uxBalanceEnable = new System.Windows.Forms.CheckBox();
			this.uxBalanceThreshold = new System.Windows.Forms.TextBox();
			this.themedLabel4 = new System.Windows.Forms.Label();
			this.uxBalanceRange = new System.Windows.Forms.TextBox();
			this.themedLabel5 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.uxDriftEnable = new System.Windows.Forms.CheckBox();
			this.uxDriftTime = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.uxDriftThreshold = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.uxDriftRange = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.uxNoiseGroup = new System.Windows.Forms.GroupBox();
			this.uxGlobalMessage = new System.Windows.Forms.Label();
			this.themedLabel6 = new System.Windows.Forms.Label();
			this.themedLabel2 = new System.Windows.Forms.Label();
			this.uxNoiseThreshold = new System.Windows.Forms.TextBox();
			this.uxNoiseTime = new System.Windows.Forms.TextBox();
			this.uxNoiseEnable = new System.Windows.Forms.CheckBox();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.uxUnderload = new System.Windows.Forms.TextBox();
			this.themedLabel8 = new System.Windows.Forms.Label();
			this.uxOverload = new System.Windows.Forms.TextBox();
			this.themedLabel9 = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.lvwItemsList = new System.Windows.Forms.ListView();
			this.itemNameColumn = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabPanel.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.uxNoiseGroup.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(672, 36);
			this.Panel1.TabIndex = 1;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(672, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Diagnostics";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabPanel);
			this.Panel2.Controls.Add(this.splitter1);
			this.Panel2.Controls.Add(this.lvwItemsList);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.DockPadding.All = 4;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(672, 492);
			this.Panel2.TabIndex = 0;
			// 
			// tabPanel
			// 
			this.tabPanel.AutoScroll = true;
			this.tabPanel.Controls.Add(this.tabSections);
			this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPanel.Location = new System.Drawing.Point(152, 4);
			this.tabPanel.Name = "tabPanel";
			this.tabPanel.Size = new System.Drawing.Size(512, 480);
			this.tabPanel.TabIndex = 3;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.Controls.Add(this.tabPage2);
			this.tabSections.Controls.Add(this.tabPage3);
			this.tabSections.Controls.Add(this.tabPage4);
			this.tabSections.Controls.Add(this.tabPage5);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(0, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.Controls.Add(this.uxZrefThreshold);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Controls.Add(this.uxZrefEnable);
			this.TabPage1.Controls.Add(this.uxZrefTime);
			this.TabPage1.Controls.Add(this.themedLabel1);
			this.TabPage1.Controls.Add(this.uxZrefRange);
			this.TabPage1.Controls.Add(this.themedLabel3);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "Zero Reference";
			// 
			// uxZrefThreshold
			// 
			this.uxZrefThreshold.Location = new System.Drawing.Point(248, 160);
			this.uxZrefThreshold.Name = "uxZrefThreshold";
			this.uxZrefThreshold.Size = new System.Drawing.Size(184, 21);
			this.uxZrefThreshold.TabIndex = 6;
			this.uxZrefThreshold.Text = "";
			this.uxZrefThreshold.TextChanged += new System.EventHandler(this.uxZrefThreshold_TextChanged);
			this.uxZrefThreshold.Leave += new System.EventHandler(this.uxZrefThreshold_Leave);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(248, 144);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "Threshold (%)";
			// 
			// uxZrefEnable
			// 
			this.uxZrefEnable.BackColor = System.Drawing.Color.Transparent;
			this.uxZrefEnable.Location = new System.Drawing.Point(48, 56);
			this.uxZrefEnable.Name = "uxZrefEnable";
			this.uxZrefEnable.TabIndex = 0;
			this.uxZrefEnable.Text = "Enable";
			this.uxZrefEnable.CheckedChanged += new System.EventHandler(this.uxZrefEnable_CheckedChanged);
			// 
			// uxZrefTime
			// 
			this.uxZrefTime.Location = new System.Drawing.Point(248, 104);
			this.uxZrefTime.Name = "uxZrefTime";
			this.uxZrefTime.Size = new System.Drawing.Size(184, 21);
			this.uxZrefTime.TabIndex = 4;
			this.uxZrefTime.Text = "";
			this.uxZrefTime.TextChanged += new System.EventHandler(this.uxZrefTime_TextChanged);
			this.uxZrefTime.Leave += new System.EventHandler(this.uxZrefTime_Leave);
			// 
			// themedLabel1
			// 
			this.themedLabel1.BackColor = System.Drawing.Color.Transparent;
			this.themedLabel1.Location = new System.Drawing.Point(248, 88);
			this.themedLabel1.Name = "themedLabel1";
			this.themedLabel1.Size = new System.Drawing.Size(176, 16);
			this.themedLabel1.TabIndex = 3;
			this.themedLabel1.Text = "Time (seconds)";
			// 
			// uxZrefRange
			// 
			this.uxZrefRange.Location = new System.Drawing.Point(248, 48);
			this.uxZrefRange.Name = "uxZrefRange";
			this.uxZrefRange.Size = new System.Drawing.Size(184, 21);
			this.uxZrefRange.TabIndex = 2;
			this.uxZrefRange.Text = "";
			this.uxZrefRange.TextChanged += new System.EventHandler(this.uxZrefRange_TextChanged);
			this.uxZrefRange.Leave += new System.EventHandler(this.uxZrefRange_Leave);
			// 
			// themedLabel3
			// 
			this.themedLabel3.BackColor = System.Drawing.Color.Transparent;
			this.themedLabel3.Location = new System.Drawing.Point(248, 32);
			this.themedLabel3.Name = "themedLabel3";
			this.themedLabel3.Size = new System.Drawing.Size(184, 18);
			this.themedLabel3.TabIndex = 1;
			this.themedLabel3.Text = "Range (%)";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.uxBalanceEnable);
			this.tabPage2.Controls.Add(this.uxBalanceThreshold);
			this.tabPage2.Controls.Add(this.themedLabel4);
			this.tabPage2.Controls.Add(this.uxBalanceRange);
			this.tabPage2.Controls.Add(this.themedLabel5);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(476, 394);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Balance";
			// 
			// uxBalanceEnable
			// 
			this.uxBalanceEnable.BackColor = System.Drawing.Color.Transparent;
			this.uxBalanceEnable.Location = new System.Drawing.Point(48, 56);
			this.uxBalanceEnable.Name = "uxBalanceEnable";
			this.uxBalanceEnable.TabIndex = 0;
			this.uxBalanceEnable.Text = "Enable";
			this.uxBalanceEnable.CheckedChanged += new System.EventHandler(this.uxBalanceEnable_CheckedChanged);
			// 
			// uxBalanceThreshold
			// 
			this.uxBalanceThreshold.Location = new System.Drawing.Point(248, 104);
			this.uxBalanceThreshold.Name = "uxBalanceThreshold";
			this.uxBalanceThreshold.Size = new System.Drawing.Size(184, 21);
			this.uxBalanceThreshold.TabIndex = 4;
			this.uxBalanceThreshold.Text = "";
			this.uxBalanceThreshold.TextChanged += new System.EventHandler(this.uxBalanceThreshold_TextChanged);
			this.uxBalanceThreshold.Leave += new System.EventHandler(this.uxBalanceThreshold_Leave);
			// 
			// themedLabel4
			// 
			this.themedLabel4.BackColor = System.Drawing.Color.Transparent;
			this.themedLabel4.Location = new System.Drawing.Point(248, 88);
			this.themedLabel4.Name = "themedLabel4";
			this.themedLabel4.Size = new System.Drawing.Size(184, 18);
			this.themedLabel4.TabIndex = 3;
			this.themedLabel4.Text = "Threshold (%)";
			// 
			// uxBalanceRange
			// 
			this.uxBalanceRange.Location = new System.Drawing.Point(248, 48);
			this.uxBalanceRange.Name = "uxBalanceRange";
			this.uxBalanceRange.Size = new System.Drawing.Size(184, 21);
			this.uxBalanceRange.TabIndex = 2;
			this.uxBalanceRange.Text = "";
			this.uxBalanceRange.TextChanged += new System.EventHandler(this.uxBalanceRange_TextChanged);
			this.uxBalanceRange.Leave += new System.EventHandler(this.uxBalanceRange_Leave);
			// 
			// themedLabel5
			// 
			this.themedLabel5.BackColor = System.Drawing.Color.Transparent;
			this.themedLabel5.Location = new System.Drawing.Point(248, 32);
			this.themedLabel5.Name = "themedLabel5";
			this.themedLabel5.Size = new System.Drawing.Size(184, 18);
			this.themedLabel5.TabIndex = 1;
			this.themedLabel5.Text = "Range (%)";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.uxDriftEnable);
			this.tabPage3.Controls.Add(this.uxDriftTime);
			this.tabPage3.Controls.Add(this.label6);
			this.tabPage3.Controls.Add(this.uxDriftThreshold);
			this.tabPage3.Controls.Add(this.label2);
			this.tabPage3.Controls.Add(this.uxDriftRange);
			this.tabPage3.Controls.Add(this.label4);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(476, 394);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Drift";
			// 
			// uxDriftEnable
			// 
			this.uxDriftEnable.BackColor = System.Drawing.Color.Transparent;
			this.uxDriftEnable.Location = new System.Drawing.Point(48, 56);
			this.uxDriftEnable.Name = "uxDriftEnable";
			this.uxDriftEnable.TabIndex = 0;
			this.uxDriftEnable.Text = "Enable";
			this.uxDriftEnable.CheckedChanged += new System.EventHandler(this.uxDriftEnable_CheckedChanged);
			// 
			// uxDriftTime
			// 
			this.uxDriftTime.Location = new System.Drawing.Point(248, 160);
			this.uxDriftTime.Name = "uxDriftTime";
			this.uxDriftTime.Size = new System.Drawing.Size(184, 21);
			this.uxDriftTime.TabIndex = 6;
			this.uxDriftTime.Text = "";
			this.uxDriftTime.TextChanged += new System.EventHandler(this.uxDriftTime_TextChanged);
			this.uxDriftTime.Leave += new System.EventHandler(this.uxDriftTime_Leave);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(248, 144);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(176, 16);
			this.label6.TabIndex = 5;
			this.label6.Text = "Time (seconds)";
			// 
			// uxDriftThreshold
			// 
			this.uxDriftThreshold.Location = new System.Drawing.Point(248, 104);
			this.uxDriftThreshold.Name = "uxDriftThreshold";
			this.uxDriftThreshold.Size = new System.Drawing.Size(184, 21);
			this.uxDriftThreshold.TabIndex = 4;
			this.uxDriftThreshold.Text = "";
			this.uxDriftThreshold.TextChanged += new System.EventHandler(this.uxDriftThreshold_TextChanged);
			this.uxDriftThreshold.Leave += new System.EventHandler(this.uxDriftThreshold_Leave);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(248, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 18);
			this.label2.TabIndex = 3;
			this.label2.Text = "Threshold (%)";
			// 
			// uxDriftRange
			// 
			this.uxDriftRange.Location = new System.Drawing.Point(248, 48);
			this.uxDriftRange.Name = "uxDriftRange";
			this.uxDriftRange.Size = new System.Drawing.Size(184, 21);
			this.uxDriftRange.TabIndex = 2;
			this.uxDriftRange.Text = "";
			this.uxDriftRange.TextChanged += new System.EventHandler(this.uxDriftRange_TextChanged);
			this.uxDriftRange.Leave += new System.EventHandler(this.uxDriftRange_Leave);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(248, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(184, 18);
			this.label4.TabIndex = 1;
			this.label4.Text = "Range (%)";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.uxNoiseGroup);
			this.tabPage4.Controls.Add(this.uxNoiseEnable);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(476, 394);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Noise";
			// 
			// uxNoiseGroup
			// 
			this.uxNoiseGroup.BackColor = System.Drawing.SystemColors.Control;
			this.uxNoiseGroup.Controls.Add(this.uxGlobalMessage);
			this.uxNoiseGroup.Controls.Add(this.themedLabel6);
			this.uxNoiseGroup.Controls.Add(this.themedLabel2);
			this.uxNoiseGroup.Controls.Add(this.uxNoiseThreshold);
			this.uxNoiseGroup.Controls.Add(this.uxNoiseTime);
			this.uxNoiseGroup.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.uxNoiseGroup.Location = new System.Drawing.Point(208, 32);
			this.uxNoiseGroup.Name = "uxNoiseGroup";
			this.uxNoiseGroup.Size = new System.Drawing.Size(216, 192);
			this.uxNoiseGroup.TabIndex = 11;
			this.uxNoiseGroup.TabStop = false;
			this.uxNoiseGroup.Text = "Global Noise Settings";
			// 
			// uxGlobalMessage
			// 
			this.uxGlobalMessage.Location = new System.Drawing.Point(16, 26);
			this.uxGlobalMessage.Name = "uxGlobalMessage";
			this.uxGlobalMessage.Size = new System.Drawing.Size(184, 40);
			this.uxGlobalMessage.TabIndex = 10;
			this.uxGlobalMessage.Text = "These settings are configured globally for all scales.";
			// 
			// themedLabel6
			// 
			this.themedLabel6.BackColor = System.Drawing.SystemColors.Control;
			this.themedLabel6.Location = new System.Drawing.Point(16, 74);
			this.themedLabel6.Name = "themedLabel6";
			this.themedLabel6.Size = new System.Drawing.Size(184, 16);
			this.themedLabel6.TabIndex = 6;
			this.themedLabel6.Text = "Threshold (uV)";
			// 
			// themedLabel2
			// 
			this.themedLabel2.BackColor = System.Drawing.SystemColors.Control;
			this.themedLabel2.Location = new System.Drawing.Point(16, 130);
			this.themedLabel2.Name = "themedLabel2";
			this.themedLabel2.Size = new System.Drawing.Size(176, 16);
			this.themedLabel2.TabIndex = 8;
			this.themedLabel2.Text = "Time (seconds)";
			// 
			// uxNoiseThreshold
			// 
			this.uxNoiseThreshold.Location = new System.Drawing.Point(16, 90);
			this.uxNoiseThreshold.Name = "uxNoiseThreshold";
			this.uxNoiseThreshold.Size = new System.Drawing.Size(184, 21);
			this.uxNoiseThreshold.TabIndex = 7;
			this.uxNoiseThreshold.Text = "";
			this.uxNoiseThreshold.TextChanged += new System.EventHandler(this.uxNoiseThreshold_TextChanged);
			this.uxNoiseThreshold.Leave += new System.EventHandler(this.uxNoiseThreshold_Leave);
			// 
			// uxNoiseTime
			// 
			this.uxNoiseTime.Location = new System.Drawing.Point(16, 146);
			this.uxNoiseTime.Name = "uxNoiseTime";
			this.uxNoiseTime.Size = new System.Drawing.Size(184, 21);
			this.uxNoiseTime.TabIndex = 9;
			this.uxNoiseTime.Text = "";
			this.uxNoiseTime.TextChanged += new System.EventHandler(this.uxNoiseTime_TextChanged);
			this.uxNoiseTime.Leave += new System.EventHandler(this.uxNoiseTime_Leave);
			// 
			// uxNoiseEnable
			// 
			this.uxNoiseEnable.BackColor = System.Drawing.Color.Transparent;
			this.uxNoiseEnable.Location = new System.Drawing.Point(48, 56);
			this.uxNoiseEnable.Name = "uxNoiseEnable";
			this.uxNoiseEnable.TabIndex = 0;
			this.uxNoiseEnable.Text = "Enable";
			this.uxNoiseEnable.CheckedChanged += new System.EventHandler(this.uxNoiseEnable_CheckedChanged);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.uxUnderload);
			this.tabPage5.Controls.Add(this.themedLabel8);
			this.tabPage5.Controls.Add(this.uxOverload);
			this.tabPage5.Controls.Add(this.themedLabel9);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(476, 394);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "Other";
			// 
			// uxUnderload
			// 
			this.uxUnderload.Location = new System.Drawing.Point(32, 112);
			this.uxUnderload.Name = "uxUnderload";
			this.uxUnderload.Size = new System.Drawing.Size(184, 21);
			this.uxUnderload.TabIndex = 3;
			this.uxUnderload.Text = "";
			this.uxUnderload.TextChanged += new System.EventHandler(this.uxUnderload_TextChanged);
			this.uxUnderload.Leave += new System.EventHandler(this.uxUnderload_Leave);
			// 
			// themedLabel8
			// 
			this.themedLabel8.BackColor = System.Drawing.Color.Transparent;
			this.themedLabel8.Location = new System.Drawing.Point(32, 96);
			this.themedLabel8.Name = "themedLabel8";
			this.themedLabel8.Size = new System.Drawing.Size(184, 18);
			this.themedLabel8.TabIndex = 2;
			this.themedLabel8.Text = "Scale Underload Threshold (%)";
			// 
			// uxOverload
			// 
			this.uxOverload.Location = new System.Drawing.Point(32, 48);
			this.uxOverload.Name = "uxOverload";
			this.uxOverload.Size = new System.Drawing.Size(184, 21);
			this.uxOverload.TabIndex = 1;
			this.uxOverload.Text = "";
			this.uxOverload.TextChanged += new System.EventHandler(this.uxOverload_TextChanged);
			this.uxOverload.Leave += new System.EventHandler(this.uxOverload_Leave);
			// 
			// themedLabel9
			// 
			this.themedLabel9.BackColor = System.Drawing.Color.Transparent;
			this.themedLabel9.Location = new System.Drawing.Point(32, 32);
			this.themedLabel9.Name = "themedLabel9";
			this.themedLabel9.Size = new System.Drawing.Size(184, 18);
			this.themedLabel9.TabIndex = 0;
			this.themedLabel9.Text = "Scale Overload Threshold (%)";
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(144, 4);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 480);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
			// 
			// lvwItemsList
			// 
			this.lvwItemsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.itemNameColumn});
			this.lvwItemsList.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwItemsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvwItemsList.HideSelection = false;
			this.lvwItemsList.Location = new System.Drawing.Point(4, 4);
			this.lvwItemsList.MultiSelect = false;
			this.lvwItemsList.Name = "lvwItemsList";
			this.lvwItemsList.Size = new System.Drawing.Size(140, 480);
			this.lvwItemsList.SmallImageList = this.imageList1;
			this.lvwItemsList.TabIndex = 0;
			this.lvwItemsList.View = System.Windows.Forms.View.Details;
			this.lvwItemsList.SelectedIndexChanged += new System.EventHandler(this.lvwItemsList_SelectedIndexChanged);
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
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			this.ErrorProvider1.DataMember = "";
			// 
			// DiagnosticsControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "DiagnosticsControl";
			this.Size = new System.Drawing.Size(672, 528);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.uxNoiseGroup.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	
		/// <summary>
		/// Passed as the download error callback in SendToIndicator; it returns false for every
		/// command.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		private void LoadData()
		{
			if (m_currentDiagnostic == null)
				return;

			// Setting Checked and Text below raises the change handlers, which would otherwise
			// reparse these values and write them back into the model.
			m_isLoading = true;

			/* Zero Reference */
			this.uxZrefEnable.Checked = (String.Compare(m_currentDiagnostic.ZrefEnable, "ON", true, CultureInfo.InvariantCulture ) == 0);
			this.uxZrefRange.Text = m_currentDiagnostic.ZrefRange.ToString();
			this.uxZrefTime.Text = m_currentDiagnostic.ZrefTime.ToString();
			this.uxZrefThreshold.Text = m_currentDiagnostic.ZrefThreshold.ToString();

			/* Balance */
			this.uxBalanceEnable.Checked = (String.Compare(m_currentDiagnostic.UnbalEnable, "ON", true, CultureInfo.InvariantCulture ) == 0);
			this.uxBalanceRange.Text = m_currentDiagnostic.UnbalRange.ToString();
			this.uxBalanceThreshold.Text = m_currentDiagnostic.UnbalThreshold.ToString();

			/* Drift */
			this.uxDriftEnable.Checked = (String.Compare(m_currentDiagnostic.DriftEnable, "ON", true, CultureInfo.InvariantCulture ) == 0);
			this.uxDriftRange.Text = m_currentDiagnostic.DriftRange.ToString();
			this.uxDriftThreshold.Text = m_currentDiagnostic.DriftThreshold.ToString();
			this.uxDriftTime.Text = m_currentDiagnostic.DriftTime.ToString();

			/* Noise */
			this.uxNoiseEnable.Checked = (String.Compare(m_currentDiagnostic.NoiseEnable, "ON", true, CultureInfo.InvariantCulture ) == 0);
			// Noise threshold and time are read from the collection rather than the current
			// diagnostic, so every scale shows the same two values.
			this.uxNoiseThreshold.Text = m_diagnosticList.NoiseThreshold.ToString();
			this.uxNoiseTime.Text = m_diagnosticList.NoiseTime.ToString();

			/* Other */
			this.uxOverload.Text = m_currentDiagnostic.Overload.ToString();
			this.uxUnderload.Text = m_currentDiagnostic.Underload.ToString();

			m_isLoading = false;
		}

		private void LoadList()
		{
			lvwItemsList.BeginUpdate();
			lvwItemsList.Items.Clear();

			if (m_diagnosticList != null )
			{
				foreach (Diagnostic diag in m_diagnosticList)
				{
					ListViewItem lvItem = new ListViewItem();
					// The scale number is shown one higher, so DiagnosticScaleNumber 0 appears as
					// "Scale Diagnostic #1".
					lvItem.Text = "Scale Diagnostic #" + (diag.DiagnosticScaleNumber + 1).ToString();
					// The Diagnostic reference kept in Tag is what
					// lvwItemsList_SelectedIndexChanged reads back to choose the current
					// diagnostic.
					lvItem.Tag = diag;
					lvItem.ImageIndex = 0;
					lvwItemsList.Items.Add(lvItem);
				}
			}
			lvwItemsList.EndUpdate();
		}

		private void SizeListColumnHeader()
		{
			try
			{
				// The 20 pixels leave room beside the single column; any exception from the resize
				// is swallowed, so a failed resize leaves the old width.
				itemNameColumn.Width = (lvwItemsList.Width - 20);
			}
			catch
			{
			}
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Only the selected scale is printed. With no scale selected the output is empty.
			if (m_currentDiagnostic == null)
				return String.Empty;
			// Printing is delegated entirely to the selected Diagnostic.
			return m_currentDiagnostic.GetPrintData(pc);
		}

		public void SetView(ChildViewType newView)
		{
			this.SuspendLayout();
			// ControllerGraphics shows the editable tabs; any other view value shows the plain
			// text view.
			if (newView == ChildViewType.ControllerGraphics)
			{
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					tabPanel.Controls.Remove(m_rtfTextView);
					// The text box is removed and disposed, so its next creation starts from fresh
					// collection text.
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else
			{
				// Only built when absent, so repeated calls with a non-graphics view neither
				// rebuild the box nor refresh its text.
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;
					m_rtfTextView = new System.Windows.Forms.RichTextBox();
					m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
					m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
					tabPanel.Controls.Add(m_rtfTextView);
					// The text is captured once at creation; edits made afterwards do not appear
					// until the view is switched away and back.
					m_rtfTextView.Text = (m_diagnosticList != null) ? m_diagnosticList.GetTextViewData() : String.Empty;
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout(true);
		}

		void IReloadDefaults.ReloadDefaults()
		{
			// With no scale selected nothing is reset, even though the reset below applies to the
			// whole collection.
			if (m_currentDiagnostic == null)
				return;

			m_diagnosticList.ReloadDefaults();
			// Refreshes the editors for the selected scale only; the other scales are read when
			// they are next selected.
			LoadData();
		}

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback downloadErrorHandlerCallback  = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
			// A missing collection counts as a successful upload.
			if (m_diagnosticList == null)
				return true;
			return m_diagnosticList.SendToIndicator(indicatorComm,downloadErrorHandlerCallback);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			if (m_diagnosticList == null)
				return true;
			bool retVal = m_diagnosticList.GetFromIndicator(indicatorComm);
			// The editors are refreshed whether or not the download succeeded, and LoadData does
			// nothing while no scale is selected.
			LoadData();
			return retVal;
		}

		void IClipboard.Cut()
		{
			// Clipboard commands act only when a text box has focus; any other focused control
			// makes them do nothing.
			if (this.ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				TextBoxBase txtControl = (TextBoxBase)(this.ActiveControl);
				// Cut runs only when some text is selected, matching CanCut.
				if (txtControl.SelectionLength > 0)
					txtControl.Cut();
			}
		}

		void IClipboard.Copy()
		{
			if (this.ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				TextBoxBase txtControl = (TextBoxBase)(this.ActiveControl);
				if (txtControl.SelectionLength > 0)
					txtControl.Copy();
			}
		}

		void IClipboard.Paste()
		{
			if (this.ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				// Paste runs only when the clipboard holds text, so non-text clipboard content
				// leaves the box unchanged.
				IDataObject iData = Clipboard.GetDataObject();
				// Determines if there is any text in the Clipboard to paste into the text box.
				if (iData.GetDataPresent(DataFormats.Text) == true)
					((TextBoxBase)(this.ActiveControl)).Paste();
			}
		}

		void IClipboard.Undo()
		{
			if (this.ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				TextBoxBase txtControl = (TextBoxBase)(this.ActiveControl);
				if (txtControl.CanUndo == true)
					txtControl.Undo();
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				return ((this.ActiveControl is System.Windows.Forms.TextBoxBase) &&
						(((TextBoxBase)(this.ActiveControl)).SelectionLength > 0));
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return ((this.ActiveControl is System.Windows.Forms.TextBoxBase) &&
						(((TextBoxBase)(this.ActiveControl)).SelectionLength > 0));
			}
		}

		bool IClipboard.CanPaste
		{
			// Unlike Paste, this reports clipboard text even when the focused control is not a
			// text box.
			get { return Clipboard.GetDataObject().GetDataPresent(DataFormats.Text); }
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return ((this.ActiveControl is System.Windows.Forms.TextBoxBase) &&
						((TextBoxBase)(this.ActiveControl)).CanUndo);
			}
		}


		#region Events

		private void SettingsChanged(object sender, EventArgs e)
		{
			//theme background image for panels
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			// Re-applies the same two settings the constructor set, so theme changes reach the
			// title label after construction.
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Keeps the single column fitted to the list's new width after the user drags the
			// splitter.
			SizeListColumnHeader();		
		}

		private void lvwItemsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Deselection events with nothing selected are ignored, so the previous diagnostic
			// stays current and its values stay shown.
			if (lvwItemsList.SelectedItems.Count > 0)
			{
				m_currentDiagnostic = lvwItemsList.SelectedItems[0].Tag as Diagnostic;
				LoadData();
			}
		}

	/// <summary>
	/// Runs on every keystroke: text that parses in the current culture is stored at once, and text
	/// that fails, such as an empty box, leaves the previous model value in place and shows an
	/// error mark.
	/// </summary>
	private void uxZrefRange_TextChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		if (m_currentDiagnostic == null)
			return;

		try
		{
			m_currentDiagnostic.ZrefRange = Double.Parse(uxZrefRange.Text, CultureInfo.CurrentCulture);
			ErrorProvider1.SetError(uxZrefRange, "");
		}
		catch
		{
			ErrorProvider1.SetError(uxZrefRange, "Value out of range.");
		}
	}

	private void uxZrefRange_Leave(object sender, System.EventArgs e)
	{
		if (m_currentDiagnostic == null)
			return;
			
		// Replacing the text reverts any unparsed input; this raises TextChanged, which reparses
		// the stored value and clears the error mark.
		uxZrefRange.Text = m_currentDiagnostic.ZrefRange.ToString();
	}

	private void uxZrefTime_TextChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		if (m_currentDiagnostic == null)
			return;

		try
		{
			// Time values are parsed as whole numbers, so input such as "2.5" is rejected and the
			// previous time is kept.
			m_currentDiagnostic.ZrefTime = Int32.Parse(uxZrefTime.Text, CultureInfo.CurrentCulture);
			ErrorProvider1.SetError(uxZrefTime, "");
		}
		catch
		{
			ErrorProvider1.SetError(uxZrefTime, "Value out of range.");
		}
	}

	private void uxZrefTime_Leave(object sender, System.EventArgs e)
	{
		if (m_currentDiagnostic == null)
			return;

		uxZrefTime.Text = m_currentDiagnostic.ZrefTime.ToString();
	}

	private void uxZrefEnable_CheckedChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		if (m_currentDiagnostic == null)
			return;

		// Writes mixed-case "On" or "Off"; LoadData compares case-insensitively, so the box
		// reloads correctly either way.
		m_currentDiagnostic.ZrefEnable = (this.uxZrefEnable.Checked) ? "On" : "Off";
	}

	private void uxZrefThreshold_TextChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		if (m_currentDiagnostic == null)
			return;

		try
		{
			// Stores the zero reference threshold on the current diagnostic only; other scales
			// keep their own values.
			m_currentDiagnostic.ZrefThreshold = Double.Parse(uxZrefThreshold.Text, CultureInfo.CurrentCulture);
			ErrorProvider1.SetError(uxZrefThreshold, "");
		}
		catch
		{
			ErrorProvider1.SetError(uxZrefThreshold, "Value out of range.");
		}
	}

	private void uxZrefThreshold_Leave(object sender, System.EventArgs e)
	{
		if (m_currentDiagnostic == null)
			return;
			
		// Reverts unparsed threshold text to the stored value, and the raised TextChanged clears
		// any error mark.
		uxZrefThreshold.Text = m_currentDiagnostic.ZrefThreshold.ToString();
	}

	private void uxBalanceRange_TextChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		if (m_currentDiagnostic == null)
			return;

		try
		{
			// The Balance tab's editors map to the diagnostic's Unbal properties.
			m_currentDiagnostic.UnbalRange = Double.Parse(uxBalanceRange.Text, CultureInfo.CurrentCulture);
			ErrorProvider1.SetError(uxBalanceRange, "");
		}
		catch
		{
			ErrorProvider1.SetError(uxBalanceRange, "Value out of range.");
		}
	}

	private void uxBalanceRange_Leave(object sender, System.EventArgs e)
	{
		if (m_currentDiagnostic == null)
			return;

		// Restores the balance range from UnbalRange, discarding any text that failed to parse.
		uxBalanceRange.Text = m_currentDiagnostic.UnbalRange.ToString();
	}

	private void uxBalanceThreshold_TextChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		if (m_currentDiagnostic == null)
			return;

		try
		{
			m_currentDiagnostic.UnbalThreshold = Double.Parse(uxBalanceThreshold.Text, CultureInfo.CurrentCulture);
			ErrorProvider1.SetError(uxBalanceThreshold, "");
		}
		catch
		{
			ErrorProvider1.SetError(uxBalanceThreshold, "Value out of range.");
		}
	}

	private void uxBalanceThreshold_Leave(object sender, System.EventArgs e)
	{
		if (m_currentDiagnostic == null)
			return;

		// Restores the balance threshold from UnbalThreshold when focus leaves.
		uxBalanceThreshold.Text = m_currentDiagnostic.UnbalThreshold.ToString();
	}

	private void uxBalanceEnable_CheckedChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		if (m_currentDiagnostic == null)
			return;

		// Same "On" or "Off" convention as the other Enable boxes.
		m_currentDiagnostic.UnbalEnable = (this.uxBalanceEnable.Checked) ? "On" : "Off";
	}

	private void uxDriftRange_TextChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		if (m_currentDiagnostic == null)
			return;

		try
		{
			// Drift range is parsed as a double in the current culture and stored on the current
			// diagnostic.
			m_currentDiagnostic.DriftRange = Double.Parse(uxDriftRange.Text, CultureInfo.CurrentCulture);
			ErrorProvider1.SetError(uxDriftRange, "");
		}
		catch
		{
			ErrorProvider1.SetError(uxDriftRange, "Value out of range.");
		}
	}

	private void uxDriftRange_Leave(object sender, System.EventArgs e)
	{
		if (m_currentDiagnostic == null)
			return;
			
		// Restores the drift range from the model when focus leaves the box.
		uxDriftRange.Text = m_currentDiagnostic.DriftRange.ToString();
	}

	private void uxDriftThreshold_TextChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		if (m_currentDiagnostic == null)
			return;

		try
		{
			m_currentDiagnostic.DriftThreshold = Double.Parse(uxDriftThreshold.Text, CultureInfo.CurrentCulture);
			ErrorProvider1.SetError(uxDriftThreshold, "");
		}
		catch
		{
			ErrorProvider1.SetError(uxDriftThreshold, "Value out of range.");
		}
	}

	private void uxDriftThreshold_Leave(object sender, System.EventArgs e)
	{
		if (m_currentDiagnostic == null)
			return;
			
		uxDriftThreshold.Text = m_currentDiagnostic.DriftThreshold.ToString();
	}

	private void uxDriftTime_TextChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		if (m_currentDiagnostic == null)
			return;

		try
		{
			// Drift time, like the other time fields, accepts whole numbers only.
			m_currentDiagnostic.DriftTime = Int32.Parse(uxDriftTime.Text, CultureInfo.CurrentCulture);
			ErrorProvider1.SetError(uxDriftTime, "");
		}
		catch
		{
			ErrorProvider1.SetError(uxDriftTime, "Value out of range.");
		}
	}

	private void uxDriftTime_Leave(object sender, System.EventArgs e)
	{
		if (m_currentDiagnostic == null)
			return;

		// Restores the drift time from the model, so rejected decimal input disappears.
		uxDriftTime.Text = m_currentDiagnostic.DriftTime.ToString();
	}

	private void uxDriftEnable_CheckedChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		if (m_currentDiagnostic == null)
			return;

		// Drift enable is kept per diagnostic, unlike the noise threshold and time.
		m_currentDiagnostic.DriftEnable = (this.uxDriftEnable.Checked) ? "On" : "Off";
	}

	private void uxNoiseThreshold_TextChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		// A selected scale is still required even though the value is written to the collection
		// rather than to that scale.
		if (m_currentDiagnostic == null)
			return;

		try
		{
			// Stored on the collection, so a change here applies to every scale's Noise tab.
			m_diagnosticList.NoiseThreshold = Double.Parse(uxNoiseThreshold.Text, CultureInfo.CurrentCulture);
			ErrorProvider1.SetError(uxNoiseThreshold, "");
		}
		catch
		{
			ErrorProvider1.SetError(uxNoiseThreshold, "Value out of range.");
		}
	}

	private void uxNoiseThreshold_Leave(object sender, System.EventArgs e)
	{
		if (m_currentDiagnostic == null)
			return;

		// Reverts to the collection-wide value, which is the same whichever scale is selected.
		uxNoiseThreshold.Text = m_diagnosticList.NoiseThreshold.ToString();
	}

	private void uxNoiseTime_TextChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		if (m_currentDiagnostic == null)
			return;

		try
		{
			// Noise time is collection-wide and parsed as a whole number.
			m_diagnosticList.NoiseTime = Int32.Parse(uxNoiseTime.Text, CultureInfo.CurrentCulture);
			ErrorProvider1.SetError(uxNoiseTime, "");
		}
		catch
		{
			ErrorProvider1.SetError(uxNoiseTime, "Value out of range.");
		}
	}

	private void uxNoiseTime_Leave(object sender, System.EventArgs e)
	{
		if (m_currentDiagnostic == null)
			return;

		uxNoiseTime.Text = m_diagnosticList.NoiseTime.ToString();
	}

	private void uxNoiseEnable_CheckedChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		if (m_currentDiagnostic == null)
			return;

		// Only the noise enable flag is per scale; the threshold and time beside it are shared.
		m_currentDiagnostic.NoiseEnable = (this.uxNoiseEnable.Checked) ? "On" : "Off";
	}

	private void uxOverload_TextChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		if (m_currentDiagnostic == null)
			return;

		try
		{
			// Overload percentage is stored per diagnostic; any text that parses as a double is
			// accepted here.
			m_currentDiagnostic.Overload = Double.Parse(uxOverload.Text, CultureInfo.CurrentCulture);
			ErrorProvider1.SetError(uxOverload, "");
		}
		catch
		{
			ErrorProvider1.SetError(uxOverload, "Value out of range.");
		}
	}

	private void uxOverload_Leave(object sender, System.EventArgs e)
	{
		if (m_currentDiagnostic == null)
			return;

		// Restores the overload value from the current diagnostic when focus leaves.
		uxOverload.Text = m_currentDiagnostic.Overload.ToString();
	}

	private void uxUnderload_TextChanged(object sender, System.EventArgs e)
	{
		if (m_isLoading)
			return;

		if (m_currentDiagnostic == null)
			return;

		try
		{
			// Underload percentage follows the same parse-and-store pattern as overload.
			m_currentDiagnostic.Underload = Double.Parse(uxUnderload.Text, CultureInfo.CurrentCulture);
			ErrorProvider1.SetError(uxUnderload, "");
		}
		catch
		{
			ErrorProvider1.SetError(uxUnderload, "Value out of range.");
		}
	}

	private void uxUnderload_Leave(object sender, System.EventArgs e)
	{
		if (m_currentDiagnostic == null)
			return;

		// Restores the underload value from the model, clearing rejected input and, through
		// TextChanged, its error mark.
		uxUnderload.Text = m_currentDiagnostic.Underload.ToString();
	}

		#endregion
	}
}

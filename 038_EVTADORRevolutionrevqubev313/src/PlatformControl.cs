/*
 * Lets the user pick one of the indicator's platforms, edit its general settings, and assign load
 * cells to it in a chosen order. The left list holds every platform, and selecting one makes it
 * the current platform. LoadData then copies its values into the General tab, the assigned-cell
 * list and the section diagram, with m_isLoading set so the change handlers do not write those
 * values back. Edits write straight into the current platform and show any parse or setter error
 * next to the field. Leaving a field restores the platform's stored value. The tree offers only
 * cells not yet used by any platform, and it is rebuilt after every add or remove.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube.v313
{
	/// <summary>
	/// Platform configuration and load cell assignment.
	/// </summary>
	public class PlatformControl : DataControlBase, IChildPrint, IChildSync, IReloadDefaults
	{
		private Indicator m_Indicator = null;
		private System.Windows.Forms.ListView lvwPlatform;
		private System.Windows.Forms.Splitter splitter1;
		/// <summary>
		/// True only while LoadData fills the controls, so that TextChanged and
		/// SelectedIndexChanged handlers skip writing the values they were just given back into the
		/// platform.
		/// </summary>
		private bool m_isLoading = false;
		private System.Windows.Forms.TabControl tabSections;
		private System.Windows.Forms.TabPage TabSetup;
		private System.Windows.Forms.GroupBox grpSection;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Button button10;
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.Button button12;
		private System.Windows.Forms.Button button13;
		private System.Windows.Forms.Button button14;
		private System.Windows.Forms.Button button15;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.ListView lvwAssignedCells;
		private TreeViewMS tvwAvailableCells;
		private System.Windows.Forms.Label lbllabel3;
		private System.Windows.Forms.Label lbllabel1;
		private System.Windows.Forms.Panel dataPanel;
		/// <summary>
		/// Platform shown and edited by every handler; null until a platform row is selected, and
		/// every handler checks for that before touching it.
		/// </summary>
		private Platform m_currentPlatform = null;
		private System.Windows.Forms.TabPage TabGeneral;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txtAveraging;
		private System.Windows.Forms.TextBox txtFilterDeact;
		private System.Windows.Forms.TextBox txtCapacity;
		private System.Windows.Forms.ImageList treeImageList;
		private System.Windows.Forms.Label labellink1;
		private System.Windows.Forms.Label labellink2;
		private System.Windows.Forms.Label labellink3;
		private System.Windows.Forms.Label labellink4;
		private System.Windows.Forms.Label labellink5;
		private System.Windows.Forms.Label labellink6;
		private System.Windows.Forms.Label labellink7;
		private System.Windows.Forms.Label labellink8;
		private System.Windows.Forms.Label labellink9;
		private System.Windows.Forms.Label labellink10;
		private System.Windows.Forms.Label labellink11;
		private System.Windows.Forms.Label labellink12;
		private System.Windows.Forms.Label labellink13;
		private System.Windows.Forms.Label labellink14;
		private System.Windows.Forms.Label labelpair1;
		private System.Windows.Forms.Label labelpair2;
		private System.Windows.Forms.Label labelpair3;
		private System.Windows.Forms.Label labelpair4;
		private System.Windows.Forms.Label labelpair5;
		private System.Windows.Forms.Label labelpair6;
		private System.Windows.Forms.Label labelpair7;
		private System.Windows.Forms.Label labelpair8;
		/// <summary>
		/// The eight vertical labels between the top and bottom button rows, one per column;
		/// DisplaySectionLinks shows only these when the section type is Paired.
		/// </summary>
		private System.Collections.ArrayList m_PairedLabels = new System.Collections.ArrayList();
		/// <summary>
		/// The fourteen horizontal link labels between neighbouring buttons, plus the leftmost and
		/// rightmost vertical labels, so the lit labels form a closed ring around both rows.
		/// </summary>
		private System.Collections.ArrayList m_CircleLabels = new System.Collections.ArrayList();
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lbllabel2;
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.Button btnUp;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button0;
		private System.Windows.Forms.ComboBox decimalPointList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox stabilityValue;
		private System.Windows.Forms.ListBox platformSectionTypeList;
		internal System.Windows.Forms.Label label9;

		public PlatformControl(Indicator QubeIndicator)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			Initialize();
			m_Indicator = QubeIndicator;

			// Runs after m_Indicator is assigned because loading platforms and cells reads it.
			InitializeControls();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Detaches from the current platform's DataChanged event so the platform no longer
				// calls back into this disposed control.
				RemoveHandlers();

				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PlatformControl));
			this.dataPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabGeneral = new System.Windows.Forms.TabPage();
			this.platformSectionTypeList = new System.Windows.Forms.ListBox();
			this.label9 = new System.Windows.Forms.Label();
			this.stabilityValue = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.decimalPointList = new System.Windows.Forms.ComboBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lbllabel2 = new System.Windows.Forms.Label();
			this.txtAveraging = new System.Windows.Forms.TextBox();
			this.txtFilterDeact = new System.Windows.Forms.TextBox();
			this.txtCapacity = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.TabSetup = new System.Windows.Forms.TabPage();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.grpSection = new System.Windows.Forms.GroupBox();
			this.labelpair8 = new System.Windows.Forms.Label();
			this.labelpair7 = new System.Windows.Forms.Label();
			this.labelpair6 = new System.Windows.Forms.Label();
			this.labelpair5 = new System.Windows.Forms.Label();
			this.labelpair4 = new System.Windows.Forms.Label();
			this.labelpair3 = new System.Windows.Forms.Label();
			this.labelpair2 = new System.Windows.Forms.Label();
			this.labelpair1 = new System.Windows.Forms.Label();
			this.labellink14 = new System.Windows.Forms.Label();
			this.labellink13 = new System.Windows.Forms.Label();
			this.labellink12 = new System.Windows.Forms.Label();
			this.labellink11 = new System.Windows.Forms.Label();
			this.labellink10 = new System.Windows.Forms.Label();
			this.labellink9 = new System.Windows.Forms.Label();
			this.labellink8 = new System.Windows.Forms.Label();
			this.labellink7 = new System.Windows.Forms.Label();
			this.labellink6 = new System.Windows.Forms.Label();
			this.labellink5 = new System.Windows.Forms.Label();
			this.labellink4 = new System.Windows.Forms.Label();
			this.labellink3 = new System.Windows.Forms.Label();
			this.labellink2 = new System.Windows.Forms.Label();
			this.labellink1 = new System.Windows.Forms.Label();
			this.button15 = new System.Windows.Forms.Button();
			this.button14 = new System.Windows.Forms.Button();
			this.button13 = new System.Windows.Forms.Button();
			this.button12 = new System.Windows.Forms.Button();
			this.button11 = new System.Windows.Forms.Button();
			this.button10 = new System.Windows.Forms.Button();
			this.button9 = new System.Windows.Forms.Button();
			this.button8 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.button0 = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lvwAssignedCells = new System.Windows.Forms.ListView();
			this.treeImageList = new System.Windows.Forms.ImageList(this.components);
			this.tvwAvailableCells = new EVTADOR.Revolution.revqube.v313.TreeViewMS();
			this.lbllabel3 = new System.Windows.Forms.Label();
			this.lbllabel1 = new System.Windows.Forms.Label();
			this.lvwPlatform = new System.Windows.Forms.ListView();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.contentPanel.SuspendLayout();
			this.dataPanel.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabGeneral.SuspendLayout();
			this.TabSetup.SuspendLayout();
			this.grpSection.SuspendLayout();
			// 
			// lblTitle
			// 
			((System.Windows.Forms.Label)(this.lblTitle)).Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			((System.Windows.Forms.Control)(this.lblTitle)).Name = "lblTitle";
			((System.Windows.Forms.Control)(this.lblTitle)).TabIndex = 0;
			((System.Windows.Forms.Control)(this.lblTitle)).Text = "Platform Configuration";
			// 
			// titlePanel
			// 
			this.titlePanel.Name = "titlePanel";
			// 
			// contentPanel
			// 
			this.contentPanel.AutoScroll = false;
			this.contentPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.splitter1,
																					   this.dataPanel,
																					   this.lvwPlatform});
			this.contentPanel.DockPadding.All = 4;
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = new System.Drawing.Size(720, 528);
			// 
			// dataPanel
			// 
			this.dataPanel.AutoScroll = true;
			this.dataPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.tabSections});
			this.dataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataPanel.Location = new System.Drawing.Point(154, 4);
			this.dataPanel.Name = "dataPanel";
			this.dataPanel.Size = new System.Drawing.Size(558, 516);
			this.dataPanel.TabIndex = 1;
			// 
			// tabSections
			// 
			this.tabSections.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.TabSetup,
																					  this.TabGeneral});
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(8, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(502, 458);
			this.tabSections.TabIndex = 0;
			// 
			// TabGeneral
			// 
			this.TabGeneral.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.platformSectionTypeList,
																					 this.label9,
																					 this.stabilityValue,
																					 this.label1,
																					 this.decimalPointList,
																					 this.txtName,
																					 this.lbllabel2,
																					 this.txtAveraging,
																					 this.txtFilterDeact,
																					 this.txtCapacity,
																					 this.label12,
																					 this.label13,
																					 this.label14,
																					 this.label16});
			this.TabGeneral.Location = new System.Drawing.Point(4, 22);
			this.TabGeneral.Name = "TabGeneral";
			this.TabGeneral.Size = new System.Drawing.Size(494, 432);
			this.TabGeneral.TabIndex = 1;
			this.TabGeneral.Text = "General";
			// 
			// platformSectionTypeList
			// 
			this.platformSectionTypeList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformSectionTypeList.Location = new System.Drawing.Point(256, 296);
			this.platformSectionTypeList.Name = "platformSectionTypeList";
			this.platformSectionTypeList.Size = new System.Drawing.Size(184, 56);
			this.platformSectionTypeList.TabIndex = 21;
			this.platformSectionTypeList.SelectedIndexChanged += new System.EventHandler(this.platformSectionTypeList_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(256, 280);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(184, 18);
			this.label9.TabIndex = 20;
			this.label9.Text = "Section Type";
			// 
			// stabilityValue
			// 
			this.stabilityValue.Location = new System.Drawing.Point(32, 296);
			this.stabilityValue.Name = "stabilityValue";
			this.stabilityValue.Size = new System.Drawing.Size(184, 21);
			this.stabilityValue.TabIndex = 15;
			this.stabilityValue.Text = "";
			this.stabilityValue.TextChanged += new System.EventHandler(this.stabilityValue_TextChanged);
			this.stabilityValue.Leave += new System.EventHandler(this.stabilityValue_Leave);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(32, 280);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 16);
			this.label1.TabIndex = 14;
			this.label1.Text = "Stability Value (wt)";
			// 
			// decimalPointList
			// 
			this.decimalPointList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.decimalPointList.Location = new System.Drawing.Point(256, 216);
			this.decimalPointList.Name = "decimalPointList";
			this.decimalPointList.Size = new System.Drawing.Size(184, 21);
			this.decimalPointList.TabIndex = 19;
			this.decimalPointList.SelectedIndexChanged += new System.EventHandler(this.decimalPointList_SelectedIndexChanged);
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(32, 56);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(408, 21);
			this.txtName.TabIndex = 9;
			this.txtName.Text = "";
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
			// 
			// lbllabel2
			// 
			this.lbllabel2.BackColor = System.Drawing.Color.Transparent;
			this.lbllabel2.Location = new System.Drawing.Point(32, 40);
			this.lbllabel2.Name = "lbllabel2";
			this.lbllabel2.Size = new System.Drawing.Size(408, 16);
			this.lbllabel2.TabIndex = 8;
			this.lbllabel2.Text = "Name";
			// 
			// txtAveraging
			// 
			this.txtAveraging.Location = new System.Drawing.Point(256, 136);
			this.txtAveraging.Name = "txtAveraging";
			this.txtAveraging.Size = new System.Drawing.Size(184, 21);
			this.txtAveraging.TabIndex = 17;
			this.txtAveraging.Text = "";
			this.txtAveraging.TextChanged += new System.EventHandler(this.txtAveraging_TextChanged);
			this.txtAveraging.Leave += new System.EventHandler(this.txtAveraging_Leave);
			// 
			// txtFilterDeact
			// 
			this.txtFilterDeact.Location = new System.Drawing.Point(32, 216);
			this.txtFilterDeact.Name = "txtFilterDeact";
			this.txtFilterDeact.Size = new System.Drawing.Size(184, 21);
			this.txtFilterDeact.TabIndex = 13;
			this.txtFilterDeact.Text = "";
			this.txtFilterDeact.TextChanged += new System.EventHandler(this.txtFilterDeact_TextChanged);
			this.txtFilterDeact.Leave += new System.EventHandler(this.txtFilterDeact_Leave);
			// 
			// txtCapacity
			// 
			this.txtCapacity.Location = new System.Drawing.Point(32, 136);
			this.txtCapacity.Name = "txtCapacity";
			this.txtCapacity.Size = new System.Drawing.Size(184, 21);
			this.txtCapacity.TabIndex = 11;
			this.txtCapacity.Text = "";
			this.txtCapacity.TextChanged += new System.EventHandler(this.txtCapacity_TextChanged);
			this.txtCapacity.Leave += new System.EventHandler(this.txtCapacity_Leave);
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(256, 200);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(184, 16);
			this.label12.TabIndex = 18;
			this.label12.Text = "Decimal Point";
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(256, 120);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(184, 16);
			this.label13.TabIndex = 16;
			this.label13.Text = "Averaging Value";
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(32, 200);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(184, 16);
			this.label14.TabIndex = 12;
			this.label14.Text = "Digital Filter Threshold";
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(32, 120);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(184, 16);
			this.label16.TabIndex = 10;
			this.label16.Text = "Capacity (wt)";
			// 
			// TabSetup
			// 
			this.TabSetup.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.btnUp,
																				   this.btnDown,
																				   this.grpSection,
																				   this.btnRemove,
																				   this.btnAdd,
																				   this.lvwAssignedCells,
																				   this.tvwAvailableCells,
																				   this.lbllabel3,
																				   this.lbllabel1});
			this.TabSetup.Location = new System.Drawing.Point(4, 22);
			this.TabSetup.Name = "TabSetup";
			this.TabSetup.Size = new System.Drawing.Size(494, 432);
			this.TabSetup.TabIndex = 0;
			this.TabSetup.Text = "Cell Assignment";
			// 
			// btnUp
			// 
			this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
			this.btnUp.Location = new System.Drawing.Point(448, 32);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(32, 32);
			this.btnUp.TabIndex = 6;
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnDown
			// 
			this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
			this.btnDown.Location = new System.Drawing.Point(448, 72);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(32, 32);
			this.btnDown.TabIndex = 7;
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// grpSection
			// 
			this.grpSection.BackColor = System.Drawing.SystemColors.Control;
			this.grpSection.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.labelpair8,
																					 this.labelpair7,
																					 this.labelpair6,
																					 this.labelpair5,
																					 this.labelpair4,
																					 this.labelpair3,
																					 this.labelpair2,
																					 this.labelpair1,
																					 this.labellink14,
																					 this.labellink13,
																					 this.labellink12,
																					 this.labellink11,
																					 this.labellink10,
																					 this.labellink9,
																					 this.labellink8,
																					 this.labellink7,
																					 this.labellink6,
																					 this.labellink5,
																					 this.labellink4,
																					 this.labellink3,
																					 this.labellink2,
																					 this.labellink1,
																					 this.button15,
																					 this.button14,
																					 this.button13,
																					 this.button12,
																					 this.button11,
																					 this.button10,
																					 this.button9,
																					 this.button8,
																					 this.button7,
																					 this.button6,
																					 this.button5,
																					 this.button4,
																					 this.button3,
																					 this.button2,
																					 this.button1,
																					 this.button0});
			this.grpSection.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.grpSection.Location = new System.Drawing.Point(20, 330);
			this.grpSection.Name = "grpSection";
			this.grpSection.Size = new System.Drawing.Size(424, 94);
			this.grpSection.TabIndex = 17;
			this.grpSection.TabStop = false;
			this.grpSection.Text = "Section Format";
			// 
			// labelpair8
			// 
			this.labelpair8.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labelpair8.Location = new System.Drawing.Point(380, 50);
			this.labelpair8.Name = "labelpair8";
			this.labelpair8.Size = new System.Drawing.Size(10, 12);
			this.labelpair8.TabIndex = 37;
			// 
			// labelpair7
			// 
			this.labelpair7.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labelpair7.Location = new System.Drawing.Point(330, 50);
			this.labelpair7.Name = "labelpair7";
			this.labelpair7.Size = new System.Drawing.Size(10, 12);
			this.labelpair7.TabIndex = 36;
			// 
			// labelpair6
			// 
			this.labelpair6.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labelpair6.Location = new System.Drawing.Point(280, 50);
			this.labelpair6.Name = "labelpair6";
			this.labelpair6.Size = new System.Drawing.Size(10, 12);
			this.labelpair6.TabIndex = 35;
			// 
			// labelpair5
			// 
			this.labelpair5.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labelpair5.Location = new System.Drawing.Point(230, 50);
			this.labelpair5.Name = "labelpair5";
			this.labelpair5.Size = new System.Drawing.Size(10, 12);
			this.labelpair5.TabIndex = 34;
			// 
			// labelpair4
			// 
			this.labelpair4.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labelpair4.Location = new System.Drawing.Point(180, 50);
			this.labelpair4.Name = "labelpair4";
			this.labelpair4.Size = new System.Drawing.Size(10, 12);
			this.labelpair4.TabIndex = 33;
			// 
			// labelpair3
			// 
			this.labelpair3.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labelpair3.Location = new System.Drawing.Point(130, 50);
			this.labelpair3.Name = "labelpair3";
			this.labelpair3.Size = new System.Drawing.Size(10, 12);
			this.labelpair3.TabIndex = 32;
			// 
			// labelpair2
			// 
			this.labelpair2.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labelpair2.Location = new System.Drawing.Point(80, 50);
			this.labelpair2.Name = "labelpair2";
			this.labelpair2.Size = new System.Drawing.Size(10, 12);
			this.labelpair2.TabIndex = 31;
			// 
			// labelpair1
			// 
			this.labelpair1.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labelpair1.Location = new System.Drawing.Point(30, 50);
			this.labelpair1.Name = "labelpair1";
			this.labelpair1.Size = new System.Drawing.Size(10, 12);
			this.labelpair1.TabIndex = 30;
			// 
			// labellink14
			// 
			this.labellink14.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labellink14.Location = new System.Drawing.Point(354, 70);
			this.labellink14.Name = "labellink14";
			this.labellink14.Size = new System.Drawing.Size(12, 10);
			this.labellink14.TabIndex = 29;
			// 
			// labellink13
			// 
			this.labellink13.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labellink13.Location = new System.Drawing.Point(304, 70);
			this.labellink13.Name = "labellink13";
			this.labellink13.Size = new System.Drawing.Size(12, 10);
			this.labellink13.TabIndex = 28;
			// 
			// labellink12
			// 
			this.labellink12.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labellink12.Location = new System.Drawing.Point(254, 70);
			this.labellink12.Name = "labellink12";
			this.labellink12.Size = new System.Drawing.Size(12, 10);
			this.labellink12.TabIndex = 27;
			// 
			// labellink11
			// 
			this.labellink11.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labellink11.Location = new System.Drawing.Point(204, 70);
			this.labellink11.Name = "labellink11";
			this.labellink11.Size = new System.Drawing.Size(12, 10);
			this.labellink11.TabIndex = 26;
			// 
			// labellink10
			// 
			this.labellink10.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labellink10.Location = new System.Drawing.Point(154, 70);
			this.labellink10.Name = "labellink10";
			this.labellink10.Size = new System.Drawing.Size(12, 10);
			this.labellink10.TabIndex = 25;
			// 
			// labellink9
			// 
			this.labellink9.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labellink9.Location = new System.Drawing.Point(104, 70);
			this.labellink9.Name = "labellink9";
			this.labellink9.Size = new System.Drawing.Size(12, 10);
			this.labellink9.TabIndex = 24;
			// 
			// labellink8
			// 
			this.labellink8.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labellink8.Location = new System.Drawing.Point(54, 70);
			this.labellink8.Name = "labellink8";
			this.labellink8.Size = new System.Drawing.Size(12, 10);
			this.labellink8.TabIndex = 23;
			// 
			// labellink7
			// 
			this.labellink7.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labellink7.Location = new System.Drawing.Point(354, 34);
			this.labellink7.Name = "labellink7";
			this.labellink7.Size = new System.Drawing.Size(12, 10);
			this.labellink7.TabIndex = 22;
			// 
			// labellink6
			// 
			this.labellink6.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labellink6.Location = new System.Drawing.Point(304, 34);
			this.labellink6.Name = "labellink6";
			this.labellink6.Size = new System.Drawing.Size(12, 10);
			this.labellink6.TabIndex = 21;
			// 
			// labellink5
			// 
			this.labellink5.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labellink5.Location = new System.Drawing.Point(254, 34);
			this.labellink5.Name = "labellink5";
			this.labellink5.Size = new System.Drawing.Size(12, 10);
			this.labellink5.TabIndex = 20;
			// 
			// labellink4
			// 
			this.labellink4.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labellink4.Location = new System.Drawing.Point(204, 34);
			this.labellink4.Name = "labellink4";
			this.labellink4.Size = new System.Drawing.Size(12, 10);
			this.labellink4.TabIndex = 19;
			// 
			// labellink3
			// 
			this.labellink3.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labellink3.Location = new System.Drawing.Point(154, 34);
			this.labellink3.Name = "labellink3";
			this.labellink3.Size = new System.Drawing.Size(12, 10);
			this.labellink3.TabIndex = 18;
			// 
			// labellink2
			// 
			this.labellink2.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labellink2.Location = new System.Drawing.Point(104, 34);
			this.labellink2.Name = "labellink2";
			this.labellink2.Size = new System.Drawing.Size(12, 10);
			this.labellink2.TabIndex = 17;
			// 
			// labellink1
			// 
			this.labellink1.BackColor = System.Drawing.SystemColors.HighlightText;
			this.labellink1.Location = new System.Drawing.Point(54, 34);
			this.labellink1.Name = "labellink1";
			this.labellink1.Size = new System.Drawing.Size(12, 10);
			this.labellink1.TabIndex = 16;
			// 
			// button15
			// 
			this.button15.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button15.Enabled = false;
			this.button15.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button15.Location = new System.Drawing.Point(366, 62);
			this.button15.Name = "button15";
			this.button15.Size = new System.Drawing.Size(38, 24);
			this.button15.TabIndex = 21;
			this.button15.TabStop = false;
			// 
			// button14
			// 
			this.button14.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button14.Enabled = false;
			this.button14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button14.Location = new System.Drawing.Point(316, 62);
			this.button14.Name = "button14";
			this.button14.Size = new System.Drawing.Size(38, 24);
			this.button14.TabIndex = 19;
			this.button14.TabStop = false;
			// 
			// button13
			// 
			this.button13.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button13.Enabled = false;
			this.button13.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button13.Location = new System.Drawing.Point(266, 62);
			this.button13.Name = "button13";
			this.button13.Size = new System.Drawing.Size(38, 24);
			this.button13.TabIndex = 16;
			this.button13.TabStop = false;
			// 
			// button12
			// 
			this.button12.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button12.Enabled = false;
			this.button12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button12.Location = new System.Drawing.Point(216, 62);
			this.button12.Name = "button12";
			this.button12.Size = new System.Drawing.Size(38, 24);
			this.button12.TabIndex = 14;
			this.button12.TabStop = false;
			// 
			// button11
			// 
			this.button11.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button11.Enabled = false;
			this.button11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button11.Location = new System.Drawing.Point(166, 62);
			this.button11.Name = "button11";
			this.button11.Size = new System.Drawing.Size(38, 24);
			this.button11.TabIndex = 13;
			this.button11.TabStop = false;
			// 
			// button10
			// 
			this.button10.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button10.Enabled = false;
			this.button10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button10.Location = new System.Drawing.Point(116, 62);
			this.button10.Name = "button10";
			this.button10.Size = new System.Drawing.Size(38, 24);
			this.button10.TabIndex = 12;
			this.button10.TabStop = false;
			// 
			// button9
			// 
			this.button9.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button9.Enabled = false;
			this.button9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button9.Location = new System.Drawing.Point(66, 62);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(38, 24);
			this.button9.TabIndex = 11;
			this.button9.TabStop = false;
			// 
			// button8
			// 
			this.button8.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button8.Enabled = false;
			this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button8.Location = new System.Drawing.Point(16, 62);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(38, 24);
			this.button8.TabIndex = 10;
			this.button8.TabStop = false;
			// 
			// button7
			// 
			this.button7.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button7.Enabled = false;
			this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button7.Location = new System.Drawing.Point(366, 26);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(38, 24);
			this.button7.TabIndex = 9;
			this.button7.TabStop = false;
			// 
			// button6
			// 
			this.button6.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button6.Enabled = false;
			this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button6.Location = new System.Drawing.Point(316, 26);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(38, 24);
			this.button6.TabIndex = 8;
			this.button6.TabStop = false;
			// 
			// button5
			// 
			this.button5.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button5.Enabled = false;
			this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button5.Location = new System.Drawing.Point(266, 26);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(38, 24);
			this.button5.TabIndex = 7;
			this.button5.TabStop = false;
			// 
			// button4
			// 
			this.button4.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button4.Enabled = false;
			this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button4.Location = new System.Drawing.Point(216, 26);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(38, 24);
			this.button4.TabIndex = 5;
			this.button4.TabStop = false;
			// 
			// button3
			// 
			this.button3.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button3.Enabled = false;
			this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button3.Location = new System.Drawing.Point(166, 26);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(38, 24);
			this.button3.TabIndex = 3;
			this.button3.TabStop = false;
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button2.Enabled = false;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button2.Location = new System.Drawing.Point(116, 26);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(38, 24);
			this.button2.TabIndex = 2;
			this.button2.TabStop = false;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button1.Enabled = false;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button1.Location = new System.Drawing.Point(66, 26);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(38, 24);
			this.button1.TabIndex = 1;
			this.button1.TabStop = false;
			// 
			// button0
			// 
			this.button0.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button0.Enabled = false;
			this.button0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button0.Location = new System.Drawing.Point(16, 26);
			this.button0.Name = "button0";
			this.button0.Size = new System.Drawing.Size(38, 24);
			this.button0.TabIndex = 0;
			this.button0.TabStop = false;
			// 
			// btnRemove
			// 
			this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
			this.btnRemove.Location = new System.Drawing.Point(208, 72);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(32, 32);
			this.btnRemove.TabIndex = 3;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
			this.btnAdd.Location = new System.Drawing.Point(208, 32);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(32, 32);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lvwAssignedCells
			// 
			this.lvwAssignedCells.HideSelection = false;
			this.lvwAssignedCells.Location = new System.Drawing.Point(256, 24);
			this.lvwAssignedCells.MultiSelect = false;
			this.lvwAssignedCells.Name = "lvwAssignedCells";
			this.lvwAssignedCells.Size = new System.Drawing.Size(182, 296);
			this.lvwAssignedCells.SmallImageList = this.treeImageList;
			this.lvwAssignedCells.TabIndex = 5;
			this.lvwAssignedCells.View = System.Windows.Forms.View.List;
			this.lvwAssignedCells.DoubleClick += new System.EventHandler(this.lvwAssignedCells_DoubleClick);
			this.lvwAssignedCells.SelectedIndexChanged += new System.EventHandler(this.lvwAssignedCells_SelectedIndexChanged);
			// 
			// treeImageList
			// 
			this.treeImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImageList.ImageStream")));
			this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tvwAvailableCells
			// 
			this.tvwAvailableCells.ImageList = this.treeImageList;
			this.tvwAvailableCells.Location = new System.Drawing.Point(18, 24);
			this.tvwAvailableCells.Name = "tvwAvailableCells";
			this.tvwAvailableCells.Size = new System.Drawing.Size(182, 296);
			this.tvwAvailableCells.TabIndex = 1;
			this.tvwAvailableCells.DoubleClick += new System.EventHandler(this.tvwAvailableCells_DoubleClick);
			// 
			// lbllabel3
			// 
			this.lbllabel3.BackColor = System.Drawing.Color.Transparent;
			this.lbllabel3.Location = new System.Drawing.Point(258, 8);
			this.lbllabel3.Name = "lbllabel3";
			this.lbllabel3.Size = new System.Drawing.Size(180, 16);
			this.lbllabel3.TabIndex = 4;
			this.lbllabel3.Text = "Assigned Load Cells";
			// 
			// lbllabel1
			// 
			this.lbllabel1.BackColor = System.Drawing.Color.Transparent;
			this.lbllabel1.Location = new System.Drawing.Point(20, 8);
			this.lbllabel1.Name = "lbllabel1";
			this.lbllabel1.Size = new System.Drawing.Size(180, 16);
			this.lbllabel1.TabIndex = 0;
			this.lbllabel1.Text = "Available Load Cells";
			// 
			// lvwPlatform
			// 
			this.lvwPlatform.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwPlatform.HideSelection = false;
			this.lvwPlatform.Location = new System.Drawing.Point(4, 4);
			this.lvwPlatform.MultiSelect = false;
			this.lvwPlatform.Name = "lvwPlatform";
			this.lvwPlatform.Size = new System.Drawing.Size(150, 516);
			this.lvwPlatform.SmallImageList = this.treeImageList;
			this.lvwPlatform.TabIndex = 0;
			this.lvwPlatform.View = System.Windows.Forms.View.List;
			this.lvwPlatform.SelectedIndexChanged += new System.EventHandler(this.lvwPlatform_SelectedIndexChanged);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(154, 4);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 516);
			this.splitter1.TabIndex = 5;
			this.splitter1.TabStop = false;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			this.errorProvider1.DataMember = "";
			// 
			// PlatformControl
			// 
			this.Name = "PlatformControl";
			this.Size = new System.Drawing.Size(720, 564);
			this.contentPanel.ResumeLayout(false);
			this.dataPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabGeneral.ResumeLayout(false);
			this.TabSetup.ResumeLayout(false);
			this.grpSection.ResumeLayout(false);
		}
		#endregion

		#region Helper Methods 

		/// <summary>
		/// Subscribes to the current platform's DataChanged so name edits can refresh the platform
		/// list; paired with RemoveHandlers whenever the current platform changes.
		/// </summary>
		private void AddHandlers()
		{
			if (m_currentPlatform != null)
			{
				m_currentPlatform.DataChanged += new DataChildBase.DataChangedEventHandler(Platform_DataChanged);
			}
		}

		/// <summary>
		/// Removal matches on target and method, so a fresh delegate built the same way as in
		/// AddHandlers removes that subscription.
		/// </summary>
		private void RemoveHandlers()
		{
			if (m_currentPlatform != null)
			{
				m_currentPlatform.DataChanged -= new DataChildBase.DataChangedEventHandler(Platform_DataChanged);
			}
		}

		/// <summary>
		/// Both label arrays must be filled before DisplaySectionLinks toggles their visibility;
		/// DisplaySectionLinks returns at once if no platform is current yet.
		/// </summary>
		private void InitializeControls()
		{
			//Load circular labels into array
			LoadCircularLabelArray();

			//Load paired labels into array
			LoadPairedLabelArray();

			//Load platform tree
			LoadPlatforms();

			//Display Links depending on Platform type
			DisplaySectionLinks();

			//Load board/cell info into tree
			LoadLoadCells();

			//Set button states
			SetCellButtonStates();
		}

		private void LoadPairedLabelArray()
		{
			m_PairedLabels.Add(labelpair1);
			m_PairedLabels.Add(labelpair2);
			m_PairedLabels.Add(labelpair3);
			m_PairedLabels.Add(labelpair4);
			m_PairedLabels.Add(labelpair5);
			m_PairedLabels.Add(labelpair6);
			m_PairedLabels.Add(labelpair7);
			m_PairedLabels.Add(labelpair8);
		}

		private void LoadCircularLabelArray()
		{
			m_CircleLabels.Add(labellink1);
			m_CircleLabels.Add(labellink2);
			m_CircleLabels.Add(labellink3);
			m_CircleLabels.Add(labellink4);
			m_CircleLabels.Add(labellink5);
			m_CircleLabels.Add(labellink6);
			m_CircleLabels.Add(labellink7);
			m_CircleLabels.Add(labellink8);
			m_CircleLabels.Add(labellink9);
			m_CircleLabels.Add(labellink10);
			m_CircleLabels.Add(labellink11);
			m_CircleLabels.Add(labellink12);
			m_CircleLabels.Add(labellink13);
			m_CircleLabels.Add(labellink14);
			// The two end vertical labels join the top and bottom rows at the left and right
			// edges, which closes the ring in circular mode.
			m_CircleLabels.Add(labelpair1);
			m_CircleLabels.Add(labelpair8);
		}

		private void LoadPlatforms()
		{
			//Add platform list view
			for (int i=0; i<Indicator.MaxPlatforms; i++)
			{
				// Expects each of the MaxPlatforms slots to hold a Platform; its Name becomes the
				// row text and the object rides in Tag for later selection.
				Platform platform = m_Indicator.Platforms[i] as Platform;

				ListViewItem lvi = new ListViewItem();
				lvi.Text = platform.Name;
				lvi.Tag = platform;
				lvi.ImageIndex = 3;

				lvwPlatform.Items.Add(lvi);
			}

			// Selecting the first row raises SelectedIndexChanged, which is how the first platform
			// becomes current and gets loaded.
			lvwPlatform.Items[0].Selected = true;
		}

		private void LoadLoadCells()
		{
			tvwAvailableCells.BeginUpdate();
			// The whole tree is rebuilt so it reflects the Used flags after an add or remove.
			tvwAvailableCells.Nodes.Clear();

			//Add root of tree
			TreeNode rootNode = new TreeNode("cyleDex", 0, 0);
			// Root and board nodes carry a null Tag, which is how btnAdd_Click tells them apart
			// from cell nodes and skips them.
			rootNode.Tag = null;
			tvwAvailableCells.Nodes.Add(rootNode);

			//Iterate boards
			for (int boardindex=0; boardindex<Indicator.MaxBoards; boardindex++)
			{
				//Add board node
				TreeNode boardNode = new TreeNode(Indicator.getBoardName(boardindex), 1, 1);
				boardNode.Tag = null;
				
				rootNode.Nodes.Add(boardNode);

				//Iterate cells
				for (int cellindex=0; cellindex<Indicator.MaxCellsPerBoard; cellindex++)
				{
					Cell cell = m_Indicator.Cells.getCell(cellindex, boardindex) as Cell;

					// Only unused cells are listed, so a cell assigned to any platform disappears
					// from the tree until it is removed again.
					if (!cell.Used)
					{
						//Add cell node
						TreeNode cellNode = new TreeNode("Cell " + (cellindex+1).ToString(), 2, 2);
						cellNode.Tag = cell;

						if (!cell.Enabled)
						{
							// Image 4 marks a disabled cell; btnAdd_Click copies the node's image
							// onto the assigned item.
							cellNode.ImageIndex = 4;
							cellNode.SelectedImageIndex = 4;
						}

						boardNode.Nodes.Add(cellNode);
					}
				}
			}

			tvwAvailableCells.ExpandAll();
			tvwAvailableCells.Nodes[0].EnsureVisible();
			tvwAvailableCells.EndUpdate();
		}

		private void DisplaySectionLinks()
		{
			if (m_currentPlatform == null)
				return;

			// Paired shows one vertical link per column; any other section type shows the ring of
			// links.
			if (m_currentPlatform.getSectionType() == PlatformSectionType.Paired)
			{
				//Hide Circular Labels
				for (int i=0; i<m_CircleLabels.Count; i++)
				{
					((Label)m_CircleLabels[i]).Visible = false;
				}

				//Display Paired Labels
				for (int j=0; j<m_PairedLabels.Count; j++)
				{
					((Label)m_PairedLabels[j]).Visible = true;
					((Label)m_PairedLabels[j]).BackColor = SystemColors.HighlightText;
				}
			}
			else
			{
				//Hide Paired Labels
				for (int i=0; i<m_PairedLabels.Count; i++)
				{
					((Label)m_PairedLabels[i]).Visible = false;
				}

				//Display Circular Labels
				for (int j=0; j<m_CircleLabels.Count; j++)
				{
					((Label)m_CircleLabels[j]).Visible = true;
					((Label)m_CircleLabels[j]).BackColor = SystemColors.HighlightText;
				}
			}
		}

		private void LoadData()
		{
			if (m_currentPlatform != null)
			{
				// Set before filling controls, because assigning Text and SelectedIndex raises the
				// same events the user's edits do.
				m_isLoading = true;

				txtName.Text = m_currentPlatform.Name;
				txtCapacity.Text = m_currentPlatform.Capacity.ToString();
				txtAveraging.Text = m_currentPlatform.AveragingValue.ToString();
				txtFilterDeact.Text = m_currentPlatform.FilterDeactValue.ToString();
				
				decimalPointList.Items.Clear();
				decimalPointList.Items.AddRange(m_currentPlatform.DecimalPoints.HumanReadableArray);
				// FindStringExact returns -1 when the platform's value is not in the list, which
				// leaves the combo box with no selection.
				decimalPointList.SelectedIndex = decimalPointList.FindStringExact(m_currentPlatform.DecimalPoint, 0);

				platformSectionTypeList.Items.Clear();
				platformSectionTypeList.Items.AddRange(m_currentPlatform.SectionTypes.HumanReadableArray);
				platformSectionTypeList.SelectedIndex = platformSectionTypeList.FindStringExact(m_currentPlatform.SectionType);
				stabilityValue.Text = m_currentPlatform.StabilityValue.ToString();				

				DisplaySectionLinks();

				//Load LoadCells into the Cells list view
				lvwAssignedCells.Clear();

				// Assigned cells are read by slot; the first empty slot stops the loop, so only
				// the filled run from slot 0 is listed.
				for (int i=0; i<Indicator.MaxCellsPerPlatform; i++)
				{
					Cell cell = m_currentPlatform.GetLoadCell(i) as Cell;
					if (cell == null)
						break;

					string boardName = Indicator.getBoardName(cell.BoardIndex);

					ListViewItem lvi = new ListViewItem();
					// Text is the board name followed by the one-based cell number, so a cell with
					// CellIndex 2 shows its board name followed by 3.
					lvi.Text = boardName + (cell.CellIndex+1).ToString();
					// Image 3 for an enabled cell, image 4 for a disabled one.
					lvi.ImageIndex = (cell.Enabled ? 3 : 4);
					lvi.Tag = cell;

					lvwAssignedCells.Items.Add(lvi);
				}

				DisplaySectionLayout();
				SetCellButtonStates();

				m_isLoading = false;
			}
		}

		/// <summary>
		/// Example: with three assigned items and the last one selected, Remove, Add, and Up are
		/// enabled and Down is disabled. With no selection, Up and Down are both disabled.
		/// </summary>
		private void SetCellButtonStates()
		{
			if (lvwAssignedCells.Items.Count == 0)
				btnRemove.Enabled = false;
			else
				btnRemove.Enabled = true;

			if (lvwAssignedCells.Items.Count >= Indicator.MaxCellsPerPlatform)
				btnAdd.Enabled = false;
			else
				btnAdd.Enabled = true;

			if (lvwAssignedCells.Items.Count > 0 && lvwAssignedCells.SelectedItems.Count > 0 &&
				lvwAssignedCells.SelectedItems[0].Index > 0)
			{
				btnUp.Enabled = true;
			}
			else
			{
				btnUp.Enabled = false;
			}

			if (lvwAssignedCells.Items.Count > 0 && lvwAssignedCells.SelectedItems.Count > 0 &&
				lvwAssignedCells.SelectedItems[0].Index < (lvwAssignedCells.Items.Count-1))
			{
				btnDown.Enabled = true;
			}
			else
			{
				btnDown.Enabled = false;
			}
		}

		/// <summary>
		/// Writes each assigned cell's label onto the diagram buttons, slot by slot, and blanks the
		/// buttons for empty slots.
		/// </summary>
		private void DisplaySectionLayout()
		{
			// Paired order alternates top row then bottom row per column: slot 0 is top-left, slot
			// 1 is bottom-left, slot 2 is the second top button, and so on.
			Control[] pairedLayout = new Control[] {button0, button8, button1, button9, button2, button10, button3, button11, 
													button4, button12, button5, button13, button6, button14, button7, button15};

			// Circular order runs along the top row left to right, then back along the bottom row
			// right to left. Slot 7 is top-right, slot 8 is bottom-right, and slot 15 is
			// bottom-left.
			Control[] circularLayout = new Control[] {button0, button1, button2, button3, button4, button5, button6, button7,
														 button15, button14, button13, button12, button11, button10, button9, button8};

			Control[] l_layout = (m_currentPlatform.getSectionType() == PlatformSectionType.Paired ? pairedLayout : circularLayout);

			for (int i=0; i<Indicator.MaxCellsPerPlatform; i++)
			{
				Button b = new Button();
				b = l_layout[i] as Button;

				Cell cell = m_currentPlatform.GetLoadCell(i) as Cell;

				if (cell != null)
				{
					StringBuilder sb = new StringBuilder();

					sb.Append(Indicator.getBoardName(cell.BoardIndex));
					sb.Append((cell.CellIndex+1).ToString());

					b.Text = sb.ToString();
				}
				else
				{
					b.Text = "";
				}
			}
		}

		/// <summary>
		/// Passed as the download error callback in SendToIndicator; it returns false for every
		/// command.
		/// </summary>
		private bool DownloadSectionErrorHandler(string command)
		{
			return false;
		}

		/// <summary>
		/// Refreshes every row's text from the Platform in its Tag; called when a platform reports
		/// that its name changed.
		/// </summary>
		private void UpdatePlatformNames()
		{
			lvwPlatform.BeginUpdate();

			foreach (ListViewItem lvi in lvwPlatform.Items)
			{
				if (lvi.Tag != null)
				{
					lvi.Text = ((Platform)lvi.Tag).Name;
				}
			}

			lvwPlatform.EndUpdate();
		}

		/// <summary>
		/// An empty message clears any error icon on the control.
		/// </summary>
		private void SetError(Control control, string message)
		{
			errorProvider1.SetError(control, message);
		}

		#endregion

		#region IChildPrint Members

		public string GetPrintData(IPrintController pc)
		{
			if (m_Indicator == null)
				return "";
	 
			// Prints the whole platform collection, not just the current platform; returns an
			// empty string when there is no indicator.
			return ((IChildPrint)m_Indicator.Platforms).GetPrintData(pc);
		}
        #endregion

		#region IChildSync Members

		public bool SendToIndicator(IIndicatorComm indicatorComm)
		{
			if (m_currentPlatform == null)
				return false;

			DownloadErrorHandlerCallback errorCallback = new DownloadErrorHandlerCallback(DownloadSectionErrorHandler);

			// Sends only the current platform, handing it the callback above for download errors.
			return (m_currentPlatform as Platform).SendToIndicator(indicatorComm, errorCallback);
		}

		public bool GetFromIndicator(IIndicatorComm indicatorComm)
		{
			if (m_currentPlatform == null)
				return false;

			// The platform's result is returned, but LoadData runs either way so the controls show
			// whatever the platform now holds.
			bool retVal = (m_currentPlatform as Platform).GetFromIndicator(indicatorComm);
			LoadData();

			return retVal;
		}

		#endregion

		#region IReloadDefaults Members

		/// <summary>
		/// Resets only the current platform and does nothing when none is selected.
		/// </summary>
		public void ReloadDefaults()
		{
			if (m_currentPlatform == null)
				return;

			((IReloadDefaults)m_currentPlatform).ReloadDefaults();
		}

		#endregion

		#region Event Handlers
		private void platformSectionTypeList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Check for no platform
			if (m_currentPlatform == null || m_isLoading)
				return;

			//Update Platform Property
			try
			{
				// The setter may throw on a value it rejects; the message is then shown beside the
				// list instead of being raised.
				m_currentPlatform.SectionType = this.platformSectionTypeList.Text;
				SetError(this.platformSectionTypeList, "");
			}
			catch (Exception ex)
			{
				SetError(this.platformSectionTypeList, ex.Message);
			}
		}
		
		private void Platform_DataChanged(object sender, DataChildBase.DataChangedEventArgs e)
		{
			if (m_isLoading)
				return;

			// Case-insensitive match; only a change to the name property touches the platform
			// list, and other properties are ignored here.
			if (e.propertyName.ToLower().CompareTo("name") == 0)
			{
				UpdatePlatformNames();
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// The tree allows several selected nodes; each cell node is added in turn until the
			// platform is full.
			if (tvwAvailableCells.SelectedNodes.Count == 0)
				return;

			foreach (TreeNode node in tvwAvailableCells.SelectedNodes)
			{
				if (node.Tag != null)
				{
					//Check for duplicate
					bool add = true;
					for (int i=0; i<lvwAssignedCells.Items.Count; i++)
					{
						// Duplicates are found by comparing the Cell object references held in
						// Tag.
						if (lvwAssignedCells.Items[i].Tag == node.Tag)
						{
							add = false;
							break;
						}
					}

					if (add)
					{
						// Once MaxCellsPerPlatform items are assigned, the remaining selected
						// nodes are skipped without any message.
						if (lvwAssignedCells.Items.Count < Indicator.MaxCellsPerPlatform)
						{
							//Add to assigned cells
							Cell cell = node.Tag as Cell;
							string boardName = Indicator.getBoardName(cell.BoardIndex);

							ListViewItem item = new ListViewItem();
							item.Text = boardName + (cell.CellIndex+1).ToString();
							// Copies the node's image index, 2 for an enabled cell or 4 for a
							// disabled one.
							item.ImageIndex = node.ImageIndex;
							item.Tag = node.Tag;

							lvwAssignedCells.Items.Add(item);

							//Set cell to used
							cell.Used = true;

							//Add to platform list
							(m_currentPlatform as Platform).AddLoadCell(cell);
						}
					}
				}
			}
		
			// Rebuilding the tree drops the cells just marked Used, and the diagram and buttons
			// are refreshed to match the new list.
			LoadLoadCells();
			DisplaySectionLayout();
			SetCellButtonStates();
		}

		/// <summary>
		/// The list allows a single selection, so only one cell is removed per click; clearing Used
		/// makes it reappear in the rebuilt tree.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if (lvwAssignedCells.SelectedItems.Count == 0)
				return;

			//Get the selected ListViewItem
			ListViewItem item = lvwAssignedCells.SelectedItems[0];

			//Get the cell for removal
			Cell cell = (Cell)item.Tag;

			//Remove ListViewItem
			item.Remove();

			//Set cell to unused
			cell.Used = false;
	
			//Remove the cell from the platform
			(m_currentPlatform as Platform).RemoveLoadCell(cell);

			//Reload data
			LoadLoadCells();
			DisplaySectionLayout();
			SetCellButtonStates();
		}

		private void lvwPlatform_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Changing rows also raises this event with nothing selected; that pass is ignored, so
			// the current platform stays set until the new row is selected.
			if (lvwPlatform.SelectedItems.Count > 0)
			{
				//Remove old handlers
				RemoveHandlers();

				//Set new platform
				m_currentPlatform = lvwPlatform.SelectedItems[0].Tag as Platform;
				// Handlers are removed before the switch and added after LoadData, so loading
				// cannot trigger Platform_DataChanged for either platform.
				LoadData();

				//Add new handlers
				AddHandlers();
			}
		}

		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			//Check for no platform
			if (m_currentPlatform == null || m_isLoading)
				return;

			//Update Platform Property
			try
			{
				// Writes on every keystroke, which raises DataChanged and refreshes the platform
				// list text through Platform_DataChanged.
				m_currentPlatform.Name = txtName.Text;
				errorProvider1.SetError(txtName, "");				
			}
			catch (Exception ex)
			{
				errorProvider1.SetError(txtName, ex.Message);
			}
		}

		private void txtCapacity_TextChanged(object sender, System.EventArgs e)
		{
			//Check for no platform
			if (m_currentPlatform == null || m_isLoading)
				return;

			//Update Platform Property
			try
			{
				// Parsed with the current culture, so the decimal separator follows the user's
				// settings. Empty or bad text shows the parse error and leaves the stored value
				// unchanged.
				m_currentPlatform.Capacity = float.Parse(txtCapacity.Text, System.Globalization.CultureInfo.CurrentCulture);
				errorProvider1.SetError(txtCapacity, "");
			}
			catch (Exception ex)
			{
				errorProvider1.SetError(txtCapacity, ex.Message);
			}
		}

		private void txtAveraging_TextChanged(object sender, System.EventArgs e)
		{
			//Check for no platform
			if (m_currentPlatform == null || m_isLoading)
				return;

			//Update Platform Property
			try
			{
				// byte.Parse limits the value to 0 through 255; entering 256 shows the overflow
				// message and keeps the previous value.
				m_currentPlatform.AveragingValue = byte.Parse(txtAveraging.Text, System.Globalization.CultureInfo.CurrentCulture);	
				errorProvider1.SetError(txtAveraging, "");
			}
			catch (Exception ex)
			{
				errorProvider1.SetError(txtAveraging, ex.Message);
			}
		}

		private void txtFilterDeact_TextChanged(object sender, System.EventArgs e)
		{
			//Check for no platform
			if (m_currentPlatform == null || m_isLoading)
				return;

			//Update Platform Property
			try
			{
				// Same culture-aware float parsing as capacity, with errors shown beside the
				// field.
				m_currentPlatform.FilterDeactValue = float.Parse(txtFilterDeact.Text, System.Globalization.CultureInfo.CurrentCulture);
				errorProvider1.SetError(txtFilterDeact, "");
			}
			catch (Exception ex)
			{
				errorProvider1.SetError(txtFilterDeact, ex.Message);
			}
		}

		private void btnUp_Click(object sender, System.EventArgs e)
		{
			if (lvwAssignedCells.SelectedItems.Count > 0)
			{
				Cell cell = lvwAssignedCells.SelectedItems[0].Tag as Cell;
				// Here newIndex is the selected item's current position and oldIndex is the slot
				// above it.
				int newIndex = lvwAssignedCells.SelectedItems[0].Index;
				int oldIndex = newIndex-1;
				
				if (oldIndex >= 0)
				{
					//ListView
					string t = lvwAssignedCells.Items[oldIndex].Text;
					Cell cell2 = lvwAssignedCells.Items[oldIndex].Tag as Cell;
					// Swaps text and Tag between the two items. For example, [A,B,C] with B
					// selected becomes [B,A,C], and the platform's slots 0 and 1 are rewritten to
					// match.
					lvwAssignedCells.Items[oldIndex].Text = lvwAssignedCells.Items[newIndex].Text;
					lvwAssignedCells.Items[oldIndex].Tag = lvwAssignedCells.Items[newIndex].Tag;
					lvwAssignedCells.Items[newIndex].Text = t;
					lvwAssignedCells.Items[newIndex].Tag = cell2;

					//Platform
					(m_currentPlatform as Platform).ReplaceLoadCell(oldIndex, cell);
					(m_currentPlatform as Platform).ReplaceLoadCell(newIndex, cell2);

					//Select the new item
					lvwAssignedCells.Items[oldIndex].Selected = true;

					//Display Section Layout
					DisplaySectionLayout();
				}
			}
		}

		private void btnDown_Click(object sender, System.EventArgs e)
		{
			if (lvwAssignedCells.SelectedItems.Count > 0)
			{
				Cell cell = lvwAssignedCells.SelectedItems[0].Tag as Cell;
				int oldIndex = lvwAssignedCells.SelectedItems[0].Index;
				int newIndex = oldIndex+1;

				// Example: [A,B,C] with A selected becomes [B,A,C], with platform slot 1 set to A
				// and slot 0 set to B.
				if (newIndex < lvwAssignedCells.Items.Count)
				{
					//ListView
					string t = lvwAssignedCells.Items[newIndex].Text;
					Cell cell2 = lvwAssignedCells.Items[newIndex].Tag as Cell;
					lvwAssignedCells.Items[newIndex].Text = lvwAssignedCells.Items[oldIndex].Text;
					lvwAssignedCells.Items[newIndex].Tag = lvwAssignedCells.Items[oldIndex].Tag;
					lvwAssignedCells.Items[oldIndex].Text = t;
					lvwAssignedCells.Items[oldIndex].Tag = cell2;

					//Platform
					(m_currentPlatform as Platform).ReplaceLoadCell(newIndex, cell);
					(m_currentPlatform as Platform).ReplaceLoadCell(oldIndex, cell2);

					//Select the new item
					lvwAssignedCells.Items[newIndex].Selected = true;

					//Display Section Layout
					DisplaySectionLayout();
				}
			}
		}

		private void lvwAssignedCells_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Keeps Up, Down, Add and Remove in step with the current selection.
			SetCellButtonStates();
		}

		/// <summary>
		/// On leaving the field the box shows the platform's stored value, so rejected text reverts
		/// to the last accepted value. Setting Text re-runs TextChanged, which writes that same
		/// value back.
		/// </summary>
		private void txtName_Leave(object sender, System.EventArgs e)
		{
			//Check for no platform
			if (m_currentPlatform == null)
				return;

			//Update Platform Property
			txtName.Text = m_currentPlatform.Name;				
		}

		/// <summary>
		/// Reverts to the stored capacity in its own ToString form, which also normalises
		/// formatting.
		/// </summary>
		private void txtCapacity_Leave(object sender, System.EventArgs e)
		{
			//Check for no platform
			if (m_currentPlatform == null)
				return;

			//Update Platform Property
			txtCapacity.Text = m_currentPlatform.Capacity.ToString();
		}

		/// <summary>
		/// Reverts to the stored averaging value after invalid or out-of-range input.
		/// </summary>
		private void txtAveraging_Leave(object sender, System.EventArgs e)
		{
			//Check for no platform
			if (m_currentPlatform == null)
				return;

			//Update Platform Property
			txtAveraging.Text = m_currentPlatform.AveragingValue.ToString();				
		}

		/// <summary>
		/// Reverts to the stored filter value after invalid input.
		/// </summary>
		private void txtFilterDeact_Leave(object sender, System.EventArgs e)
		{
			//Check for no platform
			if (m_currentPlatform == null)
				return;

			//Update Platform Property
			txtFilterDeact.Text = m_currentPlatform.FilterDeactValue.ToString();
		}

		private void decimalPointList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Check for no platform
			if (m_currentPlatform == null || m_isLoading)
				return;

			// Stores the selected display text as the platform's decimal point setting.
			m_currentPlatform.DecimalPoint = decimalPointList.Text;
		}
		
		private void tvwAvailableCells_DoubleClick(object sender, System.EventArgs e)
		{
			if (tvwAvailableCells.SelectedNodes.Count > 0)
			{
				// A double-click in the tree behaves exactly like the Add button for the selected
				// nodes.
				btnAdd_Click(null, new System.EventArgs());
			}
		}

		private void lvwAssignedCells_DoubleClick(object sender, System.EventArgs e)
		{
			if (lvwAssignedCells.SelectedItems.Count > 0)
			{
				// A double-click on an assigned cell behaves exactly like the Remove button.
				btnRemove_Click(null, new System.EventArgs());
			}
		}

		private void stabilityValue_TextChanged(object sender, System.EventArgs e)
		{
			if (m_currentPlatform == null || m_isLoading)
				return;

			try
			{
				// Same culture-aware float parsing as the other numeric fields, with errors shown
				// beside the box.
				m_currentPlatform.StabilityValue = float.Parse(stabilityValue.Text, System.Globalization.CultureInfo.CurrentCulture);
				errorProvider1.SetError(stabilityValue, "");
			}
			catch (Exception ex)
			{
				errorProvider1.SetError(stabilityValue, ex.Message);
			}
		}

		private void stabilityValue_Leave(object sender, System.EventArgs e)
		{
			if (m_currentPlatform == null)
				return;

			// Reverts the box to the stored stability value on leaving it.
			stabilityValue.Text = m_currentPlatform.StabilityValue.ToString();
		}
		#endregion
	}
}

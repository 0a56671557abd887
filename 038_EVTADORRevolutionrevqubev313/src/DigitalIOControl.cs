/*
 * Provides a WinForms editor for an indicator's digital I/O points: the list on the left holds one
 * entry per DigitalIO, and the panel on the right edits the selected one. Selecting an entry
 * detaches from the previous IO's DataChanged event, switches to the new IO, shows one of three
 * overlapping parameter groups chosen by its mode, fills the controls, then attaches again.
 * Control handlers write each edit straight into the selected DigitalIO. The shared m_isLoading
 * flag keeps those handlers idle whenever code, not the user, fills the controls. The sync members
 * send, fetch, print or reset data through the indicator and then refresh the controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using EVTADOR.Revolution.Interfaces;
using System.Globalization;
using TorteTia.DownloadControls;
namespace EVTADOR.Revolution.revqube.v313
{
    public class DigitalIOControl :DataControlBase , IChildPrint, IChildSync, IReloadDefaults
    {
		#region Constructor
		/// <summary>
		/// Order matters here. DisplayModeGroup runs while m_currentIO is still null, so all three
		/// parameter groups start hidden. Selecting the first list item lets
		/// digitalIOList_SelectedIndexChanged pick the current IO when the list raises that event.
		/// This requires Indicator.MaxDigitalIO to be at least one.
		/// </summary>
		public DigitalIOControl(Indicator indicator) : base()
		{
			InitializeComponent();
            Initialize();
            m_indicator = indicator;
            AdjustListColumns();
            DisplayModeGroup();
			LoadList();
            digitalIOList.Items[0].Selected = true;
		}
		#endregion
		#region Private Variables

        /// <summary>
        /// Source of the DigitalIO, system and platform arrays. It is assigned after Initialize()
        /// and before any method that reads it.
        /// </summary>
        private Indicator m_indicator = null;
		// The current IO
        private DigitalIO m_currentIO = null;
		// Set this while we are loading to prevent win form event issues
		private bool	m_isLoading = false;
		#endregion

		#region Dispose
		/// <summary>
		/// The IO's DataChanged event holds a delegate to this control, so detaching it here stops
		/// a disposed control from still being reachable and called through that event.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// make sure we get rid of the IO's event handlers
				RemoveHandlers();
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Component Designer generated code
		System.Windows.Forms.Splitter splitter1;
		System.Windows.Forms.ListView digitalIOList;
		System.Windows.Forms.Panel itemPanel;
		System.Windows.Forms.ColumnHeader itemColumn;
		System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.ImageList smallImageList;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox directionList;
        private System.Windows.Forms.TextBox name;
        private System.Windows.Forms.ListBox modeList;
        private System.Windows.Forms.GroupBox triggerSerialGroup;
        private System.Windows.Forms.GroupBox triggerOutputGroup;
        private System.Windows.Forms.CheckBox dig1Check;
        private System.Windows.Forms.CheckBox dig2Check;
        private System.Windows.Forms.CheckBox dig3Check;
        private System.Windows.Forms.CheckBox dig4Check;
        private System.Windows.Forms.CheckBox dig5Check;
        private System.Windows.Forms.CheckBox dig6Check;
        private System.Windows.Forms.CheckBox dig7Check;
        private System.Windows.Forms.CheckBox dig8Check;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ListBox systemsList;
        private System.Windows.Forms.ListBox platformsList;
        private System.Windows.Forms.GroupBox eventGroup;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cboEventObject;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cboEventSubObject;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cboEventOperator;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtEventSetpoint;
        private System.Windows.Forms.TextBox txtEmptyDelta;
        private System.Windows.Forms.Label label13;
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// The trigger-output, trigger-serial and event groups share the same location (24,136) and
		/// size 432x232, so they lie on top of each other. DisplayModeGroup decides which one is
		/// visible. All eight digN checkboxes share the single digIO_CheckChanged handler.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DigitalIOControl));
            this.digitalIOList = new System.Windows.Forms.ListView();
            this.itemColumn = new System.Windows.Forms.ColumnHeader();
            this.smallImageList = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.itemPanel = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.eventGroup = new System.Windows.Forms.GroupBox();
            this.txtEventSetpoint = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cboEventOperator = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cboEventSubObject = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cboEventObject = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.modeList = new System.Windows.Forms.ListBox();
            this.name = new System.Windows.Forms.TextBox();
            this.directionList = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.triggerSerialGroup = new System.Windows.Forms.GroupBox();
            this.platformsList = new System.Windows.Forms.ListBox();
            this.systemsList = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.triggerOutputGroup = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dig8Check = new System.Windows.Forms.CheckBox();
            this.dig7Check = new System.Windows.Forms.CheckBox();
            this.dig6Check = new System.Windows.Forms.CheckBox();
            this.dig5Check = new System.Windows.Forms.CheckBox();
            this.dig4Check = new System.Windows.Forms.CheckBox();
            this.dig3Check = new System.Windows.Forms.CheckBox();
            this.dig2Check = new System.Windows.Forms.CheckBox();
            this.dig1Check = new System.Windows.Forms.CheckBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.txtEmptyDelta = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            this.itemPanel.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.eventGroup.SuspendLayout();
            this.triggerSerialGroup.SuspendLayout();
            this.triggerOutputGroup.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(672, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Digital I/O Configuration";
            // 
            // titlePanel
            // 
            this.titlePanel.Name = "titlePanel";
            this.titlePanel.Size = new System.Drawing.Size(672, 36);
            // 
            // contentPanel
            // 
            this.contentPanel.AutoScroll = false;
            this.contentPanel.Controls.Add(this.itemPanel);
            this.contentPanel.Controls.Add(this.splitter1);
            this.contentPanel.Controls.Add(this.digitalIOList);
            this.contentPanel.DockPadding.All = 4;
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(672, 452);
            // 
            // digitalIOList
            // 
            this.digitalIOList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.itemColumn});
            this.digitalIOList.Dock = System.Windows.Forms.DockStyle.Left;
            this.digitalIOList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.digitalIOList.HideSelection = false;
            this.digitalIOList.Location = new System.Drawing.Point(4, 4);
            this.digitalIOList.Name = "digitalIOList";
            this.digitalIOList.Size = new System.Drawing.Size(140, 440);
            this.digitalIOList.SmallImageList = this.smallImageList;
            this.digitalIOList.TabIndex = 0;
            this.digitalIOList.View = System.Windows.Forms.View.Details;
            this.digitalIOList.SelectedIndexChanged += new System.EventHandler(this.digitalIOList_SelectedIndexChanged);
            // 
            // itemColumn
            // 
            this.itemColumn.Text = "";
            this.itemColumn.Width = 600;
            // 
            // smallImageList
            // 
            this.smallImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.smallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("smallImageList.ImageStream")));
            this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(144, 4);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(8, 440);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // itemPanel
            // 
            this.itemPanel.AutoScroll = true;
            this.itemPanel.Controls.Add(this.tabSections);
            this.itemPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemPanel.Location = new System.Drawing.Point(152, 4);
            this.itemPanel.Name = "itemPanel";
            this.itemPanel.Size = new System.Drawing.Size(512, 440);
            this.itemPanel.TabIndex = 2;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.eventGroup);
            this.TabPage1.Controls.Add(this.modeList);
            this.TabPage1.Controls.Add(this.name);
            this.TabPage1.Controls.Add(this.directionList);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Controls.Add(this.label6);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Controls.Add(this.triggerSerialGroup);
            this.TabPage1.Controls.Add(this.triggerOutputGroup);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "General";
            // 
            // eventGroup
            // 
            this.eventGroup.BackColor = System.Drawing.SystemColors.Control;
            this.eventGroup.Controls.Add(this.txtEmptyDelta);
            this.eventGroup.Controls.Add(this.label13);
            this.eventGroup.Controls.Add(this.txtEventSetpoint);
            this.eventGroup.Controls.Add(this.label12);
            this.eventGroup.Controls.Add(this.cboEventOperator);
            this.eventGroup.Controls.Add(this.label11);
            this.eventGroup.Controls.Add(this.cboEventSubObject);
            this.eventGroup.Controls.Add(this.label9);
            this.eventGroup.Controls.Add(this.cboEventObject);
            this.eventGroup.Controls.Add(this.label8);
            this.eventGroup.Controls.Add(this.label10);
            this.eventGroup.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.eventGroup.Location = new System.Drawing.Point(24, 136);
            this.eventGroup.Name = "eventGroup";
            this.eventGroup.Size = new System.Drawing.Size(432, 232);
            this.eventGroup.TabIndex = 27;
            this.eventGroup.TabStop = false;
            this.eventGroup.Text = "Mode Parameters";
            // 
            // txtEventSetpoint
            // 
            this.txtEventSetpoint.Location = new System.Drawing.Point(224, 144);
            this.txtEventSetpoint.Name = "txtEventSetpoint";
            this.txtEventSetpoint.Size = new System.Drawing.Size(184, 21);
            this.txtEventSetpoint.TabIndex = 8;
            this.txtEventSetpoint.Text = "";
            this.txtEventSetpoint.TextChanged += new System.EventHandler(this.txtEventSetpoint_TextChanged);
            this.txtEventSetpoint.Leave += new System.EventHandler(this.txtEventSetpoint_Leave);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(224, 128);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(184, 16);
            this.label12.TabIndex = 7;
            this.label12.Text = "Setpoint Value";
            // 
            // cboEventOperator
            // 
            this.cboEventOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventOperator.Location = new System.Drawing.Point(224, 96);
            this.cboEventOperator.Name = "cboEventOperator";
            this.cboEventOperator.Size = new System.Drawing.Size(184, 21);
            this.cboEventOperator.TabIndex = 6;
            this.cboEventOperator.SelectedIndexChanged += new System.EventHandler(this.cboEventOperator_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(224, 80);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(184, 16);
            this.label11.TabIndex = 5;
            this.label11.Text = "Operator";
            // 
            // cboEventSubObject
            // 
            this.cboEventSubObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventSubObject.Location = new System.Drawing.Point(24, 144);
            this.cboEventSubObject.Name = "cboEventSubObject";
            this.cboEventSubObject.Size = new System.Drawing.Size(184, 21);
            this.cboEventSubObject.TabIndex = 4;
            this.cboEventSubObject.SelectedIndexChanged += new System.EventHandler(this.cboEventSubObject_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(24, 128);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(184, 16);
            this.label9.TabIndex = 3;
            this.label9.Text = "Specific Source Device";
            // 
            // cboEventObject
            // 
            this.cboEventObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventObject.Location = new System.Drawing.Point(24, 96);
            this.cboEventObject.Name = "cboEventObject";
            this.cboEventObject.Size = new System.Drawing.Size(184, 21);
            this.cboEventObject.TabIndex = 2;
            this.cboEventObject.SelectedIndexChanged += new System.EventHandler(this.cboEventObject_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(24, 80);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(184, 16);
            this.label8.TabIndex = 1;
            this.label8.Text = "Base Data Source";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(24, 32);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(392, 32);
            this.label10.TabIndex = 0;
            this.label10.Text = "Select the data source for the event, and enter the target value(s).";
            // 
            // modeList
            // 
            this.modeList.HorizontalScrollbar = true;
            this.modeList.Location = new System.Drawing.Point(256, 40);
            this.modeList.Name = "modeList";
            this.modeList.Size = new System.Drawing.Size(200, 69);
            this.modeList.TabIndex = 5;
            this.modeList.SelectedIndexChanged += new System.EventHandler(this.modeList_SelectedIndexChanged);
            // 
            // name
            // 
            this.name.Location = new System.Drawing.Point(24, 40);
            this.name.Name = "name";
            this.name.Size = new System.Drawing.Size(208, 21);
            this.name.TabIndex = 1;
            this.name.Text = "";
            this.name.TextChanged += new System.EventHandler(this.name_TextChanged);
            this.name.Leave += new System.EventHandler(this.name_Leave);
            // 
            // directionList
            // 
            this.directionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.directionList.Location = new System.Drawing.Point(24, 88);
            this.directionList.Name = "directionList";
            this.directionList.Size = new System.Drawing.Size(208, 21);
            this.directionList.TabIndex = 3;
            this.directionList.SelectedIndexChanged += new System.EventHandler(this.directionList_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(24, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(208, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "Direction";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(256, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(200, 18);
            this.label6.TabIndex = 4;
            this.label6.Text = "Mode";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(208, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // triggerSerialGroup
            // 
            this.triggerSerialGroup.BackColor = System.Drawing.SystemColors.Control;
            this.triggerSerialGroup.Controls.Add(this.platformsList);
            this.triggerSerialGroup.Controls.Add(this.systemsList);
            this.triggerSerialGroup.Controls.Add(this.label7);
            this.triggerSerialGroup.Controls.Add(this.label5);
            this.triggerSerialGroup.Controls.Add(this.label4);
            this.triggerSerialGroup.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.triggerSerialGroup.Location = new System.Drawing.Point(24, 136);
            this.triggerSerialGroup.Name = "triggerSerialGroup";
            this.triggerSerialGroup.Size = new System.Drawing.Size(432, 232);
            this.triggerSerialGroup.TabIndex = 6;
            this.triggerSerialGroup.TabStop = false;
            this.triggerSerialGroup.Text = "Mode Parameters";
            // 
            // platformsList
            // 
            this.platformsList.Location = new System.Drawing.Point(240, 96);
            this.platformsList.Name = "platformsList";
            this.platformsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.platformsList.Size = new System.Drawing.Size(152, 69);
            this.platformsList.TabIndex = 4;
            this.platformsList.SelectedIndexChanged += new System.EventHandler(this.platformsList_SelectedIndexChanged);
            // 
            // systemsList
            // 
            this.systemsList.Location = new System.Drawing.Point(40, 96);
            this.systemsList.Name = "systemsList";
            this.systemsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.systemsList.Size = new System.Drawing.Size(152, 69);
            this.systemsList.TabIndex = 2;
            this.systemsList.SelectedIndexChanged += new System.EventHandler(this.systemsList_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(40, 80);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(152, 16);
            this.label7.TabIndex = 1;
            this.label7.Text = "Systems";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(240, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(152, 16);
            this.label5.TabIndex = 3;
            this.label5.Text = "Platforms";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(24, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(392, 32);
            this.label4.TabIndex = 0;
            this.label4.Text = "Select which Systems and Platforms are transmitted when this Input is set.";
            // 
            // triggerOutputGroup
            // 
            this.triggerOutputGroup.BackColor = System.Drawing.SystemColors.Control;
            this.triggerOutputGroup.Controls.Add(this.label3);
            this.triggerOutputGroup.Controls.Add(this.dig8Check);
            this.triggerOutputGroup.Controls.Add(this.dig7Check);
            this.triggerOutputGroup.Controls.Add(this.dig6Check);
            this.triggerOutputGroup.Controls.Add(this.dig5Check);
            this.triggerOutputGroup.Controls.Add(this.dig4Check);
            this.triggerOutputGroup.Controls.Add(this.dig3Check);
            this.triggerOutputGroup.Controls.Add(this.dig2Check);
            this.triggerOutputGroup.Controls.Add(this.dig1Check);
            this.triggerOutputGroup.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.triggerOutputGroup.Location = new System.Drawing.Point(24, 136);
            this.triggerOutputGroup.Name = "triggerOutputGroup";
            this.triggerOutputGroup.Size = new System.Drawing.Size(432, 232);
            this.triggerOutputGroup.TabIndex = 26;
            this.triggerOutputGroup.TabStop = false;
            this.triggerOutputGroup.Text = "Mode Parameters";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(24, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(208, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Select which Inputs fire this Output.";
            // 
            // dig8Check
            // 
            this.dig8Check.BackColor = System.Drawing.SystemColors.Control;
            this.dig8Check.Location = new System.Drawing.Point(240, 160);
            this.dig8Check.Name = "dig8Check";
            this.dig8Check.Size = new System.Drawing.Size(144, 16);
            this.dig8Check.TabIndex = 8;
            this.dig8Check.Text = "Digital I/O #8";
            this.dig8Check.CheckedChanged += new System.EventHandler(this.digIO_CheckChanged);
            // 
            // dig7Check
            // 
            this.dig7Check.BackColor = System.Drawing.SystemColors.Control;
            this.dig7Check.Location = new System.Drawing.Point(240, 128);
            this.dig7Check.Name = "dig7Check";
            this.dig7Check.Size = new System.Drawing.Size(144, 16);
            this.dig7Check.TabIndex = 7;
            this.dig7Check.Text = "Digital I/O #7";
            this.dig7Check.CheckedChanged += new System.EventHandler(this.digIO_CheckChanged);
            // 
            // dig6Check
            // 
            this.dig6Check.BackColor = System.Drawing.SystemColors.Control;
            this.dig6Check.Location = new System.Drawing.Point(240, 96);
            this.dig6Check.Name = "dig6Check";
            this.dig6Check.Size = new System.Drawing.Size(144, 16);
            this.dig6Check.TabIndex = 6;
            this.dig6Check.Text = "Digital I/O #6";
            this.dig6Check.CheckedChanged += new System.EventHandler(this.digIO_CheckChanged);
            // 
            // dig5Check
            // 
            this.dig5Check.BackColor = System.Drawing.SystemColors.Control;
            this.dig5Check.Location = new System.Drawing.Point(240, 64);
            this.dig5Check.Name = "dig5Check";
            this.dig5Check.Size = new System.Drawing.Size(144, 16);
            this.dig5Check.TabIndex = 5;
            this.dig5Check.Text = "Digital I/O #5";
            this.dig5Check.CheckedChanged += new System.EventHandler(this.digIO_CheckChanged);
            // 
            // dig4Check
            // 
            this.dig4Check.BackColor = System.Drawing.SystemColors.Control;
            this.dig4Check.Location = new System.Drawing.Point(24, 160);
            this.dig4Check.Name = "dig4Check";
            this.dig4Check.Size = new System.Drawing.Size(144, 16);
            this.dig4Check.TabIndex = 4;
            this.dig4Check.Text = "Digital I/O #4";
            this.dig4Check.CheckedChanged += new System.EventHandler(this.digIO_CheckChanged);
            // 
            // dig3Check
            // 
            this.dig3Check.BackColor = System.Drawing.SystemColors.Control;
            this.dig3Check.Location = new System.Drawing.Point(24, 128);
            this.dig3Check.Name = "dig3Check";
            this.dig3Check.Size = new System.Drawing.Size(144, 16);
            this.dig3Check.TabIndex = 3;
            this.dig3Check.Text = "Digital I/O #3";
            this.dig3Check.CheckedChanged += new System.EventHandler(this.digIO_CheckChanged);
            // 
            // dig2Check
            // 
            this.dig2Check.BackColor = System.Drawing.SystemColors.Control;
            this.dig2Check.Location = new System.Drawing.Point(24, 96);
            this.dig2Check.Name = "dig2Check";
            this.dig2Check.Size = new System.Drawing.Size(144, 16);
            this.dig2Check.TabIndex = 2;
            this.dig2Check.Text = "Digital I/O #2";
            this.dig2Check.CheckedChanged += new System.EventHandler(this.digIO_CheckChanged);
            // 
            // dig1Check
            // 
            this.dig1Check.BackColor = System.Drawing.SystemColors.Control;
            this.dig1Check.Location = new System.Drawing.Point(24, 64);
            this.dig1Check.Name = "dig1Check";
            this.dig1Check.Size = new System.Drawing.Size(144, 16);
            this.dig1Check.TabIndex = 1;
            this.dig1Check.Text = "Digital I/O #1";
            this.dig1Check.CheckedChanged += new System.EventHandler(this.digIO_CheckChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.DataMember = "";
            // 
            // txtEmptyDelta
            // 
            this.txtEmptyDelta.Location = new System.Drawing.Point(224, 192);
            this.txtEmptyDelta.Name = "txtEmptyDelta";
            this.txtEmptyDelta.Size = new System.Drawing.Size(184, 21);
            this.txtEmptyDelta.TabIndex = 10;
            this.txtEmptyDelta.Text = "";
            this.txtEmptyDelta.TextChanged += new System.EventHandler(this.txtEmptyDelta_TextChanged);
            this.txtEmptyDelta.Leave += new System.EventHandler(this.txtEmptyDelta_Leave);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(224, 176);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(184, 16);
            this.label13.TabIndex = 9;
            this.label13.Text = "Empty Delta Value";
            // 
            // DigitalIOControl
            // 
            this.Name = "DigitalIOControl";
            this.Size = new System.Drawing.Size(672, 488);
            this.Load += new System.EventHandler(this.DigitalIOControl_Load);
            this.contentPanel.ResumeLayout(false);
            this.itemPanel.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.eventGroup.ResumeLayout(false);
            this.triggerSerialGroup.ResumeLayout(false);
            this.triggerOutputGroup.ResumeLayout(false);

		}
		#endregion
        #region LoadList
        /// <summary>
        /// Loads item 
        /// </summary>
        private void LoadList()
        {
            // Builds one list item per DigitalIO in index order, so item i maps to
            // m_indicator.DigitalIOs[i]. Each item's Tag carries the DigitalIO itself; the
            // selection handler and UpdateNames read the IO back from there. Blank names are shown
            // as they are here, and only UpdateNames replaces them with a placeholder.
            digitalIOList.BeginUpdate();
            digitalIOList.Items.Clear();
            for (int i = 0; i < Indicator.MaxDigitalIO; i++)
            {
                DigitalIO item = m_indicator.DigitalIOs[i];
                ListViewItem listItem = new ListViewItem();
                listItem.Text = item.Name;
                listItem.Tag = item;
                listItem.ImageIndex = 0;
                digitalIOList.Items.Add(listItem);
            }
            digitalIOList.EndUpdate();
        }
        #endregion
        #region LoadData
        /// <summary>
        /// Loads the data for the current DigitalIO
        /// </summary>
        private void LoadData()
        {
            // With no selected IO there is nothing to show, so the controls keep their current
            // contents.
            if (m_currentIO == null)
                return;

            // Setting Text and SelectedIndex below fires the controls' change handlers, and the
            // flag makes them return early instead of writing the same values back into the IO.
            m_isLoading = true;
            name.Text = m_currentIO.Name;

            LoadModes();
            // FindStringExact returns -1 when the stored Mode text is not among the listed modes,
            // and setting -1 leaves no mode selected.
            modeList.SelectedIndex = modeList.FindStringExact(m_currentIO.Mode , 0);

            LoadDirections();
            directionList.SelectedIndex = directionList.FindStringExact(m_currentIO.Direction.ToString(), 0);

            // This only adds selections, and only for platforms already present in platformsList.
            // That list is filled by ShowTriggerSerialGroup, so DisplayModeGroup must run before
            // this for the IO's platforms to be found.
            foreach (Platform platform in m_currentIO.TriggerSerialPlatformsList)
            {
                PlatformDisplay platformDisplay = PlatformListContains(platform);
                if(platformDisplay != null)
                {
                    int index = platformsList.Items.IndexOf(platformDisplay);
                    platformsList.SetSelected(index, true);
                }
            }

            foreach (QubeSystem qubeSystem in m_currentIO.TriggerSerialSystemsList)
            {
                SystemDisplay systemDisplay = SystemListContains(qubeSystem);
                if (systemDisplay != null)
                {
                    int index = systemsList.Items.IndexOf(systemDisplay);
                    systemsList.SetSelected(index, true);
                }
            }

            // Bit n-1 of the mask stands for Digital I/O #n. For example, a mask of 0x05 checks
            // boxes 1 and 3 and clears the rest.
            dig1Check.Checked = ((m_currentIO.TriggerDigitalInputMask & 0x01) == 0x01);
            dig2Check.Checked = ((m_currentIO.TriggerDigitalInputMask & 0x02) == 0x02);
            dig3Check.Checked = ((m_currentIO.TriggerDigitalInputMask & 0x04) == 0x04);
            dig4Check.Checked = ((m_currentIO.TriggerDigitalInputMask & 0x08) == 0x08);
            dig5Check.Checked = ((m_currentIO.TriggerDigitalInputMask & 0x10) == 0x10);
            dig6Check.Checked = ((m_currentIO.TriggerDigitalInputMask & 0x20) == 0x20);
            dig7Check.Checked = ((m_currentIO.TriggerDigitalInputMask & 0x40) == 0x40);
            dig8Check.Checked = ((m_currentIO.TriggerDigitalInputMask & 0x80) == 0x80);

            LoadEventObjects();
            // The combo holds enum names, so the stored enum's name is found by FindString, which
            // does a case-insensitive prefix search.
            cboEventObject.SelectedIndex = cboEventObject.FindString(m_currentIO.EventObject.ToString());

            LoadEventSubObjects();

            if (cboEventSubObject.Items.Count > 0)
            {
                // EventSubObject is stored zero-based but shown one-based: a stored 2 selects the
                // item "3".
                cboEventSubObject.SelectedIndex = cboEventSubObject.FindString((m_currentIO.EventSubObject+1).ToString());
            }

            LoadEventOperators();
            cboEventOperator.SelectedIndex = cboEventOperator.FindString(m_currentIO.EventOperator.ToString());

            // The values are shown with current-culture formatting, which matches the
            // current-culture parsing in the TextChanged handlers.
            txtEventSetpoint.Text = m_currentIO.EventSetpoint.ToString();
            txtEmptyDelta.Text = m_currentIO.EmptyDelta.ToString();



            m_isLoading = false;
        }

        #endregion

        #region LoadEventPage

        /// <summary>
        /// The items are the enum names themselves, so cboEventOperator_SelectedIndexChanged can
        /// turn the chosen text back into a value with Enum.Parse.
        /// </summary>
        private void LoadEventOperators()
        {
            cboEventOperator.BeginUpdate();
            cboEventOperator.Items.Clear();

            cboEventOperator.Items.Add(DigitalIOEventOperator.None.ToString());
            cboEventOperator.Items.Add(DigitalIOEventOperator.GreaterThan.ToString());
            cboEventOperator.Items.Add(DigitalIOEventOperator.LessThan.ToString());
            cboEventOperator.Items.Add(DigitalIOEventOperator.EqualTo.ToString());
            cboEventOperator.Items.Add(DigitalIOEventOperator.NotEqualTo.ToString());

            cboEventOperator.EndUpdate();
        }

        /// <summary>
        /// These items are enum names too, so Enum.Parse in cboEventObject_SelectedIndexChanged can
        /// turn the text back. LoadEventSubObjects switches on the same three cases.
        /// </summary>
        private void LoadEventObjects()
        {
            cboEventObject.BeginUpdate();
            cboEventObject.Items.Clear();

            cboEventObject.Items.Add(DigitalIOEventObject.None.ToString());
            cboEventObject.Items.Add(DigitalIOEventObject.System.ToString());
            cboEventObject.Items.Add(DigitalIOEventObject.Platform.ToString());

            cboEventObject.EndUpdate();
        }

        private void LoadEventSubObjects()
        {
            if (m_currentIO == null)
                return;

            // The previous flag is saved and restored instead of cleared. This is because the
            // method runs both from LoadData, which is already loading, and from the event-object
            // handler, which is not.
            bool wasLoading = m_isLoading;
            m_isLoading = true;

            cboEventSubObject.BeginUpdate();
            cboEventSubObject.Items.Clear();
            // For System or Platform, the list holds the one-based numbers of only the valid
            // entries. For example, if systems 0 and 2 are valid, the items are "1" and "3". Any
            // other event object gets a single "0" entry.
            switch (m_currentIO.EventObject)
            {
                case DigitalIOEventObject.System:
                    for (int i = 0; i < Indicator.MaxSystems; i++)
                    {
                        if (m_indicator.Systems[i].IsValid)
                        {
                            cboEventSubObject.Items.Add((i + 1).ToString());
                        }
                    }
                    break;
                case DigitalIOEventObject.Platform:
                    for (int i = 0; i < Indicator.MaxPlatforms; i++)
                    {
                        if (m_indicator.Platforms[i].IsValid)
                        {
                            cboEventSubObject.Items.Add((i + 1).ToString());
                        }
                    }
                    break;
                default:
                    cboEventSubObject.Items.Add("0");
                    break;

            }
            cboEventSubObject.EndUpdate();


            if (cboEventSubObject.Items.Count > 0)
            {
                // This selection happens while m_isLoading is true, so it does not send a new
                // sub-object back into the IO.
                cboEventSubObject.SelectedIndex = cboEventSubObject.FindString((m_currentIO.EventSubObject + 1).ToString());
            }

            m_isLoading = wasLoading;

        }
        #endregion

        #region LoadModes

        private void LoadModes()
        {
            modeList.BeginUpdate();
            modeList.Items.Clear();
            // These texts are what modeList_SelectedIndexChanged later assigns to Mode, so the
            // list and the setter use the same strings.
            modeList.Items.AddRange(m_currentIO.Modes.HumanReadableArray);
            modeList.EndUpdate();
        }

        #endregion
        #region LoadDirection

        private void LoadDirections()
        {
            directionList.BeginUpdate();
            directionList.Items.Clear();
            // The same human-readable texts are written back through the Direction setter when the
            // user picks one.
            directionList.Items.AddRange(m_currentIO.Directions.HumanReadableArray);
            directionList.EndUpdate();

        }


        #endregion

        /// <summary>
        /// Event and Empty both use eventGroup; ShowEventGroup then enables different fields for
        /// each. A null IO or any other mode hides all three groups.
        /// </summary>
        private void DisplayModeGroup()
        {
            if (m_currentIO != null)
            {
                switch(m_currentIO.getCurrentMode())
                {
                    case DigitalIOMode.Input_Triggers_Serial_Output:
                        ShowTriggerSerialGroup();
                        break;
                    case DigitalIOMode.Multiple_Inputs_Trigger_Digital_Output:
                        ShowTriggerOutputGroup();
                        break;
                    case DigitalIOMode.Event:
                        ShowEventGroup();
                        break;
                    case DigitalIOMode.Empty:
                        ShowEventGroup();
                        break;
                    default:
                        triggerOutputGroup.Visible = false;
                        triggerSerialGroup.Visible = false;
                        eventGroup.Visible = false;
                        break;
                }
            }
            else
            {
                triggerOutputGroup.Visible = false;
                triggerSerialGroup.Visible = false;
                eventGroup.Visible = false;
            }
        }

        #region List Contains methods
        /// <summary>
        /// Finds the display wrapper for a platform by comparing with ==, so LoadData can get its
        /// index in the list. Returns null when the platform is not listed, for example when it has
        /// no cells assigned.
        /// </summary>
        private PlatformDisplay PlatformListContains(Platform platform)
        {
            foreach(PlatformDisplay temp in platformsList.Items)
            {
                if(temp.Platform == platform)
                    return temp;
            }
            return null;
        }

        /// <summary>
        /// Same lookup as for platforms, for the systems list. Returns null for systems that
        /// LoadSerialGroupSystemsList left out.
        /// </summary>
        private SystemDisplay SystemListContains(QubeSystem system)
        {
            foreach(SystemDisplay temp in systemsList.Items)
            {
                if(temp.QubeSystem == system)
                    return temp;
            }
            return null;
        }

        #endregion

		#region Handler stuff
		/// <summary>
		/// Paired with RemoveHandlers around every change of m_currentIO, so only the IO being
		/// shown can notify this control.
		/// </summary>
		private void AddHandlers()
		{
			if (m_currentIO != null)
			{
				m_currentIO.DataChanged += new DataChildBase.DataChangedEventHandler(
					Item_DataChanged);
			}
		}
		private void RemoveHandlers()
		{
			if (m_currentIO != null)
			{
				// A new delegate instance still removes the earlier one, because delegate equality
				// compares the target and the method.
				m_currentIO.DataChanged -= new DataChildBase.DataChangedEventHandler(
					Item_DataChanged);
			}
		}
		#endregion
		#region AdjustListColumns
		private void AdjustListColumns()
		{
			try
			{
				// Leaves room for the scroll bar: a 140-pixel list gives a 120-pixel column. Any
				// exception thrown here is ignored.
				itemColumn.Width = digitalIOList.Width - 20;
			}
			catch{}
		}
		#endregion
		#region SetError
		private void SetError(Control control,string message)
		{
			// An empty message clears the error icon for that control.
			errorProvider1.SetError(control,message);
		}
		#endregion
        #region UpdateDirecton
        private void UpdateDirectionList()
        {
            // Reselects the IO's current direction with the handlers held off, so the change is
            // not written back.
            m_isLoading = true;

            directionList.SelectedIndex = directionList.FindStringExact(m_currentIO.Direction.ToString(), 0);

            m_isLoading = false;


        }
        #endregion

        #region ShowTriggerOutputGroup
        private void ShowTriggerOutputGroup()
        {
            triggerOutputGroup.Visible = true;
            triggerOutputGroup.Enabled = true;
            triggerSerialGroup.Visible = false;
            triggerSerialGroup.Enabled = false;
            eventGroup.Visible = false;
            eventGroup.Enabled = false;

            // Only I/O points currently set as inputs can trigger an output, so each box is
            // enabled only for them. Indexes 0 to 7 require m_indicator.DigitalIOs to hold at
            // least eight entries.
            dig1Check.Enabled = (m_indicator.DigitalIOs[0].getCurrentDirection() == DigitalIODirection.Input);
            dig2Check.Enabled = (m_indicator.DigitalIOs[1].getCurrentDirection() == DigitalIODirection.Input);
            dig3Check.Enabled = (m_indicator.DigitalIOs[2].getCurrentDirection() == DigitalIODirection.Input);
            dig4Check.Enabled = (m_indicator.DigitalIOs[3].getCurrentDirection() == DigitalIODirection.Input);
            dig5Check.Enabled = (m_indicator.DigitalIOs[4].getCurrentDirection() == DigitalIODirection.Input);
            dig6Check.Enabled = (m_indicator.DigitalIOs[5].getCurrentDirection() == DigitalIODirection.Input);
            dig7Check.Enabled = (m_indicator.DigitalIOs[6].getCurrentDirection() == DigitalIODirection.Input);
            dig8Check.Enabled = (m_indicator.DigitalIOs[7].getCurrentDirection() == DigitalIODirection.Input);

        }
        #endregion

        #region ShowEvent

        private void ShowEventGroup()
        {
            triggerOutputGroup.Visible = false;
            triggerOutputGroup.Enabled = false;
            triggerSerialGroup.Visible = false;
            triggerSerialGroup.Enabled = false;
            eventGroup.Visible = true;
            eventGroup.Enabled = true;

            // Event mode uses the operator and setpoint, and Empty mode uses only the empty delta.
            // For any other mode the fields keep their previous enabled state. The object and
            // sub-object combos stay enabled in both cases.
            if ((m_currentIO != null) && (m_currentIO.getCurrentMode() == DigitalIOMode.Event))
            {
                cboEventOperator.Enabled = true;
                txtEventSetpoint.Enabled = true;
                txtEmptyDelta.Enabled = false;
            }
            else if ((m_currentIO != null) && (m_currentIO.getCurrentMode() == DigitalIOMode.Empty))
            {    
                cboEventOperator.Enabled = false;
                txtEventSetpoint.Enabled = false;
                txtEmptyDelta.Enabled = true;
            }
        }

        #endregion

        #region ShowTriggerSerialGroup
        private void ShowTriggerSerialGroup()
        {
            triggerOutputGroup.Visible = false;
            triggerOutputGroup.Enabled = false;
            triggerSerialGroup.Visible = true;
            triggerSerialGroup.Enabled = true;
            eventGroup.Visible = false;
            eventGroup.Enabled = false;

            // Refilling the lists clears their selections each time this group is shown, so
            // LoadData must run afterwards to select the IO's systems and platforms again.
            LoadSerialGroupSystemsList();
            LoadSerialGroupPlatformsList();

        }
        #endregion
        #region LoadSerialGroupSystemsList
        private void LoadSerialGroupSystemsList()
        {
            systemsList.BeginUpdate();
            systemsList.Items.Clear();
            for (int i = 0; i < Indicator.MaxSystems; i++)
            {
                QubeSystem system = m_indicator.Systems[i];
                // Only valid systems are offered, and SystemListContains therefore cannot find
                // triggers that point at invalid ones.
                if (system.IsValid)
                {
                    systemsList.Items.Add(new SystemDisplay(system));
                }
            }
            systemsList.EndUpdate();

        }
        #endregion
        #region LoadSerialGroupPlatformsList
        private void LoadSerialGroupPlatformsList()
        {
            platformsList.BeginUpdate();
            platformsList.Items.Clear();
            for (int i = 0; i < Indicator.MaxPlatforms; i++)
            {
                Platform platform = m_indicator.Platforms[i];
                // Platforms are filtered by CellsAssigned here, unlike the event sub-object list,
                // which filters by IsValid.
                if (platform.CellsAssigned)
                {
                    platformsList.Items.Add(new PlatformDisplay(platform));
                }
            }
            platformsList.EndUpdate();
        }

        #endregion


        #region downloadErrorHandler

        /// <summary>
        /// Returns false for every command it is given. SendToIndicator passes it as the download
        /// error callback.
        /// </summary>
        private bool DownloadSectionErrorHandler(string command)
        {
            return false;
        }

		#endregion

        private void UpdateDirection()
        {
            m_isLoading = true;
            // Called after Mode is set, so the box shows whatever Direction the IO holds after
            // that change without writing it back.
            directionList.SelectedIndex = directionList.FindStringExact(m_currentIO.Direction.ToString(), 0);
            m_isLoading = false;
        }

        #region IChildSync Members

        /// <summary>
        /// Prints all the data for this control
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public string GetPrintData(IPrintController pc)
        {
            if (m_indicator == null)
                return "";

            // Printing covers the whole DigitalIOs collection, not just the selected IO. With no
            // indicator the result is an empty string.
            return ((IChildPrint)m_indicator.DigitalIOs).GetPrintData(pc);

        }
        /// <summary>
        /// Sends this control's data to the indicator
        /// </summary>
        /// <param name="indicatorComm"></param>
        /// <returns></returns>
		public bool SendToIndicator(IIndicatorComm indicatorComm)
		{
            if (m_currentIO == null)
                return false;

			// Only the selected IO is sent; with nothing selected the method returns false without
			// sending.
			DownloadErrorHandlerCallback downloadErrorHandler = new DownloadErrorHandlerCallback(DownloadSectionErrorHandler);
			return m_currentIO.SendToIndicator(indicatorComm,downloadErrorHandler);
		}
        /// <summary>
        /// Gets this control's data from the indicator
        /// </summary>
        /// <param name="indicatorComm"></param>
        /// <returns></returns>
        public bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            if (m_currentIO == null)
                return false;

            // The controls are refilled whether or not the read succeeded, and the read's result
            // is passed back to the caller.
            bool success = m_currentIO.GetFromIndicator(indicatorComm);
            LoadData();
            return success;
        }
        /// <summary>
        /// Resets this control's data to default settings
        /// </summary>
        public void ReloadDefaults()
        {
            if (m_currentIO == null)
                return;

            ((IReloadDefaults)m_currentIO).ReloadDefaults();
            // Resetting may change the mode, so the matching group (and its system and platform
            // lists) must be shown before LoadData selects values in it.
            DisplayModeGroup();
            LoadData();
        }
        #endregion
        #region Item_DataChanged
        private void Item_DataChanged(object sender,DataChildBase.DataChangedEventArgs e)
		{
			// Do nothing if we are loading
			if (m_isLoading)
				return;

            // Only a change to the name, matched case-insensitively, needs the left-hand list to
            // change. Because name_TextChanged does not set m_isLoading, typing a name updates the
            // list as the user types.
            if (e.propertyName.ToUpper() == "NAME")
            {
                UpdateNames();
            }

		}
        #endregion

        #region UpdateNames
        private void UpdateNames()
        {
            digitalIOList.BeginUpdate();
            // Rewrites the text of every item, not just the selected one. A name that is empty or
            // only whitespace, or an item with no Tag, shows "< No Name >" instead.
            foreach (ListViewItem lvitem in digitalIOList.Items)
            {
                if (lvitem.Tag != null)
                {
                    String name = ((DigitalIO)lvitem.Tag).Name;
                    if (name.Trim().Length > 0)
                    {
                        lvitem.Text = name;
                    }
                    else
                    {
                        lvitem.Text = "< " + "No Name" + " >";
                    }
                }
                else
                {
                    lvitem.Text = "< " + "No Name" + " >";
                }
            }
            digitalIOList.EndUpdate();
        }
        #endregion

        #region Control Event Handlers

        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Keeps the single column matching the list's new width.
            AdjustListColumns();
        }

        private void DigitalIOControl_Load(object sender, EventArgs e)
        {
            // Fills the controls once the control loads, for whichever IO the constructor's
            // selection made current.
            LoadData();
        }

        private void digitalIOList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when the old selection is cleared, before the new item is
            // selected. That pass is skipped, so m_currentIO keeps the last IO until a real item
            // arrives.
            if(digitalIOList.SelectedItems.Count > 0)
            {
                // The order matters: detach from the old IO, switch, show the group (which refills
                // the serial lists), load values into it, then attach to the new IO.
                RemoveHandlers();

                m_currentIO = digitalIOList.SelectedItems[0].Tag as DigitalIO;
                DisplayModeGroup();
                LoadData();
                AddHandlers();
            }
        }

        private void name_TextChanged(object sender, EventArgs e)
        {
            if (m_currentIO == null || m_isLoading)
                return;

            try
            {
                // Each keystroke is written to the IO at once. If the setter rejects the text, its
                // exception message is shown on the box and the stored name stays as it was.
                m_currentIO.Name = name.Text;
                SetError(name, "");
            }
            catch(Exception ex)
            {
                SetError(name, ex.Message);
            }
        }

        private void name_Leave(object sender, EventArgs e)
        {
            if (m_currentIO == null)
                return;

            // Replaces whatever text is in the box with the stored name, so text the setter
            // rejected is dropped when focus leaves.
            name.Text = m_currentIO.Name;
        }

        private void directionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_currentIO == null || m_isLoading)
                return;

            m_currentIO.Direction = directionList.Text;

        }

        private void modeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_currentIO == null || m_isLoading)
                return;

            // A new mode changes which parameter group applies, and may change the direction, so
            // both are refreshed after the write.
            m_currentIO.Mode = modeList.Text;
            DisplayModeGroup();
            UpdateDirection();
        }

        private void digIO_CheckChanged(object sender, EventArgs e)
        {
            // The sender check guards the cast below, since all eight boxes share this handler.
            if (m_currentIO == null || m_isLoading || !(sender is CheckBox))
                return;

            if (((CheckBox)sender).Checked)
            {
                // Checking a box sets its bit. For example, checking #4 on mask 0x01 gives 0x09.
                if (sender == dig1Check)
                    m_currentIO.TriggerDigitalInputMask |= 0x01;
                else if (sender == dig2Check)
                    m_currentIO.TriggerDigitalInputMask |= 0x02;
                else if (sender == dig3Check)
                    m_currentIO.TriggerDigitalInputMask |= 0x04;
                else if (sender == dig4Check)
                    m_currentIO.TriggerDigitalInputMask |= 0x08;
                else if (sender == dig5Check)
                    m_currentIO.TriggerDigitalInputMask |= 0x10;
                else if (sender == dig6Check)
                    m_currentIO.TriggerDigitalInputMask |= 0x20;
                else if (sender == dig7Check)
                    m_currentIO.TriggerDigitalInputMask |= 0x40;
                else if (sender == dig8Check)
                    m_currentIO.TriggerDigitalInputMask |= 0x80;
            }
            else
            {
                // Unchecking clears the bit by masking with its complement. ~0x04 is the int -5,
                // so unchecked is needed to turn it into the byte 0xFB. For example, unchecking #3
                // on mask 0x05 gives 0x05 & 0xFB = 0x01.
                if (sender == dig1Check)
                    m_currentIO.TriggerDigitalInputMask &= unchecked((byte)~0x01);
                else if (sender == dig2Check)
                    m_currentIO.TriggerDigitalInputMask &= unchecked((byte)~0x02);
                else if (sender == dig3Check)
                    m_currentIO.TriggerDigitalInputMask &= unchecked((byte)~0x04);
                else if (sender == dig4Check)
                    m_currentIO.TriggerDigitalInputMask &= unchecked((byte)~0x08);
                else if (sender == dig5Check)
                    m_currentIO.TriggerDigitalInputMask &= unchecked((byte)~0x10);
                else if (sender == dig6Check)
                    m_currentIO.TriggerDigitalInputMask &= unchecked((byte)~0x20);
                else if (sender == dig7Check)
                    m_currentIO.TriggerDigitalInputMask &= unchecked((byte)~0x40);
                else if (sender == dig8Check)
                    m_currentIO.TriggerDigitalInputMask &= unchecked((byte)~0x80);
            }
        }

        private void systemsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_currentIO == null || m_isLoading)
                return;

            // to stop recursive calls
            m_isLoading = true;

            // The IO's system list is rebuilt from the whole current selection instead of tracking
            // the one item that changed. m_isLoading is held meanwhile, so handlers reacting to
            // the model's changes stay idle.
            m_currentIO.ClearAllTriggerSerialSystems();
            foreach (SystemDisplay systemDisplay in systemsList.SelectedItems)
            {
                m_currentIO.AddTriggerSerialSystem(systemDisplay.QubeSystem);
            }

            m_isLoading = false;
        }

        private void platformsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_currentIO == null || m_isLoading)
                return;

            // to stop recursive calls
            m_isLoading = true;

            // Same full rebuild as for systems, using the platforms selected in the multi-select
            // list.
            m_currentIO.ClearAllTriggerSerialPlatforms();
            foreach (PlatformDisplay platformDisplay in platformsList.SelectedItems)
            {
                m_currentIO.AddTriggerSerialPlatform(platformDisplay.Platform);
            }

            m_isLoading = false;

        }

        private void cboEventObject_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_currentIO == null || m_isLoading)
                return;

            try
            {
                // A valid new object type changes which sub-object numbers apply, so the
                // sub-object list is rebuilt right away. Text that is not an enum name makes Parse
                // throw, and the box is then marked "Invalid Selection".
                m_currentIO.EventObject = (DigitalIOEventObject)Enum.Parse(typeof(DigitalIOEventObject), cboEventObject.Text);
                LoadEventSubObjects();
                SetError(cboEventObject, "");
            }
            catch
            {
                SetError(cboEventObject, "Invalid Selection");
            }

        }

        private void cboEventSubObject_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_currentIO == null || m_isLoading)
                return;

            try
            {
                // Turns the one-based number shown back into the stored zero-based index: "3" is
                // stored as 2.
                byte desiredValue = byte.Parse(cboEventSubObject.Text, System.Globalization.CultureInfo.CurrentCulture);
                m_currentIO.EventSubObject = (byte)(desiredValue - 1);
                SetError(cboEventSubObject, "");
            }
            catch
            {
                SetError(cboEventSubObject, "Invalid Selection");
            }
        }

        private void cboEventOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_currentIO == null || m_isLoading)
                return;

            try
            {
                // The text is an enum name from LoadEventOperators, so Parse maps it straight back
                // to its value.
                m_currentIO.EventOperator = (DigitalIOEventOperator)Enum.Parse(typeof(DigitalIOEventOperator), cboEventOperator.Text);
                SetError(cboEventOperator, "");
            }
            catch
            {
                SetError(cboEventOperator, "Invalid Selection");
            }
        }

        private void txtEventSetpoint_TextChanged(object sender, EventArgs e)
        {
            if (m_currentIO == null || m_isLoading)
                return;

            try
            {
                // The value is parsed on every keystroke using the current culture. On any
                // failure, whether unparsable text or an exception from the setter, the IO keeps
                // its last accepted value. For example, typing "12a" leaves the setpoint at 12.
                m_currentIO.EventSetpoint = float.Parse(txtEventSetpoint.Text, System.Globalization.CultureInfo.CurrentCulture);
                SetError(txtEventSetpoint, "");
            }
            catch
            {
                SetError(txtEventSetpoint, "Value Out of Range.");
            }
        }

        private void txtEventSetpoint_Leave(object sender, EventArgs e)
        {
            // Shows the stored setpoint again, so text that could not be parsed is replaced by the
            // value that was last accepted.
            txtEventSetpoint.Text = m_currentIO.EventSetpoint.ToString();
        }

        private void txtEmptyDelta_TextChanged(object sender, EventArgs e)
        {
            if (m_currentIO == null || m_isLoading)
                return;

            try
            {
                // Same per-keystroke parsing as the setpoint, and a failure likewise leaves the
                // previous delta in place.
                m_currentIO.EmptyDelta = float.Parse(txtEmptyDelta.Text, System.Globalization.CultureInfo.CurrentCulture);
                SetError(txtEmptyDelta, "");
            }
            catch
            {
                SetError(txtEmptyDelta, "Value Out of Range.");
            }
        }

        private void txtEmptyDelta_Leave(object sender, EventArgs e)
        {
            // Shows the stored delta again, dropping any text that was not accepted.
            txtEmptyDelta.Text = m_currentIO.EmptyDelta.ToString();
        }
        #endregion

    }
}

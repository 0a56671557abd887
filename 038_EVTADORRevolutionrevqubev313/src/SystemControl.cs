/*
 * Edits the settings of one scale system at a time. The left list shows every system slot of the
 * indicator, and selecting one copies its fields into the General tab. Text boxes write parsed
 * values into the selected system as they change, show any parse or setter exception beside the
 * box, and on leave redisplay the model's stored value. m_isLoading stops these write-backs while
 * LoadData fills the controls. The control subscribes to the selected system's DataChanged event
 * so renames refresh the list, and the subscription moves with the selection.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube.v313
{
	public class SystemControl : DataControlBase, IChildPrint, IChildSync, IReloadDefaults
	{
		/// <summary>
		/// Source of the systems and platforms shown here; it is set in the constructor.
		/// </summary>
		private Indicator m_indicator = null;
		/// <summary>
		/// The system being edited. It is null until a list item is selected, and it is the only
		/// system whose DataChanged this control listens to.
		/// </summary>
		private QubeSystem m_currentSystem = null;
		/// <summary>
		/// True while controls are filled from the model, so their change events don't write back
		/// into it.
		/// </summary>
		private bool m_isLoading = false;

		private System.Windows.Forms.ListView systemsList;
		private System.Windows.Forms.ColumnHeader systemNumberColumn;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel systemPanel;
		private System.Windows.Forms.TabControl tabSections;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.ImageList systemsImageList;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox name;
		private System.Windows.Forms.TextBox units;
		private System.Windows.Forms.TextBox fullScaleValue;
		private System.Windows.Forms.TextBox graduations;
		private System.Windows.Forms.TextBox snapToZero;
		private System.Windows.Forms.TextBox manualTare;
		private System.Windows.Forms.ListBox lstTareType;
		private System.Windows.Forms.ComboBox decimalPointList;
		private System.Windows.Forms.ListView assignedPlatforms;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.ComponentModel.IContainer components;

		public SystemControl( Indicator indicator ) : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.Initialize();

			m_indicator = indicator;
			// m_currentSystem is still null here, so this subscribes nothing.
			AddHandlers();
			AdjustSystemsListColumns();
			// The selection that follows relies on LoadSystems having added at least one item.
			// Setting it raises SelectedIndexChanged, which loads the first system and subscribes
			// to it.
			this.LoadSystems();

			// Select the very first system.
			systemsList.Items[0].Selected = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Drops the subscription on the current system so it no longer calls back into
				// this control.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SystemControl));
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("1");
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("2");
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("3");
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("4");
			this.systemsList = new System.Windows.Forms.ListView();
			this.systemNumberColumn = new System.Windows.Forms.ColumnHeader();
			this.systemsImageList = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.systemPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.assignedPlatforms = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.decimalPointList = new System.Windows.Forms.ComboBox();
			this.lstTareType = new System.Windows.Forms.ListBox();
			this.manualTare = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.snapToZero = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.graduations = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.fullScaleValue = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.units = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.name = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.contentPanel.SuspendLayout();
			this.systemPanel.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			// 
			// lblTitle
			// 
			((System.Windows.Forms.Label)(this.lblTitle)).Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			((System.Windows.Forms.Control)(this.lblTitle)).Name = "lblTitle";
			((System.Windows.Forms.Control)(this.lblTitle)).Size = new System.Drawing.Size(672, 32);
			((System.Windows.Forms.Control)(this.lblTitle)).TabIndex = 0;
			((System.Windows.Forms.Control)(this.lblTitle)).Text = "System Configuration";
			// 
			// titlePanel
			// 
			this.titlePanel.Name = "titlePanel";
			this.titlePanel.Size = new System.Drawing.Size(672, 36);
			// 
			// contentPanel
			// 
			this.contentPanel.AutoScroll = false;
			this.contentPanel.Controls.Add(this.systemPanel);
			this.contentPanel.Controls.Add(this.splitter1);
			this.contentPanel.Controls.Add(this.systemsList);
			this.contentPanel.DockPadding.All = 4;
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = new System.Drawing.Size(672, 444);
			// 
			// systemsList
			// 
			this.systemsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																																									this.systemNumberColumn});
			this.systemsList.Dock = System.Windows.Forms.DockStyle.Left;
			this.systemsList.FullRowSelect = true;
			this.systemsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.systemsList.HideSelection = false;
			this.systemsList.Location = new System.Drawing.Point(4, 4);
			this.systemsList.Name = "systemsList";
			this.systemsList.Size = new System.Drawing.Size(160, 432);
			this.systemsList.SmallImageList = this.systemsImageList;
			this.systemsList.TabIndex = 0;
			this.systemsList.View = System.Windows.Forms.View.Details;
			this.systemsList.SelectedIndexChanged += new System.EventHandler(this.systemsList_SelectedIndexChanged);
			// 
			// systemNumberColumn
			// 
			this.systemNumberColumn.Text = "System Number";
			this.systemNumberColumn.Width = 600;
			// 
			// systemsImageList
			// 
			this.systemsImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.systemsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("systemsImageList.ImageStream")));
			this.systemsImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(164, 4);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 432);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
			// 
			// systemPanel
			// 
			this.systemPanel.AutoScroll = true;
			this.systemPanel.Controls.Add(this.tabSections);
			this.systemPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.systemPanel.Location = new System.Drawing.Point(172, 4);
			this.systemPanel.Name = "systemPanel";
			this.systemPanel.Size = new System.Drawing.Size(492, 432);
			this.systemPanel.TabIndex = 3;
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
			this.TabPage1.BackColor = System.Drawing.Color.Transparent;
			this.TabPage1.Controls.Add(this.assignedPlatforms);
			this.TabPage1.Controls.Add(this.decimalPointList);
			this.TabPage1.Controls.Add(this.lstTareType);
			this.TabPage1.Controls.Add(this.manualTare);
			this.TabPage1.Controls.Add(this.label9);
			this.TabPage1.Controls.Add(this.snapToZero);
			this.TabPage1.Controls.Add(this.label8);
			this.TabPage1.Controls.Add(this.label7);
			this.TabPage1.Controls.Add(this.label6);
			this.TabPage1.Controls.Add(this.graduations);
			this.TabPage1.Controls.Add(this.label5);
			this.TabPage1.Controls.Add(this.fullScaleValue);
			this.TabPage1.Controls.Add(this.label4);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.units);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Controls.Add(this.name);
			this.TabPage1.Controls.Add(this.label11);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			// 
			// assignedPlatforms
			// 
			this.assignedPlatforms.CheckBoxes = true;
			this.assignedPlatforms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																																												 this.columnHeader1});
			this.assignedPlatforms.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			listViewItem1.StateImageIndex = 0;
			listViewItem2.StateImageIndex = 0;
			listViewItem3.StateImageIndex = 0;
			listViewItem4.StateImageIndex = 0;
			this.assignedPlatforms.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																																											 listViewItem1,
																																											 listViewItem2,
																																											 listViewItem3,
																																											 listViewItem4});
			this.assignedPlatforms.Location = new System.Drawing.Point(256, 88);
			this.assignedPlatforms.Name = "assignedPlatforms";
			this.assignedPlatforms.Size = new System.Drawing.Size(184, 80);
			this.assignedPlatforms.TabIndex = 11;
			this.assignedPlatforms.View = System.Windows.Forms.View.Details;
			this.assignedPlatforms.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.assignedPlatforms_ItemCheck);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 162;
			// 
			// decimalPointList
			// 
			this.decimalPointList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.decimalPointList.Location = new System.Drawing.Point(32, 256);
			this.decimalPointList.Name = "decimalPointList";
			this.decimalPointList.Size = new System.Drawing.Size(184, 21);
			this.decimalPointList.TabIndex = 9;
			this.decimalPointList.SelectedIndexChanged += new System.EventHandler(this.decimalPointList_SelectedIndexChanged);
			// 
			// lstTareType
			// 
			this.lstTareType.IntegralHeight = false;
			this.lstTareType.Location = new System.Drawing.Point(288, 304);
			this.lstTareType.Name = "lstTareType";
			this.lstTareType.Size = new System.Drawing.Size(184, 82);
			this.lstTareType.TabIndex = 15;
			this.lstTareType.Visible = false;
			this.lstTareType.SelectedIndexChanged += new System.EventHandler(this.lstTareType_SelectedIndexChanged);
			// 
			// manualTare
			// 
			this.manualTare.Location = new System.Drawing.Point(288, 248);
			this.manualTare.Name = "manualTare";
			this.manualTare.Size = new System.Drawing.Size(184, 21);
			this.manualTare.TabIndex = 13;
			this.manualTare.Text = "";
			this.manualTare.Visible = false;
			this.manualTare.TextChanged += new System.EventHandler(this.manualTare_TextChanged);
			this.manualTare.Leave += new System.EventHandler(this.manualTare_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(288, 232);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(184, 16);
			this.label9.TabIndex = 12;
			this.label9.Text = "Manual Tare Value (wt)";
			this.label9.Visible = false;
			// 
			// snapToZero
			// 
			this.snapToZero.Location = new System.Drawing.Point(16, 360);
			this.snapToZero.Name = "snapToZero";
			this.snapToZero.Size = new System.Drawing.Size(184, 21);
			this.snapToZero.TabIndex = 17;
			this.snapToZero.Text = "";
			this.snapToZero.Visible = false;
			this.snapToZero.TextChanged += new System.EventHandler(this.snapToZero_TextChanged);
			this.snapToZero.Leave += new System.EventHandler(this.snapToZero_Leave);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(16, 344);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(184, 16);
			this.label8.TabIndex = 16;
			this.label8.Text = "Snap to Zero Value (wt)";
			this.label8.Visible = false;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(32, 240);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 16);
			this.label7.TabIndex = 8;
			this.label7.Text = "Decimal Point";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(256, 72);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(184, 16);
			this.label6.TabIndex = 10;
			this.label6.Text = "Assigned Platforms";
			// 
			// graduations
			// 
			this.graduations.Location = new System.Drawing.Point(32, 198);
			this.graduations.Name = "graduations";
			this.graduations.Size = new System.Drawing.Size(184, 21);
			this.graduations.TabIndex = 7;
			this.graduations.Text = "";
			this.graduations.TextChanged += new System.EventHandler(this.graduations_TextChanged);
			this.graduations.Leave += new System.EventHandler(this.graduations_Leave);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(32, 184);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 16);
			this.label5.TabIndex = 6;
			this.label5.Text = "Graduations";
			// 
			// fullScaleValue
			// 
			this.fullScaleValue.Location = new System.Drawing.Point(32, 142);
			this.fullScaleValue.Name = "fullScaleValue";
			this.fullScaleValue.Size = new System.Drawing.Size(184, 21);
			this.fullScaleValue.TabIndex = 5;
			this.fullScaleValue.Text = "";
			this.fullScaleValue.TextChanged += new System.EventHandler(this.fullScaleValue_TextChanged);
			this.fullScaleValue.Leave += new System.EventHandler(this.fullScaleValue_Leave);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(32, 128);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(184, 16);
			this.label4.TabIndex = 4;
			this.label4.Text = "Full Scale Value (wt)";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(288, 288);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 14;
			this.label2.Text = "Allowed Tare Type";
			this.label2.Visible = false;
			// 
			// units
			// 
			this.units.Location = new System.Drawing.Point(32, 88);
			this.units.Name = "units";
			this.units.Size = new System.Drawing.Size(184, 21);
			this.units.TabIndex = 3;
			this.units.Text = "";
			this.units.TextChanged += new System.EventHandler(this.units_TextChanged);
			this.units.Leave += new System.EventHandler(this.units_Leave);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(32, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Units";
			// 
			// name
			// 
			this.name.Location = new System.Drawing.Point(32, 40);
			this.name.Name = "name";
			this.name.Size = new System.Drawing.Size(408, 21);
			this.name.TabIndex = 1;
			this.name.Text = "";
			this.name.TextChanged += new System.EventHandler(this.name_TextChanged);
			this.name.Leave += new System.EventHandler(this.name_Leave);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(32, 24);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(408, 16);
			this.label11.TabIndex = 0;
			this.label11.Text = "Name";
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			this.errorProvider1.DataMember = "";
			// 
			// SystemControl
			// 
			this.Name = "SystemControl";
			this.Size = new System.Drawing.Size(672, 480);
			this.contentPanel.ResumeLayout(false);
			this.systemPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This subscribes only to m_currentSystem, so RemoveHandlers must run before that field is
		/// replaced, or the previous system's subscription stays in place.
		/// </summary>
		private void AddHandlers()
		{
			if (m_currentSystem != null)
			{
				m_currentSystem.DataChanged += new DataChildBase.DataChangedEventHandler( this.System_DataChanged );
			}
		}

		private void RemoveHandlers()
		{
			if (m_currentSystem != null)
			{
				m_currentSystem.DataChanged -= new DataChildBase.DataChangedEventHandler( this.System_DataChanged );
			}
		}

		/// <summary>
		/// Adds one item per slot from 0 to MaxSystems-1, tagging each with its QubeSystem so
		/// selection and renaming can find it. BeginUpdate and EndUpdate avoid a redraw per item.
		/// </summary>
		private void LoadSystems()
		{
			systemsList.BeginUpdate();
			systemsList.Items.Clear();

			for (int i = 0; i < Indicator.MaxSystems; ++i)
			{
				QubeSystem system = m_indicator.Systems.GetSystem( i );

				ListViewItem listViewItem = new ListViewItem();

				listViewItem.Text = system.Name;
				listViewItem.Tag = system;
				listViewItem.ImageIndex = 0;

				systemsList.Items.Add( listViewItem );
			}
			systemsList.EndUpdate();
		}
		/// <summary>
		/// Re-reads each item's text from its tagged system, so a rename in the model appears in
		/// the list.
		/// </summary>
		private void UpdateSystemNames()
		{
			systemsList.BeginUpdate();

			foreach (ListViewItem item in systemsList.Items)
			{
				if (item.Tag != null)
				{
					item.Text = ((QubeSystem)item.Tag).Name;
				}
			}
			systemsList.EndUpdate();
		}

		/// <summary>
		/// Copies every field of m_currentSystem into the controls with m_isLoading set, so the
		/// TextChanged, ItemCheck and SelectedIndexChanged handlers return early instead of writing
		/// the same values back.
		/// </summary>
		private void LoadData()
		{
			if (m_currentSystem != null)
			{
				m_isLoading = true;

				name.Text = m_currentSystem.Name;
				units.Text = m_currentSystem.Units;

				lstTareType.Items.Clear();
				lstTareType.Items.AddRange( m_currentSystem.TareTypes.HumanReadableArray );
				// FindStringExact returns -1 when the stored text isn't in the list, which leaves
				// nothing selected.
				lstTareType.SelectedIndex = lstTareType.FindStringExact( m_currentSystem.TareType, 0 );

				decimalPointList.Items.Clear();
				decimalPointList.Items.AddRange( m_currentSystem.DecimalPoints.HumanReadableArray );
				decimalPointList.SelectedIndex = decimalPointList.FindStringExact( m_currentSystem.DecimalPoint, 0 );

				fullScaleValue.Text = m_currentSystem.FullScale.ToString();
				graduations.Text = m_currentSystem.Graduations.ToString();
				snapToZero.Text = m_currentSystem.SnapToZero.ToString();
				manualTare.Text = m_currentSystem.ManualTare.ToString();

				// This rebuilds the platform list unchecked, then ticks each platform found in the
				// system's slots. A platform without assigned cells isn't listed, so
				// PlatformListContains returns null and it is skipped.
				this.LoadAvailablePlatforms();
				for (int i = 0; i < Indicator.MaxPlatforms; ++i)
				{
					if (m_currentSystem.Platforms[i] != null )
					{
						ListViewItem item = PlatformListContains( m_currentSystem.Platforms[i] );
						if (item != null)
						{
							item.Checked = true;
						}
					}
				}

				m_isLoading = false;
			}
		}

		/// <summary>
		/// Matches by reference on the item Tag and returns null when the platform isn't listed.
		/// </summary>
		private ListViewItem PlatformListContains( Platform platform )
		{
			foreach (ListViewItem item in assignedPlatforms.Items)
			{
				if (item.Tag == platform)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Lists only platforms with cells assigned, so item positions need not match slot numbers.
		/// If only slots 1 and 3 have cells, they become items 0 and 1.
		/// </summary>
		private void LoadAvailablePlatforms()
		{
			assignedPlatforms.BeginUpdate();

			assignedPlatforms.Items.Clear();

			for (int i = 0; i < Indicator.MaxPlatforms; ++i)
			{
				Platform platform = m_indicator.Platforms.GetPlatform( i );

				if (platform.CellsAssigned)
				{
					ListViewItem item = assignedPlatforms.Items.Add( platform.Name );
					item.Tag = platform;
				}
			}

			assignedPlatforms.EndUpdate();
		}

		/// <summary>
		/// Makes the single column the list width minus 20 pixels, and any exception from setting
		/// the width is swallowed.
		/// </summary>
		private void AdjustSystemsListColumns()
		{
			try 
			{ 
				systemNumberColumn.Width = systemsList.Width - 20; 
			} 
			catch{ }
		}

		#region Generic Input Verification
		private void SetError( Control control, string message )
		{
			errorProvider1.SetError( control, message );
		}
		#endregion

		#region IChild (Print, Sync, Reset) Handlers
		/// <summary>
		/// Passed as the error callback for a download; it handles no command and answers false.
		/// </summary>
		private bool DownloadSectionErrorHandler( string command )
		{
			return false;
		}

		/// <summary>
		/// Prints all systems, not just the selected one, and returns empty text when there is no
		/// indicator.
		/// </summary>
		public string GetPrintData( IPrintController pc )
		{
			if (m_indicator == null)
				return "";

			return ((IChildPrint)m_indicator.Systems).GetPrintData( pc );
		}

		/// <summary>
		/// Sends only the selected system and returns false when none is selected.
		/// </summary>
		public bool SendToIndicator( IIndicatorComm indicatorComm )
		{
			if (m_currentSystem == null)
				return false;

			DownloadErrorHandlerCallback handler = new DownloadErrorHandlerCallback( DownloadSectionErrorHandler );

			return (m_currentSystem.SendToIndicator( indicatorComm, handler ));
		}

		public bool GetFromIndicator( IIndicatorComm indicatorComm )
		{
			if (m_currentSystem == null)
				return false;

			bool returnValue = m_currentSystem.GetFromIndicator( indicatorComm );
			// The controls are reloaded whatever the result, so they show what the model now
			// holds.
			LoadData();
			return returnValue;
		}

		/// <summary>
		/// The controls are refreshed from the model after defaults are reloaded.
		/// </summary>
		public void ReloadDefaults()
		{
			if (m_currentSystem == null)
				return;

			((IReloadDefaults)m_currentSystem).ReloadDefaults();
			LoadData();
		}
		#endregion

		private void System_DataChanged(object sender, DataChildBase.DataChangedEventArgs e)
		{
			if (m_isLoading)
				return;

			// Only a change to the Name property, in any letter case, refreshes the list.
			if ( e.propertyName.ToLower().CompareTo( "name" ) == 0 )
			{
				UpdateSystemNames();
			}
		}

		private void systemsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing the selection between two picks gives Count 0 and is ignored, keeping the
			// previous system current. The subscription is moved from the old system to the new
			// one around the reload.
			if (systemsList.SelectedItems.Count > 0)
			{
				RemoveHandlers();

				m_currentSystem = systemsList.SelectedItems[0].Tag as QubeSystem;

				LoadData();

				AddHandlers();
			}
		}

		private void name_TextChanged(object sender, System.EventArgs e)
		{
			if ( m_isLoading || m_currentSystem == null )
				return;

			// Each keystroke is pushed into the model. A setter exception is shown beside the box,
			// and an accepted value clears the mark.
			try
			{
				m_currentSystem.Name = name.Text;
				SetError( name, "" );
			}
			catch ( Exception exception )
			{
				SetError( name, exception.Message );
			}
		}

		private void units_TextChanged(object sender, System.EventArgs e)
		{
			if ( m_isLoading || m_currentSystem == null )
				return;

			try
			{
				m_currentSystem.Units = units.Text;
				SetError( units, "" );
			}
			catch ( Exception exception )
			{
				SetError( units, exception.Message );
			}
		}

		private void fullScaleValue_TextChanged(object sender, System.EventArgs e)
		{
			if ( m_isLoading || m_currentSystem == null )
				return;

			try
			{
				// Parsed in the current culture, so "1,5" is 1.5 where the comma is the decimal
				// separator. Empty or non-numeric text throws before the assignment, so the model
				// keeps its last value.
				m_currentSystem.FullScale = System.Single.Parse( fullScaleValue.Text, System.Globalization.CultureInfo.CurrentCulture );
				SetError( fullScaleValue, "" );
			}
			catch ( Exception exception )
			{
				SetError( fullScaleValue, exception.Message );
			}		
		}

		private void graduations_TextChanged(object sender, System.EventArgs e)
		{
			if ( m_isLoading || m_currentSystem == null )
				return;

			try
			{
				m_currentSystem.Graduations = System.Single.Parse( graduations.Text, System.Globalization.CultureInfo.CurrentCulture );
				SetError( graduations, "" );
			}
			catch ( Exception exception )
			{
				SetError( graduations, exception.Message );
			}			
		}

		private void snapToZero_TextChanged(object sender, System.EventArgs e)
		{
			if ( m_isLoading || m_currentSystem == null )
				return;

			try
			{
				m_currentSystem.SnapToZero = System.Single.Parse( snapToZero.Text, System.Globalization.CultureInfo.CurrentCulture );
				SetError( snapToZero, "" );
			}
			catch ( Exception exception )
			{
				SetError( snapToZero, exception.Message );
			}			
		}

		private void manualTare_TextChanged(object sender, System.EventArgs e)
		{
			if ( m_isLoading || m_currentSystem == null )
				return;

			try
			{
				m_currentSystem.ManualTare = System.Single.Parse( manualTare.Text, System.Globalization.CultureInfo.CurrentCulture );
				SetError( manualTare, "" );
			}
			catch ( Exception exception )
			{
				SetError( manualTare, exception.Message );
			}						
		}

		/// <summary>
		/// ItemCheck fires before the check state changes, so the clicked item is judged by
		/// e.NewValue and the others by Checked. Slots are cleared, then checked platforms are
		/// packed from slot 0 in list order. With items A, B and C, where A is checked and C is
		/// being checked, slot 0 gets A and slot 1 gets C.
		/// </summary>
		private void assignedPlatforms_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if ( m_isLoading || m_currentSystem == null )
				return;

			for (int i = 0; i < Indicator.MaxSystems; ++i)
			{
				// Set around each clear so System_DataChanged returns early meanwhile.
				m_isLoading = true;
				m_currentSystem.Platforms[i] = null;
				m_isLoading = false;
			}

			int index = 0;
			foreach (ListViewItem item in assignedPlatforms.Items)
			{
				if (item.Index == e.Index && e.NewValue == CheckState.Checked)
				{
					m_currentSystem.Platforms[index++] = item.Tag as Platform;
				}
				else if (item.Index != e.Index && item.Checked)
				{
					m_currentSystem.Platforms[index++] = item.Tag as Platform;
				}
			}
		}
		private void name_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSystem == null)
				return;
			
			// Resetting Text drops any rejected or unparsable entry. It fires name_TextChanged,
			// which writes the same value back and clears the error mark.
			name.Text = m_currentSystem.Name;
		}

		private void units_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSystem == null)
				return;
			
			units.Text = m_currentSystem.Units;
		}

		private void fullScaleValue_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSystem == null)
				return;
			
			// ToString uses the current culture, matching the parse in fullScaleValue_TextChanged.
			fullScaleValue.Text = m_currentSystem.FullScale.ToString();
		}

		private void graduations_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSystem == null)
				return;
			
			graduations.Text = m_currentSystem.Graduations.ToString();
		}

		private void snapToZero_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSystem == null)
				return;
			
			snapToZero.Text = m_currentSystem.SnapToZero.ToString();
		}

		private void manualTare_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSystem == null)
				return;
			
			manualTare.Text = m_currentSystem.ManualTare.ToString();
		}

		private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Keeps the column filling the list after the user drags the splitter.
			AdjustSystemsListColumns();
		}

		private void lstTareType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( m_isLoading || m_currentSystem == null )
				return;

			// Stores the displayed text, not the index. The check skips the moment when the
			// selection is empty.
			if ( lstTareType.SelectedItems.Count > 0) 
				m_currentSystem.TareType = lstTareType.Text;
		}

		private void decimalPointList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( m_isLoading || m_currentSystem == null )
				return;

			// Unlike the tare list, there is no empty-selection check here, so whatever Text holds
			// is assigned.
			m_currentSystem.DecimalPoint = decimalPointList.Text;
		}
	}
}

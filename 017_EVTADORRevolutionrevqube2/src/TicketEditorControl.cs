/*
 * A Windows Forms control for editing ticket format strings. A list on the left holds the formats
 * from a shared TicketData object, and picking one makes it the current format and loads its
 * string into a text box. Toolbar buttons, their drop-down menus and a swappable child panel
 * (help, ASCII picker or space/tab/new-line picker) insert tokens at the caret. Each edit is
 * written back through TicketData as it happens, but only while no programmatic load is under way.
 * The control can also switch to a read-only text view, and it passes printing, indicator sync and
 * default reloads to TicketData.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Resources;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revqube2
{
	/// <summary>
	/// Editor control for ticket formats.
	/// </summary>
    public class TicketEditorControl : System.Windows.Forms.UserControl,
        IChildView, IChildPrint, IReloadDefaults, IClipboard, IChildSync
	{
		#region states
		/// <summary>
		/// Which child panel ChildController should show under the format box; None, and also
		/// Weight, which has no branch of its own, take the teardown path that disposes every child
		/// panel.
		/// </summary>
		private enum ChildEditorStates
		{
			None,
			Help,
			MultiItems,
			Ascii,
			Weight
		}
		#endregion

		#region Member Variables
		/// <summary>
		/// Subscribed to in the constructor and unsubscribed in Dispose, so the title tile follows
		/// settings changes only while the control is alive.
		/// </summary>
		private AppSettings m_Settings;

		/// <summary>
		/// True while LoadData writes txtFormat.Text, so txtFormat_TextChanged does not save text
		/// that was loaded rather than typed.
		/// </summary>
		private bool m_isLoading;

		/// <summary>
		/// Lets TicketEditorControl_Load give the list focus only on the first Load event.
		/// </summary>
		private bool m_initialLoad = true;

		private IChildStatus		m_StatusInterface;
		/// <summary>
		/// Doubles as the view-state flag: it is non-null only while the text view replaces the
		/// editor, and SetView tests it for null to avoid building or removing the view twice.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView;

		private int m_IndicatorModel;
		/// <summary>
		/// Shared model holding the format list and the current format; list selection, toolbar
		/// edits, reloads and indicator sync all read and write its CurrentFormat.
		/// </summary>
		private TicketData m_TicketData;

		/// <summary>
		/// The drop-down menus are built in InitializeToolbar; every item's text starts with the
		/// token to insert, followed by a space, which ChildMenuItem_Click relies on.
		/// </summary>
		private ContextMenu m_grossWeightMenu;
		private MenuItem	primaryGross;
		private MenuItem	secondaryGross;
		private MenuItem	primaryGrossUnformatted;
		private MenuItem	secondaryGrossUnformatted;

		private ContextMenu m_tareWeightMenu;
		private MenuItem	primaryTare;
		private MenuItem	secondaryTare;
		private MenuItem	primaryTareUnformatted;
		private MenuItem	secondaryTareUnformatted;

		private ContextMenu m_netWeightMenu;
		private MenuItem	primaryNet;
		private MenuItem	secondaryNet;
		private MenuItem	primaryNetUnformatted;
		private MenuItem	secondaryNetUnformatted;

		private ContextMenu m_activeWeightMenu;
		private MenuItem	primaryActive5Character;
		private MenuItem	primaryActive6Character;
		private MenuItem	primaryActive7Character;
		private MenuItem	primaryActive8Character;
		private MenuItem	primaryTare5Character;
		private MenuItem	primaryTare6Character;
		private MenuItem	primaryTare7Character;
		private MenuItem	primaryTare8Character;

		private ContextMenu m_scaleDataMenu;
		private MenuItem	unitId;
		private MenuItem	scaleNumber;
		private MenuItem	consecutiveNumber;
		private MenuItem	diagnosticCharacter;
		private MenuItem	grossNetCharacter;

		private ContextMenu m_timeDateMenu;
		private MenuItem	timeAndDate;
		private MenuItem	time;
		private MenuItem	date;

		private ContextMenu m_UnitsMenu;
		private MenuItem	activeUnits;
		private MenuItem	primaryUnits;
		private MenuItem	secondaryUnits;

        /// <summary>
        /// Child panels created on demand by ChildController and disposed by its teardown path; the
        /// ASCII and space/tab/new-line panels raise events that insert tokens into txtFormat.
        /// </summary>
        private AsciiEditorControl asciiEditorControl;
        private StreamHelpControl streamHelp;
        private SpaceTabNewLineEditorControl spaceTabNewLineEditor;
		#endregion

		#region Controls
		internal System.Windows.Forms.Panel				Panel1;
		internal EVTADOR.Revolution.Library.TileLabel		lblTitle;
		internal System.Windows.Forms.Panel				Panel2;
		private System.Windows.Forms.ErrorProvider		ErrorProvider1;
		internal System.Windows.Forms.ListView			lvwTktType;
		internal System.Windows.Forms.Splitter			splVsplitter;
		internal System.Windows.Forms.Panel				Panel3;
		private System.Windows.Forms.ImageList imageList1;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage			TabPage3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.TextBox txtFormat;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton tbbPolarity;
		private System.Windows.Forms.ToolBarButton tbbUnits;
		private System.Windows.Forms.ToolBarButton tbbStatus;
		private System.Windows.Forms.ToolBarButton tbbWeight;
		private System.Windows.Forms.ToolBarButton tbbCR;
		private System.Windows.Forms.ToolBarButton tbbLF;
		private System.Windows.Forms.ToolBarButton tbbASCII;
		private System.Windows.Forms.ToolBarButton toolBarButton11;
		private System.Windows.Forms.ToolBarButton tbbHelp;
		private System.Windows.Forms.ToolBarButton tbbGross;
		private System.Windows.Forms.ToolBarButton tbbTare;
		private System.Windows.Forms.ToolBarButton tbbNet;
		private System.Windows.Forms.ToolBarButton tbbTimeDate;
		private System.Windows.Forms.ToolBarButton tbbMultiItems;
		private System.Windows.Forms.ToolBarButton tbbScaleData;
        private System.Windows.Forms.ToolBarButton tbbReloadDefault;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// The order matters: controls must exist before InitializeToolbar attaches menus to the
		/// buttons, and m_TicketData must be assigned before LoadList and LoadData read it. The
		/// help panel is shown first as the default child panel.
		/// </summary>
		public TicketEditorControl(TicketData TicketObj, 
									int ModelNbr,
									IChildStatus statusInterface )
		{
			InitializeComponent();

			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);

			//Assign image
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            //Load the toolbar
            InitializeToolbar();
            ChildController(ChildEditorStates.Help);

			//Assign reference to the status control
			m_StatusInterface = statusInterface;

			//Assigns the entire object
			m_TicketData = TicketObj;

			//Assign the ModelNbr
			m_IndicatorModel = ModelNbr;

			//Load the list
			LoadList();

			//Load the formats
			LoadData();

			//set focus
			lvwTktType.Focus();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Detaching from the settings event keeps it from calling SettingsChanged on a
			// disposed control; the status text is cleared so the host does not keep showing this
			// editor's message.
			if( disposing )
			{
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				m_StatusInterface.UpdateStatusText("");
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TicketEditorControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.Panel3 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage3 = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtFormat = new System.Windows.Forms.TextBox();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbbPolarity = new System.Windows.Forms.ToolBarButton();
            this.tbbGross = new System.Windows.Forms.ToolBarButton();
            this.tbbTare = new System.Windows.Forms.ToolBarButton();
            this.tbbNet = new System.Windows.Forms.ToolBarButton();
            this.tbbWeight = new System.Windows.Forms.ToolBarButton();
            this.tbbUnits = new System.Windows.Forms.ToolBarButton();
            this.tbbMultiItems = new System.Windows.Forms.ToolBarButton();
            this.tbbTimeDate = new System.Windows.Forms.ToolBarButton();
            this.tbbStatus = new System.Windows.Forms.ToolBarButton();
            this.tbbScaleData = new System.Windows.Forms.ToolBarButton();
            this.tbbCR = new System.Windows.Forms.ToolBarButton();
            this.tbbLF = new System.Windows.Forms.ToolBarButton();
            this.tbbASCII = new System.Windows.Forms.ToolBarButton();
            this.tbbReloadDefault = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
            this.tbbHelp = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splVsplitter = new System.Windows.Forms.Splitter();
            this.lvwTktType = new System.Windows.Forms.ListView();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.Panel3.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(678, 36);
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
            this.lblTitle.Size = new System.Drawing.Size(678, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Format Editor";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.Panel3);
            this.Panel2.Controls.Add(this.splVsplitter);
            this.Panel2.Controls.Add(this.lvwTktType);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.DockPadding.All = 4;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(678, 512);
            this.Panel2.TabIndex = 0;
            // 
            // Panel3
            // 
            this.Panel3.AutoScroll = true;
            this.Panel3.Controls.Add(this.tabSections);
            this.Panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel3.Location = new System.Drawing.Point(134, 4);
            this.Panel3.Name = "Panel3";
            this.Panel3.Size = new System.Drawing.Size(536, 500);
            this.Panel3.TabIndex = 2;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage3);
            this.tabSections.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(504, 500);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage3
            // 
            this.TabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.TabPage3.Controls.Add(this.panel4);
            this.TabPage3.Location = new System.Drawing.Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Size = new System.Drawing.Size(496, 474);
            this.TabPage3.TabIndex = 2;
            this.TabPage3.Text = "Format Editor";
            this.TabPage3.Visible = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.txtFormat);
            this.panel4.Controls.Add(this.toolBar1);
            this.panel4.Location = new System.Drawing.Point(8, 16);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(472, 96);
            this.panel4.TabIndex = 0;
            // 
            // txtFormat
            // 
            this.txtFormat.HideSelection = false;
            this.txtFormat.Location = new System.Drawing.Point(11, 48);
            this.txtFormat.MaxLength = 200;
            this.txtFormat.Multiline = true;
            this.txtFormat.Name = "txtFormat";
            this.txtFormat.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtFormat.Size = new System.Drawing.Size(440, 40);
            this.txtFormat.TabIndex = 1;
            this.txtFormat.Text = "";
            this.txtFormat.WordWrap = false;
            this.txtFormat.TextChanged += new System.EventHandler(this.txtFormat_TextChanged);
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                        this.tbbPolarity,
                                                                                        this.tbbGross,
                                                                                        this.tbbTare,
                                                                                        this.tbbNet,
                                                                                        this.tbbWeight,
                                                                                        this.tbbUnits,
                                                                                        this.tbbMultiItems,
                                                                                        this.tbbTimeDate,
                                                                                        this.tbbStatus,
                                                                                        this.tbbScaleData,
                                                                                        this.tbbCR,
                                                                                        this.tbbLF,
                                                                                        this.tbbASCII,
                                                                                        this.tbbReloadDefault,
                                                                                        this.toolBarButton11,
                                                                                        this.tbbHelp});
            this.toolBar1.ButtonSize = new System.Drawing.Size(23, 22);
            this.toolBar1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.toolBar1.Location = new System.Drawing.Point(11, 8);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(440, 28);
            this.toolBar1.TabIndex = 0;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // tbbPolarity
            // 
            this.tbbPolarity.ImageIndex = 1;
            this.tbbPolarity.ToolTipText = "Polarity";
            // 
            // tbbGross
            // 
            this.tbbGross.ImageIndex = 13;
            this.tbbGross.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbbGross.ToolTipText = "Gross Weight";
            // 
            // tbbTare
            // 
            this.tbbTare.ImageIndex = 14;
            this.tbbTare.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbbTare.ToolTipText = "Tare Weight";
            // 
            // tbbNet
            // 
            this.tbbNet.ImageIndex = 15;
            this.tbbNet.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbbNet.ToolTipText = "Net Weight";
            // 
            // tbbWeight
            // 
            this.tbbWeight.ImageIndex = 6;
            this.tbbWeight.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbbWeight.ToolTipText = "Primary Active Weight - No Units Included";
            // 
            // tbbUnits
            // 
            this.tbbUnits.ImageIndex = 2;
            this.tbbUnits.ToolTipText = "Units";
            // 
            // tbbMultiItems
            // 
            this.tbbMultiItems.ImageIndex = 11;
            this.tbbMultiItems.ToolTipText = "Space, Tab, New Line";
            // 
            // tbbTimeDate
            // 
            this.tbbTimeDate.ImageIndex = 12;
            this.tbbTimeDate.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbbTimeDate.ToolTipText = "Time and Date";
            // 
            // tbbStatus
            // 
            this.tbbStatus.ImageIndex = 4;
            this.tbbStatus.ToolTipText = "Status";
            // 
            // tbbScaleData
            // 
            this.tbbScaleData.ImageIndex = 16;
            this.tbbScaleData.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbbScaleData.ToolTipText = "Scale Data";
            // 
            // tbbCR
            // 
            this.tbbCR.ImageIndex = 7;
            this.tbbCR.ToolTipText = "Carriage Return";
            // 
            // tbbLF
            // 
            this.tbbLF.ImageIndex = 8;
            this.tbbLF.ToolTipText = "Line Feed";
            // 
            // tbbASCII
            // 
            this.tbbASCII.ImageIndex = 9;
            this.tbbASCII.ToolTipText = "ASCII Value";
            // 
            // tbbReloadDefault
            // 
            this.tbbReloadDefault.ImageIndex = 17;
            this.tbbReloadDefault.ToolTipText = "Reload Default";
            // 
            // toolBarButton11
            // 
            this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbHelp
            // 
            this.tbbHelp.ImageIndex = 10;
            this.tbbHelp.ToolTipText = "Help";
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splVsplitter
            // 
            this.splVsplitter.Location = new System.Drawing.Point(128, 4);
            this.splVsplitter.Name = "splVsplitter";
            this.splVsplitter.Size = new System.Drawing.Size(6, 500);
            this.splVsplitter.TabIndex = 1;
            this.splVsplitter.TabStop = false;
            // 
            // lvwTktType
            // 
            this.lvwTktType.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvwTktType.Location = new System.Drawing.Point(4, 4);
            this.lvwTktType.Name = "lvwTktType";
            this.lvwTktType.Size = new System.Drawing.Size(124, 500);
            this.lvwTktType.SmallImageList = this.imageList1;
            this.lvwTktType.TabIndex = 0;
            this.lvwTktType.View = System.Windows.Forms.View.List;
            this.lvwTktType.SelectedIndexChanged += new System.EventHandler(this.lvwTktType_SelectedIndexChanged);
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.DataMember = "";
            // 
            // TicketEditorControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "TicketEditorControl";
            this.Size = new System.Drawing.Size(678, 548);
            this.Load += new System.EventHandler(this.TicketEditorControl_Load);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.Panel3.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region Private Methods
		/// <summary>
		/// Rebuilds the format list from m_TicketData.TicketFormats and skips null entries. Each
		/// item's Tag holds its TktFormat, so lvwTktType_SelectedIndexChanged can map a selection
		/// back to a format object. BeginUpdate and EndUpdate stop the list from redrawing for each
		/// added item.
		/// </summary>
		private void LoadList()
		{
			// Fill the list view with the ticket format list
			lvwTktType.FullRowSelect = true;
			lvwTktType.HideSelection = false;
			lvwTktType.SmallImageList = imageList1;
			lvwTktType.BeginUpdate();
			lvwTktType.Items.Clear();
			foreach(TktFormat tktFormat in m_TicketData.TicketFormats)
			{
				if (tktFormat != null)
				{
					ListViewItem item = new ListViewItem();
					item.Text = tktFormat.FormatName;
					item.ImageIndex = 0;
					item.Tag = tktFormat;
					lvwTktType.Items.Add(item);
				}
			}	
			lvwTktType.EndUpdate();
		}


		/// <summary>
		/// Does nothing when there is no current format; otherwise it selects that format in the
		/// list and shows its string with m_isLoading raised, so the TextChanged handler skips
		/// saving.
		/// </summary>
		private void LoadData()
		{
			if (m_TicketData.CurrentFormat == null)
				return;

			m_isLoading = true;

			//wire the txtFormat.Text;
			SelectCurrentFormat();

			m_isLoading = false;
		}

		/// <summary>
		/// Every menu item shares ChildMenuItem_Click, which inserts the part of the item text
		/// before the first space. Item text must therefore keep the form "&lt;token&gt;
		/// description"; changing it changes what gets inserted.
		/// </summary>
		private void InitializeToolbar()
		{
			// GROSS WEIGHT menu
			primaryGross = new MenuItem("<G> Primary Gross");
			primaryGross.Click += new System.EventHandler(this.ChildMenuItem_Click);

			secondaryGross = new MenuItem("<G/A> Secondary Gross");
			secondaryGross.Click += new System.EventHandler(this.ChildMenuItem_Click);

			primaryGrossUnformatted = new MenuItem("<SU><G><SU> Primary Gross - unformatted");
            primaryGrossUnformatted.Click += new System.EventHandler(this.ChildMenuItem_Click);

			secondaryGrossUnformatted = new MenuItem("<SU><G2><SU> Secondary Gross - unformatted");
			secondaryGrossUnformatted.Click += new System.EventHandler(this.ChildMenuItem_Click);

			m_grossWeightMenu = new ContextMenu(new MenuItem[] { primaryGross, 
																   secondaryGross, 
																   primaryGrossUnformatted,
																   secondaryGrossUnformatted});
			this.tbbGross.DropDownMenu = m_grossWeightMenu;


            // TARE WEIGHT menu
			primaryTare = new MenuItem("<T> Primary Tare");
            primaryTare.Click += new System.EventHandler(this.ChildMenuItem_Click);

			secondaryTare = new MenuItem("<T/A> Secondary Tare");
			secondaryTare.Click += new System.EventHandler(this.ChildMenuItem_Click);

			primaryTareUnformatted = new MenuItem("<SU><T><SU> Primary Tare - unformatted");
			primaryTareUnformatted.Click += new System.EventHandler(this.ChildMenuItem_Click);

			secondaryTareUnformatted = new MenuItem("<SU><T2><SU> Secondary Tare - unformatted");
			secondaryTareUnformatted.Click += new System.EventHandler(this.ChildMenuItem_Click);

            m_tareWeightMenu = new ContextMenu(new MenuItem[] { primaryTare, 
																  secondaryTare,
																  primaryTareUnformatted,
																  secondaryTareUnformatted});
			
			this.tbbTare.DropDownMenu = m_tareWeightMenu;

			// NET WEIGHT menu
			primaryNet = new MenuItem("<N> Primary Net");
			primaryNet.Click += new System.EventHandler(this.ChildMenuItem_Click);

			secondaryNet = new MenuItem("<N/A> Secondary Net");
			secondaryNet.Click += new System.EventHandler(this.ChildMenuItem_Click);

			primaryNetUnformatted = new MenuItem("<SU><N><SU> Primary Net - unformatted");
			primaryNetUnformatted.Click += new System.EventHandler(this.ChildMenuItem_Click);

			secondaryNetUnformatted = new MenuItem("<SU><N2><SU> Secondary Net - unformatted");
			secondaryNetUnformatted.Click += new System.EventHandler(this.ChildMenuItem_Click);

			m_netWeightMenu = new ContextMenu(new MenuItem[] { primaryNet,
																 secondaryNet, 
																 primaryNetUnformatted,
																 secondaryNetUnformatted});

			this.tbbNet.DropDownMenu = m_netWeightMenu;

			// ACTIVE WEIGHT
			primaryActive5Character = new MenuItem("<W5.> Primary Active Weight 5-Character");
			primaryActive5Character.Click += new System.EventHandler(this.ChildMenuItem_Click);

			primaryActive6Character = new MenuItem("<W6.> Primary Active Weight 6-Character");
			primaryActive6Character.Click += new System.EventHandler(this.ChildMenuItem_Click);

			primaryActive7Character = new MenuItem("<W7.> Primary Active Weight 7-Character");
			primaryActive7Character.Click += new System.EventHandler(this.ChildMenuItem_Click);

			primaryActive8Character = new MenuItem("<W8.> Primary Active Weight 8-Character");
			primaryActive8Character.Click += new System.EventHandler(this.ChildMenuItem_Click);

			primaryTare5Character = new MenuItem("<T5.> Primary Tare 5-Character");
			primaryTare5Character.Click += new System.EventHandler(this.ChildMenuItem_Click);

			primaryTare6Character = new MenuItem("<T6.> Primary Tare 6-Character");
			primaryTare6Character.Click += new System.EventHandler(this.ChildMenuItem_Click);

			primaryTare7Character = new MenuItem("<T7.> Primary Tare 7-Character");
			primaryTare7Character.Click += new System.EventHandler(this.ChildMenuItem_Click);

			primaryTare8Character = new MenuItem("<T8.> Primary Tare 8-Character");
			primaryTare8Character.Click += new System.EventHandler(this.ChildMenuItem_Click);


			m_activeWeightMenu = new ContextMenu(new MenuItem[] { primaryActive5Character, 
																	primaryActive6Character, 
																	primaryActive7Character,
																	primaryActive8Character,
																	primaryTare5Character, 
																	primaryTare6Character, 
																	primaryTare7Character,
																	primaryTare8Character});
			this.tbbWeight.DropDownMenu = m_activeWeightMenu;


			// TIME AND DATE menu
			timeAndDate = new MenuItem("<TD> Time and Date");
			timeAndDate.Click += new System.EventHandler(this.ChildMenuItem_Click);

			time = new MenuItem("<TI> Time");
			time.Click += new System.EventHandler(this.ChildMenuItem_Click);

			date = new MenuItem("<DA> Date");
			date.Click += new System.EventHandler(this.ChildMenuItem_Click);

            m_timeDateMenu = new ContextMenu(new MenuItem[] { timeAndDate, 
																time,
																date});
			this.tbbTimeDate.DropDownMenu = m_timeDateMenu;


			// SCALE DATA menu
			scaleNumber = new MenuItem("<SC> ScaleNumber");
			scaleNumber.Click += new System.EventHandler(this.ChildMenuItem_Click);

			unitId = new MenuItem("<UID> Unit ID");
			unitId.Click += new System.EventHandler(this.ChildMenuItem_Click);

			consecutiveNumber = new MenuItem("<CN> Consecutive Number");
			consecutiveNumber.Click += new System.EventHandler(this.ChildMenuItem_Click);

			diagnosticCharacter = new MenuItem("<D> Diagnostic Character");
			diagnosticCharacter.Click += new System.EventHandler(this.ChildMenuItem_Click);

			grossNetCharacter = new MenuItem("<G/N> Gross/Net Character");
			grossNetCharacter.Click += new System.EventHandler(this.ChildMenuItem_Click);

			m_scaleDataMenu = new ContextMenu(new MenuItem[] { scaleNumber, 
															   unitId, 
															   consecutiveNumber,
															   diagnosticCharacter,
															   grossNetCharacter});
			this.tbbScaleData.DropDownMenu = m_scaleDataMenu;


			// UNITS menu
			activeUnits = new MenuItem("<U> Active Units");
			activeUnits.Click += new System.EventHandler(this.ChildMenuItem_Click);

			primaryUnits = new MenuItem("<UP> Primary Units");
			primaryUnits.Click += new System.EventHandler(this.ChildMenuItem_Click);

			secondaryUnits = new MenuItem("<US> Secondary Units");
			secondaryUnits.Click += new System.EventHandler(this.ChildMenuItem_Click);

            m_UnitsMenu = new ContextMenu(new MenuItem[] { activeUnits, 
														  primaryUnits, 
														  secondaryUnits});
			this.tbbUnits.DropDownMenu = m_UnitsMenu;

		}

		/// <summary>
		/// Assigning SelectedText replaces the current selection, or inserts at the caret if
		/// nothing is selected. It raises TextChanged, so each insertion is saved at once unless a
		/// load is in progress.
		/// </summary>
		private void InsertToken(string token)
		{
			this.txtFormat.SelectedText = token;
		}
		/// <summary>
		/// Ascii, MultiItems and Help each create a new panel at the same spot on TabPage3 (18,120,
		/// size 440x264) and wire any insert event. Every other state detaches the handlers, hides
		/// and disposes all three panels and nulls the fields. The toolbar calls None before it
		/// creates a panel, so only one panel occupies that spot at a time.
		/// </summary>
		private void ChildController(ChildEditorStates state)
		{
			if (state == ChildEditorStates.Ascii)
			{
				asciiEditorControl = new AsciiEditorControl();
				asciiEditorControl.Location = new System.Drawing.Point(18, 120);
				asciiEditorControl.Size = new System.Drawing.Size(440, 264);
				asciiEditorControl.BackColor = System.Drawing.Color.Transparent;
				this.TabPage3.Controls.Add(asciiEditorControl);
				asciiEditorControl.Parent = this.TabPage3; 
				asciiEditorControl.InsertValue += new AsciiEditorControl.InsertValueEventHandler(this.asciiEditorControl_InsertValue);

			}
            else if (state == ChildEditorStates.MultiItems)
			{
				spaceTabNewLineEditor = new SpaceTabNewLineEditorControl();
				spaceTabNewLineEditor.Location = new System.Drawing.Point(18, 120);
				spaceTabNewLineEditor.Size = new System.Drawing.Size(440, 264);
				spaceTabNewLineEditor.BackColor = System.Drawing.Color.Transparent;
				this.TabPage3.Controls.Add(spaceTabNewLineEditor);
				spaceTabNewLineEditor.Parent = this.TabPage3; 
				spaceTabNewLineEditor.InsertToken += new SpaceTabNewLineEditorControl.InsertTokenEventHandler(this.bitEditorControl_InsertToken);
			}
			else if (state == ChildEditorStates.Help)
			{
				streamHelp = new StreamHelpControl();
				streamHelp.Location = new System.Drawing.Point(18, 120);
				streamHelp.Size = new System.Drawing.Size(440, 264);
				streamHelp.BackColor = System.Drawing.Color.Transparent;
				this.TabPage3.Controls.Add(streamHelp);
				streamHelp.Parent = this.TabPage3; 
			}
			else
			{
				if (asciiEditorControl != null)
				{
					asciiEditorControl.InsertValue -= new AsciiEditorControl.InsertValueEventHandler(this.asciiEditorControl_InsertValue);
					asciiEditorControl.Hide();
					asciiEditorControl.Dispose();
					asciiEditorControl = null;
				}
					
				if (streamHelp != null)
				{
                    streamHelp.Hide();
					streamHelp.Dispose();
					streamHelp = null;
				}

				if (spaceTabNewLineEditor != null)
				{
					spaceTabNewLineEditor.InsertToken -= new SpaceTabNewLineEditorControl.InsertTokenEventHandler(this.bitEditorControl_InsertToken);
					spaceTabNewLineEditor.Hide();
					spaceTabNewLineEditor.Dispose();
					spaceTabNewLineEditor = null;
				}
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Selects the first list item whose text equals the current format's name. Changing the
		/// selection this way can raise lvwTktType_SelectedIndexChanged, which sets CurrentFormat
		/// from that item's Tag. The format string is then copied into the text box.
		/// </summary>
		private void SelectCurrentFormat()
		{
			//Select the default base unit
			for (int i = 0; i < lvwTktType.Items.Count; i ++)
			{
				if (lvwTktType.Items[i].Text == m_TicketData.CurrentFormat.FormatName)
				{
					lvwTktType.Items[i].Selected = true;
					lvwTktType.Items[i].Focused = true;
					break;
				}
			}

			//Load the format
			txtFormat.Text = m_TicketData.CurrentFormat.FormatString;
		}

		/// <summary>
		/// Passed as the download error callback in SendToIndicator; it returns false for every
		/// command and does nothing else.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
            return false;
		}
		#endregion

		#region Events

		/// <summary>
		/// Refreshes the title tile whenever the shared settings raise SettingsChanged.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

        /// <summary>
        /// The token is the menu text up to its first space; for example
        /// "&lt;SU&gt;&lt;G&gt;&lt;SU&gt; Primary Gross - unformatted" inserts
        /// "&lt;SU&gt;&lt;G&gt;&lt;SU&gt;". Text with no space inserts nothing, but focus still
        /// goes back to the format box.
        /// </summary>
        private void ChildMenuItem_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.MenuItem menuItem = (System.Windows.Forms.MenuItem)sender;
			int StartPos;

			//save the first space
			StartPos = menuItem.Text.IndexOf(" ",0);
			if (StartPos >= 0)
			{
				InsertToken(menuItem.Text.Substring(0, StartPos));
			}

			//set focus to text box
			txtFormat.Focus();
		}


		/// <summary>
		/// Focus goes to the list only on the first Load and only if the list is visible, since
		/// SetView hides it in text view.
		/// </summary>
		private void TicketEditorControl_Load(object sender, System.EventArgs e)
		{
			// set initial focus
			if (this.m_initialLoad && 
				this.lvwTktType.Visible)
			{
				this.lvwTktType.Focus();
			}

			this.m_initialLoad = false;
		}

		/// <summary>
		/// The early return covers the moment when the list has no selection. The Tag is cast with
		/// as, so a non-TktFormat tag sets CurrentFormat to null and LoadData is skipped.
		/// </summary>
		private void lvwTktType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Get out if no items are selected
			if (lvwTktType.SelectedIndices.Count == 0)
				return;

			//Change the current format
			m_TicketData.CurrentFormat = lvwTktType.SelectedItems[0].Tag as TktFormat;

			//Change data in the view
			if (m_TicketData.CurrentFormat != null)
				LoadData();
		}

		/// <summary>
		/// Cases are matched by the button's position in toolBar1.Buttons, which follows the
		/// AddRange order in InitializeComponent; reordering buttons changes the action each one
		/// runs. Position 14 is the separator and has no case. A click on the main face of a
		/// drop-down button inserts a default token, for example "&lt;G&gt;" for gross or
		/// "&lt;W5&gt;" for active weight.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			switch (this.toolBar1.Buttons.IndexOf(e.Button))
			{
				case 0:
					InsertToken("<POL>");
					break;
				case 1:
					InsertToken("<G>");
					break;
				case 2:
					InsertToken("<T>");
					break;
				case 3:
					InsertToken("<N>");
					break;
				case 4:
					InsertToken("<W5>");
					break;
				case 5:
					InsertToken("<UNIT>");
					break;
				case 6:
					ChildController(ChildEditorStates.None);
					ChildController(ChildEditorStates.MultiItems);
					break;
				case 7:
					InsertToken("<TD>");
					break;
				case 8:
					InsertToken("<S>");
					break;
				case 9:
					InsertToken("<SC>");
					break;
				case 10:
					InsertToken("<CR>");
					break;
				case 11:
					InsertToken("<LF>");
					break;
				case 12:
					ChildController(ChildEditorStates.None);
					ChildController(ChildEditorStates.Ascii);
					break;
                case 13:
                    Reload();
                    break;
                case 15:
                    ChildController(ChildEditorStates.None);
                    ChildController(ChildEditorStates.Help);
                    break;

			}			
		}

		/// <summary>
		/// Asks the user first. On Yes, it replaces the current format string with its default and
		/// saves it. It then shows the string; because m_isLoading is false here, that assignment
		/// also raises TextChanged, which saves the same string again.
		/// </summary>
		private void Reload()
		{
            DialogResult result = MessageBox.Show(this, "Do you want to reload the default for this format?",
                "Reload Default?",
                MessageBoxButtons.YesNo);
			if (result == DialogResult.Yes)
			{
				m_TicketData.CurrentFormat.FormatString = m_TicketData.GetCurrentFormatDefault();
				m_TicketData.SaveFormat(m_TicketData.CurrentFormat.FormatString);
				txtFormat.Text = m_TicketData.CurrentFormat.FormatString; 
			}
		}
		#endregion

		#region ChildEditor Events
		/// <summary>
		/// Carriage return (13) and line feed (10) map to their named tokens. Any other value is
		/// written as a zero-padded three-digit code, for example 7 becomes "&lt;007&gt;" and 65
		/// becomes "&lt;065&gt;". A value of 1000 or more prints all its digits.
		/// </summary>
		private void asciiEditorControl_InsertValue(object sender,  AsciiEditorControl.InsertValueEventArgs args)
		{
			if (args.asciiValue == 13)
			{
				InsertToken("<CR>");
			}
			else if (args.asciiValue == 10)
			{
				InsertToken("<LF>");
			}
			else				
			{
				InsertToken(System.String.Format("<{0:000}>", args.asciiValue));
			}

			txtFormat.Focus();
		}

		/// <summary>
		/// Inserts the token chosen in the space/tab/new-line panel exactly as the panel supplies
		/// it, then returns focus to the format box.
		/// </summary>
		private void bitEditorControl_InsertToken(object sender, SpaceTabNewLineEditorControl.InsertTokenEventArgs args)
		{
			InsertToken(args.token);

			txtFormat.Focus();
		}
		#endregion

		/// <summary>
		/// Saves each user edit straight into the current format when its length is within
		/// MaxTicketSize, and clears any error mark. If setting or saving throws, the box reverts
		/// to the stored string and selects it all for re-editing. Text that is too long is kept in
		/// the box but not saved, and an error mark shows the limit, for example "200 Characters
		/// Maximum". txtFormat.MaxLength separately caps typing at 200 characters.
		/// </summary>
		private void txtFormat_TextChanged(object sender, System.EventArgs e)
		{
			// Make sure we're not loading data
			if (m_isLoading == false)
			{
				// make sure text is within the maximum ticket size
				if (txtFormat.Text.Length <= m_TicketData.MaxTicketSize)
				{
					try
					{
						// try to save data
						m_TicketData.CurrentFormat.FormatString = txtFormat.Text;
						m_TicketData.SaveFormat(m_TicketData.CurrentFormat.FormatString);

						// clear error on control
						ErrorProvider1.SetError(txtFormat, "");
					}
					catch
					{
						// reset the format back 
						txtFormat.Text = m_TicketData.CurrentFormat.FormatString;

						// select all error text for easier editing
						txtFormat.SelectAll();
					}
				}
				else
				{
					// give error error notifiction
					ErrorProvider1.SetError(txtFormat, 
                        String.Format("{0} Characters Maximum", 
                                            m_TicketData.MaxTicketSize));
				}
			}
		}

		#region IParentView Members

		/// <summary>
		/// ControllerGraphics removes and disposes the text view, if there is one, and shows the
		/// list, splitter and editor again. Any other view hides those controls and fills a
		/// borderless RichTextBox with GetTextViewData. Layout is suspended so the swap is laid out
		/// only once.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
            this.SuspendLayout();

			if (newView == ChildViewType.ControllerGraphics)
			{
                if (m_rtfTextView != null)
				{
					// get rid of the textvew
					m_rtfTextView.Visible = false;
					
					this.Panel2.Controls.Remove(m_rtfTextView);

					m_rtfTextView.Dispose();
					m_rtfTextView = null;

					//show normal controls
					this.Panel3.Visible = true;
					this.splVsplitter.Visible = true;
					this.lvwTktType.Visible = true;
				}
			}
			else
			{
				if (m_rtfTextView == null)
				{
					//move to textoutput
					this.Panel3.Visible = false;
					this.splVsplitter.Visible = false;
					this.lvwTktType.Visible = false;

					m_rtfTextView = new RichTextBox();

					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);

					string textData = this.m_TicketData.GetTextViewData();

					m_rtfTextView.Text = textData;

					// use the window background colour
					m_rtfTextView.BackColor = SystemColors.Window;

					// make it visible
					m_rtfTextView.Visible = true;
				}
			}

            this.ResumeLayout(true);
		}

		#endregion

		#region IReloadDefaults Members

		/// <summary>
		/// After TicketData restores its defaults, LoadData reselects the current format by name
		/// and rewrites the text box without triggering a save.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			// Pass reload action to inner object
			((IReloadDefaults)m_TicketData).ReloadDefaults();

			// reload menu, list, and selected data
			LoadData();
		}
		#endregion

		#region IChildPrint Members

		/// <summary>
		/// Printing is passed straight to TicketData's own IChildPrint implementation.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_TicketData).GetPrintData(pc);
		}

		#endregion

        #region IChildSync Members

        /// <summary>
        /// Sends through TicketData, with DownloadScreenErrHandler as the error callback; the
        /// result is TicketData's.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            //wire up error handler
            DownloadErrorHandlerCallback downloadErrHandler =
                            new DownloadErrorHandlerCallback(DownloadScreenErrHandler);

            return m_TicketData.SendToIndicator(indicatorComm, downloadErrHandler);
        }

        /// <summary>
        /// A list item must already be selected, since its name is read through SelectedItems[0]
        /// before the transfer. On success, the format is looked up again by that name in the newly
        /// loaded data, and then the list and the view are rebuilt. On failure, nothing in the view
        /// changes.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            //save the currently selected format name
            string tktFormatName = lvwTktType.SelectedItems[0].Text;

            bool result = m_TicketData.GetFromIndicator(indicatorComm);
            
            if (result == true)
            {
                //set the format object for the current view
                m_TicketData.CurrentFormat = m_TicketData.GetFormat(tktFormatName);

                //refresh the list so item tags hold the loaded format objects
                this.LoadList();

                //reload the view
                this.LoadData();
            }

            return result;
        }
        #endregion

        #region IClipboard Members

        /// <summary>
        /// Clipboard commands act only when the focused child is a TextBox or RichTextBox (both
        /// derive from TextBoxBase). Cut and Copy also need a non-empty selection.
        /// </summary>
        void IClipboard.Cut()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase text = (TextBoxBase)this.ActiveControl;
                if (text.SelectionLength > 0)
                {
                    text.Cut();
                }
            }
        }

        void IClipboard.Copy()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase text = (TextBoxBase)this.ActiveControl;
                if (text.SelectionLength > 0)
                {
                    text.Copy();
                }
            }
        }

        /// <summary>
        /// Pasting needs both a focused text box and text on the clipboard.
        /// </summary>
        void IClipboard.Paste()
        {
            if (this.ActiveControl is TextBoxBase  &&
                    Clipboard.ContainsText())
            {
                ((TextBoxBase)this.ActiveControl).Paste();
            }
        }

        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase text = (TextBoxBase)this.ActiveControl;
                if (text.CanUndo)
                {
                    text.Undo();
                }
            }
        }

        /// <summary>
        /// These flags use the same tests as the matching commands, so a host can enable menu items
        /// from them.
        /// </summary>
        bool IClipboard.CanCut
        {
            get
            {
                return    this.ActiveControl is TextBoxBase  
                        &&
                          ((TextBoxBase)this.ActiveControl).SelectionLength > 0;
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                return    this.ActiveControl is TextBoxBase  
                       &&
                         ((TextBoxBase)this.ActiveControl).SelectionLength > 0;
            }
        }

        /// <summary>
        /// Checks only the clipboard, not the focused control, so it can report true when Paste
        /// would do nothing.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                if (Clipboard.ContainsText())
                {
                    return true;
                }
                return false;
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                return this.ActiveControl is TextBoxBase 
                       &&
                       ((TextBoxBase)this.ActiveControl).CanUndo;
            }
        }

        #endregion
    }
}

/*
 * Lets a user view and edit the setpoints of an indicator inside a WinForms user control. An
 * AddFlow chart on the Overview tab lays out every setpoint whose kind is not OFF, and clicking a
 * node makes its setpoint current. LoadData then copies that setpoint's parameters into the
 * Details tab, and SetControlStates enables only the controls its kind uses. Each control's change
 * handler writes back into the current setpoint unless m_isLoading is set, and some handlers also
 * redraw the chart. Dragging one node onto another moves or swaps setpoints, following the drop
 * mode picked on the parent toolbar.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Lassalle.Flow;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev820.v314.Base;

namespace EVTADOR.Revolution.rev820.v314.Setpoints
{
	/// <summary>
	/// Summary description for SetpointsControl.
	/// </summary>
	public class SetpointsControl : System.Windows.Forms.UserControl, IChildView, IChildPrint, IChildSync, IReloadDefaults, IBatchWizard
	{
		/// <summary>
		/// Compared case-insensitively with the MachineValue of each DIO.n#slot parameter, to find
		/// the points configured as outputs when building the digital output card and bit lists.
		/// </summary>
		private const string STR_DIO_OUTPUT			= "OUTPUT";
		/// <summary>
		/// Machine value meaning no card; its human-readable form is always the first entry of both
		/// card lists, and SetControlStates tests the slot parameter's text against it.
		/// </summary>
		private const string STR_NONE				= "NONE";
		/// <summary>
		/// Machine value of the slot 0 card, which LoadData scans as 8 DIO points named DIO.1#0 to
		/// DIO.8#0.
		/// </summary>
		private const string	STR_SLOT0		= "SLOT0";
		/// <summary>
		/// Machine value of the slot 2 card, which LoadData scans as 24 DIO points named DIO.1#2 to
		/// DIO.24#2.
		/// </summary>
		private const string	STR_SLOT2		= "SLOT2";
		/// <summary>
		/// Counterpart of STR_DIO_OUTPUT, used when building the digital input card list.
		/// </summary>
		private const string STR_DIO_INPUT			= "INPUT";
		/// <summary>
		/// Shows an icon beside a text box or picker whose value the setpoint parameter rejected;
		/// each TextChanged handler sets or clears it.
		/// </summary>
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.CheckBox chkBatch;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.ComboBox cmbName;
		internal System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.ComboBox cmbRelNbr;
		private System.Windows.Forms.Label lblRelNbr;
		private System.Windows.Forms.Label lblBandVal;
		private System.Windows.Forms.Label lblValueWt;
		private System.Windows.Forms.ComboBox cmbTrip;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbEnd;
		private System.Windows.Forms.ComboBox cmbStart;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		internal System.Windows.Forms.CheckBox chkAlarm;
		private System.Windows.Forms.ComboBox cmbAccess;
		private System.Windows.Forms.Label lblAccess;
		private System.Windows.Forms.ComboBox cmbPushPrint;
		private System.Windows.Forms.Label lblPushPrint;
		private System.Windows.Forms.ComboBox cmbPushAccum;
		private System.Windows.Forms.Label lblPushAccum;
		internal System.Windows.Forms.TextBox txtBandVal;
		internal System.Windows.Forms.TextBox txtValueWt;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Panel Panel4;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabControl tabControl2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.TabPage tabPage7;
		private System.Windows.Forms.ImageList imlParentToolbar;
		/// <summary>
		/// Enabled at the end of the first constructor; its first tick switches it off and draws
		/// the chart, so the chart is built once after construction rather than inside it.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ComboBox cboKind;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox setpointSource;
		private System.Windows.Forms.Label label7;
		internal System.Windows.Forms.Label lblSptNumber;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.ListBox preactType;
		private System.Windows.Forms.DateTimePicker todTime;
		private System.Windows.Forms.DateTimePicker todDuration;
		private System.Windows.Forms.TextBox coastTime;
		internal System.Windows.Forms.TextBox hysteresis;
		private System.Windows.Forms.TextBox toleranceBand;
		private System.Windows.Forms.TextBox toleranceCount;
		internal System.Windows.Forms.TextBox numberOfSamples;
		private System.Windows.Forms.TextBox underValue;
		private System.Windows.Forms.TextBox overValue;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TextBox preactStability;
		private System.Windows.Forms.TextBox preactAdjust;
		private System.Windows.Forms.TextBox preactValue;
		private System.Windows.Forms.ComboBox branch;
		internal System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox digitalInputMask;
		private System.Windows.Forms.Button digitalInputMaskButton;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.ComboBox digitalOutputSense;
		private System.Windows.Forms.ListBox digitalOutputPoint;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.ListBox digitalInputCard;
		private System.Windows.Forms.ListBox digitalOutputCard;
		private System.Windows.Forms.ListBox checkweighOver;
		private System.Windows.Forms.ListBox checkweighUnder;
		internal System.Windows.Forms.CheckBox clearAccumulator;
		internal System.Windows.Forms.CheckBox clearTare;
		internal System.Windows.Forms.CheckBox pushTare;
		private System.Windows.Forms.TextBox preactCount;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ListBox checkweighAccept;
		private System.Windows.Forms.Label label30;
		internal System.Windows.Forms.ComboBox enableList;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnNotes;
		/// <summary>
		/// The toolbar buttons exist only when a parent toolbar was passed in; otherwise these
		/// fields stay null.
		/// </summary>
		private System.Windows.Forms.ToolBarButton m_viewFreeRunningLinksButton;
		private System.Windows.Forms.ToolBarButton m_viewRelativeLinksButton;
		private System.Windows.Forms.ToolBarButton m_insertModeButton;
		private System.Windows.Forms.ToolBarButton m_swapModeButton;
		private System.Windows.Forms.ToolBarButton m_seperatorButton;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Both link flags start false, so the first chart shows only the batch chain;
		/// ToolBarButton_Clicked flips them and redraws.
		/// </summary>
		private bool				m_showFreeLinks;
		private bool				m_showRelativeLinks;
		/// <summary>
		/// Null when the control was built without a toolbar, in which case no toolbar handler is
		/// hooked and no status text is sent.
		/// </summary>
		private IParentToolbar	m_parentToolbar;
		private Indicator			m_indicator;
		/// <summary>
		/// The indicator's setpoint collection; it is addressed both by 1-based setpoint number and
		/// by command suffix.
		/// </summary>
		private SetpointCollection	m_setpoints;
		/// <summary>
		/// The setpoint shown on the Details tab; null until a node is clicked, New or a drop picks
		/// one, and every change handler returns early while it is null.
		/// </summary>
		private Setpoint			m_currentSetpoint;
		/// <summary>
		/// Node that was current before the last selection change; Flow_AfterNodeSelect clears its
		/// selected look.
		/// </summary>
		private SetpointNode		m_previousNode;
		/// <summary>
		/// Created on the first DrawFlowChart call and reused afterwards, so it is null until the
		/// timer has ticked.
		/// </summary>
		private Lassalle.Flow.AddFlow	m_SptFlow;
		/// <summary>
		/// Left at its default eInsert (0) until a mode button is clicked, which matches the Insert
		/// button starting pushed.
		/// </summary>
		private SetpointsControl.eDropMode		m_dropMode;
		/// <summary>
		/// Exists only while the text view is shown; SetView creates and disposes it.
		/// </summary>
		private System.Windows.Forms.RichTextBox	m_rtfTextView;
		private PointF				m_SavedLocation;
		/// <summary>
		/// Raised for the whole of LoadData so the change events its assignments fire do not write
		/// the displayed values back into the setpoint.
		/// </summary>
		private bool				m_isLoading = false;

		/// <summary>
		/// Indexes returned by the parent toolbar's AddImage; -1 means no image was added, so the
		/// matching button gets no image and Dispose passes -1 to RemoveImage.
		/// </summary>
		private int					m_imageIdxFreeLinks = -1;
		private int					m_imageIdxRelLinks = -1;
		private int					m_imageIdxInsertMode = -1;
		private int					m_imageIdxSwapMode = -1;

		/// <summary>
		/// Index in m_SptFlow.Nodes of the node being dragged, or -1 when no drag is under way.
		/// </summary>
		private int					m_ActiveNodeNbr = -1;
		/// <summary>
		/// Index in m_SptFlow.Nodes of the node now painted gold as the drop target, or -1 when
		/// none is.
		/// </summary>
		private int					m_OverlapNodeNbr = -1;
		/// <summary>
		/// Source of the title tiling; its SettingsChanged event keeps the title in step until
		/// Dispose unhooks it.
		/// </summary>
		private AppSettings		m_settings;
		
		// Enum Drop Mode
		private enum eDropMode
		{
			/// <summary>
			/// Dropping a node moves its setpoint to the target's number through MoveSetpoint.
			/// </summary>
			eInsert = 0,
			/// <summary>
			/// Dropping a node exchanges the two setpoints through SwapSetpoints.
			/// </summary>
			eSwap = 1
		}
		
		/// <summary>
		/// Create a new SetpointsControl instance without a parent toolbar
		/// </summary>
		/// <param name="indicator">The indicator object to use as the
		/// data model</param>
		public SetpointsControl(Indicator indicator)
		{
			// Runs first because lblTitle and the other controls used below are created here.
			InitializeComponent();
			m_settings = AppSettings.Create();
			// Hooked here and unhooked in Dispose, so settings changes stop reaching the control
			// once it is disposed.
			m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			m_indicator = indicator;
	
			// The chart and all edits work on this collection, not on a copy held by the control.
			m_setpoints = m_indicator.Setpoints;

			// No setpoint is current yet, so LoadData returns at once; the Details controls are
			// filled only once a setpoint is chosen.
			LoadData();
			// With no Interval set, the Windows Forms timer uses its 100 ms default before
			// timer1_Tick draws the chart.
			timer1.Enabled = true;
		}
		
		/// <summary>
		/// Create a new SetpointsControl instance with a parent toolbar
		/// </summary>
		/// <param name="indicator">The indicator object to use as the
		/// data model</param>
		/// <param name="parentToolbar">The parent MDI windows toolbar
		/// object</param>
		public SetpointsControl(Indicator indicator, IParentToolbar parentToolbar) : this(indicator)
		{
			// Without a parent toolbar the drop mode can never change from insert and the link
			// views can never be turned on.
			if (parentToolbar != null)
			{
				m_parentToolbar = parentToolbar;
				// Every button click on the shared parent toolbar reaches ToolBarButton_Clicked,
				// which ignores buttons it did not create.
				m_parentToolbar.ToolBarButtonClicked += new ToolBarButtonClickedEventHandler(ToolBarButton_Clicked);
				
				// Create a seperator toolbar button and add it to the toolbar
				m_seperatorButton = new ToolBarButton();
				// Added ahead of the four buttons so they sit apart from the toolbar's other
				// buttons.
				m_seperatorButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;

				// Add images to the parent toolbar
				try{m_imageIdxFreeLinks = m_parentToolbar.AddImage(imlParentToolbar.Images[0], Color.Transparent);}catch{}
				// Each AddImage sits in its own try, so a failure leaves only that index at -1 and
				// only that button without an image.
				try{m_imageIdxRelLinks = m_parentToolbar.AddImage(imlParentToolbar.Images[1], Color.Transparent);}catch{}
				try{m_imageIdxInsertMode = m_parentToolbar.AddImage(imlParentToolbar.Images[2], Color.Transparent);}catch{}
				try{m_imageIdxSwapMode = m_parentToolbar.AddImage(imlParentToolbar.Images[3], Color.Transparent);}catch{}
				
				// Create the toolbar buttons and assign the images to them
				m_viewFreeRunningLinksButton = new ToolBarButton();
				// Toggle style lets the pushed state show whether free running links are drawn.
				m_viewFreeRunningLinksButton.Style = ToolBarButtonStyle.ToggleButton;
				m_viewFreeRunningLinksButton.ToolTipText = "Toggle Free Running Setpoint Links";
				// Assigning ImageIndex only when the add worked keeps -1 off the button.
				if (m_imageIdxFreeLinks != -1) 
				{
					m_viewFreeRunningLinksButton.ImageIndex = m_imageIdxFreeLinks;
				}

				m_viewRelativeLinksButton = new ToolBarButton();
				m_viewRelativeLinksButton.Style = ToolBarButtonStyle.ToggleButton;
				m_viewRelativeLinksButton.ToolTipText = "Toggle Relative Setpoint Links";
				if (m_imageIdxRelLinks != -1)
				{
					m_viewRelativeLinksButton.ImageIndex = m_imageIdxRelLinks;
				}

				m_insertModeButton = new ToolBarButton();
				m_insertModeButton.Style = ToolBarButtonStyle.ToggleButton;
				m_insertModeButton.ToolTipText = "Insert Mode";
				// Starts pushed because m_dropMode starts as eInsert; the status text below is set
				// to match.
				m_insertModeButton.Pushed = true; // Set Default mode
				
				// Set Status Bar
				try{((IChildStatus)m_parentToolbar).UpdateStatusText("Insert");}catch{}
				// Same image guard as for the link buttons.
				if (m_imageIdxInsertMode != -1)
				{
					m_insertModeButton.ImageIndex = m_imageIdxInsertMode;
				}

				// Swap and Insert act as a pair; ToolBarButton_Clicked pushes one and releases the
				// other.
				m_swapModeButton = new ToolBarButton();
				m_swapModeButton.Style = ToolBarButtonStyle.ToggleButton;
				m_swapModeButton.ToolTipText = "Swap Mode";
				if (m_imageIdxSwapMode != -1)
				{
					m_swapModeButton.ImageIndex = m_imageIdxSwapMode;
				}
				
				// Add the toolbar buttons to the parents toolbar
				m_parentToolbar.AddToolbarButton(m_seperatorButton);
				// The separator is added first so it sits in front of the four buttons on the
				// toolbar.
				m_parentToolbar.AddToolbarButton(m_viewFreeRunningLinksButton);
				m_parentToolbar.AddToolbarButton(m_viewRelativeLinksButton);	
				m_parentToolbar.AddToolbarButton(m_insertModeButton);
				m_parentToolbar.AddToolbarButton(m_swapModeButton);	
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup runs only when called from Dispose(), not from a finalizer.
			if (disposing)
			{
				// A new delegate for the same target and method removes the earlier subscription,
				// since delegates compare by target and method.
				m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				// The chart is null if the timer never ticked, so its handlers are unhooked only
				// when it was built.
				if (m_SptFlow != null)
				{
					m_SptFlow.Click -= new System.EventHandler(this.Flow_AfterNodeSelect);
					m_SptFlow.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.Flow_MouseDown);
					m_SptFlow.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.Flow_MouseUp);
					m_SptFlow.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.Flow_MouseMove);
				}

				// Only a control built with a toolbar added buttons and images, so only then is
				// there anything to remove.
				if (m_parentToolbar != null)
				{
					// Clear the toolbar status window
					try{((IChildStatus)m_parentToolbar).UpdateStatusText("");}catch{}

					// Unhook the event handler
					m_parentToolbar.ToolBarButtonClicked -= new ToolBarButtonClickedEventHandler(ToolBarButton_Clicked);

					// Remove the toolbar buttons and images
					try
					{
						// All removals share one try, so if one throws, the buttons and images
						// after it are left on the toolbar.
						m_parentToolbar.RemoveToolbarButton(m_viewFreeRunningLinksButton);
						m_parentToolbar.RemoveToolbarButton(m_seperatorButton);
						m_parentToolbar.RemoveToolbarButton(m_viewRelativeLinksButton);
						m_parentToolbar.RemoveToolbarButton(m_insertModeButton);
						m_parentToolbar.RemoveToolbarButton(m_swapModeButton);
						m_parentToolbar.RemoveImage(m_imageIdxFreeLinks);
						m_parentToolbar.RemoveImage(m_imageIdxRelLinks);
						m_parentToolbar.RemoveImage(m_imageIdxInsertMode);
						m_parentToolbar.RemoveImage(m_imageIdxSwapMode);
					}
					catch{}	
				}

				// Disposes the image list, timer and tooltip, which were created with this
				// container.
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Always called, whatever the disposing flag, so the base control frees its own
			// resources.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetpointsControl));
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.Panel4 = new System.Windows.Forms.Panel();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label30 = new System.Windows.Forms.Label();
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.underValue = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.overValue = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.numberOfSamples = new System.Windows.Forms.TextBox();
			this.toleranceCount = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.toleranceBand = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.hysteresis = new System.Windows.Forms.TextBox();
			this.coastTime = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.todDuration = new System.Windows.Forms.DateTimePicker();
			this.label8 = new System.Windows.Forms.Label();
			this.todTime = new System.Windows.Forms.DateTimePicker();
			this.setpointSource = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbTrip = new System.Windows.Forms.ComboBox();
			this.txtValueWt = new System.Windows.Forms.TextBox();
			this.lblValueWt = new System.Windows.Forms.Label();
			this.lblBandVal = new System.Windows.Forms.Label();
			this.txtBandVal = new System.Windows.Forms.TextBox();
			this.cmbRelNbr = new System.Windows.Forms.ComboBox();
			this.lblRelNbr = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbEnd = new System.Windows.Forms.ComboBox();
			this.cmbStart = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.preactCount = new System.Windows.Forms.TextBox();
			this.preactValue = new System.Windows.Forms.TextBox();
			this.preactAdjust = new System.Windows.Forms.TextBox();
			this.preactStability = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.preactType = new System.Windows.Forms.ListBox();
			this.label17 = new System.Windows.Forms.Label();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.pushTare = new System.Windows.Forms.CheckBox();
			this.clearTare = new System.Windows.Forms.CheckBox();
			this.clearAccumulator = new System.Windows.Forms.CheckBox();
			this.chkBatch = new System.Windows.Forms.CheckBox();
			this.chkAlarm = new System.Windows.Forms.CheckBox();
			this.cmbPushPrint = new System.Windows.Forms.ComboBox();
			this.lblPushPrint = new System.Windows.Forms.Label();
			this.cmbPushAccum = new System.Windows.Forms.ComboBox();
			this.lblPushAccum = new System.Windows.Forms.Label();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.checkweighAccept = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.checkweighUnder = new System.Windows.Forms.ListBox();
			this.label29 = new System.Windows.Forms.Label();
			this.checkweighOver = new System.Windows.Forms.ListBox();
			this.label28 = new System.Windows.Forms.Label();
			this.digitalOutputPoint = new System.Windows.Forms.ListBox();
			this.label27 = new System.Windows.Forms.Label();
			this.digitalOutputSense = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.digitalInputMaskButton = new System.Windows.Forms.Button();
			this.digitalInputMask = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.digitalInputCard = new System.Windows.Forms.ListBox();
			this.label24 = new System.Windows.Forms.Label();
			this.digitalOutputCard = new System.Windows.Forms.ListBox();
			this.label23 = new System.Windows.Forms.Label();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.label22 = new System.Windows.Forms.Label();
			this.enableList = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.branch = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbName = new System.Windows.Forms.ComboBox();
			this.btnNotes = new System.Windows.Forms.Button();
			this.lblAccess = new System.Windows.Forms.Label();
			this.cmbAccess = new System.Windows.Forms.ComboBox();
			this.cboKind = new System.Windows.Forms.ComboBox();
			this.lblSptNumber = new System.Windows.Forms.Label();
			this.imlParentToolbar = new System.Windows.Forms.ImageList(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.tabPage7.SuspendLayout();
			this.SuspendLayout();
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			// 
			// Panel1
			// 
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(568, 36);
			this.Panel1.TabIndex = 1;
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
			this.lblTitle.Size = new System.Drawing.Size(568, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Setpoint Definition";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabControl1);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(568, 492);
			this.Panel2.TabIndex = 2;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(544, 464);
			this.tabControl1.TabIndex = 7;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.Panel4);
			this.tabPage2.Controls.Add(this.btnNew);
			this.tabPage2.Controls.Add(this.btnRemove);
			this.tabPage2.DockPadding.All = 4;
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(536, 438);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Overview";
			// 
			// Panel4
			// 
			this.Panel4.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.Panel4.AutoScroll = true;
			this.Panel4.BackColor = System.Drawing.SystemColors.Window;
			this.Panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Panel4.Location = new System.Drawing.Point(8, 40);
			this.Panel4.Name = "Panel4";
			this.Panel4.Size = new System.Drawing.Size(520, 392);
			this.Panel4.TabIndex = 6;
			// 
			// btnNew
			// 
			this.btnNew.Location = new System.Drawing.Point(8, 8);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(64, 24);
			this.btnNew.TabIndex = 5;
			this.btnNew.Text = "New";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(80, 8);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(64, 24);
			this.btnRemove.TabIndex = 6;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label30);
			this.tabPage1.Controls.Add(this.tabControl2);
			this.tabPage1.Controls.Add(this.cboKind);
			this.tabPage1.Controls.Add(this.lblSptNumber);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(536, 438);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Details";
			// 
			// label30
			// 
			this.label30.BackColor = System.Drawing.Color.Transparent;
			this.label30.Location = new System.Drawing.Point(104, 25);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(80, 16);
			this.label30.TabIndex = 19;
			this.label30.Text = "Setpoint Kind:";
			// 
			// tabControl2
			// 
			this.tabControl2.Controls.Add(this.tabPage3);
			this.tabControl2.Controls.Add(this.tabPage4);
			this.tabControl2.Controls.Add(this.tabPage5);
			this.tabControl2.Controls.Add(this.tabPage6);
			this.tabControl2.Controls.Add(this.tabPage7);
			this.tabControl2.Location = new System.Drawing.Point(24, 64);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(448, 360);
			this.tabControl2.TabIndex = 0;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.underValue);
			this.tabPage3.Controls.Add(this.label15);
			this.tabPage3.Controls.Add(this.overValue);
			this.tabPage3.Controls.Add(this.label16);
			this.tabPage3.Controls.Add(this.label14);
			this.tabPage3.Controls.Add(this.numberOfSamples);
			this.tabPage3.Controls.Add(this.toleranceCount);
			this.tabPage3.Controls.Add(this.label13);
			this.tabPage3.Controls.Add(this.toleranceBand);
			this.tabPage3.Controls.Add(this.label12);
			this.tabPage3.Controls.Add(this.label11);
			this.tabPage3.Controls.Add(this.hysteresis);
			this.tabPage3.Controls.Add(this.coastTime);
			this.tabPage3.Controls.Add(this.label10);
			this.tabPage3.Controls.Add(this.label9);
			this.tabPage3.Controls.Add(this.todDuration);
			this.tabPage3.Controls.Add(this.label8);
			this.tabPage3.Controls.Add(this.todTime);
			this.tabPage3.Controls.Add(this.setpointSource);
			this.tabPage3.Controls.Add(this.label7);
			this.tabPage3.Controls.Add(this.label1);
			this.tabPage3.Controls.Add(this.cmbTrip);
			this.tabPage3.Controls.Add(this.txtValueWt);
			this.tabPage3.Controls.Add(this.lblValueWt);
			this.tabPage3.Controls.Add(this.lblBandVal);
			this.tabPage3.Controls.Add(this.txtBandVal);
			this.tabPage3.Controls.Add(this.cmbRelNbr);
			this.tabPage3.Controls.Add(this.lblRelNbr);
			this.tabPage3.Controls.Add(this.label3);
			this.tabPage3.Controls.Add(this.cmbEnd);
			this.tabPage3.Controls.Add(this.cmbStart);
			this.tabPage3.Controls.Add(this.label4);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(440, 334);
			this.tabPage3.TabIndex = 0;
			this.tabPage3.Text = "Targets";
			// 
			// underValue
			// 
			this.underValue.Location = new System.Drawing.Point(120, 272);
			this.underValue.Name = "underValue";
			this.underValue.Size = new System.Drawing.Size(88, 21);
			this.underValue.TabIndex = 41;
			this.underValue.Text = "";
			this.underValue.TextChanged += new System.EventHandler(this.underValue_TextChanged);
			this.underValue.Leave += new System.EventHandler(this.underValue_Leave);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Location = new System.Drawing.Point(120, 256);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(88, 16);
			this.label15.TabIndex = 40;
			this.label15.Text = "Under Value";
			// 
			// overValue
			// 
			this.overValue.Location = new System.Drawing.Point(16, 272);
			this.overValue.Name = "overValue";
			this.overValue.Size = new System.Drawing.Size(88, 21);
			this.overValue.TabIndex = 39;
			this.overValue.Text = "";
			this.overValue.TextChanged += new System.EventHandler(this.overValue_TextChanged);
			this.overValue.Leave += new System.EventHandler(this.overValue_Leave);
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(16, 256);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(88, 16);
			this.label16.TabIndex = 38;
			this.label16.Text = "Over Value";
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(232, 208);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(120, 16);
			this.label14.TabIndex = 36;
			this.label14.Text = "Number of Samples";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numberOfSamples
			// 
			this.numberOfSamples.Location = new System.Drawing.Point(232, 224);
			this.numberOfSamples.Name = "numberOfSamples";
			this.numberOfSamples.Size = new System.Drawing.Size(192, 21);
			this.numberOfSamples.TabIndex = 37;
			this.numberOfSamples.Text = "";
			this.numberOfSamples.TextChanged += new System.EventHandler(this.numberOfSamples_TextChanged);
			this.numberOfSamples.Leave += new System.EventHandler(this.numberOfSamples_Leave);
			// 
			// toleranceCount
			// 
			this.toleranceCount.Location = new System.Drawing.Point(336, 176);
			this.toleranceCount.Name = "toleranceCount";
			this.toleranceCount.Size = new System.Drawing.Size(88, 21);
			this.toleranceCount.TabIndex = 35;
			this.toleranceCount.Text = "";
			this.toleranceCount.TextChanged += new System.EventHandler(this.toleranceCount_TextChanged);
			this.toleranceCount.Leave += new System.EventHandler(this.toleranceCount_Leave);
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(336, 160);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(88, 16);
			this.label13.TabIndex = 34;
			this.label13.Text = "Tolerance Count";
			// 
			// toleranceBand
			// 
			this.toleranceBand.Location = new System.Drawing.Point(232, 176);
			this.toleranceBand.Name = "toleranceBand";
			this.toleranceBand.Size = new System.Drawing.Size(88, 21);
			this.toleranceBand.TabIndex = 33;
			this.toleranceBand.Text = "";
			this.toleranceBand.TextChanged += new System.EventHandler(this.toleranceBand_TextChanged);
			this.toleranceBand.Leave += new System.EventHandler(this.toleranceBand_Leave);
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(232, 160);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(88, 16);
			this.label12.TabIndex = 32;
			this.label12.Text = "Tolerance Band";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(232, 112);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(66, 16);
			this.label11.TabIndex = 30;
			this.label11.Text = "Hysteresis";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// hysteresis
			// 
			this.hysteresis.Location = new System.Drawing.Point(232, 128);
			this.hysteresis.Name = "hysteresis";
			this.hysteresis.Size = new System.Drawing.Size(192, 21);
			this.hysteresis.TabIndex = 31;
			this.hysteresis.Text = "";
			this.hysteresis.TextChanged += new System.EventHandler(this.hysteresis_TextChanged);
			this.hysteresis.Leave += new System.EventHandler(this.hysteresis_Leave);
			// 
			// coastTime
			// 
			this.coastTime.Location = new System.Drawing.Point(120, 224);
			this.coastTime.Name = "coastTime";
			this.coastTime.Size = new System.Drawing.Size(88, 21);
			this.coastTime.TabIndex = 29;
			this.coastTime.Text = "";
			this.coastTime.TextChanged += new System.EventHandler(this.coastTime_TextChanged);
			this.coastTime.Leave += new System.EventHandler(this.coastTime_Leave);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(120, 208);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 16);
			this.label10.TabIndex = 28;
			this.label10.Text = "Coast Time";
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(120, 160);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(64, 16);
			this.label9.TabIndex = 27;
			this.label9.Text = "Duration";
			// 
			// todDuration
			// 
			this.todDuration.CustomFormat = "H:mm:ss";
			this.todDuration.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.todDuration.Location = new System.Drawing.Point(120, 176);
			this.todDuration.Name = "todDuration";
			this.todDuration.ShowUpDown = true;
			this.todDuration.Size = new System.Drawing.Size(88, 21);
			this.todDuration.TabIndex = 26;
			this.todDuration.Leave += new System.EventHandler(this.todDuration_Leave);
			this.todDuration.ValueChanged += new System.EventHandler(this.todDuration_ValueChanged);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(16, 160);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(40, 16);
			this.label8.TabIndex = 25;
			this.label8.Text = "Time";
			// 
			// todTime
			// 
			this.todTime.CustomFormat = "H:mm";
			this.todTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.todTime.Location = new System.Drawing.Point(16, 176);
			this.todTime.Name = "todTime";
			this.todTime.ShowUpDown = true;
			this.todTime.Size = new System.Drawing.Size(88, 21);
			this.todTime.TabIndex = 24;
			this.todTime.Leave += new System.EventHandler(this.todTime_Leave);
			this.todTime.ValueChanged += new System.EventHandler(this.todTime_ValueChanged);
			// 
			// setpointSource
			// 
			this.setpointSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.setpointSource.Location = new System.Drawing.Point(16, 80);
			this.setpointSource.Name = "setpointSource";
			this.setpointSource.Size = new System.Drawing.Size(192, 21);
			this.setpointSource.TabIndex = 21;
			this.setpointSource.SelectedIndexChanged += new System.EventHandler(this.setpointSource_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(16, 64);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 16);
			this.label7.TabIndex = 20;
			this.label7.Text = "Source";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(232, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(30, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "Trip";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbTrip
			// 
			this.cmbTrip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTrip.Location = new System.Drawing.Point(232, 32);
			this.cmbTrip.Name = "cmbTrip";
			this.cmbTrip.Size = new System.Drawing.Size(192, 21);
			this.cmbTrip.TabIndex = 11;
			this.cmbTrip.SelectedIndexChanged += new System.EventHandler(this.cmbTrip_SelectedIndexChanged);
			// 
			// txtValueWt
			// 
			this.txtValueWt.Location = new System.Drawing.Point(16, 32);
			this.txtValueWt.Name = "txtValueWt";
			this.txtValueWt.Size = new System.Drawing.Size(192, 21);
			this.txtValueWt.TabIndex = 13;
			this.txtValueWt.Text = "";
			this.txtValueWt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValueWt_KeyPress);
			this.txtValueWt.TextChanged += new System.EventHandler(this.txtValueWt_TextChanged);
			this.txtValueWt.Leave += new System.EventHandler(this.txtValueWt_Leave);
			// 
			// lblValueWt
			// 
			this.lblValueWt.BackColor = System.Drawing.Color.Transparent;
			this.lblValueWt.Location = new System.Drawing.Point(16, 16);
			this.lblValueWt.Name = "lblValueWt";
			this.lblValueWt.Size = new System.Drawing.Size(66, 18);
			this.lblValueWt.TabIndex = 12;
			this.lblValueWt.Text = "Value";
			this.lblValueWt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBandVal
			// 
			this.lblBandVal.BackColor = System.Drawing.Color.Transparent;
			this.lblBandVal.Location = new System.Drawing.Point(232, 64);
			this.lblBandVal.Name = "lblBandVal";
			this.lblBandVal.Size = new System.Drawing.Size(66, 16);
			this.lblBandVal.TabIndex = 14;
			this.lblBandVal.Text = "Band Value";
			this.lblBandVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtBandVal
			// 
			this.txtBandVal.Location = new System.Drawing.Point(232, 80);
			this.txtBandVal.Name = "txtBandVal";
			this.txtBandVal.Size = new System.Drawing.Size(192, 21);
			this.txtBandVal.TabIndex = 15;
			this.txtBandVal.Text = "";
			this.txtBandVal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBandVal_KeyPress);
			this.txtBandVal.TextChanged += new System.EventHandler(this.txtBandVal_TextChanged);
			this.txtBandVal.Leave += new System.EventHandler(this.txtBandVal_Leave);
			// 
			// cmbRelNbr
			// 
			this.cmbRelNbr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRelNbr.Location = new System.Drawing.Point(16, 224);
			this.cmbRelNbr.Name = "cmbRelNbr";
			this.cmbRelNbr.Size = new System.Drawing.Size(88, 21);
			this.cmbRelNbr.TabIndex = 19;
			this.cmbRelNbr.SelectedIndexChanged += new System.EventHandler(this.cmbRelNbr_SelectedIndexChanged);
			// 
			// lblRelNbr
			// 
			this.lblRelNbr.BackColor = System.Drawing.Color.Transparent;
			this.lblRelNbr.Location = new System.Drawing.Point(16, 208);
			this.lblRelNbr.Name = "lblRelNbr";
			this.lblRelNbr.Size = new System.Drawing.Size(96, 18);
			this.lblRelNbr.TabIndex = 18;
			this.lblRelNbr.Text = "Relative Number";
			this.lblRelNbr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(16, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 20;
			this.label3.Text = "Start";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbEnd
			// 
			this.cmbEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEnd.Location = new System.Drawing.Point(120, 128);
			this.cmbEnd.Name = "cmbEnd";
			this.cmbEnd.Size = new System.Drawing.Size(88, 21);
			this.cmbEnd.TabIndex = 23;
			this.cmbEnd.SelectedIndexChanged += new System.EventHandler(this.cmbEnd_SelectedIndexChanged);
			// 
			// cmbStart
			// 
			this.cmbStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStart.Location = new System.Drawing.Point(16, 128);
			this.cmbStart.Name = "cmbStart";
			this.cmbStart.Size = new System.Drawing.Size(88, 21);
			this.cmbStart.TabIndex = 22;
			this.cmbStart.SelectedIndexChanged += new System.EventHandler(this.cmbStart_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(120, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 21;
			this.label4.Text = "End";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.label21);
			this.tabPage4.Controls.Add(this.label20);
			this.tabPage4.Controls.Add(this.label19);
			this.tabPage4.Controls.Add(this.preactCount);
			this.tabPage4.Controls.Add(this.preactValue);
			this.tabPage4.Controls.Add(this.preactAdjust);
			this.tabPage4.Controls.Add(this.preactStability);
			this.tabPage4.Controls.Add(this.label18);
			this.tabPage4.Controls.Add(this.preactType);
			this.tabPage4.Controls.Add(this.label17);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(440, 334);
			this.tabPage4.TabIndex = 1;
			this.tabPage4.Text = "Preacts";
			// 
			// label21
			// 
			this.label21.BackColor = System.Drawing.Color.Transparent;
			this.label21.Location = new System.Drawing.Point(232, 64);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(100, 16);
			this.label21.TabIndex = 9;
			this.label21.Text = "Preact Count";
			// 
			// label20
			// 
			this.label20.BackColor = System.Drawing.Color.Transparent;
			this.label20.Location = new System.Drawing.Point(16, 192);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(100, 16);
			this.label20.TabIndex = 8;
			this.label20.Text = "Preact Adjust";
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.Location = new System.Drawing.Point(16, 144);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(88, 16);
			this.label19.TabIndex = 7;
			this.label19.Text = "Preact Value";
			// 
			// preactCount
			// 
			this.preactCount.Location = new System.Drawing.Point(232, 80);
			this.preactCount.Name = "preactCount";
			this.preactCount.Size = new System.Drawing.Size(192, 21);
			this.preactCount.TabIndex = 6;
			this.preactCount.Text = "";
			this.preactCount.TextChanged += new System.EventHandler(this.preactCount_TextChanged);
			this.preactCount.Leave += new System.EventHandler(this.preactCount_Leave);
			// 
			// preactValue
			// 
			this.preactValue.Location = new System.Drawing.Point(16, 160);
			this.preactValue.Name = "preactValue";
			this.preactValue.Size = new System.Drawing.Size(184, 21);
			this.preactValue.TabIndex = 5;
			this.preactValue.Text = "";
			this.preactValue.TextChanged += new System.EventHandler(this.preactValue_TextChanged);
			this.preactValue.Leave += new System.EventHandler(this.preactValue_Leave);
			// 
			// preactAdjust
			// 
			this.preactAdjust.Location = new System.Drawing.Point(16, 208);
			this.preactAdjust.Name = "preactAdjust";
			this.preactAdjust.Size = new System.Drawing.Size(184, 21);
			this.preactAdjust.TabIndex = 4;
			this.preactAdjust.Text = "";
			this.preactAdjust.TextChanged += new System.EventHandler(this.preactAdjust_TextChanged);
			this.preactAdjust.Leave += new System.EventHandler(this.preactAdjust_Leave);
			// 
			// preactStability
			// 
			this.preactStability.Location = new System.Drawing.Point(232, 32);
			this.preactStability.Name = "preactStability";
			this.preactStability.Size = new System.Drawing.Size(192, 21);
			this.preactStability.TabIndex = 3;
			this.preactStability.Text = "";
			this.preactStability.TextChanged += new System.EventHandler(this.preactStability_TextChanged);
			this.preactStability.Leave += new System.EventHandler(this.preactStability_Leave);
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.Location = new System.Drawing.Point(232, 16);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(88, 16);
			this.label18.TabIndex = 2;
			this.label18.Text = "Preact Stability";
			// 
			// preactType
			// 
			this.preactType.Location = new System.Drawing.Point(16, 32);
			this.preactType.Name = "preactType";
			this.preactType.Size = new System.Drawing.Size(192, 95);
			this.preactType.TabIndex = 1;
			this.preactType.SelectedIndexChanged += new System.EventHandler(this.preactType_SelectedIndexChanged);
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Location = new System.Drawing.Point(16, 16);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(88, 16);
			this.label17.TabIndex = 0;
			this.label17.Text = "Preact Type";
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.pushTare);
			this.tabPage5.Controls.Add(this.clearTare);
			this.tabPage5.Controls.Add(this.clearAccumulator);
			this.tabPage5.Controls.Add(this.chkBatch);
			this.tabPage5.Controls.Add(this.chkAlarm);
			this.tabPage5.Controls.Add(this.cmbPushPrint);
			this.tabPage5.Controls.Add(this.lblPushPrint);
			this.tabPage5.Controls.Add(this.cmbPushAccum);
			this.tabPage5.Controls.Add(this.lblPushAccum);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(440, 334);
			this.tabPage5.TabIndex = 2;
			this.tabPage5.Text = "Settings";
			// 
			// pushTare
			// 
			this.pushTare.BackColor = System.Drawing.Color.Transparent;
			this.pushTare.Location = new System.Drawing.Point(24, 120);
			this.pushTare.Name = "pushTare";
			this.pushTare.Size = new System.Drawing.Size(80, 18);
			this.pushTare.TabIndex = 4;
			this.pushTare.Text = "Push Tare";
			this.pushTare.CheckedChanged += new System.EventHandler(this.pushTare_CheckedChanged);
			// 
			// clearTare
			// 
			this.clearTare.BackColor = System.Drawing.Color.Transparent;
			this.clearTare.Location = new System.Drawing.Point(24, 80);
			this.clearTare.Name = "clearTare";
			this.clearTare.Size = new System.Drawing.Size(128, 18);
			this.clearTare.TabIndex = 3;
			this.clearTare.Text = "Clear Tare";
			this.clearTare.CheckedChanged += new System.EventHandler(this.clearTare_CheckedChanged);
			// 
			// clearAccumulator
			// 
			this.clearAccumulator.BackColor = System.Drawing.Color.Transparent;
			this.clearAccumulator.Location = new System.Drawing.Point(24, 56);
			this.clearAccumulator.Name = "clearAccumulator";
			this.clearAccumulator.Size = new System.Drawing.Size(136, 18);
			this.clearAccumulator.TabIndex = 2;
			this.clearAccumulator.Text = "Clear Accumulator";
			this.clearAccumulator.CheckedChanged += new System.EventHandler(this.clearAccumulator_CheckedChanged);
			// 
			// chkBatch
			// 
			this.chkBatch.BackColor = System.Drawing.Color.Transparent;
			this.chkBatch.Location = new System.Drawing.Point(24, 32);
			this.chkBatch.Name = "chkBatch";
			this.chkBatch.Size = new System.Drawing.Size(64, 18);
			this.chkBatch.TabIndex = 1;
			this.chkBatch.Text = "Batch";
			this.chkBatch.CheckedChanged += new System.EventHandler(this.chkBatch_CheckedChanged);
			// 
			// chkAlarm
			// 
			this.chkAlarm.BackColor = System.Drawing.SystemColors.Control;
			this.chkAlarm.Location = new System.Drawing.Point(272, 32);
			this.chkAlarm.Name = "chkAlarm";
			this.chkAlarm.Size = new System.Drawing.Size(96, 16);
			this.chkAlarm.TabIndex = 20;
			this.chkAlarm.Text = " Alarm";
			this.chkAlarm.CheckedChanged += new System.EventHandler(this.chkAlarm_CheckedChanged);
			// 
			// cmbPushPrint
			// 
			this.cmbPushPrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPushPrint.Location = new System.Drawing.Point(24, 216);
			this.cmbPushPrint.Name = "cmbPushPrint";
			this.cmbPushPrint.Size = new System.Drawing.Size(192, 21);
			this.cmbPushPrint.TabIndex = 15;
			this.cmbPushPrint.SelectedIndexChanged += new System.EventHandler(this.cmbPushPrint_SelectedIndexChanged);
			// 
			// lblPushPrint
			// 
			this.lblPushPrint.BackColor = System.Drawing.Color.Transparent;
			this.lblPushPrint.Location = new System.Drawing.Point(24, 200);
			this.lblPushPrint.Name = "lblPushPrint";
			this.lblPushPrint.Size = new System.Drawing.Size(70, 16);
			this.lblPushPrint.TabIndex = 14;
			this.lblPushPrint.Text = "Push Print";
			this.lblPushPrint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbPushAccum
			// 
			this.cmbPushAccum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPushAccum.Location = new System.Drawing.Point(24, 168);
			this.cmbPushAccum.Name = "cmbPushAccum";
			this.cmbPushAccum.Size = new System.Drawing.Size(192, 21);
			this.cmbPushAccum.TabIndex = 13;
			this.cmbPushAccum.SelectedIndexChanged += new System.EventHandler(this.cmbPushAccum_SelectedIndexChanged);
			// 
			// lblPushAccum
			// 
			this.lblPushAccum.BackColor = System.Drawing.Color.Transparent;
			this.lblPushAccum.Location = new System.Drawing.Point(24, 152);
			this.lblPushAccum.Name = "lblPushAccum";
			this.lblPushAccum.Size = new System.Drawing.Size(192, 16);
			this.lblPushAccum.TabIndex = 12;
			this.lblPushAccum.Text = "Push Accumulator";
			this.lblPushAccum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.checkweighAccept);
			this.tabPage6.Controls.Add(this.label6);
			this.tabPage6.Controls.Add(this.checkweighUnder);
			this.tabPage6.Controls.Add(this.label29);
			this.tabPage6.Controls.Add(this.checkweighOver);
			this.tabPage6.Controls.Add(this.label28);
			this.tabPage6.Controls.Add(this.digitalOutputPoint);
			this.tabPage6.Controls.Add(this.label27);
			this.tabPage6.Controls.Add(this.digitalOutputSense);
			this.tabPage6.Controls.Add(this.label26);
			this.tabPage6.Controls.Add(this.digitalInputMaskButton);
			this.tabPage6.Controls.Add(this.digitalInputMask);
			this.tabPage6.Controls.Add(this.label25);
			this.tabPage6.Controls.Add(this.digitalInputCard);
			this.tabPage6.Controls.Add(this.label24);
			this.tabPage6.Controls.Add(this.digitalOutputCard);
			this.tabPage6.Controls.Add(this.label23);
			this.tabPage6.Location = new System.Drawing.Point(4, 22);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(440, 334);
			this.tabPage6.TabIndex = 3;
			this.tabPage6.Text = "Digital I/O";
			// 
			// checkweighAccept
			// 
			this.checkweighAccept.Location = new System.Drawing.Point(232, 80);
			this.checkweighAccept.Name = "checkweighAccept";
			this.checkweighAccept.Size = new System.Drawing.Size(192, 56);
			this.checkweighAccept.TabIndex = 16;
			this.checkweighAccept.SelectedIndexChanged += new System.EventHandler(this.checkweighAccept_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(232, 64);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(136, 16);
			this.label6.TabIndex = 15;
			this.label6.Text = "Checkweigh Accept";
			// 
			// checkweighUnder
			// 
			this.checkweighUnder.Location = new System.Drawing.Point(232, 240);
			this.checkweighUnder.Name = "checkweighUnder";
			this.checkweighUnder.Size = new System.Drawing.Size(192, 56);
			this.checkweighUnder.TabIndex = 14;
			this.checkweighUnder.SelectedIndexChanged += new System.EventHandler(this.checkweighUnder_SelectedIndexChanged);
			// 
			// label29
			// 
			this.label29.BackColor = System.Drawing.Color.Transparent;
			this.label29.Location = new System.Drawing.Point(232, 224);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(136, 16);
			this.label29.TabIndex = 13;
			this.label29.Text = "Checkweigh Under";
			// 
			// checkweighOver
			// 
			this.checkweighOver.Location = new System.Drawing.Point(232, 160);
			this.checkweighOver.Name = "checkweighOver";
			this.checkweighOver.Size = new System.Drawing.Size(192, 56);
			this.checkweighOver.TabIndex = 12;
			this.checkweighOver.SelectedIndexChanged += new System.EventHandler(this.checkweighOver_SelectedIndexChanged);
			// 
			// label28
			// 
			this.label28.BackColor = System.Drawing.Color.Transparent;
			this.label28.Location = new System.Drawing.Point(232, 144);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(136, 16);
			this.label28.TabIndex = 11;
			this.label28.Text = "Checkweigh Over";
			// 
			// digitalOutputPoint
			// 
			this.digitalOutputPoint.Location = new System.Drawing.Point(16, 128);
			this.digitalOutputPoint.Name = "digitalOutputPoint";
			this.digitalOutputPoint.Size = new System.Drawing.Size(192, 56);
			this.digitalOutputPoint.TabIndex = 10;
			this.digitalOutputPoint.SelectedIndexChanged += new System.EventHandler(this.digitalOutputPoint_SelectedIndexChanged);
			// 
			// label27
			// 
			this.label27.BackColor = System.Drawing.Color.Transparent;
			this.label27.Location = new System.Drawing.Point(16, 112);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(136, 16);
			this.label27.TabIndex = 9;
			this.label27.Text = "Digital Output Point";
			// 
			// digitalOutputSense
			// 
			this.digitalOutputSense.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.digitalOutputSense.Location = new System.Drawing.Point(232, 32);
			this.digitalOutputSense.Name = "digitalOutputSense";
			this.digitalOutputSense.Size = new System.Drawing.Size(192, 21);
			this.digitalOutputSense.TabIndex = 8;
			this.digitalOutputSense.SelectedIndexChanged += new System.EventHandler(this.digitalOutputSense_SelectedIndexChanged);
			// 
			// label26
			// 
			this.label26.BackColor = System.Drawing.Color.Transparent;
			this.label26.Location = new System.Drawing.Point(232, 16);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(136, 16);
			this.label26.TabIndex = 7;
			this.label26.Text = "Digital Output Sense";
			// 
			// digitalInputMaskButton
			// 
			this.digitalInputMaskButton.Location = new System.Drawing.Point(168, 288);
			this.digitalInputMaskButton.Name = "digitalInputMaskButton";
			this.digitalInputMaskButton.Size = new System.Drawing.Size(40, 21);
			this.digitalInputMaskButton.TabIndex = 6;
			this.digitalInputMaskButton.Text = "...";
			this.digitalInputMaskButton.Click += new System.EventHandler(this.digitalInputMaskButton_Click);
			// 
			// digitalInputMask
			// 
			this.digitalInputMask.Location = new System.Drawing.Point(16, 288);
			this.digitalInputMask.Name = "digitalInputMask";
			this.digitalInputMask.ReadOnly = true;
			this.digitalInputMask.Size = new System.Drawing.Size(136, 21);
			this.digitalInputMask.TabIndex = 5;
			this.digitalInputMask.Text = "";
			// 
			// label25
			// 
			this.label25.BackColor = System.Drawing.Color.Transparent;
			this.label25.Location = new System.Drawing.Point(16, 272);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(100, 16);
			this.label25.TabIndex = 4;
			this.label25.Text = "Digital Input Mask";
			// 
			// digitalInputCard
			// 
			this.digitalInputCard.Location = new System.Drawing.Point(16, 208);
			this.digitalInputCard.Name = "digitalInputCard";
			this.digitalInputCard.Size = new System.Drawing.Size(192, 56);
			this.digitalInputCard.TabIndex = 3;
			this.digitalInputCard.SelectedIndexChanged += new System.EventHandler(this.digitalInputCard_SelectedIndexChanged);
			// 
			// label24
			// 
			this.label24.BackColor = System.Drawing.Color.Transparent;
			this.label24.Location = new System.Drawing.Point(16, 192);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(100, 16);
			this.label24.TabIndex = 2;
			this.label24.Text = "Digital Input Card";
			// 
			// digitalOutputCard
			// 
			this.digitalOutputCard.Location = new System.Drawing.Point(16, 32);
			this.digitalOutputCard.Name = "digitalOutputCard";
			this.digitalOutputCard.Size = new System.Drawing.Size(192, 69);
			this.digitalOutputCard.TabIndex = 1;
			this.digitalOutputCard.SelectedIndexChanged += new System.EventHandler(this.digitalOutputCard_SelectedIndexChanged);
			// 
			// label23
			// 
			this.label23.BackColor = System.Drawing.Color.Transparent;
			this.label23.Location = new System.Drawing.Point(16, 16);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(100, 16);
			this.label23.TabIndex = 0;
			this.label23.Text = "Digital Output Card";
			// 
			// tabPage7
			// 
			this.tabPage7.Controls.Add(this.label22);
			this.tabPage7.Controls.Add(this.enableList);
			this.tabPage7.Controls.Add(this.label5);
			this.tabPage7.Controls.Add(this.branch);
			this.tabPage7.Controls.Add(this.label2);
			this.tabPage7.Controls.Add(this.cmbName);
			this.tabPage7.Controls.Add(this.btnNotes);
			this.tabPage7.Controls.Add(this.lblAccess);
			this.tabPage7.Controls.Add(this.cmbAccess);
			this.tabPage7.Location = new System.Drawing.Point(4, 22);
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.Size = new System.Drawing.Size(440, 334);
			this.tabPage7.TabIndex = 4;
			this.tabPage7.Text = "Miscellaneous";
			// 
			// label22
			// 
			this.label22.BackColor = System.Drawing.Color.Transparent;
			this.label22.Location = new System.Drawing.Point(16, 160);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(70, 16);
			this.label22.TabIndex = 25;
			this.label22.Text = "Enable";
			// 
			// enableList
			// 
			this.enableList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.enableList.Location = new System.Drawing.Point(16, 176);
			this.enableList.Name = "enableList";
			this.enableList.Size = new System.Drawing.Size(192, 21);
			this.enableList.TabIndex = 26;
			this.enableList.SelectedIndexChanged += new System.EventHandler(this.enableList_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(16, 64);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(70, 16);
			this.label5.TabIndex = 23;
			this.label5.Text = "Branch";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// branch
			// 
			this.branch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.branch.Location = new System.Drawing.Point(16, 80);
			this.branch.Name = "branch";
			this.branch.Size = new System.Drawing.Size(192, 21);
			this.branch.TabIndex = 24;
			this.branch.SelectedIndexChanged += new System.EventHandler(this.branch_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(16, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Name";
			// 
			// cmbName
			// 
			this.cmbName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbName.Location = new System.Drawing.Point(16, 128);
			this.cmbName.Name = "cmbName";
			this.cmbName.Size = new System.Drawing.Size(192, 21);
			this.cmbName.TabIndex = 4;
			this.cmbName.SelectedIndexChanged += new System.EventHandler(this.cmbName_SelectedIndexChanged);
			// 
			// btnNotes
			// 
			this.btnNotes.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnNotes.Location = new System.Drawing.Point(352, 72);
			this.btnNotes.Name = "btnNotes";
			this.btnNotes.Size = new System.Drawing.Size(24, 24);
			this.btnNotes.TabIndex = 22;
			this.btnNotes.Text = "...";
			this.toolTip1.SetToolTip(this.btnNotes, "Setpoint Notes");
			this.btnNotes.Visible = false;
			this.btnNotes.Click += new System.EventHandler(this.btnNotes_Click);
			// 
			// lblAccess
			// 
			this.lblAccess.BackColor = System.Drawing.Color.Transparent;
			this.lblAccess.Location = new System.Drawing.Point(16, 16);
			this.lblAccess.Name = "lblAccess";
			this.lblAccess.Size = new System.Drawing.Size(70, 16);
			this.lblAccess.TabIndex = 18;
			this.lblAccess.Text = "Access";
			this.lblAccess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbAccess
			// 
			this.cmbAccess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAccess.Location = new System.Drawing.Point(16, 32);
			this.cmbAccess.Name = "cmbAccess";
			this.cmbAccess.Size = new System.Drawing.Size(192, 21);
			this.cmbAccess.TabIndex = 19;
			this.cmbAccess.SelectedIndexChanged += new System.EventHandler(this.cmbAccess_SelectedIndexChanged);
			// 
			// cboKind
			// 
			this.cboKind.Location = new System.Drawing.Point(192, 23);
			this.cboKind.Name = "cboKind";
			this.cboKind.Size = new System.Drawing.Size(120, 21);
			this.cboKind.TabIndex = 18;
			this.cboKind.SelectedIndexChanged += new System.EventHandler(this.cboKind_SelectedIndexChanged);
			// 
			// lblSptNumber
			// 
			this.lblSptNumber.BackColor = System.Drawing.SystemColors.Info;
			this.lblSptNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSptNumber.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSptNumber.Location = new System.Drawing.Point(32, 24);
			this.lblSptNumber.Name = "lblSptNumber";
			this.lblSptNumber.Size = new System.Drawing.Size(40, 18);
			this.lblSptNumber.TabIndex = 17;
			this.lblSptNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// imlParentToolbar
			// 
			this.imlParentToolbar.ImageSize = new System.Drawing.Size(16, 16);
			this.imlParentToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlParentToolbar.ImageStream")));
			this.imlParentToolbar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
			// 
			// SetpointsControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "SetpointsControl";
			this.Size = new System.Drawing.Size(568, 528);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabControl2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.tabPage6.ResumeLayout(false);
			this.tabPage7.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Compound Widget Support
		/// <summary>
		/// Fills a ListBox or ComboBox with the human-readable choices of a command's parameter
		/// list, so a later FindStringExact on the command's text can select the current value; any
		/// other ListControl type throws ApplicationException.
		/// </summary>
		private void LoadListControl(ListControl listControl, SerialCommandList command)
		{
			// Tested with as rather than a cast, so the ComboBox branch is reached when this is
			// null.
			ListBox lb = listControl as ListBox;
			if (lb != null)
			{
				// BeginUpdate and EndUpdate stop the list repainting once per added item.
				lb.BeginUpdate();
				// Cleared first so repeated loads, one per setpoint selection, do not pile up
				// duplicate entries.
				lb.Items.Clear();
				lb.Items.AddRange(command.ParameterList.HumanReadableArray);
				lb.EndUpdate();
				// Returns so the combo box test and the throw below are skipped.
				return;
			}
			
			ComboBox cb = listControl as ComboBox;
			if (cb != null)
			{
				cb.BeginUpdate();
				cb.Items.Clear();
				cb.Items.AddRange(command.ParameterList.HumanReadableArray);
				cb.EndUpdate();
				return;
			}
			
			// Reached only for a ListControl that is neither a ListBox nor a ComboBox.
			throw new ApplicationException("Control type must be a listbox or combobox");
		}
		#endregion

		/// <summary>
		/// Loads the data into the controls.
		/// </summary>
		private void LoadData()
		{
			// With no current setpoint or no indicator the controls keep what they show, and
			// SetControlStates is not called from here.
			if (m_currentSetpoint == null)
				return;

			if (m_indicator == null)
				return;
			
			// Must be set before the first control is touched; every change handler checks it and
			// returns, so no displayed value is written back during the load.
			m_isLoading = true;

            // The badge shows the setpoint's command suffix, the same key GetCurrentNode and the
            // chart nodes use.
            lblSptNumber.Text = m_currentSetpoint.CommandSuffix;
            // The kind list is rebuilt from the setpoint's own SP.KIND choices before the current
            // kind is looked up in it.
            LoadListControl(cboKind, (SerialCommandList)m_currentSetpoint["SP.KIND"]);
            // FindStringExact returns -1 when the text is not in the list, which leaves the combo
            // with no selection.
            cboKind.SelectedIndex = cboKind.FindStringExact(m_currentSetpoint["SP.KIND"].ToString());

            // Numeric parameters are shown in the current culture's format, the same format the
            // Leave handlers restore.
            txtValueWt.Text = m_currentSetpoint["SP.VALUE"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            LoadListControl(setpointSource, (SerialCommandList)m_currentSetpoint["SP.SOURCE"]);
            setpointSource.SelectedIndex = setpointSource.FindStringExact(m_currentSetpoint["SP.SOURCE"].ToString());

			// The four number lists are rebuilt under BeginUpdate so the 100 adds each cause no
			// repaint.
			cmbStart.BeginUpdate();
			cmbEnd.BeginUpdate();
			cmbRelNbr.BeginUpdate();
			branch.BeginUpdate();
			
			// finally makes sure EndUpdate runs on all four lists even if an add throws.
			try
			{
				// Cleared each load so the lists hold exactly 100 items however often a setpoint
				// is shown.
				cmbStart.Items.Clear();
				cmbEnd.Items.Clear();
				cmbRelNbr.Items.Clear();
				branch.Items.Clear();

				// load the start and end combo box lists
				for (int i = 0; i < 100; i ++)
				{
					// Items are the texts 1 to 100: i = 0 adds 1 and i = 99 adds 100, so item
					// index is the number minus one.
					cmbStart.Items.Add((i+1).ToString(System.Globalization.CultureInfo.CurrentCulture));
					cmbEnd.Items.Add((i+1).ToString(System.Globalization.CultureInfo.CurrentCulture));
					cmbRelNbr.Items.Add((i+1).ToString(System.Globalization.CultureInfo.CurrentCulture));
					branch.Items.Add((i+1).ToString(System.Globalization.CultureInfo.CurrentCulture));
				}
			}
			finally
			{
				cmbStart.EndUpdate();
				cmbEnd.EndUpdate();
				cmbRelNbr.EndUpdate();
				branch.EndUpdate();
			}

            // Selection is by exact text, so a stored start of 7 selects the item 7 at index 6; a
            // value outside 1 to 100 leaves no selection.
            cmbStart.SelectedIndex = cmbStart.FindStringExact(m_currentSetpoint["SP.START"].ToString(System.Globalization.CultureInfo.CurrentCulture));
            cmbEnd.SelectedIndex = cmbEnd.FindStringExact(m_currentSetpoint["SP.END"].ToString(System.Globalization.CultureInfo.CurrentCulture));
            cmbRelNbr.SelectedIndex = cmbRelNbr.FindStringExact(m_currentSetpoint["SP.RELNUM"].ToString(System.Globalization.CultureInfo.CurrentCulture));
            branch.SelectedIndex = branch.FindStringExact(m_currentSetpoint["SP.BRANCH"].ToString(System.Globalization.CultureInfo.CurrentCulture));


			// Convert and set the time value
			try
			{
				// SP.TIME holds a time of day as HHmm text, for example 0730 for half past seven.
				string storedTime = m_currentSetpoint["SP.TIME"].ToString();
				// An empty value takes the else branch and shows midnight today.
				if (storedTime != null && storedTime != String.Empty)
				{
					// Create a culture and change the ShortTimePattern for parsing
					System.Globalization.DateTimeFormatInfo culture = new System.Globalization.DateTimeFormatInfo();
					// The explicit HHmm format passed to ParseExact is what decides how the text
					// is read.
					if (!culture.IsReadOnly)
					{
						culture.ShortTimePattern = "HHmm";
					}
					// With no date in the format, ParseExact gives today's date, so 0730 becomes
					// today at 07:30 in the picker.
					todTime.Value = System.DateTime.ParseExact(storedTime, "HHmm", culture);
				}
				else
				{
					// Today at 00:00, which todTime_ValueChanged would format as 0000.
					todTime.Value = System.DateTime.Today; // Zero out
				}
			}
			catch(System.Exception)
			{
				// Unable to convert the time from HHmm
			}
			
			// Convert and set the duration value
			try
			{
				// SP.DURATION holds HHmmss text, for example 000130 for one minute thirty seconds.
				string storedDuration = m_currentSetpoint["SP.DURATION"].ToString();
				if (storedDuration != null && storedDuration != String.Empty)
				{
					// Create a culture and change the ShortTimePattern for parsing
					System.Globalization.DateTimeFormatInfo culture = new System.Globalization.DateTimeFormatInfo();
					if (!culture.IsReadOnly)
					{
						culture.ShortTimePattern = "HHmmss";
					}
					// 000130 parses to today at 0:01:30, which the H:mm:ss picker shows as
					// 0:01:30.
					todDuration.Value = System.DateTime.ParseExact(storedDuration, "HHmmss", culture);
				}
				else
				{
					// Create a culture and change the ShortTimePattern for parsing
					System.Globalization.DateTimeFormatInfo culture = new System.Globalization.DateTimeFormatInfo();
					if (!culture.IsReadOnly)
					{
						culture.ShortTimePattern = "HHmmss";
					}
					// An empty duration is shown as one minute, from the text 000100.
					todDuration.Value = System.DateTime.ParseExact("000100", "HHmmss", culture);
				}
			}
			catch(System.Exception)
			{
				// Unable to convert the duration from HHmmss
			}
			
			// Coast time, over and under values come from SP.COAST, SP.VOVER and SP.VUNDER,
			// formatted in the current culture.
			coastTime.Text = m_currentSetpoint["SP.COAST"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			overValue.Text = m_currentSetpoint["SP.VOVER"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			underValue.Text =  m_currentSetpoint["SP.VUNDER"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            // Trip choices are loaded before the trip is selected because SetControlStates later
            // reads SP.TRIP to enable the band or hysteresis controls.
            LoadListControl(cmbTrip, (SerialCommandList)m_currentSetpoint["SP.TRIP"]);
            cmbTrip.SelectedIndex = cmbTrip.FindStringExact(m_currentSetpoint["SP.TRIP"].ToString());
			
			// Band, hysteresis, tolerance and sample fields are plain text boxes; their Leave
			// handlers restore the stored text in the same format.
			txtBandVal.Text = m_currentSetpoint["SP.BANDVAL"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			hysteresis.Text = m_currentSetpoint["SP.HYSTER"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			toleranceBand.Text = m_currentSetpoint["SP.TOLBAND"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			toleranceCount.Text = m_currentSetpoint["SP.TOLCNT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			numberOfSamples.Text = m_currentSetpoint["SP.NSAMPLE"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            // Preact type is a ListBox, which LoadListControl handles through its ListBox branch.
            LoadListControl(preactType, (SerialCommandList)m_currentSetpoint["SP.PREACT"]);
            preactType.SelectedIndex = preactType.FindStringExact(m_currentSetpoint["SP.PREACT"].ToString());
			
			// Preact value, adjust, count and stability are shown as current-culture text.
			preactValue.Text = m_currentSetpoint["SP.PREVAL"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			preactAdjust.Text = m_currentSetpoint["SP.PREADJ"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			preactCount.Text = m_currentSetpoint["SP.PCOUNT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			preactStability.Text = m_currentSetpoint["SP.PRESTAB"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			
			// Each box is checked only when the parameter's MachineValue is ON, ignoring case; any
			// other value, OFF included, leaves it unchecked.
			chkBatch.Checked = (String.Compare("ON", ((SerialCommandList)m_currentSetpoint["SP.BATCH"]).MachineValue, true) == 0);
			clearAccumulator.Checked = (String.Compare("ON", ((SerialCommandList)m_currentSetpoint["SP.CLRACCM"]).MachineValue, true) == 0);
			clearTare.Checked = (String.Compare("ON", ((SerialCommandList)m_currentSetpoint["SP.CLRTARE"]).MachineValue, true) == 0);
			pushTare.Checked = (String.Compare("ON", ((SerialCommandList)m_currentSetpoint["SP.PSHTARE"]).MachineValue, true) == 0);
			chkAlarm.Checked = (String.Compare("ON", ((SerialCommandList)m_currentSetpoint["SP.ALARM"]).MachineValue, true) == 0);
			
            // Push accumulator and push print use their own parameters' choice lists.
            LoadListControl(cmbPushAccum, (SerialCommandList)m_currentSetpoint["SP.PSHACCM"]);
            cmbPushAccum.SelectedIndex = cmbPushAccum.FindStringExact(m_currentSetpoint["SP.PSHACCM"].ToString());

            LoadListControl(cmbPushPrint, (SerialCommandList)m_currentSetpoint["SP.PSHPRINT"]);
            cmbPushPrint.SelectedIndex = cmbPushPrint.FindStringExact(m_currentSetpoint["SP.PSHPRINT"].ToString());

			// The output card list is rebuilt as the NONE entry plus one entry for each card with
			// at least one point configured as OUTPUT.
			digitalOutputCard.Items.Clear();
			// Entries use the human-readable forms from SP.DSLOT's list, so the text the user
			// picks can be stored back into SP.DSLOT directly.
			String noneText = ((SerialCommandList)m_currentSetpoint["SP.DSLOT"]).ParameterList.GetHumanReadable(STR_NONE);
			digitalOutputCard.Items.Add(noneText);

			// Slot 0 is scanned as 8 points.
			int count = 8;
			for (int i = 0; i < count; i ++)
			{
				// i = 0 gives DIO.1#0 and i = 7 gives DIO.8#0.
				String paramName = String.Format("DIO.{0}#0", i + 1);
				String machVal = ((SerialCommandList)m_indicator.DigitalIO[paramName]).MachineValue;
				if (String.Compare(STR_DIO_OUTPUT, machVal, true) == 0)
				{
					digitalOutputCard.Items.Add(((SerialCommandList)m_currentSetpoint["SP.DSLOT"]).ParameterList.GetHumanReadable(STR_SLOT0));
					// break adds the slot 0 entry at most once, however many of its points are
					// outputs.
					break;
				}
			}

			// Slot 2 is scanned as 24 points, DIO.1#2 to DIO.24#2.
			count = 24;
			for (int i = 0; i < count; i ++)
			{
				String paramName = String.Format("DIO.{0}#2", i + 1);
				String machVal = ((SerialCommandList)m_indicator.DigitalIO[paramName]).MachineValue;
				if (String.Compare(STR_DIO_OUTPUT, machVal, true) == 0)
				{
					// If, say, only DIO.3#2 is an output, the list ends up as the NONE entry
					// followed by the slot 2 entry.
					digitalOutputCard.Items.Add(((SerialCommandList)m_currentSetpoint["SP.DSLOT"]).ParameterList.GetHumanReadable(STR_SLOT2));
					break;
				}
			}

			// The setpoint's stored slot picks both the selection here and which card's bits fill
			// the point lists below.
			String machineValue = ((SerialCommandList)m_currentSetpoint["SP.DSLOT"]).MachineValue;
			if (String.Compare(STR_SLOT0, machineValue, true) == 0)
			{
				String dval = ((SerialCommandList)m_currentSetpoint["SP.DSLOT"]).ParameterList.GetHumanReadable(STR_SLOT0);
				// FindString matches by prefix, not exactly, and returns -1 when the card is not
				// listed, for example when no point on it is an output.
				digitalOutputCard.SelectedIndex = digitalOutputCard.FindString(dval);

				// If the setpoint digital output card isn't set, set it
				if (digitalOutputCard.SelectedIndex == -1 && digitalOutputCard.Items.Count > 0)
					digitalOutputCard.SelectedIndex = 0;
			}
			else if (String.Compare(STR_SLOT2, machineValue, true) == 0)
			{
				String dval = ((SerialCommandList)m_currentSetpoint["SP.DSLOT"]).ParameterList.GetHumanReadable(STR_SLOT2);
				digitalOutputCard.SelectedIndex = digitalOutputCard.FindString(dval);

				// If the setpoint digital output card isn't set, set it
				if (digitalOutputCard.SelectedIndex == -1 && digitalOutputCard.Items.Count > 0)
					digitalOutputCard.SelectedIndex = 0;
			}
			else if (digitalOutputCard.Items.Count > 0)
			{
				// Any other machine value, NONE included, selects the NONE entry; the list always
				// holds that entry, so the count test passes.
				digitalOutputCard.SelectedIndex = 0;
			}

			// The four bit lists are rebuilt from scratch each load; for a NONE slot they stay
			// empty.
			digitalOutputPoint.Items.Clear();
			checkweighAccept.Items.Clear();
			checkweighOver.Items.Clear();
			checkweighUnder.Items.Clear();

			// Only the slot the setpoint uses is scanned, so the bit lists offer that card's
			// output points only.
			if (String.Compare(STR_SLOT0, machineValue, true) == 0)
			{
				count = 8;
				for (int i = 0; i < count; i ++)
				{
					String paramName = String.Format("DIO.{0}#0", i + 1);
					String machVal = ((SerialCommandList)m_indicator.DigitalIO[paramName]).MachineValue;
					if (String.Compare(STR_DIO_OUTPUT, machVal, true) == 0)
					{
						// Entries are BIT plus the 1-based point number; with DIO.2#0 and DIO.5#0
						// as outputs the lists read BIT2 and BIT5.
						digitalOutputPoint.Items.Add("BIT" + (i + 1).ToString(System.Globalization.CultureInfo.CurrentCulture));
						checkweighAccept.Items.Add("BIT" + (i + 1).ToString(System.Globalization.CultureInfo.CurrentCulture));
						checkweighOver.Items.Add("BIT" + (i + 1).ToString(System.Globalization.CultureInfo.CurrentCulture));
						checkweighUnder.Items.Add("BIT" + (i + 1).ToString(System.Globalization.CultureInfo.CurrentCulture));
					}
				}
			}
			else if (String.Compare(STR_SLOT2, machineValue, true) == 0)
			{
				// Slot 2 bit entries run from BIT1 up to BIT24.
				count = 24;
				for (int i = 0; i < count; i ++)
				{
					String paramName = String.Format("DIO.{0}#2", i + 1);
					String machVal = ((SerialCommandList)m_indicator.DigitalIO[paramName]).MachineValue;
					if (String.Compare(STR_DIO_OUTPUT, machVal, true) == 0)
					{
						digitalOutputPoint.Items.Add("BIT" + (i + 1).ToString(System.Globalization.CultureInfo.CurrentCulture));
						checkweighAccept.Items.Add("BIT" + (i + 1).ToString(System.Globalization.CultureInfo.CurrentCulture));
						checkweighOver.Items.Add("BIT" + (i + 1).ToString(System.Globalization.CultureInfo.CurrentCulture));
						checkweighUnder.Items.Add("BIT" + (i + 1).ToString(System.Globalization.CultureInfo.CurrentCulture));
					}
				}
			}
			
			// Each list selects the stored bit text exactly, so a stored BIT5 is found only when
			// point 5 is still an output; otherwise nothing is selected.
			digitalOutputPoint.SelectedIndex = digitalOutputPoint.FindStringExact(m_currentSetpoint["SP.DIGOUT"].ToString());
			checkweighAccept.SelectedIndex = checkweighAccept.FindStringExact(m_currentSetpoint["SP.DACCEPT"].ToString());
			checkweighOver.SelectedIndex = checkweighOver.FindStringExact(m_currentSetpoint["SP.DOVER"].ToString());
			checkweighUnder.SelectedIndex = checkweighUnder.FindStringExact(m_currentSetpoint["SP.DUNDER"].ToString());
			
			// The input card list follows the same pattern as the output card list, but tests
			// points for INPUT and uses SP.DISLOT's choices.
			digitalInputCard.Items.Clear();
			noneText = ((SerialCommandList)m_currentSetpoint["SP.DISLOT"]).ParameterList.GetHumanReadable(STR_NONE);
			digitalInputCard.Items.Add(noneText);

			count = 8;
			for (int i = 0; i < count; i ++)
			{
				String paramName = String.Format("DIO.{0}#0", i + 1);
				String machVal = ((SerialCommandList)m_indicator.DigitalIO[paramName]).MachineValue;
				if (String.Compare(STR_DIO_INPUT, machVal, true) == 0)
				{
					// Added once, on the first input point found on slot 0.
					digitalInputCard.Items.Add(((SerialCommandList)m_currentSetpoint["SP.DISLOT"]).ParameterList.GetHumanReadable(STR_SLOT0));
					break;
				}
			}

			count = 24;
			for (int i = 0; i < count; i ++)
			{
				String paramName = String.Format("DIO.{0}#2", i + 1);
				String machVal = ((SerialCommandList)m_indicator.DigitalIO[paramName]).MachineValue;
				if (String.Compare(STR_DIO_INPUT, machVal, true) == 0)
				{
					// Added once, on the first input point found on slot 2.
					digitalInputCard.Items.Add(((SerialCommandList)m_currentSetpoint["SP.DISLOT"]).ParameterList.GetHumanReadable(STR_SLOT2));
					break;
				}
			}
			
			// machineValue is reused for the input slot; the point lists above were already built
			// from the output slot.
			machineValue = ((SerialCommandList)m_currentSetpoint["SP.DISLOT"]).MachineValue;
			if (String.Compare(STR_SLOT0, machineValue, true) == 0)
			{
				String paramName = String.Format("DIO.{0}#0", 1);
				// The text to select is looked up in the choice list of DIO.1#0, the first slot 0
				// point, and matched by prefix.
				String dval = ((SerialCommandList)m_indicator.DigitalIO[paramName]).ParameterList.GetHumanReadable(STR_SLOT0);
				digitalInputCard.SelectedIndex = digitalInputCard.FindString(dval);

				// If the setpoint digital input card isn't set, set it
				if (digitalInputCard.SelectedIndex == -1 && digitalInputCard.Items.Count > 0)
					digitalInputCard.SelectedIndex = 0;
			}
			else if (String.Compare(STR_SLOT2, machineValue, true) == 0)
			{
				String paramName = String.Format("DIO.{0}#2", 1);
				// Same lookup for slot 2, using the choice list of DIO.1#2.
				String dval = ((SerialCommandList)m_indicator.DigitalIO[paramName]).ParameterList.GetHumanReadable(STR_SLOT2);
				digitalInputCard.SelectedIndex = digitalInputCard.FindString(dval);

				// If the setpoint digital input card isn't set, set it
				if (digitalInputCard.SelectedIndex == -1 && digitalInputCard.Items.Count > 0)
					digitalInputCard.SelectedIndex = 0;
			}
			else if (digitalInputCard.Items.Count > 0)
			{
				// A NONE or unrecognised input slot selects the NONE entry at index 0.
				digitalInputCard.SelectedIndex = 0;
			}

			// The mask box is read-only; it changes only through digitalInputMaskButton_Click.
			digitalInputMask.Text = m_currentSetpoint["SP.MASK"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            // Output sense, access, name and enable each use their own parameter's list and select
            // the stored text exactly.
            LoadListControl(digitalOutputSense, (SerialCommandList)m_currentSetpoint["SP.SENSE"]);
            digitalOutputSense.SelectedIndex = digitalOutputSense.FindStringExact(m_currentSetpoint["SP.SENSE"].ToString());
            LoadListControl(cmbAccess, (SerialCommandList)m_currentSetpoint["SP.ACCESS"]);
            cmbAccess.SelectedIndex = cmbAccess.FindStringExact(m_currentSetpoint["SP.ACCESS"].ToString());
            LoadListControl(cmbName, (SerialCommandList)m_currentSetpoint["SP.NAME"]);
            cmbName.SelectedIndex = cmbName.FindStringExact(m_currentSetpoint["SP.NAME"].ToString());

            LoadListControl(enableList, (SerialCommandList)m_currentSetpoint["SP.ENABLE"]);
            enableList.SelectedIndex = enableList.FindStringExact(m_currentSetpoint["SP.ENABLE"].ToString());

			// Cleared only after every control is filled, so from here on user edits are written
			// into the setpoint again.
			m_isLoading = false;
			
			// Enabling depends on values just shown, such as SP.KIND, SP.TRIP, SP.PREACT, SP.BATCH
			// and SP.DSLOT, so it runs after the load.
			SetControlStates();
		}
		
		/// <summary>
		/// Sets each Details control's Enabled from the current setpoint's kind and, for some
		/// kinds, its trip, preact, batch and slot values; it changes only Enabled, never the
		/// values shown.
		/// </summary>
		private void SetControlStates()
		{
			// With no setpoint every editable control is switched off, then the method returns
			// before the kind is read.
			if (m_currentSetpoint == null)
			{
				txtValueWt.Enabled = false;
				setpointSource.Enabled = false;
				cmbStart.Enabled = false;
				cmbEnd.Enabled = false;
				todTime.Enabled = false;
				todDuration.Enabled = false;
				cmbRelNbr.Enabled = false;
				coastTime.Enabled = false;
				overValue.Enabled = false;
				underValue.Enabled = false;
				cmbTrip.Enabled = false;
				txtBandVal.Enabled = false; 
				hysteresis.Enabled = false;
				toleranceBand.Enabled = false;
				toleranceCount.Enabled = false;
				numberOfSamples.Enabled = false;
				preactType.Enabled = false;
				preactValue.Enabled = false;
				preactAdjust.Enabled = false;
				preactStability.Enabled = false;
				preactStability.Enabled = false;
				chkBatch.Enabled = false;
				clearAccumulator.Enabled = false;
				clearTare.Enabled = false;
				pushTare.Enabled = false;
				cmbPushAccum.Enabled = false;
				cmbPushPrint.Enabled = false;
				chkAlarm.Enabled = false;
				digitalOutputCard.Enabled = false;
				digitalOutputPoint.Enabled = false;
				digitalInputCard.Enabled = false;
				digitalInputMaskButton.Enabled = false;
				digitalOutputSense.Enabled = false;
				checkweighAccept.Enabled = false;
				checkweighOver.Enabled = false;
				checkweighUnder.Enabled = false;
				cmbAccess.Enabled = false;
				branch.Enabled = false;
				cmbName.Enabled = false;
				btnNotes.Enabled = false;
				return;
			}
			
			// switch compares the kind's MachineValue case-sensitively, unlike the String.Compare
			// tests elsewhere; a kind matching no case leaves every control's Enabled as it was.
			// Only the ALWAYS and NEVER cases set preactCount.
			switch (((SerialCommandList)m_currentSetpoint["SP.KIND"]).MachineValue)
			{
				// An OFF setpoint gets the same all-disabled state as no setpoint.
				case "OFF":
					txtValueWt.Enabled = false;
					setpointSource.Enabled = false;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = false;
					clearAccumulator.Enabled = false;
					clearTare.Enabled = false;
					pushTare.Enabled = false;
					cmbPushAccum.Enabled = false;
					cmbPushPrint.Enabled = false;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = false;
					digitalOutputPoint.Enabled = false;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = false;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = false;
					branch.Enabled = false;
					cmbName.Enabled = false;
					btnNotes.Enabled = false;
					break;
					
				// Weight-comparison kinds: value and source are always on, and the trip choice
				// decides the rest.
				case "GROSS":
				case "NET":
				case "-GROSS":
				case "-NET":
					txtValueWt.Enabled = true;
					setpointSource.Enabled = true;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = true;
					// A HIGHER or LOWER trip uses hysteresis and preact, not a band; any other
					// trip, for example a band trip, enables only the band value.
					if (String.Compare(((SerialCommandList)m_currentSetpoint["SP.TRIP"]).MachineValue, "HIGHER", true) == 0 ||
						String.Compare(((SerialCommandList)m_currentSetpoint["SP.TRIP"]).MachineValue, "LOWER", true) == 0)
					{
						txtBandVal.Enabled = false; 
						hysteresis.Enabled = true;
						preactType.Enabled = true;
						string preact = ((SerialCommandList)m_currentSetpoint["SP.PREACT"]).MachineValue;
						// Preact ON needs just the preact value; LEARN and FLOW also need adjust
						// and stability; any other preact, such as OFF, disables all three.
						if (String.Compare(preact, "ON", true) == 0 || 
							String.Compare(preact, "LEARN", true) == 0 || 
							String.Compare(preact, "FLOW", true) == 0)
						{
							preactValue.Enabled = true;
							if (String.Compare(preact, "LEARN", true) == 0 || 
								String.Compare(preact, "FLOW", true) == 0)
							{
								preactAdjust.Enabled = true;
								preactStability.Enabled = true;
								preactStability.Enabled = true;
							}
							else
							{
								preactAdjust.Enabled = false;
								preactStability.Enabled = false;
								preactStability.Enabled = false;
							}
						}
						else // OFF
						{
							preactValue.Enabled = false;
							preactAdjust.Enabled = false;
							preactStability.Enabled = false;
							preactStability.Enabled = false;
						}
					}
					else
					{
						txtBandVal.Enabled = true; 
						hysteresis.Enabled = false;
						preactType.Enabled = false;
						preactValue.Enabled = false;
						preactAdjust.Enabled = false;
						preactStability.Enabled = false;
						preactStability.Enabled = false;
					}
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					chkBatch.Enabled = true;
					clearAccumulator.Enabled = true;
					clearTare.Enabled = true;
					pushTare.Enabled = true;
					cmbPushAccum.Enabled = true;
					cmbPushPrint.Enabled = true;
					chkAlarm.Enabled = true;
					digitalOutputCard.Enabled = true;
					// The output point list is off when the slot parameter's text equals NONE,
					// ignoring case, since there is no card to pick bits from.
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = false;
					else
						digitalOutputPoint.Enabled = true;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = true;

					// Branch can only be edited on a setpoint whose SP.BATCH machine value is ON.
					if (String.Compare(((SerialCommandList)m_currentSetpoint["SP.BATCH"]).MachineValue, "ON", true) == 0)
						branch.Enabled = true;
					else
						branch.Enabled = false;
					
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// Accumulator and rate-of-change kinds use the trip only to switch the band value;
				// hysteresis, tolerance and preact stay off.
				case "ACCUM":
				case "ROC":
					txtValueWt.Enabled = true;
					setpointSource.Enabled = true;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = true;
					// HIGHER or LOWER disables the band value; any other trip enables it.
					if (String.Compare("HIGHER", ((SerialCommandList)m_currentSetpoint["SP.TRIP"]).MachineValue, true) == 0 ||
						String.Compare("LOWER", ((SerialCommandList)m_currentSetpoint["SP.TRIP"]).MachineValue, true) == 0)
						txtBandVal.Enabled = false; 
					else
						txtBandVal.Enabled = true; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = true;
					clearAccumulator.Enabled = true;
					clearTare.Enabled = true;
					pushTare.Enabled = true;
					cmbPushAccum.Enabled = true;
					cmbPushPrint.Enabled = true;
					chkAlarm.Enabled = true;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = false;
					else
						digitalOutputPoint.Enabled = true;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = true;

					if (String.Compare(((SerialCommandList)m_currentSetpoint["SP.BATCH"]).MachineValue, "ON", true) == 0)
						branch.Enabled = true;
					else
						branch.Enabled = false;
					
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// Relative kinds enable the relative number box, which chooses the setpoint the
				// chart's red link points to.
				case "+REL":
				case "-REL":
				case "%REL":
				case "RESREL":
					txtValueWt.Enabled = true;
					setpointSource.Enabled = true;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = true;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = true;
					// Compared with the weight kinds, a HIGHER or LOWER trip here also enables
					// tolerance band and count.
					if (String.Compare(((SerialCommandList)m_currentSetpoint["SP.TRIP"]).MachineValue, "HIGHER", true) == 0 ||
						String.Compare(((SerialCommandList)m_currentSetpoint["SP.TRIP"]).MachineValue, "LOWER", true) == 0)
					{
						txtBandVal.Enabled = false; 
						hysteresis.Enabled = true;
						toleranceBand.Enabled = true;
						toleranceCount.Enabled = true;
						preactType.Enabled = true;
						string preact = ((SerialCommandList)m_currentSetpoint["SP.PREACT"]).MachineValue;
						if (String.Compare(preact, "ON", true) == 0 || 
							String.Compare(preact, "LEARN", true) == 0 || 
							String.Compare(preact, "FLOW", true) == 0)
						{
							preactValue.Enabled = true;
							if (String.Compare(preact, "LEARN", true) == 0 || 
								String.Compare(preact, "FLOW", true) == 0)
							{
								preactAdjust.Enabled = true;
								preactStability.Enabled = true;
								preactStability.Enabled = true;
							}
							else
							{
								preactAdjust.Enabled = false;
								preactStability.Enabled = false;
								preactStability.Enabled = false;
							}
						}
						else // OFF
						{
							preactValue.Enabled = false;
							preactAdjust.Enabled = false;
							preactStability.Enabled = false;
							preactStability.Enabled = false;
						}
					}
					else
					{
						txtBandVal.Enabled = true; 
						hysteresis.Enabled = false;
						toleranceBand.Enabled = false;
						toleranceCount.Enabled = false;
						preactType.Enabled = false;
						preactValue.Enabled = false;
						preactAdjust.Enabled = false;
						preactStability.Enabled = false;
						preactStability.Enabled = false;
					}
					numberOfSamples.Enabled = false;
					chkBatch.Enabled = true;
					clearAccumulator.Enabled = true;
					clearTare.Enabled = true;
					pushTare.Enabled = true;
					cmbPushAccum.Enabled = true;
					cmbPushPrint.Enabled = true;
					chkAlarm.Enabled = true;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = false;
					else
						digitalOutputPoint.Enabled = true;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = true;

					if (String.Compare(((SerialCommandList)m_currentSetpoint["SP.BATCH"]).MachineValue, "ON", true) == 0)
						branch.Enabled = true;
					else
						branch.Enabled = false;
					
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// PAUSE leaves only digital output, sense, access and name editable; branch is off
				// whatever the batch flag says.
				case "PAUSE":
					txtValueWt.Enabled = false;
					setpointSource.Enabled = false;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = false;
					clearAccumulator.Enabled = false;
					clearTare.Enabled = false;
					pushTare.Enabled = false;
					cmbPushAccum.Enabled = false;
					cmbPushPrint.Enabled = false;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = false;
					else
						digitalOutputPoint.Enabled = true;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = true;
					branch.Enabled = false;
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// DELAY takes a value and source plus the clear and push options, but not batch,
				// trip or alarm.
				case "DELAY":
					txtValueWt.Enabled = true;
					setpointSource.Enabled = true;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = false;
					clearAccumulator.Enabled = true;
					clearTare.Enabled = true;
					pushTare.Enabled = true;
					cmbPushAccum.Enabled = true;
					cmbPushPrint.Enabled = true;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = false;
					else
						digitalOutputPoint.Enabled = true;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = true;
					branch.Enabled = false;
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// WAITSS has no value of its own; only the source and the clear and push options
				// are editable.
				case "WAITSS":
					txtValueWt.Enabled = false;
					setpointSource.Enabled = true;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = false;
					clearAccumulator.Enabled = true;
					clearTare.Enabled = true;
					pushTare.Enabled = true;
					cmbPushAccum.Enabled = true;
					cmbPushPrint.Enabled = true;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = false;
					else
						digitalOutputPoint.Enabled = true;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = true;
					branch.Enabled = false;
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// COUNTER enables branch without checking the batch flag.
				case "COUNTER":
					txtValueWt.Enabled = true;
					setpointSource.Enabled = false;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = false;
					clearAccumulator.Enabled = false;
					clearTare.Enabled = false;
					pushTare.Enabled = false;
					cmbPushAccum.Enabled = false;
					cmbPushPrint.Enabled = false;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = false;
					else
						digitalOutputPoint.Enabled = true;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = true;
					branch.Enabled = true;
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// AUTOJOG matches DELAY except that source is off.
				case "AUTOJOG":
					txtValueWt.Enabled = true;
					setpointSource.Enabled = false;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = false;
					clearAccumulator.Enabled = true;
					clearTare.Enabled = true;
					pushTare.Enabled = true;
					cmbPushAccum.Enabled = true;
					cmbPushPrint.Enabled = true;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = false;
					else
						digitalOutputPoint.Enabled = true;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = true;
					branch.Enabled = false;
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// These three kinds take only a source besides the common output, access and name
				// settings.
				case "COZ":
				case "INMOTION":
				case "INRANGE":
					txtValueWt.Enabled = false;
					setpointSource.Enabled = true;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = false;
					clearAccumulator.Enabled = false;
					clearTare.Enabled = false;
					pushTare.Enabled = false;
					cmbPushAccum.Enabled = false;
					cmbPushPrint.Enabled = false;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = false;
					else
						digitalOutputPoint.Enabled = true;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = true;
					branch.Enabled = false;
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// BATCHPR leaves only the digital output, sense, access and name controls on.
				case "BATCHPR":
					txtValueWt.Enabled = false;
					setpointSource.Enabled = false;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = false;
					clearAccumulator.Enabled = false;
					clearTare.Enabled = false;
					pushTare.Enabled = false;
					cmbPushAccum.Enabled = false;
					cmbPushPrint.Enabled = false;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = false;
					else
						digitalOutputPoint.Enabled = true;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = true;
					branch.Enabled = false;
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// TIMER and CONCUR use start and end numbers, the setpoints their free running
				// links point to when those links are shown.
				case "TIMER":
				case "CONCUR":
					txtValueWt.Enabled = true;
					setpointSource.Enabled = false;
					cmbStart.Enabled = true;
					cmbEnd.Enabled = true;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = false;
					clearAccumulator.Enabled = false;
					clearTare.Enabled = false;
					pushTare.Enabled = false;
					cmbPushAccum.Enabled = false;
					cmbPushPrint.Enabled = false;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = false;
					else
						digitalOutputPoint.Enabled = true;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = true;
					branch.Enabled = false;
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// DIGIN is one of only two kinds, with DINCNT, that enable the input card list and
				// mask button.
				case "DIGIN":
					txtValueWt.Enabled = false;
					setpointSource.Enabled = false;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = true;
					clearAccumulator.Enabled = true;
					clearTare.Enabled = true;
					pushTare.Enabled = true;
					cmbPushAccum.Enabled = true;
					cmbPushPrint.Enabled = true;
					chkAlarm.Enabled = true;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = false;
					else
						digitalOutputPoint.Enabled = true;
					digitalInputCard.Enabled = true;
					digitalInputMaskButton.Enabled = true;
					digitalOutputSense.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = true;

					// As for the weight kinds, branch follows SP.BATCH.
					if (String.Compare(((SerialCommandList)m_currentSetpoint["SP.BATCH"]).MachineValue, "ON", true) == 0)
						branch.Enabled = true;
					else
						branch.Enabled = false;
					
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// AVG enables the number of samples; a HIGHER or LOWER trip enables the tolerance
				// band and count, otherwise the band value.
				case "AVG":
					txtValueWt.Enabled = true;
					setpointSource.Enabled = true;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = true;
					// Check trip value
					if (String.Compare(((SerialCommandList)m_currentSetpoint["SP.TRIP"]).MachineValue, "HIGHER", true) == 0 ||
						String.Compare(((SerialCommandList)m_currentSetpoint["SP.TRIP"]).MachineValue, "LOWER", true) == 0)
					{
						txtBandVal.Enabled = false; 
						toleranceBand.Enabled = true;
						toleranceCount.Enabled = true;
					}
					else
					{
						txtBandVal.Enabled = true; 
						toleranceBand.Enabled = false;
						toleranceCount.Enabled = false;
					}
					hysteresis.Enabled = false;
					numberOfSamples.Enabled = true;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = false;
					clearAccumulator.Enabled = true;
					clearTare.Enabled = true;
					pushTare.Enabled = true;
					cmbPushAccum.Enabled = true;
					cmbPushPrint.Enabled = true;
					chkAlarm.Enabled = true;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = false;
					else
						digitalOutputPoint.Enabled = true;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = true;
					branch.Enabled = true;
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// TOD is the only kind that enables the time and duration pickers.
				case "TOD":
					txtValueWt.Enabled = false;
					setpointSource.Enabled = true;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = true;
					todDuration.Enabled = true;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = true;
					clearAccumulator.Enabled = true;
					clearTare.Enabled = true;
					pushTare.Enabled = true;
					cmbPushAccum.Enabled = true;
					cmbPushPrint.Enabled = true;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = false;
					else
						digitalOutputPoint.Enabled = true;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = true;
					branch.Enabled = false;
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// DELTA takes value and source with the clear and push options; trip is off.
				case "DELTA":
					txtValueWt.Enabled = true;
					setpointSource.Enabled = true;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = false;
					clearAccumulator.Enabled = true;
					clearTare.Enabled = true;
					pushTare.Enabled = true;
					cmbPushAccum.Enabled = true;
					cmbPushPrint.Enabled = true;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = false;
					else
						digitalOutputPoint.Enabled = true;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = true;
					branch.Enabled = false;
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// CHKWEI uses over and under values; the three checkweigh bit lists are on only
				// when an output card is chosen, and the single output point list is off.
				case "CHKWEI":
					txtValueWt.Enabled = false;
					setpointSource.Enabled = true;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = true;
					underValue.Enabled = true;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = false;
					clearAccumulator.Enabled = false;
					clearTare.Enabled = false;
					pushTare.Enabled = false;
					cmbPushAccum.Enabled = false;
					cmbPushPrint.Enabled = false;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
					{
						checkweighAccept.Enabled = false;
						checkweighOver.Enabled = false;
						checkweighUnder.Enabled = false;
					}
					else
					{
						checkweighAccept.Enabled = true;
						checkweighOver.Enabled = true;
						checkweighUnder.Enabled = true;
					}
					digitalOutputPoint.Enabled = false;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					cmbAccess.Enabled = true;
					branch.Enabled = false;
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// PLSCNT is the only kind that enables coast time; its bit lists follow the output
				// card the same way as CHKWEI.
				case "PLSCNT":
					txtValueWt.Enabled = true;
					setpointSource.Enabled = true;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = true;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = true;
					clearAccumulator.Enabled = false;
					clearTare.Enabled = false;
					pushTare.Enabled = false;
					cmbPushAccum.Enabled = false;
					cmbPushPrint.Enabled = true;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
					{
						checkweighAccept.Enabled = false;
						checkweighOver.Enabled = false;
						checkweighUnder.Enabled = false;
					}
					else
					{
						checkweighAccept.Enabled = true;
						checkweighOver.Enabled = true;
						checkweighUnder.Enabled = true;
					}
					digitalOutputPoint.Enabled = false;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					cmbAccess.Enabled = true;
					branch.Enabled = true;
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// PLSRAT uses the trip only to switch the band value, and of the push options only
				// push print.
				case "PLSRAT":
					txtValueWt.Enabled = true;
					setpointSource.Enabled = true;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = true;
					if (String.Compare("HIGHER", ((SerialCommandList)m_currentSetpoint["SP.TRIP"]).MachineValue, true) == 0 ||
						String.Compare("LOWER", ((SerialCommandList)m_currentSetpoint["SP.TRIP"]).MachineValue, true) == 0)
						txtBandVal.Enabled = false; 
					else
						txtBandVal.Enabled = true; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = false;
					clearAccumulator.Enabled = false;
					clearTare.Enabled = false;
					pushTare.Enabled = false;
					cmbPushAccum.Enabled = false;
					cmbPushPrint.Enabled = true;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
					{
						checkweighAccept.Enabled = false;
						checkweighOver.Enabled = false;
						checkweighUnder.Enabled = false;
					}
					else
					{
						checkweighAccept.Enabled = true;
						checkweighOver.Enabled = true;
						checkweighUnder.Enabled = true;
					}
					digitalOutputPoint.Enabled = false;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = true;
					cmbAccess.Enabled = true;
					branch.Enabled = false;
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
					
				// ALWAYS disables every control, preactCount included.
				case "ALWAYS":
					txtValueWt.Enabled = false;
					setpointSource.Enabled = false;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactCount.Enabled = false;
					chkBatch.Enabled = false;
					clearAccumulator.Enabled = false;
					clearTare.Enabled = false;
					pushTare.Enabled = false;
					cmbPushAccum.Enabled = false;
					cmbPushPrint.Enabled = false;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = false;
					digitalOutputPoint.Enabled = false;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = false;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = false;
					branch.Enabled = false;
					cmbName.Enabled = false;
					btnNotes.Enabled = false;
					break;
					
				// NEVER disables everything except branch.
				case "NEVER":
					txtValueWt.Enabled = false;
					setpointSource.Enabled = false;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactCount.Enabled = false;
					chkBatch.Enabled = false;
					clearAccumulator.Enabled = false;
					clearTare.Enabled = false;
					pushTare.Enabled = false;
					cmbPushAccum.Enabled = false;
					cmbPushPrint.Enabled = false;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = false;
					digitalOutputPoint.Enabled = false;
					digitalInputCard.Enabled = false;
					digitalInputMaskButton.Enabled = false;
					digitalOutputSense.Enabled = false;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					cmbAccess.Enabled = false;
					branch.Enabled = true;
					cmbName.Enabled = false;
					btnNotes.Enabled = false;
					break;
					
				// DINCNT enables the output point list in both branches of the NONE test.
				case "DINCNT":
					txtValueWt.Enabled = true;
					setpointSource.Enabled = false;
					cmbStart.Enabled = false;
					cmbEnd.Enabled = false;
					todTime.Enabled = false;
					todDuration.Enabled = false;
					cmbRelNbr.Enabled = false;
					coastTime.Enabled = false;
					overValue.Enabled = false;
					underValue.Enabled = false;
					cmbTrip.Enabled = false;
					txtBandVal.Enabled = false; 
					hysteresis.Enabled = false;
					toleranceBand.Enabled = false;
					toleranceCount.Enabled = false;
					numberOfSamples.Enabled = false;
					preactType.Enabled = false;
					preactValue.Enabled = false;
					preactAdjust.Enabled = false;
					preactStability.Enabled = false;
					preactStability.Enabled = false;
					chkBatch.Enabled = true;
					clearAccumulator.Enabled = false;
					clearTare.Enabled = false;
					pushTare.Enabled = false;
					cmbPushAccum.Enabled = false;
					cmbPushPrint.Enabled = false;
					chkAlarm.Enabled = false;
					digitalOutputCard.Enabled = true;
					if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
						digitalOutputPoint.Enabled = true;
					else
						digitalOutputPoint.Enabled = true;
					checkweighAccept.Enabled = false;
					checkweighOver.Enabled = false;
					checkweighUnder.Enabled = false;
					digitalInputCard.Enabled = true;
					digitalInputMaskButton.Enabled = true;
					digitalOutputSense.Enabled = true;
					cmbAccess.Enabled = true;
					branch.Enabled = true;
					cmbName.Enabled = true;
					btnNotes.Enabled = false;
					break;
			}
		}
		
		/// <summary>
		/// Rebuilds the chart from the collection: batch setpoints in a linked chain of rows at the
		/// top, other active setpoints in rows below, then the optional free running and relative
		/// links.
		/// </summary>
		private void DrawFlowChart()
		{
			if (m_SptFlow == null)
			{
				// Created here, not in InitializeComponent, so the chart first exists on the timer
				// tick.
				m_SptFlow = new AddFlow();
				// Docked to fill Panel4 on the Overview tab; its width, set by the docking, limits
				// how many nodes fit in a row.
				m_SptFlow.Parent = Panel4;
				m_SptFlow.Dock = DockStyle.Fill;				
				m_SptFlow.AutoScroll = true;
				m_SptFlow.BackColor = SystemColors.Window;
				// Users cannot create, resize, relabel or stretch items in the chart; node moves
				// are handled by the mouse handlers below.
				m_SptFlow.CanLabelEdit = false;
				m_SptFlow.CanSizeNode = false;
				m_SptFlow.CanStretchLink = false;
				m_SptFlow.CanDrawLink = false;
				m_SptFlow.CanDrawNode = false;

				// Click is the selection event; the mouse handlers carry out drag and drop.
				m_SptFlow.Click += new System.EventHandler(this.Flow_AfterNodeSelect);
				m_SptFlow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Flow_MouseDown);
				m_SptFlow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Flow_MouseUp);
				m_SptFlow.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Flow_MouseMove);
				// Default link look: an unfilled 90-degree arrow at the destination, in the
				// highlight color; the links below change style and color per link.
				m_SptFlow.DefLinkProp.ArrowDst.Style = ArrowStyle.Arrow;
				m_SptFlow.DefLinkProp.ArrowDst.Angle = ArrowAngle.An90;
				m_SptFlow.DefLinkProp.ArrowDst.Filled = false;
				m_SptFlow.DefLinkProp.DrawColor = SystemColors.Highlight;
			}
			else
			{
				// clear the control
				m_SptFlow.Nodes.Clear();
			}

			// Node lists for this draw; allNodeList is indexed by setpoint number minus one and
			// holds null for OFF setpoints, so links to them can be skipped.
			ArrayList batchNodeList = new ArrayList(100);
			ArrayList txiNodeList = new ArrayList(100);
			ArrayList relativeList = new ArrayList(100);
			
			SetpointNode[] allNodeList = new SetpointNode[100];

			// Layout cursors: rows are counted from 1, columns from 0, and batchHeight stays 10
			// when there are no batch setpoints.
			int maxBatchYPos = 10;

			int txiRowNbr = 0;
			int txiNodeRows = 1;
			int batchColNbr = 0;
			int row = 1;
			int batchHeight = 10;

			// Load an array of nodes; Throw out any "OFF" setpoints; Identifies Batch Setpoints
			for (int i = 1; i <= 100; i ++)
			{
				// Setpoints are fetched by number 1 to 100; i = 1 fills allNodeList[0].
				Setpoint sp = m_setpoints.GetSetpoint(i);
				// Only a kind whose machine value is exactly OFF is left out; the test is
				// case-sensitive.
				if (((SerialCommandList)sp["SP.KIND"]).MachineValue != "OFF")
				{
					SetpointNode node = new SetpointNode(sp.CommandSuffix, m_setpoints);
					allNodeList[i-1] = node;

					// Each node goes to either the batch list or the other list; a relative
					// setpoint is in one of those and in relativeList as well.
					if (Setpoint.IsBatchSetpoint(sp))
					{
						batchNodeList.Add(node);
					}
					else
					{
						txiNodeList.Add(node);
					}
					
					if (Setpoint.IsRelativeSetpoint(sp))
					{
						relativeList.Add(node);
					}
				}
			}

			// find height and placement
			// Batch loop
			// first add the first column
			foreach (SetpointNode node in batchNodeList)
			{
				// Wrap test: with nodes 80 wide, a chart 500 wide and batchColNbr 3, psn is 490
				// and ren 570, so the node wraps; at column 2, ren is 470 and the node is placed
				// at x = 210.
				float psn = -10f + ((node.Size.Width+20f)*(batchColNbr + 2));
				float ren = (psn + node.Size.Width);
				if (ren > this.m_SptFlow.Size.Width)
				{
					// Next row's Y is 10 + 20·row + height·(row − 1); for row 2 and height 40 that
					// gives 90, and the node sits 10 higher at 80.
					row++;
					maxBatchYPos = 10 + (20*row) + (int)node.Size.Height * (row - 1);
					node.Location = new PointF(10, maxBatchYPos - 10);
					// The node placed just before it in the batch list is moved 10 down.
					SetpointNode pnode = (SetpointNode)(batchNodeList[batchNodeList.IndexOf(node) - 1]);
					pnode.Location = new PointF((pnode.Location.X), (pnode.Location.Y + 10f));
					
					// Set to 1 rather than 0 because the wrapped node already takes column 0 at x
					// = 10.
					batchColNbr = 1;
				}
				else
				{
					// In-row X is 10 + (width + 20)·column, leaving a 20-pixel gap between nodes.
					node.Location = new PointF(10f + (node.Size.Width + 20f) * (batchColNbr), maxBatchYPos);
					batchColNbr++;
				}
				
				this.m_SptFlow.Nodes.Add(node);
				// After the loop this is the bottom of the last batch row plus an 80-pixel gap,
				// where the other nodes begin.
				batchHeight = maxBatchYPos + (int) node.Size.Height + 80;
			}

			// then the "TXI" nodes
			int txiYPos = batchHeight;
			// Non-batch nodes use the same wrap test, with txiRowNbr as the column counter and the
			// rows starting at batchHeight.
			foreach (SetpointNode node in txiNodeList)
			{
				float psn = -10f + ((node.Size.Width+20f)*(txiRowNbr+2));
				float ren = (psn + node.Size.Width);
				if (ren > this.m_SptFlow.Size.Width)
				{
					txiNodeRows ++;
					// With batchHeight 130, height 40 and the second row, the new row's Y is 130 +
					// 40 + 40 = 210.
					txiYPos = batchHeight + (20 * txiNodeRows) + (int) node.Size.Height * (txiNodeRows - 1);
					node.Location = new PointF(10, txiYPos);
					txiRowNbr = 1;
				}
				else
				{
					node.Location = new PointF((10f) + ((node.Size.Width+20f)*txiRowNbr), txiYPos);
					txiRowNbr ++;
				}
				
				this.m_SptFlow.Nodes.Add(node);
			}

			// Draw the links
			if (batchNodeList.Count > 1)
			{
				// Consecutive batch nodes are chained in list order, so n batch setpoints get n −
				// 1 links; with fewer than two there is no chain.
				for (int i=0; i < batchNodeList.Count; i++)
				{
					// Stops before the last node, which has no successor.
					if (i+1 >= batchNodeList.Count)
					{
						break;
					}
					Node src = (Node)batchNodeList[i];
					Node dst = (Node)batchNodeList[i+1];

					Link update = new Link();
					update.Line = new Line(LineStyle.Spline, false, false);
					// Links cannot be selected, so a click always selects a node or nothing.
					update.Selectable = false;
					m_SptFlow.AddLink(update, src, dst);
				}
			}

			// Free running links are drawn only after the toolbar toggle turns them on.
			if (m_showFreeLinks)
			{
				foreach (SetpointNode node in txiNodeList)
				{
					// An overlapped setpoint is linked to the nodes for its start and end numbers;
					// any other non-batch setpoint gets a link to itself.
					if (Setpoint.IsOverlappedSetpoint(m_setpoints.GetSetpoint(node.SetpointCommandSuffix)))
					{
						
						Setpoint sp = m_setpoints.GetSetpoint(node.SetpointCommandSuffix);
						// SP.START is a 1-based setpoint number, so a start of 3 reads
						// allNodeList[2].
						Node start = allNodeList[(int)sp["SP.START"].Value - 1];
						Node end = allNodeList[(int)sp["SP.END"].Value - 1];

						Link lnk1 = new Link();
						lnk1.Line = new Line(LineStyle.Spline, false, false);
						lnk1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
						lnk1.DrawColor = System.Drawing.Color.Green;
						lnk1.Selectable = false;
						Link lnk2 = new Link();
						lnk2.Line = new Line(LineStyle.Spline, false, false);
						lnk2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
						lnk2.DrawColor = System.Drawing.Color.Green;
						lnk2.Selectable = false;

						// If the start or end setpoint is OFF its slot is null, and neither link
						// is added.
						if (start != null && end != null)
						{
							m_SptFlow.AddLink(lnk1, node, start);
							m_SptFlow.AddLink(lnk2, node, end);
						}
					}
					else
					{
						// Free setpoint, draw link to itself
						Link lnk = new Link();
						lnk.Line = new Line(LineStyle.Spline, false, false);
						lnk.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
						lnk.DrawColor = System.Drawing.Color.Green;
						lnk.Selectable = false;
						// A link from a node to itself marks a setpoint that is free running.
						m_SptFlow.AddLink(lnk, node, node);
					}
				}
			}


			// Relative links are drawn only after their toolbar toggle turns them on.
			if (m_showRelativeLinks)
			{
				foreach (SetpointNode node in relativeList)
				{
					Setpoint sp = m_setpoints.GetSetpoint(node.SetpointCommandSuffix);
					// SP.RELNUM is 1-based: a relative number of 5 links to allNodeList[4].
					int rnum = (int)sp["SP.RELNUM"].Value;
					Node end = allNodeList[rnum - 1];

					Link lnk = new Link();
					// Red dash-dot lines without arrowheads tell relative links apart from the
					// batch and free running links.
					lnk.ArrowDst.Style = ArrowStyle.None;
					lnk.Line = new Line(LineStyle.Spline, false, false);
					lnk.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
					lnk.DrawColor = System.Drawing.Color.Red;
					lnk.Selectable = false;
					// A reference to an OFF setpoint draws no link.
					if (end != null)
					{
						m_SptFlow.AddLink(lnk, node, end);
					}
				}
			}
		}
		
		/// <summary>
		/// Get the currently selected setpoint node.
		/// </summary>
		/// <returns>SetpointNode object that is currently selected.</returns>
		private SetpointNode GetCurrentNode()
		{
			// Find the current setpoint node
			SetpointNode currentNode = null;
			// Looks the node up by command suffix, ignoring case; returns null with no current
			// setpoint or when the current setpoint has no node, for example after it was set to
			// OFF.
			if (m_currentSetpoint != null)
			{
				foreach (SetpointNode node in m_SptFlow.Nodes)
				{
					if (String.Compare(node.SetpointCommandSuffix, m_currentSetpoint.CommandSuffix, true) == 0)
					{
						currentNode = node;
						break;
					}
				}
			}
			return currentNode;
		}
		
		/// <summary>
		/// Error handler for when an error occurs during download.
		/// </summary>
		/// <param name="Command">The command that failed.</param>
		/// <returns>Returns a boolean value indicating wheter an action
		/// has been taken to alleviate the error, false otherwise.
		/// </returns>
		private bool DownloadScreenErrHandler(string Command)
		{
			// Passed to SendToIndicator as the download error callback; returning false reports
			// that nothing was done about the failed command.
			return false; // Do not ignore
		}
		
		/// <summary>
		/// Invoked when app settings have been changed.
		/// </summary>
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			// Re-reads both tile settings so the title follows the application settings.
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}
		
		/// <summary>
		/// Runs on every click in the chart; clicks on empty space or on anything other than a
		/// SetpointNode change nothing.
		/// </summary>
		private void Flow_AfterNodeSelect(object sender, System.EventArgs e)
		{
			// Set the new current setpoint
			if (m_SptFlow.SelectedItem != null)
			{
				SetpointNode node = m_SptFlow.SelectedItem as SetpointNode;
				if (node != null)
				{
					// Find the current setpoint node
					m_previousNode = GetCurrentNode();
					if (m_previousNode != null)
					{
						m_previousNode.NodeSelected = false;
					}
					// Set new current node
					node.NodeSelected = true;
					// The node's suffix is the key back into the collection, so the Details tab
					// always edits the collection's setpoint object.
					m_currentSetpoint = m_setpoints.GetSetpoint(node.SetpointCommandSuffix);

					// Load the data
					LoadData();
				}
			}
		}
		
		/// <summary>
		/// Starts tracking a drag when the mouse goes down on a node; with one node or none there
		/// is nothing to drop onto, so no drag starts.
		/// </summary>
		private void Flow_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Get a reference to the node location in the array so we can replace it
			if (m_SptFlow.PointedItem != null)
			{
				if (m_SptFlow.PointedItem is Node)
				{
					if (m_SptFlow.Nodes.Count <= 1)
						return;
					// The cast holds because DrawFlowChart adds only SetpointNode objects.
					SetpointNode node = (SetpointNode)(m_SptFlow.PointedItem);
					// Find the node in the array
					bool bRes = false;
					int i = 0;
					// Linear search for the node's index; the pointed node is in the collection,
					// so it is found before i reaches the count.
					while (i < m_SptFlow.Nodes.Count && !bRes)
					{
						if ((((SetpointNode)(m_SptFlow.Nodes[i]))).Equals(node))
						{
							// Found it
							bRes = true;
						}
						else
						{
							i++;
						}
					}
					
					// Set the node number in the array
					m_ActiveNodeNbr = i;
					
					// Change the Z order
					node.ZOrder = m_SptFlow.Nodes.Count - 1;

					m_SavedLocation = node.Location;
				}
			}
		}
		
		/// <summary>
		/// While a drag is under way, paints the first other node that the dragged node's rectangle
		/// touches gold and returns the previous target to the control color.
		/// </summary>
		private void Flow_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (m_ActiveNodeNbr > -1)
			{
				SetpointNode srcNode = (SetpointNode)(m_SptFlow.Nodes[m_ActiveNodeNbr]);

				bool bRes = false;
				int i = 0;
				int overlapNodeIndex = -1;
				// The first intersecting node in Nodes order wins when several overlap.
				for (; i < m_SptFlow.Nodes.Count && !bRes; i++)
				{
					SetpointNode destNode = (SetpointNode)(m_SptFlow.Nodes[i]);
					if (!destNode.Equals(srcNode))
					{
						bRes = srcNode.Rect.IntersectsWith(destNode.Rect);
						if (bRes == true)
						{
							overlapNodeIndex = i;
							break;
						}
					}
				}

				// Nothing is repainted while the overlap target stays the same, including when
				// there is none before and after.
				if (overlapNodeIndex != -1 || m_OverlapNodeNbr != -1)
				{
					if (overlapNodeIndex != m_OverlapNodeNbr)
					{
						// The old target is reset before the new one is painted, so at most one
						// node is gold.
						if (m_OverlapNodeNbr != -1)
						{
							// Reset previous node
							SetpointNode node = (SetpointNode)(m_SptFlow.Nodes[m_OverlapNodeNbr]);
							node.FillColor = SystemColors.Control;
							node.Refresh();
							m_OverlapNodeNbr = -1;
						}
							
						if (overlapNodeIndex != -1)
						{
							// Highlight current node
							((SetpointNode)(m_SptFlow.Nodes[overlapNodeIndex])).FillColor = System.Drawing.Color.Gold;
							m_OverlapNodeNbr = overlapNodeIndex;
						}
							
					}
				}
			}
		}

		/// <summary>
		/// Completes a drop: if a target is highlighted, the dragged setpoint is moved onto or
		/// swapped with the target's number, the target number becomes current, and the chart is
		/// redrawn.
		/// </summary>
		private void Flow_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool bComplete = false;

			// Get the pointed item under mouse
			if (m_SptFlow.PointedItem != null && m_SptFlow.PointedItem is Node && m_ActiveNodeNbr != -1)
			{
				SetpointNode srcNode = (SetpointNode)(m_SptFlow.Nodes[m_ActiveNodeNbr]);

				bool bRes = false;
				for (int i = 0; i < m_SptFlow.Nodes.Count; i++)
				{
					SetpointNode destNode = (SetpointNode)(m_SptFlow.Nodes[i]);
					if (!destNode.Equals(srcNode))
					{
						bRes = srcNode.Rect.IntersectsWith(destNode.Rect);
						if (bRes == true)
						{
							break;
						}
					}
				}

				// A drop happens only when a target was highlighted during the move; a release
				// with no target just clears the drag state.
				if (m_OverlapNodeNbr != -1)
				{
					
					// Reset Fill to default
					SetpointNode dest = (SetpointNode)(m_SptFlow.Nodes[m_OverlapNodeNbr]);
					dest.FillColor = SystemColors.Control;

					SetpointNode tempSrc = new SetpointNode(dest.SetpointCommandSuffix, m_setpoints);
					tempSrc.TheSetpoint = dest.TheSetpoint;
					// Update setpoint
					int srcSuffix = int.Parse(srcNode.SetpointCommandSuffix.Substring(1), System.Globalization.CultureInfo.InvariantCulture);
					int destSuffix = int.Parse(dest.SetpointCommandSuffix.Substring(1), System.Globalization.CultureInfo.InvariantCulture);
					// Insert moves the dragged setpoint to the target's number; swap exchanges the
					// two.
					if (m_dropMode == SetpointsControl.eDropMode.eInsert)
					{
						m_setpoints.MoveSetpoint(srcSuffix, destSuffix);
						bComplete = true;
					}
					else if (m_dropMode == SetpointsControl.eDropMode.eSwap)
					{
						m_setpoints.SwapSetpoints(srcSuffix, destSuffix);
						bComplete = true;
					}
					
					// Re-Select previous point
					m_previousNode = GetCurrentNode();
					// The current setpoint becomes whatever now holds the target's suffix, so the
					// Details tab shows the setpoint at the drop position.
					m_currentSetpoint = m_setpoints.GetSetpoint(dest.SetpointCommandSuffix);
					LoadData();
				}

				// Both indices are cleared so the next mouse move does no highlighting until a new
				// mouse down.
				m_OverlapNodeNbr = -1;
				m_ActiveNodeNbr = -1;

				// The chart is rebuilt only when a move or swap ran, since setpoint numbers and
				// positions changed.
				if (bComplete)
				{
					DrawFlowChart();
				}
			}
		}


		#region GUI Event Handlers
		/// <summary>
		/// The Notes button is hidden in InitializeComponent and this handler does nothing.
		/// </summary>
		private void btnNotes_Click(object sender, System.EventArgs e)
		{
		}
		
		private void cboKind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Writes the kind text to the trace output on every change, loading included.
			System.Diagnostics.Trace.WriteLine(cboKind.Text);
			if (m_currentSetpoint != null)
			{
				if (!m_isLoading)
				{
					// Change the setpoint kind
					SerialCommandList sc = (SerialCommandList)m_currentSetpoint["SP.KIND"];
					// The human-readable kind chosen is turned back into its machine value before
					// ChangeSetpointKind.
					m_currentSetpoint.ChangeSetpointKind(sc.ParameterList.GetMachineReadable(this.cboKind.Text));

					// Refresh the screen
					LoadData();

					// Redraw the flow
					DrawFlowChart();
				}
			}
		}
		
		/// <summary>
		/// Asks for a kind in SetpointAddForm, then gives it to the first free setpoint, which
		/// becomes current.
		/// </summary>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			using (SetpointAddForm frm = new SetpointAddForm(m_setpoints))
			{
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					// SelectedSetpointType is passed to ChangeSetpointKind as it is, with no
					// human-readable conversion.
					string type = frm.SelectedSetpointType;
					// Get the first setpoint that is free
					Setpoint selectSetpoint = m_setpoints.GetFirstFreeSetpoint();

					// Assign new kind
					if (selectSetpoint != null)
					{
						m_currentSetpoint = selectSetpoint;
						m_currentSetpoint.ChangeSetpointKind(type);
					}

					// Refresh Screen
					LoadData();
			
					// Redraw the flow
					DrawFlowChart();
				}
			}
		}
		
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// Nothing to remove when no setpoint is current.
			if (m_currentSetpoint == null)
				return;

			// Set Setpoint off
			m_currentSetpoint.ChangeSetpointKind("OFF");
			
			// Redisplay the current setpoint
			LoadData();
			
			// Redraw the flow
			DrawFlowChart();
		}
		
		/// <summary>
		/// Like the other list handlers, stores the selected human-readable text in the parameter's
		/// Value and skips the write while loading or with no setpoint.
		/// </summary>
		private void cmbName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			m_currentSetpoint["SP.NAME"].Value = cmbName.Text;
		}

		/// <summary>
		/// Stores the enable choice as its displayed text.
		/// </summary>
		private void enableList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			m_currentSetpoint["SP.ENABLE"].Value = enableList.Text;
		}
		
		private void cmbTrip_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			// Trip decides whether band value, hysteresis, tolerance and preact controls are on,
			// so enabling is recalculated.
			m_currentSetpoint["SP.TRIP"].Value = cmbTrip.Text;
			SetControlStates();
		}

		private void chkBatch_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;

			// Stores the human-readable forms of ON and OFF, the text LoadData reads back through
			// MachineValue.
			if (chkBatch.Checked)
				m_currentSetpoint["SP.BATCH"].Value = ((SerialCommandList)m_currentSetpoint["SP.BATCH"]).ParameterList.GetHumanReadable("ON");
			else
				m_currentSetpoint["SP.BATCH"].Value = ((SerialCommandList)m_currentSetpoint["SP.BATCH"]).ParameterList.GetHumanReadable("OFF");
			
			// Batch decides whether branch is editable and which chart group the node belongs to,
			// so both enabling and chart are refreshed.
			SetControlStates();
			DrawFlowChart();
		}
		
		/// <summary>
		/// Tries to store each edit as it is typed; a rejected value shows the range error, and an
		/// accepted one clears it.
		/// </summary>
		private void txtValueWt_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			
			try
			{
				m_currentSetpoint["SP.VALUE"].Value = txtValueWt.Text;
				ErrorProvider1.SetError(txtValueWt, "");
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtValueWt, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtValueWt, "Value out of range");
			}
		}
		
		/// <summary>
		/// Leaving the box replaces the text with the stored value, so text that was rejected
		/// disappears and the shown value matches the setpoint.
		/// </summary>
		private void txtValueWt_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
				return;
			txtValueWt.Text = m_currentSetpoint["SP.VALUE"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Backspace, char 8, is always allowed; any other key is dropped once the text is as long
		/// as MaxWeightValue's text plus one, for example 7 characters when that text is 6
		/// characters long.
		/// </summary>
		private void txtValueWt_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar != (char)8)
			{
				if (this.txtValueWt.Text.Length >= IndicatorChildBase.MaxWeightValue.ToString().Length + 1)
				{
					e.Handled = true;
				}
			}
		}
		
		/// <summary>
		/// Same store-and-flag pattern as the value box, for the band value.
		/// </summary>
		private void txtBandVal_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			try
			{
				m_currentSetpoint["SP.BANDVAL"].Value = txtBandVal.Text;
				ErrorProvider1.SetError(txtBandVal, "");
			}
			catch 
			{
				ErrorProvider1.SetIconAlignment(txtBandVal, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtBandVal, "BandVal out of range");
			}
		}
		
		/// <summary>
		/// Restores the stored band value when focus leaves, dropping rejected text.
		/// </summary>
		private void txtBandVal_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
				return;
			txtBandVal.Text = m_currentSetpoint["SP.BANDVAL"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Same length limit as the value box, based on MaxWeightValue.
		/// </summary>
		private void txtBandVal_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar != (char)8)
			{
				if (this.txtBandVal.Text.Length >= IndicatorChildBase.MaxWeightValue.ToString().Length + 1)
				{
					e.Handled = true;
				}
			}
		}
		
		private void cmbRelNbr_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			// A new relative number moves the red link, so the chart is redrawn.
			m_currentSetpoint["SP.RELNUM"].Value = cmbRelNbr.Text;
			DrawFlowChart();
		}
		
		private void cmbStart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			// Start and end store the selected item text, 1 to 100, then redraw because the free
			// running links point at these numbers.
			m_currentSetpoint["SP.START"].Value = cmbStart.SelectedItem.ToString();
			DrawFlowChart();
		}
		
		private void cmbEnd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			m_currentSetpoint["SP.END"].Value = cmbEnd.SelectedItem.ToString();
			DrawFlowChart();
		}

		private void cmbPushAccum_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			// Push accumulator and push print store their displayed choice text.
			m_currentSetpoint["SP.PSHACCM"].Value = cmbPushAccum.Text;
		}

		private void cmbPushPrint_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			m_currentSetpoint["SP.PSHPRINT"].Value = cmbPushPrint.Text;
		}

		private void pushTare_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			// Stores the human-readable ON or OFF, like the other check boxes.
			if (pushTare.Checked)
				m_currentSetpoint["SP.PSHTARE"].Value = ((SerialCommandList)m_currentSetpoint["SP.PSHTARE"]).ParameterList.GetHumanReadable("ON");
			else
				m_currentSetpoint["SP.PSHTARE"].Value = ((SerialCommandList)m_currentSetpoint["SP.PSHTARE"]).ParameterList.GetHumanReadable("OFF");
		}
		
		private void cmbAccess_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			// Stores the access choice text.
			m_currentSetpoint["SP.ACCESS"].Value = cmbAccess.Text;
		}

		private void chkAlarm_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			// Stores the human-readable ON or OFF for the alarm.
			if (chkAlarm.Checked)
				m_currentSetpoint["SP.ALARM"].Value = ((SerialCommandList)m_currentSetpoint["SP.ALARM"]).ParameterList.GetHumanReadable("ON");
			else
				m_currentSetpoint["SP.ALARM"].Value = ((SerialCommandList)m_currentSetpoint["SP.ALARM"]).ParameterList.GetHumanReadable("OFF");
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Switching the timer off first makes this a single draw after construction.
			timer1.Enabled = false;
			DrawFlowChart();
		}

		/// <summary>
		/// All clicks on the parent toolbar arrive here; a button this control did not add matches
		/// none of the tests and is ignored.
		/// </summary>
		private void ToolBarButton_Clicked(object sender, ToolBarButtonClickedEventArgs e)
		{
			if (e.button == m_viewFreeRunningLinksButton)
			{
				// Each toggle flips its flag and redraws with or without those links.
				m_showFreeLinks = !m_showFreeLinks;
				DrawFlowChart();
			}

			if (e.button == m_viewRelativeLinksButton)
			{
				m_showRelativeLinks = !m_showRelativeLinks;
				DrawFlowChart();
			}

			// Insert and swap behave as a radio pair: the clicked one is forced pushed, the other
			// released, and the status bar shows the mode.
			if (e.button == m_insertModeButton)
			{
				m_dropMode = SetpointsControl.eDropMode.eInsert;
				e.button.Pushed = true;
				m_swapModeButton.Pushed = false;
				// The cast to IChildStatus is wrapped in try, so a toolbar without status support
				// just shows no mode text.
				try {((IChildStatus)m_parentToolbar).UpdateStatusText("Insert");}catch{}
			}
			if (e.button == m_swapModeButton)
			{
				m_dropMode = SetpointsControl.eDropMode.eSwap;
				e.button.Pushed = true;
				m_insertModeButton.Pushed = false;
				try	{((IChildStatus)m_parentToolbar).UpdateStatusText("Swap");}catch{}
			}
		}

		private void setpointSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			// Stores the source choice text.
			m_currentSetpoint["SP.SOURCE"].Value = setpointSource.Text;
		}

		/// <summary>
		/// Same store-and-flag pattern; the Leave handler below puts the stored hysteresis back.
		/// </summary>
		private void hysteresis_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			try
			{
				m_currentSetpoint["SP.HYSTER"].Value = this.hysteresis.Text;
				ErrorProvider1.SetError(hysteresis, "");
			}
			catch (System.Exception)
			{
				ErrorProvider1.SetIconAlignment(hysteresis, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(hysteresis, "Invalid Value.");
			}
		}

		private void hysteresis_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
				return;
			hysteresis.Text = m_currentSetpoint["SP.HYSTER"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Stores the picked time as HHmm, for example 7:05 becomes 0705, the format LoadData
		/// parses.
		/// </summary>
		private void todTime_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			try
			{
				m_currentSetpoint["SP.TIME"].Value = todTime.Value.ToString("HHmm", System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(todTime, "");
			}
			catch (System.Exception)
			{
				ErrorProvider1.SetIconAlignment(todTime, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(todTime, "Invalid Value.");
			}
		}

		private void todTime_Leave(object sender, System.EventArgs e)
		{
			// On leaving the picker, it is reset from the stored HHmm value, using the invariant
			// culture. An empty stored value sets midnight today. A malformed stored value throws here.
			if (m_currentSetpoint == null)
				return;
			string storedTime = m_currentSetpoint["SP.TIME"].ToString();
			if (storedTime == null || storedTime == String.Empty)
				todTime.Value = System.DateTime.Today;
			else
				todTime.Value = System.DateTime.ParseExact(storedTime, "HHmm", System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Stores the duration as HHmmss, for example 0:01:30 becomes 000130.
		/// </summary>
		private void todDuration_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			try
			{
				m_currentSetpoint["SP.DURATION"].Value = todDuration.Value.ToString("HHmmss", System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(todDuration, "");
			}
			catch (System.Exception)
			{
				ErrorProvider1.SetIconAlignment(todDuration, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(todDuration, "Invalid Value.");
			}
		}

		/// <summary>
		/// Resets the picker from the stored HHmmss text using the invariant culture; unlike
		/// todTime_Leave there is no empty-value branch.
		/// </summary>
		private void todDuration_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
				return;
			todDuration.Value = System.DateTime.ParseExact(m_currentSetpoint["SP.DURATION"].ToString(), "HHmmss", System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Coast time follows the same store-and-flag pattern, with its Leave handler restoring the
		/// stored text.
		/// </summary>
		private void coastTime_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			try
			{
				m_currentSetpoint["SP.COAST"].Value = this.coastTime.Text;
				ErrorProvider1.SetError(coastTime, "");
			}
			catch (System.Exception)
			{
				ErrorProvider1.SetIconAlignment(coastTime, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(coastTime, "Invalid Value.");
			}
		}

		private void coastTime_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
				return;
			coastTime.Text = m_currentSetpoint["SP.COAST"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Over and under values are stored as typed and flagged when rejected.
		/// </summary>
		private void overValue_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			try
			{
				m_currentSetpoint["SP.VOVER"].Value = this.overValue.Text;
				ErrorProvider1.SetError(overValue, "");
			}
			catch (System.Exception)
			{
				ErrorProvider1.SetIconAlignment(overValue, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(overValue, "Invalid Value.");
			}
		}

		private void overValue_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
				return;
			overValue.Text = m_currentSetpoint["SP.VOVER"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		private void underValue_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			try
			{
				m_currentSetpoint["SP.VUNDER"].Value = this.underValue.Text;
				ErrorProvider1.SetError(underValue, "");
			}
			catch (System.Exception)
			{
				ErrorProvider1.SetIconAlignment(underValue, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(underValue, "Invalid Value.");
			}
		}

		private void underValue_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
				return;
			underValue.Text = m_currentSetpoint["SP.VUNDER"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Tolerance band, count and sample count follow the same pattern.
		/// </summary>
		private void toleranceBand_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			try
			{
				m_currentSetpoint["SP.TOLBAND"].Value = this.toleranceBand.Text;
				ErrorProvider1.SetError(toleranceBand, "");
			}
			catch (System.Exception)
			{
				ErrorProvider1.SetIconAlignment(toleranceBand, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(toleranceBand, "Invalid Value.");
			}
		}

		private void toleranceBand_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
				return;
			toleranceBand.Text = m_currentSetpoint["SP.TOLBAND"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		private void toleranceCount_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			try
			{
				m_currentSetpoint["SP.TOLCNT"].Value = this.toleranceCount.Text;
				ErrorProvider1.SetError(toleranceCount, "");
			}
			catch (System.Exception)
			{
				ErrorProvider1.SetIconAlignment(toleranceCount, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(toleranceCount, "Invalid Value.");
			}
		}

		private void toleranceCount_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
				return;
			toleranceCount.Text = m_currentSetpoint["SP.TOLCNT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		private void numberOfSamples_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			try
			{
				m_currentSetpoint["SP.NSAMPLE"].Value = this.numberOfSamples.Text;
				ErrorProvider1.SetError(numberOfSamples, "");
			}
			catch (System.Exception)
			{
				ErrorProvider1.SetIconAlignment(numberOfSamples, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(numberOfSamples, "Invalid Value.");
			}
		}

		private void numberOfSamples_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
				return;
			numberOfSamples.Text = m_currentSetpoint["SP.NSAMPLE"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		private void preactType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			// Preact type decides which preact fields apply, so enabling is recalculated.
			m_currentSetpoint["SP.PREACT"].Value = preactType.Text;
			SetControlStates();
		}

		/// <summary>
		/// The preact fields each store their text and flag rejected values.
		/// </summary>
		private void preactValue_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			try
			{
				m_currentSetpoint["SP.PREVAL"].Value = this.preactValue.Text;
				ErrorProvider1.SetError(preactValue, "");
			}
			catch (System.Exception)
			{
				ErrorProvider1.SetIconAlignment(preactValue, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(preactValue, "Invalid Value.");
			}
		}

		private void preactValue_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
				return;
			preactValue.Text = m_currentSetpoint["SP.PREVAL"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		private void preactAdjust_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			try
			{
				m_currentSetpoint["SP.PREADJ"].Value = this.preactAdjust.Text;
				ErrorProvider1.SetError(preactAdjust, "");
			}
			catch (System.Exception)
			{
				ErrorProvider1.SetIconAlignment(preactAdjust, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(preactAdjust, "Invalid Value.");
			}
		}

		private void preactAdjust_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
				return;
			preactAdjust.Text = m_currentSetpoint["SP.PREADJ"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		private void preactStability_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			try
			{
				m_currentSetpoint["SP.PRESTAB"].Value = this.preactStability.Text;
				ErrorProvider1.SetError(preactStability, "");
			}
			catch (System.Exception)
			{
				ErrorProvider1.SetIconAlignment(preactStability, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(preactStability, "Invalid Value.");
			}
		}

		private void preactStability_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
				return;
			preactStability.Text = m_currentSetpoint["SP.PRESTAB"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		private void preactCount_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			try
			{
				m_currentSetpoint["SP.PCOUNT"].Value = this.preactCount.Text;
				ErrorProvider1.SetError(preactCount, "");
			}
			catch (System.Exception)
			{
				ErrorProvider1.SetIconAlignment(preactCount, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(preactCount, "Invalid Value.");
			}
		}

		private void preactCount_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
				return;
			preactCount.Text = m_currentSetpoint["SP.PCOUNT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		private void clearAccumulator_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;

			// Stores the human-readable ON or OFF.
			if (clearAccumulator.Checked)
				m_currentSetpoint["SP.CLRACCM"].Value = ((SerialCommandList)m_currentSetpoint["SP.CLRACCM"]).ParameterList.GetHumanReadable("ON");
			else
				m_currentSetpoint["SP.CLRACCM"].Value = ((SerialCommandList)m_currentSetpoint["SP.CLRACCM"]).ParameterList.GetHumanReadable("OFF");
		}

		private void clearTare_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;

			// Stores the human-readable ON or OFF.
			if (clearTare.Checked)
				m_currentSetpoint["SP.CLRTARE"].Value = ((SerialCommandList)m_currentSetpoint["SP.CLRTARE"]).ParameterList.GetHumanReadable("ON");
			else
				m_currentSetpoint["SP.CLRTARE"].Value = ((SerialCommandList)m_currentSetpoint["SP.CLRTARE"]).ParameterList.GetHumanReadable("OFF");
		}


		private void digitalOutputCard_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			// The card decides which bits the point lists offer, so the whole tab is reloaded;
			// LoadData's loading flag stops its own selection changes from coming back here.
			m_currentSetpoint["SP.DSLOT"].Value = digitalOutputCard.Text;
			LoadData();
		}

		private void digitalOutputPoint_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			// Stores the selected bit text, such as BIT5.
			m_currentSetpoint["SP.DIGOUT"].Value = digitalOutputPoint.Text;
		}

		private void digitalInputCard_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			// Input card is stored without a reload, as no list here depends on it.
			m_currentSetpoint["SP.DISLOT"].Value = digitalInputCard.Text;
		}

		/// <summary>
		/// Edits the mask in DigitalInputMaskForm and stores its Mask into SP.MASK, then shows the
		/// stored text in the read-only box.
		/// </summary>
		private void digitalInputMaskButton_Click(object sender, System.EventArgs e)
		{
			using (DigitalInputMaskForm form = new DigitalInputMaskForm(m_setpoints.Indicator, m_currentSetpoint))
			{
				form.ShowDialog(this);
				m_currentSetpoint["SP.MASK"].Value = form.Mask;
			}

			digitalInputMask.Text = m_currentSetpoint["SP.MASK"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		private void digitalOutputSense_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			// Stores the output sense choice text.
			m_currentSetpoint["SP.SENSE"].Value = digitalOutputSense.Text;
		}

		/// <summary>
		/// The three checkweigh handlers store the selected bit text for accept, over and under.
		/// </summary>
		private void checkweighAccept_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			m_currentSetpoint["SP.DACCEPT"].Value = checkweighAccept.Text;
		}

		private void checkweighOver_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			m_currentSetpoint["SP.DOVER"].Value = checkweighOver.Text;
		}

		private void checkweighUnder_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			m_currentSetpoint["SP.DUNDER"].Value = checkweighUnder.Text;
		}

		private void branch_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentSetpoint == null)
				return;
			// Stores the branch number text, 1 to 100.
			m_currentSetpoint["SP.BRANCH"].Value = branch.Text;
		}
		#endregion Event Handlers

		#region IBatchWizard

		/// <summary>
		/// Runs the batching wizard modally; only on OK are the Details and chart refreshed and the
		/// user reminded to set digital I/O and targets.
		/// </summary>
		void IBatchWizard.Show()
		{
			BatchingWizardForm wizardForm = new BatchingWizardForm(m_indicator);
			wizardForm.ShowDialog(this);
			if (wizardForm.DialogResult == DialogResult.OK)
			{
				LoadData();
				DrawFlowChart();
				MessageBox.Show(this, "The newly created setpoints require digital I/O, and target weight configuration.");
			}
		}

		#endregion

		#region IChildView Members
		/// <summary>
		/// Sets the view to be a grid view or a textedit view
		/// </summary>
		/// <param name="newView">The view type to show</param>
		void IChildView.SetView(ChildViewType newView)
		{
			// Layout is suspended so the swap between tab pages and text view does not lay out
			// twice.
			this.SuspendLayout();
			
			// The graphics view disposes any text view and shows the tabs again.
			if (newView == ChildViewType.ControllerGraphics)
			{
				// Destroy text view
				if (m_rtfTextView != null)
				{

					m_rtfTextView.Visible = false;
					Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabControl1.Visible = true;
			}
			else
			{
				// Show text view
				if (m_rtfTextView == null)
				{
					// The text view is created only when none exists, so its text is read from
					// GetTextViewData when it opens and is not refreshed while it stays open.
					tabControl1.Visible = false;
					m_rtfTextView = new System.Windows.Forms.RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);
					string data = m_setpoints.GetTextViewData();
					m_rtfTextView.Text = data;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			
			this.ResumeLayout(true);
		}
		#endregion
		
		#region IReloadDefaults Members
		/// <summary>
		/// Reloads the collection's defaults, then redraws the chart before LoadData shows the
		/// current setpoint's reloaded values.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			// Reload setpoints
			((IReloadDefaults)m_setpoints).ReloadDefaults();

			// Redraw Flow
			DrawFlowChart();
			
			// Display current
			LoadData();
		}
		#endregion

		#region IChildPrint Members
		/// <summary>
		/// Returns the collection's print data when its type implements IChildPrint, found by a
		/// case-insensitive interface name lookup; otherwise an empty string.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			string printData = "";
			if (m_setpoints.GetType().GetInterface("IChildPrint", true) != null)
			{
				printData = ((IChildPrint)m_setpoints).GetPrintData(pc);
			}
			return printData;
		}
		#endregion

		#region IChildSync Members
		/// <summary>
		/// Sends every setpoint through the collection, with DownloadScreenErrHandler as the
		/// callback for failed commands.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback callback = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
			return m_setpoints.SendToIndicator(indicatorComm, callback);
		}

		/// <summary>
		/// Reads only after the user confirms; answering No reads nothing but still returns true.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// If it's okay to read from the indicator
			if (MessageBox.Show("This function may take an excessive amount of time to finish due to the number of parameters and setpoints. Do you wish to continue?", 
				"Continue Upload?", 
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// perform grab
				m_setpoints.GetFromIndicator(indicatorComm, true);

				// After a read, the Details tab and the chart are refreshed from the new values.
				LoadData();
				DrawFlowChart();
			}
			return true;
		}
		#endregion
	}
}

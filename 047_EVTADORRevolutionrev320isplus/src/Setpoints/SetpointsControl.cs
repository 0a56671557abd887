/*
 * Edits an indicator's setpoints through a right-hand panel of fields for the active setpoint, and
 * draws every setpoint that is not Off as a node in an AddFlow chart beside it. Change handlers on
 * the combo boxes, check boxes and text boxes write straight into the shared SetpointsData object.
 * LoadCurrentSetpoint copies data the other way with m_isLoading raised, so filling a control is
 * not taken as an edit. Clicking a node activates its setpoint and reloads the panel; dragging one
 * node onto another moves or swaps setpoints, depending on the drop mode chosen on the parent
 * toolbar. Any edit that changes layout or links calls DrawFlowChart, which rebuilds all nodes
 * from the data.
 */
namespace EVTADOR.Revolution.rev320isplus.Setpoints
{
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

using Lassalle.Flow;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

/// <summary>
/// The IChildView, IChildPrint, IChildSync and IBatchWizard members are implemented explicitly, so
/// callers reach them only through those interface types; ReloadDefaults is public.
/// </summary>
public class SetpointsControl : System.Windows.Forms.UserControl, EVTADOR.Revolution.Interfaces.IChildView, 
	EVTADOR.Revolution.Interfaces.IChildPrint,EVTADOR.Revolution.Interfaces.IChildSync, EVTADOR.Revolution.Interfaces.IReloadDefaults, 
	EVTADOR.Revolution.Interfaces.IBatchWizard
{

    /// <summary>
    /// Shared by all numeric text boxes; each TextChanged handler sets or clears the icon for its
    /// own box only.
    /// </summary>
    private System.Windows.Forms.ErrorProvider ErrorProvider1;
    internal System.Windows.Forms.Panel Panel1;
    internal EVTADOR.Revolution.Library.TileLabel lblTitle;
    internal System.Windows.Forms.Panel Panel2;
    internal System.Windows.Forms.Panel Panel3;
    internal System.Windows.Forms.CheckBox chkBatch;
    internal System.Windows.Forms.Button btnNew;
    internal System.Windows.Forms.Button btnActions;
    internal System.Windows.Forms.Button btnPreact;
    /// <summary>
    /// grpUpperBlank, grpUpperWeight, grpUpperOverlap and grpUpperConditional share one position
    /// and size, so visibility alone decides which one is seen in the upper slot.
    /// </summary>
    internal System.Windows.Forms.GroupBox grpUpperBlank;
    internal System.Windows.Forms.GroupBox grpUpperWeight;
    private System.Windows.Forms.Label lblRelNbr;
    private System.Windows.Forms.Label lblDigOutWt;
    private System.Windows.Forms.Label lblBandVal;
    private System.Windows.Forms.Label lblValueWt;
    private System.Windows.Forms.Label label1;
    internal System.Windows.Forms.GroupBox grpUpperOverlap;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label lblDigOutOvr;
    internal System.Windows.Forms.TextBox txtValueOvr;
    private System.Windows.Forms.Label lblValueOvr;
    internal System.Windows.Forms.GroupBox grpUpperConditional;
    internal System.Windows.Forms.TextBox txtValueCon;
    private System.Windows.Forms.Label lblDigOutCon;
    private System.Windows.Forms.Label lblValueCon;
    /// <summary>
    /// grpLowerActions, grpLowerPreact and grpLowerBlank share the lower slot, and the Actions and
    /// Preact buttons switch between them.
    /// </summary>
    internal System.Windows.Forms.GroupBox grpLowerActions;
    internal System.Windows.Forms.CheckBox chkAlarm;
    private System.Windows.Forms.Label lblAccess;
    private System.Windows.Forms.Label lblPushTare;
    private System.Windows.Forms.Label lblPushPrint;
    private System.Windows.Forms.Label lblPushAccum;
    internal System.Windows.Forms.GroupBox grpLowerPreact;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox txtHyster;
    private System.Windows.Forms.Label lblHyster;
    internal System.Windows.Forms.GroupBox grpLowerBlank;
    internal System.Windows.Forms.TextBox txtBandVal;
    internal System.Windows.Forms.TextBox txtValueWt;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.Panel Panel4;
    /// <summary>
    /// Holds the four toolbar images, used by index 0 to 3 in the second constructor: free links,
    /// relative links, insert mode, swap mode.
    /// </summary>
    private System.Windows.Forms.ImageList imlParentToolbar;
    /// <summary>
    /// Fires once after construction to draw the first chart; its Tick handler disables it again.
    /// </summary>
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.ComboBox cboKind;
    internal System.Windows.Forms.Label label6;
    private EVTADOR.Revolution.Library.SeparatorLine seperatorLine1;
    internal System.Windows.Forms.Label lblSptNumber;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Button btnNotes;
    private System.Windows.Forms.ComboBox cboGlobalBatching;
    private System.Windows.Forms.ComboBox cboAccess;
    private System.Windows.Forms.ComboBox cboPushTare;
    private System.Windows.Forms.ComboBox cboPushPrint;
    private System.Windows.Forms.ComboBox cboPushAccum;
    internal System.Windows.Forms.ComboBox cboPreact;
    private System.Windows.Forms.ComboBox cboRelNbr;
    private System.Windows.Forms.ComboBox cboDigOutWt;
    private System.Windows.Forms.ComboBox cboTrip;
    private System.Windows.Forms.ComboBox cboEnd;
    private System.Windows.Forms.ComboBox cboStart;
    private System.Windows.Forms.ComboBox cboDigOutOvr;
    private System.Windows.Forms.ComboBox cboDigOutCon;
    private System.Windows.Forms.TextBox txtPreactBand;
    private System.Windows.Forms.Label lblPreactBand;
    private System.Windows.Forms.TextBox txtPreactCount;
    private System.Windows.Forms.Label lblPreactCount;
    private System.Windows.Forms.TextBox txtPreactWait;
    private System.Windows.Forms.Label lblPreactWait;
    private System.Windows.Forms.TextBox txtPreactPct;
    private System.Windows.Forms.Label lblPreactPct;
    private System.Windows.Forms.TextBox txtPreactVal;
    private System.Windows.Forms.Label lblPreactVal;

private System.ComponentModel.IContainer components;

/// <summary>
/// Toggled from the toolbar; when set, DrawFlowChart adds dotted green links for non-batch
/// setpoints.
/// </summary>
private bool m_showFreeLinks = false;
/// <summary>
/// Toggled from the toolbar; when set, DrawFlowChart adds red links from each relative setpoint to
/// the setpoint it refers to.
/// </summary>
private bool m_showRelativeLinks = false;
private enum DropMode { Insert, Swap }
/// <summary>
/// Insert makes a drop call MoveSetpoints, and Swap makes it call SwapSetpoints; Insert matches the
/// button that starts pushed.
/// </summary>
private DropMode m_dropMode = DropMode.Insert;
/// <summary>
/// Image positions returned by the parent toolbar's AddImage; -1 means the image was not added, so
/// no ImageIndex is set for that button.
/// </summary>
private int m_imageIndexFreeRunningLinks = -1;
private int m_imageIndexRelativeLinks = -1;
private int m_imageIndexInsertMode = -1;
private int m_imageIndexSwapMode = -1;
/// <summary>
/// Null when only the one-argument constructor runs; then the toolbar buttons are never created and
/// Dispose skips their removal.
/// </summary>
private IParentToolbar m_parentToolbar = null;
private ToolBarButton m_viewFreeRunningLinksButton = null;
private ToolBarButton m_viewRelativeLinksButton = null;
private ToolBarButton m_insertModeButton = null;
private ToolBarButton m_swapModeButton = null;
private ToolBarButton m_seperatorButton = null;
private Indicator m_indicator;
/// <summary>
/// The indicator's setpoint collection. Its setpoint-level properties (Trip, Value, Preact and the
/// rest) are what the panel reads and the handlers write.
/// </summary>
private SetpointsData m_setpoints;
/// <summary>
/// Exists only while SetView has chosen a view other than ControllerGraphics.
/// </summary>
private RichTextBox m_rtfTextView;
/// <summary>
/// While true, every change handler returns without writing, so filling controls in code does not
/// feed values back into the data.
/// </summary>
private bool m_isLoading = false;
/// <summary>
/// The group box currently shown in each slot; ShowGroup and the Actions and Preact buttons hide
/// these before showing another.
/// </summary>
private Control m_currentUpperGroup;
private Control m_currentLowerGroup;
private AppSettings m_settings;
/// <summary>
/// Position in m_flowChart.Nodes of the node being dragged, set on MouseDown and reset on MouseUp;
/// -1 means no drag is in progress.
/// </summary>
private int m_activeNode = -1;
/// <summary>
/// Position in m_flowChart.Nodes of the node highlighted as the drop target, or -1 when there is
/// none.
/// </summary>
private int m_overlapNode = -1;
/// <summary>
/// Created by the first DrawFlowChart call, which the timer makes, and null until then; Dispose
/// checks for null before unhooking its events.
/// </summary>
private AddFlow m_flowChart;

/// <summary>
/// Builds the panel for setpoint 1 with m_isLoading raised, so selecting items in the freshly
/// filled boxes does not write back; the chart waits for timer1.
/// </summary>
public SetpointsControl(Indicator indicator)
{
    //Call required by the Windows Forms Designer
    InitializeComponent();

    // The title's tile image follows settings changes; Dispose removes this subscription.
    m_settings = AppSettings.Create();
    m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
    lblTitle.TileImage = m_settings.TileBackgrounds;
    lblTitle.TileImageIndex = m_settings.TileImageIndex;
    
    m_indicator = indicator;
    m_setpoints = m_indicator.Setpoints;
    
    // Being true on entry also makes LoadCurrentSetpoint hide every upper and lower group except
    // the blank ones before it picks the right pair.
    m_isLoading = true;
    LoadData();
    // Activated before loading, because LoadCurrentSetpoint reads everything from the active
    // setpoint.
    m_setpoints.ActivateSetpoint(1);
    LoadCurrentSetpoint();     //load the first setpoint by default

    // The first chart is drawn on the first tick, after this constructor has returned, not here.
    timer1.Enabled = true;
    m_isLoading = false;
}

/// <summary>
/// Adds the toolbar extras when a parent toolbar is given; it runs after the one-argument
/// constructor, so the data and panel are already loaded.
/// </summary>
public SetpointsControl(Indicator indicator, IParentToolbar parentToolbar)
    :this(indicator)
{
    //Toolbar event support - settings
    if (parentToolbar != null)
    {
        this.m_parentToolbar = parentToolbar;
        // Every click on the parent toolbar reaches ToolBarButton_Clicked, which compares the
        // clicked button with the four button fields.
        m_parentToolbar.ToolBarButtonClicked += new ToolBarButtonClickedEventHandler(this.ToolBarButton_Clicked);

        //seperator button between custom and static buttons
        m_seperatorButton = new ToolBarButton();
        m_seperatorButton.Style = ToolBarButtonStyle.Separator;

        //Add Images
        try { m_imageIndexFreeRunningLinks = m_parentToolbar.AddImage(imlParentToolbar.Images[0], Color.Transparent); }
        catch (Exception) {}
        // Each image is added inside its own try, so one failure leaves only that index at -1 and
        // the other buttons still get their images.
        try { m_imageIndexRelativeLinks = m_parentToolbar.AddImage(imlParentToolbar.Images[1], Color.Transparent); }
        catch (Exception) {}
        try { m_imageIndexInsertMode = m_parentToolbar.AddImage(imlParentToolbar.Images[2], Color.Transparent); }
        catch (Exception) {}
        try { m_imageIndexSwapMode = m_parentToolbar.AddImage(imlParentToolbar.Images[3], Color.Transparent); }
        catch (Exception) {}

		//Create the link view and drop mode buttons
        m_viewFreeRunningLinksButton = new ToolBarButton();
        m_viewFreeRunningLinksButton.Style = ToolBarButtonStyle.ToggleButton;
        m_viewFreeRunningLinksButton.ToolTipText = "Toggle Free Running Setpoint Links";
		// Without an image the button keeps its default ImageIndex and shows only its tooltip.
		if (m_imageIndexFreeRunningLinks != -1) m_viewFreeRunningLinksButton.ImageIndex = m_imageIndexFreeRunningLinks;

        m_viewRelativeLinksButton= new ToolBarButton();
        m_viewRelativeLinksButton.Style = ToolBarButtonStyle.ToggleButton;
        m_viewRelativeLinksButton.ToolTipText = "Toggle Relative Setpoint Links";
        if (m_imageIndexRelativeLinks != -1) m_viewRelativeLinksButton.ImageIndex = m_imageIndexRelativeLinks;

        m_insertModeButton = new ToolBarButton();
        m_insertModeButton.Style = ToolBarButtonStyle.ToggleButton;
        m_insertModeButton.ToolTipText = "Insert Mode";
        // Starts pushed, with "Insert" in the status bar, because m_dropMode starts as Insert.
        m_insertModeButton.Pushed = true;
        try 
        {
            // The direct cast throws when the toolbar does not also implement IChildStatus; the
            // empty catch then skips the status text.
            IChildStatus statusBar = (IChildStatus)m_parentToolbar;
            statusBar.UpdateStatusText("Insert");
        }
        catch (Exception) { }
        if (m_imageIndexInsertMode != -1) m_insertModeButton.ImageIndex = m_imageIndexInsertMode;

        m_swapModeButton = new ToolBarButton();
        m_swapModeButton.Style = ToolBarButtonStyle.ToggleButton;
        m_swapModeButton.ToolTipText = "Swap Mode";
        if (m_imageIndexSwapMode != -1) m_swapModeButton.ImageIndex = m_imageIndexSwapMode;

        //Add the buttons to the parent toolbar
        m_parentToolbar.AddToolbarButton(m_seperatorButton);
        // After the separator the buttons go in this order: free links, relative links, insert,
        // swap.
        m_parentToolbar.AddToolbarButton(m_viewFreeRunningLinksButton);
        m_parentToolbar.AddToolbarButton(m_viewRelativeLinksButton);
        m_parentToolbar.AddToolbarButton(m_insertModeButton);
        m_parentToolbar.AddToolbarButton(m_swapModeButton);
    }
}

#region " Windows Form Designer generated code "
/// <summary>
/// Designer layout: Panel1 holds the title at the top and Panel2 fills the rest. Inside Panel2,
/// Panel3 is docked right at 184 pixels wide for the setpoint editors and Panel4 fills what is left
/// for the chart. The upper group boxes all sit at (8, 84) and the lower ones at (8, 272), each 168
/// by 160, so they overlap. timer1 keeps the default Windows Forms interval of 100 ms.
/// </summary>
private void InitializeComponent()
{
	this.components = new System.ComponentModel.Container();
    System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetpointsControl));
	this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
	this.Panel1 = new System.Windows.Forms.Panel();
	this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
	this.Panel2 = new System.Windows.Forms.Panel();
	this.Panel4 = new System.Windows.Forms.Panel();
	this.Panel3 = new System.Windows.Forms.Panel();
	this.btnNotes = new System.Windows.Forms.Button();
	this.seperatorLine1 = new EVTADOR.Revolution.Library.SeparatorLine();
	this.cboGlobalBatching = new System.Windows.Forms.ComboBox();
	this.label6 = new System.Windows.Forms.Label();
	this.cboKind = new System.Windows.Forms.ComboBox();
	this.lblSptNumber = new System.Windows.Forms.Label();
	this.btnPreact = new System.Windows.Forms.Button();
	this.btnActions = new System.Windows.Forms.Button();
	this.btnRemove = new System.Windows.Forms.Button();
	this.btnNew = new System.Windows.Forms.Button();
	this.grpUpperWeight = new System.Windows.Forms.GroupBox();
	this.cboRelNbr = new System.Windows.Forms.ComboBox();
	this.lblRelNbr = new System.Windows.Forms.Label();
	this.cboDigOutWt = new System.Windows.Forms.ComboBox();
	this.lblDigOutWt = new System.Windows.Forms.Label();
	this.txtBandVal = new System.Windows.Forms.TextBox();
	this.lblBandVal = new System.Windows.Forms.Label();
	this.txtValueWt = new System.Windows.Forms.TextBox();
	this.lblValueWt = new System.Windows.Forms.Label();
	this.cboTrip = new System.Windows.Forms.ComboBox();
	this.label1 = new System.Windows.Forms.Label();
	this.chkBatch = new System.Windows.Forms.CheckBox();
	this.grpUpperOverlap = new System.Windows.Forms.GroupBox();
	this.cboEnd = new System.Windows.Forms.ComboBox();
	this.cboStart = new System.Windows.Forms.ComboBox();
	this.label4 = new System.Windows.Forms.Label();
	this.label3 = new System.Windows.Forms.Label();
	this.cboDigOutOvr = new System.Windows.Forms.ComboBox();
	this.lblDigOutOvr = new System.Windows.Forms.Label();
	this.txtValueOvr = new System.Windows.Forms.TextBox();
	this.lblValueOvr = new System.Windows.Forms.Label();
	this.grpUpperConditional = new System.Windows.Forms.GroupBox();
	this.cboDigOutCon = new System.Windows.Forms.ComboBox();
	this.txtValueCon = new System.Windows.Forms.TextBox();
	this.lblDigOutCon = new System.Windows.Forms.Label();
	this.lblValueCon = new System.Windows.Forms.Label();
	this.grpUpperBlank = new System.Windows.Forms.GroupBox();
	this.grpLowerPreact = new System.Windows.Forms.GroupBox();
	this.txtPreactBand = new System.Windows.Forms.TextBox();
	this.lblPreactBand = new System.Windows.Forms.Label();
	this.txtPreactCount = new System.Windows.Forms.TextBox();
	this.lblPreactCount = new System.Windows.Forms.Label();
	this.txtPreactWait = new System.Windows.Forms.TextBox();
	this.lblPreactWait = new System.Windows.Forms.Label();
	this.txtPreactPct = new System.Windows.Forms.TextBox();
	this.lblPreactPct = new System.Windows.Forms.Label();
	this.txtPreactVal = new System.Windows.Forms.TextBox();
	this.lblPreactVal = new System.Windows.Forms.Label();
	this.cboPreact = new System.Windows.Forms.ComboBox();
	this.label5 = new System.Windows.Forms.Label();
	this.txtHyster = new System.Windows.Forms.TextBox();
	this.lblHyster = new System.Windows.Forms.Label();
	this.grpLowerActions = new System.Windows.Forms.GroupBox();
	this.chkAlarm = new System.Windows.Forms.CheckBox();
	this.cboAccess = new System.Windows.Forms.ComboBox();
	this.lblAccess = new System.Windows.Forms.Label();
	this.cboPushTare = new System.Windows.Forms.ComboBox();
	this.lblPushTare = new System.Windows.Forms.Label();
	this.cboPushPrint = new System.Windows.Forms.ComboBox();
	this.lblPushPrint = new System.Windows.Forms.Label();
	this.cboPushAccum = new System.Windows.Forms.ComboBox();
	this.lblPushAccum = new System.Windows.Forms.Label();
	this.grpLowerBlank = new System.Windows.Forms.GroupBox();
	this.imlParentToolbar = new System.Windows.Forms.ImageList(this.components);
	this.timer1 = new System.Windows.Forms.Timer(this.components);
	this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
	this.Panel1.SuspendLayout();
	this.Panel2.SuspendLayout();
	this.Panel3.SuspendLayout();
	this.grpUpperWeight.SuspendLayout();
	this.grpUpperOverlap.SuspendLayout();
	this.grpUpperConditional.SuspendLayout();
	this.grpLowerPreact.SuspendLayout();
	this.grpLowerActions.SuspendLayout();
	this.SuspendLayout();
	
	// Control ErrorProvider1
	// 
	this.ErrorProvider1.ContainerControl = this;
	// 
	// Panel1
	// 
	this.Panel1.Controls.Add(this.lblTitle);
	this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
	this.Panel1.Location = new System.Drawing.Point(0, 0);
	this.Panel1.Name = "Panel1";
	this.Panel1.Size = new System.Drawing.Size(704, 36);
	this.Panel1.TabIndex = 1;
	// 
	// lblTitle
	// 
	this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
	this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
	this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
	this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
	this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
	this.lblTitle.Location = new System.Drawing.Point(0, 0);
	this.lblTitle.Name = "lblTitle";
	this.lblTitle.Size = new System.Drawing.Size(704, 32);
	this.lblTitle.TabIndex = 0;
	this.lblTitle.Text = " Setpoint Definition";
	this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// Panel2
	// 
	this.Panel2.AutoScroll = true;
	this.Panel2.BackColor = System.Drawing.SystemColors.Window;
	this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
	this.Panel2.Controls.Add(this.Panel4);
	this.Panel2.Controls.Add(this.Panel3);
	this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
	this.Panel2.Location = new System.Drawing.Point(0, 36);
	this.Panel2.Name = "Panel2";
	this.Panel2.Size = new System.Drawing.Size(704, 468);
	this.Panel2.TabIndex = 2;
	// 
	// Panel4
	// 
	this.Panel4.AutoScroll = true;
	this.Panel4.BackColor = System.Drawing.SystemColors.Window;
	this.Panel4.Dock = System.Windows.Forms.DockStyle.Fill;
	this.Panel4.Location = new System.Drawing.Point(0, 0);
	this.Panel4.Name = "Panel4";
	this.Panel4.Size = new System.Drawing.Size(516, 464);
	this.Panel4.TabIndex = 6;
	// 
	// Panel3
	// 
	this.Panel3.BackColor = System.Drawing.SystemColors.Control;
	this.Panel3.Controls.Add(this.btnNotes);
	this.Panel3.Controls.Add(this.seperatorLine1);
	this.Panel3.Controls.Add(this.cboGlobalBatching);
	this.Panel3.Controls.Add(this.label6);
	this.Panel3.Controls.Add(this.cboKind);
	this.Panel3.Controls.Add(this.lblSptNumber);
	this.Panel3.Controls.Add(this.btnPreact);
	this.Panel3.Controls.Add(this.btnActions);
	this.Panel3.Controls.Add(this.btnRemove);
	this.Panel3.Controls.Add(this.btnNew);
	this.Panel3.Controls.Add(this.grpUpperWeight);
	this.Panel3.Controls.Add(this.grpUpperOverlap);
	this.Panel3.Controls.Add(this.grpUpperConditional);
	this.Panel3.Controls.Add(this.grpUpperBlank);
	this.Panel3.Controls.Add(this.grpLowerPreact);
	this.Panel3.Controls.Add(this.grpLowerActions);
	this.Panel3.Controls.Add(this.grpLowerBlank);
	this.Panel3.Dock = System.Windows.Forms.DockStyle.Right;
	this.Panel3.Location = new System.Drawing.Point(516, 0);
	this.Panel3.Name = "Panel3";
	this.Panel3.Size = new System.Drawing.Size(184, 464);
	this.Panel3.TabIndex = 0;
	// 
	// btnNotes
	// 
	this.btnNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
	this.btnNotes.Location = new System.Drawing.Point(152, 436);
	this.btnNotes.Name = "btnNotes";
	this.btnNotes.Size = new System.Drawing.Size(24, 24);
	this.btnNotes.TabIndex = 22;
	this.btnNotes.Text = "...";
	this.toolTip1.SetToolTip(this.btnNotes, "Setpoint Notes");
	this.btnNotes.Click += new System.EventHandler(this.btnNotes_Click);
	// 
	// seperatorLine1
	// 
	this.seperatorLine1.Location = new System.Drawing.Point(0, 29);
	this.seperatorLine1.Name = "seperatorLine1";
	this.seperatorLine1.Size = new System.Drawing.Size(192, 3);
	this.seperatorLine1.TabIndex = 21;
	// 
	// cboGlobalBatching
	// 
	this.cboGlobalBatching.Location = new System.Drawing.Point(80, 4);
	this.cboGlobalBatching.Name = "cboGlobalBatching";
	this.cboGlobalBatching.Size = new System.Drawing.Size(96, 21);
	this.cboGlobalBatching.TabIndex = 20;
	this.cboGlobalBatching.SelectedIndexChanged += new System.EventHandler(this.cboGlobalBatching_SelectedIndexChanged);
	// 
	// label6
	// 
	this.label6.Location = new System.Drawing.Point(8, 7);
	this.label6.Name = "label6";
	this.label6.Size = new System.Drawing.Size(56, 14);
	this.label6.TabIndex = 19;
	this.label6.Text = "Batching:";
	this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// cboKind
	// 
	this.cboKind.Location = new System.Drawing.Point(56, 34);
	this.cboKind.Name = "cboKind";
	this.cboKind.Size = new System.Drawing.Size(120, 21);
	this.cboKind.TabIndex = 18;
	this.cboKind.SelectedIndexChanged += new System.EventHandler(this.cboKind_SelectedIndexChanged);
	// 
	// lblSptNumber
	// 
	this.lblSptNumber.BackColor = System.Drawing.SystemColors.Info;
	this.lblSptNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
	this.lblSptNumber.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	this.lblSptNumber.Location = new System.Drawing.Point(12, 35);
	this.lblSptNumber.Name = "lblSptNumber";
	this.lblSptNumber.Size = new System.Drawing.Size(40, 18);
	this.lblSptNumber.TabIndex = 17;
	this.lblSptNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
	// 
	// btnPreact
	// 
	this.btnPreact.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
	this.btnPreact.Location = new System.Drawing.Point(104, 248);
	this.btnPreact.Name = "btnPreact";
	this.btnPreact.Size = new System.Drawing.Size(72, 24);
	this.btnPreact.TabIndex = 9;
	this.btnPreact.Text = "Preact>>";
	this.btnPreact.Click += new System.EventHandler(this.btnPreact_Click);
	// 
	// btnActions
	// 
	this.btnActions.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
	this.btnActions.Location = new System.Drawing.Point(8, 248);
	this.btnActions.Name = "btnActions";
	this.btnActions.Size = new System.Drawing.Size(72, 24);
	this.btnActions.TabIndex = 8;
	this.btnActions.Text = "Actions >>";
	this.btnActions.Click += new System.EventHandler(this.btnActions_Click);
	// 
	// btnRemove
	// 
	this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
	this.btnRemove.Location = new System.Drawing.Point(80, 436);
	this.btnRemove.Name = "btnRemove";
	this.btnRemove.Size = new System.Drawing.Size(64, 24);
	this.btnRemove.TabIndex = 6;
	this.btnRemove.Text = "Remove";
	this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
	// 
	// btnNew
	// 
	this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
	this.btnNew.Location = new System.Drawing.Point(8, 436);
	this.btnNew.Name = "btnNew";
	this.btnNew.Size = new System.Drawing.Size(64, 24);
	this.btnNew.TabIndex = 5;
	this.btnNew.Text = "New";
	this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
	// 
	// grpUpperWeight
	// 
	this.grpUpperWeight.Controls.Add(this.cboRelNbr);
	this.grpUpperWeight.Controls.Add(this.lblRelNbr);
	this.grpUpperWeight.Controls.Add(this.cboDigOutWt);
	this.grpUpperWeight.Controls.Add(this.lblDigOutWt);
	this.grpUpperWeight.Controls.Add(this.txtBandVal);
	this.grpUpperWeight.Controls.Add(this.lblBandVal);
	this.grpUpperWeight.Controls.Add(this.txtValueWt);
	this.grpUpperWeight.Controls.Add(this.lblValueWt);
	this.grpUpperWeight.Controls.Add(this.cboTrip);
	this.grpUpperWeight.Controls.Add(this.label1);
	this.grpUpperWeight.Controls.Add(this.chkBatch);
	this.grpUpperWeight.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
	this.grpUpperWeight.Location = new System.Drawing.Point(8, 84);
	this.grpUpperWeight.Name = "grpUpperWeight";
	this.grpUpperWeight.Size = new System.Drawing.Size(168, 160);
	this.grpUpperWeight.TabIndex = 12;
	this.grpUpperWeight.TabStop = false;
	// 
	// cboRelNbr
	// 
	this.cboRelNbr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	this.cboRelNbr.Location = new System.Drawing.Point(90, 127);
	this.cboRelNbr.Name = "cboRelNbr";
	this.cboRelNbr.Size = new System.Drawing.Size(70, 21);
	this.cboRelNbr.TabIndex = 19;
	this.cboRelNbr.SelectedIndexChanged += new System.EventHandler(this.cboRelNbr_SelectedIndexChanged);
	// 
	// lblRelNbr
	// 
	this.lblRelNbr.Location = new System.Drawing.Point(8, 128);
	this.lblRelNbr.Name = "lblRelNbr";
	this.lblRelNbr.Size = new System.Drawing.Size(70, 18);
	this.lblRelNbr.TabIndex = 18;
	this.lblRelNbr.Text = "Relative To:";
	this.lblRelNbr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// cboDigOutWt
	// 
	this.cboDigOutWt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	this.cboDigOutWt.Location = new System.Drawing.Point(90, 98);
	this.cboDigOutWt.Name = "cboDigOutWt";
	this.cboDigOutWt.Size = new System.Drawing.Size(70, 21);
	this.cboDigOutWt.TabIndex = 17;
	this.cboDigOutWt.SelectedIndexChanged += new System.EventHandler(this.cboDigOutWt_SelectedIndexChanged);
	// 
	// lblDigOutWt
	// 
	this.lblDigOutWt.Location = new System.Drawing.Point(8, 99);
	this.lblDigOutWt.Name = "lblDigOutWt";
	this.lblDigOutWt.Size = new System.Drawing.Size(78, 18);
	this.lblDigOutWt.TabIndex = 16;
	this.lblDigOutWt.Text = "Digital Output:";
	this.lblDigOutWt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// txtBandVal
	// 
	this.txtBandVal.Location = new System.Drawing.Point(80, 69);
	this.txtBandVal.Name = "txtBandVal";
	this.txtBandVal.Size = new System.Drawing.Size(80, 21);
	this.txtBandVal.TabIndex = 15;
	this.txtBandVal.Text = "";
	this.txtBandVal.TextChanged += new System.EventHandler(this.txtBandVal_TextChanged);
	this.txtBandVal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBandVal_KeyPress);
	this.txtBandVal.Leave += new System.EventHandler(this.txtBandVal_Leave);
	// 
	// lblBandVal
	// 
	this.lblBandVal.Location = new System.Drawing.Point(8, 70);
	this.lblBandVal.Name = "lblBandVal";
	this.lblBandVal.Size = new System.Drawing.Size(66, 18);
	this.lblBandVal.TabIndex = 14;
	this.lblBandVal.Text = "Band Value:";
	this.lblBandVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// txtValueWt
	// 
	this.txtValueWt.Location = new System.Drawing.Point(80, 40);
	this.txtValueWt.Name = "txtValueWt";
	this.txtValueWt.Size = new System.Drawing.Size(80, 21);
	this.txtValueWt.TabIndex = 13;
	this.txtValueWt.Text = "";
	this.txtValueWt.TextChanged += new System.EventHandler(this.txtValueWt_TextChanged);
	this.txtValueWt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValueWt_KeyPress);
	this.txtValueWt.Leave += new System.EventHandler(this.txtValueWt_Leave);
	// 
	// lblValueWt
	// 
	this.lblValueWt.BackColor = System.Drawing.SystemColors.Control;
	this.lblValueWt.Location = new System.Drawing.Point(8, 41);
	this.lblValueWt.Name = "lblValueWt";
	this.lblValueWt.Size = new System.Drawing.Size(66, 18);
	this.lblValueWt.TabIndex = 12;
	this.lblValueWt.Text = "Value:";
	this.lblValueWt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// cboTrip
	// 
	this.cboTrip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	this.cboTrip.Location = new System.Drawing.Point(36, 13);
	this.cboTrip.Name = "cboTrip";
	this.cboTrip.Size = new System.Drawing.Size(72, 21);
	this.cboTrip.TabIndex = 11;
	this.cboTrip.SelectedIndexChanged += new System.EventHandler(this.cboTrip_SelectedIndexChanged);
	// 
	// label1
	// 
	this.label1.Location = new System.Drawing.Point(8, 14);
	this.label1.Name = "label1";
	this.label1.Size = new System.Drawing.Size(30, 18);
	this.label1.TabIndex = 10;
	this.label1.Text = "Trip:";
	this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// chkBatch
	// 
	this.chkBatch.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
	this.chkBatch.Location = new System.Drawing.Point(112, 14);
	this.chkBatch.Name = "chkBatch";
	this.chkBatch.Size = new System.Drawing.Size(52, 18);
	this.chkBatch.TabIndex = 1;
	this.chkBatch.Text = "Batch";
	this.chkBatch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
	this.chkBatch.CheckedChanged += new System.EventHandler(this.chkBatch_CheckedChanged);
	// 
	// grpUpperOverlap
	// 
	this.grpUpperOverlap.Controls.Add(this.cboEnd);
	this.grpUpperOverlap.Controls.Add(this.cboStart);
	this.grpUpperOverlap.Controls.Add(this.label4);
	this.grpUpperOverlap.Controls.Add(this.label3);
	this.grpUpperOverlap.Controls.Add(this.cboDigOutOvr);
	this.grpUpperOverlap.Controls.Add(this.lblDigOutOvr);
	this.grpUpperOverlap.Controls.Add(this.txtValueOvr);
	this.grpUpperOverlap.Controls.Add(this.lblValueOvr);
	this.grpUpperOverlap.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
	this.grpUpperOverlap.Location = new System.Drawing.Point(8, 84);
	this.grpUpperOverlap.Name = "grpUpperOverlap";
	this.grpUpperOverlap.Size = new System.Drawing.Size(168, 160);
	this.grpUpperOverlap.TabIndex = 13;
	this.grpUpperOverlap.TabStop = false;
	// 
	// cboEnd
	// 
	this.cboEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	this.cboEnd.Location = new System.Drawing.Point(88, 88);
	this.cboEnd.Name = "cboEnd";
	this.cboEnd.Size = new System.Drawing.Size(72, 21);
	this.cboEnd.TabIndex = 23;
	this.cboEnd.SelectedIndexChanged += new System.EventHandler(this.cboEnd_SelectedIndexChanged);
	// 
	// cboStart
	// 
	this.cboStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	this.cboStart.Location = new System.Drawing.Point(88, 56);
	this.cboStart.Name = "cboStart";
	this.cboStart.Size = new System.Drawing.Size(72, 21);
	this.cboStart.TabIndex = 22;
	this.cboStart.SelectedIndexChanged += new System.EventHandler(this.cboStart_SelectedIndexChanged);
	// 
	// label4
	// 
	this.label4.Location = new System.Drawing.Point(9, 89);
	this.label4.Name = "label4";
	this.label4.Size = new System.Drawing.Size(68, 18);
	this.label4.TabIndex = 21;
	this.label4.Text = "Ending Spt:";
	this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// label3
	// 
	this.label3.Location = new System.Drawing.Point(9, 57);
	this.label3.Name = "label3";
	this.label3.Size = new System.Drawing.Size(68, 18);
	this.label3.TabIndex = 20;
	this.label3.Text = "Starting Spt:";
	this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// cboDigOutOvr
	// 
	this.cboDigOutOvr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	this.cboDigOutOvr.Location = new System.Drawing.Point(88, 120);
	this.cboDigOutOvr.Name = "cboDigOutOvr";
	this.cboDigOutOvr.Size = new System.Drawing.Size(72, 21);
	this.cboDigOutOvr.TabIndex = 19;
	this.cboDigOutOvr.SelectedIndexChanged += new System.EventHandler(this.cboDigOutOvr_SelectedIndexChanged);
	// 
	// lblDigOutOvr
	// 
	this.lblDigOutOvr.Location = new System.Drawing.Point(9, 121);
	this.lblDigOutOvr.Name = "lblDigOutOvr";
	this.lblDigOutOvr.Size = new System.Drawing.Size(78, 18);
	this.lblDigOutOvr.TabIndex = 18;
	this.lblDigOutOvr.Text = "Digital Output:";
	this.lblDigOutOvr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// txtValueOvr
	// 
	this.txtValueOvr.Location = new System.Drawing.Point(80, 24);
	this.txtValueOvr.Name = "txtValueOvr";
	this.txtValueOvr.Size = new System.Drawing.Size(80, 21);
	this.txtValueOvr.TabIndex = 17;
	this.txtValueOvr.Text = "";
	this.txtValueOvr.TextChanged += new System.EventHandler(this.txtValueOvr_TextChanged);
	this.txtValueOvr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValueOvr_KeyPress);
	this.txtValueOvr.Leave += new System.EventHandler(this.txtValueOvr_Leave);
	// 
	// lblValueOvr
	// 
	this.lblValueOvr.Location = new System.Drawing.Point(9, 25);
	this.lblValueOvr.Name = "lblValueOvr";
	this.lblValueOvr.Size = new System.Drawing.Size(48, 18);
	this.lblValueOvr.TabIndex = 16;
	this.lblValueOvr.Text = "Value:";
	this.lblValueOvr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// grpUpperConditional
	// 
	this.grpUpperConditional.Controls.Add(this.cboDigOutCon);
	this.grpUpperConditional.Controls.Add(this.txtValueCon);
	this.grpUpperConditional.Controls.Add(this.lblDigOutCon);
	this.grpUpperConditional.Controls.Add(this.lblValueCon);
	this.grpUpperConditional.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
	this.grpUpperConditional.Location = new System.Drawing.Point(8, 84);
	this.grpUpperConditional.Name = "grpUpperConditional";
	this.grpUpperConditional.Size = new System.Drawing.Size(168, 160);
	this.grpUpperConditional.TabIndex = 14;
	this.grpUpperConditional.TabStop = false;
	// 
	// cboDigOutCon
	// 
	this.cboDigOutCon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	this.cboDigOutCon.Location = new System.Drawing.Point(88, 64);
	this.cboDigOutCon.Name = "cboDigOutCon";
	this.cboDigOutCon.Size = new System.Drawing.Size(72, 21);
	this.cboDigOutCon.TabIndex = 19;
	this.cboDigOutCon.SelectedIndexChanged += new System.EventHandler(this.cboDigOutCon_SelectedIndexChanged);
	// 
	// txtValueCon
	// 
	this.txtValueCon.Location = new System.Drawing.Point(80, 32);
	this.txtValueCon.Name = "txtValueCon";
	this.txtValueCon.Size = new System.Drawing.Size(80, 21);
	this.txtValueCon.TabIndex = 17;
	this.txtValueCon.Text = "";
	this.txtValueCon.TextChanged += new System.EventHandler(this.txtValueCon_TextChanged);
	this.txtValueCon.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValueCon_KeyPress);
	this.txtValueCon.Leave += new System.EventHandler(this.txtValueCon_Leave);
	// 
	// lblDigOutCon
	// 
	this.lblDigOutCon.Location = new System.Drawing.Point(8, 65);
	this.lblDigOutCon.Name = "lblDigOutCon";
	this.lblDigOutCon.Size = new System.Drawing.Size(78, 18);
	this.lblDigOutCon.TabIndex = 18;
	this.lblDigOutCon.Text = "Digital Output:";
	this.lblDigOutCon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// lblValueCon
	// 
	this.lblValueCon.Location = new System.Drawing.Point(8, 33);
	this.lblValueCon.Name = "lblValueCon";
	this.lblValueCon.Size = new System.Drawing.Size(36, 18);
	this.lblValueCon.TabIndex = 16;
	this.lblValueCon.Text = "Value:";
	this.lblValueCon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// grpUpperBlank
	// 
	this.grpUpperBlank.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
	this.grpUpperBlank.Location = new System.Drawing.Point(8, 84);
	this.grpUpperBlank.Name = "grpUpperBlank";
	this.grpUpperBlank.Size = new System.Drawing.Size(168, 160);
	this.grpUpperBlank.TabIndex = 10;
	this.grpUpperBlank.TabStop = false;
	// 
	// grpLowerPreact
	// 
	this.grpLowerPreact.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
	this.grpLowerPreact.Controls.Add(this.txtPreactBand);
	this.grpLowerPreact.Controls.Add(this.lblPreactBand);
	this.grpLowerPreact.Controls.Add(this.txtPreactCount);
	this.grpLowerPreact.Controls.Add(this.lblPreactCount);
	this.grpLowerPreact.Controls.Add(this.txtPreactWait);
	this.grpLowerPreact.Controls.Add(this.lblPreactWait);
	this.grpLowerPreact.Controls.Add(this.txtPreactPct);
	this.grpLowerPreact.Controls.Add(this.lblPreactPct);
	this.grpLowerPreact.Controls.Add(this.txtPreactVal);
	this.grpLowerPreact.Controls.Add(this.lblPreactVal);
	this.grpLowerPreact.Controls.Add(this.cboPreact);
	this.grpLowerPreact.Controls.Add(this.label5);
	this.grpLowerPreact.Controls.Add(this.txtHyster);
	this.grpLowerPreact.Controls.Add(this.lblHyster);
	this.grpLowerPreact.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
	this.grpLowerPreact.Location = new System.Drawing.Point(8, 272);
	this.grpLowerPreact.Name = "grpLowerPreact";
	this.grpLowerPreact.Size = new System.Drawing.Size(168, 160);
	this.grpLowerPreact.TabIndex = 16;
	this.grpLowerPreact.TabStop = false;
	// 
	// txtPreactBand
	// 
	this.txtPreactBand.Location = new System.Drawing.Point(89, 88);
	this.txtPreactBand.Name = "txtPreactBand";
	this.txtPreactBand.Size = new System.Drawing.Size(72, 21);
	this.txtPreactBand.TabIndex = 37;
	this.txtPreactBand.Text = "";
	this.txtPreactBand.TextChanged += new System.EventHandler(this.txtPreactBand_TextChanged);
	this.txtPreactBand.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPreactBand_KeyPress);
	this.txtPreactBand.Leave += new System.EventHandler(this.txtPreactBand_Leave);
	// 
	// lblPreactBand
	// 
	this.lblPreactBand.Location = new System.Drawing.Point(89, 72);
	this.lblPreactBand.Name = "lblPreactBand";
	this.lblPreactBand.Size = new System.Drawing.Size(72, 18);
	this.lblPreactBand.TabIndex = 36;
	this.lblPreactBand.Text = "Bandwidth";
	this.lblPreactBand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// txtPreactCount
	// 
	this.txtPreactCount.Location = new System.Drawing.Point(112, 128);
	this.txtPreactCount.Name = "txtPreactCount";
	this.txtPreactCount.Size = new System.Drawing.Size(50, 21);
	this.txtPreactCount.TabIndex = 35;
	this.txtPreactCount.Text = "";
	this.txtPreactCount.TextChanged += new System.EventHandler(this.txtPreactCount_TextChanged);
	this.txtPreactCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPreactCount_KeyPress);
	this.txtPreactCount.Leave += new System.EventHandler(this.txtPreactCount_Leave);
	// 
	// lblPreactCount
	// 
	this.lblPreactCount.Location = new System.Drawing.Point(114, 112);
	this.lblPreactCount.Name = "lblPreactCount";
	this.lblPreactCount.Size = new System.Drawing.Size(48, 18);
	this.lblPreactCount.TabIndex = 34;
	this.lblPreactCount.Text = "Count";
	this.lblPreactCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// txtPreactWait
	// 
	this.txtPreactWait.Location = new System.Drawing.Point(59, 128);
	this.txtPreactWait.Name = "txtPreactWait";
	this.txtPreactWait.Size = new System.Drawing.Size(50, 21);
	this.txtPreactWait.TabIndex = 33;
	this.txtPreactWait.Text = "";
	this.txtPreactWait.TextChanged += new System.EventHandler(this.txtPreactWait_TextChanged);
	this.txtPreactWait.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPreactWait_KeyPress);
	this.txtPreactWait.Leave += new System.EventHandler(this.txtPreactWait_Leave);
	// 
	// lblPreactWait
	// 
	this.lblPreactWait.Location = new System.Drawing.Point(60, 112);
	this.lblPreactWait.Name = "lblPreactWait";
	this.lblPreactWait.Size = new System.Drawing.Size(48, 18);
	this.lblPreactWait.TabIndex = 32;
	this.lblPreactWait.Text = "Wait";
	this.lblPreactWait.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// txtPreactPct
	// 
	this.txtPreactPct.Location = new System.Drawing.Point(5, 128);
	this.txtPreactPct.Name = "txtPreactPct";
	this.txtPreactPct.Size = new System.Drawing.Size(50, 21);
	this.txtPreactPct.TabIndex = 31;
	this.txtPreactPct.Text = "";
	this.txtPreactPct.TextChanged += new System.EventHandler(this.txtPreactPct_TextChanged);
	this.txtPreactPct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPreactPct_KeyPress);
	this.txtPreactPct.Leave += new System.EventHandler(this.txtPreactPct_Leave);
	// 
	// lblPreactPct
	// 
	this.lblPreactPct.Location = new System.Drawing.Point(6, 112);
	this.lblPreactPct.Name = "lblPreactPct";
	this.lblPreactPct.Size = new System.Drawing.Size(48, 18);
	this.lblPreactPct.TabIndex = 30;
	this.lblPreactPct.Text = "% Error";
	this.lblPreactPct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// txtPreactVal
	// 
	this.txtPreactVal.Location = new System.Drawing.Point(9, 88);
	this.txtPreactVal.Name = "txtPreactVal";
	this.txtPreactVal.Size = new System.Drawing.Size(72, 21);
	this.txtPreactVal.TabIndex = 29;
	this.txtPreactVal.Text = "";
	this.txtPreactVal.TextChanged += new System.EventHandler(this.txtPreactVal_TextChanged);
	this.txtPreactVal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPreactVal_KeyPress);
	this.txtPreactVal.Leave += new System.EventHandler(this.txtPreactVal_Leave);
	// 
	// lblPreactVal
	// 
	this.lblPreactVal.Location = new System.Drawing.Point(9, 72);
	this.lblPreactVal.Name = "lblPreactVal";
	this.lblPreactVal.Size = new System.Drawing.Size(72, 18);
	this.lblPreactVal.TabIndex = 28;
	this.lblPreactVal.Text = "Value";
	this.lblPreactVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// cboPreact
	// 
	this.cboPreact.Location = new System.Drawing.Point(80, 40);
	this.cboPreact.Name = "cboPreact";
	this.cboPreact.Size = new System.Drawing.Size(80, 21);
	this.cboPreact.TabIndex = 17;
	this.cboPreact.SelectedIndexChanged += new System.EventHandler(this.cboPreact_SelectedIndexChanged);
	// 
	// label5
	// 
	this.label5.Location = new System.Drawing.Point(8, 41);
	this.label5.Name = "label5";
	this.label5.Size = new System.Drawing.Size(54, 18);
	this.label5.TabIndex = 16;
	this.label5.Text = "Preact:";
	this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// txtHyster
	// 
	this.txtHyster.Location = new System.Drawing.Point(80, 13);
	this.txtHyster.Name = "txtHyster";
	this.txtHyster.Size = new System.Drawing.Size(80, 21);
	this.txtHyster.TabIndex = 15;
	this.txtHyster.Text = "";
	this.txtHyster.TextChanged += new System.EventHandler(this.txtHyster_TextChanged);
	this.txtHyster.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHyster_KeyPress);
	this.txtHyster.Leave += new System.EventHandler(this.txtHyster_Leave);
	// 
	// lblHyster
	// 
	this.lblHyster.Location = new System.Drawing.Point(8, 14);
	this.lblHyster.Name = "lblHyster";
	this.lblHyster.Size = new System.Drawing.Size(60, 18);
	this.lblHyster.TabIndex = 14;
	this.lblHyster.Text = "Hysteresis:";
	this.lblHyster.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// grpLowerActions
	// 
	this.grpLowerActions.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
	this.grpLowerActions.Controls.Add(this.chkAlarm);
	this.grpLowerActions.Controls.Add(this.cboAccess);
	this.grpLowerActions.Controls.Add(this.lblAccess);
	this.grpLowerActions.Controls.Add(this.cboPushTare);
	this.grpLowerActions.Controls.Add(this.lblPushTare);
	this.grpLowerActions.Controls.Add(this.cboPushPrint);
	this.grpLowerActions.Controls.Add(this.lblPushPrint);
	this.grpLowerActions.Controls.Add(this.cboPushAccum);
	this.grpLowerActions.Controls.Add(this.lblPushAccum);
	this.grpLowerActions.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
	this.grpLowerActions.Location = new System.Drawing.Point(8, 272);
	this.grpLowerActions.Name = "grpLowerActions";
	this.grpLowerActions.Size = new System.Drawing.Size(168, 160);
	this.grpLowerActions.TabIndex = 15;
	this.grpLowerActions.TabStop = false;
	// 
	// chkAlarm
	// 
	this.chkAlarm.BackColor = System.Drawing.SystemColors.Control;
	this.chkAlarm.Location = new System.Drawing.Point(16, 136);
	this.chkAlarm.Name = "chkAlarm";
	this.chkAlarm.Size = new System.Drawing.Size(96, 18);
	this.chkAlarm.TabIndex = 20;
	this.chkAlarm.Text = " Alarm";
	this.chkAlarm.CheckedChanged += new System.EventHandler(this.chkAlarm_CheckedChanged);
	// 
	// cboAccess
	// 
	this.cboAccess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	this.cboAccess.Location = new System.Drawing.Point(80, 103);
	this.cboAccess.Name = "cboAccess";
	this.cboAccess.Size = new System.Drawing.Size(80, 21);
	this.cboAccess.TabIndex = 19;
	this.cboAccess.SelectedIndexChanged += new System.EventHandler(this.cboAccess_SelectedIndexChanged);
	// 
	// lblAccess
	// 
	this.lblAccess.Location = new System.Drawing.Point(7, 104);
	this.lblAccess.Name = "lblAccess";
	this.lblAccess.Size = new System.Drawing.Size(70, 18);
	this.lblAccess.TabIndex = 18;
	this.lblAccess.Text = "Access:";
	this.lblAccess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// cboPushTare
	// 
	this.cboPushTare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	this.cboPushTare.Location = new System.Drawing.Point(80, 74);
	this.cboPushTare.Name = "cboPushTare";
	this.cboPushTare.Size = new System.Drawing.Size(80, 21);
	this.cboPushTare.TabIndex = 17;
	this.cboPushTare.SelectedIndexChanged += new System.EventHandler(this.cboPushTare_SelectedIndexChanged);
	// 
	// lblPushTare
	// 
	this.lblPushTare.Location = new System.Drawing.Point(7, 75);
	this.lblPushTare.Name = "lblPushTare";
	this.lblPushTare.Size = new System.Drawing.Size(70, 18);
	this.lblPushTare.TabIndex = 16;
	this.lblPushTare.Text = "Push Tare:";
	this.lblPushTare.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// cboPushPrint
	// 
	this.cboPushPrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	this.cboPushPrint.Location = new System.Drawing.Point(80, 45);
	this.cboPushPrint.Name = "cboPushPrint";
	this.cboPushPrint.Size = new System.Drawing.Size(80, 21);
	this.cboPushPrint.TabIndex = 15;
	this.cboPushPrint.SelectedIndexChanged += new System.EventHandler(this.cboPushPrint_SelectedIndexChanged);
	// 
	// lblPushPrint
	// 
	this.lblPushPrint.Location = new System.Drawing.Point(7, 46);
	this.lblPushPrint.Name = "lblPushPrint";
	this.lblPushPrint.Size = new System.Drawing.Size(70, 18);
	this.lblPushPrint.TabIndex = 14;
	this.lblPushPrint.Text = "Push Print:";
	this.lblPushPrint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// cboPushAccum
	// 
	this.cboPushAccum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	this.cboPushAccum.Location = new System.Drawing.Point(80, 16);
	this.cboPushAccum.Name = "cboPushAccum";
	this.cboPushAccum.Size = new System.Drawing.Size(80, 21);
	this.cboPushAccum.TabIndex = 13;
	this.cboPushAccum.SelectedIndexChanged += new System.EventHandler(this.cboPushAccum_SelectedIndexChanged);
	// 
	// lblPushAccum
	// 
	this.lblPushAccum.Location = new System.Drawing.Point(8, 17);
	this.lblPushAccum.Name = "lblPushAccum";
	this.lblPushAccum.Size = new System.Drawing.Size(70, 18);
	this.lblPushAccum.TabIndex = 12;
	this.lblPushAccum.Text = "Push Accum:";
	this.lblPushAccum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	// 
	// grpLowerBlank
	// 
	this.grpLowerBlank.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
	this.grpLowerBlank.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
	this.grpLowerBlank.Location = new System.Drawing.Point(8, 272);
	this.grpLowerBlank.Name = "grpLowerBlank";
	this.grpLowerBlank.Size = new System.Drawing.Size(168, 160);
	this.grpLowerBlank.TabIndex = 11;
	this.grpLowerBlank.TabStop = false;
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
	this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	this.Name = "SetpointsControl";
	this.Size = new System.Drawing.Size(704, 504);
	this.Panel1.ResumeLayout(false);
	this.Panel2.ResumeLayout(false);
	this.Panel3.ResumeLayout(false);
	this.grpUpperWeight.ResumeLayout(false);
	this.grpUpperOverlap.ResumeLayout(false);
	this.grpUpperConditional.ResumeLayout(false);
	this.grpLowerPreact.ResumeLayout(false);
	this.grpLowerActions.ResumeLayout(false);
	this.ResumeLayout(false);
}
#endregion

    /// <summary>
    /// Undoes what the constructors and CreateFlowChart hooked up. Removing a newly created
    /// delegate still works, because delegate equality compares the target and the method.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {   
            m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
            
            //unregister aftnodeselect event
            if (m_flowChart != null)
            {
                m_flowChart.Click -= new EventHandler(this.AfterNodeSelect);
                m_flowChart.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.Flow_MouseDown);
                m_flowChart.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.Flow_MouseUp);
                m_flowChart.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.Flow_MouseMove);
            }

            //clean up any resources being used
            if (m_parentToolbar != null)
            {
                IChildStatus statusBar = m_parentToolbar as IChildStatus;
                // Clears the mode text that the insert and swap buttons put in the status bar.
                if (statusBar != null) statusBar.UpdateStatusText("");
                m_parentToolbar.ToolBarButtonClicked -= new ToolBarButtonClickedEventHandler(ToolBarButton_Clicked);
                
                //Remove Toolbar Button controls and Images
                
                try 
                {
                    //Remove the buttons, seperators
                    m_parentToolbar.RemoveToolbarButton(m_viewFreeRunningLinksButton);
                    m_parentToolbar.RemoveToolbarButton(m_seperatorButton);
                    m_parentToolbar.RemoveToolbarButton(m_viewRelativeLinksButton);
                    m_parentToolbar.RemoveToolbarButton(m_insertModeButton);
                    m_parentToolbar.RemoveToolbarButton(m_swapModeButton);

                    //Remove the custom images from the image list
                    try { m_parentToolbar.RemoveImage(m_imageIndexSwapMode); }
                    catch (Exception) {}
                    // Swap, insert, relative, then free is the reverse of the order the images
                    // were added. If removing one shifts later indices down, the higher stored
                    // indices are therefore removed first.
                    try { m_parentToolbar.RemoveImage(m_imageIndexInsertMode); }
                    catch (Exception) {}
                    try { m_parentToolbar.RemoveImage(m_imageIndexRelativeLinks); }
                    catch (Exception) {}
                    try { m_parentToolbar.RemoveImage(m_imageIndexFreeRunningLinks); }
                    catch (Exception) {}
                }
                catch (Exception) { }
            }
            if (components != null) 
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Fills every option combo box from the matching list on m_setpoints. Each box is cleared
    /// first, so later calls from the batching wizard or an indicator read do not duplicate items.
    /// Only cboGlobalBatching gets a selection here; LoadCurrentSetpoint selects the rest.
    /// </summary>
    private void LoadData()
	{
        // Only the first call finds these null; later calls keep whichever groups are showing.
        if (m_currentUpperGroup == null)
        {
            m_currentUpperGroup = grpUpperBlank;
            m_currentLowerGroup = grpLowerBlank;
        }

        cboGlobalBatching.Items.Clear();
        cboGlobalBatching.Items.AddRange(m_setpoints.GlobalBatchingList.HumanReadableArray);
        // FindStringExact returns -1 when the text is not in the list, and SelectedIndex -1 leaves
        // the box with no selection.
        cboGlobalBatching.SelectedIndex = cboGlobalBatching.FindStringExact(m_setpoints.GlobalBatching);

        cboKind.Items.Clear();
        cboKind.Items.AddRange(m_setpoints.KindList.HumanReadableArray);

        cboTrip.Items.Clear();
        cboTrip.Items.AddRange(m_setpoints.TripList.HumanReadableArray);

        cboDigOutWt.Items.Clear();
        // One digital output list feeds three boxes, one in each upper group, because each
        // setpoint kind shows only one of those groups.
        cboDigOutWt.Items.AddRange(m_setpoints.DigitalOutputList.HumanReadableArray);

        cboRelNbr.Items.Clear();
        cboRelNbr.Items.AddRange(m_setpoints.RelativeNumberList.HumanReadableArray);

        cboStart.Items.Clear();
        cboStart.Items.AddRange(m_setpoints.StartList.HumanReadableArray);

        cboEnd.Items.Clear();
        cboEnd.Items.AddRange(m_setpoints.EndList.HumanReadableArray);

        cboDigOutOvr.Items.Clear();
        cboDigOutOvr.Items.AddRange(m_setpoints.DigitalOutputList.HumanReadableArray);

        cboDigOutCon.Items.Clear();
        cboDigOutCon.Items.AddRange(m_setpoints.DigitalOutputList.HumanReadableArray);

        cboPushAccum.Items.Clear();
        cboPushAccum.Items.AddRange(m_setpoints.PushAccumList.HumanReadableArray);

        cboPushPrint.Items.Clear();
        cboPushPrint.Items.AddRange(m_setpoints.PushPrintList.HumanReadableArray);

        cboPushTare.Items.Clear();
        cboPushTare.Items.AddRange(m_setpoints.PushTareList.HumanReadableArray);

        cboAccess.Items.Clear();
        cboAccess.Items.AddRange(m_setpoints.AccessList.HumanReadableArray);
        
        cboPreact.Items.Clear();
        cboPreact.Items.AddRange(m_setpoints.PreactList.HumanReadableArray);

    }

    /// <summary>
    /// Copies the active setpoint into the panel. It picks the group boxes for the setpoint's kind,
    /// fills that group's fields and the lower fields the kind allows, sets whether New and Remove
    /// are available, then sets enabled states. Fields in groups that are not shown keep their
    /// previous text.
    /// </summary>
    private void LoadCurrentSetpoint()
    {   
        //used to prevent an infinite loop when updating the property controls
        Setpoint currentSetpoint = m_setpoints.GetActiveSetpoint();

        // m_isLoading is true on entry only when the constructor raised it, since this method
        // lowers it before returning; that first call resets both slots to the blank groups.
        if (m_isLoading)
        {
            grpUpperWeight.Visible = false;
            grpUpperOverlap.Visible = false;
            grpUpperConditional.Visible = false;
            grpUpperBlank.Visible = true;

            grpLowerPreact.Visible = false;
            grpLowerActions.Visible = false;
            grpLowerBlank.Visible = true;
        }

        // Raised before any control is touched, so each SelectedIndexChanged or TextChanged fired
        // below returns without writing the shown value back.
        m_isLoading = true;
        cboGlobalBatching.SelectedIndex = cboGlobalBatching.FindStringExact(m_setpoints.GlobalBatching);
        cboKind.SelectedIndex = cboKind.FindStringExact(m_setpoints.GetKindName(currentSetpoint.Kind));
        // With no configured setpoints the number badge is blanked and turned grey.
        if (m_setpoints.ConfiguredCount > 0)
        {
            lblSptNumber.BackColor = System.Drawing.SystemColors.Info;
            lblSptNumber.Text = "# " + currentSetpoint.Number.ToString(CultureInfo.CurrentCulture);
        }
        else
        {
            lblSptNumber.BackColor = System.Drawing.SystemColors.Control;
            lblSptNumber.Text = "";
        }
        ShowGroup(currentSetpoint.Kind);

        //Upper Panel
        if (m_setpoints.IsWeightSetpoint(currentSetpoint.Kind))
        {
            // Weight kinds also fill the preact fields, which live in the lower preact group that
            // only weight kinds can open.
            cboTrip.SelectedIndex = cboTrip.FindStringExact(m_setpoints.Trip);
            txtValueWt.Text = m_setpoints.Value.ToString(CultureInfo.CurrentCulture);
            txtBandVal.Text = m_setpoints.BandValue.ToString(CultureInfo.CurrentCulture);
            cboDigOutWt.SelectedIndex = cboDigOutWt.FindStringExact(m_setpoints.DigitalOutput);
            cboRelNbr.SelectedIndex = cboRelNbr.FindStringExact(m_setpoints.RelativeNumber);
            chkBatch.Checked = m_setpoints.IsBatchSetpoint(currentSetpoint.Number);
            cboPreact.SelectedIndex = cboPreact.FindStringExact(m_setpoints.Preact);
            txtHyster.Text = m_setpoints.Hysteresis.ToString(CultureInfo.CurrentCulture);
            txtPreactVal.Text = m_setpoints.PreactValue.ToString(CultureInfo.CurrentCulture);
            txtPreactBand.Text = m_setpoints.PreactBand.ToString(CultureInfo.CurrentCulture);
            txtPreactCount.Text = m_setpoints.PreactCount.ToString(CultureInfo.CurrentCulture);
            txtPreactPct.Text = m_setpoints.PreactAdjust.ToString(CultureInfo.CurrentCulture);
            txtPreactWait.Text = m_setpoints.PreactStability.ToString(CultureInfo.CurrentCulture);
            
        }
        else if (m_setpoints.IsOverlappedSetpoint(currentSetpoint.Kind))
        {
            // The overlapped group's value box takes only whole numbers in its handler.
            txtValueOvr.Text = m_setpoints.Value.ToString(CultureInfo.CurrentCulture);
            cboStart.SelectedIndex = cboStart.FindStringExact(m_setpoints.Start);
            cboEnd.SelectedIndex = cboEnd.FindStringExact(m_setpoints.End);
            cboDigOutOvr.SelectedIndex = cboDigOutOvr.FindStringExact(m_setpoints.DigitalOutput);
        }
        else if (m_setpoints.IsConditionalSetpoint(currentSetpoint.Kind) || m_setpoints.IsBatchControlSetpoint(currentSetpoint.Kind))
        {
            // Conditional and batch-control kinds both use the conditional group.
            txtValueCon.Text = m_setpoints.Value.ToString(CultureInfo.CurrentCulture);
            cboDigOutCon.SelectedIndex = cboDigOutCon.FindStringExact(m_setpoints.DigitalOutput);
        }

        //Lower Panel
        if (m_setpoints.IsActionAllowed(currentSetpoint.Kind))
        {
            // Action and alarm fields are loaded only when the kind permits them; otherwise they
            // keep earlier values and SetControlStates disables them.
            cboPushAccum.SelectedIndex = cboPushAccum.FindStringExact(m_setpoints.PushAccum);
            cboPushPrint.SelectedIndex = cboPushPrint.FindStringExact(m_setpoints.PushPrint);
            cboPushTare.SelectedIndex = cboPushTare.FindStringExact(m_setpoints.PushTare);
        }
        if (m_setpoints.IsAlarmAllowed(currentSetpoint.Kind))
        {
            chkAlarm.Checked = m_setpoints.IsAlarmOn();
        }
        // Access is loaded for every kind.
        cboAccess.SelectedIndex = cboAccess.FindStringExact(m_setpoints.Access);

        // GetFirstFreeSetpoint returns 0 when no number is free, which is also the value
        // btnNew_Click checks for.
        btnNew.Enabled = (m_setpoints.GetFirstFreeSetpoint() > 0)?  true : false;
        btnRemove.Enabled = (m_setpoints.ConfiguredCount > 0)?  true : false;
        
        // Lowered before SetControlStates, which changes only enabled states, button labels and
        // group visibility, and writes no data.
        m_isLoading = false;
        SetControlStates(currentSetpoint);
    }

    /// <summary>
    /// Chooses the upper group for a kind and adjusts the lower slot, then hides the old group and
    /// shows the new one only in a slot that changed. Example: switching from Gross with the preact
    /// group open to Timer shows the overlap group above, blanks the lower slot and turns
    /// "&lt;&lt;Preact" back into "Preact&gt;&gt;".
    /// </summary>
    private void ShowGroup(SetpointKind kind)
    {
        Control lastUpperGroup = m_currentUpperGroup;
        Control lastLowerGroup = m_currentLowerGroup;

        // Defaults: actions can open for every kind except Off, and preact only for weight kinds.
        btnActions.Enabled = true;
        btnPreact.Enabled = false;

        switch(kind)
        {
            // Off blanks both slots and resets both toggle labels, whichever group was open.
            case SetpointKind.Off:  
                btnActions.Enabled = false;
                m_currentUpperGroup = grpUpperBlank;
                m_currentLowerGroup = grpLowerBlank;
                SetButton(btnPreact);
                SetButton(btnActions);
                break;
            case SetpointKind.Timer:
            case SetpointKind.Concur:
                m_currentUpperGroup = grpUpperOverlap;
                break;
            case SetpointKind.Gross:
            case SetpointKind.Net:
            case SetpointKind.PositiveRelative:
            case SetpointKind.NegativeRelative:
            case SetpointKind.PercentRelative:
                m_currentUpperGroup = grpUpperWeight;
                btnPreact.Enabled = true;
                break;
            // Every other kind, including conditional and batch-control kinds, uses the
            // conditional group.
            default:
                m_currentUpperGroup = grpUpperConditional;
                break;
        }

        // The preact group belongs with the weight group, so it closes when the new kind is not a
        // weight kind; an open actions group stays open across kinds.
        if (m_currentUpperGroup != grpUpperWeight && m_currentLowerGroup == grpLowerPreact)
        {
            m_currentLowerGroup = grpLowerBlank;
            SetButton(btnPreact);
        }
        
        if (lastUpperGroup != m_currentUpperGroup)
        {
            lastUpperGroup.Visible = false;
            m_currentUpperGroup.Visible = true;
        }
        if (lastLowerGroup != m_currentLowerGroup)
        {
            lastLowerGroup.Visible = false;
            m_currentLowerGroup.Visible = true;
        }
    } 

    /// <summary>
    /// Returns an open toggle label to its closed form by dropping its first two characters and
    /// appending "&gt;&gt;". Labels that do not start with '&lt;' are left alone. Example:
    /// "&lt;&lt;Actions " becomes "Actions &gt;&gt;", and "&lt;&lt;Preact" becomes
    /// "Preact&gt;&gt;".
    /// </summary>
    private void SetButton(ButtonBase button)
    {
        string label = button.Text;
        if (label.StartsWith("<"))
        {
            label = label.Remove(0,2) + ">>";
            button.Text = label;
        }
    }

    /// <summary>
    /// Enables or disables fields according to the kind and the current trip and preact choices.
    /// The trip and preact handlers rerun it, so the panel reacts as soon as either changes.
    /// </summary>
    private void SetControlStates(Setpoint currentSetpoint)
    {
        if (m_setpoints.IsWeightSetpoint(currentSetpoint.Kind))
        {
            // A trip whose text ends in BAND, in any case, enables the band value and rules out
            // preact.
            bool enabled = currentSetpoint.Trip.ToUpper().EndsWith("BAND");
            txtBandVal.Enabled = enabled;
            lblBandVal.Enabled = enabled;
            if (enabled)
            {
                // If the preact group is open it is closed here. Its label then starts "<<", so
                // removing two characters and adding ">>" gives back "Preact>>".
                if (m_currentLowerGroup == grpLowerPreact)
                {
                    string label = btnPreact.Text;
                    label = label.Remove(0,2) + ">>";

                    grpLowerPreact.Visible = false;
                    grpLowerBlank.Visible = true;
                    m_currentLowerGroup = grpLowerBlank;
                    btnPreact.Text = label;
                }
                btnPreact.Enabled = false;
            } 
            else
            {
                btnPreact.Enabled = true;
                // Any preact mode other than OFF, compared without regard to case, enables the
                // preact value.
                enabled = (string.Compare(currentSetpoint.Preact, "OFF", true) != 0)? true: false;
                lblPreactVal.Enabled = enabled;
                txtPreactVal.Enabled = enabled;
                // Only LEARN and FLOW also use the bandwidth, percent, wait and count fields.
                enabled = (string.Compare(currentSetpoint.Preact, "LEARN", true) == 0 || 
                    string.Compare(currentSetpoint.Preact, "FLOW", true) == 0)? true: false;
                lblPreactBand.Enabled = enabled;
                lblPreactPct.Enabled = enabled;
                lblPreactWait.Enabled = enabled;
                lblPreactCount.Enabled = enabled;
                txtPreactBand.Enabled = enabled;
                txtPreactPct.Enabled = enabled;
                txtPreactWait.Enabled = enabled;
                txtPreactCount.Enabled = enabled;
            }
            
            // The Relative To box is enabled only for relative kinds.
            if (m_setpoints.IsRelativeSetpoint(currentSetpoint.Kind))
            {
                lblRelNbr.Enabled = true;
                cboRelNbr.Enabled = true;
            }
            else
            {
                lblRelNbr.Enabled = false;
                cboRelNbr.Enabled = false;
            }
               
        }
        else if (m_setpoints.IsConditionalSetpoint(currentSetpoint.Kind))
        {
            // Conditional kinds disable the value box. Batch-control kinds share the same group
            // but fall into the else branch, so their value stays editable.
            lblValueCon.Enabled = false;
            txtValueCon.Enabled = false;
        }
        else
        {
            lblValueCon.Enabled = true;
            txtValueCon.Enabled = true;
        }

        // The push actions and the alarm are enabled by kind on every call, even when their group
        // is not open.
        bool actionAllowed = (m_setpoints.IsActionAllowed(currentSetpoint.Kind))? true : false;
        lblPushAccum.Enabled = actionAllowed;
        lblPushPrint.Enabled = actionAllowed;
        lblPushTare.Enabled = actionAllowed;
        cboPushAccum.Enabled = actionAllowed;
        cboPushPrint.Enabled = actionAllowed;
        cboPushTare.Enabled = actionAllowed;

        chkAlarm.Enabled = (m_setpoints.IsAlarmAllowed(currentSetpoint.Kind))? true : false;
    }

    /// <summary>
    /// Builds the AddFlow chart inside Panel4 with label editing, node sizing, link stretching and
    /// drawing of new links or nodes all turned off. Click and mouse events drive selection and
    /// drag-to-reorder. Default links are highlight-coloured with an unfilled clear arrow, and the
    /// free and relative links override the style for each link.
    /// </summary>
    private void CreateFlowChart()
    {
        m_flowChart = new Lassalle.Flow.AddFlow();
        m_flowChart.Parent = Panel4;
        m_flowChart.Dock = DockStyle.Fill;
        m_flowChart.AutoScroll = true;
        m_flowChart.BackColor = System.Drawing.SystemColors.Window;
        m_flowChart.CanLabelEdit = false;
        m_flowChart.CanSizeNode = false;
        m_flowChart.CanStretchLink = false;
        m_flowChart.CanDrawLink = false;
        m_flowChart.CanDrawNode = false;
        m_flowChart.Click += new EventHandler(this.AfterNodeSelect);
        m_flowChart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Flow_MouseDown);
        m_flowChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Flow_MouseUp);
        m_flowChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Flow_MouseMove);
        m_flowChart.DefLinkProp.ArrowDst.Style = ArrowStyle.ASClear;
        m_flowChart.DefLinkProp.ArrowDst.Angle = ArrowAngle.ANormal;
        m_flowChart.DefLinkProp.ArrowDst.Filled = false;
        m_flowChart.DefLinkProp.DrawColor = System.Drawing.SystemColors.Highlight;
    }

    /// <summary>
    /// Rebuilds the chart from the data on every call. Each setpoint that is not Off gets one
    /// SetpointNode. Batch setpoints go in rows at the top, joined in number order, and non-batch
    /// setpoints go in rows below. Free-running and relative links are added when their toggles are
    /// on. Callers run it after any edit that changes kinds, batch membership, start, end, relative
    /// references or order.
    /// </summary>
    private void DrawFlowChart()
    {
        // The first call creates the chart; later calls only clear its nodes.
        if (m_flowChart == null) CreateFlowChart();
        else m_flowChart.Nodes.Clear();

        ArrayList batchNodes = new ArrayList(m_setpoints.SetpointsCount);
        ArrayList nonBatchNodes = new ArrayList(m_setpoints.SetpointsCount);
        ArrayList relativeNodes = new ArrayList(m_setpoints.SetpointsCount);

        //all nodes will be indexed according to their setpoint numbers
        SetpointNode[] tempNodes = new SetpointNode[m_setpoints.SetpointsCount];

        // lastY ends up as the top of the non-batch area; i and currentX count positions in the
        // current batch row and non-batch row.
        int lastY = 10;
        int currentX = 0;
        int currentY = 10;
        int i = 0;

        // Row counters start at 1 for the first row, and each wrap increments them before the new
        // row's y is computed.
        int dropPoint = 1;
        int nonBatchDropPoint = 1;
        int baseDropPoint = 10;

        for (int curSpt=1; curSpt <= m_setpoints.SetpointsCount; curSpt++)
        {
            // Off setpoints get no node and leave null in tempNodes, which the link code checks
            // for.
            if (m_setpoints.GetSetpoint(curSpt).Kind == SetpointKind.Off) continue;
            SetpointNode snode = new SetpointNode(curSpt, m_setpoints);
            tempNodes[curSpt-1] = snode;

            if (m_setpoints.IsBatchSetpoint(curSpt)) batchNodes.Add( snode );
            else nonBatchNodes.Add( snode );

            if (m_setpoints.IsRelativeSetpoint(m_setpoints.GetSetpoint(curSpt).Kind)) relativeNodes.Add( snode );
        }
    
        //draw all primary links
        foreach (SetpointNode node in batchNodes )
        {
            //determine if this node will be placed to the right of the previous
            if ( ((-10) + (node.Size.Width + 20) * (i+2) + node.Size.Width) > m_flowChart.Size.Width )
            {
                // Worked wrap test with node width 60 and chart width 400: position i=2 gives -10
                // + 80*4 + 60 = 370 and fits at x = 170, but i=3 gives 450 > 400. Each row
                // therefore holds three nodes, at x = 10, 90 and 170.
                dropPoint++;
                // Row n (n = dropPoint) has y = 10 + 20n + h(n-1); with height 40 the second row
                // is at 10 + 40 + 40 = 90. This first node of the row is placed 10 above that.
                currentY = baseDropPoint + 20 * dropPoint + (int)node.Size.Height * (dropPoint-1);

                //place the node vertically - no need to adjust link positions because they'll only be affected in the X plane
                node.Location = new PointF(10, currentY - 10);

                //link this node to the last in the previous row
                SetpointNode temp = ((SetpointNode)batchNodes[batchNodes.IndexOf(node)-1]);
                // The last node of the row just finished is moved down by 10. The i = 1 that
                // follows puts the next node beside this one, which took position 0.
                temp.Location = new PointF(temp.Location.X, temp.Location.Y + 10);
                //default to the first node in the row
                i = 1;
            }
            else
            {
                // Within a row, x = 10 + (w + 20) * i, leaving a 20-pixel gap between nodes.
                node.Location = new PointF(10 + (node.Size.Width + 20) * i, currentY);
                i++;
            }

            m_flowChart.Nodes.Add(node);
            // Recomputed for each node, so after the loop it is the bottom of the last batch row
            // plus an 80-pixel gap; with no batch nodes it stays 10.
            lastY = currentY + (int)node.Size.Height;
            lastY += 80;
        }

        currentY = lastY;
        //draw non-batch nodes
        foreach (SetpointNode node in nonBatchNodes)
        {
            //determine if this node will be placed to the right of the previous
            if ( ((-10) + (node.Size.Width + 20) * (currentX+2) + node.Size.Width) > m_flowChart.Size.Width )
            {
                nonBatchDropPoint++;
                // Non-batch rows wrap by the same test, with row n at lastY + 20n + h(n-1). Unlike
                // in the batch rows, the first node of a new row is not raised.
                currentY = lastY + 20 * nonBatchDropPoint + (int)node.Size.Height * (nonBatchDropPoint-1);
                
                //place the node vertically
                node.Location = new PointF(10, currentY);
                // This node takes position 0, so the next one goes at position 1.
                currentX = 1;
            }
            else
            {
                node.Location = new PointF(10 + (node.Size.Width + 20) * currentX, currentY);
                currentX++;
            }
            m_flowChart.Nodes.Add(node);
        }

        //must have at least 2 nodes to draw batch links
        if ( batchNodes.Count > 1 )
        {
            // Each link joins batch node j to j+1, so n batch nodes give n-1 links in
            // setpoint-number order.
            for (int j=0; j<batchNodes.Count; j++)
            {
                if (j + 1 >= batchNodes.Count) break;
                //get the two nodes to attach
                Node lastNode = (Node)batchNodes[j];
                Node nextNode = (Node)batchNodes[j+1];
                //set the link's properties, and attach the nodes
                Link batchSetpointLink = new Link();
                batchSetpointLink.Line = new Lassalle.Flow.Line(LineStyle.LStraight, false, false);
                batchSetpointLink.Selectable = false;
                m_flowChart.AddLink(batchSetpointLink, lastNode, nextNode);
            }
        }

        //draw free running links
        if (m_showFreeLinks)
        {
            foreach (SetpointNode node in nonBatchNodes)
            {
                // Overlapped setpoints get two dotted green links, one to their start setpoint and
                // one to their end setpoint, and only when both of those have nodes.
                if ( m_setpoints.IsOverlappedSetpoint(node.Setpoint.Kind) )
                {
                    // Start and End are setpoint numbers, so they index tempNodes after
                    // subtracting one.
                    Node startNode = tempNodes[node.Setpoint.Start-1];
                    Node endNode = tempNodes[node.Setpoint.End-1];

                    Link freeRunningLink = new Link();
                    freeRunningLink.Line = new Lassalle.Flow.Line(LineStyle.LStraight, false, false);
                    freeRunningLink.DashStyle = DashStyle.Dot;
                    freeRunningLink.DrawColor = System.Drawing.Color.Green;
                    freeRunningLink.Selectable = false;

                    Link freeRunningLink2 = new Link();
                    freeRunningLink2.Line = new Lassalle.Flow.Line(LineStyle.LStraight, false, false);
                    freeRunningLink2.DashStyle = DashStyle.Dot;
                    freeRunningLink2.DrawColor = System.Drawing.Color.Green;
                    freeRunningLink2.Selectable = false;

                    if (startNode != null && endNode != null)
                    {
                        m_flowChart.AddLink(freeRunningLink, node, startNode);
                        m_flowChart.AddLink(freeRunningLink2, node, endNode);
                    }
                }
                else
                {
                    // Every other non-batch setpoint gets a dotted link from its node back to
                    // itself.
                    Link freeRunningLink = new Link();
                    freeRunningLink.Line = new Lassalle.Flow.Line(LineStyle.LStraight, false, false);
                    freeRunningLink.DashStyle = DashStyle.Dot;
                    freeRunningLink.DrawColor = System.Drawing.Color.Green;
                    freeRunningLink.Selectable = false;

                    m_flowChart.AddLink(freeRunningLink, node, node);
                }
            }
        }

        //draw relative links
        if (m_showRelativeLinks)
        {
            foreach (SetpointNode node in relativeNodes)
            {
                //get the node that will be referenced
                Node relNode = tempNodes[node.Setpoint.RelativeNumber-1];

                // The red dash-dot link with a default arrow points from the relative setpoint to
                // the one it refers to; it is skipped when that setpoint is Off and has no node.
                Link relativeLink = new Link();
                relativeLink.ArrowDst.Style = ArrowStyle.ASDefault;
                relativeLink.Line = new Lassalle.Flow.Line(LineStyle.LStraight, false, false);
                relativeLink.DashStyle = DashStyle.DashDot;
                relativeLink.DrawColor = System.Drawing.Color.Red;
                relativeLink.Selectable = false;

                if (relNode != null) m_flowChart.AddLink(relativeLink, node, relNode);
            }
        }

    }
    
    /// <summary>
    /// Finds the node of the active setpoint by linear search; returns null when that setpoint has
    /// no node, for example when it is Off.
    /// </summary>
    private SetpointNode GetCurrentNode()
    {
        SetpointNode retNode = null;
        int currSptNumber = m_setpoints.GetActiveSetpoint().Number;
        foreach (SetpointNode node in m_flowChart.Nodes)
        {
            if (node.SetpointNumber == currSptNumber) 
            {
                retNode = node;
                break;
            }
        }
        return retNode;
    }

    //Handles download error - does not display a message to the user as this is an expected error for
    // setpoint configurations with no digital I/O available
    private bool DownloadScreenErrHandler(System.String command)
    {
        // The command text is ignored; this is passed to SendToIndicator as its
        // DownloadErrorHandlerCallback.
        return true; //Continue loading
    }

    #region IBatchWizard Members

    /// <summary>
    /// Runs the batching wizard modally. Only on OK are the option lists, the chart and the panel
    /// rebuilt from the changed data, in that order, and the user told what still needs
    /// configuring.
    /// </summary>
    void IBatchWizard.Show()
    {
        using (BatchingWizardForm wizard = new BatchingWizardForm(m_indicator))
        {
            if(wizard.ShowDialog(this) == DialogResult.OK)
            {
                LoadData();
                DrawFlowChart();
                LoadCurrentSetpoint();
            
                MessageBox.Show(this, "The newly created setpoints require digital I/O, and target weight configuration.");
            }
        }
    }

    #endregion

    #region " IChildView Members "

    /// <summary>
    /// ControllerGraphics shows the editor and chart panels and disposes the text view. Any other
    /// view hides them and shows GetTextViewData as plain text. The text box is built only when
    /// none exists, so switching between two text views keeps the first text.
    /// </summary>
    void IChildView.SetView(ChildViewType newView)
    {
        // Layout is suspended while controls are added or removed, and resumed with an immediate
        // layout at the end.
        this.SuspendLayout();
        if(newView == ChildViewType.ControllerGraphics)
        {
            if (m_rtfTextView != null)
            {
                m_rtfTextView.Visible = false;
                Panel2.Controls.Remove(m_rtfTextView);
                m_rtfTextView.Dispose();
                m_rtfTextView = null;
            }
            Panel3.Visible = true;
            Panel4.Visible = true;
        }
        else
        {
            if (m_rtfTextView == null)
            {
                Panel3.Visible = false;
                Panel4.Visible = false;

                m_rtfTextView = new RichTextBox();
                m_rtfTextView.Dock = DockStyle.Fill;
                m_rtfTextView.BorderStyle = BorderStyle.None;
                this.Panel2.Controls.Add(m_rtfTextView);
                string configFile = m_setpoints.GetTextViewData();
        
                m_rtfTextView.Text = configFile;
                m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                m_rtfTextView.Visible = true;
            }
        }
        this.ResumeLayout(true);
    }

    #endregion

    #region " IReloadDefaults Members "

    /// <summary>
    /// Resets the data to defaults, redraws the chart, then shows setpoint 1 in the panel.
    /// </summary>
    public void ReloadDefaults()
    {
        m_setpoints.ReloadDefaults();
        DrawFlowChart();
        m_setpoints.ActivateSetpoint(1);
        LoadCurrentSetpoint();     //load the first setpoint by default
    }

    #endregion
   
    #region "IChildPrint Members"

    /// <summary>
    /// Hands the request to m_setpoints when its runtime type implements an interface named
    /// IChildPrint, matched without regard to case; otherwise returns an empty string.
    /// </summary>
    string IChildPrint.GetPrintData(IPrintController pc)
	{
		string printData = "";
		if( m_setpoints.GetType().GetInterface("IChildPrint", true) != null )
		{
			printData = ((IChildPrint)m_setpoints).GetPrintData(pc);
		}
		return printData;
	}

    #endregion
    
    #region " IChildSync Members "

    /// <summary>
    /// Sends the setpoints with DownloadScreenErrHandler as the error callback and returns whatever
    /// SendToIndicator reports.
    /// </summary>
    bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
    {
        DownloadErrorHandlerCallback m_cb = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
        return m_setpoints.SendToIndicator(indicatorComm, m_cb);
    }

    /// <summary>
    /// Reads the setpoints back, refreshes the panel, refills the option lists, refreshes the panel
    /// again against the new lists and redraws; it returns true regardless of the read.
    /// </summary>
    bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
    {
        m_setpoints.GetFromIndicator(indicatorComm);
        LoadCurrentSetpoint();
        LoadData();
        LoadCurrentSetpoint();
        DrawFlowChart();
        return true;
    }

    #endregion

    #region " Settings event handling code "
    
    /// <summary>
    /// Keeps the title tile in step with the application settings.
    /// </summary>
    private void SettingsChanged(object sender, EventArgs e)
    {
        lblTitle.TileImage = m_settings.TileBackgrounds;
        lblTitle.TileImageIndex = m_settings.TileImageIndex;
    }

    #endregion

#region " Event Handlers "

    /// <summary>
    /// Runs on any click on the chart. When the selected item is a SetpointNode, the current
    /// highlight moves from the old node to the new one, that setpoint is activated and the panel
    /// is reloaded; any other selection changes nothing.
    /// </summary>
    private void AfterNodeSelect(object sender, EventArgs e)
    {
        if (m_flowChart.SelectedItem != null && m_flowChart.SelectedItem is SetpointNode)
        {
            SetpointNode oldNode = GetCurrentNode();
            if (oldNode != null) oldNode.SwitchCurrent(false);

            SetpointNode newNode = (SetpointNode)m_flowChart.SelectedItem;
            m_setpoints.ActivateSetpoint(newNode.SetpointNumber);
            newNode.SwitchCurrent(true);

            LoadCurrentSetpoint();
        }
    }
    
    /// <summary>
    /// Starts a drag when the pointer is on a node and the chart has at least two nodes. It records
    /// the node's position in Nodes and puts the node at the top of the z-order. The casts rely on
    /// every node being a SetpointNode, as DrawFlowChart adds only those.
    /// </summary>
    private void Flow_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        if (m_flowChart.PointedItem != null && m_flowChart.PointedItem is Lassalle.Flow.Node && m_flowChart.Nodes.Count>1)
        {
            SetpointNode startNode = (SetpointNode)m_flowChart.PointedItem;

            int index = 0;
            while (index < m_flowChart.Nodes.Count)
            {
                SetpointNode curNode = m_flowChart.Nodes[index] as SetpointNode;
                if (curNode != null && curNode.Equals(startNode)) break;
                index++;
            }
            m_activeNode = index;

            //bring node to the front
            startNode.ZOrder = m_flowChart.Nodes.Count-1;
        }
    }
    
    /// <summary>
    /// While a drag is active, finds the first other node whose rectangle intersects the dragged
    /// one and makes it the single gold drop target. Colours change only when that index differs
    /// from m_overlapNode, so moving within one target does no repainting. Leaving all nodes
    /// restores the old target to the control colour and sets m_overlapNode to -1.
    /// </summary>
    private void Flow_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        if (m_activeNode > -1)
        {
            SetpointNode moveNode = (SetpointNode)m_flowChart.Nodes[m_activeNode];
            
            int count = 0;
            int currentOverlapField = -1;
            while (count < m_flowChart.Nodes.Count)
            {
                SetpointNode node = (SetpointNode)m_flowChart.Nodes[count];
                if (!node.Equals(moveNode))
                {
                    if ( moveNode.Rect.IntersectsWith(node.Rect) )
                    {
                        currentOverlapField = count;
                        break;
                    }
                }
                count++;
            }

            if (currentOverlapField != -1 || m_overlapNode != -1)
            {
                //only change nodes colors if the overlap node changes
                if (currentOverlapField != m_overlapNode)
                {
                    if (m_overlapNode != -1)
                    {
                        //refresh overlap node to original color
                        SetpointNode tmp = (SetpointNode)m_flowChart.Nodes[m_overlapNode];
                        tmp.FillColor = SystemColors.Control;
                        tmp.Refresh();
                        m_overlapNode = -1;
                    }
                    if (currentOverlapField != -1)
                    {
                        //highlight current overlap node
                        ((SetpointNode)m_flowChart.Nodes[currentOverlapField]).FillColor = System.Drawing.Color.Gold;
                        m_overlapNode = currentOverlapField;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Ends a drag released over a node. If MouseMove left a highlighted target, its colour is
    /// restored and the data is reordered from the dragged setpoint to the target: Insert mode
    /// calls MoveSetpoints, Swap mode calls SwapSetpoints. The target number is then activated, the
    /// panel is reloaded, and the redraw places every node afresh.
    /// </summary>
    private void Flow_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        bool changed = false;
        if (m_flowChart.PointedItem != null && m_flowChart.PointedItem is Lassalle.Flow.Node && m_activeNode != -1)
        {
            SetpointNode moveNode = (SetpointNode)m_flowChart.Nodes[m_activeNode];
            int count = 0;
            while (count < m_flowChart.Nodes.Count)
            {
                SetpointNode node = (SetpointNode)m_flowChart.Nodes[count];
                if (!node.Equals(moveNode))
                {
                    if ( moveNode.Rect.IntersectsWith(node.Rect) ) break;
                }
                count++;
            }
            
            if (m_overlapNode != -1)
            {
                //refresh overlap node to original color on MouseOut
                SetpointNode tmp = (SetpointNode)m_flowChart.Nodes[m_overlapNode];
                tmp.FillColor = SystemColors.Control;

                SetpointNode newNode = new SetpointNode(tmp.SetpointNumber, m_setpoints);
                newNode.Setpoint = tmp.Setpoint;

                
                // Example: dragging setpoint 5 onto setpoint 2 passes fromSpt = 5 and toSpt = 2,
                // and afterwards setpoint number 2 is active.
                int fromSpt = moveNode.SetpointNumber;
                int toSpt = tmp.SetpointNumber;

                if (m_dropMode == DropMode.Insert)
                {
                    m_setpoints.MoveSetpoints(fromSpt, toSpt);
                    changed = true;
                }
                else
                {
                    m_setpoints.SwapSetpoints(fromSpt, toSpt);
                    changed = true;
                }

                m_setpoints.ActivateSetpoint(tmp.SetpointNumber);
                LoadCurrentSetpoint();
            }
            // Both indexes are reset whether or not a drop happened, ready for the next MouseDown.
            m_overlapNode = -1;
            m_activeNode = -1;
            if (changed) DrawFlowChart();

        }
    }

    /// <summary>
    /// Edits the active setpoint's notes in a modal form; the text is written back only on OK.
    /// </summary>
    private void btnNotes_Click(object sender, System.EventArgs e)
    {
        using(SetpointNotesForm notesForm = new SetpointNotesForm())
        {
            notesForm.Notes = m_setpoints.GetActiveSetpoint().SetpointDetails;
            if (notesForm.ShowDialog(this) == DialogResult.OK)
                m_setpoints.GetActiveSetpoint().SetpointDetails = notesForm.Notes;
        }
    }

    /// <summary>
    /// Converts the active setpoint to the chosen kind, reloads the panel so it picks the new
    /// groups, and redraws, since Off setpoints have no node and the kind decides the links.
    /// </summary>
    private void cboKind_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (!m_isLoading)
        {
            SetpointKind kind = m_setpoints.GetKindByName(cboKind.Text); 
            m_setpoints.ChangeKind(kind);
            LoadCurrentSetpoint();
            DrawFlowChart();
        }
    }

    /// <summary>
    /// Toggles the actions group in the lower slot. Opening: "Actions &gt;&gt;" has its first
    /// '&gt;' at 8, so removing two characters gives "Actions " and the label becomes
    /// "&lt;&lt;Actions ". The group that was open is hidden and the preact label is reset. Closing
    /// turns "&lt;&lt;Actions " back into "Actions &gt;&gt;" and shows the blank group.
    /// </summary>
    private void btnActions_Click(object sender, System.EventArgs e)
    {   
        string label = btnActions.Text;
        if (label.EndsWith(">>"))
        {
            int indexOf = label.IndexOf(">");
            if (indexOf >= 0)
            {
                string str = label.Remove(indexOf,2);
                label = "<<" + str;
                m_currentLowerGroup.Visible = false;
                grpLowerActions.Visible = true;
                m_currentLowerGroup = grpLowerActions;
                SetButton(btnPreact);
            }
        }
        else if (label.StartsWith("<"))
        {
            label = label.Remove(0,2) + ">>";

            grpLowerActions.Visible = false;
            grpLowerBlank.Visible = true;
            m_currentLowerGroup = grpLowerBlank;
        }

        btnActions.Text = label;
    }

    /// <summary>
    /// The same toggle for the preact group: "Preact&gt;&gt;" opens as "&lt;&lt;Preact" and closes
    /// back to "Preact&gt;&gt;". Opening resets the actions label, because the two groups share one
    /// slot.
    /// </summary>
    private void btnPreact_Click(object sender, System.EventArgs e)
    {   
        string label = btnPreact.Text;
        if (label.EndsWith(">>"))
        {
            int indexOf = label.IndexOf(">");
            if (indexOf >= 0)
            {
                string str = label.Remove(indexOf,2);
                label = "<<" + str;
                m_currentLowerGroup.Visible = false;
                grpLowerPreact.Visible = true;
                m_currentLowerGroup = grpLowerPreact;
                SetButton(btnActions);
            }
        }
        else if (label.StartsWith("<"))
        {
            label = label.Remove(0,2) + ">>";

            grpLowerPreact.Visible = false;
            grpLowerBlank.Visible = true;
            m_currentLowerGroup = grpLowerBlank;
        }

        btnPreact.Text = label;
    }

    /// <summary>
    /// Lets the user choose a kind, then gives it to the first free setpoint number, activating
    /// that number first because ChangeKind works on the active setpoint. When no number is free
    /// (0), the panel and chart are still refreshed but no setpoint changes.
    /// </summary>
    private void btnNew_Click(object sender, System.EventArgs e)
    {
        using(SetpointAddForm addForm = new SetpointAddForm(m_setpoints))
        {
            if (addForm.ShowDialog(this) == DialogResult.OK)
            {
                SetpointKind newKind = addForm.SelectedSetpointKind;
                int newSptNumber = m_setpoints.GetFirstFreeSetpoint();
                if (newSptNumber != 0)
                {
                    m_setpoints.ActivateSetpoint(newSptNumber);
                    m_setpoints.ChangeKind(newKind);
                }
                LoadCurrentSetpoint();
                DrawFlowChart();
            }
        }
    }

    /// <summary>
    /// ClearSetpoint gets the number read before clearing, and ChangeActiveSetpoint is given the
    /// same number to choose the next active setpoint; the panel and chart are refreshed
    /// afterwards.
    /// </summary>
    private void btnRemove_Click(object sender, System.EventArgs e)
    {   
        //remove current setpoint
        int delSpt = m_setpoints.GetActiveSetpoint().Number;
        m_setpoints.ClearSetpoint(delSpt);
        
        //move to the first available setpoint
        m_setpoints.ChangeActiveSetpoint(delSpt);
        LoadCurrentSetpoint();
        DrawFlowChart();
    }
    
    /// <summary>
    /// Writes the trip and reruns SetControlStates at once, because band trips enable the band
    /// value and close the preact group.
    /// </summary>
    private void cboTrip_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (!m_isLoading)
        {
            m_setpoints.Trip = cboTrip.Text;
            SetControlStates(m_setpoints.GetActiveSetpoint());
        }
    }

    /// <summary>
    /// The preact mode decides which preact fields are enabled, so states are recomputed after the
    /// write.
    /// </summary>
    private void cboPreact_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (!m_isLoading)
        {
            m_setpoints.Preact = cboPreact.Text;
            SetControlStates(m_setpoints.GetActiveSetpoint());
        }
    }

    /// <summary>
    /// Convert.ToInt32 turns false into 0 and true into 1, which indexes BatchList, so its first
    /// entry is stored when unchecked and its second when checked. The chart is redrawn because
    /// batch setpoints are placed and linked apart from the rest.
    /// </summary>
    private void chkBatch_CheckedChanged(object sender, System.EventArgs e)
    {
        if (!m_isLoading)
        {
            int index = Convert.ToInt32(chkBatch.Checked);

            m_setpoints.Batch = m_setpoints.BatchList.HumanReadableArray[index];
            DrawFlowChart();
        }
    }

    /// <summary>
    /// Parses on every keystroke using the current culture. Empty, non-numeric or overflowing text,
    /// or a value the setter rejects by throwing, shows the error icon and leaves the stored value
    /// unchanged.
    /// </summary>
    private void txtValueWt_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            if (!m_isLoading)
            {
                m_setpoints.Value = Convert.ToSingle(txtValueWt.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtValueWt, "");
            }
        }
        catch
        {
            ErrorProvider1.SetIconAlignment(txtValueWt, ErrorIconAlignment.MiddleLeft);
            ErrorProvider1.SetError(txtValueWt, "Value out of range");
        }
    }

    /// <summary>
    /// Replaces whatever was typed with the stored value. Setting Text fires TextChanged, whose
    /// successful parse clears any error icon.
    /// </summary>
    private void txtValueWt_Leave(object sender, System.EventArgs e)
    {
        txtValueWt.Text = m_setpoints.Value.ToString(CultureInfo.CurrentCulture);
    }
    
    /// <summary>
    /// Backspace always passes. Other keys are dropped once the text has one character more than
    /// the maximum weight printed in the current culture. Example: a maximum of 99999 prints as 5
    /// characters, so six characters are allowed and further keys are dropped.
    /// </summary>
    private void txtValueWt_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (e.KeyChar != (char)Keys.Back)
        {
            if (txtValueWt.Text.Length >= m_setpoints.MaxWeightValue.ToString(CultureInfo.CurrentCulture).Length+1) 
                e.Handled = true;
        }
    }
    
    /// <summary>
    /// Same parse-and-flag scheme as the weight value, writing BandValue.
    /// </summary>
    private void txtBandVal_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            if (!m_isLoading)
            {
                m_setpoints.BandValue = Convert.ToSingle(txtBandVal.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtBandVal, "");
            }
        }
        catch
        {
            ErrorProvider1.SetIconAlignment(txtBandVal, ErrorIconAlignment.MiddleLeft);
            ErrorProvider1.SetError(txtBandVal, "BandVal out of range");
        }
    }

    /// <summary>
    /// Restores the stored band value in the same way as txtValueWt_Leave, which clears a stale
    /// error through TextChanged.
    /// </summary>
    private void txtBandVal_Leave(object sender, System.EventArgs e)
    {
        txtBandVal.Text = m_setpoints.BandValue.ToString(CultureInfo.CurrentCulture);
    }
    
    /// <summary>
    /// Band values share the weight length limit: the digit count of MaxWeightValue plus one.
    /// </summary>
    private void txtBandVal_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (e.KeyChar != (char)Keys.Back)
        {
            if (txtBandVal.Text.Length >= m_setpoints.MaxWeightValue.ToString(CultureInfo.CurrentCulture).Length+1) 
                e.Handled = true;
        }
    }

    /// <summary>
    /// All three digital output boxes write the same DigitalOutput property; only the box in the
    /// visible group can be changed by the user.
    /// </summary>
    private void cboDigOutWt_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (!m_isLoading) m_setpoints.DigitalOutput = cboDigOutWt.Text;
    }

    /// <summary>
    /// Redraws so the relative links follow the new reference.
    /// </summary>
    private void cboRelNbr_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (!m_isLoading) 
        {
            m_setpoints.RelativeNumber = cboRelNbr.Text;
            DrawFlowChart();
        }
    }
    /// <summary>
    /// Overlapped setpoints take a whole number; Convert.ToInt32 rejects text such as 1.5, which
    /// then shows the error icon.
    /// </summary>
    private void txtValueOvr_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            if (!m_isLoading)
            {
                m_setpoints.Value = Convert.ToInt32(txtValueOvr.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtValueOvr, "");
            }
        }
        catch
        {
            ErrorProvider1.SetIconAlignment(txtValueOvr, ErrorIconAlignment.MiddleLeft);
            ErrorProvider1.SetError(txtValueOvr, "Value out of range");
        }
    }

    private void txtValueOvr_Leave(object sender, System.EventArgs e)
    {
        txtValueOvr.Text = m_setpoints.Value.ToString(CultureInfo.CurrentCulture);
    }
    
    /// <summary>
    /// The limit is the digit count of MaxTimeValue with no extra character, unlike the weight
    /// fields; a maximum of 9999, for example, allows four characters.
    /// </summary>
    private void txtValueOvr_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (e.KeyChar != (char)Keys.Back)
        {
            if (txtValueOvr.Text.Length >= m_setpoints.MaxTimeValue.ToString(CultureInfo.CurrentCulture).Length) 
                e.Handled = true;
        }
    }

    /// <summary>
    /// Redraws so the free-running links follow the new start setpoint.
    /// </summary>
    private void cboStart_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (!m_isLoading)
        {
            m_setpoints.Start = cboStart.Text;
            DrawFlowChart();
        }
    }

    /// <summary>
    /// Redraws so the free-running links follow the new end setpoint.
    /// </summary>
    private void cboEnd_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (!m_isLoading)
        {
            m_setpoints.End = cboEnd.Text;
            DrawFlowChart();
        }
    }

    private void cboDigOutOvr_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (!m_isLoading) m_setpoints.DigitalOutput = cboDigOutOvr.Text;
    }

    private void cboDigOutCon_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (!m_isLoading)
        { 
            m_setpoints.DigitalOutput = cboDigOutCon.Text;
        }
    }

    /// <summary>
    /// The conditional value is a whole number, parsed as in the overlapped group.
    /// </summary>
    private void txtValueCon_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            if (!m_isLoading)
            {
                m_setpoints.Value = Convert.ToInt32(txtValueCon.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtValueCon, "");
            }
        }
        catch
        {
            ErrorProvider1.SetIconAlignment(txtValueCon, ErrorIconAlignment.MiddleLeft);
            ErrorProvider1.SetError(txtValueCon, "Value out of range");
        }
    }

    private void txtValueCon_Leave(object sender, System.EventArgs e)
    {
        txtValueCon.Text = m_setpoints.Value.ToString(CultureInfo.CurrentCulture);
    }
    
    /// <summary>
    /// Uses the same time-value length limit as the overlapped value box.
    /// </summary>
    private void txtValueCon_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (e.KeyChar != (char)Keys.Back)
        {
            if (txtValueCon.Text.Length >= m_setpoints.MaxTimeValue.ToString(CultureInfo.CurrentCulture).Length) 
                e.Handled = true;
        }
    }

    /// <summary>
    /// The action boxes write straight through unless the panel is loading.
    /// </summary>
    private void cboPushAccum_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (!m_isLoading) m_setpoints.PushAccum = cboPushAccum.Text;
    }

    private void cboPushPrint_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (!m_isLoading) m_setpoints.PushPrint = cboPushPrint.Text;
    }

    private void cboPushTare_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (!m_isLoading) m_setpoints.PushTare = cboPushTare.Text;
    }

    /// <summary>
    /// Access is written for any kind, matching LoadCurrentSetpoint, which loads it for every kind.
    /// </summary>
    private void cboAccess_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (!m_isLoading) m_setpoints.Access = cboAccess.Text;
    }

    /// <summary>
    /// Uses the same bool-to-index mapping as the batch box, here on AlarmList.
    /// </summary>
    private void chkAlarm_CheckedChanged(object sender, System.EventArgs e)
    {
        if (!m_isLoading)
        {
            int index = Convert.ToInt32(chkAlarm.Checked);
            m_setpoints.Alarm = m_setpoints.AlarmList.HumanReadableArray[index];
        }
    }

    /// <summary>
    /// Hysteresis is a decimal value under the weight length limit.
    /// </summary>
    private void txtHyster_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            if (!m_isLoading)
            {
                m_setpoints.Hysteresis = Convert.ToSingle(txtHyster.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtHyster, "");
            }
        }
        catch
        {
            ErrorProvider1.SetIconAlignment(txtHyster, ErrorIconAlignment.MiddleLeft);
            ErrorProvider1.SetError(txtHyster, "Value out of range");
        }
    }

    private void txtHyster_Leave(object sender, System.EventArgs e)
    {
        txtHyster.Text = m_setpoints.Hysteresis.ToString(CultureInfo.CurrentCulture);
    }
    
    private void txtHyster_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (e.KeyChar != (char)Keys.Back)
        {
            if (txtHyster.Text.Length >= m_setpoints.MaxWeightValue.ToString(CultureInfo.CurrentCulture).Length+1) 
                e.Handled = true;
        }
    }

    
    /// <summary>
    /// Preact value follows the decimal parse-and-flag pattern.
    /// </summary>
    private void txtPreactVal_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            if (!m_isLoading)
            {
                m_setpoints.PreactValue = Convert.ToSingle(txtPreactVal.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtPreactVal, "");
            }
        }
        catch
        {
            ErrorProvider1.SetIconAlignment(txtPreactVal, ErrorIconAlignment.MiddleLeft);
            ErrorProvider1.SetError(txtPreactVal, "Value out of range");
        }
    }

    private void txtPreactVal_Leave(object sender, System.EventArgs e)
    {
        txtPreactVal.Text = m_setpoints.PreactValue.ToString(CultureInfo.CurrentCulture);
    }
    
    private void txtPreactVal_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (e.KeyChar != (char)Keys.Back)
        {
            if (txtPreactVal.Text.Length >= m_setpoints.MaxWeightValue.ToString(CultureInfo.CurrentCulture).Length+1) 
                e.Handled = true;
        }
    }
    
    private void txtPreactBand_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            if (!m_isLoading)
            {
                m_setpoints.PreactBand = Convert.ToSingle(txtPreactBand.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtPreactBand, "");
            }
        }
        catch
        {
            ErrorProvider1.SetIconAlignment(txtPreactBand, ErrorIconAlignment.MiddleLeft);
            ErrorProvider1.SetError(txtPreactBand, "Value out of range");
        }
    }

    /// <summary>
    /// Parameterless ToString also formats with the current culture, so this matches the
    /// culture-aware parse in TextChanged.
    /// </summary>
    private void txtPreactBand_Leave(object sender, System.EventArgs e)
    {
        txtPreactBand.Text = m_setpoints.PreactBand.ToString();
    }
    
    private void txtPreactBand_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (e.KeyChar != (char)Keys.Back)
        {
            if (txtPreactBand.Text.Length >= m_setpoints.MaxWeightValue.ToString().Length+1) 
                e.Handled = true;
        }
    }
    
    /// <summary>
    /// The percent adjustment is a whole number; MaxPercent's digit count caps its length, so a
    /// maximum of 100 allows three characters.
    /// </summary>
    private void txtPreactPct_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            if (!m_isLoading)
            {
                m_setpoints.PreactAdjust = Convert.ToInt32(txtPreactPct.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtPreactPct, "");
            }
        }
        catch
        {
            ErrorProvider1.SetIconAlignment(txtPreactPct, ErrorIconAlignment.MiddleLeft);
            ErrorProvider1.SetError(txtPreactPct, "Value out of range");
        }
    }

    private void txtPreactPct_Leave(object sender, System.EventArgs e)
    {
        txtPreactPct.Text = m_setpoints.PreactAdjust.ToString();
    }
    
    private void txtPreactPct_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (e.KeyChar != (char)Keys.Back)
        {
            if (txtPreactPct.Text.Length >= m_setpoints.MaxPercent.ToString().Length) 
                e.Handled = true;
        }
    }
    
    /// <summary>
    /// The wait time is a whole number capped by the digit count of MaxTimeValue.
    /// </summary>
    private void txtPreactWait_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            if (!m_isLoading)
            {
                m_setpoints.PreactStability = Convert.ToInt32(txtPreactWait.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtPreactWait, "");
            }
        }
        catch
        {
            ErrorProvider1.SetIconAlignment(txtPreactWait, ErrorIconAlignment.MiddleLeft);
            ErrorProvider1.SetError(txtPreactWait, "Value out of range");
        }
    }

    private void txtPreactWait_Leave(object sender, System.EventArgs e)
    {
        txtPreactWait.Text = m_setpoints.PreactStability.ToString();
    }
    
    private void txtPreactWait_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (e.KeyChar != (char)Keys.Back)
        {
            if (txtPreactWait.Text.Length >= m_setpoints.MaxTimeValue.ToString().Length) 
                e.Handled = true;
        }
    }

    /// <summary>
    /// The preact count is a whole number capped by the digit count of MaxPreactCount.
    /// </summary>
    private void txtPreactCount_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            if (!m_isLoading)
            {
                m_setpoints.PreactCount = Convert.ToInt32(txtPreactCount.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtPreactCount, "");
            }
        }
        catch
        {
            ErrorProvider1.SetIconAlignment(txtPreactCount, ErrorIconAlignment.MiddleLeft);
            ErrorProvider1.SetError(txtPreactCount, "Value out of range");
        }
    }

    private void txtPreactCount_Leave(object sender, System.EventArgs e)
    {
        txtPreactCount.Text = m_setpoints.PreactCount.ToString();
    }
    
    private void txtPreactCount_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (e.KeyChar != (char)Keys.Back)
        {
            if (txtPreactCount.Text.Length >= m_setpoints.MaxPreactCount.ToString().Length) 
                e.Handled = true;
        }
    }


    /// <summary>
    /// Disabling the timer first makes this a one-shot: the first chart is drawn on this tick,
    /// after the constructor has returned.
    /// </summary>
    private void timer1_Tick(object sender, System.EventArgs e)
    {
        timer1.Enabled = false;
        DrawFlowChart();
    }
#endregion

#region IParentToolbar Event Handling
    /// <summary>
    /// Handles clicks on the four custom buttons; any other toolbar button matches none of the
    /// tests and is ignored. The link toggles flip their flag and redraw. Insert and swap work as a
    /// pair: the clicked one is forced pushed and the other released, so clicking an already pushed
    /// mode keeps it pushed, and the status bar names the mode.
    /// </summary>
    private void ToolBarButton_Clicked(object sender, ToolBarButtonClickedEventArgs e)
    {
        //free running links
        if (e.button == m_viewFreeRunningLinksButton)
        {
            m_showFreeLinks = !m_showFreeLinks;
            DrawFlowChart();
        }
        //relative setpoint links
        if (e.button == m_viewRelativeLinksButton)
        {
            m_showRelativeLinks = !m_showRelativeLinks;
            DrawFlowChart();
        }
        //Insert mode button
        if (e.button == m_insertModeButton)
        {
            m_dropMode = DropMode.Insert; //insert mode
            e.button.Pushed = true;
            m_swapModeButton.Pushed = false;
            IChildStatus statusBar = m_parentToolbar as IChildStatus;
            if (statusBar != null) statusBar.UpdateStatusText("Insert");
        }
        //Swap mode button
        if (e.button == m_swapModeButton)
        {
            m_dropMode = DropMode.Swap; //swap mode
            e.button.Pushed = true;
            m_insertModeButton.Pushed = false;
            IChildStatus statusBar = m_parentToolbar as IChildStatus;
            if (statusBar != null) statusBar.UpdateStatusText("Swap");
        }
    }
#endregion
/// <summary>
/// The global batching mode is written straight through unless the panel is loading.
/// </summary>
private void cboGlobalBatching_SelectedIndexChanged(object sender, System.EventArgs e)
{
    if (!m_isLoading) m_setpoints.GlobalBatching = cboGlobalBatching.Text;
}

} //class
} //namespace

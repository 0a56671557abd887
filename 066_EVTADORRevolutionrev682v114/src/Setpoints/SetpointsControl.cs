/*
 * Edits a collection of indicator setpoints through two tabs. The overview tab draws each setpoint
 * whose kind is not OFF as a node in an AddFlow chart, and the details tab binds one selected
 * setpoint's parameters to list, text, check and time controls. LoadData copies the current
 * setpoint into the controls under the m_isLoading flag, and SetControlStates then enables only
 * the controls that apply to its kind. The change handlers write each edit straight back into the
 * setpoint's commands. DrawFlowChart rebuilds all nodes and links from the collection, and
 * dragging one node onto another moves or swaps the two setpoints according to the drop mode
 * chosen on the optional parent toolbar. Selecting a node, the arrow buttons, and adding or
 * removing setpoints all change m_currentSetpoint, after which the code reloads the controls and
 * usually redraws the chart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;
using Lassalle.Flow;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev682.v114.Base;
using EVTADOR.Revolution.rev682.v114.DigitalIO;
using EVTADOR.Revolution.rev682.v114.Properties;

namespace EVTADOR.Revolution.rev682.v114.Setpoints
{
    /// <summary>
    /// Implements the view, print, sync, reload-defaults and batch-wizard interfaces for its parent
    /// window. Each implementation forwards to the setpoint collection taken from the indicator,
    /// then refreshes the controls and the chart from it.
    /// </summary>
    public class SetpointsControl : UserControl, IChildView, IChildPrint, IChildSync, IReloadDefaults, IBatchWizard
    {
        #region Consts

        /// <summary>
        /// Parameter value used as the "no card" entry. Its display form heads both digital output
        /// lists, and a setpoint whose slot shows this text keeps the output point list disabled.
        /// </summary>
        private const string STR_NONE = "NONE";

        /// <summary>
        /// Machine value that marks a DIO channel as an output. LoadData compares it, ignoring
        /// case, against DIO.1#0 through DIO.4#0 to decide which cards and points to offer.
        /// </summary>
        private const string STR_DIO_OUTPUT = "OUTPUT";

        #endregion

        #region Fields
        private readonly Indicator m_indicator;

        //The image indexes
        private readonly int m_imageIdxFreeLinks = -1;
        /// <summary>
        /// These indexes, like the free-links one above, hold the positions returned by the parent
        /// toolbar's AddImage. The value stays -1 when no toolbar was given or AddImage threw, and
        /// the matching button then gets no image.
        /// </summary>
        private readonly int m_imageIdxInsertMode = -1;
        private readonly int m_imageIdxRelLinks = -1;
        private readonly int m_imageIdxSwapMode = -1;
        private readonly ToolBarButton m_insertModeButton;
        private readonly IParentToolbar m_parentToolbar;
        private readonly ToolBarButton m_seperatorButton;
        /// <summary>
        /// The indicator's setpoint collection, captured once in the constructor. All lookups by
        /// number or suffix, kind changes, moves, swaps, uploads and downloads go through it.
        /// </summary>
        private readonly SetpointCollection m_setpoints;
        private readonly AppSettings m_settings;
        private readonly ToolBarButton m_swapModeButton;
        private readonly ToolBarButton m_viewFreeRunningLinksButton;
        private readonly ToolBarButton m_viewRelativeLinksButton;
        /// <summary>
        /// Index into m_sptFlow.Nodes of the node pressed in Flow_MouseDown, or -1 when no drag is
        /// in progress. Flow_MouseUp resets it to -1.
        /// </summary>
        private int m_activeNodeNbr = -1;
        /// <summary>
        /// The setpoint shown on the details tab. It stays null until a node click, an arrow
        /// button, a new setpoint or opening the details tab selects one; while it is null,
        /// LoadData fills only the batching mode list.
        /// </summary>
        private Setpoint m_currentSetpoint;
        /// <summary>
        /// Set by the insert and swap toolbar buttons and read on drop in Flow_MouseUp. It starts
        /// as Insert, which matches the insert button being created already pushed.
        /// </summary>
        private DropMode m_dropMode = DropMode.Insert;
        /// <summary>
        /// True while LoadData copies values into the controls. The change handlers check it so
        /// that these programmatic changes are neither written back into the setpoint nor allowed
        /// to trigger further reloads and redraws.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Index in m_sptFlow.Nodes of the node currently painted gold as the drop target during a
        /// drag, or -1 when no node is highlighted.
        /// </summary>
        private int m_overlapNodeNbr = -1;
        /// <summary>
        /// Node whose NodeSelected flag was cleared when another node was chosen. It is recomputed
        /// from m_currentSetpoint just before each change of selection.
        /// </summary>
        private SetpointNode m_previousNode;
        /// <summary>
        /// Text rendering of the setpoints that replaces the tab control in the text view. It is
        /// null while the graphics view is shown.
        /// </summary>
        private RichTextBox m_rtfTextView;
        /// <summary>
        /// Toggled by the toolbar. When set, DrawFlowChart adds green dotted links for the
        /// non-batch setpoints.
        /// </summary>
        private bool m_showFreeLinks;
        /// <summary>
        /// Toggled by the toolbar. When set, DrawFlowChart adds red dash-dot links from each
        /// relative setpoint to the setpoint it references.
        /// </summary>
        private bool m_showRelativeLinks;
        /// <summary>
        /// Chart created by the first DrawFlowChart call and reused afterwards; each later redraw
        /// only clears its nodes.
        /// </summary>
        private AddFlow m_sptFlow;
        private TextBox aliasTextBox;
        private ComboBox branch;
        internal Button btnNew;
        private Button btnRemove;
        internal CheckBox chkAlarm;

        //Action Controls
        internal CheckBox chkBatch;
        internal CheckBox clearAccumulator;
        internal CheckBox clearTare;
        private ComboBox cmbAccess;
        private ComboBox cmbEnd;
        private ComboBox cmbPushAccum;
        private ComboBox cmbPushPrint;
        private ComboBox cmbRelNbr;
        private ComboBox cmbStart;
        private ComboBox cmbTrip;
        private IContainer components;
        private ListBox digitalOutputCard;
        private ListBox digitalOutputPoint;
        private ErrorProvider ErrorProvider1;
        internal TextBox hysteresis;
        private ImageList imlParentToolbar;
        private Label label1;
        private Label label11;

        #region Label Controls

        private Label label17;
        private Label label18;
        private Label label19;
        private Label label2;
        private Label label20;
        private Label label21;
        private Label label23;
        private Label digitalOutputSenselabel;
        private Label label27;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label8;
        private Label label9;
        private Label lblAccess;
        private Label lblBandVal;
        private Label lblPushAccum;
        private Label lblPushPrint;
        private Label lblRelNbr;
        internal TileLabel lblTitle;
        private Label lblValueWt;
        internal Panel Panel1;
        internal Panel Panel2;

        //The Panel that contains the flowchart
        private Panel Panel4;

        #endregion

        private TextBox preactAdjust;
        private TextBox preactCount;
        private TextBox preactStability;
        private ListBox preactType;
        private TextBox preactValue;
        internal CheckBox pushTare;
        private TabControl tabControl1;
        private TabControl tabControl2;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private TabPage tabPage7;
        private Timer timer1;
        private DateTimePicker todDuration;

        #region DatePicker Controls

        private DateTimePicker todTime;

        #endregion

        private ToolTip toolTip1;
        internal TextBox txtBandVal;
        internal TextBox txtValueWt;
        internal CheckBox chkEnable;
        private ListBox digitalOutputSense;
        private ComboBox batchModeList;
        private Label label29;
        private Button btn_down;
        private Button btn_Up;
        private Label label30;
        private ComboBox cboKind;
        internal Label lblSptNumber;
        internal CheckBox chkReleasePeak; 
        #endregion

        #region Constructors

        /// <summary>
        /// Builds the controls, hooks the settings event for the title tile and loads the
        /// indicator's setpoints. No setpoint is current yet, so this first load fills only the
        /// batching mode list.
        /// </summary>
        public SetpointsControl(Indicator indicator)
        {
            // This must run first, because the following lines set properties on lblTitle, timer1
            // and other controls it creates.
            InitializeComponent();
            m_settings = AppSettings.Create();
            // Unsubscribed in Dispose, so the settings object stops holding a delegate to this
            // control once it is disposed.
            m_settings.SettingsChanged += SettingsChanged;
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
            m_indicator = indicator;
            // All later work reads this collection reference rather than going back to the
            // indicator.
            m_setpoints = m_indicator.Setpoints;
            LoadData();
            // The chart is not drawn here. The first timer tick draws it once and stops the timer,
            // so the first drawing runs from the message loop after the constructor has returned.
            timer1.Enabled = true;
        }

        /// <summary>
        /// Adds toolbar integration on top of the basic constructor: a separator, two toggle
        /// buttons for the link overlays and two buttons for the drop mode, all of which Dispose
        /// removes again.
        /// </summary>
        public SetpointsControl(Indicator indicator, IParentToolbar parentToolbar) : this(indicator)
        {
            // With a null toolbar, the button fields stay null and the link overlays and swap mode
            // cannot be switched on.
            if(parentToolbar != null)
            {
                m_parentToolbar = parentToolbar;
                // One handler serves every toolbar button; ToolBarButton_Clicked tells them apart
                // by comparing against the fields below.
                m_parentToolbar.ToolBarButtonClicked += ToolBarButton_Clicked;
                m_seperatorButton = new ToolBarButton { Style = ToolBarButtonStyle.Separator };

                // Use Try/Catch to allow the Toolbar to not support images and still work.
                try
                {
                    // Each image is added in its own try, so one failing call leaves only that
                    // index at -1. The images are taken from imlParentToolbar in the order free
                    // links, relative links, insert, swap.
                    m_imageIdxFreeLinks = m_parentToolbar.AddImage(imlParentToolbar.Images[0], Color.Transparent);
                }
                catch                
                {
                }
                try
                {
                    m_imageIdxRelLinks = m_parentToolbar.AddImage(imlParentToolbar.Images[1], Color.Transparent);
                }
                catch 
                {
                }
                try
                {
                    m_imageIdxInsertMode = m_parentToolbar.AddImage(imlParentToolbar.Images[2], Color.Transparent);
                }
                catch 
                {
                }
                try
                {
                    m_imageIdxSwapMode = m_parentToolbar.AddImage(imlParentToolbar.Images[3], Color.Transparent);
                }
                catch 
                {
                }

                // Create the Toolbar buttons.
                m_viewFreeRunningLinksButton = new ToolBarButton
                {
                    Style = ToolBarButtonStyle.ToggleButton,
                    ToolTipText = Resources.SetpointsControl_SetpointsControl_Toggle_Free_Running_Setpoint_Links
                };

                // A value of -1 means the image could not be added, so the button keeps its
                // default image index.
                if(m_imageIdxFreeLinks != -1)
                {
                    m_viewFreeRunningLinksButton.ImageIndex = m_imageIdxFreeLinks;
                }

                m_viewRelativeLinksButton = new ToolBarButton
                {
                    Style = ToolBarButtonStyle.ToggleButton,
                    ToolTipText = Resources.SetpointsControl_SetpointsControl_Toggle_Relative_Setpoint_Links
                };

                if(m_imageIdxRelLinks != -1)
                {
                    m_viewRelativeLinksButton.ImageIndex = m_imageIdxRelLinks;
                }

                // Default drop mode.
                m_insertModeButton = new ToolBarButton
                {
                    Style = ToolBarButtonStyle.ToggleButton,
                    ToolTipText = Resources.SetpointsControl_SetpointsControl_Insert_Mode,
                    Pushed = true
                };
                // The toolbar may not implement IChildStatus. In that case the cast throws, and
                // the status text is simply not shown.
                try
                {
                    ((IChildStatus)m_parentToolbar).UpdateStatusText(Resources.SetpointsControl_SetpointsControl_Insert);
                }
                catch
                {
                }

                if(m_imageIdxInsertMode != -1)
                {
                    m_insertModeButton.ImageIndex = m_imageIdxInsertMode;
                }


                m_swapModeButton = new ToolBarButton
                {
                    Style = ToolBarButtonStyle.ToggleButton,
                    ToolTipText = Resources.SetpointsControl_SetpointsControl_Swap_Mode
                };

                if(m_imageIdxSwapMode != -1)
                {
                    m_swapModeButton.ImageIndex = m_imageIdxSwapMode;
                }

                // Add the buttons to the toolbar.
                m_parentToolbar.AddToolbarButton(m_seperatorButton);
                m_parentToolbar.AddToolbarButton(m_viewFreeRunningLinksButton);
                m_parentToolbar.AddToolbarButton(m_viewRelativeLinksButton);
                m_parentToolbar.AddToolbarButton(m_insertModeButton);
                m_parentToolbar.AddToolbarButton(m_swapModeButton);
            }    
        }
        #endregion

        /// <summary>
        /// Runs the batching wizard modally for the indicator. Only when it ends with OK does the
        /// control refresh the New button, the detail controls and the chart, and then remind the
        /// user that the created setpoints still need digital I/O and target weight settings.
        /// </summary>
        void IBatchWizard.Show()
        {
            var batchWizardForm = new BatchingWizardForm(m_indicator);

            batchWizardForm.ShowDialog(this);

            if(batchWizardForm.DialogResult == DialogResult.OK)
            {
                // The wizard may have used up the free slots, so New stays enabled only if the
                // collection still reports a free setpoint.
                btnNew.Enabled = m_setpoints.ThereFreeSetpoints();
                LoadData();
                DrawFlowChart();
                MessageBox.Show(this, Resources.SetpointsControl_Show_The_newly_created_setpoints_require_digital_I_O__and_target_weight_configuration_);
            }
        }

        /// <summary>
        /// Returns the collection's own print data, or an empty string when there is no collection.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var retVal = "";

            // This assignment compiles only because the collection implements IChildPrint. Calling
            // through the interface reaches its implementation even if that implementation is
            // explicit.
            IChildPrint childPrint = m_setpoints;

            if (childPrint != null)
            {
                retVal = childPrint.GetPrintData(pc);
            }
            return retVal;
        }

        /// <summary>
        /// Downloads through the collection, passing DownloadScreenErrHandler as the per-command
        /// error callback. Returns false without sending when there is no collection; otherwise it
        /// returns the collection's result.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            return m_setpoints != null && m_setpoints.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        /// <summary>
        /// Uploads only after the user confirms, because the upload can take a long time. The
        /// method returns true whether the user confirms or declines, and after an upload the
        /// controls and chart are rebuilt from the new values.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
	        if (MessageBox.Show(Resources.SetpointsControl_FromIndicator_This_function_may_take_an_excessive_amount_of_time_to_finish_due_to_the_number_of_parameters_and_setpoints__Do_you_wish_to_continue_, Resources.SetpointsControl_FromIndicator_Continue_Upload_, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
	        {
                m_setpoints.GetFromIndicator(indicatorComm, true);
                LoadData();
                DrawFlowChart();
	        }
			return true;
        }

        /// <summary>
        /// Switches between the tabbed graphics view and a plain text view. The text box is created
        /// on the first switch to text and disposed on the switch back, so its text is a snapshot
        /// taken at creation; switching to text again while it exists keeps that old text.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended so that removing one control and showing the other are handled
            // in a single layout pass at ResumeLayout.
            SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    Panel2.Controls.Remove(m_rtfTextView);
                    // The field is cleared after disposal, so the next switch to text builds a new
                    // box with fresh data.
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabControl1.Visible = true;
            }
            else
            {
                if (m_rtfTextView == null)
                {
                    tabControl1.Visible = false;
                    m_rtfTextView = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
                    Panel2.Controls.Add(m_rtfTextView);
                    // The text is read once here and not updated while the text view stays open.
                    var txt = m_setpoints.GetTextViewData();
                    m_rtfTextView.Text = txt;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            ResumeLayout(true);
        }

        /// <summary>
        /// Resets the collection to its default values, then rebuilds the chart and the detail
        /// controls from it.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_setpoints.ReloadDefaults();
            DrawFlowChart();
            LoadData();
        }

        #region Event Handlers

        #region Button Events

        /// <summary>
        /// Asks for a setpoint kind, assigns it to the first free slot and makes that slot the
        /// current setpoint. If no slot is free, the current setpoint is unchanged, but the
        /// controls and chart are still reloaded.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            using(var form = new SetpointAddForm(m_setpoints))
            {
                if(form.ShowDialog(this) == DialogResult.OK)
                {
                    var theKind = form.SelectedSetpointType;

                    // The returned slot is null when every setpoint is in use.
                    var freeSetpoint = m_setpoints.GetFirstFreeSetpoint();

                    if (freeSetpoint != null)
                    {
                        m_currentSetpoint = freeSetpoint;
                        m_currentSetpoint.ChangeSetpointKind(theKind);
                        // Disables New once this addition has used the last free slot.
                        btnNew.Enabled = m_setpoints.ThereFreeSetpoints();
                    }
                    
                    LoadData();
                    DrawFlowChart();
                }
            }
        }

        /// <summary>
        /// Removal works by setting the kind to OFF, which frees the slot and drops its node from
        /// the next chart. m_currentSetpoint still points at that slot afterwards, so LoadData
        /// shows it with every detail control disabled by the OFF case.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if(m_currentSetpoint != null)
            {
                m_currentSetpoint.ChangeSetpointKind("OFF");
                // At least one slot is now free, so New is enabled without asking the collection.
                btnNew.Enabled = true;
                LoadData();
                DrawFlowChart();
            }
        }

        #endregion


        #region Parent Toolbar

        /// <summary>
        /// Keeps the title tile in step with the application settings whenever they change.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        #endregion

        /// <summary>
        /// One-shot timer: disabling it first means the chart is drawn only once from here; all
        /// later draws come from user actions.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            DrawFlowChart();
        }

        #endregion

        #region Private Methods

        #region General Methods

        /// <summary>
        /// Error callback for downloads. It returns false for every command and shows nothing; what
        /// false leads to is decided by the collection's download code.
        /// </summary>
        private static bool DownloadScreenErrHandler(string command)
        {
            return false;
        }

        #endregion

        #region Flowchart Creation & Link Events

        /// <summary>
        /// Rebuilds the whole chart from the collection. Setpoints 1 to MAX_SETPOINTS that are not
        /// OFF become nodes: batch setpoints are laid out first in rows from the top, and non-batch
        /// setpoints follow in rows below them. Batch nodes are chained with arrows in setpoint
        /// order, and the free-running and relative overlays are added only when their toolbar
        /// toggles are on. Every node is created anew, so positions from earlier drags are lost.
        /// </summary>
        private void DrawFlowChart()
        {
            // On the first call the chart control is created inside Panel4 and hooked to the mouse
            // events. Label editing, resizing, link stretching, and drawing new nodes or links are
            // all turned off, so the chart's content changes only through this method.
            if(m_sptFlow == null)
            {
                m_sptFlow = new AddFlow
                {
                    Parent = Panel4,
                    Dock = DockStyle.Fill,
                    AutoScroll = true,
                    BackColor = SystemColors.Window,
                    CanLabelEdit = false,
                    CanSizeNode = false,
                    CanStretchLink = false,
                    CanDrawLink = false,
                    CanDrawNode = false
                };
                m_sptFlow.Click += Flow_AfterNodeSelect;
                m_sptFlow.MouseDown += Flow_MouseDown;
                m_sptFlow.MouseUp += Flow_MouseUp;
                m_sptFlow.MouseMove += Flow_MouseMove;
                // Default link style, used by the batch chain: open 60-degree triangle arrows in
                // the highlight colour. The overlay links override the colour and dash style.
                m_sptFlow.DefLinkProp.ArrowDst.Style = ArrowStyle.Triangle;
                m_sptFlow.DefLinkProp.ArrowDst.Angle = ArrowAngle.Deg60;
                m_sptFlow.DefLinkProp.ArrowDst.Filled = false;
                m_sptFlow.DefLinkProp.DrawColor = SystemColors.Highlight;
            }
            else
            {
                // Later calls reuse the same control and only empty its node list before
                // rebuilding it.
                m_sptFlow.Nodes.Clear();
            }


            // Batch and non-batch nodes go into separate lists because they are placed in separate
            // bands. Relative nodes form a third list, used only for the relative overlay.
            var batchingNodes = new ArrayList(SetpointCollection.MAX_SETPOINTS);
            var nonBatchNodes = new ArrayList(SetpointCollection.MAX_SETPOINTS);
            var relativeNodes = new ArrayList(SetpointCollection.MAX_SETPOINTS);
            // Indexed by setpoint number minus one, so that links can find the node of a
            // referenced setpoint. Slots whose kind is OFF stay null.
            var setpointNodes = new SetpointNode[SetpointCollection.MAX_SETPOINTS];
            //Common variables
            int chartAreaBottom = 10;
            // Layout cursors: chartAreaBottom is the Y of the current batch row. rightXPosition
            // and lastRowLeftMost count the columns already used in the current batch row and
            // non-batch row. The row counters number rows from 1, and lastNonBatchNodeBottom
            // becomes the top of the non-batch band.
            int rightXPosition = 0;
            int lastRowLeftMost = 0;
            int batchRowCounter = 1;
            int nonBatchRowCounter = 1;
            int lastNonBatchNodeBottom = 10;

            Setpoint sptX;
            SetpointNode sptNodeX;

            for(int i = 1; i <= SetpointCollection.MAX_SETPOINTS; i++)
            {
                sptX = m_setpoints.GetSetpoint(i);

                // Only setpoints whose machine kind is OFF are left out; every other kind gets a
                // node, including ALWAYS and NEVER.
                if(sptX["SP.KIND"].MachineValue != "OFF")
                {
                    // The node is identified by the setpoint's command suffix and reads its data
                    // through the collection.
                    sptNodeX = new SetpointNode(sptX.CommandSuffix, m_setpoints);

                    setpointNodes[i - 1] = sptNodeX;

                    if(Setpoint.IsBatchSetpoint(sptX))
                    {
                        batchingNodes.Add(sptNodeX);
                    }
                    else
                    {
                        nonBatchNodes.Add(sptNodeX);
                    }

                    if(Setpoint.IsRelativeSetpoint(sptX))
                    {
                        relativeNodes.Add(sptNodeX);
                    }
                }
            }
            // Batch nodes run left to right and wrap when the test below exceeds the chart width.
            // With node width 100 and chart width 520: node 1 goes to x 10; node 2 passes the test
            // (-10 + 120*3 + 100 = 450) and goes to x 130; node 3 fails it (570 > 520) and wraps
            // to x 10 on row 2. The first node never wraps, because rightXPosition is still 0.
            foreach(SetpointNode nodeX in batchingNodes)
            {
                if(rightXPosition > 0 && -10 + (nodeX.Size.Width + 20) * (rightXPosition + 2) +
                   nodeX.Size.Width > m_sptFlow.Size.Width)
                {
                    batchRowCounter++;
                    // Each row's top grows by a 20-pixel gap plus one node height. With node
                    // height 60, row 2 gives rowBottom 50 and chartAreaBottom 50 + 60 = 110, and
                    // row 3 gives 70 + 120 = 190.
                    int rowBottom = 10 + (20 * batchRowCounter);

                    chartAreaBottom = rowBottom + (int)nodeX.Size.Height * (batchRowCounter - 1);

                    // The wrapping node sits 10 pixels above the rest of its row, which use
                    // chartAreaBottom itself.
                    nodeX.Location = new PointF(10, chartAreaBottom - 10);

                    // The node just before the wrap, the last one on the previous row, is moved
                    // down 10 pixels. IndexOf is at least 1 here, because the first node never
                    // takes this branch.
                    var previous = (SetpointNode)batchingNodes[batchingNodes.IndexOf(nodeX) - 1];
                    previous.Location = new PointF(previous.Location.X, previous.Location.Y + 10);

                    // The wrapped node takes column 0, so the next node goes to column 1.
                    rightXPosition = 1;
                }
                else
                {
                    // Columns are 20 pixels apart: column 2 of width-100 nodes starts at 10 +
                    // 120*2 = 250.
                    nodeX.Location = new PointF(10 + ((nodeX.Size.Width + 20)*rightXPosition), chartAreaBottom);
                    rightXPosition++;
                }

                m_sptFlow.Nodes.Add(nodeX);

                // Recomputed after each batch node, so after the loop it lies 80 pixels below the
                // last batch row. With no batch nodes it stays 10, and the non-batch band starts
                // at the top.
                lastNonBatchNodeBottom = chartAreaBottom + (int)nodeX.Size.Height + 80;
            }

            int locationY = lastNonBatchNodeBottom;

            // Same column rule as for batch nodes, but without the first-node exemption. In a
            // chart narrower than three node widths plus 30, even the first non-batch node takes
            // the wrap branch and starts on row 2.
            foreach(SetpointNode nodeX in nonBatchNodes)
            {
                if(-10 + (nodeX.Size.Width + 20) * (lastRowLeftMost + 2) +
                   nodeX.Size.Width > m_sptFlow.Size.Width)
                {
                    nonBatchRowCounter++;
                    // Rows are measured from the band top. With a band top of 150 and node height
                    // 60, row 2 sits at 150 + 40 + 60 = 250 and row 3 at 150 + 60 + 120 = 330.
                    int rowBottom = lastNonBatchNodeBottom + (20 * nonBatchRowCounter);
                    locationY = rowBottom + (int)nodeX.Size.Height * (nonBatchRowCounter - 1);
                    nodeX.Location = new PointF(10, locationY);

                    // The wrapped node occupies column 0, so the next non-batch node goes to
                    // column 1 at the same Y.
                    lastRowLeftMost = 1;
                }
                else
                {
                    nodeX.Location = new PointF(10 + ((nodeX.Size.Width + 20) * lastRowLeftMost), locationY);
                    lastRowLeftMost++;
                }

                m_sptFlow.Nodes.Add(nodeX);
            }

            #region Link Creation

            //Add links from batch to batch
            if(batchingNodes.Count > 1)
            {
                // Links each batch node to the next in setpoint order, giving Count - 1 arrows.
                // The break stops at the last node, which has no successor.
                for(int i = 0; i < batchingNodes.Count; i++)
                {
                    if(i + 1 >= batchingNodes.Count)
                    {
                        break;
                    }
                    Node fromNode = (Node)batchingNodes[i];
                    Node toNode = (Node)batchingNodes[i + 1];
                    // Links are not selectable, so clicks on the chart can select only nodes.
                    var link = new Link {Line = new Line(LineStyle.DoubleOrtho, false, false), Selectable = false};
                    m_sptFlow.AddLink(link, fromNode, toNode);
                }
            }

            // The free-running overlay covers only non-batch nodes. An overlapped setpoint gets
            // links to its start and end setpoints; every other non-batch setpoint gets a link
            // from its node to itself.
            if(m_showFreeLinks)
            {
                foreach(SetpointNode nodeX in nonBatchNodes)
                {
                    if(Setpoint.IsOverlappedSetpoint(m_setpoints.GetSetpoint(nodeX.SetpointCommandSuffix)))
                    {
                        //If this is an overlapped setpoint, add a link 
                        //from this setpoint to appropriate start and end setpoints
                        Setpoint overlapSetpoint = m_setpoints.GetSetpoint(nodeX.SetpointCommandSuffix);
                        // SP.START and SP.END hold 1-based setpoint numbers used as indexes into
                        // setpointNodes; a start of 3, for example, reads slot 2.
                        Node nodeStartSpt = setpointNodes[(int)overlapSetpoint["SP.START"].Value - 1];
                        Node nodeEndSpt = setpointNodes[(int)overlapSetpoint["SP.END"].Value - 1];

                        var startFreeRunningLink = new Link
                        {
                            Line = new Line(LineStyle.DoubleOrtho, false, false),
                            DashStyle = System.Drawing.Drawing2D.DashStyle.Dot,
                            DrawColor = Color.Green,
                            Selectable = false
                        };

                        var endFreeRunningLink = new Link
                        {
                            Line = new Line(LineStyle.DoubleOrtho, false, false),
                            DashStyle = System.Drawing.Drawing2D.DashStyle.Dot,
                            DrawColor = Color.Green,
                            Selectable = false
                        };


                        // Both links are added only when both referenced setpoints have nodes. A
                        // reference to an OFF setpoint finds null, and the overlapped node then
                        // gets neither link.
                        if(nodeStartSpt != null && nodeEndSpt != null)
                        {
                            m_sptFlow.AddLink(startFreeRunningLink, nodeX, nodeStartSpt);
                            m_sptFlow.AddLink(endFreeRunningLink, nodeX, nodeEndSpt);
                        }
                    }
                    else
                    {
                        //Otherwise, we need to add an infinite loop
                        var freeRunningLink = new Link
                        {
                            Line = new Line(LineStyle.DoubleOrtho, false, false),
                            DashStyle = System.Drawing.Drawing2D.DashStyle.Dot,
                            DrawColor = Color.Green,
                            Selectable = false
                        };


                        // Source and destination are the same node, so the link loops back on
                        // itself.
                        m_sptFlow.AddLink(freeRunningLink, nodeX, nodeX);
                    }
                }
            }

            if(m_showRelativeLinks)
            {
                //Relative Links
                foreach(SetpointNode node in relativeNodes)
                {
                    Setpoint relativeSetpoint = m_setpoints.GetSetpoint(node.SetpointCommandSuffix);
                    // SP.RELNUM is a 1-based setpoint number, like SP.START. The link is skipped
                    // when that setpoint is OFF and therefore has no node.
                    Node relNode = setpointNodes[(int)relativeSetpoint["SP.RELNUM"].Value - 1];
                    // Drawn without an arrow head in red dash-dot, so it stands apart from the
                    // blue batch chain and the green free-running links.
                    var relativeLink = new Link
                    {
                        ArrowDst =
                        {
                            Style = ArrowStyle.None
                        },
                        Line = new Line(LineStyle.DoubleOrtho, false, false),
                        DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot,
                        DrawColor = Color.Red,
                        Selectable = false
                    };

                    if(relNode != null)
                    {
                        m_sptFlow.AddLink(relativeLink, node, relNode);
                    }
                }
            }

            #endregion
        }

        #region Flowchart Events

        /// <summary>
        /// Runs on every click on the chart; clicks that do not leave a SetpointNode selected are
        /// ignored. Otherwise the previously selected node loses its NodeSelected mark, the clicked
        /// node gets it, and its setpoint becomes current and is loaded into the detail controls.
        /// </summary>
        private void Flow_AfterNodeSelect(object sender, EventArgs e)
        {
            //If it's a node, setup some stuff

            var node = m_sptFlow.SelectedItem as SetpointNode;

            if(node != null)
            {
                // Looked up from m_currentSetpoint before that field is replaced, so this is the
                // node of the old selection; it is null when nothing was selected.
                m_previousNode = GetCurrentNode();

                if(m_previousNode != null)
                {
                    m_previousNode.NodeSelected = false;
                }
                node.NodeSelected = true;
                // The setpoint is found by the node's suffix, not by its position in the chart.
                m_currentSetpoint = m_setpoints.GetSetpoint(node.SetpointCommandSuffix);
                LoadData();
            }
        }
                
        /// <summary>
        /// Starts a drag: it records where the pressed node sits in the chart's node list and
        /// raises its ZOrder so it draws above the others. With a single node nothing is recorded,
        /// so no drop can happen.
        /// </summary>
        private void Flow_MouseDown(object sender, MouseEventArgs e)
        {
            //If we're clicking on a node, raise it to the top of the ZOrder
            if(m_sptFlow.PointedItem is Node && m_sptFlow.Nodes.Count > 1)
            {
                // The cast relies on every chart node being a SetpointNode, which holds because
                // DrawFlowChart adds only those.
                var node = (SetpointNode)m_sptFlow.PointedItem;
                bool foundNode = false;
                int i = 0;
                // Linear search for the pressed node. The index, rather than the node, is stored
                // because the later handlers index Nodes directly.
                while(i < m_sptFlow.Nodes.Count && !foundNode)
                {
                    if(((SetpointNode)m_sptFlow.Nodes[i]).Equals(node))
                    {
                        foundNode = true;
                    }
                    else
                    {
                        i++;
                    }
                }
                m_activeNodeNbr = i;
                // The highest ZOrder in the chart is Count - 1.
                node.ZOrder = m_sptFlow.Nodes.Count - 1;
            }
        }

        /// <summary>
        /// While a drag is active, finds the first other node whose rectangle intersects the
        /// dragged node and paints it gold as the drop target. Colours change only when the target
        /// changes: the old target returns to the control colour, and the new one, if any, turns
        /// gold.
        /// </summary>
        private void Flow_MouseMove(object sender, MouseEventArgs e)
        {
            if(m_activeNodeNbr > -1)
            {
                // The dragged node is fetched again by index on each move, and its current Rect
                // reflects where it has been dragged.
                var activeNode = (SetpointNode)m_sptFlow.Nodes[m_activeNodeNbr];

                int counter = 0, foundOverlapNodeNbr = -1;
                for(; counter < m_sptFlow.Nodes.Count; counter++)
                {
                    var tstNode = (SetpointNode)m_sptFlow.Nodes[counter];
                    if(!tstNode.Equals(activeNode))
                    {
                        if(activeNode.Rect.IntersectsWith(tstNode.Rect))
                        {
                            foundOverlapNodeNbr = counter;
                            break;
                        }
                    }
                }
                // Nothing changes when no target was highlighted before and none is found now.
                if(foundOverlapNodeNbr != -1 || m_overlapNodeNbr != -1)
                {
                    // The same target as on the previous move needs no repaint.
                    if(foundOverlapNodeNbr != m_overlapNodeNbr)
                    {
                        if(m_overlapNodeNbr != -1)
                        {
                            var preNode = (SetpointNode)m_sptFlow.Nodes[m_overlapNodeNbr];
                            preNode.FillColor = SystemColors.Control;
                            preNode.Refresh();
                            m_overlapNodeNbr = -1;
                        }
                        if(foundOverlapNodeNbr != -1)
                        {
                            ((SetpointNode)m_sptFlow.Nodes[foundOverlapNodeNbr]).FillColor = Color.Gold;
                            m_overlapNodeNbr = foundOverlapNodeNbr;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ends a drag. If a node is highlighted as the drop target, the dragged and target
        /// setpoints are moved or swapped according to m_dropMode, the setpoint at the target's
        /// number becomes current, and the chart is redrawn. A drop with no target leaves the
        /// collection unchanged and leaves the node where it was dropped, since no redraw happens.
        /// </summary>
        private void Flow_MouseUp(object sender, MouseEventArgs e)
        {
            bool aSetpointWasMoved = false;
            //Check if setpoint position was changed
            if(m_sptFlow.PointedItem is Node && m_activeNodeNbr != -1)
            {
                var activeNode = (SetpointNode)m_sptFlow.Nodes[m_activeNodeNbr];

                int i = 0, activeNodeNbr = -1;
                while(i < m_sptFlow.Nodes.Count && activeNodeNbr == -1)
                {
                    var tstNode = (SetpointNode)m_sptFlow.Nodes[i];
                    if(!tstNode.Equals(activeNode))
                    {
                        if(activeNode.Rect.IntersectsWith(tstNode.Rect))
                        {
                            //Found affected node
                            activeNodeNbr = i;
                            break;
                        }
                    }
                    i++;
                }
                // The drop target is the node highlighted by Flow_MouseMove.
                if(m_overlapNodeNbr != -1)
                {
                    //Reset preceeding node color
                    var preNode = (SetpointNode)m_sptFlow.Nodes[m_overlapNodeNbr];
                    // The target's highlight is removed before the data changes, since the redraw
                    // below may not run.
                    preNode.FillColor = SystemColors.Control;
                    //Process the change
                    var setpoint1 =
                        int.Parse(activeNode.SetpointCommandSuffix.Substring(1), CultureInfo.InvariantCulture);
                    var setpoint2 = int.Parse(preNode.SetpointCommandSuffix.Substring(1),
                        CultureInfo.InvariantCulture);
                    // Insert passes the dragged number and then the target number to MoveSetpoint;
                    // Swap exchanges the two setpoints. In both modes aSetpointWasMoved triggers a
                    // redraw.
                    switch(m_dropMode)
                    {
                        case DropMode.Insert:
                            m_setpoints.MoveSetpoint(setpoint1, setpoint2);
                            aSetpointWasMoved = true;
                            break;
                        case DropMode.Swap:
                            m_setpoints.SwapSetpoints(setpoint1, setpoint2);
                            aSetpointWasMoved = true;
                            break;
                    }
                    //Reset paras to display relative node (instead of null)
                    m_previousNode = GetCurrentNode();
                    // After the change, the details tab shows whichever setpoint now has the
                    // target's number.
                    m_currentSetpoint = m_setpoints.GetSetpoint(preNode.SetpointCommandSuffix);

                    LoadData();
                }
                // Both indexes are reset on every handled release, so the next drag starts clean.
                m_overlapNodeNbr = -1;
                m_activeNodeNbr = -1;

                if(aSetpointWasMoved)
                {
                    DrawFlowChart();
                }
            }
        }

        /// <summary>
        /// Returns the first chart node whose command suffix equals the current setpoint's,
        /// ignoring case. It returns null when no setpoint is current or when the current one is
        /// OFF and so has no node.
        /// </summary>
        private SetpointNode GetCurrentNode()
        {
            //Query for the Node in the flowchart we should set as current
            SetpointNode newNode = null;
            if(m_currentSetpoint != null)
            {
                foreach(
                    SetpointNode sptNode in
                    m_sptFlow.Nodes.Cast<SetpointNode>()
                        .Where(sptNode => string.Compare(sptNode.SetpointCommandSuffix, m_currentSetpoint.CommandSuffix,
                            StringComparison.OrdinalIgnoreCase) == 0))
                {
                    newNode = sptNode;
                    break;
                }
            }

            return newNode;
        }

        #endregion

        #region PageSetup Control Events

        /// <summary>
        /// Writes the chosen batching mode text to the collection's BATCHNG command, except while
        /// LoadData is filling the list.
        /// </summary>
        private void batchModeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_isLoading && m_setpoints != null)
            {
                m_setpoints["BATCHNG"].Value = batchModeList.Text;
            }
        }

        #endregion

        #endregion

        #region Data Loading and Viewstate Configuration

        /// <summary>
        /// Copies the collection and the current setpoint into every control. The batching mode
        /// list is filled first and is the only thing loaded when no setpoint is current. Each list
        /// is refilled from its command's parameter list and then selected by looking up the
        /// value's display text; FindStringExact returns -1 when the text is absent, which leaves
        /// the list with no selection. m_isLoading stays true throughout, so the change handlers
        /// ignore these assignments, and SetControlStates runs last.
        /// </summary>
        private void LoadData()
        {
            // Without an indicator there is no collection to read, and the controls keep their
            // current contents.
            if(m_indicator == null)
            {
                return;
            }

            m_isLoading = true;

            LoadListControl(batchModeList, m_setpoints["BATCHNG"]);
            batchModeList.SelectedIndex = batchModeList.FindStringExact(m_setpoints["BATCHNG"].ToString());

            if(m_currentSetpoint == null)
            {
                m_isLoading = false;
                return;
            }

            // The label keeps the raw suffix, such as "#5", which the arrow buttons parse back
            // into a number.
            lblSptNumber.Text = m_currentSetpoint.CommandSuffix;
            LoadListControl(cboKind, m_currentSetpoint["SP.KIND"]);
            cboKind.SelectedIndex = cboKind.FindStringExact(m_currentSetpoint["SP.KIND"].ToString());

            txtValueWt.Text = m_currentSetpoint["SP.VALUE"].ToString(CultureInfo.CurrentCulture);

            // The number lists are cleared and refilled on every load with items 1 to
            // MAX_SETPOINTS. Branch also gets "0" first, so in branch the index equals the number,
            // while in the other three it is the number minus one.
            cmbStart.Items.Clear();
            cmbEnd.Items.Clear();
            cmbRelNbr.Items.Clear();
            branch.Items.Clear();
            // BeginUpdate is paired with EndUpdate in the finally block, so the lists repaint even
            // if adding items fails.
            cmbStart.BeginUpdate();
            cmbEnd.BeginUpdate();
            cmbRelNbr.BeginUpdate();
            branch.BeginUpdate();
            branch.Items.Add("0");
            try
            {
                for(int i = 0; i < SetpointCollection.MAX_SETPOINTS; i++)
                {
                    cmbStart.Items.Add((i + 1).ToString(CultureInfo.CurrentCulture));
                    cmbEnd.Items.Add((i + 1).ToString(CultureInfo.CurrentCulture));
                    cmbRelNbr.Items.Add((i + 1).ToString(CultureInfo.CurrentCulture));
                    branch.Items.Add((i + 1).ToString(CultureInfo.CurrentCulture));
                }
            }
            finally
            {

                cmbStart.EndUpdate();
                cmbEnd.EndUpdate();
                cmbRelNbr.EndUpdate();
                branch.EndUpdate();
            }

            // Values are matched as current-culture strings against the items just added. A value
            // outside the listed range leaves the box unselected.
            cmbStart.SelectedIndex =
                cmbStart.FindStringExact(m_currentSetpoint["SP.START"].ToString(CultureInfo.CurrentCulture));
            cmbEnd.SelectedIndex =
                cmbEnd.FindStringExact(m_currentSetpoint["SP.END"].ToString(CultureInfo.CurrentCulture));
            cmbRelNbr.SelectedIndex =
                cmbRelNbr.FindStringExact(m_currentSetpoint["SP.RELNUM"].ToString(CultureInfo.CurrentCulture));

            branch.SelectedIndex = branch.FindStringExact(m_currentSetpoint["SP.BRANCH"].ToString(CultureInfo.CurrentCulture));

            try
            {
                // SP.TIME holds a four-digit 24-hour time: "0730" parses to 07:30 on today's date.
                // An empty value shows midnight today, and a value that fails to parse is ignored,
                // leaving the picker at its previous value.
                var timeStr = m_currentSetpoint["SP.TIME"].ToString();

                if(!string.IsNullOrEmpty(timeStr))
                {
                    // A new DateTimeFormatInfo is writable, so the pattern can be set; ParseExact
                    // uses the explicit format string in either case.
                    var info = new DateTimeFormatInfo();
                    if(!info.IsReadOnly)
                    {
                        info.ShortTimePattern = "HHmm";
                    }
                    todTime.Value = DateTime.ParseExact(timeStr, "HHmm", info);
                }
                else
                {
                    todTime.Value = DateTime.Today;
                }
            }
            catch(Exception)
            {
            }

            try
            {
                // SP.DURATION holds hours, minutes and seconds as six digits, so "013000" shows
                // 1:30:00. An empty value shows one minute ("000100"), and a parse failure leaves
                // the picker unchanged.
                var timeStr = m_currentSetpoint["SP.DURATION"].ToString();

                if(!string.IsNullOrEmpty(timeStr))
                {
                    var info = new DateTimeFormatInfo();
                    if(!info.IsReadOnly)
                    {
                        info.ShortTimePattern = "HHmmss";
                    }
                    todDuration.Value = DateTime.ParseExact(timeStr, "HHmmss", info);
                }
                else
                {
                    var info = new DateTimeFormatInfo();
                    if(!info.IsReadOnly)
                    {
                        info.ShortTimePattern = "HHmmss";
                    }
                    todDuration.Value = DateTime.ParseExact("000100", "HHmmss", info);
                }
            }
            catch(Exception)
            {
            }

            // The trip list comes from SP.TRIP's parameter list; SetControlStates later uses its
            // machine value to choose between band and hysteresis.
            LoadListControl(cmbTrip, m_currentSetpoint["SP.TRIP"]);
            cmbTrip.SelectedIndex = cmbTrip.FindStringExact(m_currentSetpoint["SP.TRIP"].ToString());

            txtBandVal.Text = m_currentSetpoint["SP.BANDVAL"].ToString(CultureInfo.CurrentCulture);
            hysteresis.Text = m_currentSetpoint["SP.HYSTER"].ToString(CultureInfo.CurrentCulture);

            LoadListControl(preactType, m_currentSetpoint["SP.PREACT"]);
            preactType.SelectedIndex = preactType.FindStringExact(m_currentSetpoint["SP.PREACT"].ToString());
            preactValue.Text = m_currentSetpoint["SP.PREVAL"].ToString(CultureInfo.CurrentCulture);
            preactAdjust.Text = m_currentSetpoint["SP.PREADJ"].ToString(CultureInfo.CurrentCulture);
            preactCount.Text = m_currentSetpoint["SP.PCOUNT"].ToString(CultureInfo.CurrentCulture);
            preactStability.Text = m_currentSetpoint["SP.PRESTAB"].ToString(CultureInfo.CurrentCulture);

            // A check box is ticked only when the machine value is ON in any letter case; every
            // other value clears it.
            chkBatch.Checked = String.Compare("ON", m_currentSetpoint["SP.BATCH"].MachineValue,
                StringComparison.OrdinalIgnoreCase) == 0;
            clearAccumulator.Checked = String.Compare("ON", m_currentSetpoint["SP.CLRACCM"].MachineValue,
                StringComparison.OrdinalIgnoreCase) == 0;
            clearTare.Checked = String.Compare("ON", m_currentSetpoint["SP.CLRTARE"].MachineValue,
                StringComparison.OrdinalIgnoreCase) == 0;
            pushTare.Checked = String.Compare("ON", m_currentSetpoint["SP.PSHTARE"].MachineValue,
                StringComparison.OrdinalIgnoreCase) == 0;
            chkAlarm.Checked = String.Compare("ON", m_currentSetpoint["SP.ALARM"].MachineValue,
                StringComparison.OrdinalIgnoreCase) == 0;
            chkReleasePeak.Checked = String.Compare("ON", m_currentSetpoint["SP.CLRPEAK"].MachineValue,
                StringComparison.OrdinalIgnoreCase) == 0;

            LoadListControl(cmbPushAccum, m_currentSetpoint["SP.PSHACCM"]);
            cmbPushAccum.SelectedIndex = cmbPushAccum.FindStringExact(m_currentSetpoint["SP.PSHACCM"].ToString());

            LoadListControl(cmbPushPrint, m_currentSetpoint["SP.PSHPRINT"]);
            cmbPushPrint.SelectedIndex = cmbPushPrint.FindStringExact(m_currentSetpoint["SP.PSHPRINT"].ToString());

            // The digital output lists are built by hand rather than from the full parameter
            // lists, so only cards and points present on this indicator are offered.
            digitalOutputCard.Items.Clear();
            digitalOutputPoint.Items.Clear();

            // Both lists start with the display text of NONE.
            var noneStr = m_currentSetpoint["SP.DSLOT"].ParameterList.GetHumanReadable(STR_NONE);
            digitalOutputCard.Items.Add(noneStr);
            digitalOutputPoint.Items.Add(noneStr);

            var machineValue = m_currentSetpoint["SP.DSLOT"].MachineValue;
            var humanReadable = m_currentSetpoint["SP.DSLOT"].ParameterList.GetHumanReadable(machineValue);

            // Selected here with a prefix match before the card entries are added; the exact match
            // further down sets the final selection.
            digitalOutputCard.SelectedIndex = digitalOutputCard.FindString(humanReadable);

            DigitalIo dio = m_indicator.DigitalIo;

            // Channels DIO.1#0 to DIO.4#0 are checked. If any is configured as an output, the card
            // with machine value 0 is offered once, and the loop stops at the first match.
            var maxSlot = 4;

            for(int i = 0; i < maxSlot; i++)
            {
                var idx = string.Format("DIO.{0}#0", i + 1);

                var machVal = dio[idx].MachineValue;

                if(string.Compare(STR_DIO_OUTPUT, machVal, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    digitalOutputCard.Items.Add(m_currentSetpoint["SP.DSLOT"].ParameterList.GetHumanReadable("0"));
                    break;
                }
            }

            // The card with machine value 1 is offered when the indicator's option card hardware
            // text contains "55".
            if(m_indicator.OptionCardHardware.Contains("55"))
            {
                digitalOutputCard.Items.Add(m_currentSetpoint["SP.DSLOT"].ParameterList.GetHumanReadable("1"));
            }            

            // The point list depends on the card currently stored. For card 0 it holds one point
            // per output channel, so channels 2 and 4 configured as outputs give points 2 and 4.
            // For card 1 it holds every point in the SP.DIGOUT parameter list, and for any other
            // card only NONE.
            if(string.Compare("0", machineValue, StringComparison.OrdinalIgnoreCase) == 0)
            {
                maxSlot = 4;

                for(int i = 0; i < maxSlot; i++)
                {
                    var idx = string.Format("DIO.{0}#0", i + 1);

                    var machVal = dio[idx].MachineValue;

                    if(string.Compare(STR_DIO_OUTPUT, machVal, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        digitalOutputPoint.Items.Add(m_currentSetpoint["SP.DIGOUT"].ParameterList.GetHumanReadable(
                            string.Format("{0}", i + 1)));
                    }
                }
                    
            }
            else if(string.Compare("1", machineValue, StringComparison.OrdinalIgnoreCase) == 0)
            {
                LoadListControl(digitalOutputPoint, m_currentSetpoint["SP.DIGOUT"]);
            }

            // Reselected by exact display text after all entries exist; a stored card or point
            // that is not offered is left unselected.
            digitalOutputCard.SelectedIndex =
                digitalOutputCard.FindStringExact(m_currentSetpoint["SP.DSLOT"].ToString());
            digitalOutputPoint.SelectedIndex =
                digitalOutputPoint.FindStringExact(m_currentSetpoint["SP.DIGOUT"].ToString());

            LoadListControl(digitalOutputSense, m_currentSetpoint["SP.SENSE"]);
            digitalOutputSense.SelectedIndex =
                digitalOutputSense.FindStringExact(m_currentSetpoint["SP.SENSE"].ToString());

            LoadListControl(cmbAccess, m_currentSetpoint["SP.ACCESS"]);
            cmbAccess.SelectedIndex = cmbAccess.FindStringExact(m_currentSetpoint["SP.ACCESS"].ToString());

            // An empty alias, or the bare default SETPT, is replaced by SETPT plus the setpoint
            // number, so suffix "#5" becomes "SETPT5". This writes to the setpoint during loading,
            // so merely viewing a setpoint can change its stored alias.
            var alias = m_currentSetpoint["SP.ALIAS"].ToString();

            if(alias.Length == 0 || alias.Equals("SETPT"))
            {
                var newAlias = "SETPT" + m_currentSetpoint.CommandSuffix.TrimStart(new[] {'#'});

                m_currentSetpoint["SP.ALIAS"].Value = newAlias;
            }

            aliasTextBox.Text = m_currentSetpoint["SP.ALIAS"].ToString(CultureInfo.CurrentCulture);

            chkEnable.Checked = String.Compare("ON", m_currentSetpoint["SP.ENABLE"].MachineValue,
                StringComparison.OrdinalIgnoreCase) == 0;

            // Cleared before SetControlStates, which changes only Enabled and so fires none of the
            // value-change handlers.
            m_isLoading = false;

            SetControlStates();            
        }

        /// <summary>
        /// Replaces a ListBox's or ComboBox's items with the command's display values, so repeated
        /// loads never duplicate items. Any other ListControl type raises ApplicationException, and
        /// selecting an item is left to the caller.
        /// </summary>
        private static void LoadListControl(ListControl listControl, SerialCommandBase command)
        {
            //Load items from the command
            var listBox = listControl as ListBox;
            if(listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();

                // OfType<object> turns the array into objects for AddRange and drops any null
                // entries.
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                listBox.EndUpdate();
            }
            else
            {
                var comboBox = listControl as ComboBox;
                if(comboBox != null)
                {
                    comboBox.BeginUpdate();
                    comboBox.Items.Clear();

                    comboBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                    comboBox.EndUpdate();
                }
                else
                {
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        //Configure view per the machine value of the Setpoint Kind
        private void SetControlStates()
        {
            // With no current setpoint every detail control is disabled; the kind list and the
            // navigation buttons are not touched here.
            if(m_currentSetpoint == null)
            {
                txtValueWt.Enabled = false;
                cmbStart.Enabled = false;
                cmbEnd.Enabled = false;
                todTime.Enabled = false;
                todDuration.Enabled = false;
                cmbRelNbr.Enabled = false;
                cmbTrip.Enabled = false;
                txtBandVal.Enabled = false;
                hysteresis.Enabled = false;
                preactType.Enabled = false;
                preactValue.Enabled = false;
                preactAdjust.Enabled = false;
                preactStability.Enabled = false;
                preactCount.Enabled = false;
                clearAccumulator.Enabled = false;
                clearTare.Enabled = false;
                pushTare.Enabled = false;
                cmbPushAccum.Enabled = false;
                cmbPushPrint.Enabled = false;
                chkAlarm.Enabled = false;
                chkReleasePeak.Enabled = false;
                digitalOutputCard.Enabled = false;
                digitalOutputPoint.Enabled = false;
                digitalOutputSense.Enabled = false;
                chkBatch.Enabled = false;
                chkEnable.Enabled = false;
                cmbAccess.Enabled = false;
                branch.Enabled = false;
                aliasTextBox.Enabled = false;

                return;
            }

            // Each case sets Enabled on the detail controls one by one from the machine kind. A
            // kind not listed here leaves every control as it was.
            var theKind = m_currentSetpoint["SP.KIND"].MachineValue;
            switch(theKind)
            {
                // OFF disables everything, the same as the null case.
                case "OFF":
                    txtValueWt.Enabled = false;
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = false;
                    cmbTrip.Enabled = false;
                    txtBandVal.Enabled = false;
                    hysteresis.Enabled = false;
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    clearAccumulator.Enabled = false;
                    clearTare.Enabled = false;
                    pushTare.Enabled = false;
                    cmbPushAccum.Enabled = false;
                    cmbPushPrint.Enabled = false;
                    chkAlarm.Enabled = false;
                    chkReleasePeak.Enabled = false;
                    digitalOutputCard.Enabled = false;
                    digitalOutputPoint.Enabled = false;
                    digitalOutputSense.Enabled = false;
                    chkBatch.Enabled = false;
                    chkEnable.Enabled = false;
                    cmbAccess.Enabled = false;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = false;
                    break;
                // Weight-comparison kinds. Value and trip are editable; band or hysteresis is
                // enabled depending on the trip; the relative number only for POSREL and NEGREL;
                // the preact fields depend on the preact type; and the branch is enabled only when
                // SP.BATCH is ON.
                case "NET":
                case "GROSS":
                case "-GROSS":
                case "POSREL":
                case "NEGREL":
                case "-NET":
                    txtValueWt.Enabled = true;
                    cmbTrip.Enabled = true;

                    var theTrip = m_currentSetpoint["SP.TRIP"].MachineValue;

                    // HIGHER and LOWER trips use hysteresis, and any other trip uses the band
                    // value instead, so exactly one of the two boxes is enabled.
                    if(string.Compare(theTrip, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0 ||
                       string.Compare(theTrip, "LOWER", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        txtBandVal.Enabled = false;
                        hysteresis.Enabled = true;
                    }
                    else
                    {
                        txtBandVal.Enabled = true;
                        hysteresis.Enabled = false;
                    }
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = (string.CompareOrdinal(theKind, "POSREL") == 0 ||
                                         string.CompareOrdinal(theKind, "NEGREL") == 0);
                    preactType.Enabled = true;

                    var preact = m_currentSetpoint["SP.PREACT"].MachineValue;

                    // Preact ON enables only the preact value. LEARN and FLOW also enable adjust,
                    // stability and count, and any other preact type disables all four.
                    if(string.Compare(preact, "ON", StringComparison.OrdinalIgnoreCase) == 0 ||
                       string.Compare(preact, "LEARN", StringComparison.OrdinalIgnoreCase) == 0 ||
                       string.Compare(preact, "FLOW", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        preactValue.Enabled = true;

                        if(string.Compare(preact, "LEARN", StringComparison.OrdinalIgnoreCase) == 0 ||
                           string.Compare(preact, "FLOW", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            preactAdjust.Enabled = true;
                            preactStability.Enabled = true;
                            preactCount.Enabled = true;
                        }
                        else
                        {
                            preactAdjust.Enabled = false;
                            preactStability.Enabled = false;
                            preactCount.Enabled = false;
                        }
                    }
                    else
                    {
                        preactValue.Enabled = false;
                        preactAdjust.Enabled = false;
                        preactStability.Enabled = false;
                        preactCount.Enabled = false;
                    }

                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = true;
                    chkReleasePeak.Enabled = true;
                    digitalOutputCard.Enabled = true;

                    var digOutSelectedCard = m_currentSetpoint["SP.DSLOT"].ToString();

                    // The output point can be chosen only once a card other than NONE is stored;
                    // the comparison uses the display text, ignoring case.
                    digitalOutputPoint.Enabled =
                        string.Compare(digOutSelectedCard, STR_NONE, StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    cmbAccess.Enabled = true;

                    var branchEnabled = m_currentSetpoint["SP.BATCH"].MachineValue;

                    branch.Enabled = string.Compare(branchEnabled, "ON", StringComparison.OrdinalIgnoreCase) == 0;

                    aliasTextBox.Enabled = true;
                    chkBatch.Enabled = true;

                    chkEnable.Enabled = true;
                    break;
                // PCTREL follows the weight kinds, except that the relative number is enabled
                // without a kind check.
                case "PCTREL":

                    txtValueWt.Enabled = true;
                    cmbTrip.Enabled = true;

                    var theTripPctRel = m_currentSetpoint["SP.TRIP"].MachineValue;

                    if(string.Compare(theTripPctRel, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0 ||
                       string.Compare(theTripPctRel, "LOWER", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        txtBandVal.Enabled = false;
                        hysteresis.Enabled = true;
                    }
                    else
                    {
                        txtBandVal.Enabled = true;
                        hysteresis.Enabled = false;
                    }


                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = true;
                    preactType.Enabled = true;


                    var preactPctRel = m_currentSetpoint["SP.PREACT"].MachineValue;

                    if(string.Compare(preactPctRel, "ON", StringComparison.OrdinalIgnoreCase) == 0 ||
                       string.Compare(preactPctRel, "LEARN", StringComparison.OrdinalIgnoreCase) == 0 ||
                       string.Compare(preactPctRel, "FLOW", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        preactValue.Enabled = true;

                        if(string.Compare(preactPctRel, "LEARN", StringComparison.OrdinalIgnoreCase) == 0 ||
                           string.Compare(preactPctRel, "FLOW", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            preactAdjust.Enabled = true;
                            preactStability.Enabled = true;
                            preactCount.Enabled = true;
                        }
                        else
                        {
                            preactAdjust.Enabled = false;
                            preactStability.Enabled = false;
                            preactCount.Enabled = false;
                        }
                    }
                    else
                    {
                        preactValue.Enabled = false;
                        preactAdjust.Enabled = false;
                        preactStability.Enabled = false;
                        preactCount.Enabled = false;
                    }

                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = true;
                    chkReleasePeak.Enabled = true;
                    digitalOutputCard.Enabled = true;

                    var digOutSelectedCard2 = m_currentSetpoint["SP.DSLOT"].ToString();

                    digitalOutputPoint.Enabled =
                        string.Compare(digOutSelectedCard2, STR_NONE, StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    cmbAccess.Enabled = true;

                    var branchEnabled2 = m_currentSetpoint["SP.BATCH"].MachineValue;

                    branch.Enabled = string.Compare(branchEnabled2, "ON", StringComparison.OrdinalIgnoreCase) == 0;

                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = true;
                    chkBatch.Enabled = true;

                    break;

                // ACCUM has no hysteresis and no preacts; the trip still decides whether the band
                // value is editable.
                case "ACCUM":

                    txtValueWt.Enabled = true;
                    cmbTrip.Enabled = true;

                    var theTripAccum = m_currentSetpoint["SP.TRIP"].MachineValue;

                    if(string.Compare(theTripAccum, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0 ||
                       string.Compare(theTripAccum, "LOWER", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        txtBandVal.Enabled = false;
                    }
                    else
                    {
                        txtBandVal.Enabled = true;
                    }

                    hysteresis.Enabled = false;
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = false;
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = true;
                    chkReleasePeak.Enabled = true;
                    digitalOutputCard.Enabled = true;

                    var digOutSelectedCard3 = m_currentSetpoint["SP.DSLOT"].ToString();

                    digitalOutputPoint.Enabled =
                        string.Compare(digOutSelectedCard3, STR_NONE, StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    cmbAccess.Enabled = true;

                    var branchEnabled3 = m_currentSetpoint["SP.BATCH"].MachineValue;

                    branch.Enabled = string.Compare(branchEnabled3, "ON", StringComparison.OrdinalIgnoreCase) == 0;

                    aliasTextBox.Enabled = true;

                    chkEnable.Enabled = true;
                    chkBatch.Enabled = true;
                    break;
                // DELAY keeps the value and the actions but disables trip, band, preacts, branch,
                // enable and batch.
                case "DELAY":
                    txtValueWt.Enabled = true;
                    cmbTrip.Enabled = false;
                    txtBandVal.Enabled = false;
                    hysteresis.Enabled = false;
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = false;
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = true;
                    chkReleasePeak.Enabled = true;
                    digitalOutputCard.Enabled = true;

                    var digOutSelectedCard4 = m_currentSetpoint["SP.DSLOT"].ToString();

                    digitalOutputPoint.Enabled =
                        string.Compare(digOutSelectedCard4, STR_NONE, StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    cmbAccess.Enabled = true;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;
                    break;

                // WAITSS takes no value; it keeps actions and digital output but disables branch,
                // enable and batch.
                case "WAITSS":
                    txtValueWt.Enabled = false;
                    cmbTrip.Enabled = false;
                    txtBandVal.Enabled = false;
                    hysteresis.Enabled = false;
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = false;
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = true;
                    chkReleasePeak.Enabled = true;
                    digitalOutputCard.Enabled = true;

                    var digOutSelectedCard5 = m_currentSetpoint["SP.DSLOT"].ToString();

                    digitalOutputPoint.Enabled =
                        string.Compare(digOutSelectedCard5, STR_NONE, StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    cmbAccess.Enabled = true;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;
                    break;
                // AUTOJOG matches WAITSS except that the alarm is also disabled.
                case "AUTOJOG":
                    txtValueWt.Enabled = false;
                    cmbTrip.Enabled = false;
                    txtBandVal.Enabled = false;
                    hysteresis.Enabled = false;
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = false;
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = false;
                    chkReleasePeak.Enabled = true;
                    digitalOutputCard.Enabled = true;

                    var digOutSelectedCard6 = m_currentSetpoint["SP.DSLOT"].ToString();

                    digitalOutputPoint.Enabled =
                        string.Compare(digOutSelectedCard6, STR_NONE, StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    cmbAccess.Enabled = true;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;
                    break;


                // TOD is the only kind that enables the time and duration pickers. It also allows
                // batch, but not enable or alarm.
                case "TOD":
                    txtValueWt.Enabled = false;
                    cmbTrip.Enabled = false;
                    txtBandVal.Enabled = false;
                    hysteresis.Enabled = false;
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = true;
                    todDuration.Enabled = true;
                    cmbRelNbr.Enabled = false;
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = false;
                    chkReleasePeak.Enabled = true;
                    digitalOutputCard.Enabled = true;

                    var digOutSelectedCard7 = m_currentSetpoint["SP.DSLOT"].ToString();

                    digitalOutputPoint.Enabled =
                        string.Compare(digOutSelectedCard7, STR_NONE, StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    cmbAccess.Enabled = true;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = true;
                    break;

                // PAUSE disables every action; only the digital output, access and alias controls
                // stay editable.
                case "PAUSE":
                    txtValueWt.Enabled = false;
                    cmbTrip.Enabled = false;
                    txtBandVal.Enabled = false;
                    hysteresis.Enabled = false;
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = false;
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    clearAccumulator.Enabled = false;
                    clearTare.Enabled = false;
                    pushTare.Enabled = false;
                    cmbPushAccum.Enabled = false;
                    cmbPushPrint.Enabled = false;
                    chkAlarm.Enabled = false;
                    chkReleasePeak.Enabled = false;
                    digitalOutputCard.Enabled = true;

                    var digOutSelectedCard8 = m_currentSetpoint["SP.DSLOT"].ToString();

                    digitalOutputPoint.Enabled =
                        string.Compare(digOutSelectedCard8, STR_NONE, StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    cmbAccess.Enabled = true;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;
                    break;

                // COUNTER enables the value and the branch, with every action disabled.
                case "COUNTER":
                    txtValueWt.Enabled = true;
                    cmbTrip.Enabled = false;
                    txtBandVal.Enabled = false;
                    hysteresis.Enabled = false;
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = false;
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    clearAccumulator.Enabled = false;
                    clearTare.Enabled = false;
                    pushTare.Enabled = false;
                    cmbPushAccum.Enabled = false;
                    cmbPushPrint.Enabled = false;
                    chkAlarm.Enabled = false;
                    chkReleasePeak.Enabled = false;
                    digitalOutputCard.Enabled = true;

                    var digOutSelectedCard9 = m_currentSetpoint["SP.DSLOT"].ToString();

                    digitalOutputPoint.Enabled =
                        string.Compare(digOutSelectedCard9, STR_NONE, StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    cmbAccess.Enabled = true;
                    branch.Enabled = true;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;
                    break;

                // These four kinds share PAUSE's layout: no value or actions, only digital output,
                // access and alias.
                case "COZ":
                case "INMOTON":
                case "INRANGE":
                case "BATCHPR":
                    txtValueWt.Enabled = false;
                    cmbTrip.Enabled = false;
                    txtBandVal.Enabled = false;
                    hysteresis.Enabled = false;
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = false;
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    clearAccumulator.Enabled = false;
                    clearTare.Enabled = false;
                    pushTare.Enabled = false;
                    cmbPushAccum.Enabled = false;
                    cmbPushPrint.Enabled = false;
                    chkAlarm.Enabled = false;
                    chkReleasePeak.Enabled = false;
                    digitalOutputCard.Enabled = true;

                    var digOutSelectedCard10 = m_currentSetpoint["SP.DSLOT"].ToString();

                    digitalOutputPoint.Enabled =
                        string.Compare(digOutSelectedCard10, STR_NONE, StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    cmbAccess.Enabled = true;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;

                    break;
                // TIMER and CONCUR are the only kinds that enable the start and end setpoint
                // lists, alongside the value.
                case "TIMER":
                case "CONCUR":

                    txtValueWt.Enabled = true;
                    cmbTrip.Enabled = false;
                    txtBandVal.Enabled = false;
                    hysteresis.Enabled = false;
                    cmbStart.Enabled = true;
                    cmbEnd.Enabled = true;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = false;
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    clearAccumulator.Enabled = false;
                    clearTare.Enabled = false;
                    pushTare.Enabled = false;
                    cmbPushAccum.Enabled = false;
                    cmbPushPrint.Enabled = false;
                    chkAlarm.Enabled = false;
                    chkReleasePeak.Enabled = false;
                    digitalOutputCard.Enabled = true;

                    var digOutSelectedCard11 = m_currentSetpoint["SP.DSLOT"].ToString();

                    digitalOutputPoint.Enabled =
                        string.Compare(digOutSelectedCard11, STR_NONE, StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    cmbAccess.Enabled = true;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;

                    break;
                // The CW kinds take no value or trip but keep every action, enable and batch.
                case "CWOVER":
                case "CWUNDER":
                case "CWACCEPT":

                    txtValueWt.Enabled = false;
                    cmbTrip.Enabled = false;
                    txtBandVal.Enabled = false;
                    hysteresis.Enabled = false;
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = false;
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = true;
                    chkReleasePeak.Enabled = true;
                    digitalOutputCard.Enabled = true;

                    var digOutSelectedCard12 = m_currentSetpoint["SP.DSLOT"].ToString();

                    digitalOutputPoint.Enabled =
                        string.Compare(digOutSelectedCard12, STR_NONE, StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    cmbAccess.Enabled = true;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = true;
                    chkBatch.Enabled = true;

                    break;
                // The DELTA kinds enable value, actions, branch and enable, but not trip, preacts
                // or batch.
                case "DELTA":
                case "DELTAPERCENT":
                    txtValueWt.Enabled = true;
                    cmbTrip.Enabled = false;
                    txtBandVal.Enabled = false;
                    hysteresis.Enabled = false;
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = false;
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = true;
                    chkReleasePeak.Enabled = true;
                    digitalOutputCard.Enabled = true;

                    var digOutSelectedCard13 = m_currentSetpoint["SP.DSLOT"].ToString();

                    digitalOutputPoint.Enabled =
                        string.Compare(digOutSelectedCard13, STR_NONE, StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    cmbAccess.Enabled = true;
                    branch.Enabled = true;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = true;

                    chkBatch.Enabled = false;
                    break;

                // ALWAYS disables every detail control, digital output included.
                case "ALWAYS":
                    txtValueWt.Enabled = false;
                    cmbTrip.Enabled = false;
                    txtBandVal.Enabled = false;
                    hysteresis.Enabled = false;
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = false;
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    clearAccumulator.Enabled = false;
                    clearTare.Enabled = false;
                    pushTare.Enabled = false;
                    cmbPushAccum.Enabled = false;
                    cmbPushPrint.Enabled = false;
                    chkAlarm.Enabled = false;
                    chkReleasePeak.Enabled = false;
                    digitalOutputCard.Enabled = false;
                    digitalOutputPoint.Enabled = false;
                    digitalOutputSense.Enabled = false;
                    cmbAccess.Enabled = false;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = false;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;
                    break;

                // NEVER disables everything except the branch list.
                case "NEVER":
                    txtValueWt.Enabled = false;
                    cmbTrip.Enabled = false;
                    txtBandVal.Enabled = false;
                    hysteresis.Enabled = false;
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = false;
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    clearAccumulator.Enabled = false;
                    clearTare.Enabled = false;
                    pushTare.Enabled = false;
                    cmbPushAccum.Enabled = false;
                    cmbPushPrint.Enabled = false;
                    chkAlarm.Enabled = false;
                    chkReleasePeak.Enabled = false;
                    digitalOutputCard.Enabled = false;
                    digitalOutputPoint.Enabled = false;
                    digitalOutputSense.Enabled = false;
                    cmbAccess.Enabled = false;
                    branch.Enabled = true;
                    aliasTextBox.Enabled = false;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;

                    break;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Selects what dropping one node onto another does: Insert calls MoveSetpoint and Swap
        /// calls SwapSetpoints.
        /// </summary>
        private enum DropMode
        {
            Insert,
            Swap
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetpointsControl));
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.batchModeList = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.Panel4 = new System.Windows.Forms.Panel();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btn_down = new System.Windows.Forms.Button();
            this.btn_Up = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.cboKind = new System.Windows.Forms.ComboBox();
            this.lblSptNumber = new System.Windows.Forms.Label();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.hysteresis = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.todDuration = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.todTime = new System.Windows.Forms.DateTimePicker();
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
            this.chkAlarm = new System.Windows.Forms.CheckBox();
            this.cmbPushPrint = new System.Windows.Forms.ComboBox();
            this.lblPushPrint = new System.Windows.Forms.Label();
            this.cmbPushAccum = new System.Windows.Forms.ComboBox();
            this.lblPushAccum = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.digitalOutputSense = new System.Windows.Forms.ListBox();
            this.digitalOutputPoint = new System.Windows.Forms.ListBox();
            this.label27 = new System.Windows.Forms.Label();
            this.digitalOutputSenselabel = new System.Windows.Forms.Label();
            this.digitalOutputCard = new System.Windows.Forms.ListBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.chkEnable = new System.Windows.Forms.CheckBox();
            this.chkBatch = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.branch = new System.Windows.Forms.ComboBox();
            this.lblAccess = new System.Windows.Forms.Label();
            this.cmbAccess = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aliasTextBox = new System.Windows.Forms.TextBox();
            this.imlParentToolbar = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkReleasePeak = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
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
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(544, 464);
            this.tabControl1.TabIndex = 7;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.batchModeList);
            this.tabPage2.Controls.Add(this.label29);
            this.tabPage2.Controls.Add(this.Panel4);
            this.tabPage2.Controls.Add(this.btnNew);
            this.tabPage2.Controls.Add(this.btnRemove);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage2.Size = new System.Drawing.Size(536, 438);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Overview";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // batchModeList
            // 
            this.batchModeList.FormattingEnabled = true;
            this.batchModeList.Location = new System.Drawing.Point(287, 10);
            this.batchModeList.Name = "batchModeList";
            this.batchModeList.Size = new System.Drawing.Size(121, 21);
            this.batchModeList.TabIndex = 54;
            this.batchModeList.SelectedIndexChanged += new System.EventHandler(this.batchModeList_SelectedIndexChanged);
            // 
            // label29
            // 
            this.label29.BackColor = System.Drawing.Color.Transparent;
            this.label29.Location = new System.Drawing.Point(189, 13);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(98, 16);
            this.label29.TabIndex = 53;
            this.label29.Text = "Batching Mode";
            this.label29.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Panel4
            // 
            this.Panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Controls.Add(this.btn_down);
            this.tabPage1.Controls.Add(this.btn_Up);
            this.tabPage1.Controls.Add(this.label30);
            this.tabPage1.Controls.Add(this.cboKind);
            this.tabPage1.Controls.Add(this.lblSptNumber);
            this.tabPage1.Controls.Add(this.tabControl2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(536, 438);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Details";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btn_down
            // 
            this.btn_down.BackColor = System.Drawing.Color.Gainsboro;
            this.btn_down.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_down.Location = new System.Drawing.Point(28, 20);
            this.btn_down.Name = "btn_down";
            this.btn_down.Size = new System.Drawing.Size(25, 25);
            this.btn_down.TabIndex = 26;
            this.btn_down.Text = "<";
            this.btn_down.UseVisualStyleBackColor = false;
            this.btn_down.Click += new System.EventHandler(this.btn_down_Click);
            // 
            // btn_Up
            // 
            this.btn_Up.BackColor = System.Drawing.Color.Gainsboro;
            this.btn_Up.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Up.Location = new System.Drawing.Point(113, 20);
            this.btn_Up.Name = "btn_Up";
            this.btn_Up.Size = new System.Drawing.Size(25, 25);
            this.btn_Up.TabIndex = 25;
            this.btn_Up.Text = ">";
            this.btn_Up.UseVisualStyleBackColor = false;
            this.btn_Up.Click += new System.EventHandler(this.btn_Up_Click);
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.Color.Transparent;
            this.label30.Location = new System.Drawing.Point(158, 24);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(80, 16);
            this.label30.TabIndex = 24;
            this.label30.Text = "Setpoint Kind:";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboKind
            // 
            this.cboKind.Location = new System.Drawing.Point(239, 22);
            this.cboKind.Name = "cboKind";
            this.cboKind.Size = new System.Drawing.Size(120, 21);
            this.cboKind.TabIndex = 23;
            this.cboKind.SelectedIndexChanged += new System.EventHandler(this.cboKind_SelectedIndexChanged);
            // 
            // lblSptNumber
            // 
            this.lblSptNumber.BackColor = System.Drawing.SystemColors.Info;
            this.lblSptNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSptNumber.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSptNumber.Location = new System.Drawing.Point(58, 22);
            this.lblSptNumber.Name = "lblSptNumber";
            this.lblSptNumber.Size = new System.Drawing.Size(50, 21);
            this.lblSptNumber.TabIndex = 22;
            this.lblSptNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.hysteresis);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this.todDuration);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.todTime);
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
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(232, 65);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(163, 16);
            this.label11.TabIndex = 30;
            this.label11.Text = "Hysteresis  (0 - 9999999.0)";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hysteresis
            // 
            this.hysteresis.Location = new System.Drawing.Point(232, 84);
            this.hysteresis.Name = "hysteresis";
            this.hysteresis.Size = new System.Drawing.Size(192, 21);
            this.hysteresis.TabIndex = 31;
            this.hysteresis.TextChanged += new System.EventHandler(this.hysteresis_TextChanged);
            this.hysteresis.Leave += new System.EventHandler(this.hysteresis_Leave);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(346, 114);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 16);
            this.label9.TabIndex = 27;
            this.label9.Text = "Duration";
            // 
            // todDuration
            // 
            this.todDuration.CustomFormat = "H:mm:ss";
            this.todDuration.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.todDuration.Location = new System.Drawing.Point(344, 130);
            this.todDuration.Name = "todDuration";
            this.todDuration.ShowUpDown = true;
            this.todDuration.Size = new System.Drawing.Size(88, 21);
            this.todDuration.TabIndex = 26;
            this.todDuration.ValueChanged += new System.EventHandler(this.todDuration_ValueChanged);
            this.todDuration.Leave += new System.EventHandler(this.todDuration_Leave);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(232, 114);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 16);
            this.label8.TabIndex = 25;
            this.label8.Text = "Time";
            // 
            // todTime
            // 
            this.todTime.CustomFormat = "H:mm";
            this.todTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.todTime.Location = new System.Drawing.Point(232, 130);
            this.todTime.Name = "todTime";
            this.todTime.ShowUpDown = true;
            this.todTime.Size = new System.Drawing.Size(88, 21);
            this.todTime.TabIndex = 24;
            this.todTime.ValueChanged += new System.EventHandler(this.todTime_ValueChanged);
            this.todTime.Leave += new System.EventHandler(this.todTime_Leave);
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
            this.txtValueWt.TextChanged += new System.EventHandler(this.txtValueWt_TextChanged);
            this.txtValueWt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValueWt_KeyPress);
            this.txtValueWt.Leave += new System.EventHandler(this.txtValueWt_Leave);
            // 
            // lblValueWt
            // 
            this.lblValueWt.BackColor = System.Drawing.Color.Transparent;
            this.lblValueWt.Location = new System.Drawing.Point(16, 16);
            this.lblValueWt.Name = "lblValueWt";
            this.lblValueWt.Size = new System.Drawing.Size(120, 18);
            this.lblValueWt.TabIndex = 12;
            this.lblValueWt.Text = "Value  (0 - 9999999.0)";
            this.lblValueWt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBandVal
            // 
            this.lblBandVal.BackColor = System.Drawing.Color.Transparent;
            this.lblBandVal.Location = new System.Drawing.Point(16, 65);
            this.lblBandVal.Name = "lblBandVal";
            this.lblBandVal.Size = new System.Drawing.Size(150, 16);
            this.lblBandVal.TabIndex = 14;
            this.lblBandVal.Text = "Band Value  (0 - 9999999.0)";
            this.lblBandVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtBandVal
            // 
            this.txtBandVal.Location = new System.Drawing.Point(16, 84);
            this.txtBandVal.Name = "txtBandVal";
            this.txtBandVal.Size = new System.Drawing.Size(192, 21);
            this.txtBandVal.TabIndex = 15;
            this.txtBandVal.TextChanged += new System.EventHandler(this.txtBandVal_TextChanged);
            this.txtBandVal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBandVal_KeyPress);
            this.txtBandVal.Leave += new System.EventHandler(this.txtBandVal_Leave);
            // 
            // cmbRelNbr
            // 
            this.cmbRelNbr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRelNbr.Location = new System.Drawing.Point(16, 183);
            this.cmbRelNbr.Name = "cmbRelNbr";
            this.cmbRelNbr.Size = new System.Drawing.Size(88, 21);
            this.cmbRelNbr.TabIndex = 19;
            this.cmbRelNbr.SelectedIndexChanged += new System.EventHandler(this.cmbRelNbr_SelectedIndexChanged);
            // 
            // lblRelNbr
            // 
            this.lblRelNbr.BackColor = System.Drawing.Color.Transparent;
            this.lblRelNbr.Location = new System.Drawing.Point(16, 164);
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
            this.cmbEnd.Location = new System.Drawing.Point(120, 130);
            this.cmbEnd.Name = "cmbEnd";
            this.cmbEnd.Size = new System.Drawing.Size(88, 21);
            this.cmbEnd.TabIndex = 23;
            this.cmbEnd.SelectedIndexChanged += new System.EventHandler(this.cmbEnd_SelectedIndexChanged);
            // 
            // cmbStart
            // 
            this.cmbStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStart.Location = new System.Drawing.Point(16, 130);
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
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Location = new System.Drawing.Point(232, 64);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(192, 16);
            this.label21.TabIndex = 9;
            this.label21.Text = "Preact Learn Interval  (1-65535)";
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(229, 115);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(167, 18);
            this.label20.TabIndex = 8;
            this.label20.Text = "Preact Adjust  (0 - 100%)";
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Location = new System.Drawing.Point(16, 115);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(167, 16);
            this.label19.TabIndex = 7;
            this.label19.Text = "Preact Value  (0 - 9999999.0)";
            // 
            // preactCount
            // 
            this.preactCount.Location = new System.Drawing.Point(232, 80);
            this.preactCount.Name = "preactCount";
            this.preactCount.Size = new System.Drawing.Size(192, 21);
            this.preactCount.TabIndex = 6;
            this.preactCount.TextChanged += new System.EventHandler(this.preactCount_TextChanged);
            this.preactCount.Leave += new System.EventHandler(this.preactCount_Leave);
            // 
            // preactValue
            // 
            this.preactValue.Location = new System.Drawing.Point(16, 131);
            this.preactValue.Name = "preactValue";
            this.preactValue.Size = new System.Drawing.Size(184, 21);
            this.preactValue.TabIndex = 5;
            this.preactValue.TextChanged += new System.EventHandler(this.preactValue_TextChanged);
            this.preactValue.Leave += new System.EventHandler(this.preactValue_Leave);
            // 
            // preactAdjust
            // 
            this.preactAdjust.Location = new System.Drawing.Point(232, 131);
            this.preactAdjust.Name = "preactAdjust";
            this.preactAdjust.Size = new System.Drawing.Size(184, 21);
            this.preactAdjust.TabIndex = 4;
            this.preactAdjust.TextChanged += new System.EventHandler(this.preactAdjust_TextChanged);
            this.preactAdjust.Leave += new System.EventHandler(this.preactAdjust_Leave);
            // 
            // preactStability
            // 
            this.preactStability.Location = new System.Drawing.Point(232, 32);
            this.preactStability.Name = "preactStability";
            this.preactStability.Size = new System.Drawing.Size(192, 21);
            this.preactStability.TabIndex = 3;
            this.preactStability.TextChanged += new System.EventHandler(this.preactStability_TextChanged);
            this.preactStability.Leave += new System.EventHandler(this.preactStability_Leave);
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(232, 16);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(192, 16);
            this.label18.TabIndex = 2;
            this.label18.Text = "Preact Stability  (0-65535 in 1/10 sec)";
            // 
            // preactType
            // 
            this.preactType.Location = new System.Drawing.Point(16, 32);
            this.preactType.Name = "preactType";
            this.preactType.Size = new System.Drawing.Size(192, 69);
            this.preactType.TabIndex = 1;
            this.preactType.SelectedIndexChanged += new System.EventHandler(this.preactType_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Location = new System.Drawing.Point(13, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(88, 16);
            this.label17.TabIndex = 0;
            this.label17.Text = "Preact Type";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.chkReleasePeak);
            this.tabPage5.Controls.Add(this.pushTare);
            this.tabPage5.Controls.Add(this.clearTare);
            this.tabPage5.Controls.Add(this.clearAccumulator);
            this.tabPage5.Controls.Add(this.chkAlarm);
            this.tabPage5.Controls.Add(this.cmbPushPrint);
            this.tabPage5.Controls.Add(this.lblPushPrint);
            this.tabPage5.Controls.Add(this.cmbPushAccum);
            this.tabPage5.Controls.Add(this.lblPushAccum);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(440, 334);
            this.tabPage5.TabIndex = 2;
            this.tabPage5.Text = "Actions";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // pushTare
            // 
            this.pushTare.BackColor = System.Drawing.Color.Transparent;
            this.pushTare.Location = new System.Drawing.Point(24, 80);
            this.pushTare.Name = "pushTare";
            this.pushTare.Size = new System.Drawing.Size(80, 18);
            this.pushTare.TabIndex = 2;
            this.pushTare.Text = "Push Tare";
            this.pushTare.UseVisualStyleBackColor = false;
            this.pushTare.CheckedChanged += new System.EventHandler(this.pushTare_CheckedChanged);
            // 
            // clearTare
            // 
            this.clearTare.BackColor = System.Drawing.Color.Transparent;
            this.clearTare.Location = new System.Drawing.Point(24, 56);
            this.clearTare.Name = "clearTare";
            this.clearTare.Size = new System.Drawing.Size(128, 18);
            this.clearTare.TabIndex = 1;
            this.clearTare.Text = "Clear Tare";
            this.clearTare.UseVisualStyleBackColor = false;
            this.clearTare.CheckedChanged += new System.EventHandler(this.clearTare_CheckedChanged);
            // 
            // clearAccumulator
            // 
            this.clearAccumulator.BackColor = System.Drawing.Color.Transparent;
            this.clearAccumulator.Location = new System.Drawing.Point(24, 32);
            this.clearAccumulator.Name = "clearAccumulator";
            this.clearAccumulator.Size = new System.Drawing.Size(136, 18);
            this.clearAccumulator.TabIndex = 0;
            this.clearAccumulator.Text = "Clear Accumulator";
            this.clearAccumulator.UseVisualStyleBackColor = false;
            this.clearAccumulator.CheckedChanged += new System.EventHandler(this.clearAccumulator_CheckedChanged);
            // 
            // chkAlarm
            // 
            this.chkAlarm.Location = new System.Drawing.Point(272, 32);
            this.chkAlarm.Name = "chkAlarm";
            this.chkAlarm.Size = new System.Drawing.Size(96, 16);
            this.chkAlarm.TabIndex = 7;
            this.chkAlarm.Text = " Alarm";
            this.chkAlarm.UseVisualStyleBackColor = false;
            this.chkAlarm.CheckedChanged += new System.EventHandler(this.chkAlarm_CheckedChanged);
            // 
            // cmbPushPrint
            // 
            this.cmbPushPrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPushPrint.Location = new System.Drawing.Point(21, 186);
            this.cmbPushPrint.Name = "cmbPushPrint";
            this.cmbPushPrint.Size = new System.Drawing.Size(192, 21);
            this.cmbPushPrint.TabIndex = 6;
            this.cmbPushPrint.SelectedIndexChanged += new System.EventHandler(this.cmbPushPrint_SelectedIndexChanged);
            // 
            // lblPushPrint
            // 
            this.lblPushPrint.BackColor = System.Drawing.Color.Transparent;
            this.lblPushPrint.Location = new System.Drawing.Point(21, 170);
            this.lblPushPrint.Name = "lblPushPrint";
            this.lblPushPrint.Size = new System.Drawing.Size(70, 16);
            this.lblPushPrint.TabIndex = 5;
            this.lblPushPrint.Text = "Push Print";
            this.lblPushPrint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbPushAccum
            // 
            this.cmbPushAccum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPushAccum.Location = new System.Drawing.Point(21, 138);
            this.cmbPushAccum.Name = "cmbPushAccum";
            this.cmbPushAccum.Size = new System.Drawing.Size(192, 21);
            this.cmbPushAccum.TabIndex = 4;
            this.cmbPushAccum.SelectedIndexChanged += new System.EventHandler(this.cmbPushAccum_SelectedIndexChanged);
            // 
            // lblPushAccum
            // 
            this.lblPushAccum.BackColor = System.Drawing.Color.Transparent;
            this.lblPushAccum.Location = new System.Drawing.Point(21, 122);
            this.lblPushAccum.Name = "lblPushAccum";
            this.lblPushAccum.Size = new System.Drawing.Size(192, 16);
            this.lblPushAccum.TabIndex = 3;
            this.lblPushAccum.Text = "Push Accumulator";
            this.lblPushAccum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.digitalOutputSense);
            this.tabPage6.Controls.Add(this.digitalOutputPoint);
            this.tabPage6.Controls.Add(this.label27);
            this.tabPage6.Controls.Add(this.digitalOutputSenselabel);
            this.tabPage6.Controls.Add(this.digitalOutputCard);
            this.tabPage6.Controls.Add(this.label23);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(440, 334);
            this.tabPage6.TabIndex = 3;
            this.tabPage6.Text = "Digital I/O";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // digitalOutputSense
            // 
            this.digitalOutputSense.Location = new System.Drawing.Point(235, 32);
            this.digitalOutputSense.Name = "digitalOutputSense";
            this.digitalOutputSense.Size = new System.Drawing.Size(192, 30);
            this.digitalOutputSense.TabIndex = 11;
            this.digitalOutputSense.SelectedIndexChanged += new System.EventHandler(this.digitalOutputSense_SelectedIndexChanged);
            // 
            // digitalOutputPoint
            // 
            this.digitalOutputPoint.Location = new System.Drawing.Point(16, 109);
            this.digitalOutputPoint.Name = "digitalOutputPoint";
            this.digitalOutputPoint.Size = new System.Drawing.Size(192, 69);
            this.digitalOutputPoint.TabIndex = 10;
            this.digitalOutputPoint.SelectedIndexChanged += new System.EventHandler(this.digitalOutputPoint_SelectedIndexChanged);
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Location = new System.Drawing.Point(16, 93);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(136, 16);
            this.label27.TabIndex = 9;
            this.label27.Text = "Digital Output Point";
            // 
            // digitalOutputSenselabel
            // 
            this.digitalOutputSenselabel.BackColor = System.Drawing.Color.Transparent;
            this.digitalOutputSenselabel.Location = new System.Drawing.Point(232, 16);
            this.digitalOutputSenselabel.Name = "digitalOutputSenselabel";
            this.digitalOutputSenselabel.Size = new System.Drawing.Size(136, 16);
            this.digitalOutputSenselabel.TabIndex = 7;
            this.digitalOutputSenselabel.Text = "Digital Output Sense";
            // 
            // digitalOutputCard
            // 
            this.digitalOutputCard.Location = new System.Drawing.Point(16, 32);
            this.digitalOutputCard.Name = "digitalOutputCard";
            this.digitalOutputCard.Size = new System.Drawing.Size(192, 43);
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
            this.tabPage7.Controls.Add(this.chkEnable);
            this.tabPage7.Controls.Add(this.chkBatch);
            this.tabPage7.Controls.Add(this.label5);
            this.tabPage7.Controls.Add(this.branch);
            this.tabPage7.Controls.Add(this.lblAccess);
            this.tabPage7.Controls.Add(this.cmbAccess);
            this.tabPage7.Controls.Add(this.label2);
            this.tabPage7.Controls.Add(this.aliasTextBox);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(440, 334);
            this.tabPage7.TabIndex = 4;
            this.tabPage7.Text = "Settings";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // chkEnable
            // 
            this.chkEnable.Location = new System.Drawing.Point(254, 34);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(96, 16);
            this.chkEnable.TabIndex = 8;
            this.chkEnable.Text = "Enable";
            this.chkEnable.UseVisualStyleBackColor = true;
            this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
            // 
            // chkBatch
            // 
            this.chkBatch.BackColor = System.Drawing.Color.Transparent;
            this.chkBatch.Location = new System.Drawing.Point(254, 64);
            this.chkBatch.Name = "chkBatch";
            this.chkBatch.Size = new System.Drawing.Size(64, 18);
            this.chkBatch.TabIndex = 9;
            this.chkBatch.Text = "Batch";
            this.chkBatch.UseVisualStyleBackColor = false;
            this.chkBatch.CheckedChanged += new System.EventHandler(this.chkBatch_CheckedChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(16, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 16);
            this.label5.TabIndex = 2;
            this.label5.Text = "Branch";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // branch
            // 
            this.branch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.branch.Location = new System.Drawing.Point(16, 80);
            this.branch.Name = "branch";
            this.branch.Size = new System.Drawing.Size(192, 21);
            this.branch.TabIndex = 3;
            this.branch.SelectedIndexChanged += new System.EventHandler(this.branch_SelectedIndexChanged);
            // 
            // lblAccess
            // 
            this.lblAccess.BackColor = System.Drawing.Color.Transparent;
            this.lblAccess.Location = new System.Drawing.Point(16, 16);
            this.lblAccess.Name = "lblAccess";
            this.lblAccess.Size = new System.Drawing.Size(70, 16);
            this.lblAccess.TabIndex = 0;
            this.lblAccess.Text = "Access";
            this.lblAccess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbAccess
            // 
            this.cmbAccess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccess.Location = new System.Drawing.Point(16, 32);
            this.cmbAccess.Name = "cmbAccess";
            this.cmbAccess.Size = new System.Drawing.Size(192, 21);
            this.cmbAccess.TabIndex = 1;
            this.cmbAccess.SelectedIndexChanged += new System.EventHandler(this.cmbAccess_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(16, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(118, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Alias  (up to 7 chars)";
            // 
            // aliasTextBox
            // 
            this.aliasTextBox.Location = new System.Drawing.Point(16, 128);
            this.aliasTextBox.Name = "aliasTextBox";
            this.aliasTextBox.Size = new System.Drawing.Size(192, 21);
            this.aliasTextBox.TabIndex = 5;
            this.aliasTextBox.TextChanged += new System.EventHandler(this.aliasTextBox_TextChanged);
            this.aliasTextBox.Leave += new System.EventHandler(this.aliasTextBox_Leave);
            // 
            // imlParentToolbar
            // 
            this.imlParentToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlParentToolbar.ImageStream")));
            this.imlParentToolbar.TransparentColor = System.Drawing.Color.Transparent;
            this.imlParentToolbar.Images.SetKeyName(0, "");
            this.imlParentToolbar.Images.SetKeyName(1, "");
            this.imlParentToolbar.Images.SetKeyName(2, "");
            this.imlParentToolbar.Images.SetKeyName(3, "");
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // chkReleasePeak
            // 
            this.chkReleasePeak.Location = new System.Drawing.Point(272, 58);
            this.chkReleasePeak.Name = "chkReleasePeak";
            this.chkReleasePeak.Size = new System.Drawing.Size(152, 16);
            this.chkReleasePeak.TabIndex = 8;
            this.chkReleasePeak.Text = "Release Peak";
            this.chkReleasePeak.UseVisualStyleBackColor = false;
            this.chkReleasePeak.CheckedChanged += new System.EventHandler(this.chkReleasePeak_CheckedChanged);
            // 
            // SetpointsControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SetpointsControl";
            this.Size = new System.Drawing.Size(568, 528);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Undoes the subscriptions and toolbar additions made by the constructors, then disposes
        /// the components. Toolbar removal is wrapped in try, so a failure is traced instead of
        /// stopping disposal. Button and image removal share one try, so a failing call skips the
        /// removals after it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                //User Settings
                m_settings.SettingsChanged -= SettingsChanged;

                // The chart exists only if DrawFlowChart has run at least once.
                if(m_sptFlow != null)
                {
                    m_sptFlow.Click -= Flow_AfterNodeSelect;
                    m_sptFlow.MouseDown -= Flow_MouseDown;
                    m_sptFlow.MouseUp -= Flow_MouseUp;
                    m_sptFlow.MouseMove -= Flow_MouseMove;
                }

                if(m_parentToolbar != null)
                {
                    // Clears the insert or swap text this control wrote to the status bar; this is
                    // skipped silently when the toolbar has no status.
                    try
                    {
                        ((IChildStatus)m_parentToolbar).UpdateStatusText("");
                    }
                    catch
                    {
                    }

                    m_parentToolbar.ToolBarButtonClicked -= ToolBarButton_Clicked;

                    try
                    {
                        // Each button added in the constructor is removed again.
                        m_parentToolbar.RemoveToolbarButton(m_viewFreeRunningLinksButton);
                        m_parentToolbar.RemoveToolbarButton(m_seperatorButton);
                        m_parentToolbar.RemoveToolbarButton(m_viewRelativeLinksButton);
                        m_parentToolbar.RemoveToolbarButton(m_insertModeButton);
                        m_parentToolbar.RemoveToolbarButton(m_swapModeButton);
                        m_parentToolbar.RemoveImage(m_imageIdxSwapMode);
                        m_parentToolbar.RemoveImage(m_imageIdxInsertMode);
                        m_parentToolbar.RemoveImage(m_imageIdxRelLinks);
                        m_parentToolbar.RemoveImage(m_imageIdxFreeLinks);
                    }
                    catch(Exception ex)
                    {
                        Trace.WriteLine(ex);
                    }

                }

                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region ToolBarButton Events

        /// <summary>
        /// Handles clicks on any toolbar button, including buttons this control did not add, which
        /// match none of the fields. The two link buttons flip their overlay and redraw. The insert
        /// and swap buttons act as a pair: the clicked one is pushed, the other is released, and
        /// the mode is written to the status text.
        /// </summary>
        private void ToolBarButton_Clicked(object sender, ToolBarButtonClickedEventArgs e)
        {
            if(e.button == m_viewFreeRunningLinksButton)
            {
                m_showFreeLinks = !m_showFreeLinks;
                DrawFlowChart();
            }
            if(e.button == m_viewRelativeLinksButton)
            {
                m_showRelativeLinks = !m_showRelativeLinks;
                DrawFlowChart();
            }
            if(e.button == m_insertModeButton)
            {
                m_dropMode = DropMode.Insert;
                e.button.Pushed = true;
                m_swapModeButton.Pushed = false;
                try
                {
                    ((IChildStatus)m_parentToolbar).UpdateStatusText(Resources.SetpointsControl_SetpointsControl_Insert);
                }
                catch
                {
                }

            }
            if(e.button == m_swapModeButton)
            {
                m_dropMode = DropMode.Swap;
                e.button.Pushed = true;
                m_insertModeButton.Pushed = false;
                try
                {
                    ((IChildStatus)m_parentToolbar).UpdateStatusText("Swap");
                }
                catch
                {
                }
            }
        }

        #endregion

        #region NavigationButtons Events

        /// <summary>
        /// Makes setpoint sptNumber current and refreshes the controls and chart; numbers outside
        /// 1..MAX_SETPOINTS are ignored.
        /// </summary>
        private void Update_Up_Down_Setpoint(int sptNumber)
        {
            if(sptNumber > 0 && sptNumber <= SetpointCollection.MAX_SETPOINTS)
            {
                m_currentSetpoint = m_setpoints.GetSetpoint(sptNumber);
                LoadData();
                DrawFlowChart();
            }
        }

        private void btn_Up_Click(object sender, EventArgs e)
        {
            int curSptNumber;
            // The number comes from the label text with the # removed. Before any setpoint is
            // shown the label is empty, so TryParse fails and the button does nothing.
            if(int.TryParse(lblSptNumber.Text.Replace("#", ""), out curSptNumber))
            {
                curSptNumber = curSptNumber + 1;
                // Stepping past the last setpoint wraps to 1. OFF setpoints are not skipped, so
                // they can be shown and given a kind here.
                if(curSptNumber > SetpointCollection.MAX_SETPOINTS)
                {
                    curSptNumber = 1;
                }
                Update_Up_Down_Setpoint(curSptNumber);
            }
        }

        private void btn_down_Click(object sender, EventArgs e)
        {
            int curSptNumber;
            if(int.TryParse(lblSptNumber.Text.Replace("#", ""), out curSptNumber))
            {
                curSptNumber = curSptNumber - 1;
                // Stepping below 1 wraps to MAX_SETPOINTS.
                if(curSptNumber < 1)
                {
                    curSptNumber = SetpointCollection.MAX_SETPOINTS;
                }
                Update_Up_Down_Setpoint(curSptNumber);
            }
        }

        #endregion

        #region Details TabPage Events

        /// <summary>
        /// Opening the details tab with nothing selected selects setpoint 1, so the tab shows a
        /// setpoint instead of blank controls.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(m_currentSetpoint == null && tabControl1.SelectedTab == tabPage1)
            {
                Update_Up_Down_Setpoint(1);
            }
        }

        /// <summary>
        /// Stores the display text of ON or OFF, looked up in the command's parameter list,
        /// according to the box's state. It does nothing while loading, with no current setpoint,
        /// or when the sender is not a CheckBox.
        /// </summary>
        private void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
        {
            if(!m_isLoading && m_currentSetpoint != null && box != null)
            {
                var xCommand = m_currentSetpoint[parameter];
                xCommand.Value = xCommand.ParameterList.GetHumanReadable(box.Checked ? "ON" : "OFF");
            }
        }

        /// <summary>
        /// Writes the control's displayed text as the command's value and leaves any conversion to
        /// the command.
        /// </summary>
        private void HandleListControlIndexChange(ListControl control, string command)
        {
            if(!m_isLoading && m_currentSetpoint != null && control != null)
            {
                m_currentSetpoint[command].Value = control.Text;
            }
        }

        /// <summary>
        /// Assigns the raw text. If the command's setter throws, the box gets an "Invalid Value"
        /// error icon on its left, which the next accepted text or HandleValueLeave clears.
        /// </summary>
        private void HandleStringTextChanged(TextBox box, string command)
        {
            if(!m_isLoading && m_currentSetpoint != null && box != null)
            {
                try
                {
                    m_currentSetpoint[command].Value = box.Text;
                    ErrorProvider1.SetError(box, string.Empty);
                }
                catch(Exception)
                {
                    ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        /// <summary>
        /// When focus leaves a box, its text is rewritten from the stored value, so rejected text
        /// reverts to the last accepted value, and the error icon is cleared.
        /// </summary>
        private void HandleValueLeave(TextBox box, string command)
        {
            if(!m_isLoading && m_currentSetpoint != null && box != null)
            {
                box.Text = m_currentSetpoint[command].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(box, string.Empty);
            }
        }

        /// <summary>
        /// Parses with the current culture before assigning, so text such as "12a" or an empty box
        /// makes Int32.Parse throw; the error icon is shown and the stored value is left unchanged.
        /// </summary>
        private void HandleIntegerTextChanged(TextBox box, string command)
        {
            if(!m_isLoading && m_currentSetpoint != null && box != null)
            {
                try
                {
                    m_currentSetpoint[command].Value = Int32.Parse(box.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(box, string.Empty);
                }
                catch(Exception)
                {
                    ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        /// <summary>
        /// Same as the integer handler but using Double.Parse; under a culture with a comma decimal
        /// separator, "2,5" is stored as 2.5.
        /// </summary>
        private void HandleDoubleTextChanged(TextBox box, string command)
        {
            if(!m_isLoading && m_currentSetpoint != null && box != null)
            {
                try
                {
                    m_currentSetpoint[command].Value = Double.Parse(box.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(box, string.Empty);
                }
                catch(Exception)
                {
                    ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }
        /// <summary>
        /// Converts the selected display text to its machine value and changes the setpoint's kind.
        /// It then reloads, so SetControlStates applies the new kind, and redraws the chart. The
        /// Trace line logs every selection, including those made during loading.
        /// </summary>
        private void cboKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Diagnostics.Trace.WriteLine(cboKind.Text);
            
            if (m_currentSetpoint != null && !m_isLoading)
            {
                var kindCommand = m_currentSetpoint["SP.KIND"];
                m_currentSetpoint.ChangeSetpointKind(kindCommand.ParameterList.GetMachineReadable(cboKind.Text));
                LoadData();
                DrawFlowChart();
            }
        }

        private void pushTare_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SP.PSHTARE");
        }

        private void chkReleasePeak_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SP.CLRPEAK");
        }

        private void chkAlarm_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SP.ALARM");
        }

        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SP.ENABLE");
        }

        private void clearAccumulator_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SP.CLRACCM");
        }

        private void clearTare_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SP.CLRTARE");
        }

        /// <summary>
        /// Besides storing SP.BATCH, recomputes the Enabled states, because the branch list of the
        /// weight kinds depends on it, and then redraws the chart.
        /// </summary>
        private void chkBatch_CheckedChanged(object sender, EventArgs e)
        {
            if(!m_isLoading)
            {
                HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SP.BATCH");
                SetControlStates();
                DrawFlowChart();
            }
        }

        private void aliasTextBox_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SP.ALIAS");
        }

        private void aliasTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SP.ALIAS");
        }

        private void cmbPushAccum_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "SP.PSHACCM");
        }

        private void cmbPushPrint_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "SP.PSHPRINT");            
        }

        /// <summary>
        /// The relative, start and end numbers feed the chart's links, so these handlers redraw
        /// after storing the value.
        /// </summary>
        private void cmbRelNbr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_isLoading)
            {
                HandleListControlIndexChange(sender as ListControl, "SP.RELNUM");
                DrawFlowChart();
            }
        }

        private void cmbStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_isLoading)
            {
                HandleListControlIndexChange(sender as ListControl, "SP.START");
                DrawFlowChart();
            }
        }

        /// <summary>
        /// The trip decides between band value and hysteresis, so the Enabled states are
        /// recomputed.
        /// </summary>
        private void cmbTrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_isLoading)
            {
                HandleListControlIndexChange(sender as ListControl, "SP.TRIP");
                SetControlStates();
            }
        }

        /// <summary>
        /// A new card changes which output points exist, so the whole detail view is reloaded to
        /// rebuild the point list.
        /// </summary>
        private void digitalOutputCard_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_isLoading)
            {
                HandleListControlIndexChange(sender as ListControl, "SP.DSLOT");
                LoadData();
            }
        }

        private void digitalOutputPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "SP.DIGOUT");
        }

        private void digitalOutputSense_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "SP.SENSE");
        }

        /// <summary>
        /// The preact type decides which preact fields are enabled, so the states are recomputed
        /// after storing it.
        /// </summary>
        private void preactType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_isLoading)
            {
                HandleListControlIndexChange(sender as ListControl, "SP.PREACT");
                SetControlStates();
            }
        }

        private void cmbAccess_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "SP.ACCESS");
        }

        private void cmbEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_isLoading)
            {
                HandleListControlIndexChange(sender as ListControl, "SP.END");
                DrawFlowChart();
            }
        }

        private void branch_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "SP.BRANCH");
        }

        /// <summary>
        /// Backspace (character 8) is accepted without any check, so the field can always be
        /// shortened. Other keys are refused once the text reaches the digit count of
        /// MaxWeightValue plus one; if MaxWeightValue printed as 9999999, the limit would be 8
        /// characters.
        /// </summary>
        private void txtBandVal_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Backspace Check
            if(e.KeyChar == 8)
            {
                return;
            }

            //Check for valid field length.Don't accept key.
            if(txtBandVal.Text.Length >= IndicatorChildBase.MaxWeightValue.ToString().Length + 1)
            {
                e.Handled = true;
            }
        }

        private void txtBandVal_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SP.BANDVAL");
        }

        private void txtBandVal_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SP.BANDVAL");
        }

        /// <summary>
        /// Same length rule as the band value box, using the same MaxWeightValue limit.
        /// </summary>
        private void txtValueWt_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Backspace Check
            if(e.KeyChar == 8)
            {
                return;
            }

            //Check for valid field length.Don't accept key.
            if(txtValueWt.Text.Length >= IndicatorChildBase.MaxWeightValue.ToString().Length + 1)
            {
                e.Handled = true;
            }
        }

        private void txtValueWt_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SP.VALUE");
        }

        private void txtValueWt_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SP.VALUE");
        }

        #endregion

        #region Preacts TabPage Events

        private void preactAdjust_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SP.PREADJ");
        }

        private void preactAdjust_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SP.PREADJ");
        }

        private void preactCount_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SP.PCOUNT");
        }

        private void preactCount_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "SP.PCOUNT");
        }

        private void preactStability_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SP.PRESTAB");
        }

        private void preactStability_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "SP.PRESTAB");
        }

        private void preactValue_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SP.PREVAL");
        }

        private void preactValue_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SP.PREVAL");
        }

        #endregion

        #region Targets TabPage Events

        private void hysteresis_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SP.HYSTER");
        }

        private void hysteresis_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "SP.HYSTER");
        }

        /// <summary>
        /// Empty, because the duration is stored on every value change and nothing is left to
        /// commit when focus leaves.
        /// </summary>
        private void todDuration_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stores the picker time as six digits, so 1:30:00 becomes "013000", the format LoadData
        /// parses back.
        /// </summary>
        private void todDuration_ValueChanged(object sender, EventArgs e)
        {
            if(!m_isLoading && m_currentSetpoint != null)
            {
                try
                {
                    m_currentSetpoint["SP.DURATION"].Value = todDuration.Value.ToString("HHmmss", CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(todDuration, "");
                }
                catch(Exception)
                {
                    ErrorProvider1.SetIconAlignment(todDuration, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(todDuration, "Invalid Value.");
                }
            }
        }

        /// <summary>
        /// Empty for the same reason as todDuration_Leave.
        /// </summary>
        private void todTime_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stores hours and minutes only, so 07:30 becomes "0730"; any seconds on the picker are
        /// dropped.
        /// </summary>
        private void todTime_ValueChanged(object sender, EventArgs e)
        {
            if(!m_isLoading && m_currentSetpoint != null)
            {
                try
                {
                    m_currentSetpoint["SP.TIME"].Value = todTime.Value.ToString("HHmm", CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(todTime, "");
                }
                catch(Exception)
                {
                    ErrorProvider1.SetIconAlignment(todTime, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(todTime, "Invalid Value.");
                }
            }
        }

        #endregion
    }
}

/*
 * Edits the setpoints of one indicator through two tabs. The overview tab draws every setpoint
 * whose kind is not OFF as a node in an AddFlow chart, and the details tab reads and writes the
 * fields of the one setpoint held in m_currentSetpoint. Selecting, creating, removing or dragging
 * a node changes that setpoint or the collection. LoadData then refills the detail controls and
 * DrawFlowChart rebuilds the chart from m_setpoints. Detail change handlers write straight into
 * the current setpoint's command entries, and the m_isLoading flag keeps the refill itself from
 * writing anything back. When a parent toolbar is given, the control adds link-toggle and
 * insert/swap buttons to it and removes them on dispose; print, sync, view, default-reload and
 * batch-wizard requests are passed on mostly to the setpoint collection.
 */
namespace EVTADOR.Revolution.rev880.v302.Setpoints
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using Lassalle.Flow;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.Library;
    using EVTADOR.Revolution.rev880.v302.Base;

    /// <summary>
    /// Setpoint definition view with a flow chart overview and a details editor.
    /// </summary>
    public class SetpointsControl : System.Windows.Forms.UserControl, IChildView, IChildPrint, IChildSync, IReloadDefaults, IBatchWizard
    {
        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the SetpointsControl class.
        /// </summary>
        public SetpointsControl(Indicator indicator, IParentToolbar parentToolbar)
            : this(indicator)
        {
            // The toolbar is optional. Without one no buttons are added, so m_showFreeLinks and
            // m_showRelativeLinks stay false and m_dropMode stays Insert for the life of the
            // control. The chained constructor has already run InitializeComponent, so
            // imlParentToolbar holds its images before they are read below.
            if (parentToolbar != null)
            {
                m_parentToolbar = parentToolbar;
                m_parentToolbar.ToolBarButtonClicked += ToolBarButton_Clicked;

                m_seperatorButton = new ToolBarButton();
                m_seperatorButton.Style = ToolBarButtonStyle.Separator;

                try
                {
                    // Each AddImage call has its own try block, so one failure does not stop the
                    // other images from being added. A failed call leaves its index at -1, and the
                    // button checks below then leave that button without an image.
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

                m_viewFreeRunningLinksButton = new ToolBarButton();
                m_viewFreeRunningLinksButton.Style = ToolBarButtonStyle.ToggleButton;
                m_viewFreeRunningLinksButton.ToolTipText = "Toggle Free Running Setpoint Links";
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
                // Insert starts pushed to match the initial value of m_dropMode, and the status
                // text is set to "Insert" so the status area agrees with the pushed button.
                m_insertModeButton.Pushed = true;

                // The status update casts the toolbar to IChildStatus. If the toolbar does not
                // implement that interface the cast throws, and the empty catch simply skips the
                // status text.
                try
                {
                    ((IChildStatus)m_parentToolbar).UpdateStatusText("Insert");
                }
                catch
                {
                }

                if (m_imageIdxInsertMode != -1)
                {
                    m_insertModeButton.ImageIndex = m_imageIdxInsertMode;
                }

                m_swapModeButton = new ToolBarButton();
                m_swapModeButton.Style = ToolBarButtonStyle.ToggleButton;
                m_swapModeButton.ToolTipText = "Swap Mode";
                if (m_imageIdxSwapMode != -1)
                {
                    m_swapModeButton.ImageIndex = m_imageIdxSwapMode;
                }

                // The separator goes first so the four buttons sit apart from the host's own
                // buttons. Dispose removes these same five buttons and the four image indices.
                m_parentToolbar.AddToolbarButton(m_seperatorButton);
                m_parentToolbar.AddToolbarButton(m_viewFreeRunningLinksButton);
                m_parentToolbar.AddToolbarButton(m_viewRelativeLinksButton);
                m_parentToolbar.AddToolbarButton(m_insertModeButton);
                m_parentToolbar.AddToolbarButton(m_swapModeButton);
            }
        }

        /// <summary>
        /// Initializes a new instance of the SetpointsControl class.
        /// </summary>
        public SetpointsControl(Indicator indicator)
        {
            // InitializeComponent must run first, because the title label, the timer and the list
            // controls that LoadData fills are all created there.
            InitializeComponent();

            m_settings = AppSettings.Create();
            // The handler copies the tile settings onto the title label whenever the settings
            // change. Dispose removes this subscription again.
            m_settings.SettingsChanged += SettingsChanged;

            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            m_indicator = indicator;
            // Every edit, insert, swap and removal made in this control goes through this
            // collection. DrawFlowChart and LoadData read it back after each change.
            m_setpoints = m_indicator.Setpoints;

            // m_currentSetpoint is still null at this point, so LoadData returns at once. The
            // detail controls keep their designer state until a node is selected or a setpoint is
            // created.
            LoadData();
            // The chart is not drawn in the constructor. The first tick turns the timer off and
            // draws once; the row layout depends on the chart's width at that moment.
            timer1.Enabled = true;
        }

        #endregion

        #region "Enums"
        /// <summary>
        /// Chooses what Flow_MouseUp does when a dragged node is dropped onto another node: Insert
        /// calls MoveSetpoint and Swap calls SwapSetpoints. Only the toolbar's insert and swap
        /// buttons change it.
        /// </summary>
        private enum DropMode
        {
            Insert = 0,
            Swap = 1
        }
        #endregion
        /// <summary>
        /// These constants are compared case-insensitively with the MachineValue of digital I/O and
        /// slot entries. They are also passed to GetHumanReadable to get the display text for the
        /// output card list.
        /// </summary>
        private const string STR_DIO_INPUT = "INPUT";
        private const string STR_DIO_OUTPUT = "OUTPUT";
        private const string STR_NONE = "NONE";
        private const string STR_SLOT0 = "SLOT0";
        private const string STR_SLOT1 = "SLOT1";
        /// <summary>
        /// Index in m_SptFlow.Nodes of the node being dragged. Flow_MouseDown sets it and
        /// Flow_MouseUp resets it to -1, and while it is -1 Flow_MouseMove does nothing.
        /// </summary>
        private int m_ActiveNodeNbr = -1;
        private Setpoint m_currentSetpoint;
        private DropMode m_dropMode = DropMode.Insert;
        private int m_imageIdxFreeLinks = -1;
        private int m_imageIdxInsertMode = -1;
        private int m_imageIdxRelLinks = -1;
        private int m_imageIdxSwapMode = -1;
        private Indicator m_indicator;
        /// <summary>
        /// True only while LoadData is filling controls. Every change handler that checks it
        /// returns early, so programmatic selections and text assignments are not written back into
        /// the setpoint.
        /// </summary>
        private bool m_isLoading;
        private IParentToolbar m_parentToolbar;
        /// <summary>
        /// Index of the node currently painted gold as the drop target, or -1 when there is none.
        /// Flow_MouseMove keeps at most one node highlighted, and Flow_MouseUp uses this index, not
        /// the pointer position, to pick the target.
        /// </summary>
        private int m_OverlapNodeNbr = -1;

        private SetpointNode m_previousNode;
        private PointF m_SavedLocation;
        private SetpointCollection m_setpoints;
        private AppSettings m_settings;
        /// <summary>
        /// Both flags start false and flip on each click of their toolbar button. DrawFlowChart
        /// adds the green free-running links or the red relative links only while the matching flag
        /// is true.
        /// </summary>
        private bool m_showFreeLinks;
        private bool m_showRelativeLinks;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolBarButton m_viewFreeRunningLinksButton;
        private System.Windows.Forms.ToolBarButton m_viewRelativeLinksButton;
        private System.Windows.Forms.ToolBarButton m_insertModeButton;
        private System.Windows.Forms.ToolBarButton m_swapModeButton;
        private System.Windows.Forms.ToolBarButton m_seperatorButton;
        private RichTextBox m_rtfTextView;
        private AddFlow m_SptFlow;

        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal System.Windows.Forms.Panel Panel1;
        internal TileLabel lblTitle;
        internal System.Windows.Forms.Panel Panel2;
        internal System.Windows.Forms.CheckBox chkBatch;
        internal System.Windows.Forms.Label label2;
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
        private System.Windows.Forms.ImageList imlParentToolbar;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ComboBox cboKind;
        internal System.Windows.Forms.Label lblSptNumber;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.Label label11;
        internal System.Windows.Forms.TextBox hysteresis;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ListBox preactType;
        private System.Windows.Forms.TextBox preactStability;
        private System.Windows.Forms.TextBox preactAdjust;
        private System.Windows.Forms.TextBox preactValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox branch;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ListBox digitalOutputCard;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox digitalOutputSense;
        private System.Windows.Forms.ListBox digitalOutputPoint;
        private System.Windows.Forms.Label label27;
        internal System.Windows.Forms.CheckBox clearAccumulator;
        internal System.Windows.Forms.CheckBox clearTare;
        internal System.Windows.Forms.CheckBox pushTare;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox preactCount;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox enabledList;


        // Overrides dispose to clean up the component list.
        protected override
        void Dispose(bool disposing)
        {
            if (disposing)
            {
                // An event subscription keeps a delegate to this control inside the settings
                // object. Removing it stops SettingsChanged from touching a disposed label.
                m_settings.SettingsChanged -= SettingsChanged;

                // m_SptFlow is created only by the first DrawFlowChart call. It can still be null
                // if the control is disposed before the timer has ticked.
                if (m_SptFlow != null)
                {
                    m_SptFlow.Click -= Flow_AfterNodeSelect;
                    m_SptFlow.MouseDown -= Flow_MouseDown;
                    m_SptFlow.MouseUp -= Flow_MouseUp;
                    m_SptFlow.MouseMove -= Flow_MouseMove;
                }

                if (m_parentToolbar != null)
                {
                    // Clears the "Insert" or "Swap" text this control wrote into the host's status
                    // area. The same IChildStatus cast as in the constructor is used, and its
                    // failure is ignored.
                    try
                    {
                        ((IChildStatus)m_parentToolbar).UpdateStatusText("");
                    }
                    catch
                    {
                    }

                    m_parentToolbar.ToolBarButtonClicked -= ToolBarButton_Clicked;
                    // All removals share one try block, so the first one that throws skips the
                    // remaining buttons and images. Image indices that stayed -1 are also passed
                    // to RemoveImage.
                    try
                    {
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
                    catch
                    {
                    }
                }

                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        private void branch_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // This is the pattern all the detail handlers share: return while LoadData is filling
            // controls or when no setpoint is selected, then store the control's display text.
            // List entries here are given display text, which the command entry maps itself.
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            m_currentSetpoint["SP.BRANCH"].Value = this.branch.Text;
        }

        private void btnNew_Click(object sender, System.EventArgs e)
        {
            // The dialog is given the collection. On OK the first free setpoint becomes current
            // and receives the chosen kind. If GetFirstFreeSetpoint returns null, nothing is
            // created, and the calls below only refresh the existing state.
            using (SetpointAddForm dlg = new SetpointAddForm(m_setpoints))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    string strKind = dlg.SelectedSetpointType;

                    Setpoint newSetpoint = m_setpoints.GetFirstFreeSetpoint();

                    if (newSetpoint != null)
                    {
                        m_currentSetpoint = newSetpoint;

                        m_currentSetpoint.ChangeSetpointKind(strKind);

                        // The relative number is stored only for kinds that IsRelativeKind reports
                        // as relative, and only when the dialog returned a non-empty value.
                        // Otherwise SP.RELNUM keeps whatever ChangeSetpointKind left in it.
                        if (m_currentSetpoint.IsRelativeKind(strKind) && !string.IsNullOrEmpty(dlg.RelativeTo))
                        {
                            m_currentSetpoint["SP.RELNUM"].Value = dlg.RelativeTo;
                        }
                    }

                    // LoadData shows the new setpoint in the details and updates btnNew.Enabled.
                    // DrawFlowChart then adds its node, since the kind is no longer OFF.
                    LoadData();
                    DrawFlowChart();
                }
            }
        }

        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            if (m_currentSetpoint == null)
            {
                return;
            }

            // Removal is done by setting the kind to OFF rather than deleting anything.
            // DrawFlowChart skips OFF setpoints, so the node disappears. m_currentSetpoint still
            // points at it, so LoadData shows it with SetControlStates disabling every field.
            m_currentSetpoint.ChangeSetpointKind("OFF");

            LoadData();

            DrawFlowChart();
        }

        private void cboKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.WriteLine(cboKind.Text);
            if ((m_currentSetpoint != null) && (!m_isLoading))
            {
                // The combo shows display text, and GetMachineReadable turns it back into the
                // machine value that ChangeSetpointKind takes. The reload re-enables fields for
                // the new kind, and the redraw regroups the node or drops it when the kind is OFF.
                SerialCommandList command = (SerialCommandList)m_currentSetpoint["SP.KIND"];
                m_currentSetpoint.ChangeSetpointKind(command.ParameterList.GetMachineReadable(this.cboKind.Text));

                LoadData();

                DrawFlowChart();
            }
        }

        private void chkBatch_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            // The check box maps to the "ON" and "OFF" machine values through their display text,
            // and LoadData reads it back through MachineValue. SetControlStates runs because the
            // branch list is enabled only when SP.BATSEQ is ON. The chart is redrawn so
            // Setpoint.IsBatchSetpoint is asked again for this node.
            if (chkBatch.Checked)
            {
                m_currentSetpoint["SP.BATSEQ"].Value = ((SerialCommandList)m_currentSetpoint["SP.BATSEQ"]).ParameterList.GetHumanReadable("ON");
            }
            else
            {
                m_currentSetpoint["SP.BATSEQ"].Value = ((SerialCommandList)m_currentSetpoint["SP.BATSEQ"]).ParameterList.GetHumanReadable("OFF");
            }

            SetControlStates();

            DrawFlowChart();
        }

        private void clearAccumulator_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            // Uses the same ON/OFF mapping as chkBatch. Nothing is refreshed afterwards, because
            // neither SetControlStates nor DrawFlowChart reads SP.CLRACCM.
            if (clearAccumulator.Checked)
            {
                m_currentSetpoint["SP.CLRACCM"].Value = ((SerialCommandList)m_currentSetpoint["SP.CLRACCM"]).ParameterList.GetHumanReadable("ON");
            }
            else
            {
                m_currentSetpoint["SP.CLRACCM"].Value = ((SerialCommandList)m_currentSetpoint["SP.CLRACCM"]).ParameterList.GetHumanReadable("OFF");
            }
        }

        private void clearTare_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            // Uses the same ON/OFF mapping for SP.CLRTARE. No other control or chart element
            // depends on it, so nothing is refreshed.
            if (clearTare.Checked)
            {
                m_currentSetpoint["SP.CLRTARE"].Value = ((SerialCommandList)m_currentSetpoint["SP.CLRTARE"]).ParameterList.GetHumanReadable("ON");
            }
            else
            {
                m_currentSetpoint["SP.CLRTARE"].Value = ((SerialCommandList)m_currentSetpoint["SP.CLRTARE"]).ParameterList.GetHumanReadable("OFF");
            }
        }

        private void cmbAccess_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            m_currentSetpoint["SP.ACCESS"].Value = cmbAccess.Text;
        }

        private void cmbEnd_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            // The items are the setpoint numbers 1 to MAX_SETPOINTS built in LoadData, so the
            // stored text is a setpoint number. The redraw moves the green free-running links,
            // which point from an overlapped setpoint to its START and END nodes.
            m_currentSetpoint["SP.END"].Value = cmbEnd.SelectedItem.ToString();

            DrawFlowChart();
        }

        private void cmbPushAccum_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            m_currentSetpoint["SP.PSHACCM"].Value = cmbPushAccum.Text;
        }


        private void cmbPushPrint_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            m_currentSetpoint["SP.PSHPRINT"].Value = cmbPushPrint.Text;
        }

        private void cmbRelNbr_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            // Stores the setpoint number this one is relative to. The redraw moves the red link
            // that DrawFlowChart draws from a relative setpoint to the node of that number.
            m_currentSetpoint["SP.RELNUM"].Value = cmbRelNbr.Text;

            DrawFlowChart();
        }

        private void cmbStart_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            m_currentSetpoint["SP.START"].Value = cmbStart.SelectedItem.ToString();

            DrawFlowChart();
        }

        private void cmbTrip_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            // The trip setting decides between band value and hysteresis/preact fields.
            // SetControlStates enables hysteresis and preact for HIGHER or LOWER and the band
            // value otherwise.
            m_currentSetpoint["SP.TRIP"].Value = cmbTrip.Text;

            SetControlStates();
        }


        private void digitalOutputCard_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            // The card entry is read back through MachineValue right after assignment. When it is
            // NONE, the output point goes back to its default so no point stays tied to a missing
            // card. LoadData then rebuilds the point list for the new slot and reselects.
            m_currentSetpoint["SP.DSLOT"].Value = digitalOutputCard.Text;

            if (((SerialCommandList)m_currentSetpoint["SP.DSLOT"]).MachineValue == STR_NONE)
            {
                m_currentSetpoint["SP.DIGOUT"].Value = ((SerialCommandList)m_currentSetpoint["SP.DIGOUT"]).DefaultValue;
            }

            LoadData();
        }

        private void digitalOutputPoint_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            m_currentSetpoint["SP.DIGOUT"].Value = digitalOutputPoint.Text;
        }

        private void digitalOutputSense_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            m_currentSetpoint["SP.SENSE"].Value = digitalOutputSense.Text;
        }

        /// <summary>
        /// Passed to SendToIndicator as the per-command error callback. It ignores the command
        /// string and returns false for every call.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }

        private void DrawFlowChart()
        {
            SetpointNode node;
            Link link;

            // The first call builds the chart inside Panel4 with label editing, node sizing, link
            // stretching and drawing of new nodes or links all turned off, and hooks the mouse
            // handlers. Later calls only clear the nodes and rebuild them.
            if (m_SptFlow == null)
            {
                m_SptFlow = new AddFlow();

                m_SptFlow.Parent = this.Panel4;
                m_SptFlow.Dock = DockStyle.Fill;
                m_SptFlow.AutoScroll = true;
                m_SptFlow.BackColor = SystemColors.Window;
                m_SptFlow.CanLabelEdit = false;
                m_SptFlow.CanSizeNode = false;
                m_SptFlow.CanStretchLink = false;
                m_SptFlow.CanDrawLink = false;
                m_SptFlow.CanDrawNode = false;

                m_SptFlow.Click += Flow_AfterNodeSelect;
                m_SptFlow.MouseDown += Flow_MouseDown;
                m_SptFlow.MouseUp += Flow_MouseUp;
                m_SptFlow.MouseMove += Flow_MouseMove;

                // The default link style is an open arrowhead at a 30-degree angle in the
                // highlight colour. The batch chain uses it as is, while free-running and relative
                // links override colour and dash style.
                m_SptFlow.DefLinkProp.ArrowDst.Style = Lassalle.Flow.ArrowStyle.ArrowFilled;
                m_SptFlow.DefLinkProp.ArrowDst.Angle = Lassalle.Flow.ArrowAngle.Angle30;
                m_SptFlow.DefLinkProp.ArrowDst.Filled = false;
                m_SptFlow.DefLinkProp.DrawColor = SystemColors.Highlight;
            }
            else
            {
                m_SptFlow.Nodes.Clear();
            }

            // Batch and normal lists split the active setpoints between them; the relative list
            // can contain nodes from either. nodes maps setpoint number minus one to its node and
            // stays null for OFF setpoints, so links to an OFF setpoint find null and are skipped.
            ArrayList batchSpts = new ArrayList(SetpointCollection.MAX_SETPOINTS);
            ArrayList normalSpts = new ArrayList(SetpointCollection.MAX_SETPOINTS);
            ArrayList relativeSpts = new ArrayList(SetpointCollection.MAX_SETPOINTS);

            SetpointNode[] nodes = new SetpointNode[SetpointCollection.MAX_SETPOINTS];

            int y = 10;
            int x = 0;
            int rowNormal = 1;
            int yBatch = 1;
            int xBatch = 0;
            int yBatchPos = 10;

            int irow;


            // Setpoint numbers run from 1 to MAX_SETPOINTS inclusive, and GetSetpoint takes that
            // 1-based number. Setpoint 1 lands in nodes[0].
            for (irow = 1; irow <= SetpointCollection.MAX_SETPOINTS; irow++)
            {
                Setpoint spt = m_setpoints.GetSetpoint(irow);
                if (((SerialCommandList)spt["SP.KIND"]).MachineValue != "OFF")
                {
                    node = new SetpointNode(spt.CommandSuffix, m_setpoints);

                    nodes[irow - 1] = node;

                    if (Setpoint.IsBatchSetpoint(spt))
                    {
                        batchSpts.Add(node);
                    }
                    else
                    {
                        normalSpts.Add(node);
                    }

                    if (Setpoint.IsRelativeSetpoint(spt))
                    {
                        relativeSpts.Add(node);
                    }
                }
            }

            foreach (SetpointNode bSpts in batchSpts)
            {
                // Wrap test for the batch row. For 60-wide nodes in a 520-wide chart it gives
                // 80·xBatch + 210. That is 210, 290, 370 and 450 for xBatch 0 to 3, so those four
                // nodes sit at x = 10, 90, 170 and 250. At xBatch 4 the test gives 530, which
                // exceeds 520, so the fifth node starts a new row.
                if (10 - 20 + ((bSpts.Size.Width + (20)) * (xBatch + 2)) + bSpts.Size.Width >
                    m_SptFlow.Size.Width)
                {
                    // On a wrap, the row y is 10 + 20·row + height·(row − 1). With 30-high nodes,
                    // row 2 gives 10 + 40 + 30 = 80. The new node is placed 10 above that at x =
                    // 10, the previous node is moved down by 10, and the next node on this row
                    // uses xBatch 1.
                    yBatch++;
                    yBatchPos = 10 + (20) * yBatch;
                    yBatchPos = yBatchPos + (int)bSpts.Size.Height * (yBatch - 1);
                    bSpts.Location = new PointF(10, yBatchPos - 10);

                    SetpointNode prevSpts = (SetpointNode)batchSpts[batchSpts.IndexOf(bSpts) - 1];

                    prevSpts.Location = new PointF(prevSpts.Location.X, prevSpts.Location.Y + 10);
                    xBatch = 1;
                }
                else
                {
                    bSpts.Location = new PointF(10 + ((bSpts.Size.Width + (20)) * xBatch), yBatchPos);
                    xBatch++;
                }

                m_SptFlow.Nodes.Add(bSpts);
                // After the loop y is the bottom of the last batch row plus 80, so normal
                // setpoints start 80 pixels lower. With no batch setpoints, y keeps its start
                // value of 10 and normal nodes begin near the top.
                y = yBatchPos + (int)bSpts.Size.Height + 80;
            }

            int yNormal = y;
            foreach (SetpointNode n in normalSpts)
            {
                // Normal nodes use the same width test as the batch row. On a wrap, a row starts
                // at y + 20·row + height·(row − 1); with 30-high nodes, row 2 begins 70 below y.
                // Later nodes on a row keep that row's yNormal.
                if (10 - 20 + ((n.Size.Width + (20)) * (x + 2)) +
                    n.Size.Width > m_SptFlow.Size.Width)
                {
                    rowNormal++;
                    yNormal = y + (20) * rowNormal;
                    yNormal = yNormal + (int)n.Size.Height * (rowNormal - 1);
                    n.Location = new PointF(10, yNormal);
                    x = 1;
                }
                else
                {
                    n.Location = new PointF(10 + ((n.Size.Width + (20)) * x), yNormal);
                    x++;
                }
                m_SptFlow.Nodes.Add(n);
            }

            // Batch setpoints are chained in list order, which is setpoint-number order. Each link
            // runs from one batch node to the next, so three batch setpoints give two links and a
            // single one gives none.
            if (batchSpts.Count > 1)
            {
                for (int key = 0; key < batchSpts.Count; key++)
                {
                    if (key + 1 >= batchSpts.Count)
                    {
                        break;
                    }

                    Node src = (Node)batchSpts[key];
                    Node dst = (Node)batchSpts[key + 1];
                    link = new Link();
                    link.Line = new Line(LineStyle.NoneOppFlip, false, false);
                    link.Selectable = false;

                    m_SptFlow.AddLink(link, src, dst);
                }
            }

            if (m_showFreeLinks)
            {
                foreach (SetpointNode n in normalSpts)
                {
                    // An overlapped setpoint gets two dotted green links, one to the node of its
                    // SP.START number and one to the node of its SP.END number. Any other normal
                    // setpoint gets a link to itself.
                    if (Setpoint.IsOverlappedSetpoint(m_setpoints.GetSetpoint(n.SetpointCommandSuffix)))
                    {
                        Setpoint spt = m_setpoints.GetSetpoint(n.SetpointCommandSuffix);

                        // The stored number is cast to int and used 1-based. For example, START 3
                        // looks up nodes[2], which is null when setpoint 3 is OFF.
                        SetpointNode start = nodes[(int)spt["SP.START"].Value - 1];
                        SetpointNode end = nodes[(int)spt["SP.END"].Value - 1];

                        Link link1 = new Link();
                        link1.Line = new Line(LineStyle.NoneOppFlip, false, false);
                        link1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        link1.DrawColor = Color.Green;
                        link1.Selectable = false;

                        Link link2 = new Link();
                        link2.Line = new Line(LineStyle.NoneOppFlip, false, false);
                        link2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        link2.DrawColor = Color.Green;
                        link2.Selectable = false;

                        // Both links are added only when both targets exist. If either the start
                        // or the end setpoint is OFF, neither link is drawn.
                        if ((start != null) && (end != null))
                        {
                            m_SptFlow.AddLink(link1, n, start);
                            m_SptFlow.AddLink(link2, n, end);
                        }
                    }
                    else
                    {
                        link = new Link();
                        link.Line = new Line(LineStyle.NoneOppFlip, false, false);
                        link.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        link.DrawColor = Color.Green;
                        link.Selectable = false;

                        m_SptFlow.AddLink(link, n, n);
                    }
                }
            }

            if (m_showRelativeLinks)
            {
                foreach (SetpointNode n in relativeSpts)
                {
                    Setpoint spt = m_setpoints.GetSetpoint(n.SetpointCommandSuffix);

                    // SP.RELNUM is used as a 1-based index just like START and END. The red
                    // dash-dot link has no arrowhead and is skipped when the referenced setpoint
                    // is OFF.
                    SetpointNode rel = nodes[(int)spt["SP.RELNUM"].Value - 1];


                    link = new Link();
                    link.ArrowDst.Style = ArrowStyle.ArrowNone;
                    link.Line = new Line(LineStyle.NoneOppFlip, false, false);
                    link.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                    link.DrawColor = Color.Red;
                    link.Selectable = false;

                    if (rel != null)
                    {
                        m_SptFlow.AddLink(link, n, rel);
                    }
                }
            }
        }

        private void Flow_AfterNodeSelect(object sender, System.EventArgs e)
        {
            // Hooked to the chart's Click event. A click that selects nothing, or selects
            // something other than a SetpointNode, changes nothing. The old node is found through
            // GetCurrentNode and unmarked before m_currentSetpoint moves to the new one.
            if (m_SptFlow.SelectedItem != null)
            {
                SetpointNode node;

                node = m_SptFlow.SelectedItem as SetpointNode;
                if (node != null)
                {
                    m_previousNode = GetCurrentNode();
                    if (m_previousNode != null)
                    {
                        m_previousNode.NodeSelected = false;
                    }

                    node.NodeSelected = true;
                    m_currentSetpoint = m_setpoints.GetSetpoint(node.SetpointCommandSuffix);

                    LoadData();
                }
            }
        }

        private void Flow_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag starts only on a node, and only when there are at least two nodes, because a
            // drop needs another node under it. The index found by the loop is what Flow_MouseMove
            // and Flow_MouseUp later use.
            if (m_SptFlow.PointedItem != null && m_SptFlow.PointedItem is Node && m_SptFlow.Nodes.Count > 1)
            {
                SetpointNode node;
                int nbr = 0;

                node = (SetpointNode)m_SptFlow.PointedItem;

                bool found = false;
                while (nbr < m_SptFlow.Nodes.Count && !found)
                {
                    if (((SetpointNode)(m_SptFlow.Nodes[nbr])).Equals(node))
                    {
                        found = true;
                    }
                    else
                    {
                        nbr++;
                    }
                }

                m_ActiveNodeNbr = nbr;
                // Giving the dragged node the highest ZOrder index keeps it on top of the others
                // it passes over.
                node.ZOrder = m_SptFlow.Nodes.Count - 1;

                m_SavedLocation = node.Location;
            }
        }

        private void Flow_MouseMove(object sender, MouseEventArgs e)
        {
            // Does nothing unless a drag started in Flow_MouseDown. The loop takes the first other
            // node whose rectangle intersects the dragged node's rectangle.
            if (m_ActiveNodeNbr > -1)
            {
                int overlapNdx = -1;

                SetpointNode active = (SetpointNode)m_SptFlow.Nodes[m_ActiveNodeNbr];

                bool found = false;
                int nbr = 0;
                for (; nbr < m_SptFlow.Nodes.Count && !found; nbr++)
                {
                    SetpointNode inactive = (SetpointNode)m_SptFlow.Nodes[nbr];

                    if (!inactive.Equals(active))
                    {
                        if (active.Rect.IntersectsWith(inactive.Rect))
                        {
                            overlapNdx = nbr;
                            break;
                        }
                    }
                }

                // Colours change only when the overlapped node differs from the one already
                // highlighted, so no repaint happens on every mouse move. Moving from node 3 onto
                // node 5 sets node 3 back to the control colour and paints node 5 gold; moving
                // onto empty space clears the index to -1.
                if (overlapNdx != -1 || m_OverlapNodeNbr != -1)
                {
                    if (overlapNdx != m_OverlapNodeNbr)
                    {
                        if (m_OverlapNodeNbr != -1)
                        {
                            ((SetpointNode)m_SptFlow.Nodes[m_OverlapNodeNbr]).FillColor = SystemColors.Control;
                            ((SetpointNode)m_SptFlow.Nodes[m_OverlapNodeNbr]).Refresh();
                            m_OverlapNodeNbr = -1;
                        }

                        if (overlapNdx != -1)
                        {
                            ((SetpointNode)m_SptFlow.Nodes[overlapNdx]).FillColor = Color.Gold;
                            m_OverlapNodeNbr = overlapNdx;
                        }
                    }
                }
            }
        }

        private void Flow_MouseUp(object sender, MouseEventArgs e)
        {
            bool overlap = false;
            // Release is handled only when the pointer is over a node and a drag is active. The
            // drop target is the node last highlighted by Flow_MouseMove.
            if (m_SptFlow.PointedItem != null && m_SptFlow.PointedItem is Node)
            {
                if (m_ActiveNodeNbr != -1)
                {
                    SetpointNode active = (SetpointNode)m_SptFlow.Nodes[m_ActiveNodeNbr];

                    int nbr = 0;
                    for (; nbr < m_SptFlow.Nodes.Count; nbr++)
                    {
                        SetpointNode inactive = (SetpointNode)m_SptFlow.Nodes[nbr];

                        if (!inactive.Equals(active))
                        {
                            if (active.Rect.IntersectsWith(inactive.Rect))
                            {
                                break;
                            }
                        }
                    }

                    if (m_OverlapNodeNbr != -1)
                    {
                        SetpointNode inactive = ((SetpointNode)m_SptFlow.Nodes[m_OverlapNodeNbr]);
                        inactive.FillColor = SystemColors.Control;
                        SetpointNode raisingNode = new SetpointNode(inactive.SetpointCommandSuffix, m_setpoints);
                        raisingNode.TheSetpoint = inactive.TheSetpoint;

                        // The first character of each CommandSuffix is skipped and the rest is
                        // parsed with the invariant culture. The resulting numbers are the source
                        // and destination for MoveSetpoint or SwapSetpoints.
                        int src = int.Parse(active.SetpointCommandSuffix.Substring(1), CultureInfo.InvariantCulture);
                        int dst = int.Parse(inactive.SetpointCommandSuffix.Substring(1), CultureInfo.InvariantCulture);

                        // Insert mode calls MoveSetpoint and swap mode calls SwapSetpoints on the
                        // collection. Either way overlap is set, so the chart is rebuilt from the
                        // changed order.
                        if (m_dropMode == DropMode.Insert)
                        {
                            m_setpoints.MoveSetpoint(src, dst);
                            overlap = true;
                        }
                        else
                        {
                            m_setpoints.SwapSetpoints(src, dst);
                            overlap = true;
                        }

                        m_previousNode = GetCurrentNode();

                        // The details then show the setpoint that now holds the drop target's
                        // number, not the one that was dragged.
                        m_currentSetpoint = m_setpoints.GetSetpoint(inactive.SetpointCommandSuffix);

                        LoadData();

                    }

                    // Both drag indices are reset even when no target was highlighted, which ends
                    // the drag. The chart is redrawn only after a move or swap; a drop on empty
                    // space leaves the nodes where the user put them.
                    m_OverlapNodeNbr = -1;
                    m_ActiveNodeNbr = -1;

                    if (overlap)
                    {
                        DrawFlowChart();
                    }
                }
            }

        }

        private SetpointNode GetCurrentNode()
        {
            // Finds the chart node whose suffix matches the current setpoint, ignoring case.
            // Returns null when there is no current setpoint or no matching node, for example when
            // that setpoint is OFF.
            SetpointNode node = null;

            if (m_currentSetpoint != null)
            {
                foreach (SetpointNode nd in m_SptFlow.Nodes)
                {
                    if (string.Compare(nd.SetpointCommandSuffix, m_currentSetpoint.CommandSuffix, true) == 0)
                    {
                        node = nd;
                        break;
                    }
                }
            }

            return node;
        }

        private void hysteresis_Leave(object sender, System.EventArgs e)
        {
            if (m_currentSetpoint == null)
            {
                return;
            }

            // When focus leaves the box, its text is rewritten from the stored value. Input that
            // the setter rejected in hysteresis_TextChanged is replaced by the last accepted
            // value.
            this.hysteresis.Text = m_currentSetpoint["SP.HYSTER"].ToString(CultureInfo.CurrentCulture);
        }

        private void hysteresis_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            // Every keystroke tries to store the text. If the setter throws, the stored value
            // keeps its old content and the error icon stays until a later keystroke is accepted
            // or the Leave handler restores the text.
            try
            {
                m_currentSetpoint["SP.HYSTER"].Value = hysteresis.Text;
                this.ErrorProvider1.SetError(this.hysteresis, string.Empty);

            }
            catch (Exception)
            {
                this.ErrorProvider1.SetIconAlignment(this.hysteresis, ErrorIconAlignment.MiddleLeft);
                this.ErrorProvider1.SetError(this.hysteresis, "Invalid Value." );
                return;
            }
        }

        void IBatchWizard.Show()
        {
            BatchingWizardForm newForm = new BatchingWizardForm(m_indicator);

            newForm.ShowDialog(this);

            // Only an OK result reloads the details and redraws the chart to show the setpoints
            // the wizard made. The message then reminds the user that those setpoints still need
            // more settings.
            if (newForm.DialogResult == DialogResult.OK)
            {
                LoadData();
                DrawFlowChart();
                MessageBox.Show(this, "The newly created setpoints require digital I/O, and target weight configuration.");
            }
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string ret = string.Empty;
            // Asks whether the collection's runtime type implements an interface named
            // IChildPrint, ignoring case, and then casts to this IChildPrint. If it does not, the
            // print data is an empty string.
            if (m_setpoints.GetType().GetInterface("IChildPrint", true) != null)
            {
                ret = ((IChildPrint)this.m_setpoints).GetPrintData(pc);
            }
            return ret;
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // The upload runs only when the user answers Yes, followed by a reload and redraw. The
            // method returns true for either answer.
            if (MessageBox.Show("This function may take an excessive amount of time to finish due to the number of parameters and setpoints. Do you wish to continue?",
                                "Continue Upload?",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes
                )
            {
                m_setpoints.GetFromIndicator(indicatorComm, true);
                LoadData();
                DrawFlowChart();
            }

            return true;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // The collection's result is returned unchanged, with DownloadScreenErrHandler as the
            // per-command error callback.
            return m_setpoints.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();

            // ControllerGraphics disposes any text view and shows the tabs again. Every other view
            // type hides the tabs and shows a RichTextBox filled from GetTextViewData.
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    this.Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabControl1.Visible = true;
            }
            else
            {
                // The text view is built only when none exists. Its text is a snapshot from the
                // moment it was created, and another call with a text view type does not refresh
                // it until the view is switched back first.
                if (m_rtfTextView == null)
                {
                    tabControl1.Visible = false;
                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    this.Panel2.Controls.Add(m_rtfTextView);
                    string strData = m_setpoints.GetTextViewData();
                    m_rtfTextView.Text = strData;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            this.ResumeLayout(true);
        }

        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_setpoints).ReloadDefaults();

            DrawFlowChart();
            LoadData();
        }

        private void LoadData()
        {
            // With no current setpoint or no indicator the detail controls are left as they are.
            // This includes btnNew, which is enabled or disabled only at the end of this method.
            if (m_currentSetpoint == null)
            {
                return;
            }
            if (m_indicator == null)
            {
                return;
            }

            // Every assignment below can fire a change handler. The flag makes those handlers
            // return before they write anything back into the setpoint.
            m_isLoading = true;

            lblSptNumber.Text = m_currentSetpoint.CommandSuffix;
            LoadListControl(this.cboKind, (SerialCommandList)m_currentSetpoint["SP.KIND"]);
            // The kind list is refilled from the command's display texts and the entry matching
            // the stored value is selected. FindStringExact returns -1 when nothing matches, which
            // leaves no selection.
            cboKind.SelectedIndex = cboKind.FindStringExact(m_currentSetpoint["SP.KIND"].ToString());

            txtValueWt.Text = m_currentSetpoint["SP.VALUE"].ToString(CultureInfo.CurrentCulture);

            cmbStart.BeginUpdate();
            cmbEnd.BeginUpdate();
            cmbRelNbr.BeginUpdate();

            try
            {
                cmbStart.Items.Clear();
                cmbEnd.Items.Clear();
                cmbRelNbr.Items.Clear();

                // Start, end and relative lists hold the numbers 1 to MAX_SETPOINTS, while the
                // branch list below runs from 0 to MAX_SETPOINTS. With 100 setpoints that is 100
                // entries each and 101 branch entries.
                for (int n = 0; n < SetpointCollection.MAX_SETPOINTS; n++)
                {
                    cmbStart.Items.Add((n + 1).ToString(CultureInfo.CurrentCulture));
                    cmbEnd.Items.Add((n + 1).ToString(CultureInfo.CurrentCulture));
                    cmbRelNbr.Items.Add((n + 1).ToString(CultureInfo.CurrentCulture));
                }
            }
            finally
            {
                cmbStart.EndUpdate();
                cmbEnd.EndUpdate();
                cmbRelNbr.EndUpdate();
            }

            branch.BeginUpdate();
            try
            {
                this.branch.Items.Clear();

                for (int n = 0; n <= SetpointCollection.MAX_SETPOINTS; n++)
                {
                    this.branch.Items.Add(n.ToString(CultureInfo.CurrentCulture));
                }
            }
            finally
            {
                branch.EndUpdate();
            }

            // Each list is set to the entry that equals the stored number as text. A value that is
            // not in the list gives index -1 and shows nothing.
            this.cmbStart.SelectedIndex = cmbStart.FindStringExact(m_currentSetpoint["SP.START"].ToString(CultureInfo.CurrentCulture));
            this.cmbEnd.SelectedIndex = cmbEnd.FindStringExact(m_currentSetpoint["SP.END"].ToString(CultureInfo.CurrentCulture));
            this.cmbRelNbr.SelectedIndex = cmbRelNbr.FindStringExact(m_currentSetpoint["SP.RELNUM"].ToString(CultureInfo.CurrentCulture));
            this.branch.SelectedIndex = this.branch.FindStringExact(m_currentSetpoint["SP.BRANCH"].ToString(CultureInfo.CurrentCulture));

            LoadListControl(this.cmbTrip, (SerialCommandList)m_currentSetpoint["SP.TRIP"]);
            cmbTrip.SelectedIndex = cmbTrip.FindStringExact(m_currentSetpoint["SP.TRIP"].ToString());

            this.txtBandVal.Text = m_currentSetpoint["SP.BANDVAL"].ToString(CultureInfo.CurrentCulture);
            this.hysteresis.Text = this.m_currentSetpoint["SP.HYSTER"].ToString(CultureInfo.CurrentCulture);

            LoadListControl(this.preactType, (SerialCommandList)m_currentSetpoint["SP.PREACT"]);
            preactType.SelectedIndex = preactType.FindStringExact(m_currentSetpoint["SP.PREACT"].ToString());

            preactValue.Text = m_currentSetpoint["SP.PREVAL"].ToString(CultureInfo.CurrentCulture);
            preactAdjust.Text = m_currentSetpoint["SP.PREADJ"].ToString(CultureInfo.CurrentCulture);
            preactCount.Text = m_currentSetpoint["SP.PCOUNT"].ToString(CultureInfo.CurrentCulture);
            preactStability.Text = m_currentSetpoint["SP.PRESTAB"].ToString(CultureInfo.CurrentCulture);

            // Each check box is ticked when its entry's MachineValue is "ON", compared without
            // case, and any other value leaves it clear. The CheckedChanged handlers turn this
            // back into ON or OFF.
            chkBatch.Checked = string.Compare("ON", ((SerialCommandList)m_currentSetpoint["SP.BATSEQ"]).MachineValue, true) == 0;
            clearAccumulator.Checked = string.Compare("ON", ((SerialCommandList)m_currentSetpoint["SP.CLRACCM"]).MachineValue, true) == 0;
            clearTare.Checked = string.Compare("ON", ((SerialCommandList)m_currentSetpoint["SP.CLRTARE"]).MachineValue, true) == 0;
            pushTare.Checked = string.Compare("ON", ((SerialCommandList)m_currentSetpoint["SP.PSHTARE"]).MachineValue, true) == 0;

            LoadListControl(this.cmbPushAccum, (SerialCommandList)m_currentSetpoint["SP.PSHACCM"]);
            cmbPushAccum.SelectedIndex = cmbPushAccum.FindStringExact(m_currentSetpoint["SP.PSHACCM"].ToString());
            LoadListControl(this.cmbPushPrint, (SerialCommandList)m_currentSetpoint["SP.PSHPRINT"]);
            cmbPushPrint.SelectedIndex = cmbPushPrint.FindStringExact(m_currentSetpoint["SP.PSHPRINT"].ToString());

            digitalOutputCard.Items.Clear();
            // The card list always starts with the display text for NONE, so index 0 means no
            // output card. The slot entries that follow depend on the hardware configuration.
            string strNone = ((SerialCommandList)m_currentSetpoint["SP.DSLOT"]).ParameterList.GetHumanReadable(STR_NONE);
            digitalOutputCard.Items.Add(strNone);

            // The slot 0 entry is added once if any of the four points DIO.1#0 to DIO.4#0 is
            // configured as OUTPUT. The loop stops at the first output found.
            int dioCount = 4;
            for (int i = 0; i < dioCount; i++)
            {
                string key = String.Format("DIO.{0}#0", i + 1);
                string type = ((SerialCommandList)m_indicator.DigitalIO[key]).MachineValue;

                if (String.Compare(STR_DIO_OUTPUT, type, true) == 0)
                {
                    this.digitalOutputCard.Items.Add(((SerialCommandList)m_currentSetpoint["SP.DSLOT"]).ParameterList.GetHumanReadable(STR_SLOT0));
                    break;
                }
            }

            // The slot 1 entry depends only on OptionCardHardware containing the text checked
            // here. It is not tied to any I/O point configuration.
            if (m_indicator.OptionCardHardware.Contains("085"))
            {
                this.digitalOutputCard.Items.Add(((SerialCommandList)m_currentSetpoint["SP.DSLOT"]).ParameterList.GetHumanReadable(STR_SLOT1));
            }

            string slot = ((SerialCommandList)m_currentSetpoint["SP.DSLOT"]).MachineValue;

            if (String.Compare(STR_SLOT0, slot, true) == 0)
            {
                string base_str = ((SerialCommandList)m_currentSetpoint["SP.DSLOT"]).ParameterList.GetHumanReadable(STR_SLOT0);
                // FindString matches by prefix. If the slot's display text is not in the list, for
                // example because no point is configured as output, the selection falls back to
                // index 0, the NONE entry.
                this.digitalOutputCard.SelectedIndex = this.digitalOutputCard.FindString(base_str);

                if (this.digitalOutputCard.SelectedIndex == -1 && this.digitalOutputCard.Items.Count > 0)
                {
                    this.digitalOutputCard.SelectedIndex = 0;
                }
            }
            else if (String.Compare(STR_SLOT1, slot, true) == 0)
            {
                string base_str = ((SerialCommandList)m_currentSetpoint["SP.DSLOT"]).ParameterList.GetHumanReadable(STR_SLOT1);
                this.digitalOutputCard.SelectedIndex = this.digitalOutputCard.FindString(base_str);

                if (this.digitalOutputCard.SelectedIndex == -1 && this.digitalOutputCard.Items.Count > 0)
                {
                    this.digitalOutputCard.SelectedIndex = 0;
                }
            }
            else
            {
                if (this.digitalOutputCard.Items.Count > 0)
                {
                    this.digitalOutputCard.SelectedIndex = 0;
                }
            }

            this.digitalOutputPoint.Items.Clear();

            // For slot 0 only points configured as OUTPUT are listed. If DIO.2#0 and DIO.4#0 are
            // outputs, the list reads "Bit 2", "Bit 4". Slot 1 lists Bit 1 to Bit 4
            // unconditionally, and any other slot leaves the list empty.
            if (String.Compare(STR_SLOT0, slot, true) == 0)
            {
                dioCount = 4;
                for (int i = 0; i < dioCount; i++)
                {
                    string key = String.Format("DIO.{0}#0", i + 1);
                    string type = ((SerialCommandList)m_indicator.DigitalIO[key]).MachineValue;

                    if (String.Compare(STR_DIO_OUTPUT, type, true) == 0)
                    {
                        this.digitalOutputPoint.Items.Add("Bit " + (i + 1).ToString(CultureInfo.CurrentCulture));
                    }
                }
            }
            else if ((m_indicator.OptionCardHardware.Contains("085")) && (String.Compare(STR_SLOT1, slot, true) == 0))
            {
                dioCount = 4;
                for (int i = 0; i < dioCount; i++)
                {
                    this.digitalOutputPoint.Items.Add("Bit " + (i + 1).ToString(CultureInfo.CurrentCulture));
                }
            }
            // The stored output point is matched exactly against the "Bit n" texts. A point that
            // is not in the rebuilt list gives no selection.
            this.digitalOutputPoint.SelectedIndex = this.digitalOutputPoint.FindStringExact(m_currentSetpoint["SP.DIGOUT"].ToString());

            LoadListControl(this.digitalOutputSense, (SerialCommandList)m_currentSetpoint["SP.SENSE"]);
            this.digitalOutputSense.SelectedIndex = this.digitalOutputSense.FindStringExact(m_currentSetpoint["SP.SENSE"].ToString());

            LoadListControl(this.cmbAccess, (SerialCommandList)m_currentSetpoint["SP.ACCESS"]);
            cmbAccess.SelectedIndex = cmbAccess.FindStringExact(m_currentSetpoint["SP.ACCESS"].ToString());

            LoadListControl(this.enabledList, (SerialCommandList)m_currentSetpoint["SP.ENABLE"]);
            enabledList.SelectedIndex = enabledList.FindStringExact(m_currentSetpoint["SP.ENABLE"].ToString());

            nameTextBox.Text = m_currentSetpoint["SP.NAME"].Value.ToString();

            // The flag is cleared before SetControlStates, which reads the setpoint to decide
            // which controls are enabled. btnNew is enabled only while GetFirstFreeSetpoint still
            // finds a free setpoint.
            m_isLoading = false;

            SetControlStates();

            Setpoint newSetpoint = m_setpoints.GetFirstFreeSetpoint();
            btnNew.Enabled = newSetpoint != null;
        }

        private void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            // Fills a ListBox or a ComboBox with the command's display texts, replacing any
            // earlier items. Every other control type throws, since only these two are handled.
            ListBox lb = listControl as ListBox;
            if (lb != null)
            {
                lb.BeginUpdate();
                lb.Items.Clear();
                lb.Items.AddRange(command.ParameterList.HumanReadableArray);

                lb.EndUpdate();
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
            throw new System.ApplicationException("Control type must be a listbox or combobox");
        }

        private void nameTextBox_Leave(object sender, System.EventArgs e)
        {
            if (m_currentSetpoint == null)
            {
                return;
            }

            // When focus leaves the box, the text is rewritten from the stored name, discarding
            // any text the setter rejected.
            nameTextBox.Text = m_currentSetpoint["SP.NAME"].Value.ToString();
        }

        private void nameTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            try
            {
                // A rejected name leaves the old stored name and shows the error icon on the left
                // of the box until an accepted edit clears it.
                m_currentSetpoint["SP.NAME"].Value = nameTextBox.Text;
                this.ErrorProvider1.SetError(this.nameTextBox, "");

            }
            catch (Exception)
            {
                this.ErrorProvider1.SetIconAlignment(this.nameTextBox, ErrorIconAlignment.MiddleLeft);
                this.ErrorProvider1.SetError(this.nameTextBox, "Value out of range");
                return;
            }
        }

        private void preactAdjust_Leave(object sender, System.EventArgs e)
        {
            if (m_currentSetpoint == null)
            {
                return;
            }

            // Restores the text from the stored preact adjust value when focus leaves, the same as
            // the other Leave handlers.
            this.preactAdjust.Text = m_currentSetpoint["SP.PREADJ"].ToString(CultureInfo.CurrentCulture);
        }

        private void preactAdjust_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            try
            {
                // Writes on every keystroke. A value the setter rejects shows the error icon and
                // leaves the old stored value.
                m_currentSetpoint["SP.PREADJ"].Value = preactAdjust.Text;
                this.ErrorProvider1.SetError(this.preactAdjust, string.Empty);

            }
            catch (Exception)
            {
                this.ErrorProvider1.SetIconAlignment(this.preactAdjust, ErrorIconAlignment.MiddleLeft);
                this.ErrorProvider1.SetError(this.preactAdjust, "Invalid Value.");
                return;
            }
        }

        private void preactCount_Leave(object sender, System.EventArgs e)
        {
            if (m_currentSetpoint == null)
            {
                return;
            }

            // Restores the text from the stored preact count when focus leaves.
            this.preactCount.Text = m_currentSetpoint["SP.PCOUNT"].ToString(CultureInfo.CurrentCulture);
        }

        private void preactCount_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            try
            {
                m_currentSetpoint["SP.PCOUNT"].Value = preactCount.Text;
                this.ErrorProvider1.SetError(this.preactCount, string.Empty);

            }
            catch (Exception)
            {
                this.ErrorProvider1.SetIconAlignment(this.preactCount, ErrorIconAlignment.MiddleLeft);
                this.ErrorProvider1.SetError(this.preactCount, "Invalid Value.");
                return;
            }
        }


        private void preactStability_Leave(object sender, System.EventArgs e)
        {
            if (m_currentSetpoint == null)
            {
                return;
            }

            // Restores the text from the stored preact stability value when focus leaves.
            this.preactStability.Text = m_currentSetpoint["SP.PRESTAB"].ToString(CultureInfo.CurrentCulture);
        }

        private void preactStability_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            try
            {
                m_currentSetpoint["SP.PRESTAB"].Value = preactStability.Text;
                this.ErrorProvider1.SetError(this.preactStability, string.Empty);

            }
            catch (Exception)
            {
                this.ErrorProvider1.SetIconAlignment(this.preactStability, ErrorIconAlignment.MiddleLeft);
                this.ErrorProvider1.SetError(this.preactStability, "Invalid Value.");
                return;
            }
        }

        private void preactType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            // The preact type decides which preact fields are usable, so SetControlStates runs
            // after every change. ON enables the value field, and LEARN or FLOW also enable adjust
            // and stability.
            m_currentSetpoint["SP.PREACT"].Value = this.preactType.Text;

            SetControlStates();
        }

        private void preactValue_Leave(object sender, System.EventArgs e)
        {
            if (m_currentSetpoint == null)
            {
                return;
            }

            // Restores the text from the stored preact value when focus leaves.
            this.preactValue.Text = m_currentSetpoint["SP.PREVAL"].ToString(CultureInfo.CurrentCulture);
        }

        private void preactValue_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            try
            {
                m_currentSetpoint["SP.PREVAL"].Value = preactValue.Text;
                this.ErrorProvider1.SetError(this.preactValue, string.Empty);

            }
            catch (Exception)
            {
                this.ErrorProvider1.SetIconAlignment(this.preactValue, ErrorIconAlignment.MiddleLeft);
                this.ErrorProvider1.SetError(this.preactValue, "Invalid Value.");
                return;
            }
        }

        private void pushTare_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }

            // Uses the same ON/OFF mapping as the other check boxes. No other control depends on
            // SP.PSHTARE, so nothing is refreshed.
            if (pushTare.Checked)
            {
                m_currentSetpoint["SP.PSHTARE"].Value = ((SerialCommandList)m_currentSetpoint["SP.PSHTARE"]).ParameterList.GetHumanReadable("ON");
            }
            else
            {
                m_currentSetpoint["SP.PSHTARE"].Value = ((SerialCommandList)m_currentSetpoint["SP.PSHTARE"]).ParameterList.GetHumanReadable("OFF");
            }
        }

        private void SetControlStates()
        {
            // With no current setpoint, every detail field handled here is disabled.
            if (m_currentSetpoint == null)
            {
                this.txtValueWt.Enabled = false;
                this.cmbStart.Enabled = false;
                this.cmbEnd.Enabled = false;
                this.cmbRelNbr.Enabled = false;
                this.cmbTrip.Enabled = false;
                this.txtBandVal.Enabled = false;
                this.hysteresis.Enabled = false;
                this.preactType.Enabled = false;
                this.preactValue.Enabled = false;
                this.preactAdjust.Enabled = false;
                this.preactStability.Enabled = false;
                preactStability.Enabled = false;
                this.chkBatch.Enabled = false;
                this.clearAccumulator.Enabled = false;
                this.clearTare.Enabled = false;
                this.pushTare.Enabled = false;
                this.cmbPushAccum.Enabled = false;
                this.cmbPushPrint.Enabled = false;
                this.digitalOutputCard.Enabled = false;
                this.digitalOutputPoint.Enabled = false;
                this.digitalOutputSense.Enabled = false;
                this.cmbAccess.Enabled = false;
                this.branch.Enabled = false;
                this.nameTextBox.Enabled = false;
                return;
            }

            // Enables fields by the kind's machine value. Kinds that match no case leave every
            // control as the previous call set it. preactCount, enabledList and cboKind are never
            // changed by this method.
            switch (((SerialCommandList)m_currentSetpoint["SP.KIND"]).MachineValue)
            {
                case "OFF":
                    this.txtValueWt.Enabled = false;
                    this.cmbStart.Enabled = false;
                    this.cmbEnd.Enabled = false;
                    this.cmbRelNbr.Enabled = false;
                    this.cmbTrip.Enabled = false;
                    this.txtBandVal.Enabled = false;
                    this.hysteresis.Enabled = false;
                    this.preactType.Enabled = false;
                    this.preactValue.Enabled = false;
                    this.preactAdjust.Enabled = false;
                    this.preactStability.Enabled = false;
                    preactStability.Enabled = false;
                    this.chkBatch.Enabled = false;
                    this.clearAccumulator.Enabled = false;
                    this.clearTare.Enabled = false;
                    this.pushTare.Enabled = false;
                    this.cmbPushAccum.Enabled = false;
                    this.cmbPushPrint.Enabled = false;
                    this.digitalOutputCard.Enabled = false;
                    this.digitalOutputPoint.Enabled = false;
                    this.digitalOutputSense.Enabled = false;
                    this.cmbAccess.Enabled = false;
                    this.branch.Enabled = false;
                    this.nameTextBox.Enabled = false;
                    break;

                case "GROSS":
                case "NET":
                case "-GROSS":
                case "-NET":

                    this.txtValueWt.Enabled = true;
                    this.cmbStart.Enabled = false;
                    this.cmbEnd.Enabled = false;
                    this.cmbRelNbr.Enabled = false;
                    this.cmbTrip.Enabled = true;

                    // HIGHER or LOWER trips enable hysteresis and the preact fields and disable
                    // the band value. Any other trip does the reverse, so the band value and the
                    // preact fields are never enabled together.
                    string strTrip = ((SerialCommandList)m_currentSetpoint["SP.TRIP"]).MachineValue;
                    if (String.Compare(strTrip, "HIGHER", true) == 0 ||
                        String.Compare(strTrip, "LOWER", true) == 0)
                    {
                        this.txtBandVal.Enabled = false;
                        this.hysteresis.Enabled = true;
                        this.preactType.Enabled = true;
                        string strPreact = ((SerialCommandList)m_currentSetpoint["SP.PREACT"]).MachineValue;

                        // ON enables only the preact value, while LEARN and FLOW also enable
                        // adjust and stability. Any other preact type disables all three.
                        if (String.Compare(strPreact, "ON", true) == 0 ||
                            String.Compare(strPreact, "LEARN", true) == 0 ||
                            (String.Compare(strPreact, "FLOW", true) == 0))
                        {
                            this.preactValue.Enabled = true;
                            if (String.Compare(strPreact, "LEARN", true) == 0 ||
                                (String.Compare(strPreact, "FLOW", true) == 0))
                            {
                                this.preactAdjust.Enabled = true;
                                this.preactStability.Enabled = true;
                                preactStability.Enabled = true;
                            }
                            else
                            {
                                this.preactAdjust.Enabled = false;
                                this.preactStability.Enabled = false;
                                preactStability.Enabled = false;
                            }
                        }
                        else
                        {
                            this.preactValue.Enabled = false;
                            this.preactAdjust.Enabled = false;
                            this.preactStability.Enabled = false;
                            preactStability.Enabled = false;
                        }
                    }
                    else
                    {
                        this.txtBandVal.Enabled = true;
                        this.hysteresis.Enabled = false;
                        this.preactType.Enabled = false;
                        this.preactValue.Enabled = false;
                        this.preactAdjust.Enabled = false;
                        this.preactStability.Enabled = false;
                        preactStability.Enabled = false;
                    }

                    this.chkBatch.Enabled = true;
                    this.clearAccumulator.Enabled = true;
                    this.clearTare.Enabled = true;
                    this.pushTare.Enabled = true;
                    this.cmbPushAccum.Enabled = true;
                    this.cmbPushPrint.Enabled = true;
                    this.digitalOutputCard.Enabled = true;
                    // The output point is usable only when a card is chosen. The comparison uses
                    // the entry's ToString text against NONE, ignoring case.
                    if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
                    {
                        this.digitalOutputPoint.Enabled = false;
                    }
                    else
                    {
                        this.digitalOutputPoint.Enabled = true;
                    }

                    this.digitalOutputSense.Enabled = true;
                    this.cmbAccess.Enabled = true;

                    // The branch list is enabled only while the setpoint is in the batch sequence,
                    // which is why chkBatch_CheckedChanged calls this method.
                    if (String.Compare(((SerialCommandList)m_currentSetpoint["SP.BATSEQ"]).MachineValue, "ON", true) == 0)
                    {
                        this.branch.Enabled = true;
                    }
                    else
                    {
                        this.branch.Enabled = false;
                    }

                    this.nameTextBox.Enabled = true;
                    break;

                // %REL enables the same fields as the weight kinds, plus the relative number list,
                // which no other kind enables.
                case "%REL":

                    this.txtValueWt.Enabled = true;
                    this.cmbStart.Enabled = false;
                    this.cmbEnd.Enabled = false;
                    this.cmbRelNbr.Enabled = true;
                    this.cmbTrip.Enabled = true;

                    strTrip = ((SerialCommandList)m_currentSetpoint["SP.TRIP"]).MachineValue;
                    if (String.Compare(strTrip, "HIGHER", true) == 0 ||
                        String.Compare(strTrip, "LOWER", true) == 0)
                    {
                        this.txtBandVal.Enabled = false;
                        this.hysteresis.Enabled = true;
                        this.preactType.Enabled = true;
                        string strPreact = ((SerialCommandList)m_currentSetpoint["SP.PREACT"]).MachineValue;

                        if (String.Compare(strPreact, "ON", true) == 0 ||
                            String.Compare(strPreact, "LEARN", true) == 0 ||
                            (String.Compare(strPreact, "FLOW", true) == 0))
                        {
                            this.preactValue.Enabled = true;
                            if (String.Compare(strPreact, "LEARN", true) == 0 ||
                                (String.Compare(strPreact, "FLOW", true) == 0))
                            {
                                this.preactAdjust.Enabled = true;
                                this.preactStability.Enabled = true;
                                preactStability.Enabled = true;
                            }
                            else
                            {
                                this.preactAdjust.Enabled = false;
                                this.preactStability.Enabled = false;
                                preactStability.Enabled = false;
                            }
                        }
                        else
                        {
                            this.preactValue.Enabled = false;
                            this.preactAdjust.Enabled = false;
                            this.preactStability.Enabled = false;
                            preactStability.Enabled = false;
                        }
                    }
                    else
                    {
                        this.txtBandVal.Enabled = true;
                        this.hysteresis.Enabled = false;
                        this.preactType.Enabled = false;
                        this.preactValue.Enabled = false;
                        this.preactAdjust.Enabled = false;
                        this.preactStability.Enabled = false;
                        preactStability.Enabled = false;
                    }

                    this.chkBatch.Enabled = true;
                    this.clearAccumulator.Enabled = true;
                    this.clearTare.Enabled = true;
                    this.pushTare.Enabled = true;
                    this.cmbPushAccum.Enabled = true;
                    this.cmbPushPrint.Enabled = true;
                    this.digitalOutputCard.Enabled = true;
                    if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
                    {
                        this.digitalOutputPoint.Enabled = false;
                    }
                    else
                    {
                        this.digitalOutputPoint.Enabled = true;
                    }

                    this.digitalOutputSense.Enabled = true;
                    this.cmbAccess.Enabled = true;

                    if (String.Compare(((SerialCommandList)m_currentSetpoint["SP.BATSEQ"]).MachineValue, "ON", true) == 0)
                    {
                        this.branch.Enabled = true;
                    }
                    else
                    {
                        this.branch.Enabled = false;
                    }

                    this.nameTextBox.Enabled = true;
                    break;

                // PAUSE disables the value, trip, preact, batch and push fields. Only the output
                // card, point, sense, access and name fields stay usable.
                case "PAUSE":

                    this.txtValueWt.Enabled = false;
                    this.cmbStart.Enabled = false;
                    this.cmbEnd.Enabled = false;
                    this.cmbRelNbr.Enabled = false;
                    this.cmbTrip.Enabled = false;
                    this.txtBandVal.Enabled = false;
                    this.hysteresis.Enabled = false;
                    this.preactType.Enabled = false;
                    this.preactValue.Enabled = false;
                    this.preactAdjust.Enabled = false;
                    this.preactStability.Enabled = false;
                    preactStability.Enabled = false;
                    this.chkBatch.Enabled = false;
                    this.clearAccumulator.Enabled = false;
                    this.clearTare.Enabled = false;
                    this.pushTare.Enabled = false;
                    this.cmbPushAccum.Enabled = false;
                    this.cmbPushPrint.Enabled = false;
                    this.digitalOutputCard.Enabled = true;
                    if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
                    {
                        this.digitalOutputPoint.Enabled = false;
                    }
                    else
                    {
                        this.digitalOutputPoint.Enabled = true;
                    }

                    this.digitalOutputSense.Enabled = true;
                    this.cmbAccess.Enabled = true;
                    this.branch.Enabled = false;
                    this.nameTextBox.Enabled = true;
                    break;

                // DELAY, WAITSS and AUTJOG enable the value, the tare and accumulator check boxes
                // and the push lists. They keep the trip, preact, batch and branch fields off.
                case "DELAY":

                    this.txtValueWt.Enabled = true;
                    this.cmbStart.Enabled = false;
                    this.cmbEnd.Enabled = false;
                    this.cmbRelNbr.Enabled = false;
                    this.cmbTrip.Enabled = false;
                    this.txtBandVal.Enabled = false;
                    this.hysteresis.Enabled = false;
                    this.preactType.Enabled = false;
                    this.preactValue.Enabled = false;
                    this.preactAdjust.Enabled = false;
                    this.preactStability.Enabled = false;
                    preactStability.Enabled = false;
                    this.chkBatch.Enabled = false;
                    this.clearAccumulator.Enabled = true;
                    this.clearTare.Enabled = true;
                    this.pushTare.Enabled = true;
                    this.cmbPushAccum.Enabled = true;
                    this.cmbPushPrint.Enabled = true;
                    this.digitalOutputCard.Enabled = true;
                    if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
                    {
                        this.digitalOutputPoint.Enabled = false;
                    }
                    else
                    {
                        this.digitalOutputPoint.Enabled = true;
                    }

                    this.digitalOutputSense.Enabled = true;
                    this.cmbAccess.Enabled = true;
                    this.branch.Enabled = false;
                    this.nameTextBox.Enabled = true;
                    break;

                case "WAITSS":

                    this.txtValueWt.Enabled = false;
                    this.cmbStart.Enabled = false;
                    this.cmbEnd.Enabled = false;
                    this.cmbRelNbr.Enabled = false;
                    this.cmbTrip.Enabled = false;
                    this.txtBandVal.Enabled = false;
                    this.hysteresis.Enabled = false;
                    this.preactType.Enabled = false;
                    this.preactValue.Enabled = false;
                    this.preactAdjust.Enabled = false;
                    this.preactStability.Enabled = false;
                    preactStability.Enabled = false;
                    this.chkBatch.Enabled = false;
                    this.clearAccumulator.Enabled = true;
                    this.clearTare.Enabled = true;
                    this.pushTare.Enabled = true;
                    this.cmbPushAccum.Enabled = true;
                    this.cmbPushPrint.Enabled = true;
                    this.digitalOutputCard.Enabled = true;
                    if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
                    {
                        this.digitalOutputPoint.Enabled = false;
                    }
                    else
                    {
                        this.digitalOutputPoint.Enabled = true;
                    }

                    this.digitalOutputSense.Enabled = true;
                    this.cmbAccess.Enabled = true;
                    this.branch.Enabled = false;
                    this.nameTextBox.Enabled = true;
                    break;

                // COUNTR enables the value and the branch list without the batch check box, which
                // no other case does. Its tare, accumulator and push fields stay off.
                case "COUNTR":

                    this.txtValueWt.Enabled = true;
                    this.cmbStart.Enabled = false;
                    this.cmbEnd.Enabled = false;
                    this.cmbRelNbr.Enabled = false;
                    this.cmbTrip.Enabled = false;
                    this.txtBandVal.Enabled = false;
                    this.hysteresis.Enabled = false;
                    this.preactType.Enabled = false;
                    this.preactValue.Enabled = false;
                    this.preactAdjust.Enabled = false;
                    this.preactStability.Enabled = false;
                    preactStability.Enabled = false;
                    this.chkBatch.Enabled = false;
                    this.clearAccumulator.Enabled = false;
                    this.clearTare.Enabled = false;
                    this.pushTare.Enabled = false;
                    this.cmbPushAccum.Enabled = false;
                    this.cmbPushPrint.Enabled = false;
                    this.digitalOutputCard.Enabled = true;
                    if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
                    {
                        this.digitalOutputPoint.Enabled = false;
                    }
                    else
                    {
                        this.digitalOutputPoint.Enabled = true;
                    }

                    this.digitalOutputSense.Enabled = true;
                    this.cmbAccess.Enabled = true;
                    this.branch.Enabled = true;
                    this.nameTextBox.Enabled = true;
                    break;

                case "AUTJOG":

                    this.txtValueWt.Enabled = true;
                    this.cmbStart.Enabled = false;
                    this.cmbEnd.Enabled = false;
                    this.cmbRelNbr.Enabled = false;
                    this.cmbTrip.Enabled = false;
                    this.txtBandVal.Enabled = false;
                    this.hysteresis.Enabled = false;
                    this.preactType.Enabled = false;
                    this.preactValue.Enabled = false;
                    this.preactAdjust.Enabled = false;
                    this.preactStability.Enabled = false;
                    preactStability.Enabled = false;
                    this.chkBatch.Enabled = false;
                    this.clearAccumulator.Enabled = true;
                    this.clearTare.Enabled = true;
                    this.pushTare.Enabled = true;
                    this.cmbPushAccum.Enabled = true;
                    this.cmbPushPrint.Enabled = true;
                    this.digitalOutputCard.Enabled = true;
                    if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
                    {
                        this.digitalOutputPoint.Enabled = false;
                    }
                    else
                    {
                        this.digitalOutputPoint.Enabled = true;
                    }

                    this.digitalOutputSense.Enabled = true;
                    this.cmbAccess.Enabled = true;
                    this.branch.Enabled = false;
                    this.nameTextBox.Enabled = true;
                    break;

                // TIMER and CONCUR are the only kinds that enable the start and end lists.
                // DrawFlowChart reads those numbers for its free-running links.
                case "TIMER":
                case "CONCUR":

                    this.txtValueWt.Enabled = true;
                    this.cmbStart.Enabled = true;
                    this.cmbEnd.Enabled = true;
                    this.cmbRelNbr.Enabled = false;
                    this.cmbTrip.Enabled = false;
                    this.txtBandVal.Enabled = false;
                    this.hysteresis.Enabled = false;
                    this.preactType.Enabled = false;
                    this.preactValue.Enabled = false;
                    this.preactAdjust.Enabled = false;
                    this.preactStability.Enabled = false;
                    preactStability.Enabled = false;
                    this.chkBatch.Enabled = false;
                    this.clearAccumulator.Enabled = false;
                    this.clearTare.Enabled = false;
                    this.pushTare.Enabled = false;
                    this.cmbPushAccum.Enabled = false;
                    this.cmbPushPrint.Enabled = false;
                    this.digitalOutputCard.Enabled = true;
                    if (String.Compare(m_currentSetpoint["SP.DSLOT"].ToString(), STR_NONE, true) == 0)
                    {
                        this.digitalOutputPoint.Enabled = false;
                    }
                    else
                    {
                        this.digitalOutputPoint.Enabled = true;
                    }

                    this.digitalOutputSense.Enabled = true;
                    this.cmbAccess.Enabled = true;
                    this.branch.Enabled = false;
                    this.nameTextBox.Enabled = true;
                    break;

            }
        }

        void SettingsChanged(object sender, EventArgs e)
        {
            // Copies the tile settings onto the title label again, as the constructor does. This
            // keeps the label in line with later settings changes.
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // The timer works as a one-shot: the first tick turns it off, then draws the chart for
            // the first time.
            timer1.Enabled = false;

            DrawFlowChart();
        }

        private void ToolBarButton_Clicked(object sender, ToolBarButtonClickedEventArgs e)
        {
            // The host raises this event for every toolbar button, so each branch compares the
            // clicked button with this control's own. The two link toggles flip their flag and
            // redraw the chart.
            if (e.button == m_viewFreeRunningLinksButton)
            {
                m_showFreeLinks = !m_showFreeLinks;
                DrawFlowChart();
            }

            if (e.button == m_viewRelativeLinksButton)
            {
                m_showRelativeLinks = !m_showRelativeLinks;
                DrawFlowChart();
            }

            if (e.button == m_insertModeButton)
            {
                // Insert and swap act as a pair of radio buttons. Clicking either one keeps it
                // pushed even if it was already down, releases the other, and updates the status
                // text.
                m_dropMode = DropMode.Insert;
                e.button.Pushed = true;
                m_swapModeButton.Pushed = false;
                try
                {
                    ((IChildStatus)m_parentToolbar).UpdateStatusText("Insert");
                }
                catch
                {
                }
            }

            if (e.button == m_swapModeButton)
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

        private void txtBandVal_KeyPress(object sender, KeyPressEventArgs e)
        {
            // this needs to be here for now because the maxlength produces an annoyingly loud beep.
            if (e.KeyChar != '\b')
            {
                if (this.txtBandVal.Text.Length >= IndicatorChildBase.MaxWeightValue.ToString().Length + 1)
                {
                    e.Handled = true;
                }
            }
        }

        private void txtBandVal_Leave(object sender, System.EventArgs e)
        {
            if (m_currentSetpoint == null)
            {
                return;
            }

            this.txtBandVal.Text = m_currentSetpoint["SP.BANDVAL"].ToString(CultureInfo.CurrentCulture);
        }

        private void txtBandVal_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }
            try
            {
                // try to set the new value
                m_currentSetpoint["SP.BANDVAL"].Value = txtBandVal.Text;
                this.ErrorProvider1.SetError(this.txtBandVal, string.Empty);

            }
            catch
            {
                this.ErrorProvider1.SetIconAlignment(this.txtBandVal, ErrorIconAlignment.MiddleLeft);
                this.ErrorProvider1.SetError(this.txtBandVal, "BandVal out of range");
                return;
            }
        }

        private void txtValueWt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // this needs to be here for now because the maxlength produces an annoyingly loud beep.
            if (e.KeyChar != '\b')
            {
                // Same length limit as the band value box. Backspace always passes, and other keys
                // are dropped once the text length reaches the digit count of MaxWeightValue plus
                // one.
                if (this.txtValueWt.Text.Length >= IndicatorChildBase.MaxWeightValue.ToString().Length + 1)
                {
                    e.Handled = true;
                }
            }
        }

        private void txtValueWt_Leave(object sender, System.EventArgs e)
        {
            if (m_currentSetpoint == null)
            {
                return;
            }

            this.txtValueWt.Text = m_currentSetpoint["SP.VALUE"].ToString(CultureInfo.CurrentCulture);
        }

        private void txtValueWt_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            if (m_currentSetpoint == null)
            {
                return;
            }
            try
            {
                // try to set the new value
                m_currentSetpoint["SP.VALUE"].Value = txtValueWt.Text;
                this.ErrorProvider1.SetError(this.txtValueWt, string.Empty);

            }
            catch
            {
                this.ErrorProvider1.SetIconAlignment(this.txtValueWt, ErrorIconAlignment.MiddleLeft);
                this.ErrorProvider1.SetError(this.txtValueWt, "Value out of range");
                return;
            }
        }
        private void enabledList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            if (this.m_currentSetpoint == null)
            {
                return;
            }

            // Stores the display text of the chosen entry. LoadData selects the entry again by
            // exact text match on reload.
            this.m_currentSetpoint["SP.ENABLE"].Value = this.enabledList.Text;
        }

        #region "Component Designer generated code"

        /// <summary>
        /// Builds the layout and wires each detail control's change and Leave handlers, which is
        /// why those handlers also run while LoadData fills the controls. It loads the four toolbar
        /// images, indices 0 to 3, that the constructor reads. cboKind keeps the default DropDown
        /// style, while the other combo boxes are DropDownList.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetpointsControl));
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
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
            this.label11 = new System.Windows.Forms.Label();
            this.hysteresis = new System.Windows.Forms.TextBox();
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
            this.cmbPushPrint = new System.Windows.Forms.ComboBox();
            this.lblPushPrint = new System.Windows.Forms.Label();
            this.cmbPushAccum = new System.Windows.Forms.ComboBox();
            this.lblPushAccum = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.digitalOutputPoint = new System.Windows.Forms.ListBox();
            this.label27 = new System.Windows.Forms.Label();
            this.digitalOutputSense = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.digitalOutputCard = new System.Windows.Forms.ListBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.enabledList = new System.Windows.Forms.ComboBox();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.branch = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblAccess = new System.Windows.Forms.Label();
            this.cmbAccess = new System.Windows.Forms.ComboBox();
            this.cboKind = new System.Windows.Forms.ComboBox();
            this.lblSptNumber = new System.Windows.Forms.Label();
            this.imlParentToolbar = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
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
            this.tabControl1.Location = new System.Drawing.Point(4, 4);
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
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage2.Size = new System.Drawing.Size(536, 438);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Overview";
            this.tabPage2.UseVisualStyleBackColor = true;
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
            this.tabPage1.Controls.Add(this.label30);
            this.tabPage1.Controls.Add(this.tabControl2);
            this.tabPage1.Controls.Add(this.cboKind);
            this.tabPage1.Controls.Add(this.lblSptNumber);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(536, 438);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Details";
            this.tabPage1.UseVisualStyleBackColor = true;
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
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.hysteresis);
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
            this.label11.Location = new System.Drawing.Point(229, 109);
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
            this.hysteresis.TextChanged += new System.EventHandler(this.hysteresis_TextChanged);
            this.hysteresis.Leave += new System.EventHandler(this.hysteresis_Leave);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(232, 13);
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
            this.lblValueWt.Location = new System.Drawing.Point(13, 13);
            this.lblValueWt.Name = "lblValueWt";
            this.lblValueWt.Size = new System.Drawing.Size(66, 18);
            this.lblValueWt.TabIndex = 12;
            this.lblValueWt.Text = "Value";
            this.lblValueWt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBandVal
            // 
            this.lblBandVal.BackColor = System.Drawing.Color.Transparent;
            this.lblBandVal.Location = new System.Drawing.Point(232, 61);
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
            this.txtBandVal.TextChanged += new System.EventHandler(this.txtBandVal_TextChanged);
            this.txtBandVal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBandVal_KeyPress);
            this.txtBandVal.Leave += new System.EventHandler(this.txtBandVal_Leave);
            // 
            // cmbRelNbr
            // 
            this.cmbRelNbr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRelNbr.Location = new System.Drawing.Point(16, 128);
            this.cmbRelNbr.Name = "cmbRelNbr";
            this.cmbRelNbr.Size = new System.Drawing.Size(88, 21);
            this.cmbRelNbr.TabIndex = 19;
            this.cmbRelNbr.SelectedIndexChanged += new System.EventHandler(this.cmbRelNbr_SelectedIndexChanged);
            // 
            // lblRelNbr
            // 
            this.lblRelNbr.BackColor = System.Drawing.Color.Transparent;
            this.lblRelNbr.Location = new System.Drawing.Point(13, 108);
            this.lblRelNbr.Name = "lblRelNbr";
            this.lblRelNbr.Size = new System.Drawing.Size(96, 18);
            this.lblRelNbr.TabIndex = 18;
            this.lblRelNbr.Text = "Relative Number";
            this.lblRelNbr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(16, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 20;
            this.label3.Text = "Start";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbEnd
            // 
            this.cmbEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEnd.Location = new System.Drawing.Point(120, 80);
            this.cmbEnd.Name = "cmbEnd";
            this.cmbEnd.Size = new System.Drawing.Size(88, 21);
            this.cmbEnd.TabIndex = 23;
            this.cmbEnd.SelectedIndexChanged += new System.EventHandler(this.cmbEnd_SelectedIndexChanged);
            // 
            // cmbStart
            // 
            this.cmbStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStart.Location = new System.Drawing.Point(16, 80);
            this.cmbStart.Name = "cmbStart";
            this.cmbStart.Size = new System.Drawing.Size(88, 21);
            this.cmbStart.TabIndex = 22;
            this.cmbStart.SelectedIndexChanged += new System.EventHandler(this.cmbStart_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(117, 61);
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
            this.label21.Location = new System.Drawing.Point(229, 61);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(100, 16);
            this.label21.TabIndex = 9;
            this.label21.Text = "Preact Count";
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(13, 189);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(100, 16);
            this.label20.TabIndex = 8;
            this.label20.Text = "Preact Adjust";
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Location = new System.Drawing.Point(13, 141);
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
            this.preactCount.TextChanged += new System.EventHandler(this.preactCount_TextChanged);
            this.preactCount.Leave += new System.EventHandler(this.preactCount_Leave);
            // 
            // preactValue
            // 
            this.preactValue.Location = new System.Drawing.Point(16, 160);
            this.preactValue.Name = "preactValue";
            this.preactValue.Size = new System.Drawing.Size(184, 21);
            this.preactValue.TabIndex = 5;
            this.preactValue.TextChanged += new System.EventHandler(this.preactValue_TextChanged);
            this.preactValue.Leave += new System.EventHandler(this.preactValue_Leave);
            // 
            // preactAdjust
            // 
            this.preactAdjust.Location = new System.Drawing.Point(16, 208);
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
            this.label18.Location = new System.Drawing.Point(229, 13);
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
            this.label17.Location = new System.Drawing.Point(13, 13);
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
            this.tabPage5.Controls.Add(this.cmbPushPrint);
            this.tabPage5.Controls.Add(this.lblPushPrint);
            this.tabPage5.Controls.Add(this.cmbPushAccum);
            this.tabPage5.Controls.Add(this.lblPushAccum);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(440, 334);
            this.tabPage5.TabIndex = 2;
            this.tabPage5.Text = "Settings";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // pushTare
            // 
            this.pushTare.BackColor = System.Drawing.Color.Transparent;
            this.pushTare.Location = new System.Drawing.Point(24, 120);
            this.pushTare.Name = "pushTare";
            this.pushTare.Size = new System.Drawing.Size(80, 18);
            this.pushTare.TabIndex = 4;
            this.pushTare.Text = "Push Tare";
            this.pushTare.UseVisualStyleBackColor = false;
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
            this.clearTare.UseVisualStyleBackColor = false;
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
            this.clearAccumulator.UseVisualStyleBackColor = false;
            this.clearAccumulator.CheckedChanged += new System.EventHandler(this.clearAccumulator_CheckedChanged);
            // 
            // chkBatch
            // 
            this.chkBatch.BackColor = System.Drawing.Color.Transparent;
            this.chkBatch.Location = new System.Drawing.Point(24, 32);
            this.chkBatch.Name = "chkBatch";
            this.chkBatch.Size = new System.Drawing.Size(291, 18);
            this.chkBatch.TabIndex = 1;
            this.chkBatch.Text = "Include This Setpoint in Batch Sequence";
            this.chkBatch.UseVisualStyleBackColor = false;
            this.chkBatch.CheckedChanged += new System.EventHandler(this.chkBatch_CheckedChanged);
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
            this.lblPushPrint.Location = new System.Drawing.Point(24, 197);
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
            this.lblPushAccum.Location = new System.Drawing.Point(24, 149);
            this.lblPushAccum.Name = "lblPushAccum";
            this.lblPushAccum.Size = new System.Drawing.Size(192, 16);
            this.lblPushAccum.TabIndex = 12;
            this.lblPushAccum.Text = "Push Accumulator";
            this.lblPushAccum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.digitalOutputPoint);
            this.tabPage6.Controls.Add(this.label27);
            this.tabPage6.Controls.Add(this.digitalOutputSense);
            this.tabPage6.Controls.Add(this.label26);
            this.tabPage6.Controls.Add(this.digitalOutputCard);
            this.tabPage6.Controls.Add(this.label23);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(440, 334);
            this.tabPage6.TabIndex = 3;
            this.tabPage6.Text = "Digital I/O";
            this.tabPage6.UseVisualStyleBackColor = true;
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
            this.label27.Location = new System.Drawing.Point(16, 109);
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
            this.label26.Location = new System.Drawing.Point(229, 13);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(136, 16);
            this.label26.TabIndex = 7;
            this.label26.Text = "Digital Output Sense";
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
            this.label23.Location = new System.Drawing.Point(16, 13);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(100, 16);
            this.label23.TabIndex = 0;
            this.label23.Text = "Digital Output Card";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.label6);
            this.tabPage7.Controls.Add(this.enabledList);
            this.tabPage7.Controls.Add(this.nameTextBox);
            this.tabPage7.Controls.Add(this.label5);
            this.tabPage7.Controls.Add(this.branch);
            this.tabPage7.Controls.Add(this.label2);
            this.tabPage7.Controls.Add(this.lblAccess);
            this.tabPage7.Controls.Add(this.cmbAccess);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(440, 334);
            this.tabPage7.TabIndex = 4;
            this.tabPage7.Text = "Miscellaneous";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(227, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 16);
            this.label6.TabIndex = 5;
            this.label6.Text = "Enabled";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // enabledList
            // 
            this.enabledList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.enabledList.Location = new System.Drawing.Point(227, 32);
            this.enabledList.Name = "enabledList";
            this.enabledList.Size = new System.Drawing.Size(192, 21);
            this.enabledList.TabIndex = 6;
            this.enabledList.SelectedIndexChanged += new System.EventHandler(this.enabledList_SelectedIndexChanged);
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(16, 131);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(192, 21);
            this.nameTextBox.TabIndex = 4;
            this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
            this.nameTextBox.Leave += new System.EventHandler(this.nameTextBox_Leave);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(16, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 16);
            this.label5.TabIndex = 1;
            this.label5.Text = "Branch";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // branch
            // 
            this.branch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.branch.Location = new System.Drawing.Point(16, 80);
            this.branch.Name = "branch";
            this.branch.Size = new System.Drawing.Size(192, 21);
            this.branch.TabIndex = 2;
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
            // lblAccess
            // 
            this.lblAccess.BackColor = System.Drawing.Color.Transparent;
            this.lblAccess.Location = new System.Drawing.Point(16, 13);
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
            this.cmbAccess.TabIndex = 0;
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
            this.lblSptNumber.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSptNumber.Location = new System.Drawing.Point(32, 24);
            this.lblSptNumber.Name = "lblSptNumber";
            this.lblSptNumber.Size = new System.Drawing.Size(40, 18);
            this.lblSptNumber.TabIndex = 17;
            this.lblSptNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
    }
}

/*
 * Provides a Windows Forms editor for the indicator's eight setpoint slots, with an Overview tab
 * and a Details tab. The Overview tab draws each slot whose kind is not OFF as a node in an
 * AddFlow chart. Dragging one node onto another moves or swaps the two setpoints, depending on the
 * drop mode chosen on the host toolbar. The Details tab binds one control per SP.* command of the
 * selected setpoint in m_currentSetpoint. LoadData fills those controls while m_isLoading is set,
 * so the change handlers it triggers do not write back, and then SetControlStates enables only the
 * fields that the setpoint's kind uses. Every change that affects layout, batch membership or
 * links ends by calling DrawFlowChart again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lassalle.Flow;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev680.v1.Base;
using EVTADOR.Revolution.rev680.v1.Properties;

namespace EVTADOR.Revolution.rev680.v1.Setpoints
{
    /// <summary>
    /// Implements the host's view, print, sync, reload-defaults and batch-wizard interfaces
    /// explicitly, so those members are reached only through the interface types. The toolbar
    /// buttons and images this control adds to the host toolbar in the second constructor are
    /// removed again in Dispose.
    /// </summary>
    public class SetpointsControl : UserControl, IChildView, IChildPrint, IChildSync, IReloadDefaults, IBatchWizard
    {
        /// <summary>
        /// Compared case-insensitively with the machine value of each DIO.n#0 entry in LoadData to
        /// find digital I/O points configured as outputs.
        /// </summary>
        private const string STR_DIO_OUTPUT = "OUTPUT";
        /// <summary>
        /// Machine value of the "no card" entry for SP.DSLOT. SetControlStates also compares it
        /// with the setpoint's DSLOT text to decide whether a digital output point can be picked.
        /// </summary>
        private const string STR_NONE = "NONE";
        private const string STR_DIO_INPUT = "INPUT";

        /// <summary>
        /// Selects what a drop does in Flow_MouseUp: Insert calls MoveSetpoint and Swap calls
        /// SwapSetpoints. Insert is the zero value, so it is the default, which matches the insert
        /// toolbar button starting pushed.
        /// </summary>
        private enum DropMode
        {
            Insert,
            Swap
        }

        /// <summary>
        /// Index into m_sptFlow.Nodes of the node grabbed by Flow_MouseDown; -1 means no drag is in
        /// progress. Flow_MouseMove does nothing while it is -1, and Flow_MouseUp resets it.
        /// </summary>
        private int m_activeNodeNbr = -1;
        /// <summary>
        /// Setpoint shown on the Details tab. It stays null until a node is clicked, a new setpoint
        /// is added or a drop selects a target, and every change handler returns early while it is
        /// null.
        /// </summary>
        private Setpoint m_currentSetpoint;
        private DropMode m_dropMode;
        /// <summary>
        /// The four image indices stay -1 when the host's AddImage throws. The matching button is
        /// then left without an ImageIndex, and Dispose still passes the value to RemoveImage.
        /// </summary>
        private readonly int m_imageIdxFreeLinks = -1;
        private readonly int m_imageIdxInsertMode = -1;
        private readonly int m_imageIdxRelLinks = -1;
        private readonly int m_imageIdxSwapMode = -1;
        private readonly Indicator m_indicator;
        private readonly ToolBarButton m_insertModeButton;
        /// <summary>
        /// Set by LoadData while it writes into the controls. The control events fired by those
        /// writes check this flag, so loading the UI never writes the same values back into the
        /// setpoint.
        /// </summary>
        private bool m_isLoading;
        private readonly IParentToolbar m_parentToolbar;
        /// <summary>
        /// Node that carried the selection highlight before the latest selection change.
        /// Flow_AfterNodeSelect clears its NodeSelected flag before marking the new node.
        /// </summary>
        private SetpointNode m_previousNode;
        private RichTextBox m_rtfTextView;
        private readonly ToolBarButton m_separatorButton;
        private readonly SetpointCollection m_setpoints;
        private readonly AppSettings m_settings;
        /// <summary>
        /// Both link flags start false, so dotted free-running links and red relative links are
        /// hidden until their toolbar toggle is clicked.
        /// </summary>
        private bool m_showFreeLinks;
        private bool m_showRelativeLinks;
        /// <summary>
        /// Created lazily by the first DrawFlowChart call and kept afterwards; later redraws only
        /// clear its nodes.
        /// </summary>
        private AddFlow m_sptFlow;
        private readonly ToolBarButton m_swapModeButton;
        private readonly ToolBarButton m_viewFreeRunningLinksButton;
        private readonly ToolBarButton m_viewRelativeLinksButton;
        /// <summary>
        /// Index of the node currently painted gold because the dragged node overlaps it; -1 when
        /// no node is highlighted. Flow_MouseUp uses it as the drop target.
        /// </summary>
        private int m_overlapNodeNbr = -1;

        /// <summary>
        /// Reads the tile settings, takes the indicator's setpoint collection and starts the
        /// one-shot timer that draws the chart. m_currentSetpoint is still null here, so the
        /// LoadData call returns at once and the Details controls stay empty until a setpoint is
        /// selected.
        /// </summary>
        public SetpointsControl(Indicator indicator)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // SettingsChanged keeps the title tile in step with later settings changes. Dispose
            // removes this handler so the settings object does not keep the disposed control
            // reachable.
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;

            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            // Add any initialization after the InitializeComponent() call

            m_indicator = indicator;
            m_setpoints = m_indicator.Setpoints;
            LoadData();
            // The chart is drawn on the first timer tick rather than here. timer1_Tick turns the
            // timer off first, so DrawFlowChart runs once, after construction, when the control
            // already has a parent; the row wrapping in DrawFlowChart depends on the flow
            // control's width.
            timer1.Enabled = true;
        }

        /// <summary>
        /// Without a toolbar, only the base constructor runs: no buttons are created,
        /// ToolBarButton_Clicked is never subscribed, and the drop mode stays Insert.
        /// </summary>
        public SetpointsControl(Indicator indicator, IParentToolbar parentToolbar) : this(indicator)
        {
            if (parentToolbar != null)
            {
                m_parentToolbar = parentToolbar;
                m_parentToolbar.ToolBarButtonClicked += ToolBarButton_Clicked;
                m_separatorButton = new ToolBarButton
                {
                    Style = ToolBarButtonStyle.Separator
                };
                // Images 0 to 3 of imlParentToolbar are the free-link, relative-link, insert and
                // swap icons. Each AddImage call has its own try, so one failure leaves only that
                // index at -1 and the button still appears, without an icon.
                try
                {
                    m_imageIdxFreeLinks = m_parentToolbar.AddImage(imlParentToolbar.Images[0],
                        Color.Transparent);
                }
                catch
                {
                    /* eat it */
                }

                try
                {
                    m_imageIdxRelLinks = m_parentToolbar.AddImage(imlParentToolbar.Images[1],
                        Color.Transparent);
                }
                catch
                {
                    /* eat it */
                }

                try
                {
                    m_imageIdxInsertMode = m_parentToolbar.AddImage(imlParentToolbar.Images[2],
                        Color.Transparent);
                }
                catch
                {
                    /* eat it */
                }

                try
                {
                    m_imageIdxSwapMode = m_parentToolbar.AddImage(imlParentToolbar.Images[3],
                        Color.Transparent);
                }
                catch
                {
                    /* eat it */
                }

                // The two link toggles flip m_showFreeLinks and m_showRelativeLinks in
                // ToolBarButton_Clicked. Their pushed state is managed by the toolbar itself.
                m_viewFreeRunningLinksButton = new ToolBarButton
                {
                    Style = ToolBarButtonStyle.ToggleButton,
                    ToolTipText = Resources.SetpointsControl_SetpointsControl_Toggle_Free_Running_Setpoint_Links
                };
                if (m_imageIdxFreeLinks != -1)
                    m_viewFreeRunningLinksButton.ImageIndex = m_imageIdxFreeLinks;

                m_viewRelativeLinksButton = new ToolBarButton
                {
                    Style = ToolBarButtonStyle.ToggleButton,
                    ToolTipText = Resources.SetpointsControl_SetpointsControl_Toggle_Relative_Setpoint_Links
                };
                if (m_imageIdxRelLinks != -1)
                    m_viewRelativeLinksButton.ImageIndex = m_imageIdxRelLinks;

                // Starts pushed, and the status text below says Insert, to match the default
                // DropMode.Insert.
                m_insertModeButton = new ToolBarButton
                {
                    Style = ToolBarButtonStyle.ToggleButton,
                    ToolTipText = Resources.SetpointsControl_SetpointsControl_Insert_Mode,
                    Pushed = true
                };
                // The explicit cast throws InvalidCastException when the host does not implement
                // IChildStatus. Catching it makes the status text optional rather than a
                // construction failure.
                try
                {
                    ((IChildStatus) m_parentToolbar).UpdateStatusText(
                        Resources.SetpointsControl_SetpointsControl_Insert);
                }
                catch
                {
                    /* move along */
                }
                if (m_imageIdxInsertMode != -1)
                    m_insertModeButton.ImageIndex = m_imageIdxInsertMode;

                m_swapModeButton = new ToolBarButton
                {
                    Style = ToolBarButtonStyle.ToggleButton,
                    ToolTipText = Resources.SetpointsControl_SetpointsControl_Swap_Mode
                };
                if (m_imageIdxSwapMode != -1)
                    m_swapModeButton.ImageIndex = m_imageIdxSwapMode;

                // The separator goes first, so the four toggles form one group after the host's
                // own buttons.
                m_parentToolbar.AddToolbarButton(m_separatorButton);
                m_parentToolbar.AddToolbarButton(m_viewFreeRunningLinksButton);
                m_parentToolbar.AddToolbarButton(m_viewRelativeLinksButton);
                m_parentToolbar.AddToolbarButton(m_insertModeButton);
                m_parentToolbar.AddToolbarButton(m_swapModeButton);
            }
        }

        #region IBatchWizard Members

        /// <summary>
        /// The wizard runs modally against m_indicator. Only an OK result refreshes the view: New
        /// is enabled only while a free slot remains, the details are reloaded and the chart
        /// redrawn, and a note then reminds the user that the new setpoints still need digital I/O
        /// and target weights.
        /// </summary>
        void IBatchWizard.Show()
        {
            var bwForm = new BatchingWizardForm(m_indicator);
            bwForm.ShowDialog(this);

            if (bwForm.DialogResult == DialogResult.OK)
            {
                if (m_setpoints.ThereFreeSetpoints())
                {
                    btnNew.Enabled = true;
                }
                else
                {
                    btnNew.Enabled = false;
                }

                LoadData();
                DrawFlowChart();
                MessageBox.Show(this,
                    Resources.SetpointsControl_Show_The_newly_created_setpoints_require_digital_I_O__and_target_weight_configuration_);
            }
        }

        #endregion

        #region IChildPrint Members

        /// <summary>
        /// Printing is delegated to the setpoint collection when it implements IChildPrint.
        /// Otherwise an empty string is returned.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var result = "";
            var setpointsPrint = m_setpoints as IChildPrint;
            if (setpointsPrint != null)
            {
                result = setpointsPrint.GetPrintData(pc);
            }
            return result;
        }

        #endregion

        #region IChildSync Members

        /// <summary>
        /// The &amp;&amp; operator short-circuits, so the trailing fixed command is sent only when
        /// the setpoint download returns true. Download errors are passed to
        /// DownloadScreenErrHandler, which answers false for every command.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            return m_setpoints.SendToIndicator(indicatorComm, DownloadScreenErrHandler) &&
                   indicatorComm.SendCommand("KNIX", 0, 10000, 5, Encoding.UTF8);
        }

        /// <summary>
        /// Asks for confirmation before the long upload. Declining skips the upload, reload and
        /// redraw, but the method still returns true in both cases.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            if (
                MessageBox.Show(
                    Resources
                        .SetpointsControl_FromIndicator_This_function_may_take_an_excessive_amount_of_time_to_finish_due_to_the_number_of_parameters_and_setpoints__Do_you_wish_to_continue_,
                    Resources.SetpointsControl_FromIndicator_Continue_Upload_, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                m_setpoints.GetFromIndicator(indicatorComm, true);
                LoadData();
                DrawFlowChart();
            }
            return true;
        }

        #endregion

        #region IChildView Members

        /// <summary>
        /// Layout is suspended so the swap between the tab control and the text box happens in one
        /// layout pass. The graphics view disposes the RichTextBox and shows the tabs. Any other
        /// view creates the text box once and fills it with a snapshot from GetTextViewData, so
        /// later edits are not reflected until the view is switched away and back.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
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
                if (m_rtfTextView == null)
                {
                    tabControl1.Visible = false;
                    m_rtfTextView = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
                    Panel2.Controls.Add(m_rtfTextView);

                    var textViewData = m_setpoints.GetTextViewData();
                    m_rtfTextView.Text = textViewData;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            ResumeLayout(true);
        }

        #endregion

        #region IReloadDefaults Members

        /// <summary>
        /// Resets the collection to defaults, then redraws and reloads. m_currentSetpoint keeps the
        /// same object, so the Details tab shows that slot's new default values.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_setpoints.ReloadDefaults();
            DrawFlowChart();
            LoadData();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs when the shared settings object raises SettingsChanged, reapplying the tile
        /// background options to the title label.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        /// <summary>
        /// Wired to the flow control's Click event. SelectedItem may be a link or nothing, and the
        /// as-cast then yields null so the click is ignored. The old node loses its highlight
        /// before the clicked node gains it, and the clicked node's suffix is then used to look up
        /// the setpoint that LoadData shows.
        /// </summary>
        private void Flow_AfterNodeSelect(object sender, EventArgs e)
        {
            var node = m_sptFlow.SelectedItem as SetpointNode;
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

        /// <summary>
        /// A drag starts only when a node is under the pointer and the chart has at least two
        /// nodes, since there must be another node to drop on. The linear scan turns the node into
        /// its index in Nodes. Raising its ZOrder to Count - 1 draws it above the others while it
        /// is dragged.
        /// </summary>
        private void Flow_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_sptFlow.PointedItem is Node && m_sptFlow.Nodes.Count > 1)
            {
                var swapNode = (SetpointNode) m_sptFlow.PointedItem;
                var swapFound = false;
                var i = 0;
                while (i < m_sptFlow.Nodes.Count && !swapFound)
                {
                    if (((SetpointNode) m_sptFlow.Nodes[i]).Equals(swapNode))
                    {
                        swapFound = true;
                    }
                    else
                    {
                        i++;
                    }
                }
                m_activeNodeNbr = i;
                swapNode.ZOrder = m_sptFlow.Nodes.Count - 1;
            }
        }

        /// <summary>
        /// While dragging, finds the first other node whose rectangle intersects the dragged node
        /// and paints it gold. Example: dragging over node 2 sets node 2 gold and m_overlapNodeNbr
        /// to 2; moving off gives overlap -1, so node 2 goes back to SystemColors.Control and
        /// m_overlapNodeNbr becomes -1.
        /// </summary>
        private void Flow_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_activeNodeNbr > -1)
            {
                var activeNode = (SetpointNode) m_sptFlow.Nodes[m_activeNodeNbr];
                var i = 0;
                var overlap = -1;
                while (i < m_sptFlow.Nodes.Count)
                {
                    var fNode = (SetpointNode) m_sptFlow.Nodes[i];
                    if (!fNode.Equals(activeNode))
                    {
                        if (activeNode.Rect.IntersectsWith(fNode.Rect))
                        {
                            overlap = i;
                            break;
                        }
                    }
                    i++;
                }
                // Colors are repainted only when the overlap target changes, so a steady hover
                // over the same node does no repeated refreshes.
                if (overlap != -1 || m_overlapNodeNbr != -1)
                {
                    if (overlap != m_overlapNodeNbr)
                    {
                        if (m_overlapNodeNbr != -1)
                        {
                            var oldNode = (SetpointNode) m_sptFlow.Nodes[m_overlapNodeNbr];
                            oldNode.FillColor = SystemColors.Control;
                            oldNode.Refresh();
                            m_overlapNodeNbr = -1;
                        }
                        if (overlap != -1)
                        {
                            ((SetpointNode) m_sptFlow.Nodes[overlap]).FillColor = Color.Gold;
                            m_overlapNodeNbr = overlap;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Completes a drag. The last gold node recorded in m_overlapNodeNbr is the drop target,
        /// and the collection reorders the setpoints by slot number. The whole chart is then
        /// rebuilt, because nodes are placed by slot order.
        /// </summary>
        private void Flow_MouseUp(object sender, MouseEventArgs e)
        {
            var redraw = false;
            if ((m_sptFlow.PointedItem is Node) && (m_activeNodeNbr != -1))
            {
                var activeNode = (SetpointNode) m_sptFlow.Nodes[m_activeNodeNbr];
                var i = 0;
                while (i < m_sptFlow.Nodes.Count)
                {
                    var fNode = (SetpointNode) m_sptFlow.Nodes[i];
                    if (!fNode.Equals(activeNode))
                    {
                        if (activeNode.Rect.IntersectsWith(fNode.Rect))
                        {
                            break;
                        }
                    }
                    i++;
                }
                if (m_overlapNodeNbr != -1)
                {
                    var oldNode = (SetpointNode) m_sptFlow.Nodes[m_overlapNodeNbr];
                    oldNode.FillColor = SystemColors.Control;
                    // The first character of the suffix is dropped before parsing. For a suffix
                    // such as "#3", Substring(1) gives "3", so slot 3 is passed to MoveSetpoint or
                    // SwapSetpoints. The invariant culture keeps the digit parsing independent of
                    // regional settings.
                    var activeSetpointIndex = int.Parse(activeNode.SetpointCommandSuffix.Substring(1),
                        CultureInfo.InvariantCulture);
                    var fixedSetpointIndex = int.Parse(oldNode.SetpointCommandSuffix.Substring(1),
                        CultureInfo.InvariantCulture);
                    if (m_dropMode == DropMode.Insert)
                    {
                        m_setpoints.MoveSetpoint(activeSetpointIndex, fixedSetpointIndex);
                        redraw = true;
                    }
                    else
                    {
                        m_setpoints.SwapSetpoints(activeSetpointIndex, fixedSetpointIndex);
                        redraw = true;
                    }
                    // After the reorder, the selection follows the target slot, and LoadData shows
                    // whatever setpoint now sits there.
                    m_previousNode = GetCurrentNode();
                    m_currentSetpoint = m_setpoints.GetSetpoint(oldNode.SetpointCommandSuffix);
                    LoadData();
                }
                // Both drag indices are cleared whether or not a drop happened. The next MouseMove
                // then does nothing until another MouseDown starts a new drag.
                m_overlapNodeNbr = -1;
                m_activeNodeNbr = -1;
                if (redraw)
                {
                    DrawFlowChart();
                }
            }
        }

        private void btnNotes_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The combo shows human-readable kinds, and GetMachineReadable turns the text back into
        /// the machine value that ChangeSetpointKind expects. The whole details view is reloaded
        /// because the kind decides which fields are enabled. The chart is redrawn because an OFF
        /// kind removes the node.
        /// </summary>
        private void cboKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.WriteLine(cboKind.Text);
            if ((m_currentSetpoint != null) && !m_isLoading)
            {
                var sptCmd = (SerialCommandList) m_currentSetpoint["SP.KIND"];
                m_currentSetpoint.ChangeSetpointKind(sptCmd.ParameterList.GetMachineReadable(cboKind.Text));
                LoadData();
                DrawFlowChart();
            }
        }

        /// <summary>
        /// The dialog picks a kind, and the first free slot receives it. When GetFirstFreeSetpoint
        /// returns null, the selection and the New button are left unchanged, but the view is still
        /// reloaded and redrawn. New is disabled once no free slot remains.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            using (var addForm = new SetpointAddForm(m_setpoints))
            {
                if (addForm.ShowDialog(this) == DialogResult.OK)
                {
                    var sptType = addForm.SelectedSetpointType;
                    var currentSpt = m_setpoints.GetFirstFreeSetpoint();
                    if (currentSpt != null)
                    {
                        m_currentSetpoint = currentSpt;
                        m_currentSetpoint.ChangeSetpointKind(sptType);
                        if (m_setpoints.ThereFreeSetpoints())
                        {
                            btnNew.Enabled = true;
                        }
                        else
                        {
                            btnNew.Enabled = false;
                        }
                    }
                    LoadData();
                    DrawFlowChart();
                }
            }
        }

        /// <summary>
        /// Removing a setpoint sets its kind to OFF, which frees the slot, so New is re-enabled and
        /// DrawFlowChart no longer draws the node. m_currentSetpoint still refers to that setpoint,
        /// so the Details tab shows it with every field disabled by the OFF case.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (m_currentSetpoint != null)
            {
                m_currentSetpoint.ChangeSetpointKind("OFF");
                btnNew.Enabled = true;
                LoadData();
                DrawFlowChart();
            }
        }

        /// <summary>
        /// The trip type decides whether band value or hysteresis is editable, so control states
        /// are recomputed after the new value is stored.
        /// </summary>
        private void cmbTrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;

            m_currentSetpoint["SP.TRIP"].Value = cmbTrip.Text;
            SetControlStates();
        }

        /// <summary>
        /// GetHumanReadable turns the machine value "ON" or "OFF" into the display form that the
        /// Value setter takes. The chart is redrawn because batch setpoints are laid out and
        /// chained separately from the others.
        /// </summary>
        private void chkBatch_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;

            if (m_currentSetpoint == null)
                return;

            m_currentSetpoint["SP.BATCH"].Value =
                ((SerialCommandList) m_currentSetpoint["SP.BATCH"]).ParameterList.GetHumanReadable(
                    chkBatch.Checked
                        ? "ON"
                        : "OFF");
            SetControlStates();
            DrawFlowChart();
        }

        /// <summary>
        /// Each keystroke tries to store the text. When the Value setter throws, for example on an
        /// out-of-range value, an error icon appears beside the box; the next accepted text clears
        /// it.
        /// </summary>
        private void txtValueWt_TextChanged(object sender, EventArgs e)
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
        /// On leaving the box, the text is replaced with the setpoint's stored value formatted in
        /// the current culture, so whatever was typed is shown as the setpoint now holds it.
        /// </summary>
        private void txtValueWt_Leave(object sender, EventArgs e)
        {
            if (m_currentSetpoint == null)
                return;

            txtValueWt.Text = m_currentSetpoint["SP.VALUE"].ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Character code 8 is backspace and always passes. Other keys are rejected once the text
        /// is one character longer than MaxWeightValue printed as a string; if that prints 7
        /// characters, at most 8 are typed. The check uses the current length only, so typing over
        /// a selected full-length text is refused as well.
        /// </summary>
        private void txtValueWt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 8)
            {
                if (txtValueWt.Text.Length >=
                    IndicatorChildBase.MaxWeightValue.ToString().Length + 1)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same store-and-flag pattern as the value box, but for SP.BANDVAL, with its own error
        /// text.
        /// </summary>
        private void txtBandVal_TextChanged(object sender, EventArgs e)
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
        /// Replaces the typed text with the stored band value when focus leaves, as the value box
        /// does.
        /// </summary>
        private void txtBandVal_Leave(object sender, EventArgs e)
        {
            if (m_currentSetpoint == null)
                return;

            txtBandVal.Text = m_currentSetpoint["SP.BANDVAL"].ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Uses the same length limit as the value box: backspace always passes, and other keys
        /// stop at MaxWeightValue's printed length plus one.
        /// </summary>
        private void txtBandVal_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 8)
            {
                if (txtBandVal.Text.Length >=
                    IndicatorChildBase.MaxWeightValue.ToString().Length + 1)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The relative number is the slot that red relative links point to, so the chart is
        /// redrawn after storing it.
        /// </summary>
        private void cmbRelNbr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.RELNUM"].Value = cmbRelNbr.Text;
            DrawFlowChart();
        }

        /// <summary>
        /// SP.START and SP.END give the slots that dotted links connect to for overlapped
        /// setpoints, so both handlers redraw the chart after storing the value.
        /// </summary>
        private void cmbStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.START"].Value = cmbStart.SelectedItem.ToString();
            DrawFlowChart();
        }

        private void cmbEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.END"].Value = cmbEnd.SelectedItem.ToString();
            DrawFlowChart();
        }

        /// <summary>
        /// The handlers from here to chkAlarm store one command each and need no redraw or state
        /// update, because none of these values affect layout or which fields are enabled.
        /// </summary>
        private void cmbPushAccum_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.PSHACCM"].Value = cmbPushAccum.Text;
        }

        private void cmbPushPrint_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.PSHPRINT"].Value = cmbPushPrint.Text;
        }

        /// <summary>
        /// Checkbox state is stored as the human-readable form of "ON" or "OFF", the same pattern
        /// used for batch, alarm, clear tare, clear accumulator and enable.
        /// </summary>
        private void pushTare_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.PSHTARE"].Value =
                ((SerialCommandList) m_currentSetpoint["SP.PSHTARE"]).ParameterList.GetHumanReadable(
                    pushTare.Checked
                        ? "ON"
                        : "OFF");
        }

        private void cmbAccess_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.ACCESS"].Value = cmbAccess.Text;
        }

        private void chkAlarm_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.ALARM"].Value =
                ((SerialCommandList) m_currentSetpoint["SP.ALARM"]).ParameterList.GetHumanReadable(
                    chkAlarm.Checked
                        ? "ON"
                        : "OFF");
        }

        /// <summary>
        /// Acts as a one-shot: the timer is disabled before drawing, so the chart is drawn exactly
        /// once from the timer.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            DrawFlowChart();
        }

        /// <summary>
        /// Buttons are matched by reference, because the host raises this event for all its
        /// buttons. The insert and swap buttons act as a radio pair: the clicked one is forced back
        /// to pushed even if the click would have released it, and the other is released. The
        /// status text change is optional, as in the constructor.
        /// </summary>
        private void ToolBarButton_Clicked(object sender, ToolBarButtonClickedEventArgs e)
        {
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
                m_dropMode = DropMode.Insert;
                e.button.Pushed = true;
                m_swapModeButton.Pushed = false;
                try
                {
                    ((IChildStatus) m_parentToolbar).UpdateStatusText(Resources.SetpointsControl_SetpointsControl_Insert);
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
                    ((IChildStatus) m_parentToolbar).UpdateStatusText("Swap");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Hysteresis uses the same store-and-flag pattern as the value box, with a generic error
        /// text.
        /// </summary>
        private void hysteresis_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint["SP.HYSTER"].Value = hysteresis.Text;
                ErrorProvider1.SetError(hysteresis, "");
            }
            catch (Exception)
            {
                ErrorProvider1.SetIconAlignment(hysteresis, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(hysteresis, "Invalid Value.");
            }
        }

        /// <summary>
        /// Rewrites the hysteresis box from the stored SP.HYSTER value when focus leaves. Unlike
        /// the value box, it has no null check on m_currentSetpoint.
        /// </summary>
        private void hysteresis_Leave(object sender, EventArgs e)
        {
            hysteresis.Text = m_currentSetpoint["SP.HYSTER"].ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Only the time of day is stored, as four digits: a picker showing 14:05 stores "1405".
        /// The date part of the picker value is ignored.
        /// </summary>
        private void todTime_ValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint["SP.TIME"].Value = todTime.Value.ToString("HHmm", CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(todTime, "");
            }
            catch (Exception)
            {
                ErrorProvider1.SetIconAlignment(todTime, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(todTime, "Invalid Value.");
            }
        }

        private void todTime_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The duration picker is a time-of-day picker used as hours, minutes and seconds. A value
        /// of 0:01:00 is stored as "000100", the same string LoadData uses as the default.
        /// </summary>
        private void todDuration_ValueChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint["SP.DURATION"].Value = todDuration.Value.ToString("HHmmss", CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(todDuration, "");
            }
            catch (Exception)
            {
                ErrorProvider1.SetIconAlignment(todDuration, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(todDuration, "Invalid Value.");
            }
        }

        private void todDuration_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Preact type decides which of the preact value, adjust, stability and count boxes are
        /// enabled, so control states are recomputed.
        /// </summary>
        private void preactType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.PREACT"].Value = preactType.Text;
            SetControlStates();
        }

        /// <summary>
        /// The four preact text boxes below share the store-and-flag pattern. Each Leave handler
        /// rewrites its box from the stored value.
        /// </summary>
        private void preactValue_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint["SP.PREVAL"].Value = preactValue.Text;
                ErrorProvider1.SetError(preactValue, "");
            }
            catch (Exception)
            {
                ErrorProvider1.SetIconAlignment(preactValue, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(preactValue, "Invalid Value.");
            }
        }

        private void preactValue_Leave(object sender, EventArgs e)
        {
            preactValue.Text = m_currentSetpoint["SP.PREVAL"].ToString(CultureInfo.CurrentCulture);
        }

        private void preactAdjust_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint["SP.PREADJ"].Value = preactAdjust.Text;
                ErrorProvider1.SetError(preactAdjust, "");
            }
            catch (Exception)
            {
                ErrorProvider1.SetIconAlignment(preactAdjust, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(preactAdjust, "Invalid Value.");
            }
        }

        private void preactAdjust_Leave(object sender, EventArgs e)
        {
            preactAdjust.Text = m_currentSetpoint["SP.PREADJ"].ToString(CultureInfo.CurrentCulture);
        }

        private void preactStability_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint["SP.PRESTAB"].Value = preactStability.Text;
                ErrorProvider1.SetError(preactStability, "");
            }
            catch (Exception)
            {
                ErrorProvider1.SetIconAlignment(preactStability, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(preactStability, "Invalid Value.");
            }
        }

        private void preactStability_Leave(object sender, EventArgs e)
        {
            preactStability.Text = m_currentSetpoint["SP.PRESTAB"].ToString(CultureInfo.CurrentCulture);
        }

        private void preactCount_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint["SP.PCOUNT"].Value = preactCount.Text;
                ErrorProvider1.SetError(preactCount, "");
            }
            catch (Exception)
            {
                ErrorProvider1.SetIconAlignment(preactCount, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(preactCount, "Invalid Value.");
            }
        }

        private void preactCount_Leave(object sender, EventArgs e)
        {
            preactCount.Text = m_currentSetpoint["SP.PCOUNT"].ToString(CultureInfo.CurrentCulture);
        }

        private void clearAccumulator_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.CLRACCM"].Value =
                ((SerialCommandList) m_currentSetpoint["SP.CLRACCM"]).ParameterList.GetHumanReadable(
                    clearAccumulator.Checked
                        ? "ON"
                        : "OFF");
        }

        private void clearTare_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.CLRTARE"].Value =
                ((SerialCommandList) m_currentSetpoint["SP.CLRTARE"]).ParameterList.GetHumanReadable(
                    clearTare.Checked
                        ? "ON"
                        : "OFF");
        }

        /// <summary>
        /// The card choice decides which entries the output point list offers, so the whole view is
        /// reloaded instead of only the state being refreshed.
        /// </summary>
        private void digitalOutputCard_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.DSLOT"].Value = digitalOutputCard.Text;
            LoadData();
        }

        private void digitalOutputPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.DIGOUT"].Value = digitalOutputPoint.Text;
        }

        private void digitalOutputSense_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.SENSE"].Value = digitalOutputSense.Text;
        }

        private void branch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.BRANCH"].Value = branch.Text;
        }

        /// <summary>
        /// Unlike the other Leave handlers, this one is skipped while loading and writes the raw
        /// Value rather than a culture-formatted string.
        /// </summary>
        private void aliasTextBox_Leave(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            aliasTextBox.Text = m_currentSetpoint["SP.ALIAS"].Value.ToString();
        }

        /// <summary>
        /// The alias setter may reject text, for example text that is too long, and the error is
        /// then shown beside the box. The label says up to eight characters.
        /// </summary>
        private void aliasTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint["SP.ALIAS"].Value = aliasTextBox.Text;
                ErrorProvider1.SetError(aliasTextBox, "");
            }
            catch (Exception)
            {
                ErrorProvider1.SetIconAlignment(aliasTextBox, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(aliasTextBox, "Value out of range");
            }
        }

        /// <summary>
        /// The Details tab needs a selected setpoint. Choosing it with nothing selected shows a
        /// message and switches back to the Overview tab, which raises this event again; that
        /// second pass changes nothing because the Overview tab is then selected.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_currentSetpoint == null && tabControl1.SelectedTab == tabPage1)
            {
                MessageBox.Show("Please Select a Setpoint To Configure", "Setpoint Editor", MessageBoxButtons.OK);
                tabControl1.SelectedTab = tabPage2;
            }
        }

        /// <summary>
        /// Stores the enable flag in the same human-readable "ON"/"OFF" form as the other
        /// checkboxes.
        /// </summary>
        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            if (m_currentSetpoint == null)
                return;
            m_currentSetpoint["SP.ENABLE"].Value =
                ((SerialCommandList) m_currentSetpoint["SP.ENABLE"]).ParameterList.GetHumanReadable(
                    chkEnable.Checked
                        ? "ON"
                        : "OFF");
        }

        #endregion

        #region Getters/Setters

        /// <summary>
        /// ListControl has no Items collection, so the method casts to ListBox or ComboBox to
        /// refill it from the command's human-readable choices. OfType&lt;object&gt;().ToArray()
        /// turns that array into the object[] that AddRange takes. BeginUpdate and EndUpdate wrap
        /// the refill to avoid a repaint per item, and any other control type throws.
        /// </summary>
        private static void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            if (listControl is ListBox)
            {
                var listBox = (ListBox) listControl;
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(
                    ((IEnumerable) command.ParameterList.HumanReadableArray).OfType<object>().ToArray());
                listBox.EndUpdate();
            }
            else if (listControl is ComboBox)
            {
                var comboBox = (ComboBox) listControl;
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(
                    ((IEnumerable) command.ParameterList.HumanReadableArray).OfType<object>().ToArray());
                comboBox.EndUpdate();
            }
            else
            {
                throw new ApplicationException("Control type must be a listbox or combobox");
            }
        }

        /// <summary>
        /// Does nothing until a setpoint is selected. Lists are always refilled before their
        /// SelectedIndex is set; FindStringExact returns -1 for a value not in the list, which
        /// leaves nothing selected. m_isLoading is cleared just before SetControlStates, so the
        /// state pass sees the loaded values.
        /// </summary>
        private void LoadData()
        {
            if (m_currentSetpoint == null)
            {
                return;
            }
            if (m_indicator == null)
            {
                return;
            }
            m_isLoading = true;
            lblSptNumber.Text = m_currentSetpoint.CommandSuffix;
            LoadListControl(cboKind, (SerialCommandList) m_currentSetpoint["SP.KIND"]);
            // Setting SelectedIndex raises SelectedIndexChanged on cboKind; m_isLoading keeps that
            // from calling ChangeSetpointKind again.
            cboKind.SelectedIndex = cboKind.FindStringExact(m_currentSetpoint["SP.KIND"].ToString());
            txtValueWt.Text = m_currentSetpoint["SP.VALUE"].ToString(CultureInfo.CurrentCulture);

            // fill the UI boxes in the Targets tab
            cmbStart.Items.Clear();
            // The four slot-number combos are rebuilt on every load, so a stale selection from the
            // previously shown setpoint cannot remain.
            cmbEnd.Items.Clear();
            cmbRelNbr.Items.Clear();
            branch.Items.Clear();

            cmbStart.BeginUpdate();
            cmbEnd.BeginUpdate();
            cmbRelNbr.BeginUpdate();
            branch.BeginUpdate();
            try
            {
                // The eight entries "1" to "8" match the eight slots DrawFlowChart reads, and the
                // stored values are found by exact text.
                for (var i = 0; i < 8; i++)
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

            cmbStart.SelectedIndex =
                cmbStart.FindStringExact(
                    m_currentSetpoint["SP.START"].ToString(CultureInfo.CurrentCulture));
            cmbEnd.SelectedIndex =
                cmbEnd.FindStringExact(
                    m_currentSetpoint["SP.END"].ToString(CultureInfo.CurrentCulture));
            cmbRelNbr.SelectedIndex =
                cmbRelNbr.FindStringExact(
                    m_currentSetpoint["SP.RELNUM"].ToString(CultureInfo.CurrentCulture));
            branch.SelectedIndex =
                branch.FindStringExact(m_currentSetpoint["SP.BRANCH"].ToString(CultureInfo.CurrentCulture));

            // fill the dates/times
            try
            {
                // An empty SP.TIME shows today's date as the time. A string that does not parse
                // exactly as HHmm leaves the picker on its previous value, because the exception
                // is caught. Setting Value raises ValueChanged, which m_isLoading turns into a
                // no-op.
                var time = m_currentSetpoint["SP.TIME"].ToString();
                if (!string.IsNullOrEmpty(time))
                {
                    var timeFormat = new DateTimeFormatInfo();
                    if (!timeFormat.IsReadOnly)
                    {
                        timeFormat.ShortTimePattern = "HHmm";
                    }
                    todTime.Value = DateTime.ParseExact(time, "HHmm", timeFormat);
                }
                else
                {
                    todTime.Value = DateTime.Today;
                }
            }
            catch (Exception)
            {
            }

            try
            {
                // An empty SP.DURATION is shown as the default "000100", one minute. A value that
                // does not parse as HHmmss leaves the picker unchanged.
                var duration = m_currentSetpoint["SP.DURATION"].ToString();
                if (!string.IsNullOrEmpty(duration))
                {
                    var durationFormat = new DateTimeFormatInfo();
                    if (!durationFormat.IsReadOnly)
                    {
                        durationFormat.ShortTimePattern = "HHmmss";
                    }
                    todDuration.Value = DateTime.ParseExact(duration, "HHmmss", durationFormat);
                }
                else
                {
                    var tmpTimeFormat = new DateTimeFormatInfo();
                    if (!tmpTimeFormat.IsReadOnly)
                    {
                        tmpTimeFormat.ShortTimePattern = "HHmmss";
                    }
                    todDuration.Value = DateTime.ParseExact("000100", "HHmmss", tmpTimeFormat);
                }
            }
            catch (Exception)
            {
            }

            // Trip, preact type, push accumulator, push print, sense and access use the same
            // pattern: refill from the command's choices, then select the stored human-readable
            // value.
            LoadListControl(cmbTrip, (SerialCommandList) m_currentSetpoint["SP.TRIP"]);
            cmbTrip.SelectedIndex = cmbTrip.FindStringExact(m_currentSetpoint["SP.TRIP"].ToString());
            txtBandVal.Text = m_currentSetpoint["SP.BANDVAL"].ToString(CultureInfo.CurrentCulture);
            hysteresis.Text = m_currentSetpoint["SP.HYSTER"].ToString(CultureInfo.CurrentCulture);

            LoadListControl(preactType, (SerialCommandList) m_currentSetpoint["SP.PREACT"]);
            preactType.SelectedIndex = preactType.FindStringExact(m_currentSetpoint["SP.PREACT"].ToString());
            preactValue.Text = m_currentSetpoint["SP.PREVAL"].ToString(CultureInfo.CurrentCulture);
            preactAdjust.Text = m_currentSetpoint["SP.PREADJ"].ToString(CultureInfo.CurrentCulture);
            preactCount.Text = m_currentSetpoint["SP.PCOUNT"].ToString(CultureInfo.CurrentCulture);
            preactStability.Text = m_currentSetpoint["SP.PRESTAB"].ToString(CultureInfo.CurrentCulture);

            // A checkbox is checked only when the machine value equals "ON", ignoring case. Any
            // other value, including an empty one, leaves it unchecked.
            chkBatch.Checked = string.Compare("ON",
                ((SerialCommandList) m_currentSetpoint["SP.BATCH"]).MachineValue,
                StringComparison.OrdinalIgnoreCase) == 0;

            clearAccumulator.Checked = string.Compare("ON",
                ((SerialCommandList) m_currentSetpoint["SP.CLRACCM"]).MachineValue,
                StringComparison.OrdinalIgnoreCase) == 0;
            clearTare.Checked = string.Compare("ON",
                ((SerialCommandList) m_currentSetpoint["SP.CLRTARE"]).MachineValue,
                StringComparison.OrdinalIgnoreCase) == 0;
            pushTare.Checked = string.Compare("ON",
                ((SerialCommandList) m_currentSetpoint["SP.PSHTARE"]).MachineValue,
                StringComparison.OrdinalIgnoreCase) == 0;
            chkAlarm.Checked = string.Compare("ON",
                ((SerialCommandList) m_currentSetpoint["SP.ALARM"]).MachineValue,
                StringComparison.OrdinalIgnoreCase) == 0;
            LoadListControl(cmbPushAccum, (SerialCommandList) m_currentSetpoint["SP.PSHACCM"]);
            cmbPushAccum.SelectedIndex = cmbPushAccum.FindStringExact(m_currentSetpoint["SP.PSHACCM"].ToString());
            LoadListControl(cmbPushPrint, (SerialCommandList) m_currentSetpoint["SP.PSHPRINT"]);
            cmbPushPrint.SelectedIndex = cmbPushPrint.FindStringExact(m_currentSetpoint["SP.PSHPRINT"].ToString());
            // The card and point lists are built by hand rather than through LoadListControl,
            // because their entries depend on how the indicator's digital I/O is configured. Both
            // start with the human-readable "no card" entry.
            digitalOutputCard.Items.Clear();
            digitalOutputPoint.Items.Clear();

            var dslotCommand = ((SerialCommandList) m_currentSetpoint["SP.DSLOT"]).ParameterList.GetHumanReadable(STR_NONE);
            digitalOutputCard.Items.Add(dslotCommand);
            digitalOutputPoint.Items.Add(dslotCommand);

            var dslot = ((SerialCommandList) m_currentSetpoint["SP.DSLOT"]).MachineValue;
            var dslotValue =
                ((SerialCommandList) m_currentSetpoint["SP.DSLOT"]).ParameterList.GetHumanReadable(dslot);
            // This selection is made while the list holds only the "no card" entry. It is replaced
            // by the exact match near the end of this method, once the list is complete.
            digitalOutputCard.SelectedIndex = digitalOutputCard.FindString(dslotValue);

            // Checks DIO.1#0 to DIO.4#0. If at least one is configured as OUTPUT, card "0" is
            // offered once, and the break stops the scan after the first match.
            var digitalIo = m_indicator.DigitalIo;
            for (var i = 0; i < 4; i++)
            {
                var key = string.Format("DIO.{0}#0", i + 1);
                var machineValue = ((SerialCommandList) digitalIo[key]).MachineValue;
                if (string.Compare(STR_DIO_OUTPUT, machineValue, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    digitalOutputCard.Items.Add(
                        ((SerialCommandList) m_currentSetpoint["SP.DSLOT"]).ParameterList.GetHumanReadable("0"));
                    break;
                }
            }
            // With card "0" chosen, each DIO point configured as OUTPUT adds its number to the
            // point list. If DIO.1 and DIO.3 are outputs, the list holds the "no card" entry plus
            // the human-readable forms of "1" and "3".
            if (string.Compare("0", dslot, StringComparison.OrdinalIgnoreCase) == 0)
            {
                for (var i = 0; i < 4; i++)
                {
                    var key = string.Format("DIO.{0}#0", i + 1);
                    var machineValue = ((SerialCommandList) digitalIo[key]).MachineValue;
                    if (string.Compare(STR_DIO_OUTPUT, machineValue, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        digitalOutputPoint.Items.Add(
                            ((SerialCommandList) m_currentSetpoint["SP.DIGOUT"]).ParameterList.GetHumanReadable(
                                string.Format("{0}", i + 1)));
                    }
                }
            }
            else if (string.Compare(digitalIo.CommandSuffix.Trim(new[] {'#'}), dslot,
                StringComparison.OrdinalIgnoreCase) == 0)
            {
                for (var i = 0; i < 0; i++)
                {
                    var key = string.Format("DIO.{0}#1", i + 1, digitalIo.CommandSuffix);
                    var machineValue = ((SerialCommandList) digitalIo[key]).MachineValue;
                    if (string.Compare(STR_DIO_OUTPUT, machineValue, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        digitalOutputPoint.Items.Add(
                            ((SerialCommandList) m_currentSetpoint["SP.DIGOUT"]).ParameterList.GetHumanReadable(
                                string.Format("{0}", i + 1)));
                    }
                }
            }

            // Selects the stored card and point by exact text once both lists are complete. A
            // stored point that is no longer an output is not found, and nothing is selected.
            digitalOutputCard.SelectedIndex = digitalOutputCard.FindStringExact(m_currentSetpoint["SP.DSLOT"].ToString());
            digitalOutputPoint.SelectedIndex =
                digitalOutputPoint.FindStringExact(m_currentSetpoint["SP.DIGOUT"].ToString());
            LoadListControl(digitalOutputSense, (SerialCommandList) m_currentSetpoint["SP.SENSE"]);
            digitalOutputSense.SelectedIndex =
                digitalOutputSense.FindStringExact(m_currentSetpoint["SP.SENSE"].ToString());

            LoadListControl(cmbAccess, (SerialCommandList) m_currentSetpoint["SP.ACCESS"]);
            cmbAccess.SelectedIndex = cmbAccess.FindStringExact(m_currentSetpoint["SP.ACCESS"].ToString());
            // An empty alias, or the bare text "SETPT", is replaced with "SETPT" plus the slot
            // suffix without its leading '#', so slot "#3" becomes "SETPT3". The value is written
            // into the setpoint itself, not only into the box.
            var spAlias = m_currentSetpoint["SP.ALIAS"].ToString();
            if (spAlias.Length == 0 || spAlias.Equals("SETPT"))
            {
                var newAlias = "SETPT" + m_currentSetpoint.CommandSuffix.TrimStart(new[] {'#'});
                m_currentSetpoint["SP.ALIAS"].Value = newAlias;
            }
            aliasTextBox.Text = m_currentSetpoint["SP.ALIAS"].ToString(CultureInfo.CurrentCulture);

            chkEnable.Checked = string.Compare("ON",
                ((SerialCommandList) m_currentSetpoint["SP.ENABLE"]).MachineValue,
                StringComparison.OrdinalIgnoreCase) == 0;
            // Must be cleared before SetControlStates and before returning, or every later edit
            // would be ignored by the change handlers.
            m_isLoading = false;

            SetControlStates();
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Enables the Details fields according to the current setpoint's kind machine value, and
        /// for some kinds also by its trip, preact and batch values. With no setpoint, every field
        /// is disabled. A kind not listed in the switch leaves every control as the previous call
        /// set it.
        /// </summary>
        private void SetControlStates()
        {
            if (m_currentSetpoint == null)
            {
                txtValueWt.Enabled = false;
                cmbStart.Enabled = false;
                cmbEnd.Enabled = false;
                todTime.Enabled = false;
                todDuration.Enabled = false;
                cmbRelNbr.Enabled = false; //disCboRelNbr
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
                digitalOutputCard.Enabled = false;
                digitalOutputPoint.Enabled = false;
                digitalOutputSense.Enabled = false;
                chkBatch.Enabled = false;
                chkEnable.Enabled = false;
                cmbAccess.Enabled = false;
                branch.Enabled = false; //disBtnBranch
                aliasTextBox.Enabled = false;
                btnNotes.Enabled = false;
                return;
            }

            // Case labels are matched exactly and case-sensitively against the machine value,
            // unlike the case-insensitive comparisons used inside the cases.
            var kind = ((SerialCommandList) m_currentSetpoint["SP.KIND"]).MachineValue;
            switch (kind)
            {
                // An unused slot gets the same fully disabled state as having no setpoint
                // selected.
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
                    digitalOutputCard.Enabled = false;
                    digitalOutputPoint.Enabled = false;
                    digitalOutputSense.Enabled = false;
                    chkBatch.Enabled = false;
                    chkEnable.Enabled = false;
                    cmbAccess.Enabled = false;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = false;
                    btnNotes.Enabled = false;
                    break;

                // Weight-comparison kinds. The trip type chooses between the hysteresis and band
                // value fields, and the relative number is editable only for POSREL and NEGREL.
                case "GROSS":
                case "NET":
                case "-GROSS":
                case "-NET":
                case "POSREL":
                case "NEGREL":

                    txtValueWt.Enabled = true;
                    cmbTrip.Enabled = true;
                    // HIGHER and LOWER trip against a single value and use hysteresis. Any other
                    // trip type uses the band value instead.
                    var mv = ((SerialCommandList) m_currentSetpoint["SP.TRIP"]).MachineValue;
                    if (string.Compare(mv, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(mv, "LOWER", StringComparison.OrdinalIgnoreCase) == 0)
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
                    cmbRelNbr.Enabled = string.Compare(kind, "POSREL") == 0 || string.Compare(kind, "NEGREL") == 0;
                    preactType.Enabled = true;
                    var pType = ((SerialCommandList) m_currentSetpoint["SP.PREACT"]).MachineValue;
                    // Preact fields follow the preact type: ON enables the value only, LEARN and
                    // FLOW also enable adjust, stability and count, and any other type disables
                    // all four.
                    if (string.Compare(pType, "ON", StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(pType, "LEARN", StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(pType, "FLOW", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        preactValue.Enabled = true;
                        if (string.Compare(pType, "LEARN", StringComparison.OrdinalIgnoreCase) == 0 ||
                            string.Compare(pType, "FLOW", StringComparison.OrdinalIgnoreCase) == 0)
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

                    // Actions
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = true;
                    // DigIO
                    digitalOutputCard.Enabled = true;
                    // The point list is usable unless the card shows as NONE. The check compares
                    // the card's display text with STR_NONE, ignoring case.
                    var tmpDslot = m_currentSetpoint["SP.DSLOT"].ToString();
                    digitalOutputPoint.Enabled = string.Compare(tmpDslot, STR_NONE,
                        StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    // Settings
                    cmbAccess.Enabled = true;
                    // Branch is editable only for batch setpoints, so it follows the stored
                    // SP.BATCH value, not the checkbox.
                    var batchType = ((SerialCommandList) m_currentSetpoint["SP.BATCH"]).MachineValue;
                    branch.Enabled = string.Compare(batchType, "ON", StringComparison.OrdinalIgnoreCase) == 0;
                    aliasTextBox.Enabled = true;
                    chkBatch.Enabled = true;
                    chkEnable.Enabled = true;
                    btnNotes.Enabled = false;
                    break;

                // Same rules as the weight-comparison kinds, except that the relative number is
                // always editable.
                case "PCTREL":
                    txtValueWt.Enabled = true;
                    cmbTrip.Enabled = true;
                    var trip = ((SerialCommandList) m_currentSetpoint["SP.TRIP"]).MachineValue;
                    if (string.Compare(trip, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(trip, "LOWER", StringComparison.OrdinalIgnoreCase) == 0)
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

                    // Preacts
                    preactType.Enabled = true;
                    var sptPreactType = ((SerialCommandList) m_currentSetpoint["SP.PREACT"]).MachineValue;
                    if (string.Compare(sptPreactType, "ON", StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(sptPreactType, "LEARN", StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(sptPreactType, "FLOW", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        preactValue.Enabled = true;
                        if (string.Compare(sptPreactType, "LEARN", StringComparison.OrdinalIgnoreCase) == 0 ||
                            string.Compare(sptPreactType, "FLOW", StringComparison.OrdinalIgnoreCase) == 0)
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

                    // Actions
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = true;

                    // DigIO
                    digitalOutputCard.Enabled = true;
                    var dSlot = m_currentSetpoint["SP.DSLOT"].ToString();
                    digitalOutputPoint.Enabled = string.Compare(dSlot, STR_NONE,
                        StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    // Settings
                    cmbAccess.Enabled = true;
                    var pctBatchType = ((SerialCommandList) m_currentSetpoint["SP.BATCH"]).MachineValue;
                    branch.Enabled = string.Compare(pctBatchType, "ON", StringComparison.OrdinalIgnoreCase) == 0;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = true;
                    chkBatch.Enabled = true;
                    btnNotes.Enabled = false;
                    break;

                // Band value follows the trip type, but hysteresis and every preact field stay
                // disabled for these kinds, and the relative number is not used.
                case "ACCUM":
                case "ROC":
                    txtValueWt.Enabled = true;
                    cmbTrip.Enabled = true;
                    var trp = ((SerialCommandList) m_currentSetpoint["SP.TRIP"]).MachineValue;
                    if (string.Compare(trp, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(trp, "LOWER", StringComparison.OrdinalIgnoreCase) == 0)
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
                    // Preacts
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    // Actions
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = true;
                    // DigIO
                    digitalOutputCard.Enabled = true;
                    var dLot = m_currentSetpoint["SP.DSLOT"].ToString();
                    digitalOutputPoint.Enabled = string.Compare(dLot, STR_NONE,
                        StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    // Settings
                    cmbAccess.Enabled = true;
                    var bttchType = ((SerialCommandList) m_currentSetpoint["SP.BATCH"]).MachineValue;
                    branch.Enabled = string.Compare(bttchType, "ON", StringComparison.OrdinalIgnoreCase) == 0;
                    aliasTextBox.Enabled = true;
                    chkBatch.Enabled = true;
                    chkEnable.Enabled = true;
                    btnNotes.Enabled = false;
                    break;

                // Delay uses only the value field among the targets. Batch and enable are
                // disabled, so branch is disabled as well.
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
                    // Preacts
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    // Actions
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = true;
                    // DigIO
                    digitalOutputCard.Enabled = true;
                    var tmpDlot = m_currentSetpoint["SP.DSLOT"].ToString();
                    digitalOutputPoint.Enabled = string.Compare(tmpDlot, STR_NONE,
                        StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    // Settings
                    cmbAccess.Enabled = true;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;
                    btnNotes.Enabled = false;
                    break;

                // The remaining fixed-layout kinds differ mainly in which action, enable and batch
                // controls they allow; none of them use preacts or the relative number.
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
                    // Preacts
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    // Actions
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = true;
                    // DigIO
                    digitalOutputCard.Enabled = true;
                    var waitSlot = m_currentSetpoint["SP.DSLOT"].ToString();
                    digitalOutputPoint.Enabled = string.Compare(waitSlot, STR_NONE,
                        StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    // Settings
                    cmbAccess.Enabled = true;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;
                    btnNotes.Enabled = false;
                    break;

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
                    // Preacts
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    // Actions
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    // Auto-jog allows every action except the alarm.
                    chkAlarm.Enabled = false;
                    // DigIO
                    digitalOutputCard.Enabled = true;
                    var jogSlot = m_currentSetpoint["SP.DSLOT"].ToString();
                    digitalOutputPoint.Enabled = string.Compare(jogSlot, STR_NONE,
                        StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    // Settings
                    cmbAccess.Enabled = true;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;
                    btnNotes.Enabled = false;
                    break;

                // The only kind that enables the time-of-day and duration pickers. Batch stays
                // editable while branch and enable are disabled.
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
                    // Preacts
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    // Actions
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = false;
                    // DigIO
                    digitalOutputCard.Enabled = true;
                    var todSlot = m_currentSetpoint["SP.DSLOT"].ToString();
                    digitalOutputPoint.Enabled = string.Compare(todSlot, STR_NONE,
                        StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    // Settings
                    cmbAccess.Enabled = true;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = true;
                    btnNotes.Enabled = false;
                    break;

                // Pause disables every action, leaving only digital I/O and settings editable.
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
                    // Preacts
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    // Actions
                    clearAccumulator.Enabled = false;
                    clearTare.Enabled = false;
                    pushTare.Enabled = false;
                    cmbPushAccum.Enabled = false;
                    cmbPushPrint.Enabled = false;
                    chkAlarm.Enabled = false;
                    // DigIO
                    digitalOutputCard.Enabled = true;
                    var pauseSlot = m_currentSetpoint["SP.DSLOT"].ToString();
                    digitalOutputPoint.Enabled = string.Compare(pauseSlot, STR_NONE,
                        StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    // Settings
                    cmbAccess.Enabled = true;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;
                    btnNotes.Enabled = false;
                    break;

                // A counter uses the value field, and its branch is always editable whatever the
                // batch flag says.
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
                    // Preacts
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    // Actions
                    clearAccumulator.Enabled = false;
                    clearTare.Enabled = false;
                    pushTare.Enabled = false;
                    cmbPushAccum.Enabled = false;
                    cmbPushPrint.Enabled = false;
                    chkAlarm.Enabled = false;
                    // DigIO
                    digitalOutputCard.Enabled = true;
                    var counterSlot = m_currentSetpoint["SP.DSLOT"].ToString();
                    digitalOutputPoint.Enabled = string.Compare(counterSlot, STR_NONE,
                        StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    // Settings
                    cmbAccess.Enabled = true;
                    branch.Enabled = true;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;
                    btnNotes.Enabled = false;
                    break;

                // Status kinds take no target or action settings, only digital I/O routing, access
                // and alias.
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
                    // Preacts
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    // Actions
                    clearAccumulator.Enabled = false;
                    clearTare.Enabled = false;
                    pushTare.Enabled = false;
                    cmbPushAccum.Enabled = false;
                    cmbPushPrint.Enabled = false;
                    chkAlarm.Enabled = false;
                    // DigIO
                    digitalOutputCard.Enabled = true;
                    var statusSlot = m_currentSetpoint["SP.DSLOT"].ToString();
                    digitalOutputPoint.Enabled = string.Compare(statusSlot, STR_NONE,
                        StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    // Settings
                    cmbAccess.Enabled = true;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;
                    btnNotes.Enabled = false;
                    break;

                // The only kinds that enable the start and end slot combos, which DrawFlowChart
                // uses for dotted links of overlapped setpoints.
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
                    // Preacts
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    // Actions
                    clearAccumulator.Enabled = false;
                    clearTare.Enabled = false;
                    pushTare.Enabled = false;
                    cmbPushAccum.Enabled = false;
                    cmbPushPrint.Enabled = false;
                    chkAlarm.Enabled = false;
                    // DigIO
                    digitalOutputCard.Enabled = true;
                    var timerSlot = m_currentSetpoint["SP.DSLOT"].ToString();
                    digitalOutputPoint.Enabled = string.Compare(timerSlot, STR_NONE,
                        StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    // Settings
                    cmbAccess.Enabled = true;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = true;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;
                    btnNotes.Enabled = false;
                    break;

                // ALWAYS disables every field, including digital I/O and alias, like OFF.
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
                    // Preacts
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    // Actions
                    clearAccumulator.Enabled = false;
                    clearTare.Enabled = false;
                    pushTare.Enabled = false;
                    cmbPushAccum.Enabled = false;
                    cmbPushPrint.Enabled = false;
                    chkAlarm.Enabled = false;
                    digitalOutputCard.Enabled = false;
                    digitalOutputPoint.Enabled = false;
                    digitalOutputSense.Enabled = false;
                    cmbAccess.Enabled = false;
                    branch.Enabled = false;
                    aliasTextBox.Enabled = false;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;
                    btnNotes.Enabled = false;
                    break;

                // NEVER disables everything except branch, which stays editable whatever the batch
                // flag says.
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
                    // Preacts
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    // Actions
                    clearAccumulator.Enabled = false;
                    clearTare.Enabled = false;
                    pushTare.Enabled = false;
                    cmbPushAccum.Enabled = false;
                    cmbPushPrint.Enabled = false;
                    chkAlarm.Enabled = false;
                    digitalOutputCard.Enabled = false;
                    digitalOutputPoint.Enabled = false;
                    digitalOutputSense.Enabled = false;
                    cmbAccess.Enabled = false;
                    branch.Enabled = true;
                    aliasTextBox.Enabled = false;
                    chkEnable.Enabled = false;
                    chkBatch.Enabled = false;
                    btnNotes.Enabled = false;
                    break;

                // Relative kinds always use the value and relative number fields. Preacts are
                // offered only with a HIGHER or LOWER trip, and band trips use the band value
                // instead. chkEnable is not set in this case, nor for DIGIN, AVG and DINCNT, so it
                // keeps the state left by the previously shown setpoint.
                case "+REL":
                case "-REL":
                case "%REL":
                case "RESREL":
                    txtValueWt.Enabled = true;
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = true;
                    cmbTrip.Enabled = true;
                    var mvTrip = ((SerialCommandList) m_currentSetpoint["SP.TRIP"]).MachineValue;
                    if (string.Compare(mvTrip, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(mvTrip, "LOWER", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        txtBandVal.Enabled = false;
                        hysteresis.Enabled = true;
                        // Preacts
                        preactType.Enabled = true;
                        var prTyp = ((SerialCommandList) m_currentSetpoint["SP.PREACT"]).MachineValue;
                        if (string.Compare(prTyp, "ON", StringComparison.OrdinalIgnoreCase) == 0 ||
                            string.Compare(prTyp, "LEARN", StringComparison.OrdinalIgnoreCase) == 0 ||
                            string.Compare(prTyp, "FLOW", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            preactValue.Enabled = true;
                            if (string.Compare(prTyp, "LEARN", StringComparison.OrdinalIgnoreCase) == 0 ||
                                string.Compare(prTyp, "FLOW", StringComparison.OrdinalIgnoreCase) == 0)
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
                    }
                    else
                    {
                        txtBandVal.Enabled = true;
                        hysteresis.Enabled = false;
                        // Preacts
                        preactType.Enabled = false;
                        preactValue.Enabled = false;
                        preactAdjust.Enabled = false;
                        preactStability.Enabled = false;
                        preactCount.Enabled = false;
                    }
                    chkBatch.Enabled = true;
                    // Actions
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = true;
                    // DigIO
                    digitalOutputCard.Enabled = true;
                    var dotOut = m_currentSetpoint["SP.DSLOT"].ToString();
                    digitalOutputPoint.Enabled = string.Compare(dotOut, STR_NONE,
                        StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    // Settings
                    cmbAccess.Enabled = true;
                    var btchType = ((SerialCommandList) m_currentSetpoint["SP.BATCH"]).MachineValue;
                    branch.Enabled = string.Compare(btchType, "ON", StringComparison.OrdinalIgnoreCase) == 0;
                    aliasTextBox.Enabled = true;
                    btnNotes.Enabled = false;
                    break;

                // A digital input kind has no target or preact fields but keeps actions, batch and
                // digital I/O. Branch follows the batch flag.
                case "DIGIN":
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
                    chkBatch.Enabled = true;
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = true;
                    // Digital IO
                    digitalOutputCard.Enabled = true;
                    var outCard = m_currentSetpoint["SP.DSLOT"].ToString();
                    digitalOutputPoint.Enabled = string.Compare(outCard, STR_NONE,
                        StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    // Settings
                    cmbAccess.Enabled = true;
                    var btType = ((SerialCommandList) m_currentSetpoint["SP.BATCH"]).MachineValue;
                    branch.Enabled = string.Compare(btType, "ON", StringComparison.OrdinalIgnoreCase) == 0;
                    aliasTextBox.Enabled = true;
                    btnNotes.Enabled = false;
                    break;

                // Averaging uses the value and trip fields, with the band value only for trips
                // other than HIGHER and LOWER. Batch is disabled, but branch stays editable.
                case "AVG":
                    txtValueWt.Enabled = true;
                    cmbStart.Enabled = false;
                    cmbEnd.Enabled = false;
                    todTime.Enabled = false;
                    todDuration.Enabled = false;
                    cmbRelNbr.Enabled = false;
                    cmbTrip.Enabled = true;
                    var tripType = ((SerialCommandList) m_currentSetpoint["SP.TRIP"]).MachineValue;
                    if (string.Compare(tripType, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(tripType, "LOWER", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        txtBandVal.Enabled = false;
                    }
                    else
                    {
                        txtBandVal.Enabled = true;
                    }
                    hysteresis.Enabled = false;
                    // Preacts
                    preactType.Enabled = false;
                    preactValue.Enabled = false;
                    preactAdjust.Enabled = false;
                    preactStability.Enabled = false;
                    preactCount.Enabled = false;
                    chkBatch.Enabled = false;
                    // Actions
                    clearAccumulator.Enabled = true;
                    clearTare.Enabled = true;
                    pushTare.Enabled = true;
                    cmbPushAccum.Enabled = true;
                    cmbPushPrint.Enabled = true;
                    chkAlarm.Enabled = true;
                    // DigIO
                    digitalOutputCard.Enabled = true;
                    var impIn = m_currentSetpoint["SP.DSLOT"].ToString();
                    digitalOutputPoint.Enabled = string.Compare(impIn, STR_NONE,
                        StringComparison.OrdinalIgnoreCase) != 0;
                    digitalOutputSense.Enabled = true;
                    // Settings
                    cmbAccess.Enabled = true;
                    branch.Enabled = true;
                    aliasTextBox.Enabled = true;
                    btnNotes.Enabled = false;
                    break;

                // A digital input counter enables the output point list without checking the card,
                // and branch is always editable. Every action is disabled.
                case "DINCNT":
                    txtValueWt.Enabled = true;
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
                    chkBatch.Enabled = true;
                    clearAccumulator.Enabled = false;
                    clearTare.Enabled = false;
                    pushTare.Enabled = false;
                    cmbPushAccum.Enabled = false;
                    cmbPushPrint.Enabled = false;
                    chkAlarm.Enabled = false;
                    digitalOutputCard.Enabled = true;
                    digitalOutputPoint.Enabled = true;
                    digitalOutputSense.Enabled = true;
                    // Settings
                    cmbAccess.Enabled = true;
                    branch.Enabled = true;
                    aliasTextBox.Enabled = true;
                    btnNotes.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the whole chart from the collection. Non-OFF slots 1 to 8 become nodes. Batch
        /// setpoints are placed first in rows, with the other setpoints below them, and batch nodes
        /// are chained in slot order. Dotted and red links are added only when their toolbar
        /// toggles are on.
        /// </summary>
        private void DrawFlowChart()
        {
            if (m_sptFlow == null)
            {
                // The first call creates the flow control inside Panel4 and hooks the drag and
                // select handlers once. Label editing, resizing and drawing by the user are turned
                // off, so only the custom drag logic can change the chart.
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
                m_sptFlow.DefLinkProp.ArrowDst.Style = ArrowStyle.cfsFilled;
                m_sptFlow.DefLinkProp.ArrowDst.Angle = ArrowAngle.cfa30;
                m_sptFlow.DefLinkProp.ArrowDst.Filled = false;
                m_sptFlow.DefLinkProp.DrawColor = SystemColors.Highlight;
            }
            else
            {
                // Later calls reuse the same control and drop only its nodes before rebuilding.
                m_sptFlow.Nodes.Clear();
            }

            var batchNodes = new ArrayList(8);
            var nonBatchNodes = new ArrayList(8);
            var relativeNodes = new ArrayList(8);
            // Indexed by slot number minus one, so links can find the node for a slot directly. An
            // OFF slot leaves a null entry, which the link code checks for.
            var sptNodes = new SetpointNode[8];
            var nodeY = 10;        //Setpoint first y position
            var nonBatchNum = 0;    //Node counter in second part of flow chart
            var nodeNum = 0;        //Node counter
            var lineNum = 1;        //Nbr of lines in first part of flow chart
            var nonBatchY = 1;        //Nbr of lines in second part of flow chart
            var nBatchNodeY = 10;    //Setpoint first y position

            //Instantiate nodes
            for (var i = 1; i <= 8; i++)
            {
                // Slots are read from 1 to 8, so each list holds its nodes in ascending slot
                // order. A relative setpoint also appears in the batch or non-batch list, so it is
                // drawn once but can receive both kinds of link.
                var setpoint = m_setpoints.GetSetpoint(i);
                if (((SerialCommandList) setpoint["SP.KIND"]).MachineValue != "OFF")
                {
                    var node = new SetpointNode(setpoint.CommandSuffix, m_setpoints);
                    sptNodes[i - 1] = node;
                    if (Setpoint.IsBatchSetpoint(setpoint))
                    {
                        batchNodes.Add(node);
                    }
                    else
                    {
                        nonBatchNodes.Add(node);
                    }
                    if (Setpoint.IsRelativeSetpoint(setpoint))
                    {
                        relativeNodes.Add(node);
                    }
                }
            }

            //Arrange nodes
            foreach (SetpointNode node in batchNodes)
            {
                // Wraps to a new row when the look-ahead width exceeds the flow width. With
                // 80-wide nodes in a 520-wide flow: nodeNum 2 gives -10 + 100*4 + 80 = 470, so the
                // node goes at x = 210; nodeNum 3 gives 570 > 520, so it wraps.
                if (((-10 + (node.Size.Width + 20)*(nodeNum + 2)) + node.Size.Width) > m_sptFlow.Size.Width)
                {
                    lineNum++;
                    var y = 10 + 20*lineNum;
                    nBatchNodeY = y + (int) node.Size.Height*(lineNum - 1);
                    node.Location = new PointF(10, nBatchNodeY - 10);
                    var previous = (SetpointNode) batchNodes[batchNodes.IndexOf(node) - 1];
                    previous.Location = new PointF(previous.Location.X, previous.Location.Y + 10);
                    nodeNum = 1;
                }
                else
                {
                    node.Location = new PointF(10 + (node.Size.Width + 20)*nodeNum, nBatchNodeY);
                    nodeNum++;
                }
                m_sptFlow.Nodes.Add(node);
                // After the loop, nodeY is 80 below the bottom of the last batch row and marks
                // where the non-batch section starts. With no batch nodes, it keeps its initial
                // 10.
                nodeY = nBatchNodeY + (int) node.Size.Height + 80;
            }
            // Non-batch rows start at nodeY. Each wrap moves down by 20 plus one node height, so
            // with nodeY 130 and 40-high nodes the second row is at 130 + 40 + 40 = 210.
            var y1 = nodeY;
            foreach (SetpointNode node in nonBatchNodes)
            {
                if (((-10 + (node.Size.Width + 20)*(nonBatchNum + 2)) + node.Size.Width) > m_sptFlow.Size.Width)
                {
                    nonBatchY++;
                    var y = nodeY + 20*nonBatchY;
                    y1 = y + (int) node.Size.Height*(nonBatchY - 1);
                    node.Location = new PointF(10, y1);
                    nonBatchNum = 1;
                }
                else
                {
                    node.Location = new PointF(10 + (node.Size.Width + 20)*nonBatchNum, y1);
                    nonBatchNum++;
                }
                m_sptFlow.Nodes.Add(node);
            }

            //Link the batch nodes
            if (batchNodes.Count > 1)
            {
                // Links each batch node to the next one in slot order with a non-selectable curved
                // link. The break stops before the last node, which has no successor.
                for (var i = 0; i < batchNodes.Count; i++)
                {
                    if (i + 1 >= batchNodes.Count)
                    {
                        break;
                    }
                    var from = (Node) batchNodes[i];
                    var to = (Node) batchNodes[i + 1];
                    var link1 = new Link();
                    link1.Line = new Line(LineStyle.cfsQuad, false, false);
                    link1.Selectable = false;
                    m_sptFlow.AddLink(link1, from, to);
                }
            }

            //Link the overlapped nodes
            if (m_showFreeLinks)
            {
                // An overlapped setpoint gets two dotted green links, to the nodes of its SP.START
                // and SP.END slots; start value 2 reads sptNodes[1]. The links are added only when
                // both slots are drawn. Every other non-batch node gets a dotted link to itself.
                foreach (SetpointNode node1 in nonBatchNodes)
                {
                    if (Setpoint.IsOverlappedSetpoint(m_setpoints.GetSetpoint(node1.SetpointCommandSuffix)))
                    {
                        var setpoint1 = m_setpoints.GetSetpoint(node1.SetpointCommandSuffix);
                        var from = sptNodes[(int) setpoint1["SP.START"].Value - 1];
                        var to = sptNodes[(int) setpoint1["SP.END"].Value - 1];
                        var startLink = new Link
                        {
                            Line = new Line(LineStyle.cfsQuad, false, false),
                            DashStyle = DashStyle.Dot,
                            DrawColor = Color.Green,
                            Selectable = false
                        };
                        var endLink = new Link
                        {
                            Line = new Line(LineStyle.cfsQuad, false, false),
                            DashStyle = DashStyle.Dot,
                            DrawColor = Color.Green,
                            Selectable = false
                        };
                        if (from != null && to != null)
                        {
                            m_sptFlow.AddLink(startLink, node1, from);
                            m_sptFlow.AddLink(endLink, node1, to);
                        }
                    }
                    else
                    {
                        var free = new Link();
                        free.Line = new Line(LineStyle.cfsQuad, false, false);
                        free.DashStyle = DashStyle.Dot;
                        free.DrawColor = Color.Green;
                        free.Selectable = false;
                        m_sptFlow.AddLink(free, node1, node1);
                    }
                }
            }

            // Link the relative nodes
            if (m_showRelativeLinks)
            {
                // Each relative setpoint gets a red dash-dot link to the node of the slot named by
                // SP.RELNUM; RELNUM 4 reads sptNodes[3]. No link is added when that slot is OFF.
                foreach (SetpointNode node1 in relativeNodes)
                {
                    var setpoint1 = m_setpoints.GetSetpoint(node1.SetpointCommandSuffix);
                    var @from = sptNodes[(int) setpoint1["SP.RELNUM"].Value - 1];
                    var link1 = new Link();
                    link1.ArrowDst.Style = ArrowStyle.cfsNotFilled;
                    link1.Line = new Line(LineStyle.cfsQuad, false, false);
                    link1.DashStyle = DashStyle.DashDot;
                    link1.DrawColor = Color.Red;
                    link1.Selectable = false;
                    if (@from != null)
                    {
                        m_sptFlow.AddLink(link1, node1, @from);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the drawn node for the current setpoint by comparing suffixes, ignoring case, and
        /// takes the first match. It returns null when nothing is selected or the setpoint is OFF
        /// and so not drawn.
        /// </summary>
        private SetpointNode GetCurrentNode()
        {
            SetpointNode node = null;
            if (m_currentSetpoint != null)
            {
                foreach (
                    var n in
                        from SetpointNode sptNode in m_sptFlow.Nodes
                        where
                        string.Compare(sptNode.SetpointCommandSuffix, m_currentSetpoint.CommandSuffix,
                            StringComparison.OrdinalIgnoreCase) == 0
                        select sptNode)
                {
                    node = n;
                    break;
                }
            }
            return node;
        }

        /// <summary>
        /// Error callback handed to the setpoint download in SendToIndicator. It answers false for
        /// every command it receives.
        /// </summary>
        private static bool DownloadScreenErrHandler(string command)
        {
            return false;
        }

        #endregion

        #region Framework generated code

        /// <summary>
        /// Builds the control tree: a title panel on top and, below it, tabControl1 with an
        /// Overview tab holding Panel4 (the chart host) plus New and Remove, and a Details tab with
        /// the kind combo and five nested tabs. Every edit handler is wired here, and the four
        /// toolbar icons are loaded into imlParentToolbar from resources.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(SetpointsControl));
            ErrorProvider1 = new ErrorProvider(components);
            Panel1 = new Panel();
            lblTitle = new TileLabel();
            Panel2 = new Panel();
            tabControl1 = new TabControl();
            tabPage2 = new TabPage();
            Panel4 = new Panel();
            btnNew = new Button();
            btnRemove = new Button();
            tabPage1 = new TabPage();
            label30 = new Label();
            tabControl2 = new TabControl();
            tabPage3 = new TabPage();
            label11 = new Label();
            hysteresis = new TextBox();
            label9 = new Label();
            todDuration = new DateTimePicker();
            label8 = new Label();
            todTime = new DateTimePicker();
            label1 = new Label();
            cmbTrip = new ComboBox();
            txtValueWt = new TextBox();
            lblValueWt = new Label();
            lblBandVal = new Label();
            txtBandVal = new TextBox();
            cmbRelNbr = new ComboBox();
            lblRelNbr = new Label();
            label3 = new Label();
            cmbEnd = new ComboBox();
            cmbStart = new ComboBox();
            label4 = new Label();
            tabPage4 = new TabPage();
            label21 = new Label();
            label20 = new Label();
            label19 = new Label();
            preactCount = new TextBox();
            preactValue = new TextBox();
            preactAdjust = new TextBox();
            preactStability = new TextBox();
            label18 = new Label();
            preactType = new ListBox();
            label17 = new Label();
            tabPage5 = new TabPage();
            pushTare = new CheckBox();
            clearTare = new CheckBox();
            clearAccumulator = new CheckBox();
            chkAlarm = new CheckBox();
            cmbPushPrint = new ComboBox();
            lblPushPrint = new Label();
            cmbPushAccum = new ComboBox();
            lblPushAccum = new Label();
            tabPage6 = new TabPage();
            digitalOutputPoint = new ListBox();
            label27 = new Label();
            digitalOutputSense = new ComboBox();
            label26 = new Label();
            digitalOutputCard = new ListBox();
            label23 = new Label();
            tabPage7 = new TabPage();
            chkEnable = new CheckBox();
            chkBatch = new CheckBox();
            label5 = new Label();
            branch = new ComboBox();
            btnNotes = new Button();
            lblAccess = new Label();
            cmbAccess = new ComboBox();
            label2 = new Label();
            aliasTextBox = new TextBox();
            cboKind = new ComboBox();
            lblSptNumber = new Label();
            imlParentToolbar = new ImageList(components);
            timer1 = new Timer(components);
            toolTip1 = new ToolTip(components);
            ((ISupportInitialize) ErrorProvider1).BeginInit();
            Panel1.SuspendLayout();
            Panel2.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage2.SuspendLayout();
            tabPage1.SuspendLayout();
            tabControl2.SuspendLayout();
            tabPage3.SuspendLayout();
            tabPage4.SuspendLayout();
            tabPage5.SuspendLayout();
            tabPage6.SuspendLayout();
            tabPage7.SuspendLayout();
            SuspendLayout();
            // 
            // ErrorProvider1
            // 
            ErrorProvider1.ContainerControl = this;
            // 
            // Panel1
            // 
            Panel1.Controls.Add(lblTitle);
            Panel1.Dock = DockStyle.Top;
            Panel1.Location = new Point(0, 0);
            Panel1.Name = "Panel1";
            Panel1.Size = new Size(568, 36);
            Panel1.TabIndex = 1;
            // 
            // lblTitle
            // 
            lblTitle.BackColor = SystemColors.ControlDark;
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.ForeColor = SystemColors.ControlLightLight;
            lblTitle.Image = (Image) resources.GetObject("lblTitle.Image");
            lblTitle.ImageAlign = ContentAlignment.MiddleRight;
            lblTitle.Location = new Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(568, 32);
            lblTitle.TabIndex = 0;
            lblTitle.Text = " Setpoint Definition";
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            Panel2.AutoScroll = true;
            Panel2.BorderStyle = BorderStyle.Fixed3D;
            Panel2.Controls.Add(tabControl1);
            Panel2.Dock = DockStyle.Fill;
            Panel2.Location = new Point(0, 36);
            Panel2.Name = "Panel2";
            Panel2.Size = new Size(568, 492);
            Panel2.TabIndex = 2;
            // 
            // tabControl1
            // 
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Location = new Point(8, 8);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(544, 464);
            tabControl1.TabIndex = 7;
            tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(Panel4);
            tabPage2.Controls.Add(btnNew);
            tabPage2.Controls.Add(btnRemove);
            tabPage2.Location = new Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(4);
            tabPage2.Size = new Size(536, 438);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Overview";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // Panel4
            // 
            Panel4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Panel4.AutoScroll = true;
            Panel4.BackColor = SystemColors.Window;
            Panel4.BorderStyle = BorderStyle.FixedSingle;
            Panel4.Location = new Point(8, 40);
            Panel4.Name = "Panel4";
            Panel4.Size = new Size(520, 392);
            Panel4.TabIndex = 6;
            // 
            // btnNew
            // 
            btnNew.Location = new Point(8, 8);
            btnNew.Name = "btnNew";
            btnNew.Size = new Size(64, 24);
            btnNew.TabIndex = 5;
            btnNew.Text = "New";
            btnNew.Click += btnNew_Click;
            // 
            // btnRemove
            // 
            btnRemove.Location = new Point(80, 8);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(64, 24);
            btnRemove.TabIndex = 6;
            btnRemove.Text = "Remove";
            btnRemove.Click += btnRemove_Click;
            // 
            // tabPage1
            // 
            tabPage1.AutoScroll = true;
            tabPage1.Controls.Add(label30);
            tabPage1.Controls.Add(tabControl2);
            tabPage1.Controls.Add(cboKind);
            tabPage1.Controls.Add(lblSptNumber);
            tabPage1.Location = new Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Size = new Size(536, 438);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Details";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // label30
            // 
            label30.BackColor = Color.Transparent;
            label30.Location = new Point(104, 25);
            label30.Name = "label30";
            label30.Size = new Size(80, 16);
            label30.TabIndex = 19;
            label30.Text = "Setpoint Kind:";
            // 
            // tabControl2
            // 
            tabControl2.Controls.Add(tabPage3);
            tabControl2.Controls.Add(tabPage4);
            tabControl2.Controls.Add(tabPage5);
            tabControl2.Controls.Add(tabPage6);
            tabControl2.Controls.Add(tabPage7);
            tabControl2.Location = new Point(24, 64);
            tabControl2.Name = "tabControl2";
            tabControl2.SelectedIndex = 0;
            tabControl2.Size = new Size(448, 360);
            tabControl2.TabIndex = 0;
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(label11);
            tabPage3.Controls.Add(hysteresis);
            tabPage3.Controls.Add(label9);
            tabPage3.Controls.Add(todDuration);
            tabPage3.Controls.Add(label8);
            tabPage3.Controls.Add(todTime);
            tabPage3.Controls.Add(label1);
            tabPage3.Controls.Add(cmbTrip);
            tabPage3.Controls.Add(txtValueWt);
            tabPage3.Controls.Add(lblValueWt);
            tabPage3.Controls.Add(lblBandVal);
            tabPage3.Controls.Add(txtBandVal);
            tabPage3.Controls.Add(cmbRelNbr);
            tabPage3.Controls.Add(lblRelNbr);
            tabPage3.Controls.Add(label3);
            tabPage3.Controls.Add(cmbEnd);
            tabPage3.Controls.Add(cmbStart);
            tabPage3.Controls.Add(label4);
            tabPage3.Location = new Point(4, 22);
            tabPage3.Name = "tabPage3";
            tabPage3.Size = new Size(440, 334);
            tabPage3.TabIndex = 0;
            tabPage3.Text = "Targets";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            label11.BackColor = Color.Transparent;
            label11.Location = new Point(232, 65);
            label11.Name = "label11";
            label11.Size = new Size(163, 16);
            label11.TabIndex = 30;
            label11.Text = "Hysteresis  (0 - 9999999.0)";
            label11.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // hysteresis
            // 
            hysteresis.Location = new Point(232, 84);
            hysteresis.Name = "hysteresis";
            hysteresis.Size = new Size(192, 21);
            hysteresis.TabIndex = 31;
            hysteresis.TextChanged += hysteresis_TextChanged;
            hysteresis.Leave += hysteresis_Leave;
            // 
            // label9
            // 
            label9.BackColor = Color.Transparent;
            label9.Location = new Point(346, 114);
            label9.Name = "label9";
            label9.Size = new Size(64, 16);
            label9.TabIndex = 27;
            label9.Text = "Duration";
            // 
            // todDuration
            // 
            todDuration.CustomFormat = "H:mm:ss";
            todDuration.Format = DateTimePickerFormat.Custom;
            todDuration.Location = new Point(344, 130);
            todDuration.Name = "todDuration";
            todDuration.ShowUpDown = true;
            todDuration.Size = new Size(88, 21);
            todDuration.TabIndex = 26;
            todDuration.ValueChanged += todDuration_ValueChanged;
            todDuration.Leave += todDuration_Leave;
            // 
            // label8
            // 
            label8.BackColor = Color.Transparent;
            label8.Location = new Point(232, 114);
            label8.Name = "label8";
            label8.Size = new Size(40, 16);
            label8.TabIndex = 25;
            label8.Text = "Time";
            // 
            // todTime
            // 
            todTime.CustomFormat = "H:mm";
            todTime.Format = DateTimePickerFormat.Custom;
            todTime.Location = new Point(232, 130);
            todTime.Name = "todTime";
            todTime.ShowUpDown = true;
            todTime.Size = new Size(88, 21);
            todTime.TabIndex = 24;
            todTime.ValueChanged += todTime_ValueChanged;
            todTime.Leave += todTime_Leave;
            // 
            // label1
            // 
            label1.BackColor = Color.Transparent;
            label1.Location = new Point(232, 16);
            label1.Name = "label1";
            label1.Size = new Size(30, 16);
            label1.TabIndex = 10;
            label1.Text = "Trip";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbTrip
            // 
            cmbTrip.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTrip.Location = new Point(232, 32);
            cmbTrip.Name = "cmbTrip";
            cmbTrip.Size = new Size(192, 21);
            cmbTrip.TabIndex = 11;
            cmbTrip.SelectedIndexChanged += cmbTrip_SelectedIndexChanged;
            // 
            // txtValueWt
            // 
            txtValueWt.Location = new Point(16, 32);
            txtValueWt.Name = "txtValueWt";
            txtValueWt.Size = new Size(192, 21);
            txtValueWt.TabIndex = 13;
            txtValueWt.TextChanged += txtValueWt_TextChanged;
            txtValueWt.KeyPress += txtValueWt_KeyPress;
            txtValueWt.Leave += txtValueWt_Leave;
            // 
            // lblValueWt
            // 
            lblValueWt.BackColor = Color.Transparent;
            lblValueWt.Location = new Point(16, 16);
            lblValueWt.Name = "lblValueWt";
            lblValueWt.Size = new Size(120, 18);
            lblValueWt.TabIndex = 12;
            lblValueWt.Text = "Value  (0 - 9999999.0)";
            lblValueWt.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblBandVal
            // 
            lblBandVal.BackColor = Color.Transparent;
            lblBandVal.Location = new Point(16, 65);
            lblBandVal.Name = "lblBandVal";
            lblBandVal.Size = new Size(150, 16);
            lblBandVal.TabIndex = 14;
            lblBandVal.Text = "Band Value  (0 - 9999999.0)";
            lblBandVal.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtBandVal
            // 
            txtBandVal.Location = new Point(16, 84);
            txtBandVal.Name = "txtBandVal";
            txtBandVal.Size = new Size(192, 21);
            txtBandVal.TabIndex = 15;
            txtBandVal.TextChanged += txtBandVal_TextChanged;
            txtBandVal.KeyPress += txtBandVal_KeyPress;
            txtBandVal.Leave += txtBandVal_Leave;
            // 
            // cmbRelNbr
            // 
            cmbRelNbr.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRelNbr.Location = new Point(16, 183);
            cmbRelNbr.Name = "cmbRelNbr";
            cmbRelNbr.Size = new Size(88, 21);
            cmbRelNbr.TabIndex = 19;
            cmbRelNbr.SelectedIndexChanged += cmbRelNbr_SelectedIndexChanged;
            // 
            // lblRelNbr
            // 
            lblRelNbr.BackColor = Color.Transparent;
            lblRelNbr.Location = new Point(16, 164);
            lblRelNbr.Name = "lblRelNbr";
            lblRelNbr.Size = new Size(96, 18);
            lblRelNbr.TabIndex = 18;
            lblRelNbr.Text = "Relative Number";
            lblRelNbr.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.BackColor = Color.Transparent;
            label3.Location = new Point(16, 112);
            label3.Name = "label3";
            label3.Size = new Size(64, 16);
            label3.TabIndex = 20;
            label3.Text = "Start";
            label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbEnd
            // 
            cmbEnd.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbEnd.Location = new Point(120, 130);
            cmbEnd.Name = "cmbEnd";
            cmbEnd.Size = new Size(88, 21);
            cmbEnd.TabIndex = 23;
            cmbEnd.SelectedIndexChanged += cmbEnd_SelectedIndexChanged;
            // 
            // cmbStart
            // 
            cmbStart.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbStart.Location = new Point(16, 130);
            cmbStart.Name = "cmbStart";
            cmbStart.Size = new Size(88, 21);
            cmbStart.TabIndex = 22;
            cmbStart.SelectedIndexChanged += cmbStart_SelectedIndexChanged;
            // 
            // label4
            // 
            label4.BackColor = Color.Transparent;
            label4.Location = new Point(120, 112);
            label4.Name = "label4";
            label4.Size = new Size(72, 16);
            label4.TabIndex = 21;
            label4.Text = "End";
            label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(label21);
            tabPage4.Controls.Add(label20);
            tabPage4.Controls.Add(label19);
            tabPage4.Controls.Add(preactCount);
            tabPage4.Controls.Add(preactValue);
            tabPage4.Controls.Add(preactAdjust);
            tabPage4.Controls.Add(preactStability);
            tabPage4.Controls.Add(label18);
            tabPage4.Controls.Add(preactType);
            tabPage4.Controls.Add(label17);
            tabPage4.Location = new Point(4, 22);
            tabPage4.Name = "tabPage4";
            tabPage4.Size = new Size(440, 334);
            tabPage4.TabIndex = 1;
            tabPage4.Text = "Preacts";
            tabPage4.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            label21.BackColor = Color.Transparent;
            label21.Location = new Point(232, 64);
            label21.Name = "label21";
            label21.Size = new Size(192, 16);
            label21.TabIndex = 9;
            label21.Text = "Preact Learn Interval  (1-65535)";
            // 
            // label20
            // 
            label20.BackColor = Color.Transparent;
            label20.Location = new Point(229, 115);
            label20.Name = "label20";
            label20.Size = new Size(167, 18);
            label20.TabIndex = 8;
            label20.Text = "Preact Adjust  (0 - 100%)";
            // 
            // label19
            // 
            label19.BackColor = Color.Transparent;
            label19.Location = new Point(16, 115);
            label19.Name = "label19";
            label19.Size = new Size(167, 16);
            label19.TabIndex = 7;
            label19.Text = "Preact Value  (0 - 9999999.0)";
            // 
            // preactCount
            // 
            preactCount.Location = new Point(232, 80);
            preactCount.Name = "preactCount";
            preactCount.Size = new Size(192, 21);
            preactCount.TabIndex = 6;
            preactCount.TextChanged += preactCount_TextChanged;
            preactCount.Leave += preactCount_Leave;
            // 
            // preactValue
            // 
            preactValue.Location = new Point(16, 131);
            preactValue.Name = "preactValue";
            preactValue.Size = new Size(184, 21);
            preactValue.TabIndex = 5;
            preactValue.TextChanged += preactValue_TextChanged;
            preactValue.Leave += preactValue_Leave;
            // 
            // preactAdjust
            // 
            preactAdjust.Location = new Point(232, 131);
            preactAdjust.Name = "preactAdjust";
            preactAdjust.Size = new Size(184, 21);
            preactAdjust.TabIndex = 4;
            preactAdjust.TextChanged += preactAdjust_TextChanged;
            preactAdjust.Leave += preactAdjust_Leave;
            // 
            // preactStability
            // 
            preactStability.Location = new Point(232, 32);
            preactStability.Name = "preactStability";
            preactStability.Size = new Size(192, 21);
            preactStability.TabIndex = 3;
            preactStability.TextChanged += preactStability_TextChanged;
            preactStability.Leave += preactStability_Leave;
            // 
            // label18
            // 
            label18.BackColor = Color.Transparent;
            label18.Location = new Point(232, 16);
            label18.Name = "label18";
            label18.Size = new Size(192, 16);
            label18.TabIndex = 2;
            label18.Text = "Preact Stability  (0-65535 in 1/10 sec)";
            // 
            // preactType
            // 
            preactType.Location = new Point(16, 32);
            preactType.Name = "preactType";
            preactType.Size = new Size(192, 69);
            preactType.TabIndex = 1;
            preactType.SelectedIndexChanged += preactType_SelectedIndexChanged;
            // 
            // label17
            // 
            label17.BackColor = Color.Transparent;
            label17.Location = new Point(13, 16);
            label17.Name = "label17";
            label17.Size = new Size(88, 16);
            label17.TabIndex = 0;
            label17.Text = "Preact Type";
            // 
            // tabPage5
            // 
            tabPage5.Controls.Add(pushTare);
            tabPage5.Controls.Add(clearTare);
            tabPage5.Controls.Add(clearAccumulator);
            tabPage5.Controls.Add(chkAlarm);
            tabPage5.Controls.Add(cmbPushPrint);
            tabPage5.Controls.Add(lblPushPrint);
            tabPage5.Controls.Add(cmbPushAccum);
            tabPage5.Controls.Add(lblPushAccum);
            tabPage5.Location = new Point(4, 22);
            tabPage5.Name = "tabPage5";
            tabPage5.Size = new Size(440, 334);
            tabPage5.TabIndex = 2;
            tabPage5.Text = "Actions";
            tabPage5.UseVisualStyleBackColor = true;
            // 
            // pushTare
            // 
            pushTare.BackColor = Color.Transparent;
            pushTare.Location = new Point(24, 80);
            pushTare.Name = "pushTare";
            pushTare.Size = new Size(80, 18);
            pushTare.TabIndex = 2;
            pushTare.Text = "Push Tare";
            pushTare.UseVisualStyleBackColor = false;
            pushTare.CheckedChanged += pushTare_CheckedChanged;
            // 
            // clearTare
            // 
            clearTare.BackColor = Color.Transparent;
            clearTare.Location = new Point(24, 56);
            clearTare.Name = "clearTare";
            clearTare.Size = new Size(128, 18);
            clearTare.TabIndex = 1;
            clearTare.Text = "Clear Tare";
            clearTare.UseVisualStyleBackColor = false;
            clearTare.CheckedChanged += clearTare_CheckedChanged;
            // 
            // clearAccumulator
            // 
            clearAccumulator.BackColor = Color.Transparent;
            clearAccumulator.Location = new Point(24, 32);
            clearAccumulator.Name = "clearAccumulator";
            clearAccumulator.Size = new Size(136, 18);
            clearAccumulator.TabIndex = 0;
            clearAccumulator.Text = "Clear Accumulator";
            clearAccumulator.UseVisualStyleBackColor = false;
            clearAccumulator.CheckedChanged += clearAccumulator_CheckedChanged;
            // 
            // chkAlarm
            // 
            chkAlarm.Location = new Point(272, 32);
            chkAlarm.Name = "chkAlarm";
            chkAlarm.Size = new Size(96, 16);
            chkAlarm.TabIndex = 7;
            chkAlarm.Text = " Alarm";
            chkAlarm.UseVisualStyleBackColor = false;
            chkAlarm.CheckedChanged += chkAlarm_CheckedChanged;
            // 
            // cmbPushPrint
            // 
            cmbPushPrint.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPushPrint.Location = new Point(21, 186);
            cmbPushPrint.Name = "cmbPushPrint";
            cmbPushPrint.Size = new Size(192, 21);
            cmbPushPrint.TabIndex = 6;
            cmbPushPrint.SelectedIndexChanged += cmbPushPrint_SelectedIndexChanged;
            // 
            // lblPushPrint
            // 
            lblPushPrint.BackColor = Color.Transparent;
            lblPushPrint.Location = new Point(21, 170);
            lblPushPrint.Name = "lblPushPrint";
            lblPushPrint.Size = new Size(70, 16);
            lblPushPrint.TabIndex = 5;
            lblPushPrint.Text = "Push Print";
            lblPushPrint.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbPushAccum
            // 
            cmbPushAccum.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPushAccum.Location = new Point(21, 138);
            cmbPushAccum.Name = "cmbPushAccum";
            cmbPushAccum.Size = new Size(192, 21);
            cmbPushAccum.TabIndex = 4;
            cmbPushAccum.SelectedIndexChanged += cmbPushAccum_SelectedIndexChanged;
            // 
            // lblPushAccum
            // 
            lblPushAccum.BackColor = Color.Transparent;
            lblPushAccum.Location = new Point(21, 122);
            lblPushAccum.Name = "lblPushAccum";
            lblPushAccum.Size = new Size(192, 16);
            lblPushAccum.TabIndex = 3;
            lblPushAccum.Text = "Push Accumulator";
            lblPushAccum.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tabPage6
            // 
            tabPage6.Controls.Add(digitalOutputPoint);
            tabPage6.Controls.Add(label27);
            tabPage6.Controls.Add(digitalOutputSense);
            tabPage6.Controls.Add(label26);
            tabPage6.Controls.Add(digitalOutputCard);
            tabPage6.Controls.Add(label23);
            tabPage6.Location = new Point(4, 22);
            tabPage6.Name = "tabPage6";
            tabPage6.Size = new Size(440, 334);
            tabPage6.TabIndex = 3;
            tabPage6.Text = "Digital I/O";
            tabPage6.UseVisualStyleBackColor = true;
            // 
            // digitalOutputPoint
            // 
            digitalOutputPoint.Location = new Point(16, 128);
            digitalOutputPoint.Name = "digitalOutputPoint";
            digitalOutputPoint.Size = new Size(192, 56);
            digitalOutputPoint.TabIndex = 10;
            digitalOutputPoint.SelectedIndexChanged += digitalOutputPoint_SelectedIndexChanged;
            // 
            // label27
            // 
            label27.BackColor = Color.Transparent;
            label27.Location = new Point(16, 112);
            label27.Name = "label27";
            label27.Size = new Size(136, 16);
            label27.TabIndex = 9;
            label27.Text = "Digital Output Point";
            // 
            // digitalOutputSense
            // 
            digitalOutputSense.DropDownStyle = ComboBoxStyle.DropDownList;
            digitalOutputSense.Location = new Point(232, 32);
            digitalOutputSense.Name = "digitalOutputSense";
            digitalOutputSense.Size = new Size(192, 21);
            digitalOutputSense.TabIndex = 8;
            digitalOutputSense.SelectedIndexChanged += digitalOutputSense_SelectedIndexChanged;
            // 
            // label26
            // 
            label26.BackColor = Color.Transparent;
            label26.Location = new Point(232, 16);
            label26.Name = "label26";
            label26.Size = new Size(136, 16);
            label26.TabIndex = 7;
            label26.Text = "Digital Output Sense";
            // 
            // digitalOutputCard
            // 
            digitalOutputCard.Location = new Point(16, 32);
            digitalOutputCard.Name = "digitalOutputCard";
            digitalOutputCard.Size = new Size(192, 69);
            digitalOutputCard.TabIndex = 1;
            digitalOutputCard.SelectedIndexChanged += digitalOutputCard_SelectedIndexChanged;
            // 
            // label23
            // 
            label23.BackColor = Color.Transparent;
            label23.Location = new Point(16, 16);
            label23.Name = "label23";
            label23.Size = new Size(100, 16);
            label23.TabIndex = 0;
            label23.Text = "Digital Output Card";
            // 
            // tabPage7
            // 
            tabPage7.Controls.Add(chkEnable);
            tabPage7.Controls.Add(chkBatch);
            tabPage7.Controls.Add(label5);
            tabPage7.Controls.Add(branch);
            tabPage7.Controls.Add(btnNotes);
            tabPage7.Controls.Add(lblAccess);
            tabPage7.Controls.Add(cmbAccess);
            tabPage7.Controls.Add(label2);
            tabPage7.Controls.Add(aliasTextBox);
            tabPage7.Location = new Point(4, 22);
            tabPage7.Name = "tabPage7";
            tabPage7.Size = new Size(440, 334);
            tabPage7.TabIndex = 4;
            tabPage7.Text = "Settings";
            tabPage7.UseVisualStyleBackColor = true;
            // 
            // chkEnable
            // 
            chkEnable.Location = new Point(254, 34);
            chkEnable.Name = "chkEnable";
            chkEnable.Size = new Size(96, 16);
            chkEnable.TabIndex = 8;
            chkEnable.Text = "Enable";
            chkEnable.UseVisualStyleBackColor = true;
            chkEnable.CheckedChanged += chkEnable_CheckedChanged;
            // 
            // chkBatch
            // 
            chkBatch.BackColor = Color.Transparent;
            chkBatch.Location = new Point(254, 64);
            chkBatch.Name = "chkBatch";
            chkBatch.Size = new Size(64, 18);
            chkBatch.TabIndex = 9;
            chkBatch.Text = "Batch";
            chkBatch.UseVisualStyleBackColor = false;
            chkBatch.CheckedChanged += chkBatch_CheckedChanged;
            // 
            // label5
            // 
            label5.BackColor = Color.Transparent;
            label5.Location = new Point(16, 64);
            label5.Name = "label5";
            label5.Size = new Size(70, 16);
            label5.TabIndex = 2;
            label5.Text = "Branch";
            label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // branch
            // 
            branch.DropDownStyle = ComboBoxStyle.DropDownList;
            branch.Location = new Point(16, 80);
            branch.Name = "branch";
            branch.Size = new Size(192, 21);
            branch.TabIndex = 3;
            branch.SelectedIndexChanged += branch_SelectedIndexChanged;
            // 
            // btnNotes
            // 
            btnNotes.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnNotes.Location = new Point(381, 295);
            btnNotes.Name = "btnNotes";
            btnNotes.Size = new Size(39, 24);
            btnNotes.TabIndex = 22;
            btnNotes.Text = "...";
            toolTip1.SetToolTip(btnNotes, "Setpoint Notes");
            btnNotes.Visible = false;
            btnNotes.Click += btnNotes_Click;
            // 
            // lblAccess
            // 
            lblAccess.BackColor = Color.Transparent;
            lblAccess.Location = new Point(16, 16);
            lblAccess.Name = "lblAccess";
            lblAccess.Size = new Size(70, 16);
            lblAccess.TabIndex = 0;
            lblAccess.Text = "Access";
            lblAccess.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbAccess
            // 
            cmbAccess.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAccess.Location = new Point(16, 32);
            cmbAccess.Name = "cmbAccess";
            cmbAccess.Size = new Size(192, 21);
            cmbAccess.TabIndex = 1;
            cmbAccess.SelectedIndexChanged += cmbAccess_SelectedIndexChanged;
            // 
            // label2
            // 
            label2.BackColor = Color.Transparent;
            label2.Location = new Point(16, 112);
            label2.Name = "label2";
            label2.Size = new Size(118, 16);
            label2.TabIndex = 4;
            label2.Text = "Alias  (up to 8 chars)";
            // 
            // aliasTextBox
            // 
            aliasTextBox.Location = new Point(16, 128);
            aliasTextBox.Name = "aliasTextBox";
            aliasTextBox.Size = new Size(192, 21);
            aliasTextBox.TabIndex = 5;
            aliasTextBox.TextChanged += aliasTextBox_TextChanged;
            aliasTextBox.Leave += aliasTextBox_Leave;
            // 
            // cboKind
            // 
            cboKind.Location = new Point(192, 23);
            cboKind.Name = "cboKind";
            cboKind.Size = new Size(120, 21);
            cboKind.TabIndex = 18;
            cboKind.SelectedIndexChanged += cboKind_SelectedIndexChanged;
            // 
            // lblSptNumber
            // 
            lblSptNumber.BackColor = SystemColors.Info;
            lblSptNumber.BorderStyle = BorderStyle.FixedSingle;
            lblSptNumber.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblSptNumber.Location = new Point(32, 24);
            lblSptNumber.Name = "lblSptNumber";
            lblSptNumber.Size = new Size(40, 18);
            lblSptNumber.TabIndex = 17;
            lblSptNumber.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // imlParentToolbar
            // 
            imlParentToolbar.ImageStream = (ImageListStreamer) resources.GetObject("imlParentToolbar.ImageStream");
            imlParentToolbar.TransparentColor = Color.Transparent;
            imlParentToolbar.Images.SetKeyName(0, "");
            imlParentToolbar.Images.SetKeyName(1, "");
            imlParentToolbar.Images.SetKeyName(2, "");
            imlParentToolbar.Images.SetKeyName(3, "");
            // 
            // timer1
            // 
            timer1.Tick += timer1_Tick;
            // 
            // toolTip1
            // 
            toolTip1.ShowAlways = true;
            // 
            // SetpointsControl
            // 
            Controls.Add(Panel2);
            Controls.Add(Panel1);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "SetpointsControl";
            Size = new Size(568, 528);
            ((ISupportInitialize) ErrorProvider1).EndInit();
            Panel1.ResumeLayout(false);
            Panel2.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabControl2.ResumeLayout(false);
            tabPage3.ResumeLayout(false);
            tabPage3.PerformLayout();
            tabPage4.ResumeLayout(false);
            tabPage4.PerformLayout();
            tabPage5.ResumeLayout(false);
            tabPage6.ResumeLayout(false);
            tabPage7.ResumeLayout(false);
            tabPage7.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Undoes what the constructors and DrawFlowChart attached: the settings handler, the four
        /// flow handlers, the status text and the toolbar subscription. Toolbar buttons and images
        /// are removed in one try, so the first failure logs to Trace and skips the rest.
        /// Components such as the timer and ErrorProvider are then disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_settings != null)
                {
                    m_settings.SettingsChanged -= SettingsChanged;
                }

                if (m_sptFlow != null)
                {
                    m_sptFlow.Click -= Flow_AfterNodeSelect;
                    m_sptFlow.MouseDown -= Flow_MouseDown;
                    m_sptFlow.MouseUp -= Flow_MouseUp;
                    m_sptFlow.MouseMove -= Flow_MouseMove;
                }


                // Runs only when the second constructor received a toolbar; otherwise the button
                // fields are null and nothing was added.
                if (m_parentToolbar != null)
                {
                    try
                    {
                        ((IChildStatus) m_parentToolbar).UpdateStatusText(string.Empty);
                    }
                    catch
                    {
                        /* move along */
                    }
                    m_parentToolbar.ToolBarButtonClicked -= ToolBarButton_Clicked;
                    try
                    {
                        //Remove toolbar menu items
                        m_parentToolbar.RemoveToolbarButton(m_viewFreeRunningLinksButton);
                        m_parentToolbar.RemoveToolbarButton(m_separatorButton);
                        m_parentToolbar.RemoveToolbarButton(m_viewRelativeLinksButton);
                        m_parentToolbar.RemoveToolbarButton(m_insertModeButton);
                        m_parentToolbar.RemoveToolbarButton(m_swapModeButton);
                        // Remove userImages
                        m_parentToolbar.RemoveImage(m_imageIdxSwapMode);
                        m_parentToolbar.RemoveImage(m_imageIdxInsertMode);
                        m_parentToolbar.RemoveImage(m_imageIdxRelLinks);
                        m_parentToolbar.RemoveImage(m_imageIdxFreeLinks);
                    }
                    catch (Exception x)
                    {
                        Trace.WriteLine(x);
                    }
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Owns the ErrorProvider, ImageList, Timer and ToolTip created with it, and is disposed in
        /// Dispose.
        /// </summary>
        private IContainer components;
        private TextBox aliasTextBox;
        private ComboBox branch;
        /// <summary>
        /// Enabled only while the collection reports a free slot; the wizard, New and Remove update
        /// it.
        /// </summary>
        internal Button btnNew;
        private Button btnNotes;
        private Button btnRemove;
        private ComboBox cboKind;
        private ComboBox cmbAccess;
        private ComboBox cmbEnd;
        private ComboBox cmbPushAccum;
        private ComboBox cmbPushPrint;
        private ComboBox cmbRelNbr;
        private ComboBox cmbStart;
        private ComboBox cmbTrip;
        internal CheckBox chkAlarm;
        internal CheckBox chkBatch;
        /// <summary>
        /// Both digital output lists are filled by LoadData from the indicator's DIO configuration,
        /// not through LoadListControl.
        /// </summary>
        private ListBox digitalOutputCard;
        private ListBox digitalOutputPoint;
        private ComboBox digitalOutputSense;
        /// <summary>
        /// Shared by every validated text box. Each handler sets the error on its own box and
        /// clears it with an empty string on success.
        /// </summary>
        private ErrorProvider ErrorProvider1;
        internal TextBox hysteresis;
        private ImageList imlParentToolbar;
        private Label label1;
        private Label label11;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label2;
        private Label label20;
        private Label label21;
        private Label label23;
        private Label label26;
        private Label label27;
        private Label label3;
        private Label label30;
        private Label label4;
        private Label label5;
        private Label label8;
        private Label label9;
        private Label lblAccess;
        private Label lblBandVal;
        private Label lblPushAccum;
        private Label lblPushPrint;
        private Label lblRelNbr;
        internal Label lblSptNumber;
        internal TileLabel lblTitle;
        private Label lblValueWt;
        internal Panel Panel1;
        internal Panel Panel2;
        /// <summary>
        /// Hosts the AddFlow control that DrawFlowChart creates and docks to fill it.
        /// </summary>
        private Panel Panel4;
        private TextBox preactAdjust;
        private TextBox preactCount;
        private TextBox preactStability;
        /// <summary>
        /// A ListBox rather than a combo, so LoadListControl takes its ListBox branch for the
        /// preact types.
        /// </summary>
        private ListBox preactType;
        private TextBox preactValue;
        internal CheckBox pushTare;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private TabPage tabPage7;
        private TabControl tabControl2;
        /// <summary>
        /// Started once by the first constructor and stopped on its first tick, after which it is
        /// not restarted.
        /// </summary>
        private Timer timer1;
        private DateTimePicker todDuration;
        private DateTimePicker todTime;
        private ToolTip toolTip1;
        internal System.Windows.Forms.TextBox txtBandVal;
        internal System.Windows.Forms.TextBox txtValueWt;
        internal CheckBox chkEnable;
        internal CheckBox clearAccumulator;
        internal CheckBox clearTare;

        #endregion
    }
}

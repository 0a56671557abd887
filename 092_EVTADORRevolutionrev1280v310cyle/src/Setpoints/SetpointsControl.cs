/*
 * Edits up to four setpoints of an indicator through a flow chart of node boxes and a tabbed
 * detail form. DrawFlowChart lays out one SetpointNode for each setpoint whose kind is not OFF.
 * Clicking a node, the arrow buttons or New sets m_currentSetpoint, and LoadData then copies that
 * setpoint's serial-command values into the controls under the m_isLoading guard before
 * SetControlStates enables fields by kind, trip and preact. Edits flow back through the Handle
 * helpers into the setpoint's commands, and dragging one node onto another moves or swaps
 * setpoints according to the drop mode chosen on the parent toolbar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lassalle.Flow;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.DigitalIO;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Setpoints
{
	/// <summary>
	/// Summary description for SetpointsControl.
	/// </summary>
	public partial class SetpointsControl : UserControl, IChildView, IChildPrint, IChildSync, IReloadDefaults
	{
		private const string STR_NONE = "NONE";
		/// <summary>
		/// Machine value that a digital I/O point's configuration must have for that point to be
		/// offered as a setpoint output on card 0.
		/// </summary>
		private const string STR_DIO_SETPOINT = "SETPNT";
		/// <summary>
		/// Number of setpoints the indicator holds; the flow chart loop, the arrow-button
		/// wrap-around and Update_Up_Down_Setpoint all use this range of 1 to 4.
		/// </summary>
		private const int SETPOINT_COUNT = 4;
		private readonly Indicator m_indicator;
		/// <summary>
		/// Each image index stays -1 when the parent toolbar is absent or AddImage throws, and a
		/// toolbar button is given an image only when its index is not -1.
		/// </summary>
		private readonly int m_imageIdxFreeLinks = -1;
		private readonly int m_imageIdxInsertMode = -1;
		private readonly int m_imageIdxRelLinks = -1;
		private readonly int m_imageIdxSwapMode = -1;
		private readonly ToolBarButton m_insertModeButton;
		private readonly IParentToolbar m_parentToolbar;
		private readonly ToolBarButton m_seperatorButton;
		private readonly SetpointCollection m_setpoints;
		private readonly AppSettings m_settings;
		private readonly ToolBarButton m_swapModeButton;
		private readonly ToolBarButton m_viewFreeRunningLinksButton;
		private readonly ToolBarButton m_viewRelativeLinksButton;
		private Setpoint m_currentSetpoint;
		/// <summary>
		/// Index into m_sptFlow.Nodes of the node being dragged, or -1 when no drag is in progress.
		/// It is valid only until DrawFlowChart clears the node list.
		/// </summary>
		private int m_activeNodeNbr = -1;
		/// <summary>
		/// Indicates Insert mode when dragging and dropping setpoints.
		/// </summary>
		private DropMode m_dropMode = DropMode.Insert;
		/// <summary>
		/// Prevents modification of data when loading.
		/// </summary>
		private bool m_isLoading;
		/// <summary>
		/// Index into m_sptFlow.Nodes of the node currently highlighted as the drop target, or -1
		/// when none is highlighted.
		/// </summary>
		private int m_overlapNodeNbr = -1;
		private SetpointNode m_previousNode;
		private RichTextBox m_rtfTextView;
		private bool m_showFreeLinks;
		private bool m_showRelativeLinks;
		/// <summary>
		/// Created on the first call to DrawFlowChart and reused afterwards, so the mouse handlers
		/// are attached only once.
		/// </summary>
		private AddFlow m_sptFlow;

		#region Constructors

		public SetpointsControl(Indicator indicator)
		{
			// InitializeComponent must run first because lblTitle, timer1 and the other controls
			// used below are created there.
			InitializeComponent();

			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += SettingsChanged;
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			m_indicator = indicator;
			m_setpoints = m_indicator.Setpoints;
			// At this point m_currentSetpoint is still null, so LoadData fills no control and
			// SetControlStates is not reached. The detail controls keep their designer defaults
			// until a setpoint is chosen.
			LoadData();
			// The flow chart is not drawn here; timer1_Tick draws it once the tick is handled by
			// the message loop, after construction has finished.
			timer1.Enabled = true;
		}

		/// <summary>
		/// Chains to the indicator-only constructor and then, when a toolbar is given, adds a
		/// separator and four toggle buttons to it and listens for their clicks.
		/// </summary>
		public SetpointsControl(Indicator indicator, IParentToolbar parentToolbar)
			: this(indicator)
		{
			if (parentToolbar != null)
			{
				m_parentToolbar = parentToolbar;
				m_parentToolbar.ToolBarButtonClicked += ToolBarButton_Clicked;

				m_seperatorButton = new ToolBarButton {Style = ToolBarButtonStyle.Separator};

				// Each image is added in its own try block, so a failure affects only that one
				// button's image and the other buttons still get theirs.
				try
				{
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

				m_viewFreeRunningLinksButton = new ToolBarButton
				{
					Style = ToolBarButtonStyle.ToggleButton,
					ToolTipText = EVTADOR.Revolution.rev1280.v310.cyleDex3.Properties.Resources.SetpointsControl_SetpointsControl_Toggle_Free_Running_Setpoint_Links,
				};

				if (m_imageIdxFreeLinks != -1)
				{
					m_viewFreeRunningLinksButton.ImageIndex = m_imageIdxFreeLinks;
				}

				m_viewRelativeLinksButton = new ToolBarButton
				{
					Style = ToolBarButtonStyle.ToggleButton,
					ToolTipText = EVTADOR.Revolution.rev1280.v310.cyleDex3.Properties.Resources.SetpointsControl_SetpointsControl_Toggle_Relative_Setpoint_Links,
				};

				if (m_imageIdxRelLinks != -1)
				{
					m_viewRelativeLinksButton.ImageIndex = m_imageIdxRelLinks;
				}

				// The button starts pushed to match m_dropMode, which starts as Insert, and the
				// status text is set to agree with it.
				m_insertModeButton = new ToolBarButton
				{
					Style = ToolBarButtonStyle.ToggleButton,
					ToolTipText = EVTADOR.Revolution.rev1280.v310.cyleDex3.Properties.Resources.SetpointsControl_SetpointsControl_Insert_Mode,
					Pushed = true,
				};

				try
				{
					((IChildStatus)m_parentToolbar).UpdateStatusText(EVTADOR.Revolution.rev1280.v310.cyleDex3.Properties.Resources.SetpointsControl_SetpointsControl_Insert);
				}
				catch
				{
				}

				if (m_imageIdxInsertMode != -1)
				{
					m_insertModeButton.ImageIndex = m_imageIdxInsertMode;
				}

				m_swapModeButton = new ToolBarButton
				{
					Style = ToolBarButtonStyle.ToggleButton,
					ToolTipText = EVTADOR.Revolution.rev1280.v310.cyleDex3.Properties.Resources.SetpointsControl_SetpointsControl_Swap_Mode,
				};

				if (m_imageIdxSwapMode != -1)
				{
					m_swapModeButton.ImageIndex = m_imageIdxSwapMode;
				}

				// Buttons are added in the order separator, free links, relative links, insert,
				// swap. The disposal code removes these same buttons and images again.
				m_parentToolbar.AddToolbarButton(m_seperatorButton);
				m_parentToolbar.AddToolbarButton(m_viewFreeRunningLinksButton);
				m_parentToolbar.AddToolbarButton(m_viewRelativeLinksButton);
				m_parentToolbar.AddToolbarButton(m_insertModeButton);
				m_parentToolbar.AddToolbarButton(m_swapModeButton);
			}
		}

		#endregion

		#region IChildPrint Members

		/// <summary>
		/// Returns the setpoint collection's own print text, or an empty string when the collection
		/// does not implement IChildPrint.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			var output = "";

			var printable = m_setpoints as IChildPrint;

			if (printable != null)
			{
				output = printable.GetPrintData(pc);
			}

			return output;
		}

		#endregion

		#region IChildSync Members

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// DownloadScreenErrHandler is passed as the per-command error callback.
			return m_setpoints.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
		}

		/// <summary>
		/// When the user answers No, nothing is read and the method still returns true. On Yes,
		/// values are read from the indicator, after which the form and the flow chart are rebuilt
		/// from them.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			if (MessageBox.Show(EVTADOR.Revolution.rev1280.v310.cyleDex3.Properties.Resources.SetpointsControl_FromIndicator_This_function_may_take_an_excessive_amount_of_time_to_finish_due_to_the_number_of_parameters_and_setpoints__Do_you_wish_to_continue_, EVTADOR.Revolution.rev1280.v310.cyleDex3.Properties.Resources.SetpointsControl_FromIndicator_Continue_Upload_, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
			    DialogResult.Yes)
			{
				m_setpoints.GetFromIndicator(indicatorComm, true);
				LoadData();
				DrawFlowChart();
			}

			return true;
		}

		#endregion

		/// <summary>
		/// Editor view removes and disposes the text box and shows the tabs again. Any other view
		/// builds the text box once from GetTextViewData, so its text is a snapshot that is not
		/// refreshed while that view stays active.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			SuspendLayout();

			if (newView == ChildViewType.Editor)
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

					m_rtfTextView = new RichTextBox
					{
						Dock = DockStyle.Fill,
						BorderStyle = BorderStyle.None,
					};
					Panel2.Controls.Add(m_rtfTextView);

					// generate text
					string rsVal = m_setpoints.GetTextViewData();
					m_rtfTextView.Text = rsVal;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}

			ResumeLayout(true);
		}

		#region IReloadDefaults Members

		/// <summary>
		/// The collection is reset first, so both the chart and the form are rebuilt from the
		/// default values.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_setpoints.ReloadDefaults();
			DrawFlowChart();
			LoadData();
		}

		#endregion

		#region Others

		/// <summary>
		/// The dialog picks a kind, which is given to the first free setpoint, and that setpoint
		/// becomes current. New is disabled once no free setpoint is left. The form and chart are
		/// reloaded even when no setpoint was free.
		/// </summary>
		private void btnNew_Click(object sender, EventArgs e)
		{
			using (var frm = new SetpointAddForm(m_setpoints))
			{
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					var kind = frm.SelectedSetpointType;
					var setpoint = m_setpoints.GetFirstFreeSetpoint();

					if (setpoint != null)
					{
						m_currentSetpoint = setpoint;
						m_currentSetpoint.ChangeSetpointKind(kind);
						btnNew.Enabled = m_setpoints.ThereFreeSetpoints();
					}

					LoadData();
					DrawFlowChart();
				}
			}
		}

		/// <summary>
		/// Setting the kind to OFF frees the slot: DrawFlowChart skips OFF setpoints and
		/// SetControlStates disables every field, so New is enabled again.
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
		/// Returns false for every command it is handed during a download.
		/// </summary>
		private static bool DownloadScreenErrHandler(string command)
		{
			return false;
		}

		/// <summary>
		/// Builds or rebuilds the chart. On later calls the existing AddFlow keeps its handlers and
		/// only its nodes are cleared, which also invalidates any stored node indexes.
		/// </summary>
		private void DrawFlowChart()
		{
			if (m_sptFlow == null)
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
					CanDrawNode = false,
				};

				m_sptFlow.Click += Flow_AfterNodeSelect;
				m_sptFlow.MouseDown += Flow_MouseDown;
				m_sptFlow.MouseUp += Flow_MouseUp;
				m_sptFlow.MouseMove += Flow_MouseMove;

				m_sptFlow.DefLinkProp.ArrowDst.Style = ArrowStyle.Closed;
				m_sptFlow.DefLinkProp.ArrowDst.Angle = ArrowAngle.Angle30;
				m_sptFlow.DefLinkProp.ArrowDst.Filled = false;
				m_sptFlow.DefLinkProp.DrawColor = SystemColors.Highlight;
			}
			else
			{
				m_sptFlow.Nodes.Clear();
			}

			var sptNodesOff = new ArrayList(SETPOINT_COUNT);
			var sptNodesOn = new ArrayList(SETPOINT_COUNT);
			var relativeSetpoints = new SetpointNode[SETPOINT_COUNT];

			int x = 10;
			int colIdx = 0;
			int rowIdx = 1;
			int yRow;

			// Setpoints are visited in number order 1 to 4, and only those whose machine kind is
			// not OFF get a node, so node order in the chart follows setpoint number.
			for (var i = 1; i <= SETPOINT_COUNT; i++)
			{
				var sp = m_setpoints.GetSetpoint(i);
				if (((SerialCommandList) sp["IQ3.SP.KIND"]).MachineValue != "OFF")
				{
					var node = new SetpointNode(sp.CommandSuffix, m_setpoints);
					relativeSetpoints[i - 1] = node;
					sptNodesOn.Add(node);
				}
			}

			// State the y axis position for the node row you are to start on.
			yRow = x;

			// Example with nodes 100 wide and a flow 480 wide: node one tests 3*120-10+100=450,
			// which fits, and is placed at x=10. Node two tests 470 and goes to x=130. Node three
			// tests 590, which is over 480, so it starts row two at x=10 and colIdx becomes 1.
			// Node four then goes to x=130 on that row.
			foreach (SetpointNode node in sptNodesOn)
			{
				// Calculate the next position for the node, taking into account
				// previous position of the node.
				var posX = -10 + (node.Size.Width + 20) * (colIdx + 1 + 1);

				// Check to see if we can fit a node at the end of the current
				// row.  Calculate the length in x axis direction the node will
				// take up.
				var nodeLength = posX + node.Size.Width;

				// Check if x position the node is out of the display area.
				if (nodeLength > m_sptFlow.Size.Width)
				{
					// Node is off the viewable area, place node on next row.
					rowIdx++;
					// With rowIdx 2 and nodes 40 high, the new row top is 10+40+40=90.
					yRow = 10 + 20*rowIdx + (int) node.Size.Height*(rowIdx - 1); // calculate new row top.
					node.Location = new PointF(10, yRow); // Place node at start of row.
					colIdx = 1; // reset column index.
				}
				else
				{
					// Node can fit on the same line place it there.
					node.Location = new PointF(10 + (node.Size.Width + 20)*colIdx, yRow);
					colIdx += 1;
				}
				m_sptFlow.Nodes.Add(node);
			}


			if (sptNodesOff.Count > 1)
			{
				// Link the nodes.
				for (int j = 0; j < sptNodesOff.Count; j++)
				{
					if (j + 1 >= sptNodesOff.Count) break;
					var sptNodeSrc = (Node) sptNodesOff[j];
					var sptNodeDst = (Node) sptNodesOff[j + 1];
					var sptLink = new Link {Line = new Line(LineStyle.Orthogonal, false, false), Selectable = false};

					m_sptFlow.AddLink(sptLink, sptNodeSrc, sptNodeDst);
				}
			}

			// When free links are shown, each drawn node gets a dotted green link whose source and
			// destination are the node itself.
			if (m_showFreeLinks)
			{
				foreach (SetpointNode node in sptNodesOn)
				{
					var link = new Link
					{
						Line = new Line(LineStyle.Orthogonal, false, false),
						DashStyle = DashStyle.Dot,
						DrawColor = Color.Green,
						Selectable = false,
					};

					m_sptFlow.AddLink(link, node, node);
				}
			}
		}

		/// <summary>
		/// Clears the selection mark on the node of the previous current setpoint, marks the
		/// clicked node, and makes its setpoint current. Clicks on empty space or on links change
		/// nothing.
		/// </summary>
		private void Flow_AfterNodeSelect(object sender, EventArgs e)
		{
			var clickedNode = m_sptFlow.SelectedItem as SetpointNode;

			if (clickedNode != null)
			{
				m_previousNode = GetCurrentNode();

				if (m_previousNode != null)
				{
					m_previousNode.NodeSelected = false;
				}
				clickedNode.NodeSelected = true;
				m_currentSetpoint = m_setpoints.GetSetpoint(clickedNode.SetpointCommandSuffix);
				LoadData();
			}
		}

		/// <summary>
		/// Starts a drag only when a node is under the mouse and there are at least two nodes to
		/// drop onto. The node's index is stored, and its ZOrder is raised so it draws above the
		/// others while it is moved.
		/// </summary>
		private void Flow_MouseDown(object sender, MouseEventArgs e)
		{
			if ((m_sptFlow.PointedItem is Node) && (m_sptFlow.Nodes.Count > 1))
			{
				// cache the node being moved.
				var sptNode = (SetpointNode) m_sptFlow.PointedItem;

				bool found = false;
				int i = 0;

				while ((i < m_sptFlow.Nodes.Count) && (found == false))
				{
					if (((SetpointNode) m_sptFlow.Nodes[i]).Equals(sptNode))
					{
						found = true;
					}
					else
					{
						i++;
					}
				}
				m_activeNodeNbr = i;
				sptNode.ZOrder = m_sptFlow.Nodes.Count - 1;
			}
		}

		/// <summary>
		/// While dragging, finds the first other node whose rectangle intersects the dragged node.
		/// The old highlight is reset to Control colour only when the target changes, and the new
		/// target is filled Gold.
		/// </summary>
		private void Flow_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_activeNodeNbr > -1)
			{
				var sptNodeSrc = (SetpointNode) m_sptFlow.Nodes[m_activeNodeNbr];

				int i = 0;
				int found = -1;
				while (i < m_sptFlow.Nodes.Count)
				{
					var sptNodeDst = (SetpointNode) m_sptFlow.Nodes[i];
					if (sptNodeSrc.Equals(sptNodeDst) == false)
					{
						// check if nodes overlap
						if (sptNodeSrc.Rect.IntersectsWith(sptNodeDst.Rect))
						{
							found = i;
							break;
						}
					}
					i++;
				}
				if ((found != -1) || (m_overlapNodeNbr != -1))
				{
					if (found != m_overlapNodeNbr)
					{
						if (m_overlapNodeNbr != -1)
						{
							var overlapNode = (SetpointNode) m_sptFlow.Nodes[m_overlapNodeNbr];
							overlapNode.FillColor = SystemColors.Control;
							overlapNode.Refresh();
							m_overlapNodeNbr = -1;
						}
						if (found != -1)
						{
							var foundNode = (SetpointNode) m_sptFlow.Nodes[found];
							foundNode.FillColor = Color.Gold;
							m_overlapNodeNbr = found;
						}
					}
				}
			}
		}

		/// <summary>
		/// Releasing over a highlighted node applies the drop mode and then makes the drop target's
		/// setpoint current. Both indexes are cleared before DrawFlowChart, because redrawing
		/// replaces the node list they point into.
		/// </summary>
		private void Flow_MouseUp(object sender, MouseEventArgs e)
		{
			bool isUpdated = false;
			if ((m_sptFlow.PointedItem is Node) && (m_activeNodeNbr != -1))
			{
				var sptNodeMoved = (SetpointNode) m_sptFlow.Nodes[m_activeNodeNbr];

				if (m_overlapNodeNbr != -1)
				{
					var node = (SetpointNode) m_sptFlow.Nodes[m_overlapNodeNbr];
					node.FillColor = SystemColors.Control;

					// Work out what setpoints we are dealing with.
					int setpointSrc = int.Parse(sptNodeMoved.SetpointCommandSuffix.Substring(1), NumberFormatInfo.InvariantInfo);
					int setpointDst = int.Parse(node.SetpointCommandSuffix.Substring(1), NumberFormatInfo.InvariantInfo);

					switch (m_dropMode)
					{
						case DropMode.Insert:
							m_setpoints.MoveSetpoint(setpointSrc, setpointDst);
							isUpdated = true;
							break;
						case DropMode.Swap:
							m_setpoints.SwapSetpoints(setpointSrc, setpointDst);
							isUpdated = true;
							break;
						default:
							break;
					}

					// made to update source and desination controls.
					m_previousNode = GetCurrentNode();
					m_currentSetpoint = m_setpoints.GetSetpoint(node.SetpointCommandSuffix);
					LoadData();
				}

				m_overlapNodeNbr = -1;
				m_activeNodeNbr = -1;

				if (isUpdated)
				{
					DrawFlowChart();
				}
			}
		}

		/// <summary>
		/// Returns the first chart node whose suffix matches the current setpoint, ignoring case.
		/// It returns null when no setpoint is current or when that setpoint has no node, for
		/// example because its kind is OFF.
		/// </summary>
		private SetpointNode GetCurrentNode()
		{
			SetpointNode current = null;

			if (m_currentSetpoint != null)
			{
				IEnumerable<SetpointNode> nodes = from SetpointNode sptNode in m_sptFlow.Nodes
				                                  where string.Compare(sptNode.SetpointCommandSuffix, m_currentSetpoint.CommandSuffix, StringComparison.OrdinalIgnoreCase) == 0
				                                  select sptNode;

				foreach (SetpointNode node in nodes)
				{
					current = node;
					break;
				}
			}
			return current;
		}

		/// <summary>
		/// Replaces the control's items with the command's human-readable parameter names. Only
		/// ListBox and ComboBox are accepted; any other ListControl throws ApplicationException.
		/// </summary>
		private static void LoadListControl(ListControl listControl, SerialCommandList command)
		{
			var listBox = listControl as ListBox;
			if (listBox != null)
			{
				listBox.BeginUpdate();
				listBox.Items.Clear();
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
				listBox.EndUpdate();
			}
			else
			{
				var c = listControl as ComboBox;

				if (c != null)
				{
					c.BeginUpdate();
					c.Items.Clear();
					c.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
					c.EndUpdate();
				}
				else
				{
					throw new ApplicationException("Control type must be a listbox or combobox");
				}
			}
		}

		/// <summary>
		/// With no current setpoint, or kind OFF, every detail field is disabled. GROSS and NET
		/// enable fields case by case. Any other kind leaves the enabled states as they were.
		/// </summary>
		private void SetControlStates()
		{
			if (m_currentSetpoint == null)
			{
				txtValueWt.Enabled = false;
				cmb_SP_SOURCE.Enabled = false;
				cmbTrip.Enabled = false;
				txtBandVal.Enabled = false;
				hysteresis.Enabled = false;
				preactType.Enabled = false;
				preactValue.Enabled = false;
				cmbPushPrint.Enabled = false;
				digitalOutputCard.Enabled = false;
				digitalOutputPoint.Enabled = false;
				digitalOutputSense.Enabled = false;
				chkEnable.Enabled = false;
				aliasTextBox.Enabled = false;
			}
			else
			{
				switch (((SerialCommandList) m_currentSetpoint["IQ3.SP.KIND"]).MachineValue)
				{
					case "OFF":
						txtValueWt.Enabled = false;
						cmb_SP_SOURCE.Enabled = false;
						cmbTrip.Enabled = false;
						txtBandVal.Enabled = false;
						hysteresis.Enabled = false;
						preactType.Enabled = false;
						preactValue.Enabled = false;
						cmbPushPrint.Enabled = false;
						digitalOutputCard.Enabled = false;
						digitalOutputPoint.Enabled = false;
						digitalOutputSense.Enabled = false;
						chkEnable.Enabled = false;
						aliasTextBox.Enabled = false;
						break;
					case "GROSS":
					case "NET":
						txtValueWt.Enabled = true;
						cmb_SP_SOURCE.Enabled = true;
						cmbTrip.Enabled = true;
						var trip = ((SerialCommandList) m_currentSetpoint["IQ3.SP.TRIP"]).MachineValue;

						// HIGHER and LOWER trips use hysteresis. Any other trip value uses the
						// band value instead, so exactly one of the two boxes is enabled.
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

						preactType.Enabled = true;

						if (string.Compare(((SerialCommandList) m_currentSetpoint["IQ3.SP.PREACT"]).MachineValue, "ON", StringComparison.OrdinalIgnoreCase) == 0)
						{
							preactValue.Enabled = true;
						}
						else
						{
							preactValue.Enabled = false;
						}

						cmbPushPrint.Enabled = true;
						digitalOutputCard.Enabled = true;

						// The point list is only enabled while a card other than NONE is chosen.
						string dSlot = m_currentSetpoint["IQ3.SP.DSLOT"].ToString();
						digitalOutputPoint.Enabled = string.Compare(dSlot, STR_NONE, StringComparison.OrdinalIgnoreCase) != 0;
						digitalOutputSense.Enabled = true;
						aliasTextBox.Enabled = true;
						chkEnable.Enabled = true;
						break;
				}
			}
		}

		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		/// <summary>
		/// Runs once: the timer is switched off before the first chart is drawn.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			timer1.Enabled = false;
			DrawFlowChart();
		}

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
			// Insert and swap behave as a pair: pushing one un-pushes the other and sets
			// m_dropMode, which Flow_MouseUp reads on the next drop.
			if (e.button == m_insertModeButton)
			{
				m_dropMode = DropMode.Insert;
				e.button.Pushed = true;
				m_swapModeButton.Pushed = false;

				try
				{
					((IChildStatus)m_parentToolbar).UpdateStatusText(EVTADOR.Revolution.rev1280.v310.cyleDex3.Properties.Resources.SetpointsControl_SetpointsControl_Insert);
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

		/// <summary>
		/// Maps the check state to the machine value ON or OFF and stores its human-readable form,
		/// the same form the list controls write.
		/// </summary>
		private void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
		{
			if (m_isLoading == false && m_currentSetpoint != null && box != null)
			{
				var sc = (SerialCommandList) m_currentSetpoint[parameter];
				sc.Value = sc.ParameterList.GetHumanReadable(box.Checked ? "ON" : "OFF");
			}
		}

		/// <summary>
		/// Writes the control's displayed text into the command. m_isLoading keeps LoadData's own
		/// selection changes from writing back.
		/// </summary>
		private void HandleListControlIndexChange(ListControl control, string command)
		{
			if (m_isLoading == false && m_currentSetpoint != null && control != null)
			{
				m_currentSetpoint[command].Value = control.Text;
			}
		}

		/// <summary>
		/// The text is parsed in the current culture. If parsing or the setter throws, the model
		/// keeps its last accepted value and an "Invalid Value" icon is shown to the left of the
		/// box.
		/// </summary>
		private void HandleDoubleTextChanged(TextBox box, string command)
		{
			if (m_isLoading == false && m_currentSetpoint != null && box != null)
			{
				try
				{
					m_currentSetpoint[command].Value = double.Parse(box.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(box, string.Empty);
				}
				catch (Exception)
				{
					ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
					ErrorProvider1.SetError(box, "Invalid Value");
				}
			}
		}

		private void HandleStringTextChanged(TextBox box, string command)
		{
			if (m_isLoading == false && m_currentSetpoint != null && box != null)
			{
				try
				{
					m_currentSetpoint[command].Value = box.Text;
					ErrorProvider1.SetError(box, string.Empty);
				}
				catch (Exception)
				{
					ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
					ErrorProvider1.SetError(box, "Invalid Value");
				}
			}
		}

		/// <summary>
		/// This fixes a bug where a string will be displayed in a control which
		/// does not satisfy the serial commands validation rule.
		/// </summary>
		/// <param name="box"></param>
		/// <param name="command"></param>
		private void HandleValueLeave(TextBox box, string command)
		{
			if (m_isLoading == false && m_currentSetpoint != null && box != null)
			{
				box.Text = m_currentSetpoint[command].ToString(CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(box, string.Empty);
			}
		}

		/// <summary>
		/// Fills every detail control from the current setpoint. m_isLoading is held true
		/// throughout so the change handlers raised by filling the controls do not write back into
		/// the setpoint.
		/// </summary>
		private void LoadData()
		{
			m_isLoading = true;

			if (m_indicator != null)
			{
				if (m_currentSetpoint != null)
				{
					lblSptNumber.Text = m_currentSetpoint.CommandSuffix;

					// Kind
					LoadListControl(cboKind, (SerialCommandList) m_currentSetpoint["IQ3.SP.KIND"]);
					// Each list is filled first and then selected by exact match on the command's
					// text. When there is no match, the index becomes -1 and nothing is selected.
					cboKind.SelectedIndex = cboKind.FindStringExact(m_currentSetpoint["IQ3.SP.KIND"].ToString());

					// Value
					txtValueWt.Text = m_currentSetpoint["IQ3.SP.VALUE"].ToString(CultureInfo.CurrentCulture);

					// Source
					LoadListControl(cmb_SP_SOURCE, (SerialCommandList) m_currentSetpoint["IQ3.SP.SOURCE"]);
					cmb_SP_SOURCE.SelectedIndex = cmb_SP_SOURCE.FindStringExact(m_currentSetpoint["IQ3.SP.SOURCE"].ToString());

					// Trip
					LoadListControl(cmbTrip, (SerialCommandList) m_currentSetpoint["IQ3.SP.TRIP"]);
					cmbTrip.SelectedIndex = cmbTrip.FindStringExact(m_currentSetpoint["IQ3.SP.TRIP"].ToString());

					// Band value
					txtBandVal.Text = m_currentSetpoint["IQ3.SP.BANDVAL"].ToString(CultureInfo.CurrentCulture);

					// Hysteresis
					hysteresis.Text = m_currentSetpoint["IQ3.SP.HYSTER"].ToString(CultureInfo.CurrentCulture);

					// Preact
					LoadListControl(preactType, (SerialCommandList) m_currentSetpoint["IQ3.SP.PREACT"]);
					preactType.SelectedIndex = preactType.FindStringExact(m_currentSetpoint["IQ3.SP.PREACT"].ToString());

					// Preact Value
					preactValue.Text = m_currentSetpoint["IQ3.SP.PREVAL"].ToString(CultureInfo.CurrentCulture);

					// Push/Print
					LoadListControl(cmbPushPrint, (SerialCommandList) m_currentSetpoint["IQ3.SP.PSHPRINT"]);
					cmbPushPrint.SelectedIndex = cmbPushPrint.FindStringExact(m_currentSetpoint["IQ3.SP.PSHPRINT"].ToString());

					// Digital Output Card
					digitalOutputCard.Items.Clear();
					digitalOutputPoint.Items.Clear();

					// The card list always starts with the NONE entry. Card 0 is added only when
					// at least one of digital I/O points 1 to 4 is configured as a setpoint
					// output; cards 1 and 2 are always added.
					string strNONE = ((SerialCommandList) m_currentSetpoint["IQ3.SP.DSLOT"]).ParameterList.GetHumanReadable(STR_NONE);

					digitalOutputCard.Items.Add(strNONE);
					digitalOutputPoint.Items.Add(strNONE);

					string machineValue = ((SerialCommandList) m_currentSetpoint["IQ3.SP.DSLOT"]).MachineValue;
					string humanValue = ((SerialCommandList) m_currentSetpoint["IQ3.SP.DSLOT"]).ParameterList.GetHumanReadable(machineValue);
					digitalOutputCard.SelectedIndex = digitalOutputCard.FindString(humanValue);
					string CMDDigitalIO = m_indicator.DigitalIo.CommandSuffix;
					int j = 4;

					for (int i = 0; i < j; i++)
					{
						// For i from 0 to 3, this produces the names "IQ3.DIO.1#0" through
						// "IQ3.DIO.4#0".
						string parameter = string.Format("IQ3.DIO.{0}#0", i + 1, CMDDigitalIO);
						string value = ((SerialCommandList) m_indicator.DigitalIo[parameter]).MachineValue;

						if (string.Compare(STR_DIO_SETPOINT, value, StringComparison.OrdinalIgnoreCase) == 0)
						{
							digitalOutputCard.Items.Add(((SerialCommandList) m_currentSetpoint["IQ3.SP.DSLOT"]).ParameterList.GetHumanReadable("0"));
							break;
						}
					}

					digitalOutputCard.Items.Add(((SerialCommandList) m_currentSetpoint["IQ3.SP.DSLOT"]).ParameterList.GetHumanReadable("1"));
					digitalOutputCard.Items.Add(((SerialCommandList) m_currentSetpoint["IQ3.SP.DSLOT"]).ParameterList.GetHumanReadable("2"));

					// For card 0, the point list holds NONE plus only those points configured for
					// setpoints; if points 2 and 4 qualify, it shows NONE, 2 and 4. For cards 1
					// and 2, LoadListControl clears the list and replaces it with the full DIGOUT
					// list.
					if (string.Compare("0", machineValue, StringComparison.OrdinalIgnoreCase) == 0)
					{
						j = 4;
						for (int i = 0; i < j; i++)
						{
							string parameter = string.Format("IQ3.DIO.{0}#0", i + 1, CMDDigitalIO);
							string value = ((SerialCommandList) m_indicator.DigitalIo[parameter]).MachineValue;

							if (string.Compare(STR_DIO_SETPOINT, value, StringComparison.OrdinalIgnoreCase) == 0)
							{
								digitalOutputPoint.Items.Add(((SerialCommandList) m_currentSetpoint["IQ3.SP.DIGOUT"]).ParameterList.GetHumanReadable(string.Format("{0}", i + 1)));
							}
						}
					}
					else if (string.Compare("1", machineValue, StringComparison.OrdinalIgnoreCase) == 0)
					{
						LoadListControl(digitalOutputPoint, (SerialCommandList) m_currentSetpoint["IQ3.SP.DIGOUT"]);
					}
					else if (string.Compare("2", machineValue, StringComparison.OrdinalIgnoreCase) == 0)
					{
						LoadListControl(digitalOutputPoint, (SerialCommandList) m_currentSetpoint["IQ3.SP.DIGOUT"]);
					}

					// The card selection is made again here, once the card list is complete,
					// replacing the earlier FindString choice.
					digitalOutputCard.SelectedIndex = digitalOutputCard.FindStringExact(m_currentSetpoint["IQ3.SP.DSLOT"].ToString());
					digitalOutputPoint.SelectedIndex =
						digitalOutputPoint.FindStringExact(m_currentSetpoint["IQ3.SP.DIGOUT"].ToString());

					//Digital output sense
					LoadListControl(digitalOutputSense, (SerialCommandList) m_currentSetpoint["IQ3.SP.SENSE"]);
					digitalOutputSense.SelectedIndex =
						digitalOutputSense.FindStringExact(m_currentSetpoint["IQ3.SP.SENSE"].ToString());

					// Alias
					var alias = m_currentSetpoint["IQ3.SP.ALIAS"].ToString();
					// An empty alias or the bare "SETPT" is replaced with "SETPT" plus the suffix
					// without '#', so setpoint "#3" gets "SETPT3". This writes into the setpoint
					// even while loading.
					if (alias.Length == 0 || alias.Equals("SETPT"))
					{
						// Update alias.
						var aliasDefault = "SETPT" + m_currentSetpoint.CommandSuffix.TrimStart('#');
						m_currentSetpoint["IQ3.SP.ALIAS"].Value = aliasDefault;
					}
					aliasTextBox.Text = m_currentSetpoint["IQ3.SP.ALIAS"].ToString(CultureInfo.CurrentCulture);

					// enable
					chkEnable.Checked = String.Compare("ON", ((SerialCommandList)m_currentSetpoint["IQ3.SP.ENABLE"]).MachineValue, StringComparison.OrdinalIgnoreCase) == 0;

					SetControlStates();
				}
			}
			m_isLoading = false;
		}

		private void txtBandVal_Leave(object sender, EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "IQ3.SP.BANDVAL");
		}

		private void txtBandVal_TextChanged(object sender, EventArgs e)
		{
			HandleDoubleTextChanged(sender as TextBox, "IQ3.SP.BANDVAL");
		}

		private void txtValueWt_Leave(object sender, EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "IQ3.SP.VALUE");
		}

		private void txtValueWt_TextChanged(object sender, EventArgs e)
		{
			HandleDoubleTextChanged(sender as TextBox, "IQ3.SP.VALUE");
		}

		private void preactType_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SP.PREACT");
			// Changing the preact type re-runs SetControlStates so the preact value box follows
			// the ON state.
			if (!m_isLoading) SetControlStates();
		}

		private void preactValue_Leave(object sender, EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "IQ3.SP.PREVAL");
		}

		private void preactValue_TextChanged(object sender, EventArgs e)
		{
			HandleDoubleTextChanged(sender as TextBox, "IQ3.SP.PREVAL");
		}

		private void hysteresis_Leave(object sender, EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "IQ3.SP.HYSTER");
		}

		private void hysteresis_TextChanged(object sender, EventArgs e)
		{
			HandleDoubleTextChanged(sender as TextBox, "IQ3.SP.HYSTER");
		}

		private void aliasTextBox_Leave(object sender, EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "IQ3.SP.ALIAS");
		}

		private void aliasTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleStringTextChanged(sender as TextBox, "IQ3.SP.ALIAS");
		}

		private void chkEnable_CheckedChanged(object sender, EventArgs e)
		{
			HandleCheckBoxChange_ON_OFF(sender as CheckBox, "IQ3.SP.ENABLE");
		}

		private void cmbPushPrint_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SP.PSHPRINT");
		}

		private void cmbTrip_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SP.TRIP");
			// A trip change re-runs SetControlStates so the band and hysteresis boxes swap their
			// enabled state.
			if (!m_isLoading) SetControlStates();
		}

		private void digitalOutputCard_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SP.DSLOT");
			// A card change reloads the whole form so the point list is rebuilt for the new card.
			if (!m_isLoading) LoadData();
		}

		private void digitalOutputPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SP.DIGOUT");
		}

		private void digitalOutputSense_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SP.SENSE");
		}

		private void cmb_SP_SOURCE_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SP.SOURCE");
		}

		/// <summary>
		/// Numbers outside 1 to 4 are ignored. Otherwise the given setpoint becomes current, even
		/// if its kind is OFF, and the form and chart are refreshed.
		/// </summary>
		private void Update_Up_Down_Setpoint(int sptNumber)
		{
			if (sptNumber > 0 && sptNumber <= SETPOINT_COUNT)
			{
				m_currentSetpoint = m_setpoints.GetSetpoint(sptNumber);
				LoadData();
				DrawFlowChart();
			}
		}

		/// <summary>
		/// The number comes from lblSptNumber with '#' removed and wraps from 4 to 1. When the
		/// label is empty because no setpoint is current, the parse fails and nothing happens.
		/// </summary>
		private void btn_Up_Click(object sender, EventArgs e)
		{
			int sptNumber;
			if (int.TryParse(lblSptNumber.Text.Replace("#", ""), out sptNumber))
			{
				sptNumber++;
				if (sptNumber > SETPOINT_COUNT) sptNumber = 1;
				Update_Up_Down_Setpoint(sptNumber);
			}
		}

		/// <summary>
		/// Wraps from 1 back to 4, mirroring btn_Up_Click.
		/// </summary>
		private void btn_down_Click(object sender, EventArgs e)
		{
			int sptNumber;
			if (int.TryParse(lblSptNumber.Text.Replace("#", ""), out sptNumber))
			{
				sptNumber--;
				if (sptNumber < 1) sptNumber = SETPOINT_COUNT;
				Update_Up_Down_Setpoint(sptNumber);
			}
		}

		/// <summary>
		/// Opening the Details tab with no setpoint chosen selects setpoint 1, so the form never
		/// shows empty controls there.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_currentSetpoint == null && tabControl1.SelectedTab == tabPage1)
			{
				Update_Up_Down_Setpoint(1);
			}
		}

		private void cboKind_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The combo shows human-readable names, so the text is turned back into a machine
			// value before the kind is changed. The form and chart are then rebuilt, because the
			// kind decides both which fields are enabled and whether the setpoint has a node.
			Trace.WriteLine(cboKind.Text);

			if (m_currentSetpoint != null && !m_isLoading)
			{
				var c = (SerialCommandList) m_currentSetpoint["IQ3.SP.KIND"];

				// Change setpoint kind.
				m_currentSetpoint.ChangeSetpointKind(c.ParameterList.GetMachineReadable(cboKind.Text));

				LoadData();
				DrawFlowChart();
			}
		}

		#endregion

		#region Nested type: DropMode

		/// <summary>
		/// Chooses what Flow_MouseUp does when a dragged node is dropped on another node: Insert
		/// calls MoveSetpoint and Swap calls SwapSetpoints.
		/// </summary>
		private enum DropMode
		{
			Insert,
			Swap,
		}

		#endregion
	}
}

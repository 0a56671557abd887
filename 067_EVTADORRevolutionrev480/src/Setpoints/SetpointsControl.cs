namespace EVTADOR.Revolution.rev480.v311.Setpoints
{
	using System.Collections;
	using Lassalle.Flow;
    
    using Base;
    using Interfaces;
    using Library;
    using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;

	/// <summary>
	/// Set Point Controls
	/// </summary>
	public class SetpointsControl : System.Windows.Forms.UserControl, IChildView, IChildPrint, IChildSync, IReloadDefaults
	{
		#region Constructors
		/// <summary>
		/// The class constructor
		/// </summary>
		/// <param name="indicator">the dialog's indicator</param>
		public SetpointsControl(Indicator indicator)
		{
			InitializeComponent();
			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			m_indicator = indicator;
			m_setpoints = m_indicator.Setpoints;
			LoadData();

			// Drawing waits for the first timer tick because the node layout depends on the chart
			// width.
			timer1.Enabled = true;
		}
		/// <summary>
		/// The class constructor
		/// </summary>
		/// <param name="indicator">the dialog's indicator</param>
		/// <param name="parentToolbar">the parent toolbar</param>
		public SetpointsControl(Indicator indicator, IParentToolbar parentToolbar) : this(indicator)
		{
			if (parentToolbar != null)
			{
				m_parentToolbar = parentToolbar;
				m_parentToolbar.ToolBarButtonClicked += new ToolBarButtonClickedEventHandler(ToolBarButton_Clicked);

				this.m_seperatorButton = new ToolBarButton();
				this.m_seperatorButton.Style = ToolBarButtonStyle.Separator;

				try
				{
					// Each image is added on its own so one failure leaves the other buttons their
					// images; an index left at -1 means no image.
					this.m_imageIdxFreeLinks = m_parentToolbar.AddImage(imlParentToolbar.Images[0], Color.Transparent);
				}
				catch
				{
				}

				try
				{
					this.m_imageIdxInsertMode = m_parentToolbar.AddImage(imlParentToolbar.Images[2], Color.Transparent);
				}
				catch
				{
				}

				try
				{
					this.m_imageIdxSwapMode = m_parentToolbar.AddImage(imlParentToolbar.Images[3], Color.Transparent);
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

				m_insertModeButton = new ToolBarButton();
				m_insertModeButton.Style = ToolBarButtonStyle.ToggleButton;
				m_insertModeButton.ToolTipText = "Insert Mode";
				// Insert mode is pushed at start, matching the default value of m_dropMode.
				m_insertModeButton.Pushed = true;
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


				m_parentToolbar.AddToolbarButton(m_seperatorButton);
				m_parentToolbar.AddToolbarButton(m_viewFreeRunningLinksButton);

				m_parentToolbar.AddToolbarButton(m_insertModeButton);
				m_parentToolbar.AddToolbarButton(m_swapModeButton);
			}
		}
		#endregion

		#region Event Handlers - private
		/// <summary>
		/// Starts the process for adding a new setpoint
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			// Display Add Setpoint form to user to allow user to select setpoint type
			using (SetpointAddForm form = new SetpointAddForm(m_setpoints))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					string spt = form.SelectedSetpointType;
					// Get first free setpoint
					Setpoint newSetpoint = m_setpoints.GetFirstFreeSetpoint();
					if (newSetpoint != null)
					{
						m_currentSetpoint = newSetpoint;
						// The new setpoint takes the kind chosen in the dialog; if no setpoint is
						// free the dialog result is dropped and the screen is only reloaded.
						m_currentSetpoint.ChangeSetpointKind(spt);

					}
					LoadData();
					DrawFlowChart();
				}
			}
		}
		/// <summary>
		/// Deletes the currently selected setpoint. Inplies that the setpoint
		/// is turned off
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
			{
				return;
			}
			// Removing a setpoint only sets its kind to OFF, which drops it from the chart.
			m_currentSetpoint.ChangeSetpointKind("OFF");
			LoadData();
			DrawFlowChart();
		}
		/// <summary>
		/// An entry in the cboKind control was selected by the user
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void cboKind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Trace.WriteLine(cboKind.Text);
			if (m_currentSetpoint != null && !m_isLoading)
			{
				// LoadData refills cboKind, which raises this handler again; m_isLoading stops
				// that second call.
				SerialCommandList sc = (SerialCommandList)m_currentSetpoint["SP.KIND"];

				// The combo box shows human-readable text; the kind is changed using its
				// machine-readable form.
				m_currentSetpoint.ChangeSetpointKind(sc.ParameterList.GetMachineReadable(cboKind.Text));
				LoadData();
				DrawFlowChart();
			}
		}
		/// <summary>
		/// The Batch checkbox was checked or unchecked by the user
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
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
			// Batch sequence is stored in human-readable form, converted from the machine values
			// ON and OFF.
			if (batchCheckBox.Checked)
			{
				m_currentSetpoint["SP.BATSEQ"].Value = ((SerialCommandList)m_currentSetpoint["SP.BATSEQ"]).ParameterList.GetHumanReadable("ON");
			}
			else
			{
				m_currentSetpoint["SP.BATSEQ"].Value = ((SerialCommandList)m_currentSetpoint["SP.BATSEQ"]).ParameterList.GetHumanReadable("OFF");
			}
			SetControlStates();
			// The chart is redrawn because the batch flag moves the node between the batch chain
			// and the free-running rows.
			DrawFlowChart();
		}
		/// <summary>
		/// The push accum combobox was selected by the user
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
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
			m_currentSetpoint["SP.PUSHAC"].Value = cmbPushAccum.Text;
		}
		/// <summary>
		/// The push print combobox was selected by the user
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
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
			m_currentSetpoint["SP.PUSHPR"].Value = cmbPushPrint.Text;
		}
		/// <summary>
		/// The trip combobox was selected by the user
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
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
			m_currentSetpoint["SP.TRIP"].Value = cmbTrip.Text;
			// Trip is re-read by SetControlStates after it changes.
			SetControlStates();
		}
		/// <summary>
		/// The digitalOutputPoint listbox was selected by the user
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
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


        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }

        /// <summary>
		/// Constructs the flow chart displayed in the right side of the dialog window.
		/// </summary>
		private void DrawFlowChart()
		{
			if (m_SptFlow == null)
			{
				m_SptFlow = new AddFlow();
				m_SptFlow.Parent = Panel4;
				m_SptFlow.Dock = DockStyle.Fill;
				m_SptFlow.AutoScroll = true;
				m_SptFlow.BackColor = SystemColors.Window;

				m_SptFlow.CanLabelEdit = false;
				m_SptFlow.CanSizeNode = false;
				m_SptFlow.CanStretchLink = false;
				m_SptFlow.CanDrawLink = false;
				m_SptFlow.CanDrawNode = false;

				// Click, not a node selection event, drives selection; Flow_AfterNodeSelect reads
				// SelectedItem itself.
				m_SptFlow.Click += new System.EventHandler(this.Flow_AfterNodeSelect);
				m_SptFlow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Flow_MouseDown);
				m_SptFlow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Flow_MouseUp);
				m_SptFlow.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Flow_MouseMove);

				m_SptFlow.DefLinkProp.ArrowDst.Style = ArrowStyle.Big;
				m_SptFlow.DefLinkProp.ArrowDst.Angle = ArrowAngle.Angular;
				m_SptFlow.DefLinkProp.ArrowDst.Filled = false;
				m_SptFlow.DefLinkProp.DrawColor = SystemColors.Highlight;
			}
			else
			{
				// Clearing the nodes on a redraw keeps the AddFlow control and its handlers, which
				// are only hooked up the first time.
				m_SptFlow.Nodes.Clear();
			}
			ArrayList aryBatch  = new ArrayList(8);
			ArrayList aryTarget = new ArrayList(8);
			ArrayList aryLinks  = new ArrayList(8);
			SetpointNode[] allNodes = new SetpointNode[8];

			int		maxLocationY	 = 10;

			int		batchLocY		 = 10;
			int		batchRowCount	 = 0;
			int		batchLineSep	 = 1;

			// Setpoints are numbered 1 to 8; allNodes is indexed from zero, so setpoint i lands in
			// slot i - 1.
			for (int i = 1; i <= SetpointCollection.MAX_SETPOINTS; i++)
			{
				Setpoint setpoint = m_setpoints.GetSetpoint(i);
				// Setpoints whose kind is OFF get no node and are left out of the chart.
				if (((SerialCommandList)setpoint["SP.KIND"]).MachineValue != "OFF")
				{
					SetpointNode node = new SetpointNode(setpoint.CommandSuffix, m_setpoints);

					allNodes[i-1] = node;
					if (Setpoint.IsBatchSetpoint(setpoint))
					{
						aryBatch.Add(node);
					}
					else
					{
						aryTarget.Add(node);
					}
				}
			}

			foreach (SetpointNode node in aryBatch)
			{
				// A batch node wraps when one more node after it would pass the chart width: with
				// 100-wide nodes at column 2 the right edge is -10 + 120*4 + 100 = 570, past a 520
				// panel, so node four starts a new row.
				if (batchRowCount > 0 && -10F + (node.Size.Width + 20F) * (batchRowCount + 2) + node.Size.Width > m_SptFlow.Size.Width)
				{
					batchLineSep++;
					// Each wrapped batch row sits 20 pixels plus one node height lower than the
					// last; the new row's first node is raised 10 pixels and the previous row's
					// last node lowered 10, so the link between them slants down.
					batchLocY = 10 + (20 * batchLineSep) + (int)(node.Size.Height) * (batchLineSep - 1);
					node.Location = new PointF(10, batchLocY - 10);
					// A wrap never happens on the first batch node, which would make the index -1:
					// the test above needs batchRowCount above zero, so the first node takes the
					// else branch even on a chart narrower than three nodes.
					SetpointNode prevNode = (SetpointNode)aryBatch[aryBatch.IndexOf(node) - 1];
					prevNode.Location = new PointF(prevNode.Location.X, prevNode.Location.Y + 10);
					// The wrapped node already fills column zero, so the next node goes in column
					// one.
					batchRowCount = 1;
				}
				else
				{
					node.Location = new PointF(10 + (node.Size.Width + 20F) * batchRowCount, batchLocY);
					batchRowCount++;
				}
				m_SptFlow.Nodes.Add(node);

				// Free-running nodes are placed 80 pixels below the bottom of the last batch row;
				// with no batch setpoints they start at y = 10.
				maxLocationY	= batchLocY + (int)node.Size.Height + 80;
			}

			int rowCount	 = 0;
			int targetLocY   = maxLocationY;
			int lineSep		 = 1;

			foreach (SetpointNode node in aryTarget)
			{
				if (-10F + (node.Size.Width + 20F) * (rowCount + 2) + node.Size.Width > m_SptFlow.Size.Width)
				{
					lineSep++;
					// Free-running rows step down the same way as batch rows but measure from
					// maxLocationY, and their first node is not offset by 10.
					targetLocY = maxLocationY + (20 * lineSep) + (int)(node.Size.Height) * (lineSep - 1);
					node.Location = new PointF(10, targetLocY);
					rowCount = 1;
				}
				else
				{
					node.Location = new PointF(10 + (node.Size.Width + 20F) * rowCount, targetLocY);
					rowCount++;
				}
				m_SptFlow.Nodes.Add(node);
			}
			// Batch nodes are chained in setpoint number order, 1 to 8, so the arrows show the
			// batch sequence.
			if (aryBatch.Count > 1)
			{
				for (int i = 0; i < aryBatch.Count; i++)
				{
					if ((i + 1) >= aryBatch.Count)
					{
						break;
					}
					Node from = (Node)aryBatch[i];
					Node to   = (Node)aryBatch[i + 1];
					Link link = new Link();
					link.Line = new Line(LineStyle.Point2Point, false, false);
					link.Selectable = false;
					m_SptFlow.AddLink(link, from, to);
				}
			}

			if (m_showFreeLinks)
			{
				foreach (SetpointNode node in aryTarget)
				{
					Link link = new Link();
					link.Line = new Line(LineStyle.Point2Point, false, false);
					link.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					link.DrawColor = Color.Green;
					link.Selectable = false;
					// A link from a node back to itself marks a free-running setpoint; these are
					// drawn only while the toolbar toggle is on.
					m_SptFlow.AddLink(link, node, node);
				}
			}
		}
		/// <summary>
		/// The enableList listbox was selected by the user
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void enableList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}
			if (m_currentSetpoint == null)
			{
				return;
			}
			m_currentSetpoint["SP.ENABLE"].Value = enableList.Text;
		}
		/// <summary>
		/// A setpoint node is selected in the flowchart
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void Flow_AfterNodeSelect(object sender, System.EventArgs e)
		{
			if (m_SptFlow.SelectedItem != null)
			{
				SetpointNode selectedNode = m_SptFlow.SelectedItem as SetpointNode;
				if (selectedNode !=  null)
				{
					// The previously selected node is found from m_currentSetpoint before it is
					// replaced, so its selected mark can be cleared.
					m_previousNode = GetCurrentNode();
					if (m_previousNode != null)
					{
						m_previousNode.NodeSelected = false;
					}

					selectedNode.NodeSelected = true;

					// The node is mapped back to its setpoint by command suffix, not by position
					// in the chart.
					m_currentSetpoint = m_setpoints.GetSetpoint(selectedNode.SetpointCommandSuffix);
					LoadData();
				}
			}
		}
		/// <summary>
		/// Mouse pointer is pressed while over the flowchart. This
		/// event determines if the mouse is pressed while over a setpoint
		/// node. If so save that index.
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void Flow_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (m_SptFlow.PointedItem != null && m_SptFlow.PointedItem is Lassalle.Flow.Node)
			{
				// A drag needs at least two nodes, since a lone node has nothing to drop on.
				if (m_SptFlow.Nodes.Count > 1)
				{
					SetpointNode node = (SetpointNode)m_SptFlow.PointedItem;
					bool found = false;
					int i = 0;
					while (i < m_SptFlow.Nodes.Count && !found)
					{
						if (((SetpointNode)m_SptFlow.Nodes[i]).Equals(node))
						{
							found = true;
						}
						else
						{
							i++;
						}
					}

					// Nodes are tracked by their index in m_SptFlow.Nodes, so the node list must
					// not change between mouse down and mouse up.
					m_ActiveNodeNbr = i;	 // save so that we know where the drag is initiated from
					// Raising the dragged node to the top keeps it drawn over the nodes it passes.
					node.ZOrder = (int)(m_SptFlow.Nodes.Count - 1); // set to top of stack
					m_SavedLocation = node.Location;	// so we know where to return if there is an invalid drop
				}
			}
		}

		/// <summary>
		/// Mouse pointer is being dragged while over the flowchart. This
		/// event determines if the mouse is being dragged over another setpoint
		/// node. If so, the node is highlighted to indicate that this node is
		/// a potential drop target.
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void Flow_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (m_ActiveNodeNbr > -1) // Node active
			{
				// Only the first node the dragged node overlaps becomes the target; the scan stops
				// at the first hit.
				SetpointNode activeNode = (SetpointNode)m_SptFlow.Nodes[m_ActiveNodeNbr];
				bool found = false;
				int  i = 0;
				int target = -1;
				while (i < m_SptFlow.Nodes.Count && !found )
				{
					SetpointNode node = (SetpointNode)m_SptFlow.Nodes[i];
					if (!node.Equals(activeNode))
					{
						if (activeNode.Rect.IntersectsWith(node.Rect))
						{
							target = i;
							break;
						}
					}
					i++;
				}
				if ((target != -1) || (m_OverlapNodeNbr != -1))
				{
					// The highlight changes only when the target changes, so moving over one node
					// does not repaint it on every mouse move.
					if (target != m_OverlapNodeNbr)
					{
						if (m_OverlapNodeNbr != -1)
						{
							SetpointNode prevNode = (SetpointNode)m_SptFlow.Nodes[m_OverlapNodeNbr];
							prevNode.FillColor = SystemColors.Control;
							prevNode.Refresh();
							m_OverlapNodeNbr = -1;
						}
						if (target != -1)
						{
							((SetpointNode)m_SptFlow.Nodes[target]).FillColor = Color.Gold;
							m_OverlapNodeNbr = target;
						}
					}
				}
			}
		}
		/// <summary>
		/// The mouse pointer was released. This
		/// event determines if the mouse is being released over another setpoint
		/// node. If so, the setpoint nodes are exchanged.
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void Flow_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool found = false;
			if ((m_SptFlow.PointedItem != null) && (m_SptFlow.PointedItem is Lassalle.Flow.Node))
			{
				if (m_ActiveNodeNbr != -1)
				{
					SetpointNode activeNode = (SetpointNode)m_SptFlow.Nodes[m_ActiveNodeNbr];

					for (int i = 0; i < m_SptFlow.Nodes.Count; i++)
					{
						SetpointNode node = (SetpointNode)m_SptFlow.Nodes[i];
						if (!node.Equals(activeNode))
						{
							if (activeNode.Rect.IntersectsWith(node.Rect))
							{
								break;
							}
						}
					}
					// The drop target is the last node highlighted during the move, not the node
					// under the pointer on release.
					if (m_OverlapNodeNbr != -1)
					{
						SetpointNode prevNode = (SetpointNode)m_SptFlow.Nodes[m_OverlapNodeNbr];
						prevNode.FillColor = SystemColors.Control;

						SetpointNode dropNode = new SetpointNode(prevNode.SetpointCommandSuffix, m_setpoints);
						dropNode.TheSetpoint = prevNode.TheSetpoint;

						// The command suffix is one prefix character followed by the setpoint
						// number, so Substring(1) yields the number, for example 3 from a
						// three-character suffix whose last two characters are "03"; a suffix
						// without digits after the first character throws here.
						int fromIndex = int.Parse(activeNode.SetpointCommandSuffix.Substring(1), System.Globalization.CultureInfo.InvariantCulture);
						int toIndex   = int.Parse(prevNode.SetpointCommandSuffix.Substring(1), System.Globalization.CultureInfo.InvariantCulture);

						// Insert moves the dragged setpoint to the target number and shifts the
						// others; swap exchanges the two.
						if (m_dropMode == eDropMode.eInsert)
						{
							m_setpoints.MoveSetpoint(fromIndex, toIndex);
							found = true;
						}
						else
						{
							m_setpoints.SwapSetpoints(fromIndex, toIndex);
							found = true;
						}
						m_previousNode = GetCurrentNode();
						// After the move the edited setpoint is the one now at the drop target's
						// number.
						m_currentSetpoint = m_setpoints.GetSetpoint(prevNode.SetpointCommandSuffix);
						LoadData();
					}
					// The drag state is cleared on every release over a node, whether or not a
					// drop happened.
					m_OverlapNodeNbr = -1;
					m_ActiveNodeNbr  = -1;
					// The chart is rebuilt only after a move or swap, since that changes the
					// setpoint numbers behind the nodes.
					if (found)
					{
						DrawFlowChart();
					}
				}
			}
		}
		/// <summary>
		/// Given the current selected setpoint, gets the node corresponding to it
		/// </summary>
		/// <returns>A Setpoint node object</returns>
		private SetpointNode GetCurrentNode()
		{
			SetpointNode node = null;

			if (m_currentSetpoint != null)
			{
				foreach (SetpointNode currNode in m_SptFlow.Nodes)
				{
					// Suffixes are compared without regard to case.
					if (string.Compare(currNode.SetpointCommandSuffix, m_currentSetpoint.CommandSuffix, true) == 0)
					{
						node = currNode;
						break;
					}
				}
			}
			return node;
		}
		/// <summary>
		/// The control lost focus. This check the new value and
		/// resets the control to the current value if the new value is invalid.
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void hysteresis_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
			{
				return;
			}
			// On leaving the box the text is reset to the stored value, so a rejected entry is
			// discarded.
			hysteresis.Text = m_currentSetpoint["SP.HYSTER"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}
		/// <summary>
		/// The control text has changed. Change the entry into
		/// the command set
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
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

			try
			{
				// Setting Value throws on text it rejects; the error icon then stays until a valid
				// value is typed.
				m_currentSetpoint["SP.HYSTER"].Value = hysteresis.Text;
				ErrorProvider1.SetError(hysteresis,""); 
			}
			catch (System.Exception)
			{
				ErrorProvider1.SetIconAlignment(hysteresis, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(hysteresis, "Invalid Value.");
			}
		}

		/// <summary>
		/// This method is called by the container dialog/form to handle
		/// requests for IChildPrint interfaces. Setpoints has an internal
		/// data member that must be printed so the setpoint control must
		/// make th request on behalf of its collection
		/// </summary>
		/// <param name="pc">The print controller</param>
		/// <returns>the print data</returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			string printData = "";

			// The collection is printed only if its type implements IChildPrint.
			if (m_setpoints.GetType().GetInterface("IChildPrint", true) != null)
			{
				printData = ((IChildPrint)m_setpoints).GetPrintData(pc);
			}
			return printData;
		}
		/// <summary>
		/// Interface IChildSync Implementation
		/// getidxFromIndicator. Gets the current values from the indicator
		/// </summary>
		/// <param name="indicatorComm">an indicator communication interface</param>
		/// <returns>action status</returns>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// Reading from the indicator runs only after the user agrees, yet the method returns
			// true either way.
			if (MessageBox.Show("This function may take an excessive amount of time to finish due to the number of parameters and setpoints. Do you wish to continue?", "Continue Upload?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				m_setpoints.GetFromIndicator(indicatorComm, true);
				LoadData();
				DrawFlowChart();
			}
			return true;
		}
		/// <summary>
		/// Interface IChildSync Implementation
		/// sendToIndicator. Sends the current idx values to the indicator
		/// </summary>
		/// <param name="indicatorComm">an indicator communication interface</param>
		/// <returns>action status</returns>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
            // The callback passed for download errors always returns false.
            DownloadErrorHandlerCallback downloadScreenErrHandler = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
            return m_setpoints.SendToIndicator(indicatorComm,downloadScreenErrHandler);
		}

		/// <summary>
		/// Sets the current view for this child form. This method is for
		/// Interface Implementation, IChild View
		/// </summary>
		/// <param name="newView">enum ViewType specifies the tyoe of view to use</param>
		void IChildView.SetView(ChildViewType newView)
		{
			SuspendLayout();
			if (newView == ChildViewType.ControllerGraphics)
			{
				// Switching to graphical disposes the text view so a later switch to text rebuilds
				// it with current data.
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
				// The text view is built once; while it exists, later text requests do not refresh
				// its contents.
				if (m_rtfTextView == null)
				{
					tabControl1.Visible = false;
					m_rtfTextView = new System.Windows.Forms.RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);

					string txt = m_setpoints.GetTextViewData();
					m_rtfTextView.Text = txt;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			ResumeLayout(true);
		}
		/// <summary>
		/// Interface IReloadDefaults implementation
		/// Reloads the default settings of the setpoints
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_setpoints).ReloadDefaults();
			// The chart is drawn before the data is loaded, the reverse of the other handlers.
			DrawFlowChart();
			LoadData();
		}
		#endregion

		#region Custom Methods - private
		/// <summary>
		/// Loads the dialogs data vaiables from the current setpoint
		/// </summary>
		private void LoadData()
		{
			// With no setpoint selected nothing is loaded and the controls keep their previous
			// text.
			if (null == m_currentSetpoint)
			{
				return;
			}

			if (null == m_indicator)
			{
				return;
			}

			// m_isLoading holds off the change handlers while controls are filled, so loading a
			// setpoint does not write its own values back or redraw the chart.
			m_isLoading = true;
			lblSptNumber.Text			= m_currentSetpoint.CommandSuffix;
			LoadListControl(cboKind, (SerialCommandList)m_currentSetpoint["SP.KIND"]);
			// FindStringExact returns -1 when the stored text is not in the list, which leaves the
			// combo box with no selection.
			cboKind.SelectedIndex		= cboKind.FindStringExact(m_currentSetpoint["SP.KIND"].ToString());

			txtValueWt.Text				= m_currentSetpoint["SP.VALUE"].ToString(System.Globalization.CultureInfo.CurrentCulture);

			LoadListControl(cmbTrip, (SerialCommandList)m_currentSetpoint["SP.TRIP"]);
			cmbTrip.SelectedIndex       = cmbTrip.FindStringExact(m_currentSetpoint["SP.TRIP"].ToString());
			hysteresis.Text				= m_currentSetpoint["SP.HYSTER"].ToString(System.Globalization.CultureInfo.CurrentCulture);
			preactValue.Text			= m_currentSetpoint["SP.PREACT"].ToString(System.Globalization.CultureInfo.CurrentCulture);

			batchCheckBox.Checked		= string.Compare("ON",((SerialCommandList)m_currentSetpoint["SP.BATSEQ"]).MachineValue ,true) == 0;
			pushTareCheckBox.Checked	= string.Compare("ON",((SerialCommandList)m_currentSetpoint["SP.PUSHTR"]).MachineValue, true) == 0;
			LoadListControl(cmbPushAccum,(SerialCommandList)m_currentSetpoint["SP.PUSHAC"]);
			cmbPushAccum.SelectedIndex  = cmbPushAccum.FindStringExact(m_currentSetpoint["SP.PUSHAC"].ToString());
			LoadListControl(cmbPushPrint, (SerialCommandList)m_currentSetpoint["SP.PUSHPR"]);
			cmbPushPrint.SelectedIndex  = cmbPushPrint.FindStringExact(m_currentSetpoint["SP.PUSHPR"].ToString());
			LoadListControl(digitalOutputPoint, (SerialCommandList)m_currentSetpoint["SP.DIGOUT"]);
			digitalOutputPoint.SelectedIndex  = digitalOutputPoint.FindStringExact(m_currentSetpoint["SP.DIGOUT"].ToString());

			LoadListControl(enableList, (SerialCommandList)m_currentSetpoint["SP.ENABLE"]);
			enableList.SelectedIndex    = enableList.FindStringExact(m_currentSetpoint["SP.ENABLE"].ToString());
			LoadListControl(waitStandstillList, (SerialCommandList)m_currentSetpoint["SP.WAITSS"]);
			waitStandstillList.SelectedIndex = waitStandstillList.FindStringExact(m_currentSetpoint["SP.WAITSS"].ToString());
			m_isLoading = false;
			// Control states are set after m_isLoading is cleared and also run when nothing is
			// loading.
			SetControlStates();
		}

		/// <summary>
		/// Helper for loading list controls
		/// </summary>
		/// <param name="listControl">the list control to load</param>
		/// <param name="command">the machine command which provides the data</param>
		private void LoadListControl(System.Windows.Forms.ListControl listControl, SerialCommandList command)
		{
			System.Windows.Forms.ListBox listBox = listControl as System.Windows.Forms.ListBox;
			if (listBox != null)
			{
				listBox.BeginUpdate();
				listBox.Items.Clear();
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				listBox.EndUpdate();
				return;
			}
			System.Windows.Forms.ComboBox comboBox = listControl as System.Windows.Forms.ComboBox;
			if (comboBox != null)
			{
				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				comboBox.EndUpdate();
				return;
			}
			// Only a ListBox or ComboBox can be filled; any other list control throws.
			throw new System.ApplicationException("Control type must be a listbox or combobox");
		}
		/// <summary>
		/// The control lost focus. This check the new value and
		/// resets the control to the current value if the new value is invalid.
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void preactValue_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
			{
				return;
			}
			preactValue.Text = m_currentSetpoint["SP.PREACT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// The control text has changed. Change the entry into
		/// the command set
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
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
				m_currentSetpoint["SP.PREACT"].Value = preactValue.Text;
				ErrorProvider1.SetError(preactValue,""); 
			}
			catch (System.Exception)
			{
				ErrorProvider1.SetIconAlignment(preactValue, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(preactValue, "Invalid Value.");
			}
		}
		/// <summary>
		/// Event handler for checking or unchecking the push tare
		/// checkbox
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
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

			if (pushTareCheckBox.Checked)
			{
				m_currentSetpoint["SP.PUSHTR"].Value = ((SerialCommandList)m_currentSetpoint["SP.PUSHTR"]).ParameterList.GetHumanReadable("ON");
			}
			else
			{
				m_currentSetpoint["SP.PUSHTR"].Value = ((SerialCommandList)m_currentSetpoint["SP.PUSHTR"]).ParameterList.GetHumanReadable("OFF");
			}
		}
		/// <summary>
		/// Updates the control states based upon the current kind of setpoint.
		/// </summary>
		private void SetControlStates()
		{
			if (m_currentSetpoint == null)
			{
				txtValueWt.Enabled			= false;
				cmbTrip.Enabled				= false;
				hysteresis.Enabled			= false;
				preactValue.Enabled			= false;
				batchCheckBox.Enabled		= false;
				pushTareCheckBox.Enabled	= false;
				cmbPushAccum.Enabled		= false;
				cmbPushPrint.Enabled		= false;
				digitalOutputPoint.Enabled  = false;
				return;
			}

			// Kinds not listed below leave the enabled states as they were.
			string kind = ((SerialCommandList)m_currentSetpoint["SP.KIND"]).MachineValue;
			switch (kind)
			{
				case "OFF":
					txtValueWt.Enabled			= false;
					cmbTrip.Enabled				= false;
					hysteresis.Enabled			= false;
					preactValue.Enabled			= false;
					batchCheckBox.Enabled		= false;
					pushTareCheckBox.Enabled	= false;
					cmbPushAccum.Enabled		= false;
					cmbPushPrint.Enabled		= false;
					digitalOutputPoint.Enabled  = false;
					break;
				case "GROSS":
				case "NET":
				case "-GROSS":
				case "-NET":
					txtValueWt.Enabled			= true;
					cmbTrip.Enabled				= true;
					hysteresis.Enabled			= true;
					preactValue.Enabled			= true;
					batchCheckBox.Enabled		= true;
					pushTareCheckBox.Enabled	= true;
					cmbPushAccum.Enabled		= true;
					cmbPushPrint.Enabled		= true;
					digitalOutputPoint.Enabled  = true;
					break;
				// A DELAY setpoint has a value but no trip, hysteresis, preact or batch flag.
				case "DELAY":
					txtValueWt.Enabled			= true;
					cmbTrip.Enabled				= false;
					hysteresis.Enabled			= false;
					preactValue.Enabled			= false;
					batchCheckBox.Enabled		= false;
					pushTareCheckBox.Enabled	= true;
					cmbPushAccum.Enabled		= true;
					cmbPushPrint.Enabled		= true;
					digitalOutputPoint.Enabled  = true;
					break;
			}
		}
		/// <summary>
		/// Updates the tile label based upon the configuration settings
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}
		/// <summary>
		/// The timeout completed. This methodis employed to
		/// allow changes to the dialog's size to appear before drawing the
		/// flowchart.
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The timer fires once: it is turned off before drawing, so the chart is first laid
			// out after the control has its final size.
			timer1.Enabled = false;
			DrawFlowChart();
		}
		/// <summary>
		/// Handles the ToolbarButtonClicked Event from the parent toolbar.
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void ToolBarButton_Clicked(object sender, ToolBarButtonClickedEventArgs e)
		{
			// Each click toggles whether free-running setpoints show their self links.
			if (e.button == m_viewFreeRunningLinksButton)
			{
				m_showFreeLinks = !m_showFreeLinks;
				DrawFlowChart();
			}
			if (e.button == m_insertModeButton)
			{
				m_dropMode = eDropMode.eInsert;
				// Insert and swap act as a pair of radio buttons: pressing one releases the other.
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
				m_dropMode = eDropMode.eSwap;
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
		/// A key was pressed in the value weight control
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void txtValueWt_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar != (char)Keys.Back)
			{
				// Typing stops once the text is one character longer than the digits of
				// MaxWeightValue, leaving room for a sign or decimal point; backspace is always
				// allowed.
				if (this.txtValueWt.Text.Length >= IndicatorChildBase.MaxWeightValue.ToString().Length + 1)
				{
					e.Handled = true;
				}
			}
		}
		/// <summary>
		/// The Value Weight control lost focus
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void txtValueWt_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null)
			{
				return;
			}
			txtValueWt.Text = m_currentSetpoint["SP.VALUE"].ToString(System.Globalization.CultureInfo.CurrentCulture);
		}
		/// <summary>
		/// The value weight control text changed
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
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
				// Any exception while storing the value is shown as out of range.
				m_currentSetpoint["SP.VALUE"].Value = txtValueWt.Text;
				ErrorProvider1.SetError(txtValueWt, "");
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtValueWt, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtValueWt, "Value out of range");
			}
		}
		/// <summary>
		/// The waitStandstill listbox was selected by the user
		/// </summary>
		/// <param name="sender">object which issued the event</param>
		/// <param name="e">the event information</param>
		private void waitStandstillList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}
			if (m_currentSetpoint == null)
			{
				return;
			}
			m_currentSetpoint["SP.WAITSS"].Value = waitStandstillList.Text;
		}
		/// <summary>
		/// Designer generated code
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
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.label19 = new System.Windows.Forms.Label();
			this.preactValue = new System.Windows.Forms.TextBox();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.waitStandstillList = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.enableList = new System.Windows.Forms.ComboBox();
			this.pushTareCheckBox = new System.Windows.Forms.CheckBox();
			this.batchCheckBox = new System.Windows.Forms.CheckBox();
			this.cmbPushPrint = new System.Windows.Forms.ComboBox();
			this.lblPushPrint = new System.Windows.Forms.Label();
			this.cmbPushAccum = new System.Windows.Forms.ComboBox();
			this.lblPushAccum = new System.Windows.Forms.Label();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.digitalOutputPoint = new System.Windows.Forms.ListBox();
			this.label27 = new System.Windows.Forms.Label();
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
			this.label11.Location = new System.Drawing.Point(232, 74);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(66, 16);
			this.label11.TabIndex = 30;
			this.label11.Text = "Hysteresis";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// hysteresis
			// 
			this.hysteresis.Location = new System.Drawing.Point(232, 90);
			this.hysteresis.Name = "hysteresis";
			this.hysteresis.Size = new System.Drawing.Size(192, 21);
			this.hysteresis.TabIndex = 31;
			this.hysteresis.TextChanged += new System.EventHandler(this.hysteresis_TextChanged);
			this.hysteresis.Leave += new System.EventHandler(this.hysteresis_Leave);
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
			this.lblValueWt.Size = new System.Drawing.Size(66, 18);
			this.lblValueWt.TabIndex = 12;
			this.lblValueWt.Text = "Value";
			this.lblValueWt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.label19);
			this.tabPage4.Controls.Add(this.preactValue);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(440, 334);
			this.tabPage4.TabIndex = 1;
			this.tabPage4.Text = "Preacts";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.Location = new System.Drawing.Point(12, 24);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(88, 16);
			this.label19.TabIndex = 7;
			this.label19.Text = "Preact Value";
			// 
			// preactValue
			// 
			this.preactValue.Location = new System.Drawing.Point(12, 40);
			this.preactValue.Name = "preactValue";
			this.preactValue.Size = new System.Drawing.Size(184, 21);
			this.preactValue.TabIndex = 5;
			this.preactValue.TextChanged += new System.EventHandler(this.preactValue_TextChanged);
			this.preactValue.Leave += new System.EventHandler(this.preactValue_Leave);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.waitStandstillList);
			this.tabPage5.Controls.Add(this.label2);
			this.tabPage5.Controls.Add(this.label22);
			this.tabPage5.Controls.Add(this.enableList);
			this.tabPage5.Controls.Add(this.pushTareCheckBox);
			this.tabPage5.Controls.Add(this.batchCheckBox);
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
			// waitStandstillList
			// 
			this.waitStandstillList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.waitStandstillList.Location = new System.Drawing.Point(231, 35);
			this.waitStandstillList.Name = "waitStandstillList";
			this.waitStandstillList.Size = new System.Drawing.Size(192, 21);
			this.waitStandstillList.TabIndex = 9;
			this.waitStandstillList.SelectedIndexChanged += new System.EventHandler(this.waitStandstillList_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(231, 19);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(192, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Wait Standstill";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label22
			// 
			this.label22.BackColor = System.Drawing.Color.Transparent;
			this.label22.Location = new System.Drawing.Point(21, 19);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(70, 16);
			this.label22.TabIndex = 0;
			this.label22.Text = "Enable";
			// 
			// enableList
			// 
			this.enableList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.enableList.Location = new System.Drawing.Point(21, 35);
			this.enableList.Name = "enableList";
			this.enableList.Size = new System.Drawing.Size(192, 21);
			this.enableList.TabIndex = 1;
			this.enableList.SelectedIndexChanged += new System.EventHandler(this.enableList_SelectedIndexChanged);
			// 
			// pushTareCheckBox
			// 
			this.pushTareCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.pushTareCheckBox.Location = new System.Drawing.Point(21, 98);
			this.pushTareCheckBox.Name = "pushTareCheckBox";
			this.pushTareCheckBox.Size = new System.Drawing.Size(80, 18);
			this.pushTareCheckBox.TabIndex = 3;
			this.pushTareCheckBox.Text = "Push Tare";
			this.pushTareCheckBox.UseVisualStyleBackColor = false;
			this.pushTareCheckBox.CheckedChanged += new System.EventHandler(this.pushTare_CheckedChanged);
			// 
			// batchCheckBox
			// 
			this.batchCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.batchCheckBox.Location = new System.Drawing.Point(21, 74);
			this.batchCheckBox.Name = "batchCheckBox";
			this.batchCheckBox.Size = new System.Drawing.Size(64, 18);
			this.batchCheckBox.TabIndex = 2;
			this.batchCheckBox.Text = "Batch";
			this.batchCheckBox.UseVisualStyleBackColor = false;
			this.batchCheckBox.CheckedChanged += new System.EventHandler(this.chkBatch_CheckedChanged);
			// 
			// cmbPushPrint
			// 
			this.cmbPushPrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPushPrint.Location = new System.Drawing.Point(21, 194);
			this.cmbPushPrint.Name = "cmbPushPrint";
			this.cmbPushPrint.Size = new System.Drawing.Size(192, 21);
			this.cmbPushPrint.TabIndex = 7;
			this.cmbPushPrint.SelectedIndexChanged += new System.EventHandler(this.cmbPushPrint_SelectedIndexChanged);
			// 
			// lblPushPrint
			// 
			this.lblPushPrint.BackColor = System.Drawing.Color.Transparent;
			this.lblPushPrint.Location = new System.Drawing.Point(21, 178);
			this.lblPushPrint.Name = "lblPushPrint";
			this.lblPushPrint.Size = new System.Drawing.Size(70, 16);
			this.lblPushPrint.TabIndex = 6;
			this.lblPushPrint.Text = "Push Print";
			this.lblPushPrint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbPushAccum
			// 
			this.cmbPushAccum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPushAccum.Location = new System.Drawing.Point(21, 146);
			this.cmbPushAccum.Name = "cmbPushAccum";
			this.cmbPushAccum.Size = new System.Drawing.Size(192, 21);
			this.cmbPushAccum.TabIndex = 5;
			this.cmbPushAccum.SelectedIndexChanged += new System.EventHandler(this.cmbPushAccum_SelectedIndexChanged);
			// 
			// lblPushAccum
			// 
			this.lblPushAccum.BackColor = System.Drawing.Color.Transparent;
			this.lblPushAccum.Location = new System.Drawing.Point(21, 130);
			this.lblPushAccum.Name = "lblPushAccum";
			this.lblPushAccum.Size = new System.Drawing.Size(192, 16);
			this.lblPushAccum.TabIndex = 4;
			this.lblPushAccum.Text = "Push Accumulator";
			this.lblPushAccum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.digitalOutputPoint);
			this.tabPage6.Controls.Add(this.label27);
			this.tabPage6.Location = new System.Drawing.Point(4, 22);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(440, 334);
			this.tabPage6.TabIndex = 3;
			this.tabPage6.Text = "Digital I/O";
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// digitalOutputPoint
			// 
			this.digitalOutputPoint.Location = new System.Drawing.Point(17, 40);
			this.digitalOutputPoint.Name = "digitalOutputPoint";
			this.digitalOutputPoint.Size = new System.Drawing.Size(192, 134);
			this.digitalOutputPoint.TabIndex = 10;
			this.digitalOutputPoint.SelectedIndexChanged += new System.EventHandler(this.digitalOutputPoint_SelectedIndexChanged);
			// 
			// label27
			// 
			this.label27.BackColor = System.Drawing.Color.Transparent;
			this.label27.Location = new System.Drawing.Point(17, 24);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(136, 16);
			this.label27.TabIndex = 9;
			this.label27.Text = "Digital Output Point";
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
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Clean-up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Handlers are removed here so the shared settings object and the parent toolbar
				// do not keep this control alive.
				m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if (m_SptFlow != null)
				{
					m_SptFlow.Click -= new System.EventHandler(this.Flow_AfterNodeSelect);
					m_SptFlow.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.Flow_MouseDown);
					m_SptFlow.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.Flow_MouseUp);
					m_SptFlow.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.Flow_MouseMove);
				}
				if (m_parentToolbar != null)
				{
					try
					{
						((IChildStatus)m_parentToolbar).UpdateStatusText("");
					}
					catch
					{
					}
					m_parentToolbar.ToolBarButtonClicked -= new ToolBarButtonClickedEventHandler(ToolBarButton_Clicked);

					// All toolbar buttons and images are removed in one try block, so a failure
					// stops the removals after it.
					try
					{
						m_parentToolbar.RemoveToolbarButton(m_viewFreeRunningLinksButton);
						m_parentToolbar.RemoveToolbarButton(m_seperatorButton);
						m_parentToolbar.RemoveToolbarButton(m_viewRelativeLinksButton);
						m_parentToolbar.RemoveToolbarButton(m_insertModeButton);
						m_parentToolbar.RemoveToolbarButton(m_swapModeButton);

						m_parentToolbar.RemoveImage(m_imageIdxFreeLinks);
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
		#endregion

		#region Member Data - private
		/// <summary>
		/// Holds the current setpoint this component is editing
		/// </summary>
		private Setpoint m_currentSetpoint;
		/// <summary>
		/// Defines the type of drop - member function
		/// </summary>
		private eDropMode m_dropMode;
		/// <summary>
		/// Holds the current setpoint node - at any one time, only one node may be active
		/// </summary>
		private int m_ActiveNodeNbr = -1;
		/// <summary>
		/// Holds the image index for the free running button
		/// </summary>
		private int m_imageIdxFreeLinks = -1;
		/// <summary>
		/// Holds the image index for the insert button
		/// </summary>
		private int m_imageIdxInsertMode = -1;
		/// <summary>
		/// Holds the image index for the swap button
		/// </summary>
		private int m_imageIdxSwapMode = -1;
		/// <summary>
		/// Holds the indexer for the setpoint node with which the
		/// active node is overlapping.
		/// </summary>
		private int	m_OverlapNodeNbr = -1;
		/// <summary>
		/// Holds the parent's indicator - used to extract needed data
		/// </summary>
		private Indicator           m_indicator;
		/// <summary>
		/// When something is coded to trigger updates to the data, these
		/// actions may trigger reentrancy in this class. This value is used
		/// to disable the update code causing reentrancy duriung control
		/// initializations only.
		/// </summary>
		private bool				m_isLoading;
		/// <summary>
		/// Holds a reference to the toolbars parent menu interface
		/// </summary>
		private IParentToolbar		m_parentToolbar;
		/// <summary>
		/// Holds a reference to the previous node in the updset flow chart
		/// </summary>
		private SetpointNode		m_previousNode;
		/// <summary>
		/// Used during drag and drop operations to indicate where the dragged node was originally located
		/// </summary>
		private System.Drawing.PointF	m_SavedLocation;
		/// <summary>
		/// Holds an enumerated list of setpoints, a member of the indicator - used
		/// to extract needed data
		/// </summary>
		private SetpointCollection  m_setpoints;
		/// <summary>
		/// Holds the current executable configuration settings
		/// </summary>
		private AppSettings			m_settings;
		/// <summary>
		/// Holds a boolean used to indicate whether or not to show unconnected
		/// setpoints in the flow chart
		/// </summary>
		private bool				m_showFreeLinks;

		/// <summary>				
		/// Required designer variable.
		/// </summary>				
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// A toolbar button which when selected will display setpoints that are not
		/// in the batch list
		/// </summary>
		private ToolBarButton m_viewFreeRunningLinksButton;
		/// <summary>
		/// A toolbar button which when selected will display only setpoints in the batch list
		/// </summary>
		private ToolBarButton m_viewRelativeLinksButton;
		/// <summary>
		/// A toolbar button which when selected indicates the flow chart should be
		/// in insert mode during drag and drop operations - inplies that during
		/// an operation, setpoints are moved and everything else is shifted to maintain
		/// the logical ordering of setpoints
		/// </summary>
		private ToolBarButton m_insertModeButton;
		/// <summary>
		/// A toolbar button which when selected indicates the flow chart should
		/// be in swap mode during drag and drop operations - implies that the
		/// dragged setpoint writes over the setpoint where the item is dropped
		/// </summary>
		private ToolBarButton m_swapModeButton;
		/// <summary>
		/// Seperates the view graphical button from the other setpoint toolbar buttons.
		/// </summary>
		private ToolBarButton m_seperatorButton;
		/// <summary>
		/// The text view -- used by the print facillities
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView;
		/// <summary>
		/// Holds the flow chart graphical component
		/// </summary>
		private Lassalle.Flow.AddFlow m_SptFlow;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		/// <summary>
		/// The dialog's upper left panel
		/// </summary>
		internal System.Windows.Forms.Panel Panel1;
		/// <summary>
		/// The dialog's title label
		/// </summary>
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		/// <summary>
		/// THe dialog's lower panel
		/// </summary>
		internal System.Windows.Forms.Panel Panel2;
		/// <summary>
		/// The batch checkbox
		/// </summary>
		internal System.Windows.Forms.CheckBox batchCheckBox;
		/// <summary>
		/// new setpoint button
		/// </summary>
		internal System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Label lblValueWt;
		private System.Windows.Forms.ComboBox cmbTrip;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbPushPrint;

		private System.Windows.Forms.Label lblPushPrint;
		private System.Windows.Forms.ComboBox cmbPushAccum;
		private System.Windows.Forms.Label lblPushAccum;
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
		private System.Windows.Forms.Label label11;
		internal System.Windows.Forms.TextBox hysteresis;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox preactValue;
		private System.Windows.Forms.ListBox digitalOutputPoint;
		private System.Windows.Forms.Label label27;

		internal System.Windows.Forms.CheckBox pushTareCheckBox;
		private System.Windows.Forms.Label label30;
		internal System.Windows.Forms.Label label22;
		internal System.Windows.Forms.ComboBox enableList;
		private System.Windows.Forms.ComboBox waitStandstillList;
		private System.Windows.Forms.Label label2;
		#endregion

		#region enums
		/// <summary>
		/// The enumerated values represent dragging modes for setpoints
		/// </summary>
		enum eDropMode
		{
			/// <summary>
			/// Insert dragged entry and shift everything else down
			/// </summary>
			eInsert = 0, 
			/// <summary>
			/// Exchange dragged entry with the one dropped on.
			/// </summary>
			eSwap   = 1
		}
		#endregion
	}
}

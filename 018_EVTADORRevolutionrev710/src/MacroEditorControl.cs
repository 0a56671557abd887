/*
 * A WinForms user control for editing the indicator's macros. The list on the left has one entry
 * per macro. Selecting an entry fills the start batch, macro type and prompt editors, and draws
 * that macro's keys as a chain of AddFlow nodes linked in key order. Clicking a node binds the
 * right-hand editors to that key. Dragging a node onto another one moves or swaps the two keys,
 * depending on the drop mode chosen with the buttons this control adds to the parent toolbar.
 * While fields are filled in code, m_isLoading keeps the editor change handlers from writing
 * values back into the macro.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Lassalle.Flow;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev710 
{
	public class MacroEditorControl : System.Windows.Forms.UserControl, IChildView,
		IReloadDefaults, IChildPrint, IChildSync
	{
		/// <summary>
		/// Separates the prompt number from its name in the cboPrompt entries.
		/// cboPrompt_SelectedIndexChanged splits on it to read the number back.
		/// </summary>
		const char PROMPT_DELIMITER = ':';
		#region local enums

		/// <summary>
		/// Decides what a drop does: Insert calls MoveMacroKeys and Swap calls SwapMacroKeys, with
		/// the dragged key and the target key as arguments.
		/// </summary>
		private enum DropMode {
			Insert = 0 ,
			Swap 
		}

		#endregion

		#region local variables
		private AppSettings m_settings;
		private System.Windows.Forms.RichTextBox m_rtfTextView = null;
		private Indicator m_indicator;
		private MacroCollection m_macros;
		private Macro m_currentMacro;
		/// <summary>
		/// Set while LoadData and LoadCurrentMacroKey fill the editors, so the SelectedIndexChanged
		/// and TextChanged handlers don't write those values back into the macro.
		/// </summary>
		private bool m_isLoading = false;
		/// <summary>
		/// The node whose key the right-hand editors edit. This control subscribes to its
		/// MacroTypeChanged event, so every place that replaces or clears this field unsubscribes
		/// first.
		/// </summary>
		private MacroNode m_selectedNode;
		//local toolbar
		private int m_insertModeImageIndex = -1;
		/// <summary>
		/// These image indexes stay -1 when BuildToolbar's AddImage call throws. In that case the
		/// buttons get no image, and Dispose passes the stored values to RemoveImage.
		/// </summary>
		private int m_swapModeImageIndex = -1;
		private int m_copyMacroImageIndex = -1;
		private MacroEditorControl.DropMode m_dropMode = MacroEditorControl.DropMode.Insert;
		//node dragging indexes
		private int m_activeNodeIndex = -1;
		/// <summary>
		/// m_activeNodeIndex is the chart index of the node pressed in Flow_MouseDown, or -1 when
		/// no drag is in progress. m_overlapNodeIndex is the node currently painted gold under it,
		/// or -1 when none is.
		/// </summary>
		private int m_overlapNodeIndex = -1;
		private IParentToolbar m_parentToolbar;
		private System.Windows.Forms.ToolBarButton m_insertModeButton;
		private System.Windows.Forms.ToolBarButton m_swapModeButton;
		private System.Windows.Forms.ToolBarButton m_seperatorButton;
		private System.Windows.Forms.ToolBarButton m_copyMacroButton;

		#endregion

		internal System.Windows.Forms.Panel Panel1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.Splitter splVSplitter;
		internal System.Windows.Forms.ListView lvwItems;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		private System.Windows.Forms.Panel editHost;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboStartBatch;
		private System.Windows.Forms.Label label2;
		private EVTADOR.Revolution.Library.SeparatorLine seperatorLine1;
		private System.Windows.Forms.ListBox lstMacroType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cboPrompt;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtTimeout;
		private EVTADOR.Revolution.Library.GradientLabel lblMacroKey;
		private System.Windows.Forms.ImageList imlParentToolbar;
		private Lassalle.Flow.AddFlow afChart;
		private System.ComponentModel.IContainer components;

		public MacroEditorControl(Indicator indicator, IParentToolbar parentToolbar)
		{
			InitializeComponent();
			m_settings = AppSettings.Create();
			m_settings.SettingsChanged +=new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);

			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
			
			m_parentToolbar = parentToolbar;
			BuildToolbar();

			m_indicator =indicator;
			m_macros =m_indicator.Macros;

			// Must run before the first list item is selected below. That selection raises
			// lvwItems_SelectedIndexChanged, which calls LoadData and DrawFlowChart on the chart.
			InitializeFlowChart();

			LoadList();
			if (lvwItems.Items.Count > 0)
			{
				lvwItems.Items[0].Selected =true;
			}
		}

		#region control building

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MacroEditorControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.afChart = new Lassalle.Flow.AddFlow();
			this.editHost = new System.Windows.Forms.Panel();
			this.lblMacroKey = new EVTADOR.Revolution.Library.GradientLabel();
			this.txtTimeout = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cboPrompt = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lstMacroType = new System.Windows.Forms.ListBox();
			this.seperatorLine1 = new EVTADOR.Revolution.Library.SeparatorLine();
			this.label2 = new System.Windows.Forms.Label();
			this.cboStartBatch = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.splVSplitter = new System.Windows.Forms.Splitter();
			this.lvwItems = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.imlParentToolbar = new System.Windows.Forms.ImageList(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.editHost.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(712, 36);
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
			this.lblTitle.Size = new System.Drawing.Size(712, 32);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = " Macro Editor";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.TileImage = false;
			this.lblTitle.TileImageIndex = 0;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.afChart);
			this.Panel2.Controls.Add(this.editHost);
			this.Panel2.Controls.Add(this.splVSplitter);
			this.Panel2.Controls.Add(this.lvwItems);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.DockPadding.All = 4;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(712, 524);
			this.Panel2.TabIndex = 2;
			// 
			// afChart
			// 
			this.afChart.AutoScroll = true;
			this.afChart.AutoScrollMinSize = new System.Drawing.Size(565, 623);
			this.afChart.BackColor = System.Drawing.Color.White;
			this.afChart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.afChart.Location = new System.Drawing.Point(110, 4);
			this.afChart.MultiSel = false;
			this.afChart.Name = "afChart";
			this.afChart.Size = new System.Drawing.Size(402, 512);
			this.afChart.TabIndex = 0;
			// 
			// editHost
			// 
			this.editHost.AllowDrop = true;
			this.editHost.Controls.Add(this.lblMacroKey);
			this.editHost.Controls.Add(this.txtTimeout);
			this.editHost.Controls.Add(this.label4);
			this.editHost.Controls.Add(this.cboPrompt);
			this.editHost.Controls.Add(this.label3);
			this.editHost.Controls.Add(this.lstMacroType);
			this.editHost.Controls.Add(this.seperatorLine1);
			this.editHost.Controls.Add(this.label2);
			this.editHost.Controls.Add(this.cboStartBatch);
			this.editHost.Controls.Add(this.label1);
			this.editHost.Dock = System.Windows.Forms.DockStyle.Right;
			this.editHost.Location = new System.Drawing.Point(512, 4);
			this.editHost.Name = "editHost";
			this.editHost.Size = new System.Drawing.Size(192, 512);
			this.editHost.TabIndex = 3;
			// 
			// lblMacroKey
			// 
			this.lblMacroKey.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblMacroKey.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblMacroKey.ColorRight = System.Drawing.SystemColors.Control;
			this.lblMacroKey.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblMacroKey.EnableColorBorder = true;
			this.lblMacroKey.EnableGradient = true;
			this.lblMacroKey.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMacroKey.Location = new System.Drawing.Point(8, 72);
			this.lblMacroKey.Name = "lblMacroKey";
			this.lblMacroKey.Size = new System.Drawing.Size(176, 24);
			this.lblMacroKey.TabIndex = 9;
			this.lblMacroKey.Text = "Macro Key # (None)";
			this.lblMacroKey.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtTimeout
			// 
			this.txtTimeout.Location = new System.Drawing.Point(8, 448);
			this.txtTimeout.Name = "txtTimeout";
			this.txtTimeout.Size = new System.Drawing.Size(176, 21);
			this.txtTimeout.TabIndex = 8;
			this.txtTimeout.Text = "";
			this.txtTimeout.TextChanged += new System.EventHandler(this.txtTimeout_TextChanged);
			this.txtTimeout.Leave += new System.EventHandler(this.txtTimeout_Leave);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 432);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "Timeout";
			// 
			// cboPrompt
			// 
			this.cboPrompt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPrompt.Location = new System.Drawing.Point(8, 400);
			this.cboPrompt.Name = "cboPrompt";
			this.cboPrompt.Size = new System.Drawing.Size(176, 21);
			this.cboPrompt.TabIndex = 6;
			this.cboPrompt.SelectedIndexChanged += new System.EventHandler(this.cboPrompt_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 384);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(176, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "Prompt";
			// 
			// lstMacroType
			// 
			this.lstMacroType.Location = new System.Drawing.Point(8, 120);
			this.lstMacroType.Name = "lstMacroType";
			this.lstMacroType.Size = new System.Drawing.Size(176, 251);
			this.lstMacroType.TabIndex = 4;
			this.lstMacroType.SelectedIndexChanged += new System.EventHandler(this.lstMacroType_SelectedIndexChanged);
			// 
			// seperatorLine1
			// 
			this.seperatorLine1.Location = new System.Drawing.Point(8, 56);
			this.seperatorLine1.Name = "seperatorLine1";
			this.seperatorLine1.Size = new System.Drawing.Size(176, 8);
			this.seperatorLine1.TabIndex = 3;
			this.seperatorLine1.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(144, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Macro Type";
			// 
			// cboStartBatch
			// 
			this.cboStartBatch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStartBatch.Location = new System.Drawing.Point(8, 24);
			this.cboStartBatch.Name = "cboStartBatch";
			this.cboStartBatch.Size = new System.Drawing.Size(176, 21);
			this.cboStartBatch.TabIndex = 1;
			this.cboStartBatch.SelectedIndexChanged += new System.EventHandler(this.cboStartBatch_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Start Batch";
			// 
			// splVSplitter
			// 
			this.splVSplitter.Location = new System.Drawing.Point(104, 4);
			this.splVSplitter.Name = "splVSplitter";
			this.splVSplitter.Size = new System.Drawing.Size(6, 512);
			this.splVSplitter.TabIndex = 1;
			this.splVSplitter.TabStop = false;
			this.splVSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splVSplitter_SplitterMoved);
			// 
			// lvwItems
			// 
			this.lvwItems.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwItems.Location = new System.Drawing.Point(4, 4);
			this.lvwItems.Name = "lvwItems";
			this.lvwItems.Size = new System.Drawing.Size(100, 512);
			this.lvwItems.TabIndex = 0;
			this.lvwItems.View = System.Windows.Forms.View.List;
			this.lvwItems.SelectedIndexChanged += new System.EventHandler(this.lvwItems_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			this.ErrorProvider1.DataMember = "";
			// 
			// imlParentToolbar
			// 
			this.imlParentToolbar.ImageSize = new System.Drawing.Size(16, 16);
			this.imlParentToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlParentToolbar.ImageStream")));
			this.imlParentToolbar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// MacroEditorControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "MacroEditorControl";
			this.Size = new System.Drawing.Size(712, 560);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.editHost.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region object destruction

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Detaches from the settings event so the settings object no longer holds a
				// reference to this control.
				m_settings.SettingsChanged -=new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);

				// Disposes each chart node that implements IDisposable before the handlers are
				// unhooked.
				foreach (object o in afChart.Nodes)
				{
					IDisposable dispObj = o as IDisposable;
					if ( dispObj != null )
					{
						dispObj.Dispose();
					}
				}
 
				afChart.Click -= new System.EventHandler(Flow_AfterNodeSelect);
				afChart.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.Flow_MouseDown);
				afChart.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.Flow_MouseUp);
				afChart.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.Flow_MouseMove);
				//-----------------
				//toolbar
				//-----------------
				if (m_parentToolbar != null)
				{
					// Errors from clearing the status text are swallowed so the rest of the
					// teardown still runs.
					try
					{
						(m_parentToolbar as IChildStatus)?.UpdateStatusText("");
					}
					catch
					{}
			
					if (m_selectedNode != null)
						m_selectedNode.MacroTypeChanged -= new System.EventHandler(this.MacroKey_TypeCommandChanged);
					m_parentToolbar.ToolBarButtonClicked -= new ToolBarButtonClickedEventHandler(this.ToolBarButton_Clicked);
					try
					{
						// Removes the buttons and images added in BuildToolbar. Failures are
						// ignored so that base.Dispose is still reached.
						m_parentToolbar.RemoveToolbarButton(m_seperatorButton);
						m_parentToolbar.RemoveToolbarButton(m_insertModeButton);
						m_parentToolbar.RemoveToolbarButton(m_swapModeButton);
						m_parentToolbar.RemoveToolbarButton(m_copyMacroButton);
						
						m_parentToolbar.RemoveImage(m_insertModeImageIndex);
						m_parentToolbar.RemoveImage(m_swapModeImageIndex);
						m_parentToolbar.RemoveImage(m_copyMacroImageIndex);
					}
					catch
					{}
				}
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		/// <summary>
		/// Does nothing without a parent toolbar. Otherwise it subscribes to the parent's click
		/// event and adds a separator plus Insert, Swap and Copy buttons. Their images come from
		/// entries 2, 3 and 4 of imlParentToolbar.
		/// </summary>
		private void BuildToolbar()
		{
			if (m_parentToolbar != null)
			{
				m_parentToolbar.ToolBarButtonClicked +=new ToolBarButtonClickedEventHandler(this.ToolBarButton_Clicked);
				m_seperatorButton = new ToolBarButton();
				m_seperatorButton.Style = ToolBarButtonStyle.Separator;

				//add images
				try
				{
					m_insertModeImageIndex = m_parentToolbar.AddImage(imlParentToolbar.Images[2], System.Drawing.Color.Transparent);
				}
				catch{}
				try
				{
					m_swapModeImageIndex = m_parentToolbar.AddImage(imlParentToolbar.Images[3], System.Drawing.Color.Transparent);
				}
				catch{}
				try
				{
					m_copyMacroImageIndex = m_parentToolbar.AddImage(imlParentToolbar.Images[4], System.Drawing.Color.Transparent);
				}
				catch{}

				m_insertModeButton = new ToolBarButton();
				m_insertModeButton.Style = ToolBarButtonStyle.ToggleButton;
				m_insertModeButton.ToolTipText = "Insert Mode";
				// Starts pushed to match m_dropMode's initial value, Insert.
				m_insertModeButton.Pushed = true;
				try
				{
					(m_parentToolbar as IChildStatus)?.UpdateStatusText("Insert");
				}
				catch{}

				if (m_insertModeImageIndex != -1)
				{
					m_insertModeButton.ImageIndex = m_insertModeImageIndex;
				}

				m_swapModeButton = new ToolBarButton();
				m_swapModeButton.Style = ToolBarButtonStyle.ToggleButton;
				m_swapModeButton.ToolTipText = "Swap Mode";
				if (m_swapModeImageIndex != -1)
				{
					m_swapModeButton.ImageIndex = m_swapModeImageIndex;
				}

				m_copyMacroButton = new ToolBarButton();
				m_copyMacroButton.Style = ToolBarButtonStyle.PushButton;
				m_copyMacroButton.ToolTipText = "Copy Macro";
				if (m_copyMacroImageIndex != -1)
				{
					m_copyMacroButton.ImageIndex = m_copyMacroImageIndex;
				}

				m_parentToolbar.AddToolbarButton(m_seperatorButton);
				m_parentToolbar.AddToolbarButton(m_insertModeButton);
				m_parentToolbar.AddToolbarButton(m_swapModeButton);
				m_parentToolbar.AddToolbarButton(m_copyMacroButton);

			}
		}

		/// <summary>
		/// Turns off label editing, node sizing, link stretching and drawing new nodes or links. It
		/// then wires the click and mouse handlers that handle selection and dragging, and sets the
		/// arrow style for every link.
		/// </summary>
		private void InitializeFlowChart()
		{
			afChart.AutoScroll = true;
			afChart.BackColor = System.Drawing.SystemColors.Window;
			
			//behaviour
			afChart.CanLabelEdit = false;
			afChart.CanSizeNode = false;
			afChart.CanStretchLink = false;
			afChart.CanDrawLink = false;
			afChart.CanDrawNode = false;
			
			afChart.Click +=new System.EventHandler(Flow_AfterNodeSelect);
			afChart.MouseDown +=new System.Windows.Forms.MouseEventHandler(this.Flow_MouseDown);
			afChart.MouseUp +=new System.Windows.Forms.MouseEventHandler(this.Flow_MouseUp);
			afChart.MouseMove +=new System.Windows.Forms.MouseEventHandler(this.Flow_MouseMove);
 
			//link style for all links
			afChart.DefLinkProp.ArrowDst.Style = ArrowStyle.Solid;
			afChart.DefLinkProp.ArrowDst.Angle = ArrowAngle.Height_2_3;
			afChart.DefLinkProp.ArrowDst.Filled = false;
			afChart.DefLinkProp.DrawColor = System.Drawing.SystemColors.Highlight;
		}

		/// <summary>
		/// Rebuilds the chart from scratch with one MacroNode per key slot 0 to MaxMacroKeys-1,
		/// added in order. As a result, a node's index in afChart.Nodes equals its key index, and
		/// the drag handlers pass those indexes straight to MoveMacroKeys and SwapMacroKeys.
		/// </summary>
		private void DrawFlowChart()
		{
			afChart.BeginUpdate();
			afChart.Nodes.Clear();
			
			MacroNode[] macroNodes =new MacroNode[Macro.MaxMacroKeys];
			for (int i=0; i < Macro.MaxMacroKeys; i++)
			{
				MacroNode currentNode = new MacroNode(m_currentMacro[i]);
				macroNodes[i] = currentNode;
			}
			
			DrawNodes(macroNodes);
			DrawLinks(macroNodes);
			afChart.EndUpdate();
		}

		/// <summary>
		/// Lays nodes out left to right and starts a new row when the test below exceeds the chart
		/// width. Example with node width 80 and chart width 402: node 0 tests 270 and goes to
		/// x=10; node 1 tests 370 and goes to x=110; node 2 tests 470, so layerCount becomes 2 and
		/// it starts a new row at x=10.
		/// </summary>
		private void DrawNodes(MacroNode[] macroNodes)
		{
			int drawCount =0;
			int layerCount = 1;
			int ypos =10;

			//loop and draw nodes
			for (int i=0; i < macroNodes.Length; i++)
			{
				MacroNode currentNode = macroNodes[i];

				if (-10f + (currentNode.Size.Width + 20f) * (drawCount + 2) + currentNode.Size.Width > afChart.Size.Width)
				{
					layerCount++;
					// Each new row is placed 20 pixels plus one node height below the previous
					// row. The wrapping node sits 10 pixels above that row's ypos, and the last
					// node of the previous row is pushed 10 pixels down.
					ypos = 10 + 20 * layerCount + (int)currentNode.Size.Height * ( layerCount - 1);

					currentNode.Location = new PointF(10f, ypos - 10);

					if (i > 0)
						macroNodes[i - 1].Location = new PointF(macroNodes[i - 1].Location.X , macroNodes[i - 1].Location.Y + 10f);

					drawCount =1;
				}
				else
				{
					currentNode.Location = new PointF(10f + (currentNode.Size.Width + 20f) * drawCount , ypos);
					drawCount++;
				}
				afChart.Nodes.Add(currentNode);
			}
		}

		/// <summary>
		/// Joins each node i to node i+1 with a dotted, non-selectable link, so n nodes get n-1
		/// links that show the key order.
		/// </summary>
		private void DrawLinks(MacroNode[] macroNodes)
		{
			for (int i=0; i < macroNodes.Length; i++)
			{
				//only need to draw links from nodes 0...n-1 so if we get to spot i+1 then quit
				if (i + 1 >= macroNodes.Length)
					break;

				Node sourceNode = macroNodes[i];
				Node destNode = macroNodes[i+1];
				Link newLink =new Link();

				newLink.Line = new Line(LineStyle.Dot , false, false);
				newLink.Selectable =false;

				afChart.AddLink(newLink, sourceNode, destNode);
			}
		}

		/// <summary>
		/// Adds one list item per macro, labelled with the 1-based MacroIndex. The Macro itself is
		/// stored in Tag for lvwItems_SelectedIndexChanged.
		/// </summary>
		private void LoadList()
		{
			lvwItems.FullRowSelect = true;
			lvwItems.HideSelection = false;
			lvwItems.SmallImageList = imageList1;

			lvwItems.BeginUpdate();
			lvwItems.Items.Clear();
			
			foreach(Macro macro in m_macros)
			{
				ListViewItem item =new ListViewItem();
				item.Text = "Macro #" +  (macro.MacroIndex + 1).ToString();
				item.ImageIndex = 0;
				item.Tag =macro;
				lvwItems.Items.Add(item);
			}

			lvwItems.EndUpdate();
		}

		private void LoadData()
		{
			if (m_currentMacro == null)
				return;

			//prevent from firing while we are loading
			m_isLoading =true;

			cboStartBatch.Items.Clear();
			cboStartBatch.Items.AddRange(m_currentMacro.StartBatchList.HumanReadableArray);
			// FindStringExact returns -1 when the stored StartBatch text is not in the list, which
			// leaves the combo with no selection.
			cboStartBatch.SelectedIndex = cboStartBatch.FindStringExact(m_currentMacro.StartBatch);
			
			lstMacroType.Items.Clear();
			//just going to grab this from one macro list as all are same
			lstMacroType.Items.AddRange(m_macros[1].MacroKeyList.HumanReadableArray);

			cboPrompt.Items.Clear();
			cboPrompt.Items.Add("0 : None");
			
			// After the fixed "0 : None" entry, the entries are numbered 1 to MaxPrompts from the
			// indicator's prompt names, so entry i carries prompt number i.
			for (int i=0; i < PromptsData.MaxPrompts; i++)
			{
				cboPrompt.Items.Add((i+1).ToString() + " " + PROMPT_DELIMITER + " " + m_macros.Indicator.PromptsChild[i]);
			}

			// The redraw below replaces every node, so the old selection is released and
			// unsubscribed first.
			if (m_selectedNode != null)
			{
				m_selectedNode.MacroTypeChanged -= new System.EventHandler(this.MacroKey_TypeCommandChanged);
				m_selectedNode = null;
			}

			DrawFlowChart();

			m_isLoading =false;
		}

		private void LoadCurrentMacroKey()
		{
			if (m_selectedNode == null)
				return;

			MacroKey macroKey = m_selectedNode.MacroKey;

			//prevent from firing while we are loading
			m_isLoading =true;

			lblMacroKey.Text ="Macro Key #" +  (m_activeNodeIndex + 1).ToString("00");
			lstMacroType.SelectedIndex = lstMacroType.FindStringExact(macroKey.MacroType);

			// Timeout is editable only for timer-type keys. MacroKey_TypeCommandChanged keeps this
			// in step when the type changes later.
			txtTimeout.Enabled = macroKey.IsTimerType();
			txtTimeout.Text=macroKey.Timeout.ToString();

			// FindString matches by prefix and returns the first hit. Because entries are in
			// numeric order, NameIndex 1 selects "1 : ..." ahead of any entry numbered 10 or
			// higher.
			cboPrompt.SelectedIndex = cboPrompt.FindString(macroKey.NameIndex.ToString());

			m_isLoading =false;
		}

		#region IChildView, IReloadDefaults, IChildPrint, IChildSync and custom error handler

		/// <summary>
		/// Passed to SendToIndicator as the download error callback. It always returns false.
		/// </summary>
		private bool DownloadScreenErrHandler (string Command)
		{
			return false;
		}

		/// <summary>
		/// The ControllerGraphics view hides the editing controls and shows a RichTextBox filled
		/// once from GetTextViewData. Any other view removes and disposes that box and restores the
		/// editors. Repeated calls for the same view change nothing.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();
			if (newView == ChildViewType.ControllerGraphics)
			{
				if (m_rtfTextView == null)
				{
					afChart.Visible =false;
					editHost.Visible = false;
					splVSplitter.Visible = false;
					lvwItems.Visible =false;
					m_rtfTextView = new System.Windows.Forms.RichTextBox();
					m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
					m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;
					this.Panel2.Controls.Add(m_rtfTextView);
					m_rtfTextView.Text = m_macros.GetTextViewData();
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible =true;
				}
			}
			else
			{
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					this.Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
					splVSplitter.Visible = true;
					lvwItems.Visible =true;
					afChart.Visible =true;
					editHost.Visible = true;
				}
			}
			this.ResumeLayout(true);
		}

		/// <summary>
		/// Skipped until a macro has been selected. Otherwise it resets all macros to defaults and
		/// reloads the editors for the current one.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			if (m_currentMacro == null)
				return;

			m_macros.ReloadDefaults();
			LoadData();
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return m_macros.GetPrintData(pc);
		}

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback callback = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);

			return m_macros.SendToIndicator(indicatorComm, callback);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			bool result = m_macros.GetFromIndicator(indicatorComm);
			// Editors are refreshed only when the read succeeded, so a failed read leaves the
			// shown values as they were.
			if (result )
				LoadData();

			return result;
		}

		#endregion
		#region control event handlers
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			lblTitle.TileImage =m_settings.TileBackgrounds;
			lblTitle.TileImageIndex =m_settings.TileImageIndex;
		}

		private void lvwItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A ListView raises this event with zero selected items while a selection moves, and
			// that case is ignored.
			if (lvwItems.SelectedItems.Count == 0)
				return;
			
			m_currentMacro = lvwItems.SelectedItems[0].Tag as Macro;

			if (m_currentMacro != null)
				LoadData();
		}
		#endregion

		#region toolbar event handlers
		/// <summary>
		/// Insert and Swap act as an exclusive pair. The clicked button is set pushed and the other
		/// is released, so the active mode always shows as pushed.
		/// </summary>
		private void ToolBarButton_Clicked(object sender,ToolBarButtonClickedEventArgs e)
		{
			//figure out which tool was clicked
			if (e.button == m_insertModeButton)
			{
				m_dropMode = MacroEditorControl.DropMode.Insert;
				e.button.Pushed = true;
				m_swapModeButton.Pushed = false;
				try
				{
					(m_parentToolbar as IChildStatus)?.UpdateStatusText("Insert");
				}
				catch{}
			}

			if (e.button == m_swapModeButton)
			{
				m_dropMode = MacroEditorControl.DropMode.Swap;
				e.button.Pushed = true;
				m_insertModeButton.Pushed = false;
				try
				{
					(m_parentToolbar as IChildStatus)?.UpdateStatusText("Swap");
				}
				catch{}
			}

			if (e.button == m_copyMacroButton)
			{
				using(CopyMacroForm CopyMacroer = new CopyMacroForm())            
				{
					DialogResult result = CopyMacroer.ShowDialog(this);
					this.Refresh ();

					if (result == DialogResult.OK )
					{
						// Copies the source macro into the destination. The chart is redrawn only
						// when the destination is the macro currently shown.
						m_macros[CopyMacroer.DestinationIndex].CopyInto(m_macros[CopyMacroer.SourceIndex]);

						if (m_macros[CopyMacroer.DestinationIndex] == m_currentMacro)
							DrawFlowChart();
					}
				}
			}
		}
		#endregion
		#region flow event handlers
		/// <summary>
		/// Moves the selection flag and the MacroTypeChanged subscription from the previous node to
		/// the clicked one, then fills the editors from its key.
		/// </summary>
		private void Flow_AfterNodeSelect(object sender, System.EventArgs e)
		{
			if (afChart.SelectedItem != null) 
			{ 
				MacroNode node =afChart.SelectedItem as MacroNode;

				if (node != null)
				{
					if (m_selectedNode != null)
					{
						m_selectedNode.NodeSelected =false;
						m_selectedNode.MacroTypeChanged -= new System.EventHandler(this.MacroKey_TypeCommandChanged);
					}
					
					node.NodeSelected =true;
					m_selectedNode = node;
					m_selectedNode.MacroTypeChanged +=new System.EventHandler(this.MacroKey_TypeCommandChanged);
					LoadCurrentMacroKey();
				}
			}
		}

		/// <summary>
		/// Starts a drag only over a MacroNode and only when the chart has more than one node. It
		/// records the node's index and raises its ZOrder to the top.
		/// </summary>
		private void Flow_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) 
		{ 
 
			//see if we are over a node, we'll save it
			if (afChart.PointedItem != null)
			{ 
				if (afChart.PointedItem is MacroNode && afChart.Nodes.Count > 1)
				{ 
					MacroNode node = afChart.PointedItem as MacroNode;
					m_activeNodeIndex = afChart.Nodes.IndexOf(node);
					node.ZOrder = afChart.Nodes.Count - 1;
				} 
			}
		}

		/// <summary>
		/// On each move during a drag, finds the first other node whose rectangle intersects the
		/// dragged one. When that target changes, the previous target's fill goes back to Control
		/// and the new one turns Gold.
		/// </summary>
		private void Flow_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) 
		{ 
 
			if (m_activeNodeIndex > -1)
			{ 
				MacroNode activeNode = afChart.Nodes[m_activeNodeIndex] as MacroNode;
				if (activeNode == null)
					return;

				bool blnUpdated = false;
				int i=0;
				int overlapNodeIndex = -1;
	
				for (;i < afChart.Nodes.Count && ! blnUpdated; i++)
				{ 
					MacroNode currentNode = afChart.Nodes[i] as MacroNode;
					if (!currentNode.Equals(activeNode))
					{
						if(activeNode.Rect.IntersectsWith(currentNode.Rect))
						{
							overlapNodeIndex  = i;
							break;
						}
					}
				}


				if ((overlapNodeIndex != -1) || (m_overlapNodeIndex != -1))
				{
					if (overlapNodeIndex != m_overlapNodeIndex )
					{
						if (m_overlapNodeIndex != -1)
						{
							MacroNode node = afChart.Nodes[m_overlapNodeIndex] as MacroNode;
							node.FillColor = System.Drawing.SystemColors.Control;
							node.Refresh();
							m_overlapNodeIndex = -1;
						}

						if (overlapNodeIndex != -1)
						{
							MacroNode node = afChart.Nodes[overlapNodeIndex] as MacroNode;
							node.FillColor = System.Drawing.Color.Gold;
							m_overlapNodeIndex = overlapNodeIndex;
						}
					}
				}
			} 
		} 

		/// <summary>
		/// A drop takes effect only if Flow_MouseMove left a gold target in m_overlapNodeIndex. The
		/// drop mode then moves or swaps the keys at the two indexes. The drag state is reset
		/// either way, and the chart is redrawn only after a change.
		/// </summary>
		private void Flow_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) 
		{ 
			bool updated = false;

			//see if we are over a node and we already got a node clicked down on, then we can swap, otherwise nothing
			if (afChart.PointedItem != null)
			{ 
				if (afChart.PointedItem is MacroNode && m_activeNodeIndex != -1)
				{
					MacroNode activeNode = afChart.Nodes[m_activeNodeIndex] as MacroNode;
					int overlapNodeIndex = -1;
					for (int i=0; i < afChart.Nodes.Count; i++)
					{
						MacroNode currentNode =afChart.Nodes[i] as MacroNode;
						if (!currentNode.Equals(activeNode))
						{
							if(activeNode.Rect.IntersectsWith(currentNode.Rect))
							{
								overlapNodeIndex = i;
								break;
							}
						}
					}

					if (m_overlapNodeIndex != -1)
					{
						MacroNode node = afChart.Nodes[m_overlapNodeIndex] as MacroNode;
						node.FillColor = System.Drawing.SystemColors.Control;

						if (m_dropMode == MacroEditorControl.DropMode.Insert)
						{
							m_currentMacro.MoveMacroKeys(m_activeNodeIndex, m_overlapNodeIndex);
							updated =true;
						}
						else
						{
							m_currentMacro.SwapMacroKeys(m_activeNodeIndex, m_overlapNodeIndex);
							updated =true;
						}

						// Refreshes the editors, because the selected node's key may now hold
						// different data.
						LoadCurrentMacroKey();
					}

					m_overlapNodeIndex = -1;
					m_activeNodeIndex = -1;

					if (updated)
					{
						DrawFlowChart();
					}
				}
			}
		}
		#endregion
		#region control events

		private void cboStartBatch_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading || m_currentMacro == null)
				return;

			try
			{
				// If the StartBatch setter throws, the error icon is shown; a successful set
				// clears it.
				m_currentMacro.StartBatch = cboStartBatch.Text;
				ErrorProvider1.SetError(cboStartBatch, "");
			}
			catch
			{
				ErrorProvider1.SetError(cboStartBatch, "Invalid Selection.");
			}
		}

		private void lstMacroType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading || m_currentMacro == null || m_selectedNode == null)
				return;
			
			try
			{
				m_selectedNode.MacroKey.MacroType = lstMacroType.Text;
				ErrorProvider1.SetError(lstMacroType, "");
			}
			catch(Exception)
			{
				ErrorProvider1.SetError(lstMacroType, "Invalid Selection.");
			}
		}

		private void MacroKey_TypeCommandChanged(object sender, System.EventArgs e)
		{
			if (m_selectedNode != null)
				txtTimeout.Enabled = m_selectedNode.MacroKey.IsTimerType();
		}

		private void txtTimeout_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading || m_currentMacro == null || m_selectedNode == null)
				return;

			
			try
			{
				// Parses with the current culture. Non-numeric text or a value the Timeout setter
				// rejects shows the error instead of throwing.
				m_selectedNode.MacroKey.Timeout = System.Int32.Parse(txtTimeout.Text, System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(txtTimeout, "");
			}
			catch
			{
				ErrorProvider1.SetError(txtTimeout, "Value out of range.");
			}
		}

		private void txtTimeout_Leave(object sender, System.EventArgs e)
		{
			if (m_currentMacro == null || m_selectedNode == null)
				return;

			// Puts back the last accepted timeout, so invalid text reverts when focus leaves.
			// m_isLoading is not set here, so TextChanged runs once more, parses the same value,
			// assigns it again and clears the error.
			txtTimeout.Text=m_selectedNode.MacroKey.Timeout.ToString();
		}

		private void cboPrompt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading || m_currentMacro == null || m_selectedNode == null)
				return;

			try
			{
				string[] info =cboPrompt.Text.Split(PROMPT_DELIMITER);
				// For "3 : Name" the first piece is "3 ", which Int32.Parse accepts because
				// trailing white space is allowed, giving 3. "0 : None" gives 0.
				m_selectedNode.MacroKey.NameIndex = Int32.Parse(info[0], System.Globalization.CultureInfo.InvariantCulture);
				ErrorProvider1.SetError(cboPrompt, "");
			}
			catch
			{
				ErrorProvider1.SetError(cboPrompt, "Invalid Selection.");
			}
		}

		/// <summary>
		/// DrawNodes wraps rows based on afChart.Size.Width. Moving the splitter changes the
		/// chart's width, so the nodes are laid out again.
		/// </summary>
		private void splVSplitter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			if (m_currentMacro == null)
				return;

			DrawFlowChart();
		}
		#endregion
	}
}

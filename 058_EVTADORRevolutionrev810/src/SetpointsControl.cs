/*
 * Edits the setpoint table of one indicator. A right-hand panel of combo boxes and text boxes
 * shows the fields of the active setpoint, and a flow chart on the left draws every setpoint that
 * is not off as a node. Edits go straight into the shared SetpointsData object, whose per-setpoint
 * properties are read and written after ActivateSetpoint picks the setpoint to work on.
 * LoadCurrentSetpoint copies that setpoint back into the controls under the m_isLoading guard, so
 * the change handlers don't write the values back. Clicking a node activates its setpoint, and
 * dragging one node onto another moves or swaps the two setpoints, depending on the drop mode
 * chosen on the parent toolbar. Host requests for a text view, printing, indicator sync, default
 * reload and the batching wizard are passed to SetpointsData, and the panel and chart are then
 * refreshed.
 */
namespace EVTADOR.Revolution.rev810 
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using EVTADOR.Revolution.Interfaces;
	using EVTADOR.Revolution.Library;
	using Lassalle.Flow;

	/// <summary>
	/// Needs an Indicator and optionally a parent toolbar. Apart from control layout, all state is
	/// held in m_Setpoints, which is shared with the Indicator that was passed in.
	/// </summary>
	public class SetpointsControl : UserControl, IChildView, IChildPrint, IChildSync, IReloadDefaults, IBatchWizard 
	{
		/// <summary>
		/// Toggled by the free-running links toolbar button. When true, DrawFlowChart adds dotted
		/// green links from each non-batch node.
		/// </summary>
		private bool						m_showFreeLinks;
		private bool						m_showRelativeLinks;
		/// <summary>
		/// Chooses what dropping a dragged node does in Flow_MouseUp. It starts as insert, which
		/// matches the insert button being pushed in the toolbar constructor.
		/// </summary>
		private eDropMode					m_dropMode = eDropMode.eInsert;
		private IParentToolbar				m_parentToolbar;
		/// <summary>
		/// The toolbar buttons are created only when a parent toolbar is given, and stay null
		/// otherwise.
		/// </summary>
		private System.Windows.Forms.ToolBarButton		m_viewFreeRunningLinksButton;
		private System.Windows.Forms.ToolBarButton		m_viewRelativeLinksButton;
		private System.Windows.Forms.ToolBarButton		m_insertModeButton;
		private System.Windows.Forms.ToolBarButton		m_swapModeButton;
		private System.Windows.Forms.ToolBarButton		m_seperatorButton;

		/// <summary>
		/// Image indexes returned by the parent toolbar. -1 means registration failed or no toolbar
		/// was given, and the matching button then gets no image.
		/// </summary>
		private int							m_imageIdxFreeLinks = -1;
		private int							m_imageIdxRelLinks = -1;
		private int							m_imageIdxInsertMode = -1;
		private int							m_imageIdxSwapMode = -1;
		
		private Indicator					m_Indicator;
		private SetpointsData				m_Setpoints;
		private System.Windows.Forms.RichTextBox m_rtfTextView;
		/// <summary>
		/// True while the controls are being filled from the model. Every change handler checks it,
		/// so selections made by code are not written back into m_Setpoints.
		/// </summary>
		private bool						m_isLoading = false;
		/// <summary>
		/// The group box currently shown in the upper slot (weight, overlap, conditional or blank)
		/// and, on the next line, in the lower slot (actions, preact or blank). ShowGroup and the
		/// two toggle buttons hide the old box before showing the new one.
		/// </summary>
		private System.Windows.Forms.Control	m_CurrUpperGroup;
		private System.Windows.Forms.Control	m_CurrLowerGroup;
		/// <summary>
		/// Index into m_SptFlow.Nodes of the node being dragged, set on mouse down. It is -1 when
		/// no drag is in progress.
		/// </summary>
		private int							m_ActiveNodeNbr = -1;
		/// <summary>
		/// Index into m_SptFlow.Nodes of the node currently highlighted gold as the drop target, or
		/// -1 when there is none.
		/// </summary>
		private int							m_OverlapNodeNbr = -1;
		private AppSettings					m_Settings;
		/// <summary>
		/// Created on the first DrawFlowChart call, normally the timer tick after construction. It
		/// is null before that, which is why Dispose checks it.
		/// </summary>
		private AddFlow						m_SptFlow;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.Panel Panel3;
		internal System.Windows.Forms.CheckBox chkBatch;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.ComboBox cmbName;
		internal System.Windows.Forms.Button btnNew;
		internal System.Windows.Forms.Button btnActions;
		internal System.Windows.Forms.Button btnPreact;
		internal System.Windows.Forms.GroupBox grpUpperBlank;
		internal System.Windows.Forms.GroupBox grpUpperWeight;
		private System.Windows.Forms.ComboBox cmbRelNbr;
		private System.Windows.Forms.Label lblRelNbr;
		private System.Windows.Forms.ComboBox cmbDigOutWt;
		private System.Windows.Forms.Label lblDigOutWt;
		private System.Windows.Forms.Label lblBandVal;
		private System.Windows.Forms.Label lblValueWt;
		private System.Windows.Forms.ComboBox cmbTrip;
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.GroupBox grpUpperOverlap;
		private System.Windows.Forms.ComboBox cmbEnd;
		private System.Windows.Forms.ComboBox cmbStart;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbDigOutOvr;
		private System.Windows.Forms.Label lblDigOutOvr;
		internal System.Windows.Forms.TextBox txtValueOvr;
		private System.Windows.Forms.Label lblValueOvr;
		internal System.Windows.Forms.GroupBox grpUpperConditional;
		private System.Windows.Forms.ComboBox cmbDigOutCon;
		internal System.Windows.Forms.TextBox txtValueCon;
		private System.Windows.Forms.Label lblDigOutCon;
		private System.Windows.Forms.Label lblValueCon;
		internal System.Windows.Forms.GroupBox grpLowerActions;
		internal System.Windows.Forms.CheckBox chkAlarm;
		private System.Windows.Forms.ComboBox cmbAccess;
		private System.Windows.Forms.Label lblAccess;
		private System.Windows.Forms.ComboBox cmbPushTare;
		private System.Windows.Forms.Label lblPushTare;
		private System.Windows.Forms.ComboBox cmbPushPrint;
		private System.Windows.Forms.Label lblPushPrint;
		private System.Windows.Forms.ComboBox cmbPushAccum;
		private System.Windows.Forms.Label lblPushAccum;
		internal System.Windows.Forms.GroupBox grpLowerPreact;
		private System.Windows.Forms.TextBox txtPreactVal;
		private System.Windows.Forms.Label lblPreactVal;
		internal System.Windows.Forms.ComboBox cmbPreact;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtHyster;
		private System.Windows.Forms.Label lblHyster;
		internal System.Windows.Forms.GroupBox grpLowerBlank;
		internal System.Windows.Forms.TextBox txtBandVal;
		internal System.Windows.Forms.TextBox txtValueWt;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Panel Panel4;
		private System.Windows.Forms.ImageList imlParentToolbar;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ComboBox cboKind;
		internal System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cmbGlobalBatching;
		private EVTADOR.Revolution.Library.SeparatorLine seperatorLine1;
		internal System.Windows.Forms.Label lblSptNumber;
		private System.Windows.Forms.ComboBox cboSource;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox cboSourceCon;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnNotes;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The order of steps matters. m_Setpoints must be set before LoadData fills the combo
		/// lists from it, and setpoint 1 must be activated before LoadCurrentSetpoint reads the
		/// active setpoint. m_isLoading is raised across the whole sequence so that selections made
		/// while filling are not written back.
		/// </summary>
		public SetpointsControl(Indicator thisIndicator) 
		{
			InitializeComponent();

			m_Settings = AppSettings.Create();
			// Keeps the title tile in step with the application settings. Dispose removes the
			// handler with a new but equal delegate, which matches because delegate equality
			// compares the target and the method.
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);

			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_Indicator = thisIndicator;
			m_Setpoints = m_Indicator.Setpoints;

			m_isLoading = true;
			LoadData();
			m_Setpoints.ActivateSetpoint(1);
			LoadCurrentSetpoint();
			// The flow chart is not drawn here. The timer draws it on its first tick and then
			// turns itself off.
			timer1.Enabled = true;
			// LoadCurrentSetpoint already clears the flag on exit, so this leaves it false either
			// way.
			m_isLoading = false;
		}

		/// <summary>
		/// Chains to the main constructor, so the panel is loaded before any toolbar buttons exist.
		/// With a null toolbar, no buttons are created and ToolBarButton_Clicked is never
		/// subscribed.
		/// </summary>
		public SetpointsControl(Indicator thisIndicator, IParentToolbar parentToolbar) : this(thisIndicator)
		{
			if (parentToolbar != null)
			{
				m_parentToolbar = parentToolbar;
				m_parentToolbar.ToolBarButtonClicked += new ToolBarButtonClickedEventHandler(ToolBarButton_Clicked);

				// Add a seperator
				m_seperatorButton = new System.Windows.Forms.ToolBarButton();
				m_seperatorButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			
				// Register the bmps needed with the parent toolbar
				try{ m_imageIdxFreeLinks = m_parentToolbar.AddImage(imlParentToolbar.Images[0], Color.Transparent); } catch {};
				// Each image registration has its own try, so a failure (for example a missing
				// image in imlParentToolbar) leaves only that index at -1 while the others still
				// register.
				try{ m_imageIdxRelLinks = m_parentToolbar.AddImage(imlParentToolbar.Images[1], Color.Transparent); } catch {};
				try{ m_imageIdxInsertMode = m_parentToolbar.AddImage(imlParentToolbar.Images[2], Color.Transparent); } catch {};
				try{ m_imageIdxSwapMode = m_parentToolbar.AddImage(imlParentToolbar.Images[3], Color.Transparent); } catch {};

				// create a toolbar button
				m_viewFreeRunningLinksButton = new System.Windows.Forms.ToolBarButton();
				m_viewFreeRunningLinksButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
				m_viewFreeRunningLinksButton.ToolTipText = "Toggle Free Running Setpoint Links";
				// Set the image
				if (m_imageIdxFreeLinks != -1)
				{
					m_viewFreeRunningLinksButton.ImageIndex = m_imageIdxFreeLinks;
				}
				// create a toolbar button
				m_viewRelativeLinksButton = new System.Windows.Forms.ToolBarButton();
				m_viewRelativeLinksButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
				m_viewRelativeLinksButton.ToolTipText = "Toggle Relative Setpoint Links";
				// Set the image
				if (m_imageIdxRelLinks != -1)
				{
					m_viewRelativeLinksButton.ImageIndex = m_imageIdxRelLinks;
				}

				// create a toolbar button
				m_insertModeButton = new System.Windows.Forms.ToolBarButton();
				m_insertModeButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
				m_insertModeButton.ToolTipText = "Insert Mode";
				// Pushed to match the initial insert mode, and the status text is set to the same
				// mode. The IChildStatus cast sits in a try, so a toolbar without that interface
				// only skips the status text.
				m_insertModeButton.Pushed = true;
				try{ ((IChildStatus)m_parentToolbar).UpdateStatusText("Insert"); }catch {};
				// Set the image
				if (m_imageIdxInsertMode != -1)
				{
					m_insertModeButton.ImageIndex = m_imageIdxInsertMode;
				}

				// create a toolbar button
				m_swapModeButton = new System.Windows.Forms.ToolBarButton();
				m_swapModeButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
				m_swapModeButton.ToolTipText = "Swap Mode";
				// Set the image
				if (m_imageIdxSwapMode != -1)
				{
					m_swapModeButton.ImageIndex = m_imageIdxSwapMode;
				}
			
				// add the separator and image to the parenttoolbar
				m_parentToolbar.AddToolbarButton(m_seperatorButton);
				m_parentToolbar.AddToolbarButton(m_viewFreeRunningLinksButton);
				m_parentToolbar.AddToolbarButton(m_viewRelativeLinksButton);
				m_parentToolbar.AddToolbarButton(m_insertModeButton);
				m_parentToolbar.AddToolbarButton(m_swapModeButton);
			}

		}

		/// <summary>
		/// Undoes what the constructors attached to outside objects: the settings event, the flow
		/// chart events, and the parent toolbar's click event, buttons and images. All toolbar
		/// removals sit in one try, so the first one that throws skips the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if (m_SptFlow != null)
				{
					m_SptFlow.Click -= new EventHandler(AfterNodeSelect);
					m_SptFlow.MouseDown -= new MouseEventHandler(Flow_MouseDown);
					m_SptFlow.MouseUp -= new MouseEventHandler(Flow_MouseUp);
					m_SptFlow.MouseMove -= new MouseEventHandler(Flow_MouseMove);
				}

				if (m_parentToolbar != null)
				{
					// Clears the Insert or Swap text this control put on the host's status.
					try{((IChildStatus)m_parentToolbar).UpdateStatusText(""); }catch {};

					m_parentToolbar.ToolBarButtonClicked -= new ToolBarButtonClickedEventHandler(ToolBarButton_Clicked);
					try
					{
						// Remove the buttons and images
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetpointsControl));
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.Panel4 = new System.Windows.Forms.Panel();
			this.Panel3 = new System.Windows.Forms.Panel();
			this.btnNotes = new System.Windows.Forms.Button();
			this.seperatorLine1 = new EVTADOR.Revolution.Library.SeparatorLine();
			this.cmbGlobalBatching = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cboKind = new System.Windows.Forms.ComboBox();
			this.lblSptNumber = new System.Windows.Forms.Label();
			this.btnPreact = new System.Windows.Forms.Button();
			this.btnActions = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnNew = new System.Windows.Forms.Button();
			this.cmbName = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.grpLowerPreact = new System.Windows.Forms.GroupBox();
			this.txtPreactVal = new System.Windows.Forms.TextBox();
			this.lblPreactVal = new System.Windows.Forms.Label();
			this.cmbPreact = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtHyster = new System.Windows.Forms.TextBox();
			this.lblHyster = new System.Windows.Forms.Label();
			this.grpLowerActions = new System.Windows.Forms.GroupBox();
			this.chkAlarm = new System.Windows.Forms.CheckBox();
			this.cmbAccess = new System.Windows.Forms.ComboBox();
			this.lblAccess = new System.Windows.Forms.Label();
			this.cmbPushTare = new System.Windows.Forms.ComboBox();
			this.lblPushTare = new System.Windows.Forms.Label();
			this.cmbPushPrint = new System.Windows.Forms.ComboBox();
			this.lblPushPrint = new System.Windows.Forms.Label();
			this.cmbPushAccum = new System.Windows.Forms.ComboBox();
			this.lblPushAccum = new System.Windows.Forms.Label();
			this.grpLowerBlank = new System.Windows.Forms.GroupBox();
			this.grpUpperConditional = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cboSourceCon = new System.Windows.Forms.ComboBox();
			this.cmbDigOutCon = new System.Windows.Forms.ComboBox();
			this.txtValueCon = new System.Windows.Forms.TextBox();
			this.lblDigOutCon = new System.Windows.Forms.Label();
			this.lblValueCon = new System.Windows.Forms.Label();
			this.grpUpperBlank = new System.Windows.Forms.GroupBox();
			this.grpUpperWeight = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.cboSource = new System.Windows.Forms.ComboBox();
			this.cmbRelNbr = new System.Windows.Forms.ComboBox();
			this.lblRelNbr = new System.Windows.Forms.Label();
			this.cmbDigOutWt = new System.Windows.Forms.ComboBox();
			this.lblDigOutWt = new System.Windows.Forms.Label();
			this.txtBandVal = new System.Windows.Forms.TextBox();
			this.lblBandVal = new System.Windows.Forms.Label();
			this.txtValueWt = new System.Windows.Forms.TextBox();
			this.lblValueWt = new System.Windows.Forms.Label();
			this.cmbTrip = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.chkBatch = new System.Windows.Forms.CheckBox();
			this.grpUpperOverlap = new System.Windows.Forms.GroupBox();
			this.cmbEnd = new System.Windows.Forms.ComboBox();
			this.cmbStart = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbDigOutOvr = new System.Windows.Forms.ComboBox();
			this.lblDigOutOvr = new System.Windows.Forms.Label();
			this.txtValueOvr = new System.Windows.Forms.TextBox();
			this.lblValueOvr = new System.Windows.Forms.Label();
			this.imlParentToolbar = new System.Windows.Forms.ImageList(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.Panel3.SuspendLayout();
			this.grpLowerPreact.SuspendLayout();
			this.grpLowerActions.SuspendLayout();
			this.grpUpperConditional.SuspendLayout();
			this.grpUpperWeight.SuspendLayout();
			this.grpUpperOverlap.SuspendLayout();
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
			this.Panel1.Size = new System.Drawing.Size(704, 36);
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
			this.lblTitle.Size = new System.Drawing.Size(704, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Setpoint Definition";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.TileImage = false;
			this.lblTitle.TileImageIndex = 0;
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
			this.Panel3.Controls.Add(this.cmbGlobalBatching);
			this.Panel3.Controls.Add(this.label6);
			this.Panel3.Controls.Add(this.cboKind);
			this.Panel3.Controls.Add(this.lblSptNumber);
			this.Panel3.Controls.Add(this.btnPreact);
			this.Panel3.Controls.Add(this.btnActions);
			this.Panel3.Controls.Add(this.btnRemove);
			this.Panel3.Controls.Add(this.btnNew);
			this.Panel3.Controls.Add(this.cmbName);
			this.Panel3.Controls.Add(this.label2);
			this.Panel3.Controls.Add(this.grpLowerPreact);
			this.Panel3.Controls.Add(this.grpLowerActions);
			this.Panel3.Controls.Add(this.grpLowerBlank);
			this.Panel3.Controls.Add(this.grpUpperConditional);
			this.Panel3.Controls.Add(this.grpUpperBlank);
			this.Panel3.Controls.Add(this.grpUpperWeight);
			this.Panel3.Controls.Add(this.grpUpperOverlap);
			this.Panel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.Panel3.Location = new System.Drawing.Point(516, 0);
			this.Panel3.Name = "Panel3";
			this.Panel3.Size = new System.Drawing.Size(184, 464);
			this.Panel3.TabIndex = 0;
			// 
			// btnNotes
			// 
			this.btnNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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
			this.seperatorLine1.Text = "";
			// 
			// cmbGlobalBatching
			// 
			this.cmbGlobalBatching.Location = new System.Drawing.Point(80, 4);
			this.cmbGlobalBatching.Name = "cmbGlobalBatching";
			this.cmbGlobalBatching.Size = new System.Drawing.Size(96, 21);
			this.cmbGlobalBatching.TabIndex = 20;
			this.cmbGlobalBatching.SelectedIndexChanged += new System.EventHandler(this.cmbGlobalBatching_SelectedIndexChanged);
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
			this.lblSptNumber.BackColor = System.Drawing.SystemColors.Control;
			this.lblSptNumber.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSptNumber.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSptNumber.Location = new System.Drawing.Point(8, 35);
			this.lblSptNumber.Name = "lblSptNumber";
			this.lblSptNumber.Size = new System.Drawing.Size(40, 18);
			this.lblSptNumber.TabIndex = 17;
			this.lblSptNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnPreact
			// 
			this.btnPreact.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnPreact.Location = new System.Drawing.Point(104, 248);
			this.btnPreact.Name = "btnPreact";
			this.btnPreact.Size = new System.Drawing.Size(72, 24);
			this.btnPreact.TabIndex = 9;
			this.btnPreact.Text = "Preact>>";
			this.btnPreact.Click += new System.EventHandler(this.btnPreact_Click);
			// 
			// btnActions
			// 
			this.btnActions.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnActions.Location = new System.Drawing.Point(8, 248);
			this.btnActions.Name = "btnActions";
			this.btnActions.Size = new System.Drawing.Size(72, 24);
			this.btnActions.TabIndex = 8;
			this.btnActions.Text = "Actions >>";
			this.btnActions.Click += new System.EventHandler(this.btnActions_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemove.Location = new System.Drawing.Point(80, 436);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(64, 24);
			this.btnRemove.TabIndex = 6;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnNew.Location = new System.Drawing.Point(8, 436);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(64, 24);
			this.btnNew.TabIndex = 5;
			this.btnNew.Text = "New";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// cmbName
			// 
			this.cmbName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbName.Items.AddRange(new object[] {
														 "Westweed Whawmmw"});
			this.cmbName.Location = new System.Drawing.Point(56, 60);
			this.cmbName.Name = "cmbName";
			this.cmbName.Size = new System.Drawing.Size(120, 21);
			this.cmbName.TabIndex = 4;
			this.cmbName.SelectedIndexChanged += new System.EventHandler(this.cmbName_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 63);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(42, 14);
			this.label2.TabIndex = 3;
			this.label2.Text = "Name:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpLowerPreact
			// 
			this.grpLowerPreact.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.grpLowerPreact.Controls.Add(this.txtPreactVal);
			this.grpLowerPreact.Controls.Add(this.lblPreactVal);
			this.grpLowerPreact.Controls.Add(this.cmbPreact);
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
			// txtPreactVal
			// 
			this.txtPreactVal.Location = new System.Drawing.Point(8, 80);
			this.txtPreactVal.Name = "txtPreactVal";
			this.txtPreactVal.Size = new System.Drawing.Size(152, 21);
			this.txtPreactVal.TabIndex = 19;
			this.txtPreactVal.Text = "";
			this.txtPreactVal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPreactVal_KeyPress);
			this.txtPreactVal.TextChanged += new System.EventHandler(this.txtPreactVal_TextChanged);
			this.txtPreactVal.Leave += new System.EventHandler(this.txtPreactVal_Leave);
			// 
			// lblPreactVal
			// 
			this.lblPreactVal.Location = new System.Drawing.Point(8, 64);
			this.lblPreactVal.Name = "lblPreactVal";
			this.lblPreactVal.Size = new System.Drawing.Size(152, 18);
			this.lblPreactVal.TabIndex = 18;
			this.lblPreactVal.Text = "Value";
			this.lblPreactVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbPreact
			// 
			this.cmbPreact.Location = new System.Drawing.Point(80, 40);
			this.cmbPreact.Name = "cmbPreact";
			this.cmbPreact.Size = new System.Drawing.Size(80, 21);
			this.cmbPreact.TabIndex = 17;
			this.cmbPreact.SelectedIndexChanged += new System.EventHandler(this.cmbPreact_SelectedIndexChanged);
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
			this.txtHyster.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHyster_KeyPress);
			this.txtHyster.TextChanged += new System.EventHandler(this.txtHyster_TextChanged);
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
			this.grpLowerActions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.grpLowerActions.Controls.Add(this.chkAlarm);
			this.grpLowerActions.Controls.Add(this.cmbAccess);
			this.grpLowerActions.Controls.Add(this.lblAccess);
			this.grpLowerActions.Controls.Add(this.cmbPushTare);
			this.grpLowerActions.Controls.Add(this.lblPushTare);
			this.grpLowerActions.Controls.Add(this.cmbPushPrint);
			this.grpLowerActions.Controls.Add(this.lblPushPrint);
			this.grpLowerActions.Controls.Add(this.cmbPushAccum);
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
			// cmbAccess
			// 
			this.cmbAccess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAccess.Location = new System.Drawing.Point(80, 103);
			this.cmbAccess.Name = "cmbAccess";
			this.cmbAccess.Size = new System.Drawing.Size(80, 21);
			this.cmbAccess.TabIndex = 19;
			this.cmbAccess.SelectedIndexChanged += new System.EventHandler(this.cmbAccess_SelectedIndexChanged);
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
			// cmbPushTare
			// 
			this.cmbPushTare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPushTare.Location = new System.Drawing.Point(80, 74);
			this.cmbPushTare.Name = "cmbPushTare";
			this.cmbPushTare.Size = new System.Drawing.Size(80, 21);
			this.cmbPushTare.TabIndex = 17;
			this.cmbPushTare.SelectedIndexChanged += new System.EventHandler(this.cmbPushTare_SelectedIndexChanged);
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
			// cmbPushPrint
			// 
			this.cmbPushPrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPushPrint.Location = new System.Drawing.Point(80, 45);
			this.cmbPushPrint.Name = "cmbPushPrint";
			this.cmbPushPrint.Size = new System.Drawing.Size(80, 21);
			this.cmbPushPrint.TabIndex = 15;
			this.cmbPushPrint.SelectedIndexChanged += new System.EventHandler(this.cmbPushPrint_SelectedIndexChanged);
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
			// cmbPushAccum
			// 
			this.cmbPushAccum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPushAccum.Location = new System.Drawing.Point(80, 16);
			this.cmbPushAccum.Name = "cmbPushAccum";
			this.cmbPushAccum.Size = new System.Drawing.Size(80, 21);
			this.cmbPushAccum.TabIndex = 13;
			this.cmbPushAccum.SelectedIndexChanged += new System.EventHandler(this.cmbPushAccum_SelectedIndexChanged);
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
			this.grpLowerBlank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.grpLowerBlank.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.grpLowerBlank.Location = new System.Drawing.Point(8, 272);
			this.grpLowerBlank.Name = "grpLowerBlank";
			this.grpLowerBlank.Size = new System.Drawing.Size(168, 160);
			this.grpLowerBlank.TabIndex = 11;
			this.grpLowerBlank.TabStop = false;
			// 
			// grpUpperConditional
			// 
			this.grpUpperConditional.Controls.Add(this.label8);
			this.grpUpperConditional.Controls.Add(this.cboSourceCon);
			this.grpUpperConditional.Controls.Add(this.cmbDigOutCon);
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
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 97);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(70, 18);
			this.label8.TabIndex = 23;
			this.label8.Text = "Source:";
			// 
			// cboSourceCon
			// 
			this.cboSourceCon.Location = new System.Drawing.Point(88, 96);
			this.cboSourceCon.Name = "cboSourceCon";
			this.cboSourceCon.Size = new System.Drawing.Size(72, 21);
			this.cboSourceCon.TabIndex = 22;
			this.cboSourceCon.SelectedIndexChanged += new System.EventHandler(this.cboSourceCon_SelectedIndexChanged);
			// 
			// cmbDigOutCon
			// 
			this.cmbDigOutCon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDigOutCon.Location = new System.Drawing.Point(88, 64);
			this.cmbDigOutCon.Name = "cmbDigOutCon";
			this.cmbDigOutCon.Size = new System.Drawing.Size(72, 21);
			this.cmbDigOutCon.TabIndex = 19;
			this.cmbDigOutCon.SelectedIndexChanged += new System.EventHandler(this.cmbDigOutCon_SelectedIndexChanged);
			// 
			// txtValueCon
			// 
			this.txtValueCon.Location = new System.Drawing.Point(80, 32);
			this.txtValueCon.Name = "txtValueCon";
			this.txtValueCon.Size = new System.Drawing.Size(80, 21);
			this.txtValueCon.TabIndex = 17;
			this.txtValueCon.Text = "";
			this.txtValueCon.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValueCon_KeyPress);
			this.txtValueCon.TextChanged += new System.EventHandler(this.txtValueCon_TextChanged);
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
			// grpUpperWeight
			// 
			this.grpUpperWeight.Controls.Add(this.label7);
			this.grpUpperWeight.Controls.Add(this.cboSource);
			this.grpUpperWeight.Controls.Add(this.cmbRelNbr);
			this.grpUpperWeight.Controls.Add(this.lblRelNbr);
			this.grpUpperWeight.Controls.Add(this.cmbDigOutWt);
			this.grpUpperWeight.Controls.Add(this.lblDigOutWt);
			this.grpUpperWeight.Controls.Add(this.txtBandVal);
			this.grpUpperWeight.Controls.Add(this.lblBandVal);
			this.grpUpperWeight.Controls.Add(this.txtValueWt);
			this.grpUpperWeight.Controls.Add(this.lblValueWt);
			this.grpUpperWeight.Controls.Add(this.cmbTrip);
			this.grpUpperWeight.Controls.Add(this.label1);
			this.grpUpperWeight.Controls.Add(this.chkBatch);
			this.grpUpperWeight.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.grpUpperWeight.Location = new System.Drawing.Point(8, 84);
			this.grpUpperWeight.Name = "grpUpperWeight";
			this.grpUpperWeight.Size = new System.Drawing.Size(168, 160);
			this.grpUpperWeight.TabIndex = 12;
			this.grpUpperWeight.TabStop = false;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 134);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(70, 18);
			this.label7.TabIndex = 21;
			this.label7.Text = "Source:";
			// 
			// cboSource
			// 
			this.cboSource.Location = new System.Drawing.Point(90, 132);
			this.cboSource.Name = "cboSource";
			this.cboSource.Size = new System.Drawing.Size(70, 21);
			this.cboSource.TabIndex = 20;
			this.cboSource.SelectedIndexChanged += new System.EventHandler(this.cboSource_SelectedIndexChanged);
			// 
			// cmbRelNbr
			// 
			this.cmbRelNbr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRelNbr.Location = new System.Drawing.Point(90, 108);
			this.cmbRelNbr.Name = "cmbRelNbr";
			this.cmbRelNbr.Size = new System.Drawing.Size(70, 21);
			this.cmbRelNbr.TabIndex = 19;
			this.cmbRelNbr.SelectedIndexChanged += new System.EventHandler(this.cmbRelNbr_SelectedIndexChanged);
			// 
			// lblRelNbr
			// 
			this.lblRelNbr.Location = new System.Drawing.Point(8, 109);
			this.lblRelNbr.Name = "lblRelNbr";
			this.lblRelNbr.Size = new System.Drawing.Size(70, 18);
			this.lblRelNbr.TabIndex = 18;
			this.lblRelNbr.Text = "Relative To:";
			this.lblRelNbr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbDigOutWt
			// 
			this.cmbDigOutWt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDigOutWt.Location = new System.Drawing.Point(90, 84);
			this.cmbDigOutWt.Name = "cmbDigOutWt";
			this.cmbDigOutWt.Size = new System.Drawing.Size(70, 21);
			this.cmbDigOutWt.TabIndex = 17;
			this.cmbDigOutWt.SelectedIndexChanged += new System.EventHandler(this.cmbDigOutWt_SelectedIndexChanged);
			// 
			// lblDigOutWt
			// 
			this.lblDigOutWt.Location = new System.Drawing.Point(8, 85);
			this.lblDigOutWt.Name = "lblDigOutWt";
			this.lblDigOutWt.Size = new System.Drawing.Size(78, 18);
			this.lblDigOutWt.TabIndex = 16;
			this.lblDigOutWt.Text = "Digital Output:";
			this.lblDigOutWt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtBandVal
			// 
			this.txtBandVal.Location = new System.Drawing.Point(80, 60);
			this.txtBandVal.Name = "txtBandVal";
			this.txtBandVal.Size = new System.Drawing.Size(80, 21);
			this.txtBandVal.TabIndex = 15;
			this.txtBandVal.Text = "";
			this.txtBandVal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBandVal_KeyPress);
			this.txtBandVal.TextChanged += new System.EventHandler(this.txtBandVal_TextChanged);
			this.txtBandVal.Leave += new System.EventHandler(this.txtBandVal_Leave);
			// 
			// lblBandVal
			// 
			this.lblBandVal.Location = new System.Drawing.Point(8, 61);
			this.lblBandVal.Name = "lblBandVal";
			this.lblBandVal.Size = new System.Drawing.Size(66, 18);
			this.lblBandVal.TabIndex = 14;
			this.lblBandVal.Text = "Band Value:";
			this.lblBandVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtValueWt
			// 
			this.txtValueWt.Location = new System.Drawing.Point(80, 36);
			this.txtValueWt.Name = "txtValueWt";
			this.txtValueWt.Size = new System.Drawing.Size(80, 21);
			this.txtValueWt.TabIndex = 13;
			this.txtValueWt.Text = "";
			this.txtValueWt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValueWt_KeyPress);
			this.txtValueWt.TextChanged += new System.EventHandler(this.txtValueWt_TextChanged);
			this.txtValueWt.Leave += new System.EventHandler(this.txtValueWt_Leave);
			// 
			// lblValueWt
			// 
			this.lblValueWt.BackColor = System.Drawing.SystemColors.Control;
			this.lblValueWt.Location = new System.Drawing.Point(8, 37);
			this.lblValueWt.Name = "lblValueWt";
			this.lblValueWt.Size = new System.Drawing.Size(66, 18);
			this.lblValueWt.TabIndex = 12;
			this.lblValueWt.Text = "Value:";
			this.lblValueWt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbTrip
			// 
			this.cmbTrip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTrip.Location = new System.Drawing.Point(36, 13);
			this.cmbTrip.Name = "cmbTrip";
			this.cmbTrip.Size = new System.Drawing.Size(72, 21);
			this.cmbTrip.TabIndex = 11;
			this.cmbTrip.SelectedIndexChanged += new System.EventHandler(this.cmbTrip_SelectedIndexChanged);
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
			this.grpUpperOverlap.Controls.Add(this.cmbEnd);
			this.grpUpperOverlap.Controls.Add(this.cmbStart);
			this.grpUpperOverlap.Controls.Add(this.label4);
			this.grpUpperOverlap.Controls.Add(this.label3);
			this.grpUpperOverlap.Controls.Add(this.cmbDigOutOvr);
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
			// cmbEnd
			// 
			this.cmbEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEnd.Location = new System.Drawing.Point(88, 88);
			this.cmbEnd.Name = "cmbEnd";
			this.cmbEnd.Size = new System.Drawing.Size(72, 21);
			this.cmbEnd.TabIndex = 23;
			this.cmbEnd.SelectedIndexChanged += new System.EventHandler(this.cmbEnd_SelectedIndexChanged);
			// 
			// cmbStart
			// 
			this.cmbStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStart.Location = new System.Drawing.Point(88, 56);
			this.cmbStart.Name = "cmbStart";
			this.cmbStart.Size = new System.Drawing.Size(72, 21);
			this.cmbStart.TabIndex = 22;
			this.cmbStart.SelectedIndexChanged += new System.EventHandler(this.cmbStart_SelectedIndexChanged);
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
			// cmbDigOutOvr
			// 
			this.cmbDigOutOvr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDigOutOvr.Location = new System.Drawing.Point(88, 120);
			this.cmbDigOutOvr.Name = "cmbDigOutOvr";
			this.cmbDigOutOvr.Size = new System.Drawing.Size(72, 21);
			this.cmbDigOutOvr.TabIndex = 19;
			this.cmbDigOutOvr.SelectedIndexChanged += new System.EventHandler(this.cmbDigOutOvr_SelectedIndexChanged);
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
			this.txtValueOvr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValueOvr_KeyPress);
			this.txtValueOvr.TextChanged += new System.EventHandler(this.txtValueOvr_TextChanged);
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
			// SetpointsControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "SetpointsControl";
			this.Size = new System.Drawing.Size(704, 504);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.Panel3.ResumeLayout(false);
			this.grpLowerPreact.ResumeLayout(false);
			this.grpLowerActions.ResumeLayout(false);
			this.grpUpperConditional.ResumeLayout(false);
			this.grpUpperWeight.ResumeLayout(false);
			this.grpUpperOverlap.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Fills every combo box with the readable choices offered by m_Setpoints and resets both
		/// slot fields. The three digital output combos share the DigOuts list, and both source
		/// combos share Sources. Apart from global batching, no value is selected here;
		/// LoadCurrentSetpoint does that, so it must run afterwards.
		/// </summary>
		private void LoadData()
		{
			// Only the slot fields change here, not visibility. The next ShowGroup call hides
			// whichever box these fields name before showing the box for the kind.
			m_CurrUpperGroup = grpUpperBlank;
			m_CurrLowerGroup = grpLowerBlank;
			
			cmbGlobalBatching.Items.Clear();
			cmbGlobalBatching.Items.AddRange(m_Setpoints.GlobalBatchingParms.HumanReadableArray);
			// FindStringExact yields -1 when the stored text is not in the list, which leaves the
			// combo with no selection.
			cmbGlobalBatching.SelectedIndex = cmbGlobalBatching.FindStringExact(m_Setpoints.GlobalBatching);

			cboKind.Items.Clear();
			cboKind.Items.AddRange(m_Setpoints.Kinds.HumanReadableArray);
			
			cmbTrip.Items.Clear();
			cmbTrip.Items.AddRange(m_Setpoints.Trips.HumanReadableArray);

			cmbDigOutWt.Items.Clear();
			cmbDigOutWt.Items.AddRange(m_Setpoints.DigOuts.HumanReadableArray);

			cmbRelNbr.Items.Clear();
			cmbRelNbr.Items.AddRange(m_Setpoints.RelNbrs.HumanReadableArray);
		
			cboSource.Items.Clear();
			cboSource.Items.AddRange(m_Setpoints.Sources.HumanReadableArray);
		
			cmbStart.Items.Clear();
			cmbStart.Items.AddRange(m_Setpoints.Starts.HumanReadableArray);
		
			cmbEnd.Items.Clear();
			cmbEnd.Items.AddRange(m_Setpoints.Ends.HumanReadableArray);
		
			cmbDigOutOvr.Items.Clear();
			cmbDigOutOvr.Items.AddRange(m_Setpoints.DigOuts.HumanReadableArray);
		
			cmbDigOutCon.Items.Clear();
			cmbDigOutCon.Items.AddRange(m_Setpoints.DigOuts.HumanReadableArray);

			cboSourceCon.Items.Clear();
			cboSourceCon.Items.AddRange(m_Setpoints.Sources.HumanReadableArray);
		
			cmbPushAccum.Items.Clear();
			cmbPushAccum.Items.AddRange(m_Setpoints.PushAccums.HumanReadableArray);
		
			cmbPushPrint.Items.Clear();
			cmbPushPrint.Items.AddRange(m_Setpoints.PushPrints.HumanReadableArray);
		
			cmbPushTare.Items.Clear();
			cmbPushTare.Items.AddRange(m_Setpoints.PushTares.HumanReadableArray);
		
			cmbAccess.Items.Clear();
			cmbAccess.Items.AddRange(m_Setpoints.Accesses.HumanReadableArray);
		
			cmbPreact.Items.Clear();
			cmbPreact.Items.AddRange(m_Setpoints.Preacts.HumanReadableArray);
		
			cmbName.Items.Clear();
			// Names are loaded only when LoadPrompts reports at least one prompt; otherwise
			// cmbName stays empty.
			if (m_Setpoints.LoadPrompts() > 0)
			{
				// Load the prompts as substitution values
				foreach(DictionaryEntry entry in m_Setpoints.Names)
				{
					string s = entry.Value.ToString();
					if (s != null)
					{
						// check the # for a #!
						int i = -1;
						// An entry is kept only when Convert.ToInt32 throws and i stays at -1. A
						// word such as "Fill" is added, while "12" is skipped. Text that parses to
						// exactly -1 also passes the test.
						try{	i = Convert.ToInt32(s); } catch{}
						if (i == -1)
						{
							cmbName.Items.Add(s);
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies the active setpoint into the panel. It shows the group boxes for the setpoint's
		/// kind, fills only the controls of the branch matching that kind, sets whether New and
		/// Remove are available, and finally sets the enabled states. m_isLoading is raised for the
		/// whole copy, and it is always false on return, even when the caller had it set.
		/// </summary>
		private void LoadCurrentSetpoint()
		{
			Setpoint currSpt = m_Setpoints.GetActiveSpt();

			// Only on the constructor path, where the caller has already raised the flag, are all
			// optional groups hidden and the blanks shown. This gives the first ShowGroup a known
			// starting state.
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
			
			m_isLoading = true;

			cmbGlobalBatching.SelectedIndex = cmbGlobalBatching.FindStringExact(m_Setpoints.GlobalBatching);

			cboKind.SelectedIndex = cboKind.FindStringExact(m_Setpoints.GetTypeName(currSpt.Kind));
			// With no configured setpoints, the number badge is blanked and greyed instead of
			// showing the active number.
			if (m_Setpoints.ConfiguredCount > 0)
			{
				lblSptNumber.BackColor = System.Drawing.SystemColors.Info;
				lblSptNumber.Text = "# " + currSpt.SptNumber.ToString();
			}
			else
			{
				lblSptNumber.BackColor = System.Drawing.SystemColors.Control;
				lblSptNumber.Text = "";
			}
			// An empty name leaves cmbName's previous selection as it was.
			if (currSpt.Name.Length > 0)
			{
				cmbName.SelectedIndex = cmbName.FindStringExact(m_Setpoints.Name);
			}

			ShowGroup(currSpt.Kind);

			// The branches exclude each other. A weight setpoint fills trip, values, output,
			// relative number, batch flag, source, preact and hysteresis. An overlapped one fills
			// value, start, end and output. Conditional and batch-control kinds share the
			// conditional group, and other kinds fill none of these.
			if (m_Setpoints.IsWeightSetpoint(currSpt.Kind))
			{
				cmbTrip.SelectedIndex = cmbTrip.FindStringExact(m_Setpoints.Trip);
				txtValueWt.Text = m_Setpoints.Value.ToString();
				txtBandVal.Text = m_Setpoints.BandVal.ToString();
				cmbDigOutWt.SelectedIndex = cmbDigOutWt.FindStringExact(m_Setpoints.DigOut);
				cmbRelNbr.SelectedIndex = cmbRelNbr.FindStringExact(m_Setpoints.RelNbr);
				// Batch membership is read by setpoint number, not through the active-setpoint
				// properties.
				chkBatch.Checked = m_Setpoints.IsBatchSpt(currSpt.SptNumber);
				cboSource.SelectedIndex = cboSource.FindStringExact(m_Setpoints.Source);
				cboSource.Enabled = m_Setpoints.IsSourceAllowed(currSpt.Kind);
				cmbPreact.SelectedIndex = cmbPreact.FindStringExact(m_Setpoints.Preact);
				txtHyster.Text = m_Setpoints.Hysteresis.ToString();
				txtPreactVal.Text = m_Setpoints.PreactVal.ToString();
			}
			else if (m_Setpoints.IsOverlappedSetpoint(currSpt.Kind))
			{
				txtValueOvr.Text = m_Setpoints.Value.ToString();
				cmbStart.SelectedIndex = cmbStart.FindStringExact(m_Setpoints.Start);
				cmbEnd.SelectedIndex = cmbEnd.FindStringExact(m_Setpoints.End);
				cmbDigOutOvr.SelectedIndex = cmbDigOutOvr.FindStringExact(m_Setpoints.DigOut);
			}
			else if (m_Setpoints.IsConditionalSetpoint(currSpt.Kind) || m_Setpoints.IsBatchControlSetpoint(currSpt.Kind))
			{
				txtValueCon.Text = m_Setpoints.Value.ToString();
				cmbDigOutCon.SelectedIndex = cmbDigOutCon.FindStringExact(m_Setpoints.DigOut);
				cboSourceCon.SelectedIndex = cboSourceCon.FindStringExact(m_Setpoints.Source);
				cboSourceCon.Enabled = m_Setpoints.IsSourceAllowed(currSpt.Kind);
			}
				
			// Action and alarm controls are refreshed only for kinds that allow them. For other
			// kinds they keep their old values, and SetControlStates disables them.
			if (m_Setpoints.IsActionAllowed(currSpt.Kind))
			{
				cmbPushAccum.SelectedIndex = cmbPushAccum.FindStringExact(m_Setpoints.PushAccum);
				cmbPushPrint.SelectedIndex = cmbPushPrint.FindStringExact(m_Setpoints.PushPrint);
				cmbPushTare.SelectedIndex = cmbPushTare.FindStringExact(m_Setpoints.PushTare);
			}
				
			if (m_Setpoints.IsAlarmAllowed(currSpt.Kind))
			{
				chkAlarm.Checked = m_Setpoints.IsAlarmOn();
			}
				
			cmbAccess.SelectedIndex = cmbAccess.FindStringExact(m_Setpoints.Access);

			// A result above 0 means a free setpoint number exists. btnNew_Click likewise treats 0
			// as none.
			btnNew.Enabled = m_Setpoints.GetFirstFreeSpt() > 0;
			btnRemove.Enabled = m_Setpoints.ConfiguredCount > 0;

			m_isLoading = false;
			// Runs after the flag drops. It only sets Enabled flags and may close the preact
			// panel, so no value is written back.
			SetControlStates(currSpt);
		}

		/// <summary>
		/// Maps a setpoint kind to the upper group box and decides whether Actions and Preact may
		/// be opened. Off shows blanks in both slots and disables Actions. Timer and concurrent
		/// kinds use the overlap group. Gross, net and the three relative kinds use the weight
		/// group and enable Preact. Every other kind falls to the conditional group. Visibility
		/// changes only when a slot's box changes, so an open Actions panel stays open across
		/// kinds.
		/// </summary>
		private void ShowGroup(eSptKind eKind)
		{
			System.Windows.Forms.Control oldUpperGroup = m_CurrUpperGroup;
			System.Windows.Forms.Control oldLowerGroup = m_CurrLowerGroup;

			btnActions.Enabled = true;
			btnPreact.Enabled = false;
			switch (eKind)
			{
				case eSptKind.eOff:
					btnActions.Enabled = false;
					m_CurrUpperGroup = grpUpperBlank;
					m_CurrLowerGroup = grpLowerBlank;
					// Both captions go back to their closed ">>" form, since the lower slot is now
					// blank.
					SetButton(btnPreact);
					SetButton(btnActions);
					break;
				case eSptKind.eTimer: case eSptKind.eConcur:
					m_CurrUpperGroup = grpUpperOverlap;
					break;
				case eSptKind.eGross: case eSptKind.eNet: case eSptKind.ePosRel:
				case eSptKind.eNegRel: case eSptKind.ePctRel:
					m_CurrUpperGroup = grpUpperWeight;
					btnPreact.Enabled = true;
					break;
				default:	// Conditional
					m_CurrUpperGroup = grpUpperConditional;
					break;
			}

			// Preact belongs only to weight kinds, so an open preact panel is closed for every
			// other upper group.
			if (m_CurrUpperGroup != grpUpperWeight)
			{ // Preact is off
				if (m_CurrLowerGroup == grpLowerPreact)
				{
					m_CurrLowerGroup = grpLowerBlank;
					SetButton(btnPreact);
				}
			}

			if (oldUpperGroup != m_CurrUpperGroup)
			{
				oldUpperGroup.Visible = false;
				m_CurrUpperGroup.Visible = true;
			}
			if (oldLowerGroup != m_CurrLowerGroup)
			{
				oldLowerGroup.Visible = false;
				m_CurrLowerGroup.Visible = true;
			}
		}

		/// <summary>
		/// Puts a toggle caption back in its closed form. Text starting with "&lt;" loses its first
		/// two characters and gains "&gt;&gt;", so "&lt;&lt;Preact" becomes "Preact&gt;&gt;". A
		/// caption that is already closed is left alone, so a second call has no effect.
		/// </summary>
		private void SetButton(Control btnCtrl)
		{
			string btnText = btnCtrl.Text;
			if (btnText.StartsWith("<"))
			{
				btnText = btnText.Remove(0, 2) + ">>";
				btnCtrl.Text = btnText;
			}
		}

		/// <summary>
		/// Enables or disables the fields of the active setpoint according to its kind, trip and
		/// preact, without changing any value.
		/// </summary>
		private void SetControlStates(Setpoint CurrSpt)
		{
			bool bEnabled;
			// Sets the Enabled/Disabled mode of these controls
			if (m_Setpoints.IsWeightSetpoint(CurrSpt.Kind))
			{
				// A trip text ending in "band", in any letter case, enables the band value and
				// shuts preact: an open preact panel is closed back to blank and its button is
				// disabled.
				bool bBand = (CurrSpt.Trip.ToUpper().EndsWith("BAND")) ? true : false;
				txtBandVal.Enabled = bBand;
				lblBandVal.Enabled = bBand;
				if (bBand)
				{
					if (m_CurrLowerGroup == grpLowerPreact)
					{
						string btnText = btnPreact.Text;
						// The same caption reversal as SetButton, but done without a check. It is
						// reached only when the preact panel is open, and btnPreact_Click has then
						// set a caption starting with "<<".
						btnText = btnText.Remove(0, 2) + ">>";
						grpLowerPreact.Visible = false;
						grpLowerBlank.Visible = true;
						m_CurrLowerGroup = grpLowerBlank;
						btnPreact.Text = btnText;
					}

					btnPreact.Enabled = false;
				}
				else
				{
					btnPreact.Enabled = true;
					// A preact of OFF, in any case, disables the preact value; anything else
					// enables it.
					bool bPreact = (CurrSpt.Preact.ToUpper() == "OFF") ? false : true;
					lblPreactVal.Enabled = bPreact;
					txtPreactVal.Enabled = bPreact;
				}
				if (m_Setpoints.IsRelativeSetpoint(CurrSpt.Kind))
				{
					lblRelNbr.Enabled = true;
					cmbRelNbr.Enabled = true;
				}
				else
				{
					lblRelNbr.Enabled = false;
					cmbRelNbr.Enabled = false;
				}
			}
			else if (m_Setpoints.IsConditionalSetpoint(CurrSpt.Kind))
			{
				lblValueCon.Enabled = false;
				txtValueCon.Enabled = false;
			}
			else
			{
				lblValueCon.Enabled = true;
				txtValueCon.Enabled = true;
			}

			bEnabled = (m_Setpoints.IsActionAllowed(CurrSpt.Kind)) ? true : false;
			lblPushAccum.Enabled = bEnabled;
			lblPushPrint.Enabled = bEnabled;
			lblPushTare.Enabled = bEnabled;
			cmbPushAccum.Enabled = bEnabled;
			cmbPushPrint.Enabled = bEnabled;
			cmbPushTare.Enabled = bEnabled;

			chkAlarm.Enabled = (m_Setpoints.IsAlarmAllowed(CurrSpt.Kind)) ? true : false;
		}

		/// <summary>
		/// Rebuilds the whole chart from m_Setpoints. Every setpoint that is not off becomes a
		/// SetpointNode; batch nodes are laid out in rows at the top, the others in rows below, and
		/// links are added last. The AddFlow control and its event hooks are created only once;
		/// later calls clear its nodes and rebuild them.
		/// </summary>
		private void DrawFlowChart()
		{
			if (m_SptFlow == null)
			{
				m_SptFlow = new AddFlow();
				m_SptFlow.Parent = Panel4;
				m_SptFlow.Dock = DockStyle.Fill;
				m_SptFlow.AutoScroll = true;
				m_SptFlow.BackColor = System.Drawing.SystemColors.Window;
				m_SptFlow.CanLabelEdit = false;
				m_SptFlow.CanSizeNode = false;
				m_SptFlow.CanStretchLink = false;
				m_SptFlow.CanDrawLink = false;
				m_SptFlow.CanDrawNode = false;
				// Hook the Click and the 3 Mouse events
				m_SptFlow.Click += new EventHandler(AfterNodeSelect);
				m_SptFlow.MouseDown += new MouseEventHandler(Flow_MouseDown);
				m_SptFlow.MouseUp += new MouseEventHandler(Flow_MouseUp);
				m_SptFlow.MouseMove += new MouseEventHandler(Flow_MouseMove);

				// Set the default style values
				m_SptFlow.DefLinkProp.ArrowDst.Style = ArrowStyle.Triangle;
				m_SptFlow.DefLinkProp.ArrowDst.Angle = ArrowAngle.Angle30;
				m_SptFlow.DefLinkProp.ArrowDst.Filled = false;
				m_SptFlow.DefLinkProp.DrawColor = System.Drawing.SystemColors.Highlight;
			}
			else
			{
				m_SptFlow.Nodes.Clear();
			}

			// Calculate the node layout: 2 ArrayLists for batching and non batching for alignment	
			ArrayList BatchSptList = new ArrayList(m_Setpoints.SetpointsCount);
			ArrayList NonBatchSptList = new ArrayList(m_Setpoints.SetpointsCount);
			ArrayList RelativeSptList = new ArrayList(m_Setpoints.SetpointsCount);
			// For free links
			SetpointNode[] aNodesList = new SetpointNode[m_Setpoints.SetpointsCount];
			int prevH = 10;
			int col = 0;
			int j = 1;
			int k = 0;
			int row = 1;
			int YPos = 10;
			// Setpoint numbers run from 1 to SetpointsCount inclusive.
			for (int i = 1; i <= m_Setpoints.SetpointsCount; i++)
			{
				if (m_Setpoints.GetSetpoint(i).Kind != eSptKind.eOff)
				{
					SetpointNode node = new SetpointNode(i, m_Setpoints);
					aNodesList[i-1] = node;
					if (m_Setpoints.IsBatchSpt(i))
					{
						BatchSptList.Add(node);
					}
					else
					{
						NonBatchSptList.Add(node);
					}
					if (m_Setpoints.IsRelativeSetpoint(m_Setpoints.GetSetpoint(i).Kind))
					{
						RelativeSptList.Add(node);
					}
				}
			}

			foreach(SetpointNode node in BatchSptList)
			{
				// X + width is the right edge of the slot after the next one. With node width 100
				// and chart width 500, k=0 gives 330 and k=1 gives 450, so nodes go at x=10 and
				// x=130. k=2 gives 570, so that node wraps. A wrapped node starts the new row at
				// x=10, and k resumes at 1 for the node after it.
				float X = -10 + ((node.Size.Width + 20) * (k + 2));
				if ((X + node.Size.Width) > m_SptFlow.Size.Width)
				{
					row += 1;
					// For row 2 with node height 40, rowH is 50 and YPos is 50+40=90. The wrapped
					// node is drawn 10 higher at 80, and the last node of the row before it is
					// nudged 10 lower.
					int rowH = 10 + (20 * row);
					YPos = rowH + ((int)node.Size.Height * (row - 1));
					node.Location = new PointF(10F, YPos - 10);
					SetpointNode aboveSpt = (SetpointNode) BatchSptList[BatchSptList.IndexOf(node) - 1];
					aboveSpt.Location = new PointF(aboveSpt.Location.X, aboveSpt.Location.Y + 10);
					k = 1;
				}
				else
				{
					node.Location = new PointF(10F + (node.Size.Width + 20) * k, YPos);
					k++;
				}
				m_SptFlow.Nodes.Add(node);
				// After the loop, prevH sits 80 pixels below the last batch row, or stays 10 when
				// there are no batch setpoints. The non-batch rows start there.
				prevH = YPos + (int)node.Size.Height + 80;
			}
			int YPosBelow = prevH;
			foreach(SetpointNode node in NonBatchSptList)
			{
				// The same wrap test as above, with col in place of k. Rows below start at prevH,
				// and row j sits at prevH + 20*j + height*(j-1), so row 2 sits at prevH+40+height.
				float X = -10 + ((node.Size.Width + 20) * (col + 2));
				if ((X + node.Size.Width) > m_SptFlow.Size.Width)
				{
					j += 1;
					int rowH = prevH + (20 * j);
					YPosBelow = rowH + ((int)node.Size.Height * (j - 1));
					node.Location = new PointF(10F, YPosBelow);
					col = 1;
				}
				else
				{
					node.Location = new PointF(10F + (node.Size.Width + 20) * col, YPosBelow);
					col++;
				}
				m_SptFlow.Nodes.Add(node);
			}
			// Chains the batch nodes in list order, which is ascending setpoint number. Each node
			// links to the next one, giving Count-1 links.
			if (BatchSptList.Count > 1)
			{
				for(int i =0; i< BatchSptList.Count; i++)
				{
					if (i+1 >= BatchSptList.Count)
					{
						break;
					}
					Node bn1 = (Node)BatchSptList[i];
					Node bn2 = (Node)BatchSptList[i+1];
					Link link = new Link();
					link.Line = new Line(LineStyle.Straight, false, false);
					link.Selectable = false;
					m_SptFlow.AddLink(link, bn1, bn2);
				}
			}

			// Free links: an overlapped setpoint gets dotted green links to its Start and End
			// setpoints, added only when both have nodes. Every other non-batch setpoint gets a
			// dotted green link to itself.
			if (m_showFreeLinks)
			{
				foreach(SetpointNode node in NonBatchSptList)
				{
					if (m_Setpoints.IsOverlappedSetpoint(node.TheSetpoint.Kind))
					{
						// Start and End are setpoint numbers, so subtracting one indexes
						// aNodesList.
						Node sDstNode = aNodesList[node.TheSetpoint.Start - 1];
						Node eDstNode = aNodesList[node.TheSetpoint.End - 1];
						Link sLink = new Link();
						sLink.Line = new Line(LineStyle.Straight, false, false);
						sLink.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
						sLink.DrawColor = System.Drawing.Color.Green;
						sLink.Selectable = false;
						Link eLink = new Link();
						eLink.Line = new Line(LineStyle.Straight, false, false);
						eLink.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
						eLink.DrawColor = System.Drawing.Color.Green;
						eLink.Selectable = false;
						if (sDstNode != null && eDstNode != null)
						{
							m_SptFlow.AddLink(sLink, node, sDstNode);
							m_SptFlow.AddLink(eLink, node, eDstNode);
						}
					}
					else
					{
						Link nLink = new Link();
						nLink.Line = new Line(LineStyle.Straight, false, false);
						nLink.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
						nLink.DrawColor = System.Drawing.Color.Green;
						nLink.Selectable = false;
						m_SptFlow.AddLink(nLink, node, node);
					}
				}
			}			
			// Relative links are red dash-dot lines without arrowheads, drawn from each relative
			// setpoint to the setpoint named by its RelNbr. A link is skipped when that setpoint
			// has no node.
			if (m_showRelativeLinks)
			{
				foreach(SetpointNode node in RelativeSptList)
				{
					Node rDstNode = aNodesList[node.TheSetpoint.RelNbr - 1];
					Link rLink = new Link();
					rLink.ArrowDst.Style = ArrowStyle.None;
					rLink.Line = new Line(LineStyle.Straight, false, false);
					rLink.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
					rLink.DrawColor = System.Drawing.Color.Red;
					rLink.Selectable = false;
					if (rDstNode != null)
					{
						m_SptFlow.AddLink(rLink, node, rDstNode);
					}
				}
			}
		}

		/// <summary>
		/// Finds the chart node for the active setpoint by a linear scan. It returns null when the
		/// active setpoint has no node, as with an off setpoint. m_SptFlow must already exist.
		/// </summary>
		private SetpointNode GetCurrentNode()
		{
			SetpointNode currNode = null;
			int currSptNbr = m_Setpoints.GetActiveSpt().SptNumber;
			foreach(SetpointNode node in m_SptFlow.Nodes)
			{
				if (node.SetpointNumber == currSptNbr)
				{
					currNode = node;
					break;
				}
			}
			return currNode;
		}

		// Callback for the Setpoints download process
		private bool DownloadScreenErrHandler(string Command)
		{
			// Return FALSE to abort the download
			return false;
		}

		private void SettingsChanged(object sender, System.EventArgs e)
		{
			// Reapplies the two tile settings in the same way the constructor first set them.
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		// Gets called when a Node is selected
		private void AfterNodeSelect(object sender, System.EventArgs e)
		{
			// Clicking empty space or a link leaves the active setpoint unchanged. Otherwise the
			// old node's marker is switched off first, because GetCurrentNode finds that node by
			// the active number, which is about to change.
			if (m_SptFlow.SelectedItem != null && m_SptFlow.SelectedItem is SetpointNode)
			{
				SetpointNode prevNode = GetCurrentNode();
				if (prevNode != null)
				{
					prevNode.SwitchCurrent(false);
				}
				SetpointNode node = (SetpointNode)m_SptFlow.SelectedItem;
				m_Setpoints.ActivateSetpoint(node.SetpointNumber);
				node.SwitchCurrent(true);
				LoadCurrentSetpoint();
			}
		}

		/***************************************************************************************************
		*** Implements the Drag and Drop Event Handlers
		***************************************************************************************************/
		private void Flow_MouseDown(object sender, MouseEventArgs e)
		{
			// A drag starts only on a node, and only when the chart has at least two nodes, so
			// there is something to drop on. The pressed node's position in Nodes is stored rather
			// than its setpoint number. Its ZOrder is raised to the top so it draws over the
			// others while moving.
			if (m_SptFlow.PointedItem != null && m_SptFlow.PointedItem is Node)
			{
				if (m_SptFlow.Nodes.Count > 1)
				{
					SetpointNode node = (SetpointNode)m_SptFlow.PointedItem;
					bool bFound = false;
					int i = 0;
					// Searches by Equals. Since the pointed node came from Nodes, i ends at that
					// node's index.
					while (i < m_SptFlow.Nodes.Count && !bFound)
					{
						if (((SetpointNode)m_SptFlow.Nodes[i]).Equals(node))
						{
							bFound = true;
						}
						else
						{
							i++;
						}
					}
					m_ActiveNodeNbr = i;

					node.ZOrder = m_SptFlow.Nodes.Count - 1;
				}
			}
		}

		/// <summary>
		/// While dragging, finds the first other node in Nodes order whose rectangle intersects the
		/// dragged one and makes it the drop target. The previous target gets its Control fill back
		/// and the new one turns gold. Nothing changes while the target stays the same. When
		/// nothing intersects any more, the old target is restored and m_OverlapNodeNbr returns to
		/// -1.
		/// </summary>
		private void Flow_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_ActiveNodeNbr > -1)
			{
				SetpointNode node = (SetpointNode)m_SptFlow.Nodes[m_ActiveNodeNbr];
				bool bOverlapFound = false;
				int j=0;
				int nodeOverlapNbr = -1;
				for (; j < m_SptFlow.Nodes.Count && !bOverlapFound; j++)
				{
					SetpointNode cmpNode = (SetpointNode)m_SptFlow.Nodes[j];
					if (!cmpNode.Equals(node))
					{
						if (node.Rect.IntersectsWith(cmpNode.Rect))
						{
							nodeOverlapNbr = j;
							break;
						}
					}
				}
				
				if (nodeOverlapNbr != -1 || m_OverlapNodeNbr != -1)
				{
					if (nodeOverlapNbr != m_OverlapNodeNbr)
					{
						if (m_OverlapNodeNbr != -1)
						{
							SetpointNode oldOverlapNode = (SetpointNode)m_SptFlow.Nodes[m_OverlapNodeNbr];
							oldOverlapNode.FillColor = System.Drawing.SystemColors.Control;
							oldOverlapNode.Refresh();
							m_OverlapNodeNbr = -1;
						}
						if (nodeOverlapNbr != -1)
						{
							((SetpointNode)m_SptFlow.Nodes[nodeOverlapNbr]).FillColor = System.Drawing.Color.Gold;
							m_OverlapNodeNbr = nodeOverlapNbr;
						}
					}
				}
			}
		}

		/// <summary>
		/// Ends a drag over a node. If a drop target was highlighted, its fill is restored. The
		/// dragged setpoint is then moved to the target's number in insert mode, or swapped with it
		/// in swap mode, the target's number is activated, and the panel and chart are rebuilt.
		/// Both drag indices are reset whether or not there was a target.
		/// </summary>
		private void Flow_MouseUp(object sender, MouseEventArgs e)
		{
			bool needsRedraw = false;
			if (m_SptFlow.PointedItem != null && m_SptFlow.PointedItem is Node && m_ActiveNodeNbr != -1)
			{
				SetpointNode node = (SetpointNode)m_SptFlow.Nodes[m_ActiveNodeNbr];
				int j=0;
				for (; j < m_SptFlow.Nodes.Count; j++)
				{
					SetpointNode cmpNode = (SetpointNode)m_SptFlow.Nodes[j];
					if (!cmpNode.Equals(node))
					{
						if (node.Rect.IntersectsWith(cmpNode.Rect))
						{
							break;
						}
					}
				}

				if (m_OverlapNodeNbr != -1)
				{
					SetpointNode overlapNode = (SetpointNode)m_SptFlow.Nodes[m_OverlapNodeNbr];
					overlapNode.FillColor = System.Drawing.SystemColors.Control;
					SetpointNode sNode = new SetpointNode(overlapNode.SetpointNumber, m_Setpoints);
					sNode.TheSetpoint = overlapNode.TheSetpoint;
					// set the moved node object to be above the overlapping node
					int activeSptNbr = node.SetpointNumber;
					int overLapSptNbr = overlapNode.SetpointNumber;
					if (m_dropMode == eDropMode.eInsert)
					{
						m_Setpoints.MoveSetpoints(activeSptNbr, overLapSptNbr);
						needsRedraw = true;
					}
					else
					{
						m_Setpoints.SwapSetpoints(activeSptNbr, overLapSptNbr);
						needsRedraw = true;
					}
					// The target's number is activated after the move, so the panel shows
					// whichever setpoint now holds that number.
					m_Setpoints.ActivateSetpoint(overlapNode.SetpointNumber);
					LoadCurrentSetpoint();
				}
				m_OverlapNodeNbr = -1;
				m_ActiveNodeNbr = -1;
				if (needsRedraw)
				{
					// DrawFlowChart clears and recreates every node, so the stored indices would
					// no longer be valid; they were reset just above.
					DrawFlowChart();
				}
			}
		}																			

		/// <summary>
		/// Edits the free-text details of the active setpoint in a modal dialog. The details are
		/// written back only on OK, and the using block disposes the dialog.
		/// </summary>
		private void btnNotes_Click(object sender, System.EventArgs e)
		{
			using (SetpointNotesForm NotesDlg = new SetpointNotesForm())
			{
				NotesDlg.Notes = m_Setpoints.GetActiveSpt().SetpointDetails;
				if (NotesDlg.ShowDialog(this) == DialogResult.OK)
				{
					m_Setpoints.GetActiveSpt().SetpointDetails = NotesDlg.Notes;
				}
			}
		}

		#region Event Handlers
		/// <summary>
		/// Changing the kind rewrites the active setpoint's type, then reloads the panel (which
		/// also picks the group boxes) and redraws, because an off setpoint loses its node and
		/// other kinds gain one. The trace line is written even while loading.
		/// </summary>
		private void cboKind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			System.Diagnostics.Trace.WriteLine(cboKind.Text);
			if (!m_isLoading)
			{
				eSptKind eType = m_Setpoints.GetTypeCode(cboKind.Text);
				m_Setpoints.ChangeType(eType);
				LoadCurrentSetpoint();
				DrawFlowChart();
			}
		}

		/// <summary>
		/// Toggles the actions panel in the lower slot and keeps its state in the caption. "Actions
		/// &gt;&gt;" ends with "&gt;&gt;", so the first "&gt;" (at index 8) and the character after
		/// it are removed and "&lt;&lt;" is prepended, giving "&lt;&lt;Actions ". Closing strips
		/// "&lt;&lt;" and appends "&gt;&gt;", which gives "Actions &gt;&gt;" back. Opening also
		/// resets the preact caption, since both panels share the lower slot.
		/// </summary>
		private void btnActions_Click(object sender, System.EventArgs e)
		{
			string btnText = btnActions.Text;
			if (btnText.EndsWith(">>")) // Show Actions
			{
				int pos = btnText.IndexOf(">");
				if (pos >= 0)
				{
					string str = btnText.Remove(pos, 2);
					btnText = "<<" + str;
					m_CurrLowerGroup.Visible = false;
					grpLowerActions.Visible = true;
					m_CurrLowerGroup = grpLowerActions;
					SetButton(btnPreact);
				}
			}
			else if (btnText.StartsWith("<")) // Hide Actions
			{
				btnText = btnText.Remove(0, 2) + ">>";
				grpLowerActions.Visible = false;
				grpLowerBlank.Visible = true;	
				m_CurrLowerGroup = grpLowerBlank;
			}
			btnActions.Text = btnText;
		}

		/// <summary>
		/// The same toggle as btnActions_Click, for the preact panel: "Preact&gt;&gt;" opens as
		/// "&lt;&lt;Preact" and closes back to "Preact&gt;&gt;". Opening it resets the actions
		/// caption.
		/// </summary>
		private void btnPreact_Click(object sender, System.EventArgs e)
		{
			string btnText = btnPreact.Text;
			if (btnText.EndsWith(">>")) // Show Preact
			{
				int pos = btnText.IndexOf(">");
				if (pos >= 0)
				{
					string str = btnText.Remove(pos, 2);
					btnText = "<<" + str;
					m_CurrLowerGroup.Visible = false;
					grpLowerPreact.Visible = true;	
					m_CurrLowerGroup = grpLowerPreact;
					SetButton(btnActions);
				}
			}
			else if (btnText.StartsWith("<")) // Hide Preact
			{
				btnText = btnText.Remove(0, 2) + ">>";
				grpLowerPreact.Visible = false;
				grpLowerBlank.Visible = true;	
				m_CurrLowerGroup = grpLowerBlank;
			}
			btnPreact.Text = btnText;
		}

		/// <summary>
		/// The new type is applied only when a free setpoint number exists. When GetFirstFreeSpt
		/// returns 0, the chosen type is dropped and the panel and chart are simply refreshed for
		/// the current setpoint.
		/// </summary>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			SetpointAddForm addDlg = new SetpointAddForm(m_Setpoints);
			addDlg.ShowDialog(this);
			if (addDlg.DialogResult == DialogResult.OK)
			{
				eSptKind NewType = addDlg.SelectedSetpointType;
				int freeSptNbr = m_Setpoints.GetFirstFreeSpt();
				if (freeSptNbr != 0)
				{
					m_Setpoints.ActivateSetpoint(freeSptNbr);
					m_Setpoints.ChangeType(NewType);
				}
				LoadCurrentSetpoint();
				DrawFlowChart();
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// Clears the active setpoint, then asks m_Setpoints to change the active setpoint
			// based on the removed number. The panel and chart are refreshed from whichever
			// setpoint is active after that.
			int currSptNbr = m_Setpoints.GetActiveSpt().SptNumber;
			m_Setpoints.ClearSetpoint(currSptNbr);
			m_Setpoints.ChangeActiveSetpoint(currSptNbr);
			LoadCurrentSetpoint();
			DrawFlowChart();
		}

		private void cmbName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				string selName = (string)cmbName.SelectedItem;
				// The null check covers a selection cleared to -1, for which SelectedItem is null.
				if (selName != null)
				{
					m_Setpoints.Name = selName.ToString();
				}
			}
		}

		private void cmbTrip_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				// The trip is written first, because SetControlStates reads it back from the
				// active setpoint to choose between band value and preact.
				m_Setpoints.Trip = cmbTrip.SelectedItem.ToString();
				// Reset the Band Value or Preact or neither
				SetControlStates(m_Setpoints.GetActiveSpt());
			}
		}

		private void cmbPreact_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Setpoints.Preact = cmbPreact.SelectedItem.ToString();
				// Reset the Band Value or Preact or neither
				SetControlStates(m_Setpoints.GetActiveSpt());
			}
		}

		private void chkBatch_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				// Convert.ToInt32 turns unchecked into 0 and checked into 1, which is used as the
				// index into the batch choice texts. The chart is redrawn because batch membership
				// moves a node between the top rows and the lower rows.
				int iBatch = Convert.ToInt32(chkBatch.Checked);
				m_Setpoints.Batch = m_Setpoints.Batches.HumanReadableArray[iBatch];
				DrawFlowChart();
			}
		}

		/// <summary>
		/// Each change parses the whole text as a float and stores it. Any exception, from parsing
		/// or from the Value setter, shows the error icon on the left instead, and the model keeps
		/// its last good value.
		/// </summary>
		private void txtValueWt_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					m_Setpoints.Value = Convert.ToSingle(txtValueWt.Text);
					ErrorProvider1.SetError(txtValueWt, "");
				}
			}
			catch 
			{
				ErrorProvider1.SetIconAlignment(txtValueWt, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtValueWt, "Value out of range");
			}
		}

		private void txtValueWt_Leave(object sender, System.EventArgs e)
		{
			// Replaces whatever was typed, valid or not, with the stored value. Setting Text
			// raises TextChanged again, which parses the stored value and clears the error icon.
			txtValueWt.Text = m_Setpoints.Value.ToString();
		}

		/// <summary>
		/// Blocks a new character once the text is as long as MaxWeightValue printed, plus one. If
		/// that value printed as five digits, a sixth character would still be accepted and a
		/// seventh refused. Backspace always passes. Because the check uses the current length,
		/// replacing a selection is also refused at the limit.
		/// </summary>
		private void txtValueWt_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// 8 is backspace
			if (e.KeyChar != 8)
			{
				// If greater than length limit - ignore
				if (txtValueWt.Text.Length >= IndicatorChildBase.MaxWeightValue.ToString().Length+1)
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// The same parse-and-flag pattern as txtValueWt, for the band value, with its own error
		/// text.
		/// </summary>
		private void txtBandVal_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					m_Setpoints.BandVal = Convert.ToSingle(txtBandVal.Text);
					ErrorProvider1.SetError(txtBandVal, "");
				}
			}
			catch 
			{
				ErrorProvider1.SetIconAlignment(txtBandVal, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtBandVal, "BandVal out of range");
			}
		}

		private void txtBandVal_Leave(object sender, System.EventArgs e)
		{
			txtBandVal.Text = m_Setpoints.BandVal.ToString();
		}

		/// <summary>
		/// The same length limit as txtValueWt_KeyPress.
		/// </summary>
		private void txtBandVal_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// 8 is backspace
			if (e.KeyChar != 8)
			{
				// If greater than length limit - ignore
				if (txtBandVal.Text.Length >= IndicatorChildBase.MaxWeightValue.ToString().Length+1)
				{
					e.Handled = true;
				}
			}
		}

		private void cmbDigOutWt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Setpoints.DigOut = cmbDigOutWt.SelectedItem.ToString();
			}
		}

		private void cmbRelNbr_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				// Redraws because the relative links follow RelNbr.
				m_Setpoints.RelNbr = cmbRelNbr.SelectedItem.ToString();
				DrawFlowChart();
			}
		}

		/// <summary>
		/// Overlapped values are parsed as whole numbers, so "1.5" raises the error icon while "15"
		/// is stored.
		/// </summary>
		private void txtValueOvr_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					m_Setpoints.Value = Convert.ToInt32(txtValueOvr.Text);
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
			txtValueOvr.Text = m_Setpoints.Value.ToString();
		}

		/// <summary>
		/// The limit here is exactly the printed length of MaxTimeValue, with no extra character.
		/// If it printed as four digits, a fifth character would be refused.
		/// </summary>
		private void txtValueOvr_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// 8 is backspace
			if (e.KeyChar != 8)
			{
				// If greater than length limit - ignore
				if (txtValueOvr.Text.Length >= m_Setpoints.MaxTimeValue.ToString().Length)
				{
					e.Handled = true;
				}
			}
		}

		private void cmbStart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				// Start and End drive the free links of overlapped setpoints, hence the redraw.
				m_Setpoints.Start = cmbStart.SelectedItem.ToString();
				DrawFlowChart();
			}
		}

		private void cmbEnd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Setpoints.End = cmbEnd.SelectedItem.ToString();
				DrawFlowChart();
			}
		}

		private void cmbDigOutOvr_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				// All three digital output combos write the same DigOut property.
				m_Setpoints.DigOut = cmbDigOutOvr.SelectedItem.ToString();
			}
		}

		private void cmbDigOutCon_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Setpoints.DigOut = cmbDigOutCon.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// Whole-number parse, like the overlap value, with the same error text.
		/// </summary>
		private void txtValueCon_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					m_Setpoints.Value = Convert.ToInt32(txtValueCon.Text);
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
			txtValueCon.Text = m_Setpoints.Value.ToString();
		}

		/// <summary>
		/// Uses the same MaxTimeValue length limit as txtValueOvr_KeyPress.
		/// </summary>
		private void txtValueCon_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// 8 is backspace
			if (e.KeyChar != 8)
			{
				// If greater than length limit - ignore
				if (txtValueCon.Text.Length >= m_Setpoints.MaxTimeValue.ToString().Length)
				{
					e.Handled = true;
				}
			}
		}

		private void cmbPushAccum_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Setpoints.PushAccum = cmbPushAccum.SelectedItem.ToString();
			}
		}
		private void cmbPushPrint_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Setpoints.PushPrint = cmbPushPrint.SelectedItem.ToString();
			}
		}

		private void cmbPushTare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Setpoints.PushTare = cmbPushTare.SelectedItem.ToString();
			}
		}

		private void cmbAccess_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Setpoints.Access = cmbAccess.SelectedItem.ToString();
			}
		}

		private void chkAlarm_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				// The same 0/1 indexing as chkBatch, into the alarm choice texts.
				int iAlarm = Convert.ToInt32(chkAlarm.Checked);
				m_Setpoints.Alarm = m_Setpoints.Alarms.HumanReadableArray[iAlarm];
			}
		}

		/// <summary>
		/// Float parse like the weight value; its KeyPress limit is also the same.
		/// </summary>
		private void txtHyster_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					m_Setpoints.Hysteresis = Convert.ToSingle(txtHyster.Text);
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
			txtHyster.Text = m_Setpoints.Hysteresis.ToString();
		}

		private void txtHyster_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// 8 is backspace
			if (e.KeyChar != 8)
			{
				// If greater than length limit - ignore
				if (txtHyster.Text.Length >= IndicatorChildBase.MaxWeightValue.ToString().Length+1)
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// The preact value follows the same float parse, error icon and Leave rewrite as the
		/// hysteresis.
		/// </summary>
		private void txtPreactVal_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					m_Setpoints.PreactVal = Convert.ToSingle(txtPreactVal.Text);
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
			txtPreactVal.Text = m_Setpoints.PreactVal.ToString();
		}

		private void txtPreactVal_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// 8 is backspace
			if (e.KeyChar != 8)
			{
				// If greater than length limit - ignore
				if (txtPreactVal.Text.Length >= IndicatorChildBase.MaxWeightValue.ToString().Length+1)
				{
					e.Handled = true;
				}
			}
		}

		// Redraw the flow chart after Timer event to ensure control redraws fully
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Disabling the timer first makes it fire only once.
			timer1.Enabled = false;
			DrawFlowChart();
		}

		// Gets called when a Toolbar button is Clicked.
		private void ToolBarButton_Clicked(object sender,  EVTADOR.Revolution.Interfaces.ToolBarButtonClickedEventArgs e)
		{
			// Compares by reference against the buttons this control added. A click on any other
			// button matches none of the four and is ignored.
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
				// Insert and Swap act as a pair of radio buttons: choosing one pushes it, releases
				// the other, and updates the status text.
				m_dropMode = eDropMode.eInsert;
				e.button.Pushed = true;
				m_swapModeButton.Pushed = false;
				try{ ((IChildStatus) m_parentToolbar).UpdateStatusText("Insert");}catch {};
			}
			if (e.button == m_swapModeButton)
			{			
				m_dropMode = eDropMode.eSwap;
				e.button.Pushed = true;
				m_insertModeButton.Pushed = false;
				try{ ((IChildStatus) m_parentToolbar).UpdateStatusText("Swap");}catch {};
			}
		}

		private void cmbGlobalBatching_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				// Stores the combo text rather than an index; LoadCurrentSetpoint looks it up
				// again by exact text.
				m_Setpoints.GlobalBatching = cmbGlobalBatching.Text;
			}
		}

		private void cboSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				// Both source combos write the same Source property.
				m_Setpoints.Source = cboSource.Text;
			}
		}

		private void cboSourceCon_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Setpoints.Source = cboSourceCon.Text;
			}
		}
		#endregion

		#region IBatchWizard
		void IBatchWizard.Show()
		{
			// Runs the batching wizard modally on the same indicator. On OK, the prompt names,
			// combo lists, chart and panel are all rebuilt, since the wizard may have created
			// setpoints.
			BatchingWizardForm bwDlg = new BatchingWizardForm(m_Indicator);
			bwDlg.ShowDialog(this);
			if (bwDlg.DialogResult == DialogResult.OK)
			{
				m_Setpoints.LoadPrompts();
				LoadData();
				DrawFlowChart();
				LoadCurrentSetpoint();
				System.Windows.Forms.MessageBox.Show(this, "The newly created setpoints require digital I/O, and target weight configuration.");
			}
		}
		#endregion

		#region IChildView
		/// <summary>
		/// Switches between the graphical editor (panels 3 and 4) and a text view. The text box is
		/// created on entering the text view and disposed on leaving it, so its content is a
		/// snapshot of GetTextViewData taken at the switch; asking for the text view again while it
		/// is shown does nothing. Layout is suspended so that the panels swap in one pass.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();
			switch (newView)
			{
				case ChildViewType.ControllerGraphics:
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
					break;
				}
				case ChildViewType.ControllerText:
				{
					if (m_rtfTextView == null)
					{
						Panel3.Visible = false;
						Panel4.Visible = false;
						// Create a Text viewer.
						m_rtfTextView = new RichTextBox();
						m_rtfTextView.Dock = DockStyle.Fill;
						m_rtfTextView.BorderStyle = BorderStyle.None;
						Panel2.Controls.Add(m_rtfTextView);
						// Load the data details into the text box control
						string sText = m_Setpoints.GetTextViewData();
						m_rtfTextView.Text = sText;
						m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
						m_rtfTextView.Visible = true;
					}
					break;
				}
			}

			this.ResumeLayout(true);
		}
		#endregion

		#region IReloadDefaults
		/// <summary>
		/// Resets the setpoints through their own IReloadDefaults and redraws. It then activates
		/// setpoint 1 and reloads the panel, the same starting point the constructor uses.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults) m_Setpoints).ReloadDefaults();
			DrawFlowChart();
			m_Setpoints.ActivateSetpoint(1);
			LoadCurrentSetpoint();
		}
		#endregion

		#region IChildPrint
		/// <summary>
		/// Looks up IChildPrint on the runtime type of m_Setpoints by name, ignoring case, and
		/// returns its print data. When the interface is not implemented, the result is an empty
		/// string.
		/// </summary>
		string IChildPrint.GetPrintData( IPrintController pc )
		{
			string sData = "";
			if (m_Setpoints.GetType().GetInterface("IChildPrint", true) != null)
			{
				sData = ((IChildPrint) m_Setpoints).GetPrintData( pc );
			}
			return sData;
		}
		#endregion

		#region IChildSync
		/// <summary>
		/// Passes DownloadScreenErrHandler as the callback, and that handler returns false for
		/// every command.
		/// </summary>
		bool IChildSync.SendToIndicator( IIndicatorComm indicatorComm )
		{
			DownloadErrorHandlerCallback callback = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_Setpoints.SendToIndicator( indicatorComm, callback );
		}

		/// <summary>
		/// After the read, the panel, combo lists and chart are refreshed whatever the result, and
		/// the result is returned unchanged. LoadCurrentSetpoint runs once before LoadData and once
		/// after it, the second time against the newly filled lists.
		/// </summary>
		bool IChildSync.GetFromIndicator( IIndicatorComm indicatorComm )
		{
			bool result = m_Setpoints.GetFromIndicator(indicatorComm);
			LoadCurrentSetpoint();
			LoadData();
			LoadCurrentSetpoint();
			DrawFlowChart();
			return result;
		}
		#endregion

		/// <summary>
		/// The drop behavior chosen on the toolbar. In Flow_MouseUp, eInsert calls MoveSetpoints
		/// and eSwap calls SwapSetpoints.
		/// </summary>
		private enum eDropMode
		{
			eInsert = 0,
			eSwap,
		}
	}

}

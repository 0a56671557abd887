/*
 * Shows a modal dialog that lets the user pick one indicator feature from a two-level tree and
 * hands the choice back through SelectedFeature. The constructor builds the designer controls and
 * then fills the tree with six headings, each holding one or more feature entries with icons read
 * from the assembly's embedded resources. Headings are marked with SECTION_ID in their Tag, and
 * selecting, double-clicking and the OK button all treat them as not selectable. The dialog grows
 * taller when the expanded tree would not fit.
 */
using System.Drawing;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;


namespace EVTADOR.Revolution.revcounterpart.v202
{
	public class GoToForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag value for heading nodes; feature nodes carry an IndicatorFeature instead, so no
		/// feature may have the value -1 or it would be treated as a heading.
		/// </summary>
		private const int SECTION_ID = -1;

		/// <summary>
		/// Image index given to the last node whose icon loaded; it starts at 0 and only rises when
		/// an icon is added.
		/// </summary>
		private int	m_currentImageID;
		/// <summary>
		/// Feature from the last selected non-heading node, and the value SelectedFeature returns.
		/// </summary>
		private InterfaceHandler.IndicatorFeature m_feature;

		#region Constructors and Dispose
		public GoToForm()
		{
			InitializeComponent();

			// Must run after InitializeComponent, because it fills tvwSections and adds to
			// ImageList1, which that method creates.
			LoadFeatures();
		}

	#region Windows Designer Code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
		
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		private System.ComponentModel.IContainer components;
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GoToForm));
			this.btnCancel = new System.Windows.Forms.Button();
			this.tvwSections = new System.Windows.Forms.TreeView();
			this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCancel.Location = new System.Drawing.Point(136, 256);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// tvwSections
			// 
			this.tvwSections.ImageList = this.ImageList1;
			this.tvwSections.Indent = 19;
			this.tvwSections.ItemHeight = 16;
			this.tvwSections.Location = new System.Drawing.Point(8, 8);
			this.tvwSections.Name = "tvwSections";
			this.tvwSections.Size = new System.Drawing.Size(232, 240);
			this.tvwSections.TabIndex = 0;
			this.tvwSections.DoubleClick += new System.EventHandler(this.tvwSections_DoubleClick);
			this.tvwSections.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwSections_AfterSelect);
			// 
			// ImageList1
			// 
			this.ImageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
			this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOK.Enabled = false;
			this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnOK.Location = new System.Drawing.Point(40, 256);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// GoToForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(250, 286);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.tvwSections);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GoToForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Go To Section";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		if(disposing)
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// Builds one feature node tagged with Feature and tries to give it an icon from the named
		/// manifest resource; the node is returned even when the icon cannot be loaded.
		/// </summary>
		private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
		{
			// Get the assembly this form is contained in
			Assembly a = this.GetType().Assembly;

			// Add the icon resource
			TreeNode newNode = new TreeNode(Caption);
			newNode.Tag = Feature;
			try
			{
                ImageList1.Images.Add(Image.FromStream(a.GetManifestResourceStream(iconResourcePath)));
				// The counter rises only after Add succeeds, so with the counter at 0 the first
				// loaded icon gets index 1, the next index 2, and so on.
				m_currentImageID++;
				newNode.ImageIndex = m_currentImageID;
				newNode.SelectedImageIndex = m_currentImageID;
			}
			catch (Exception e)
			{
				// A missing or unreadable resource ends up here; the counter is left alone and the
				// node keeps its default image index.
				Trace.WriteLine("Can't read icon from resource stream:" + e.ToString());
			}

			return newNode;
		}


		private void LoadFeatures()
		{
			// Lock the tree
			tvwSections.BeginUpdate();

			// Clear out any existing items
			tvwSections.Nodes.Clear();

			// Heading nodes are added straight to the tree; their children come from
			// CreateNavigationItem.
			TreeNode indicatorNode = tvwSections.Nodes.Add("Indicator");
			// Marks the node as a heading so AfterSelect keeps OK disabled and DoubleClick ignores
			// it.
			indicatorNode.Tag = SECTION_ID;
			indicatorNode.Nodes.Add(CreateNavigationItem(
				"Indicator Info", 
				InterfaceHandler.IndicatorFeature.IndicatorInfo, 
				"EVTADOR.Revolution.revcounterpart.v202.Resources.LargeIcons.IndicatorInfoL.ico"));
			
			TreeNode scalesNode = tvwSections.Nodes.Add("Scale Configuration");
			scalesNode.Tag = SECTION_ID;
			scalesNode.Nodes.Add(CreateNavigationItem(
				"Scale", 
				InterfaceHandler.IndicatorFeature.Scales,
				"EVTADOR.Revolution.revcounterpart.v202.Resources.LargeIcons.ScalesL.ico"));
			scalesNode.Nodes.Add(CreateNavigationItem(
				"Calibration", 
				InterfaceHandler.IndicatorFeature.Calibration,
				"EVTADOR.Revolution.revcounterpart.v202.Resources.LargeIcons.CalibrationL.ico"));

			TreeNode baseConfigNode = tvwSections.Nodes.Add("Base Configuration");
			baseConfigNode.Tag = SECTION_ID;
			baseConfigNode.Nodes.Add(CreateNavigationItem(
				"Program", 
				InterfaceHandler.IndicatorFeature.General,
				"EVTADOR.Revolution.revcounterpart.v202.Resources.LargeIcons.GeneralL.ico"));
			baseConfigNode.Nodes.Add(CreateNavigationItem(
				"Comm Ports", 
				InterfaceHandler.IndicatorFeature.Communications,
				"EVTADOR.Revolution.revcounterpart.v202.Resources.LargeIcons.CommL.ico"));
			baseConfigNode.Nodes.Add(CreateNavigationItem(
				"Digital Inputs", 
				InterfaceHandler.IndicatorFeature.DigitalIO,
				"EVTADOR.Revolution.revcounterpart.v202.Resources.LargeIcons.DigioL.ico"));
			baseConfigNode.Nodes.Add(CreateNavigationItem(
				"Analog Outputs", 
				InterfaceHandler.IndicatorFeature.AnalogOutput,
				"EVTADOR.Revolution.revcounterpart.v202.Resources.LargeIcons.AnalogOutputL.ico"));

			TreeNode streamFormattingNode = tvwSections.Nodes.Add("Stream Formatting");
			streamFormattingNode.Tag = SECTION_ID;
			streamFormattingNode.Nodes.Add(CreateNavigationItem(
				"Stream Editor", 
				InterfaceHandler.IndicatorFeature.StreamFormatting,
				"EVTADOR.Revolution.revcounterpart.v202.Resources.LargeIcons.StreamEditorL.ico"));

			TreeNode ticketFormattingNode = tvwSections.Nodes.Add("Ticket Formatting");
			ticketFormattingNode.Tag = SECTION_ID;
			ticketFormattingNode.Nodes.Add(CreateNavigationItem(
				"Ticket Information", 
				InterfaceHandler.IndicatorFeature.TicketInfo,
				"EVTADOR.Revolution.revcounterpart.v202.Resources.LargeIcons.TicketInfoL.ico"));
			ticketFormattingNode.Nodes.Add(CreateNavigationItem(
				"Ticket Editor", 
				InterfaceHandler.IndicatorFeature.TicketEditor,
				"EVTADOR.Revolution.revcounterpart.v202.Resources.LargeIcons.TicketEditorL.ico"));

			TreeNode setpointsNode = tvwSections.Nodes.Add("Setpoints");
			setpointsNode.Tag = SECTION_ID;
			setpointsNode.Nodes.Add(CreateNavigationItem(
				"Prompts", 
				InterfaceHandler.IndicatorFeature.Prompts,
				"EVTADOR.Revolution.revcounterpart.v202.Resources.LargeIcons.PromptsL.ico"));

			// Force the treeview to be the right size
			int totalNodes = 0;
			// Counts every visible row, since all nodes are expanded below: six headings plus
			// eleven features gives 17.
			foreach (TreeNode topNode in tvwSections.Nodes)
			{
				totalNodes += 1;
				totalNodes += topNode.Nodes.Count;
			}

			// Each row is taken as ItemHeight plus 2 pixels; with 17 rows that is 18 × 17 = 306,
			// so against the designer height of 240 the extra space is 66.
			int totalSize = (tvwSections.ItemHeight + 2) * totalNodes;
			int extraSpace = totalSize - tvwSections.Height;

			// The form and tree only grow; a tree that already fits keeps its size.
			if (extraSpace > 0)
			{
				Size s = new Size(this.Width, this.Height + extraSpace);
				this.Size = s;

				Size t = new Size(tvwSections.Width, totalSize);
				tvwSections.Size = t;
			}

			// Unlock the tree
			tvwSections.EndUpdate();

			// Expand all the nodes
			tvwSections.ExpandAll();

			// Make sure the 1st item is fully visible
			tvwSections.Nodes[0].EnsureVisible();
		}

		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Unboxes the Tag as an int for both kinds of node, so SECTION_ID headings are told
			// apart from feature nodes.
			if ((int)e.Node.Tag != SECTION_ID)
			{
                m_feature = (InterfaceHandler.IndicatorFeature)e.Node.Tag;
                btnOK.Enabled = true;
			}
			else
			{
				btnOK.Enabled = false;
			}
		}

		/// <summary>
		/// Setting DialogResult closes the form when it is shown with ShowDialog; by then
		/// SelectedFeature holds the choice.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Return a dialog result of OK, the selection is in SelectedFeature
			DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			// Ignore clicks on headings
			if ((int)tvwSections.SelectedNode.Tag == SECTION_ID)
				return;

			// Double-clicking a feature confirms it at once, like pressing OK.
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Only meaningful after the dialog returns OK; it holds the most recently selected
		/// feature.
		/// </summary>
		public InterfaceHandler.IndicatorFeature SelectedFeature
		{
			get { return m_feature; }
		}
	}
}

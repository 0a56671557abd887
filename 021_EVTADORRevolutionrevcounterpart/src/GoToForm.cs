/*
 * Shows a modal dialog listing configuration features in a tree grouped under section headers, and
 * reports which feature the user picked. LoadFeatures builds the tree once at construction, and
 * CreateNavigationItem loads each feature's icon into the shared image list. AfterSelect stores
 * the feature of a leaf node and enables OK only for leaves. The caller reads SelectedFeature
 * after the dialog closes with OK, either from the OK button or from a double-click on a leaf.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revcounterpart
{
	public class GoToForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag value for section header nodes; leaf nodes carry an IndicatorFeature in their Tag
		/// instead, so the handlers check for -1 to tell the two apart.
		/// </summary>
		private const int SECTION_ID = -1;
		/// <summary>
		/// Counts the icons that have loaded so far and becomes the image index of the next node;
		/// it advances only when an icon loads.
		/// </summary>
		private int m_currentImageID;
		/// <summary>
		/// Last feature picked in the tree; a later selection of a section header does not clear
		/// it.
		/// </summary>
		private InterfaceHandler.IndicatorFeature m_feature;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		private System.ComponentModel.IContainer components;

		public GoToForm()
		{
			// Must run before LoadFeatures, which uses tvwSections and ImageList1.
			InitializeComponent();
			LoadFeatures();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container(); 
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GoToForm));

			this.btnCancel = new System.Windows.Forms.Button();
			this.tvwSections = new System.Windows.Forms.TreeView();
			this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnOK = new System.Windows.Forms.Button();

			this.SuspendLayout();

			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom);
			this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCancel.Location = new System.Drawing.Point(136, 256);
			this.btnCancel.Name = ("btnCancel");
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = ("&Cancel");
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

			// 
			// tvwSections
			// 
			this.tvwSections.ImageList = this.ImageList1;
			this.tvwSections.Indent = 19;
			this.tvwSections.ItemHeight = 16;
			this.tvwSections.Location = new System.Drawing.Point(8, 8);
			this.tvwSections.Name = ("tvwSections");
			this.tvwSections.Size = new System.Drawing.Size(232, 240);
			this.tvwSections.TabIndex = 0;
			this.tvwSections.DoubleClick += new System.EventHandler(this.tvwSections_DoubleClick);
			this.tvwSections.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwSections_AfterSelect);

			// 
			// ImageList1
			// 
			this.ImageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)resources.GetObject("ImageList1.ImageStream"));
			this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;

			// 
			// btnOK
			// 
			this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom);
			this.btnOK.Enabled = false;
			this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnOK.Location = new System.Drawing.Point(40, 256);
			this.btnOK.Name = ("btnOK");
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = ("&OK");
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

			// 
			// Form
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(250, 286);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.tvwSections);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = ("GoToForm");
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = ("Go To Section");
			this.ResumeLayout(false);
		}
 
		#endregion

		protected override void Dispose (bool disposing )
		{
			// Only the managed components container (which owns ImageList1) is disposed here; the
			// base call handles the form's controls.
			if ( disposing && ( this.components != null ) )
			{
				this.components.Dispose();
			}

			base.Dispose (disposing );
		}

		/// <summary>
		/// Builds a leaf node whose Tag is the feature and adds its icon to ImageList1 from an
		/// embedded resource. If the icon cannot be read, the failure is traced and the node is
		/// still returned, without an image index set, so the tree is built either way.
		/// </summary>
		private TreeNode CreateNavigationItem(
            string Caption, 
            InterfaceHandler.IndicatorFeature Feature, 
            string iconResourcePath)
		{
            System.Reflection.Assembly assem = this.GetType().Assembly;
			TreeNode result = new TreeNode(Caption);
			result.Tag = Feature;
			try
			{
                // Read image from resource stream
                ImageList1.Images.Add(
                    System.Drawing.Image.FromStream(
                        assem.GetManifestResourceStream(iconResourcePath)));
				// Incremented only after Images.Add succeeds, so a missing icon does not advance
				// the counter.
				m_currentImageID++;

				result.ImageIndex = m_currentImageID;
				result.SelectedImageIndex = m_currentImageID;
				
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
			}
			return result;
		}

		/// <summary>
		/// Rebuilds the tree: each top-level node is a section tagged SECTION_ID, holding one or
		/// more feature leaves. It then grows the tree and form to fit every row, expands all nodes
		/// and scrolls to the top.
		/// </summary>
		private void LoadFeatures()
		{
            int ntotalnodes = 0, treeheight = 0, dif = 0;
 
			
			// Start Update of tree
			this.tvwSections.BeginUpdate();
			// Clearing first means calling this again does not duplicate sections.
			this.tvwSections.Nodes.Clear();

			// Indicator
			TreeNode node = this.tvwSections.Nodes.Add("Indicator");
			node.Tag = SECTION_ID; //It's a section
			
			node.Nodes.Add(CreateNavigationItem(
				"Indicator Info",
				InterfaceHandler.IndicatorFeature.IndicatorInfo,
				"EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.IndicatorInfoL.ico"));


			// Scale Configuration
			node = this.tvwSections.Nodes.Add("Scale Configuration");
			node.Tag = SECTION_ID; //It's a section

            node.Nodes.Add(CreateNavigationItem(
				"Scale",
				InterfaceHandler.IndicatorFeature.Scales,
				"EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.ScalesL.ico"));

            node.Nodes.Add(CreateNavigationItem(
				"Calibration",
                InterfaceHandler.IndicatorFeature.Calibration,
				"EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.CalibrationL.ico"));


            // Base Configuration
            node = this.tvwSections.Nodes.Add("Base Configuration");
            node.Tag = SECTION_ID;
            
            node.Nodes.Add(CreateNavigationItem(
				"Program",
				InterfaceHandler.IndicatorFeature.General,
				"EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.GeneralL.ico"));

            node.Nodes.Add(CreateNavigationItem(
				"Comm Ports",
				InterfaceHandler.IndicatorFeature.Communications,
				"EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.CommL.ico"));

            node.Nodes.Add(CreateNavigationItem(
				"Digital Inputs",
				InterfaceHandler.IndicatorFeature.DigitalIO,
				"EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.DigioL.ico"));

            node.Nodes.Add(CreateNavigationItem(
				"Analog Outputs",
                InterfaceHandler.IndicatorFeature.AnalogOutput,
				"EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.AnalogOutputL.ico"));


            // Formatting
            node = this.tvwSections.Nodes.Add("Stream Formatting");
            node.Tag = SECTION_ID; 

            node.Nodes.Add(CreateNavigationItem(
				"Stream Editor",
				InterfaceHandler.IndicatorFeature.StreamFormatting,
				"EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.StreamEditorL.ico"));

            
            node = this.tvwSections.Nodes.Add("Ticket Formatting");
            node.Tag = SECTION_ID; 

            node.Nodes.Add(CreateNavigationItem(
				"Ticket Information",
				InterfaceHandler.IndicatorFeature.TicketInfo,
				"EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.TicketInfoL.ico"));

            node.Nodes.Add(CreateNavigationItem(
				"Ticket Editor",
				InterfaceHandler.IndicatorFeature.TicketEditor,
				"EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.TicketEditorL.ico"));


            // Custom Setpoints
            node = this.tvwSections.Nodes.Add("Setpoints");
            node.Tag = SECTION_ID; 

            node.Nodes.Add(CreateNavigationItem(
				"Prompts",
				InterfaceHandler.IndicatorFeature.Prompts,
				"EVTADOR.Revolution.revcounterpart.Resources.LargeIcons.PromptsL.ico"));

            // Counts every row once fully expanded: one per section plus its children, which is 6
            // sections and 11 leaves, 17 in all.
            int i = 0;
            // Calculate real total number of nodes
            foreach (TreeNode n in this.tvwSections.Nodes)
            {
                i++;
                i += n.Nodes.Count;
            }
            
            // Each row is counted as ItemHeight plus 2 pixels. With ItemHeight 16 and 17 rows,
            // that gives 18 × 17 = 306.
            ntotalnodes = (this.tvwSections.ItemHeight + 2) * i;    // Get total height of inner nodes
            // Positive when rows overflow the tree. With the designer height of 240, 306 − 240 =
            // 66.
            treeheight = ntotalnodes - this.tvwSections.Height;     // Compare against actual height of tree

            // If there are more nodes than the height of the tree, make the tree and form larger accordingly
            if (treeheight > 0)
            {
                // The form grows by the same 66 pixels that the tree grows from 240 to 306, so the
                // bottom-anchored buttons stay below the tree.
                dif = treeheight; //missing height

                // Increase form height
                this.Size = new Size(this.Width, (this.Height + dif));

                //hack: Increase tree height by the quantity of total nodes
                this.tvwSections.Size = new Size(this.tvwSections.Width, ntotalnodes);
            }
			   
			// EndUpdate comes before ExpandAll and EnsureVisible so the tree repaints once with
			// its final size.
			this.tvwSections.EndUpdate();

			this.tvwSections.ExpandAll();
			this.tvwSections.Nodes[0].EnsureVisible();
		}

		/// <summary>
		/// The Tag is cast to int for both node kinds: a leaf's feature value is stored and OK is
		/// enabled, while a section header disables OK.
		/// </summary>
		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			int NodeTag;

			NodeTag = (int) e.Node.Tag;

			if (NodeTag != SECTION_ID) 
			{
				m_feature = (InterfaceHandler.IndicatorFeature) NodeTag;
				this.btnOK.Enabled = true;
			}
			else
			{
				this.btnOK.Enabled = false;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it, so ShowDialog returns OK.
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Double-clicking a leaf confirms it like OK; on a section header it does nothing, because
		/// ExpandAll has already opened every section.
		/// </summary>
		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
            //If it's one of the sections, it's already expanded so exit
            if((int)this.tvwSections.SelectedNode.Tag == SECTION_ID)
                return;

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Holds a meaningful value only after a leaf has been selected, which is the only way the
		/// OK button becomes enabled.
		/// </summary>
		public InterfaceHandler.IndicatorFeature SelectedFeature
		{
			get { return m_feature; }
		}

	}
}

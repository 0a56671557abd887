/*
 * Shows a modal tree of configuration features, grouped under header nodes, and reports which
 * feature the user picked. The constructor builds the tree through LoadFeatures, which calls
 * CreateNavigationItem for each feature leaf; that method tags the leaf with its feature value and
 * appends its icon to the shared image list. Header nodes carry SECTION_ID as their Tag instead,
 * and the selection and double-click handlers check it so that only a leaf can enable OK or end
 * the dialog. After an OK result, the caller reads the choice from SelectedFeature.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;


namespace EVTADOR.Revolution.sz15700
{
	/// <summary>
	/// Dialog that lets the user pick a configuration section to go to.
	/// </summary>
	public class GoToForm : System.Windows.Forms.Form
	{
		#region Feature Constants

		/// <summary>
		/// Tag value given to every group header node, so the handlers can tell a header apart from
		/// a node whose Tag is a feature.
		/// </summary>
		private const int SECTION_ID = -1;

		#endregion

		#region Fields

		/// <summary>
		/// Index of the last icon appended by CreateNavigationItem. It starts at 0 and is raised
		/// before use, so the first appended icon gets index 1. Index 0 is left to the image list's
		/// designer stream.
		/// </summary>
		private int m_currentImageID;
        /// <summary>
        /// Feature of the most recently selected leaf, set only in tvwSections_AfterSelect. It
        /// keeps the enum's default value until a leaf is selected.
        /// </summary>
        private InterfaceHandler.IndicatorFeature m_feature;
        
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;

		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructor

		/// <summary>
		/// The tree is filled here, so it is complete and sized before the dialog is shown.
		/// </summary>
		public GoToForm ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			LoadFeatures();			
		}

		#endregion

		#region Code updated by the WinForm designer

		private void InitializeComponent ()
		{
            components = new System.ComponentModel.Container();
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
            // Both buttons are anchored to the bottom edge. When LoadFeatures makes the form
            // taller, they move down with it and do not overlap the enlarged tree.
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
            // LoadFeatures uses this height plus 2 pixels per node to decide whether the tree and
            // form must grow.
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
            // Preloaded images from the form's resources come first in the list.
            // CreateNavigationItem appends the feature icons after them.
            this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
            this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            // OK stays disabled until tvwSections_AfterSelect sees a feature leaf, so the dialog
            // cannot return OK with only a header selected.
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
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
		protected override void Dispose( bool disposing )
		{
			// Managed components, such as the image list, are released only on an explicit
			// dispose, not during finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



        /// <summary>
        /// Builds one leaf node whose Tag holds the feature, and loads its icon from an embedded
        /// resource of this assembly by full manifest name.
        /// </summary>
        private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
        {
            Assembly resources = GetType().Assembly;

            TreeNode node = new TreeNode(Caption);
            node.Tag = Feature;

            try
            {
                // If the resource name is not found, the stream is null and loading throws before
                // the counter moves. The counter therefore stays equal to the number of icons
                // actually added.
                this.ImageList1.Images.Add(Image.FromStream(resources.GetManifestResourceStream(iconResourcePath)));                
                m_currentImageID += 1;
                node.ImageIndex = m_currentImageID;
                node.SelectedImageIndex = m_currentImageID;
            }
            catch (Exception e)
            {
                // A missing or unreadable icon is only traced. The node is still returned, without
                // an image index of its own.
                Trace.WriteLine("Can't read icon from resource stream:" + e.ToString());
            }

            return node;
        }

        /// <summary>
        /// Replaces the whole tree with six headers and their leaves, between BeginUpdate and
        /// EndUpdate to avoid redrawing after each add. It then grows the dialog if the fully
        /// expanded tree would not fit.
        /// </summary>
        private void LoadFeatures()
        {
            tvwSections.BeginUpdate();
            tvwSections.Nodes.Clear();


            TreeNode OverviewSection = tvwSections.Nodes.Add("Indicator");
            OverviewSection.Tag = SECTION_ID;
            OverviewSection.Nodes.Add(CreateNavigationItem("Indicator Info", 
                                                           InterfaceHandler.IndicatorFeature.IndicatorInfo, 
                                                           "EVTADOR.Revolution.sz15700.Resources.LargeIcons.IndicatorInfoL.ico"));

            TreeNode ModuleConfigurationSection = tvwSections.Nodes.Add(
                "Scale Configuration");
            ModuleConfigurationSection.Tag = SECTION_ID;
            ModuleConfigurationSection.Nodes.Add(CreateNavigationItem("Scale", 
                                                                      InterfaceHandler.IndicatorFeature.Scales, 
                                                                      "EVTADOR.Revolution.sz15700.Resources.LargeIcons.ScalesL.ico"));
            ModuleConfigurationSection.Nodes.Add(CreateNavigationItem("Calibration", 
                                                                      InterfaceHandler.IndicatorFeature.Calibration, 
                                                                      "EVTADOR.Revolution.sz15700.Resources.LargeIcons.CalibrationL.ico"));

            TreeNode BaseConfigurationSection = tvwSections.Nodes.Add("Base Configuration");
            BaseConfigurationSection.Tag = SECTION_ID;
            BaseConfigurationSection.Nodes.Add(CreateNavigationItem("Program", 
                                                                    InterfaceHandler.IndicatorFeature.General, 
                                                                    "EVTADOR.Revolution.sz15700.Resources.LargeIcons.GeneralL.ico"));
            BaseConfigurationSection.Nodes.Add(CreateNavigationItem("Comm Ports", 
                                                                    InterfaceHandler.IndicatorFeature.Communications, 
                                                                    "EVTADOR.Revolution.sz15700.Resources.LargeIcons.CommL.ico"));
            BaseConfigurationSection.Nodes.Add(CreateNavigationItem("Digital Inputs", 
                                                                    InterfaceHandler.IndicatorFeature.DigitalIO, 
                                                                    "EVTADOR.Revolution.sz15700.Resources.LargeIcons.DigioL.ico"));
            BaseConfigurationSection.Nodes.Add(CreateNavigationItem("Analog Outputs",
                                                                    InterfaceHandler.IndicatorFeature.AnalogOutput,
                                                                    "EVTADOR.Revolution.sz15700.Resources.LargeIcons.AnalogOutputL.ico"));           

            
            TreeNode StreamFormattingSection = tvwSections.Nodes.Add("Stream Formatting");
            StreamFormattingSection.Tag = SECTION_ID;
            StreamFormattingSection.Nodes.Add(CreateNavigationItem("Stream Editor", 
                                                                   InterfaceHandler.IndicatorFeature.StreamFormatting, 
                                                                   "EVTADOR.Revolution.sz15700.Resources.LargeIcons.StreamEditorL.ico"));

            TreeNode TicketFormattingSection = tvwSections.Nodes.Add("Ticket Formatting");
            TicketFormattingSection.Tag = SECTION_ID;
            TicketFormattingSection.Nodes.Add(CreateNavigationItem("Ticket Information", 
                                                                   InterfaceHandler.IndicatorFeature.TicketInfo, 
                                                                   "EVTADOR.Revolution.sz15700.Resources.LargeIcons.TicketInfoL.ico"));
            TicketFormattingSection.Nodes.Add(CreateNavigationItem("Ticket Editor", 
                                                                   InterfaceHandler.IndicatorFeature.TicketEditor,
                                                                   "EVTADOR.Revolution.sz15700.Resources.LargeIcons.TicketEditorL.ico"));

            TreeNode SetpointsSection = tvwSections.Nodes.Add("Setpoints");
            SetpointsSection.Tag = SECTION_ID;
            SetpointsSection.Nodes.Add(CreateNavigationItem("Prompts", 
                                                            InterfaceHandler.IndicatorFeature.Prompts, 
                                                            "EVTADOR.Revolution.sz15700.Resources.LargeIcons.PromptsL.ico"));
            
            //
            // Determine the number of visible items needed
            //
            int nodeCount = 0;
            // Counts each header plus its direct children. This matches the two-level tree built
            // above: 6 headers + 11 leaves = 17 rows.
            foreach(TreeNode tn in tvwSections.Nodes)
            {
                nodeCount++;
                nodeCount += tn.Nodes.Count;
            }

            //
            // Resize if needed
            //
            
            int height = (tvwSections.ItemHeight + 2) * nodeCount;
            // With 17 rows, height = (16 + 2) * 17 = 306. Against the designed tree height of 240,
            // this gives an adjustment of 66 pixels. If the tree is already tall enough, nothing
            // is resized.
            int heightAdjustment = height - tvwSections.Height;
            if(heightAdjustment > 0)
            {
                // The form grows by the same amount as the tree, so the bottom-anchored buttons
                // keep their gap below it.
                this.Size = new Size(this.Width, this.Height + heightAdjustment);                
                tvwSections.Size = new Size(tvwSections.Width, height);
            }
            tvwSections.EndUpdate();
            // Expanding after EndUpdate shows every leaf. EnsureVisible then scrolls back to the
            // first header.
            tvwSections.ExpandAll();
            tvwSections.Nodes[0].EnsureVisible();
        }

		/// <summary>
		/// Runs on each selection change. A leaf stores its feature and enables OK; a header
		/// disables OK again, so OK reflects the current node and not an earlier one.
		/// </summary>
		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if( ((int)e.Node.Tag) != SECTION_ID ) 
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
		/// Setting DialogResult on a form shown modally closes it, so no explicit Close is needed
		/// here.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
		/// <summary>
		/// Double-clicking a leaf confirms it at once. The click first selects the node, so
		/// m_feature has already been set by AfterSelect. Double-clicking a header is ignored.
		/// </summary>
		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			if(((int)tvwSections.SelectedNode.Tag) == SECTION_ID)
			{
				return;
			}
			else
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Meaningful only after the dialog ends with OK. Otherwise it holds the last leaf
		/// selected, or the enum default.
		/// </summary>
		public InterfaceHandler.IndicatorFeature SelectedFeature
		{
			get
			{
				return m_feature;
			}
		}
	}
}

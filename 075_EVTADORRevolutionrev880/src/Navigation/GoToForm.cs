/*
 * Modal dialog that shows the indicator configuration sections in a tree and reports which one was
 * picked. The constructor fills the tree with group headings tagged -1 and leaf nodes tagged with
 * an IndicatorFeature. Each leaf gets an icon read from an embedded resource. Selecting a leaf
 * stores its feature and enables OK, and selecting a heading disables OK. OK, Cancel or a
 * double-click on a leaf sets DialogResult, and the caller reads SelectedFeature after ShowDialog
 * returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Reflection;

namespace EVTADOR.Revolution.rev880.Navigation
{
	/// <summary>
	/// Dialog for choosing the configuration section to go to.
	/// </summary>
	public class GoToForm : System.Windows.Forms.Form
	{
        #region Form Controls
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
        #endregion

        #region Private Constants
        /// <summary>
        /// Tag value that marks group headings. The select and double-click handlers compare node
        /// tags against it to tell headings from leaves.
        /// </summary>
        private const Int32 SECTION_ID = -1;
        #endregion

        #region Private Data
        /// <summary>
        /// Feature of the most recently selected leaf, returned by SelectedFeature. It stays at the
        /// enum default until a leaf is selected, and btnOK starts disabled in the designer.
        /// </summary>
        private IndicatorFeature	m_feature;
        /// <summary>
        /// Last image index handed out. CreateNavigationItem increments it before using it, so the
        /// first icon loaded gets index 1, the second gets 2, and so on.
        /// </summary>
        private Int32 m_currentImageID;
        #endregion

        #region Public Members
        public GoToForm()
		{
			InitializeComponent();
            // Must run after InitializeComponent, because it uses tvwSections and ImageList1,
            // which are created there.
            LoadFeatures();
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            DialogResult = DialogResult.Cancel;
        }

		private void btnOK_Click(object sender, System.EventArgs e)
		{
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Builds one leaf node. Caption becomes its text, Feature goes into Tag for the select
        /// handler, and iconResourcePath names a manifest resource in this assembly. If the icon
        /// cannot be read, the exception is traced and the node is still returned without its own
        /// image index.
        /// </summary>
        private TreeNode CreateNavigationItem(String Caption, IndicatorFeature Feature, String iconResourcePath)
        {
            TreeNode         node = new TreeNode(Caption);
            Assembly         thisAssembly = this.GetType().Assembly;
            Stream           iconStream = null;

            // store the feature in the node tag
            node.Tag = Feature;

            try
            {
                iconStream = thisAssembly.GetManifestResourceStream(iconResourcePath);
                ImageList1.Images.Add(Image.FromStream(iconStream));
                // The counter only advances after Images.Add succeeds, so a failed icon does not
                // use up an index.
                m_currentImageID++;

                node.ImageIndex = m_currentImageID;
                node.SelectedImageIndex = m_currentImageID;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Can't read icon from resource stream:" + e.ToString());
            }
            return node;
        } // CreateNavigationItem

        private void LoadFeatures()
        {
            TreeNode rootNode;
            TreeNode groupNode;
            int      numNodes = 0;
            int      desiredSize;
            int      delta;

            // Stops repainting while nodes are added and the tree is resized. EndUpdate further
            // down resumes it.
            tvwSections.BeginUpdate();

            // Clearing first means a repeated call rebuilds the list instead of appending a second
            // copy.
            tvwSections.Nodes.Clear();

            rootNode = tvwSections.Nodes.Add("Indicator");
            rootNode.Tag = SECTION_ID;
            rootNode.Nodes.Add(CreateNavigationItem("Indicator Info", IndicatorFeature.IndicatorInfo, "EVTADOR.Revolution.rev880.Resources.LargeIcons.IndicatorInfoL.ico"));

            groupNode = tvwSections.Nodes.Add("Scale Configuration");
            groupNode.Tag = SECTION_ID;
            groupNode.Nodes.Add(CreateNavigationItem("Scale", IndicatorFeature.Scales, "EVTADOR.Revolution.rev880.Resources.LargeIcons.ScalesL.ico"));
            groupNode.Nodes.Add(CreateNavigationItem("Calibration", IndicatorFeature.Calibration, "EVTADOR.Revolution.rev880.Resources.LargeIcons.CalibrationL.ico"));

            groupNode = tvwSections.Nodes.Add("Base Configuration");
            groupNode.Tag = SECTION_ID;
            groupNode.Nodes.Add(CreateNavigationItem("Program", IndicatorFeature.General, "EVTADOR.Revolution.rev880.Resources.LargeIcons.GeneralL.ico"));
            groupNode.Nodes.Add(CreateNavigationItem("Comm Ports", IndicatorFeature.Communications, "EVTADOR.Revolution.rev880.Resources.LargeIcons.CommL.ico"));
            groupNode.Nodes.Add(CreateNavigationItem("Digital Inputs", IndicatorFeature.DigitalIO, "EVTADOR.Revolution.rev880.Resources.LargeIcons.DigioL.ico"));
            groupNode.Nodes.Add(CreateNavigationItem("Analog Outputs", IndicatorFeature.AnalogOutput, "EVTADOR.Revolution.rev880.Resources.LargeIcons.AnalogOutputL.ico"));
            
            groupNode = tvwSections.Nodes.Add("Stream Formatting");
            groupNode.Tag = SECTION_ID;
            groupNode.Nodes.Add(CreateNavigationItem("Stream Editor", IndicatorFeature.StreamFormatting, "EVTADOR.Revolution.rev880.Resources.LargeIcons.StreamEditorL.ico"));

            groupNode = tvwSections.Nodes.Add("Ticket Formatting");
            groupNode.Tag = SECTION_ID;
            groupNode.Nodes.Add(CreateNavigationItem("Ticket Information", IndicatorFeature.TicketInfo, "EVTADOR.Revolution.rev880.Resources.LargeIcons.TicketInfoL.ico"));
            groupNode.Nodes.Add(CreateNavigationItem("Ticket Editor", IndicatorFeature.TicketEditor, "EVTADOR.Revolution.rev880.Resources.LargeIcons.TicketEditorL.ico"));

            groupNode = tvwSections.Nodes.Add("Setpoints");
            groupNode.Tag = SECTION_ID;
            groupNode.Nodes.Add(CreateNavigationItem("Prompts", IndicatorFeature.Prompts, "EVTADOR.Revolution.rev880.Resources.LargeIcons.PromptsL.ico"));

            // Counts rows one level deep: each top-level heading plus its direct children. The
            // sections above give 6 headings and 11 leaves, so 17 rows.
            foreach (TreeNode mainNode in tvwSections.Nodes)
            {
                numNodes++;
                numNodes += mainNode.Nodes.Count;
            }

            // resize the tree, if necessary, to accomodate the entire list of tree nodes.
            desiredSize = (tvwSections.ItemHeight + 2) * numNodes;
            // Worked example with the designer's ItemHeight of 16: desiredSize = 18 * 17 = 306 and
            // the tree is 240 high, so delta is 66. The form grows by 66 and the tree is set to
            // 306. A delta of zero or less leaves both sizes as they are.
            delta = desiredSize - tvwSections.Height;
            if (delta > 0)
            {
                this.Size = new Size(this.Width, this.Height + delta);
                tvwSections.Size = new Size(tvwSections.Width, desiredSize);
            }
            tvwSections.EndUpdate();
            // Expanding after EndUpdate shows every leaf. EnsureVisible then scrolls back to the
            // first heading.
            tvwSections.ExpandAll();
            tvwSections.Nodes[0].EnsureVisible();
        } // LoadFeatures
        #endregion

        #region Event handlers for controls

        /// <summary>
        /// Keeps btnOK in step with the selection. A heading disables it, and a leaf enables it and
        /// records its feature.
        /// </summary>
        private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // ignore top-level sections. only register leaf nodes.
            if ((Int32)e.Node.Tag == SECTION_ID)
            {
                btnOK.Enabled = false;
            }
            else
            {
                m_feature = (IndicatorFeature)e.Node.Tag;
                btnOK.Enabled = true;
            }
        } // tvwSections_AfterSelect

        /// <summary>
        /// Confirms at once on a leaf. It relies on AfterSelect having already stored the feature
        /// of the selected node.
        /// </summary>
        private void tvwSections_DoubleClick(object sender, EventArgs e)
        {
            // ignore double-clicks on top level section
            if ((Int32)tvwSections.SelectedNode.Tag == SECTION_ID)
            {
                return;
            }

            DialogResult = DialogResult.OK;
            this.Close();
        } // tvwSections_DoubleClick
        #endregion

        #region Public Properties
        /// <summary>
        /// Meaningful only after ShowDialog has returned OK.
        /// </summary>
        public IndicatorFeature SelectedFeature
        {
            get { return m_feature; }
        }
        #endregion

        #region Windows Form Designer generated code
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
        /// Disposes the designer container, which owns ImageList1 because it was created with that
        /// container, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        } // Dispose

    } // public class GoToForm : System.Windows.Forms.Form
}

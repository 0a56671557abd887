/*
 * Shows a modal picker of configuration pages as a two-level tree. Top-level section nodes carry
 * the SECTION_ID tag, and each child node carries the IndicatorFeature it opens. The constructor
 * creates the designer controls before filling the tree, because LoadFeatures needs tvwSections
 * and ImageList1 to exist. Selecting a child node records SelectedFeature and enables OK, and
 * selecting a section disables OK again. The caller reads SelectedFeature after ShowDialog returns
 * OK.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace EVTADOR.Revolution.rev680.v1.Navigation
{
    public class GoToForm : Form
    {
        #region Members
        internal Button btnCancel;
        internal TreeView tvwSections;
        internal Button btnOK;
        private IContainer components;
        internal ImageList ImageList1;
        
        #endregion

        #region Constructors
        public GoToForm()
        {
            InitializeComponent();
            LoadFeatures();
        }
        #endregion

        #region GUI Widget Events
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Tag value that marks section header nodes; the selection handlers compare each node's
        /// Tag with it to tell headers apart from feature nodes.
        /// </summary>
        private const int SECTION_ID = -1;
        /// <summary>
        /// Image index handed to the last icon CreateNavigationItem loaded; it starts at 0 and is
        /// incremented before each use, so the first loaded icon gets index 1, the next 2, and so
        /// on.
        /// </summary>
        private int m_currentImageID;

        /// <summary>
        /// Builds a child node tagged with the feature and tries to load its icon from an embedded
        /// resource of this assembly into ImageList1. If the resource is missing or unreadable, the
        /// error is traced, the counter is not advanced, and the node is returned without an image
        /// index of its own.
        /// </summary>
        private TreeNode CreateNavigationItem(string Caption, IndicatorFeature Feature, string iconResourcePath)
        {
            var assembly = GetType().Assembly;

            var node = new TreeNode(Caption) {Tag = Feature};

            try
            {
                ImageList1.Images.Add(Image.FromStream(assembly.GetManifestResourceStream(iconResourcePath)));
                m_currentImageID++;
                node.ImageIndex = m_currentImageID;
                node.SelectedImageIndex = m_currentImageID;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Can't read icon from resource stream:" + ex);
            }

            return node;
        }

        private void LoadFeatures()
        {
            // BeginUpdate holds off redrawing while nodes are added and the tree is resized;
            // EndUpdate below resumes it.
            tvwSections.BeginUpdate();
            tvwSections.Nodes.Clear();
      
            TreeNode indicatorNode = tvwSections.Nodes.Add("Indicator");
            indicatorNode.Tag = SECTION_ID;
            indicatorNode.Nodes.Add(CreateNavigationItem("Indicator Info", IndicatorFeature.IndicatorInfo, NavigationBuilder.INFO_ICON_PATH));

            TreeNode calibrationNode = tvwSections.Nodes.Add("Scale Configuration");
            calibrationNode.Tag = SECTION_ID;
            calibrationNode.Nodes.Add(CreateNavigationItem("Scale", IndicatorFeature.Scales, NavigationBuilder.SCALES_ICON_PATH));

            TreeNode optionsNode = tvwSections.Nodes.Add("Base Configuration");
            optionsNode.Tag = SECTION_ID;
            optionsNode.Nodes.Add(CreateNavigationItem("Features", IndicatorFeature.General, NavigationBuilder.GENERAL_ICON_PATH));
            optionsNode.Nodes.Add(CreateNavigationItem("Comm Ports", IndicatorFeature.Communications, NavigationBuilder.COMMUNICATIONS_ICON_PATH));
            optionsNode.Nodes.Add(CreateNavigationItem("Ethernet TCP", IndicatorFeature.EthernetTCP, NavigationBuilder.NETWORK_ICON_PATH));
            optionsNode.Nodes.Add(CreateNavigationItem("Digital Inputs", IndicatorFeature.DigitalIO, NavigationBuilder.DIGITALIO_ICON_PATH));
            optionsNode.Nodes.Add(CreateNavigationItem("Analog Outputs", IndicatorFeature.AnalogOutput, NavigationBuilder.ANALOG_ICON_PATH));

            TreeNode streamNode = tvwSections.Nodes.Add("Stream Formatting");
            streamNode.Tag = SECTION_ID;
            streamNode.Nodes.Add(CreateNavigationItem("Stream Editor", IndicatorFeature.StreamFormatting, NavigationBuilder.STREAM_EDITOR_ICON_PATH));
            
            TreeNode autoPrintNode = tvwSections.Nodes.Add("Ticket Formatting");
            autoPrintNode.Tag = SECTION_ID;
            autoPrintNode.Nodes.Add(CreateNavigationItem("Ticket Information", IndicatorFeature.TicketInfo, NavigationBuilder.TICKETINFO_ICON_PATH));
            autoPrintNode.Nodes.Add(CreateNavigationItem("Ticket Editor", IndicatorFeature.TicketEditor, NavigationBuilder.TICKETEDITOR_ICON_PATH));

            TreeNode advancedNode = tvwSections.Nodes.Add("Setpoints");
            advancedNode.Tag = SECTION_ID;
            advancedNode.Nodes.Add(CreateNavigationItem("Setpoint Definition", IndicatorFeature.SetpointDefinition,NavigationBuilder.SETPOINTS_ICON_PATH));


            // Counts every row shown once all nodes are expanded: one per section plus one per
            // child. With the six sections and eleven children built above, itemCount is 17.
            int itemCount = 0;
            foreach (TreeNode upperNode in tvwSections.Nodes)
            {
                itemCount++;
                itemCount = itemCount + upperNode.Nodes.Count;
            }

            // Each row is allowed ItemHeight plus 2 pixels. With the designer's ItemHeight of 16
            // and tree height of 240, newHeight is 18 × 17 = 306 and fullSize is 66, so the form
            // and the tree both grow by 66 pixels; when the rows already fit, nothing is resized.
            int newHeight = (tvwSections.ItemHeight + 2) * itemCount;
            int fullSize = newHeight - tvwSections.Height;
            if (fullSize > 0)
            {
                Size = new Size(Width, Height + fullSize);
                tvwSections.Size = new Size(tvwSections.Width, newHeight);
            }
            tvwSections.EndUpdate();

            // ExpandAll shows every child so the sizing above matches what is drawn, and
            // EnsureVisible scrolls back to the first section.
            tvwSections.ExpandAll();
            tvwSections.Nodes[0].EnsureVisible();
        }

        
        /// <summary>
        /// A section header disables OK; any other node stores its tag as SelectedFeature and
        /// enables OK, so SelectedFeature holds the last feature node that was selected.
        /// </summary>
        private void tvwSections_AfterSelect(object sender, TreeViewEventArgs e)
        {

            if ((int) e.Node.Tag != SECTION_ID)
            {
                SelectedFeature = (IndicatorFeature) e.Node.Tag;
                btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
            }
           
        }

        /// <summary>
        /// Double-clicking a feature node accepts the selection AfterSelect already stored and
        /// closes the dialog; on a section header it does nothing.
        /// </summary>
        private void tvwSections_DoubleClick(object sender, EventArgs e)
        {
            if ((int) tvwSections.SelectedNode.Tag == SECTION_ID)
            {
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

      
        #endregion

        #region Public Properties
        public IndicatorFeature SelectedFeature { get; private set; }

        #endregion

        #region Windows Forms Designer generated code
        /// <summary>
        /// btnOK starts disabled here, so OK cannot be pressed until a feature node has been
        /// selected.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new System.Resources.ResourceManager(typeof(GoToForm));
            btnCancel = new System.Windows.Forms.Button();
            tvwSections = new System.Windows.Forms.TreeView();
            ImageList1 = new System.Windows.Forms.ImageList(components);
            btnOK = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnCancel.Location = new System.Drawing.Point(136, 256);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(72, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "&Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // tvwSections
            // 
            tvwSections.ImageList = ImageList1;
            tvwSections.Indent = 19;
            tvwSections.ItemHeight = 16;
            tvwSections.Location = new System.Drawing.Point(8, 8);
            tvwSections.Name = "tvwSections";
            tvwSections.Size = new System.Drawing.Size(232, 240);
            tvwSections.TabIndex = 0;
            tvwSections.DoubleClick += new EventHandler(tvwSections_DoubleClick);
            tvwSections.AfterSelect += new TreeViewEventHandler(tvwSections_AfterSelect);
            // 
            // ImageList1
            // 
            ImageList1.ImageSize = new System.Drawing.Size(16, 16);
            ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("ImageList1.ImageStream")));
            ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnOK.Enabled = false;
            btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnOK.Location = new System.Drawing.Point(40, 256);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(72, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "&OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // GoToForm
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            ClientSize = new System.Drawing.Size(250, 286);
            Controls.Add(btnCancel);
            Controls.Add(tvwSections);
            Controls.Add(btnOK);
            Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GoToForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Go To Section";
            ResumeLayout(false);
        }
        #endregion

        // Override dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Disposing components also releases ImageList1, which was created with that container
            // as its owner.
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}

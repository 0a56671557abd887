/*
 * Shows a modal dialog that lists indicator features in a two-level tree and reports which feature
 * the user picked. The constructor builds the controls first and then calls LoadFeatures.
 * LoadFeatures adds section header nodes tagged with SECTION_ID and, under them, feature nodes
 * tagged with an IndicatorFeature, each with an icon read from an embedded resource. Selecting a
 * feature node stores its feature and enables OK, while selecting a header disables OK. After
 * ShowDialog returns OK, whether from the OK button or a double-click on a feature node, the
 * caller reads SelectedFeature.
 */
namespace EVTADOR.Revolution.revtracerav2.v1.Navigation
{
    /// <summary>
    /// Summary description for GoToForm.
    /// </summary>
    public class GoToForm : System.Windows.Forms.Form
    {
        #region private constants

        /// <summary>
        /// Tag value that marks section header nodes. AfterSelect and DoubleClick compare node tags
        /// with it to tell headers apart from feature nodes.
        /// </summary>
        private const int SECTION_ID = -1;

        #endregion private constants
        #region private members

        /// <summary>
        /// Index of the last image in ImageList1. The designer loads the image stream and names
        /// index 0, which the tree uses as its default image. Each icon that CreateNavigationItem
        /// adds takes the next index, so the first icon lands at 1, but only while the list starts
        /// with exactly one image.
        /// </summary>
        private int m_currentImageID = 0;
        /// <summary>
        /// Feature of the last selected non-header node. It keeps the enum's default value until a
        /// feature node is selected.
        /// </summary>
        private IndicatorFeature m_feature;

        // Required designer variable.
        private System.ComponentModel.Container components = null;

        #endregion private members
        #region public methods

        public GoToForm()
        {
            // InitializeComponent must run first, so that tvwSections and ImageList1 exist before
            // LoadFeatures fills them.
            InitializeComponent();
            // LoadFeatures also grows the form when the tree needs more height, so it relies on
            // the designer sizes already being applied.
            LoadFeatures();
        }

        #endregion public methods
        #region private methods

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog returns this value.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Makes a child node whose Tag is the feature. If the icon resource can be read, it
        /// appends the icon to ImageList1 and points both image indexes at it. Otherwise the node
        /// keeps the tree's default image.
        /// </summary>
        private System.Windows.Forms.TreeNode CreateNavigationItem(string Caption, IndicatorFeature Feature, string iconResourcePath)
        {
            var thisAssembly = this.GetType().Assembly;
            var navNode = new System.Windows.Forms.TreeNode(Caption);

            // store it as the tag
            navNode.Tag = Feature;

            // create the image

            try
            {

                // get the embedded resource
                System.Drawing.Image image = System.Drawing.Image.FromStream(thisAssembly.GetManifestResourceStream(iconResourcePath));

                // add it to the image list collection
                this.ImageList1.Images.Add(image);
                // The counter moves only after Images.Add succeeds, because an exception thrown
                // earlier skips this line. A failed icon therefore leaves the counter in step with
                // the list.
                this.m_currentImageID++;

                // get the index of the image
                navNode.ImageIndex = this.m_currentImageID;
                navNode.SelectedImageIndex = this.m_currentImageID;
            }
            catch (System.Exception e)
            {
                // An unreadable icon is only traced, and the node is still returned without its
                // own image.
                System.Diagnostics.Trace.WriteLine("Can't read icon from resource stream:" + e.ToString());
            }

            return navNode;
        }

        private void LoadFeatures()
        {
            System.Windows.Forms.TreeNode irTreeNode;

            // BeginUpdate holds back redraws while the tree is rebuilt, and Clear lets
            // LoadFeatures run again without duplicating nodes.
            tvwSections.BeginUpdate();
            tvwSections.Nodes.Clear();

            // Indicator 
            irTreeNode = tvwSections.Nodes.Add("Indicator");// add the parent
            // Headers hold a boxed int, so the int casts in the selection handlers succeed on them
            // as well as on the feature enum tags.
            irTreeNode.Tag = SECTION_ID;

            irTreeNode.Nodes.Add(CreateNavigationItem("Indicator Info", IndicatorFeature.IndicatorInfo, NavigationBuilder.INFO_ICON_PATH));

            // Scale Configuration
            irTreeNode = tvwSections.Nodes.Add("Scale Configuration");
            irTreeNode.Tag = SECTION_ID;

            irTreeNode.Nodes.Add(CreateNavigationItem("Scale", IndicatorFeature.Scales, NavigationBuilder.SCALES_ICON_PATH));

            // Base Configuration
            irTreeNode = tvwSections.Nodes.Add("Base Configuration");
            irTreeNode.Tag = SECTION_ID;

            irTreeNode.Nodes.Add(CreateNavigationItem("General", IndicatorFeature.General, NavigationBuilder.GENERAL_ICON_PATH));
            irTreeNode.Nodes.Add(CreateNavigationItem("Comm Ports", IndicatorFeature.Communications, NavigationBuilder.COMMUNICATIONS_ICON_PATH));
            irTreeNode.Nodes.Add(CreateNavigationItem("Digital Inputs", IndicatorFeature.DigitalIO, NavigationBuilder.DIGITALIO_ICON_PATH));

            // Stream Configuration
            irTreeNode = tvwSections.Nodes.Add("Stream Formatting");
            irTreeNode.Tag = SECTION_ID;

            irTreeNode.Nodes.Add(CreateNavigationItem("Stream Editor", IndicatorFeature.StreamFormatting, NavigationBuilder.STREAM_EDITOR_ICON_PATH));

            // size the treeview correctly
            var nodeCount = 0;

            // Counts each top-level node plus its direct children. With the sections here that is
            // 4 headers plus 6 features, so 10 rows.
            foreach (System.Windows.Forms.TreeNode pNode in tvwSections.Nodes)
            {
                nodeCount++;
                nodeCount += pNode.Nodes.Count;
            }

            // Allows ItemHeight plus 2 pixels per row. With the designer ItemHeight of 16 and 10
            // rows, 18 * 10 = 180, which is below the designer height of 240, so heightDifference
            // is negative and nothing is resized.
            var neededHeight = ((tvwSections.ItemHeight + 2) * nodeCount);
            var heightDifference = neededHeight - tvwSections.Height;

            // The form and the tree only ever grow here and are never shrunk.
            if (heightDifference > 0)
            {
                this.Size = new System.Drawing.Size(this.Width, (this.Height + heightDifference));
                tvwSections.Size = new System.Drawing.Size(tvwSections.Width, neededHeight);
            }

            tvwSections.EndUpdate();
            // Expanding every node makes all features visible at once, and EnsureVisible scrolls
            // back to the first header.
            tvwSections.ExpandAll();
            tvwSections.Nodes[0].EnsureVisible();
        }

        private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Any tag other than SECTION_ID is treated as a feature and unboxed into m_feature,
            // which enables OK.
            if ((int)e.Node.Tag != SECTION_ID)
            {
                m_feature = (IndicatorFeature)e.Node.Tag;
                btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
            }
        }

        private void tvwSections_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-clicking a header does nothing. On a feature node, the dialog relies on
            // AfterSelect having already stored m_feature for that node.
            if (((int)tvwSections.SelectedNode.Tag) == SECTION_ID)
                return;

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        #endregion private methods
        #region properties

        /// <summary>
        /// Gets the currently selected feature based on the Tag property of the nav node.
        /// Note that this property does not check the Sender's Tag property.
        /// </summary>
        public IndicatorFeature SelectedFeature
        {
            get
            {
                // Returns the feature last stored by AfterSelect, even when a header has been
                // selected since then.
                return this.m_feature;
            }
        }

        #endregion properties

        #region Windows Form Designer generated code

        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.TreeView tvwSections;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.ImageList ImageList1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GoToForm));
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
            this.tvwSections.ImageIndex = 0;
            this.tvwSections.ImageList = this.ImageList1;
            this.tvwSections.Indent = 19;
            this.tvwSections.ItemHeight = 16;
            this.tvwSections.Location = new System.Drawing.Point(8, 8);
            this.tvwSections.Name = "tvwSections";
            this.tvwSections.SelectedImageIndex = 0;
            this.tvwSections.Size = new System.Drawing.Size(232, 240);
            this.tvwSections.TabIndex = 0;
            this.tvwSections.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwSections_AfterSelect);
            this.tvwSections.DoubleClick += new System.EventHandler(this.tvwSections_DoubleClick);
            // 
            // ImageList1
            // 
            this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
            this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList1.Images.SetKeyName(0, "");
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

        #endregion Windows Form Designer generated code

        /// <summary>
        /// Disposing components also disposes ImageList1, because that list was created with the
        /// components container.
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
        }

    }//GotoForm
}//revtracerav2.v1.Navigation

// From 066_EVTADORRevolutionrev682v114/src/Navigation/GoToForm.cs (rev682 v1.14's), namespace renamed; its tree cut to the qube3's screens.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revqube3.Navigation {
    /// <summary>
    /// Modal picker of screens: the caller shows it, and after an OK result reads SelectedFeature,
    /// which holds the leaf last selected in the tree.
    /// </summary>
    public class GoToForm : Form {
        #region constants
        /// <summary>
        /// Tag of group nodes; -1 lies outside the feature values 0 to 14, so the select and
        /// double-click handlers can tell groups from screens.
        /// </summary>
        private const int SECTION_ID = -1;
        #endregion

        #region fields
        /// <summary>
        /// Last image index handed to a node; starts at 0 and rises by one per icon that loads.
        /// </summary>
        private int m_currentImageID;
        private IContainer components;
        internal Button btnCancel;
        internal TreeView tvwSections;
        internal Button btnOK;
        internal ImageList ImageList1;
        #endregion

        #region constructor
        public GoToForm() {
            //
            // Required for Designer support
            //
            this.InitializeComponent();
            // Needs the tree and image list that InitializeComponent creates, so it must run
            // second.
            LoadFeatures();
        }
        #endregion

        #region event handlers
        private void btnCancel_Click(object sender, System.EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, System.EventArgs e) {
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region methods
        /// <summary>
        /// The node's Tag carries the feature so the select handler can read it back; the icon goes
        /// into the tree's image list and the node points at the counter's new value, so the first
        /// icon that loads gets index 1, the next 2.
        /// </summary>
        private TreeNode CreateNavigationItem(string Caption, IndicatorFeature Feature, string iconResourcePath) {
            Assembly parentAssembly = this.GetType().Assembly;
            TreeNode tn = new TreeNode(Caption);
            tn.Tag = Feature;
            try {
                ImageList1.Images.Add(Image.FromStream(parentAssembly.GetManifestResourceStream(iconResourcePath)));
                m_currentImageID += 1;
                tn.ImageIndex = m_currentImageID;
                tn.SelectedImageIndex = m_currentImageID;

            } catch (Exception ex) {
                // A missing or unreadable icon leaves the node with its default image and the
                // counter unchanged, so the next icon that loads still gets the next index.
                Trace.WriteLine(
                    string.Format(
                        "Can't read icon from resource stream:{0}",
                        ex
                    )
                );
            }
            return tn;
        }

        private void LoadFeatures() {
            tvwSections.BeginUpdate();
            // Clearing first means a second call rebuilds the tree rather than adding to it.
            tvwSections.Nodes.Clear();

            // Scale Configuration
            TreeNode tnScales = tvwSections.Nodes.Add("Scale Configuration");
            // Group nodes are tagged SECTION_ID so they can be selected but leave OK disabled.
            tnScales.Tag = SECTION_ID;
            tnScales.Nodes.Add(
                CreateNavigationItem(
                    "Scale General",
                    IndicatorFeature.ScalesGeneral,
                    "EVTADOR.Revolution.revqube3.Resources.LargeIcons.GeneralL.ico"
                )
            );
            tnScales.Nodes.Add(
                CreateNavigationItem(
                    "Scales",
                    IndicatorFeature.Scales,
                    "EVTADOR.Revolution.revqube3.Resources.LargeIcons.ScalesL.ico"
                )
            );

            // Base Configuration
            TreeNode tnConfiguration = tvwSections.Nodes.Add("Base Configuration");
            tnConfiguration.Tag = SECTION_ID;
            tnConfiguration.Nodes.Add(
                CreateNavigationItem(
                    "Comm Ports",
                    IndicatorFeature.Communications,
                    "EVTADOR.Revolution.revqube3.Resources.LargeIcons.CommL.ico"
                )
            );

            // System
            TreeNode tnSystem = tvwSections.Nodes.Add("System");
            tnSystem.Tag = SECTION_ID;
            tnSystem.Nodes.Add(
                CreateNavigationItem(
                    "System Config",
                    IndicatorFeature.SystemConfig,
                    "EVTADOR.Revolution.revqube3.Resources.LargeIcons.GeneralL.ico"
                )
            );

            // height check
            int NodesCnt = 0;
            // With the designer ItemHeight of 16, 7 rows need (16 + 2) * 7 = 126 pixels, within
            // the tree's 240, so the form keeps its size.
            int totalHeight;
            int gainedHeight;
            // The count assumes two levels with every node expanded, which ExpandAll below
            // ensures. Here 3 groups plus 4 leaves give 7 rows.
            foreach (TreeNode node in tvwSections.Nodes) {
                // group node count
                NodesCnt += 1;
                // its children count
                NodesCnt += node.Nodes.Count;
            }

            // total needed height
            totalHeight = (tvwSections.ItemHeight + 2) * NodesCnt;
            // gained height
            gainedHeight = totalHeight - tvwSections.Height;
            // check item don't leave outside of the form
            if (gainedHeight > 0) {
                // Resize the form
                var size = new Size(this.Width, this.Height + gainedHeight);
                // Only a tree too short for its rows grows: for example 15 rows need (16 + 2) * 15
                // = 270 pixels, 30 more than 240, so the form grows by 30 and the tree becomes 270
                // high.
                this.Size = size;

                // Resize the tree view
                var treeSize = new Size(tvwSections.Width, totalHeight);
                tvwSections.Size = treeSize;
            }
            tvwSections.EndUpdate();
            // Expanding all nodes makes the two-level row count above match what is shown.
            tvwSections.ExpandAll();
            // first node will be visible
            tvwSections.Nodes[0].EnsureVisible();
        }

        /// <summary>
        /// Screen nodes store the feature and enable OK; group nodes disable OK and leave
        /// SelectedFeature at its last value.
        /// </summary>
        private void tvwSections_AfterSelect(object sender, TreeViewEventArgs e) {
            // check tag
            if ((int)e.Node.Tag != SECTION_ID) {
                SelectedFeature = (IndicatorFeature)e.Node.Tag;
                btnOK.Enabled = true;
            }
            else {
                btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// A double-click on a screen node accepts at once; SelectedFeature was already set by the
        /// select handler when that node was selected.
        /// </summary>
        private void tvwSections_DoubleClick(object sender, System.EventArgs e) {
            if ((int)tvwSections.SelectedNode.Tag == SECTION_ID) {
                return;
            }

            this.DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        #region properties
        /// <summary>
        /// Defaults to IndicatorInfo, value 0, until a screen node is selected.
        /// </summary>
        public IndicatorFeature SelectedFeature { get; private set; }
        #endregion

        #region designer
        private void InitializeComponent() {
            this.components = new Container();
            ResourceManager resources = new ResourceManager(typeof(GoToForm));
            this.btnCancel = new Button();
            this.tvwSections = new TreeView();
            this.ImageList1 = new ImageList(this.components);
            this.btnOK = new Button();
            this.SuspendLayout();
            //
            // btnCancel
            //
            this.btnCancel.Anchor = AnchorStyles.Bottom;
            this.btnCancel.ImeMode = ImeMode.NoControl;
            this.btnCancel.Location = new Point(136, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(72, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            //
            // tvwSections
            //
            this.tvwSections.ImageList = this.ImageList1;
            this.tvwSections.Indent = 19;
            this.tvwSections.ItemHeight = 16;
            this.tvwSections.Location = new Point(8, 8);
            this.tvwSections.Name = "tvwSections";
            this.tvwSections.Size = new Size(232, 240);
            this.tvwSections.TabIndex = 0;
            this.tvwSections.DoubleClick += new EventHandler(this.tvwSections_DoubleClick);
            this.tvwSections.AfterSelect += new TreeViewEventHandler(this.tvwSections_AfterSelect);
            //
            // ImageList1
            //
            this.ImageList1.ImageSize = new Size(16, 16);
            this.ImageList1.ImageStream = (ImageListStreamer)resources.GetObject("ImageList1.ImageStream");
            this.ImageList1.TransparentColor = Color.Transparent;
            //
            // btnOK
            //
            this.btnOK.Anchor = AnchorStyles.Bottom;
            this.btnOK.Enabled = false;
            this.btnOK.ImeMode = ImeMode.NoControl;
            this.btnOK.Location = new Point(40, 256);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(72, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // GoToForm
            //
            this.AutoScaleBaseSize = new Size(5, 14);
            this.ClientSize = new Size(250, 286);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tvwSections);
            this.Controls.Add(this.btnOK);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GoToForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Go To Section";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// components owns the image list, so disposing it frees the icons added at load.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}

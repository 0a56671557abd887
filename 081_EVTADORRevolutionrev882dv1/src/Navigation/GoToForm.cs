/*
 * A modal picker that lists indicator features in a tree and reports the one the user chooses. The
 * constructor builds the designer controls and then fills the tree. Group header nodes carry
 * SECTION_ID as their tag, and feature nodes carry an IndicatorFeature. Selecting a feature node
 * stores it and enables OK; selecting a header disables OK. OK, Cancel or a double-click on a
 * feature sets DialogResult, and the caller then reads SelectedFeature.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev882d.v1.Navigation
{
    public class GoToForm : Form
    {
        #region Constructor
        public GoToForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Must run after InitializeComponent, because it fills tvwSections and adds icons to
            // ImageList1, and both are created there.
            LoadFeatures();
        }
        #endregion

        #region Constants
        /// <summary>
        /// Tag value that marks a group header node; the tree handlers compare tags with it so a
        /// header can't become the answer.
        /// </summary>
        private const int SECTION_ID = -1;
        #endregion

        #region Private Fields
        /// <summary>
        /// Counts icons added by CreateNavigationItem; it is incremented before use, so the first
        /// item created gets image index 1.
        /// </summary>
        private int m_currentImageId;
        /// <summary>
        /// Tag of the last selected feature node; it keeps the enum default until a feature node is
        /// selected.
        /// </summary>
        private IndicatorFeature m_feature;

        #endregion

        #region Event Handlers
        #region Button Events

        private void btnCancel_Click(object sender,EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog returns this value to
            // the caller.
            DialogResult = DialogResult.Cancel;
        }
        private void btnOK_Click(object sender,EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        #endregion
        
        #endregion

        #region Private Methods
        /// <summary>
        /// Creates a navigation menu item.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="feature">The feature.</param>
        /// <param name="iconResourcePath">The icon resource path.</param>
        /// <returns></returns>
        private TreeNode CreateNavigationItem(string caption,IndicatorFeature feature,string iconResourcePath)
        {
            var assembly = GetType().Assembly;
            // The feature is kept in Tag so that AfterSelect can read it back as the selection.
            var item = new TreeNode(caption) { Tag = feature };
            try
            {
                // If the resource can't be read, the catch below traces it, the counter is not
                // advanced, and the node keeps the tree's default image.
                ImageList1.Images.Add(Image.FromStream(assembly.GetManifestResourceStream(iconResourcePath)));
                m_currentImageId++;
                item.ImageIndex = m_currentImageId;
                item.SelectedImageIndex = m_currentImageId;
            }
            catch(Exception ex)
            {
                Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
            }

            return item;
        }

        /// <summary>
        /// Loads the feature nodes.
        /// </summary>
        private void LoadFeatures()
        {
            tvwSections.BeginUpdate();
            // Clearing first lets the tree be rebuilt even if it already holds nodes; BeginUpdate
            // holds off repainting until EndUpdate.
            tvwSections.Nodes.Clear();

            AddIndicatorGroup();

            //adjust size if needed..
            var itemCount = 0;

            // Counts top-level nodes plus their direct children; deeper levels are not counted.
            // With the one group and one item added here, itemCount is 2.
            foreach (TreeNode parentNode in tvwSections.Nodes)
            {
                itemCount++;
                itemCount = itemCount + parentNode.Nodes.Count;
            }
            // Each row is taken as ItemHeight plus 2 pixels. Example: (16 + 2) * 2 = 36, below the
            // designer height of 240, so nothing resizes; 15 rows would give 270, and the form and
            // tree would both grow by 30.
            var treeHeight = (tvwSections.ItemHeight + 2) * itemCount;
            var differenceInHeight = treeHeight - tvwSections.Height;
            if (differenceInHeight > 0)
            {
                var newSize = new Size(Width,Height + differenceInHeight);
                Size = newSize;

                var newTreeSize = new Size(tvwSections.Width,treeHeight);
                tvwSections.Size = newTreeSize;
            }

            tvwSections.EndUpdate();

            tvwSections.ExpandAll();
            // Indexing 0 relies on AddIndicatorGroup having added a group node; this scrolls the
            // tree back to its top.
            tvwSections.Nodes[0].EnsureVisible();
        }

        /// <summary>
        /// Adds the indicator group.
        /// </summary>
        private void AddIndicatorGroup()
        {
            var group = tvwSections.Nodes.Add("Indicator");
            // Marks the header so that selecting or double-clicking it can't produce a feature.
            group.Tag = SECTION_ID;
            group.Nodes.Add(CreateNavigationItem("Indicator Info", IndicatorFeature.IndicatorInfo, @"EVTADOR.Revolution.rev880.Resources.LargeIcons.IndicatorInfoL.ico"));
        }
        #endregion

        #region Other Event Methods
        private void tvwSections_AfterSelect(object sender,TreeViewEventArgs e)
        {
            // A header tag disables OK, so OK is only enabled while a feature node is selected.
            if((int)e.Node.Tag != SECTION_ID)
            {
                m_feature = (IndicatorFeature)e.Node.Tag;
                btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
            }
        }

        private void tvwSections_DoubleClick(object sender,EventArgs e)
        {
            // Double-clicking a header does nothing; on a feature node the dialog closes with OK,
            // and SelectedFeature returns what AfterSelect stored.
            if ((int)tvwSections.SelectedNode.Tag == SECTION_ID)
            {
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the selected feature.
        /// </summary>
        /// <returns></returns>
        public IndicatorFeature SelectedFeature
        {
            // Callers should read this only after ShowDialog returned OK; otherwise it may still
            // be the enum default.
            get { return m_feature; }
        }
        #endregion

        #region WinForms
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.TreeView tvwSections;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.ImageList ImageList1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.Resources.ResourceManager(typeof(GoToForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.tvwSections = new System.Windows.Forms.TreeView();
            this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(136, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            this.tvwSections.ImageList = this.ImageList1;
            this.tvwSections.Indent = 19;
            this.tvwSections.ItemHeight = 16;
            this.tvwSections.Location = new System.Drawing.Point(8, 8);
            this.tvwSections.Name = "tvwSections";
            this.tvwSections.Size = new System.Drawing.Size(232, 240);
            this.tvwSections.TabIndex = 0;
            this.tvwSections.DoubleClick += new System.EventHandler(this.tvwSections_DoubleClick);
            this.tvwSections.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwSections_AfterSelect);
            this.ImageList1.ImageSize = new Size(16,16);
            this.ImageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ImageList1.ImageStream");
            this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.Enabled = false;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(40, 256);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.AutoScaleBaseSize = new System.Drawing.Size(5,14);
            this.ClientSize = new System.Drawing.Size(250,286);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnCancel,this.tvwSections,this.btnOK });
            this.Font = new System.Drawing.Font("Tahoma",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(0)));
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
    }
}

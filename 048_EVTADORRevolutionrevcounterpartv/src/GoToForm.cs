/*
 * Shows a dialog that lists the indicator's configuration areas in a tree and reports which one
 * the user picked. The constructor builds the controls, then LoadFeatures fills the tree.
 * Top-level nodes are group headings tagged with SECTION_ID, and their children are tagged with an
 * InterfaceHandler.IndicatorFeature value. Selecting a child stores its feature in m_feature and
 * enables OK, while selecting a heading disables OK. OK, or a double-click on a child, sets
 * DialogResult to OK, and the caller then reads SelectedFeature.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution;

namespace EVTADOR.Revolution.revcounterpart.v2
{
    /// <summary>
    /// Summary description for GoToForm.
    /// </summary>
    public class GoToForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Tag value that marks a heading node. Feature nodes carry enum values instead, and both
        /// tree handlers compare against this value to tell the two kinds apart.
        /// </summary>
        private const int SECTION_ID = -1;
        /// <summary>
        /// Running count of icons added by CreateNavigationItem, used as the image index of the
        /// node just created.
        /// </summary>
        private int m_currentImageID;
        /// <summary>
        /// Feature of the most recently selected child node. It stays at the enum's default until a
        /// child is selected.
        /// </summary>
        private InterfaceHandler.IndicatorFeature m_feature;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.TreeView tvwSections;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.ImageList ImageList1;
        private System.ComponentModel.IContainer components;

        public GoToForm()
        {
            InitializeComponent();
            // The controls must exist before LoadFeatures fills and resizes the tree.
            LoadFeatures();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer-owned components, including the image list, are released only on
            // explicit disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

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

        /// <summary>
        /// Builds one child node tagged with Feature and tries to attach an icon read from the
        /// assembly's embedded resource named by iconResourcePath.
        /// </summary>
        TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
        {
            System.Reflection.Assembly assembly = this.GetType().Assembly;
            TreeNode n = new TreeNode(Caption);
            n.Tag = Feature;
            try
            {
                ImageList1.Images.Add(Image.FromStream(assembly.GetManifestResourceStream(iconResourcePath)));
                // The counter is advanced before use, so the first icon loaded gets index 1, the
                // second index 2, and so on. If loading throws, the counter does not change and
                // the node keeps the tree's default image.
                m_currentImageID++;
                n.ImageIndex = m_currentImageID;
                n.SelectedImageIndex = m_currentImageID;

            }
            catch (Exception ex)
            {
                // A missing or unreadable icon is logged and not rethrown, so the node is still
                // returned, just without its own image.
                System.Diagnostics.Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
            }

            return n;
        }


        /// <summary>
        /// Rebuilds the tree from scratch with six headings, each followed by its feature nodes,
        /// then grows the dialog if the rows would not fit.
        /// </summary>
        void LoadFeatures()
        {
            TreeNode n;    //temp node ref
            tvwSections.BeginUpdate();
            tvwSections.Nodes.Clear();

            //Indicator
            n = tvwSections.Nodes.Add("Indicator");
            n.Tag = SECTION_ID;

            n.Nodes.Add(CreateNavigationItem("Indicator Info", InterfaceHandler.IndicatorFeature.IndicatorInfo, "EVTADOR.Revolution.revcounterpart.v2.Resources.LargeIcons.IndicatorInfoL.ico"));

            //Scale Configuration
            n = tvwSections.Nodes.Add("Scale Configuration");
            n.Tag = SECTION_ID;

            n.Nodes.Add(CreateNavigationItem("Scale", InterfaceHandler.IndicatorFeature.Scales, "EVTADOR.Revolution.revcounterpart.v2.Resources.LargeIcons.ScalesL.ico"));
            n.Nodes.Add(CreateNavigationItem("Calibration", InterfaceHandler.IndicatorFeature.Calibration, "EVTADOR.Revolution.revcounterpart.v2.Resources.LargeIcons.CalibrationL.ico"));

            //Base configuration
            n = tvwSections.Nodes.Add("Base Configuration");
            n.Tag = SECTION_ID;

            n.Nodes.Add(CreateNavigationItem("Program", InterfaceHandler.IndicatorFeature.General, "EVTADOR.Revolution.revcounterpart.v2.Resources.LargeIcons.GeneralL.ico"));
            n.Nodes.Add(CreateNavigationItem("Comm Ports", InterfaceHandler.IndicatorFeature.Communications, "EVTADOR.Revolution.revcounterpart.v2.Resources.LargeIcons.CommL.ico"));
            n.Nodes.Add(CreateNavigationItem("Digital Inputs", InterfaceHandler.IndicatorFeature.DigitalIO, "EVTADOR.Revolution.revcounterpart.v2.Resources.LargeIcons.DigioL.ico"));
            n.Nodes.Add(CreateNavigationItem("Analog Outputs", InterfaceHandler.IndicatorFeature.AnalogOutput, "EVTADOR.Revolution.revcounterpart.v2.Resources.LargeIcons.AnalogOutputL.ico"));

            //Stream formatting
            n = tvwSections.Nodes.Add("Stream Formatting");
            n.Tag = SECTION_ID;

            n.Nodes.Add(CreateNavigationItem("Stream Editor", InterfaceHandler.IndicatorFeature.StreamFormatting, "EVTADOR.Revolution.revcounterpart.v2.Resources.LargeIcons.StreamEditorL.ico"));

            //Ticket features
            n = tvwSections.Nodes.Add("Ticket Formatting");
            n.Tag = SECTION_ID;

            n.Nodes.Add(CreateNavigationItem("Ticket Information", InterfaceHandler.IndicatorFeature.TicketInfo, "EVTADOR.Revolution.revcounterpart.v2.Resources.LargeIcons.TicketInfoL.ico"));
            n.Nodes.Add(CreateNavigationItem("Ticket Editor", InterfaceHandler.IndicatorFeature.TicketEditor, "EVTADOR.Revolution.revcounterpart.v2.Resources.LargeIcons.TicketEditorL.ico"));

            //Setpoints
            n = tvwSections.Nodes.Add("Setpoints");
            n.Tag = SECTION_ID;

            n.Nodes.Add(CreateNavigationItem("Prompts", InterfaceHandler.IndicatorFeature.Prompts, "EVTADOR.Revolution.revcounterpart.v2.Resources.LargeIcons.PromptsL.ico"));

            //resize tree box if necessary
            int itemCount = 0;
            // Counts every heading plus its direct children. The tree is two levels deep, so this
            // covers every node.
            foreach (TreeNode topNode in this.tvwSections.Nodes)
            {
                itemCount += 1;
                itemCount += topNode.Nodes.Count;
            }

            // Allows two pixels per row beyond ItemHeight. For this tree, 6 headings plus 11
            // features give 17 rows, so (16 + 2) * 17 = 306. Against the designer height of 240
            // that is a delta of 66, so the form and the tree both grow by 66 pixels.
            int stdHeight = (this.tvwSections.ItemHeight + 2) * itemCount;
            int deltaHeight = stdHeight - this.tvwSections.Height;
            // The dialog is never shrunk when the tree already has room.
            if (deltaHeight > 0)
            {
                this.Size = new Size(this.Width, this.Height + deltaHeight);
                this.tvwSections.Size = new Size(this.tvwSections.Width, stdHeight);
            }

            tvwSections.EndUpdate();
            // Expanding every heading shows all features at once, and EnsureVisible on the first
            // heading scrolls back to the top.
            tvwSections.ExpandAll();
            tvwSections.Nodes[0].EnsureVisible();
        }

        private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if ((int)e.Node.Tag != SECTION_ID)
            {
                m_feature = (InterfaceHandler.IndicatorFeature)e.Node.Tag;
                btnOK.Enabled = true;
            }
            else
            {
                // Selecting a heading disables OK again, so the dialog can't be accepted without a
                // feature.
                btnOK.Enabled = false;
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // On a form shown with ShowDialog, setting DialogResult closes it.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void tvwSections_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-clicking a heading does nothing beyond the tree's own expand or collapse. For
            // a feature node, AfterSelect has already stored its feature in m_feature.
            if ((int)this.tvwSections.SelectedNode.Tag == SECTION_ID)
            {
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Meaningful after the dialog returns OK, when it holds the feature of the last child node
        /// selected.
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

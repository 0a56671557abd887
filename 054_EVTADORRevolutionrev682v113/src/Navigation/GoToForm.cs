/*
 * Shows a modal tree of configuration sections whose leaves each carry an IndicatorFeature, and
 * exposes the one the user picks through SelectedFeature. The constructor builds the tree once,
 * attaches icons read from embedded resources, and grows the form when the rows would not fit. The
 * selection handler enables OK only while a leaf is selected. OK, or a double-click on a leaf,
 * closes the dialog with DialogResult.OK, after which the caller reads SelectedFeature.
 */
#region

using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace EVTADOR.Revolution.rev682.v113.Navigation
{
    /// <summary>
    /// Dialog for jumping to a configuration section.
    /// </summary>
    public class GoToForm : Form
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.TreeView tvwSections;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.ImageList ImageList1;
        /// <summary>
        /// This Tag marks every top-level section node. The selection handlers compare each node's
        /// Tag as an int against this value to tell sections from feature leaves, so a feature
        /// whose value equalled -1 would be treated as a section.
        /// </summary>
        private const int SECTION_ID = -1;
        /// <summary>
        /// Index of the most recently added icon in ImageList1. It starts at 0 and grows only after
        /// an icon loads, so the first loaded icon gets index 1, the second 2, and so on, leaving
        /// index 0 to whatever the designer image stream supplies.
        /// </summary>
        private int m_currentImageID;

        /// <summary>
        /// The feature the user has selected in this form.
        /// </summary>
        public IndicatorFeature SelectedFeature { get; private set; }

        public GoToForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // This must run after InitializeComponent, because it fills tvwSections and adds
            // images to ImageList1, and both are created there.
            LoadFeatures();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it. SelectedFeature
            // already holds the leaf chosen in tvwSections_AfterSelect, which is the only place
            // btnOK is enabled.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Builds one leaf node whose Tag is the feature and loads its icon from the named manifest
        /// resource into ImageList1. If the resource is missing or cannot be decoded, the error is
        /// traced and the node is returned with its default image settings, so one bad icon does
        /// not stop the tree from loading.
        /// </summary>
        private TreeNode CreateNavigationItem(string Caption, IndicatorFeature Feature, string iconResourcePath)
        {
            var assembly = GetType().Assembly;

            var item = new TreeNode(Caption);

            item.Tag = Feature;


            try
            {
                ImageList1.Images.Add(Image.FromStream(assembly.GetManifestResourceStream(iconResourcePath)));
                // The counter is incremented only after Add succeeds, so a failed icon does not
                // shift the indices given to later icons.
                m_currentImageID += 1;
                item.ImageIndex = m_currentImageID;
                item.SelectedImageIndex = m_currentImageID;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("Can't read icon from resource stream:{0}", e));
            }
                            

            return item;
        }


        private void LoadFeatures()
        {
            // BeginUpdate suppresses repainting while the nodes are rebuilt; the matching
            // EndUpdate comes after the resize below.
            tvwSections.BeginUpdate();
            tvwSections.Nodes.Clear();

            // add the Indicator Section
            var rootNode = tvwSections.Nodes.Add("Indicator");
            // Section headers carry SECTION_ID instead of a feature, which makes the selection
            // handler disable OK and the double-click handler ignore them.
            rootNode.Tag = SECTION_ID;


            rootNode.Nodes.Add(CreateNavigationItem("Indicator Info", IndicatorFeature.IndicatorInfo,
                                                    "EVTADOR.Revolution.rev682.v113.Resources.LargeIcons.IndicatorInfoL.ico"));

            rootNode = tvwSections.Nodes.Add("Scale Configuration");
            rootNode.Tag = SECTION_ID;
            rootNode.Nodes.Add(CreateNavigationItem("Scale", IndicatorFeature.Scales, "EVTADOR.Revolution.rev682.v113.Resources.LargeIcons.ScalesL.ico"));

            rootNode = tvwSections.Nodes.Add("Base Configuration");
            rootNode.Tag = SECTION_ID;
            rootNode.Nodes.Add(CreateNavigationItem("Program", IndicatorFeature.General,
                                                    "EVTADOR.Revolution.rev682.v113.Resources.LargeIcons.GeneralL.ico"));
            rootNode.Nodes.Add(CreateNavigationItem("Comm Ports", IndicatorFeature.Communications,
                                                    "EVTADOR.Revolution.rev682.v113.Resources.LargeIcons.CommL.ico"));
            rootNode.Nodes.Add(CreateNavigationItem("USB Comm", IndicatorFeature.UsbCommunications,
                                                    "EVTADOR.Revolution.rev682.v113.Resources.LargeIcons.CommL.ico"));
            rootNode.Nodes.Add(CreateNavigationItem("Ethernet TCP", IndicatorFeature.EthernetTCP,
                                                    "EVTADOR.Revolution.rev682.v113.Resources.LargeIcons.Network.ico"));
            rootNode.Nodes.Add(CreateNavigationItem("Digital Inputs", IndicatorFeature.DigitalIO,
                                                    "EVTADOR.Revolution.rev682.v113.Resources.LargeIcons.DigioL.ico"));
            rootNode.Nodes.Add(CreateNavigationItem("Analog Outputs", IndicatorFeature.AnalogOutput,
                                                    "EVTADOR.Revolution.rev682.v113.Resources.LargeIcons.AnalogOutputL.ico"));
            rootNode.Nodes.Add(CreateNavigationItem("Fieldbus", IndicatorFeature.Fieldbus,
                                                    "EVTADOR.Revolution.rev682.v113.Resources.LargeIcons.IndicatorInfoL.ico"));
            rootNode.Nodes.Add(CreateNavigationItem("Checkweigh IDs", IndicatorFeature.Ids,
                                                    "EVTADOR.Revolution.rev682.v113.Resources.LargeIcons.Ids.ico"));                     
                            

            rootNode = tvwSections.Nodes.Add("Stream Formatting");
            rootNode.Tag = SECTION_ID;
            rootNode.Nodes.Add(CreateNavigationItem("Stream Editor", IndicatorFeature.StreamFormatting,
                                                    "EVTADOR.Revolution.rev682.v113.Resources.LargeIcons.StreamEditorL.ico"));

            rootNode = tvwSections.Nodes.Add("Ticket Formatting");
            rootNode.Tag = SECTION_ID;
            rootNode.Nodes.Add(CreateNavigationItem("Ticket Information", IndicatorFeature.TicketInfo,
                                                    "EVTADOR.Revolution.rev682.v113.Resources.LargeIcons.TicketInfoL.ico"));
            rootNode.Nodes.Add(CreateNavigationItem("Ticket Editor", IndicatorFeature.TicketEditor,
                                                    "EVTADOR.Revolution.rev682.v113.Resources.LargeIcons.TicketEditorL.ico"));

            rootNode = tvwSections.Nodes.Add("Setpoints");
            rootNode.Tag = SECTION_ID;
            rootNode.Nodes.Add(CreateNavigationItem("Setpoint Definition", IndicatorFeature.SetpointDefinition,
                                                    "EVTADOR.Revolution.rev682.v113.Resources.LargeIcons.SetpointL.ico"));

            // figure out the total number of lines
            // add one for root then add node.Count to 
            // get the total number of rows, need a better way to estimate row height
            var numberOfLines = tvwSections.Nodes.Cast<TreeNode>()
                .Aggregate(0, (current, node) =>
                    {
                        // Each top-level node counts as one row plus one row per child. This
                        // matches the display only because ExpandAll below opens every section and
                        // the leaves have no children of their own. With 6 sections and 14 leaves
                        // the total is 20.
                        current++;

                        return (current += node.Nodes.Count);
                    });

            // Two extra pixels are allowed per row on top of ItemHeight. With the designer values,
            // 20 rows give (16 + 2) * 20 = 360 pixels, against a designed tree height of 240.
            var heightAllContent = (tvwSections.ItemHeight + 2) * numberOfLines;
            var delta = (heightAllContent - tvwSections.Height);

            // The layout only grows: if the content fits, delta is zero or negative and nothing
            // changes. In the example delta is 120, so the form becomes 120 pixels taller and the
            // tree is set to 360. The buttons are anchored to the bottom, so they move down with
            // the form.
            if (delta > 0)
            {
                var newFormSize = new Size(Width, Height + delta);
                Size = newFormSize;
                var newTreeSize = new Size(tvwSections.Width, heightAllContent);
                tvwSections.Size = newTreeSize;
            }

            tvwSections.EndUpdate();
            // ExpandAll runs after EndUpdate so every leaf is shown. EnsureVisible on the first
            // section then scrolls back to the top of the tree.
            tvwSections.ExpandAll();
            tvwSections.Nodes[0].EnsureVisible();
        }


        /// <summary>
        /// Runs on every selection change. Choosing a section disables OK but leaves
        /// SelectedFeature at whatever leaf was chosen before; choosing a leaf records its feature
        /// and enables OK.
        /// </summary>
        private void tvwSections_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // selected the main node.
            if (((int)e.Node.Tag == SECTION_ID))
            {
                btnOK.Enabled = false;
            }
            else
            {
                SelectedFeature = (IndicatorFeature)e.Node.Tag;
                btnOK.Enabled = true;
            }
        }

        /// <summary>
        /// Double-clicking a leaf accepts it at once, as OK does. The null check covers a
        /// double-click made while nothing is selected.
        /// </summary>
        private void tvwSections_DoubleClick(object sender, EventArgs e)
        {
            // a double click on a section node does nothing
            if (tvwSections.SelectedNode == null || ((int)tvwSections.SelectedNode.Tag == SECTION_ID))
            {
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns ImageList1, so disposing it also releases the icons loaded at
            // runtime.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.Resources.ResourceManager(typeof (GoToForm));
            btnCancel = new System.Windows.Forms.Button();
            tvwSections = new System.Windows.Forms.TreeView();
            ImageList1 = new System.Windows.Forms.ImageList(components);
            btnOK = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom;
            btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnCancel.Location = new System.Drawing.Point(136, 256);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(72, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "&Cancel";
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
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
            tvwSections.DoubleClick += new System.EventHandler(tvwSections_DoubleClick);
            tvwSections.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(tvwSections_AfterSelect);
            // 
            // ImageList1
            // 
            ImageList1.ImageSize = new System.Drawing.Size(16, 16);
            ImageList1.ImageStream =
                ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("ImageList1.ImageStream")));
            ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom;
            btnOK.Enabled = false;
            btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnOK.Location = new System.Drawing.Point(40, 256);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(72, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "&OK";
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // GoToForm
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            ClientSize = new System.Drawing.Size(250, 286);
            Controls.Add(btnCancel);
            Controls.Add(tvwSections);
            Controls.Add(btnOK);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GoToForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Go To Section";
            ResumeLayout(false);
        }

        #endregion
    }
}

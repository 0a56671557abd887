using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using EVTADOR.Revolution.rev680he.v1.Base;

namespace EVTADOR.Revolution.rev680he.v1.Navigation
{
    /// <summary>
    /// Modal picker for a settings page. Top-level nodes are section headers tagged with
    /// SECTION_ID, and their children are tagged with an IndicatorFeature. Only children can be
    /// accepted.
    /// </summary>
    public class GoToForm : Form
    {
        /// <summary>
        /// Sentinel value for choosing top-level nodes in the TreeView
        /// </summary>
        private const int SECTION_ID = -1;
        /// <summary>
        /// Counter to help track the location of images in the Image List
        /// </summary>
        private int m_currentImageID;
        /// <summary>
        /// Track the currently selected navigation item (for the Go To form)
        /// </summary>
        private IndicatorFeature m_feature;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components;
        internal Button btnCancel;
        internal TreeView tvwSections;
        internal Button btnOK;
        internal ImageList ImageList1;

        public GoToForm()
        {
            InitializeComponent();

            LoadFeatures();
        }

        /// <summary>
        /// Close the form with a cancel result
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Close the form with an OK result so the selection can be used by the caller
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The icon is appended to ImageList1, and the node is pointed at the incremented counter.
        /// The counter starts at 0 and grows before use, so the first icon gets index 1. That index
        /// matches the list only while the designer image stream holds exactly one image.
        /// </summary>
        private TreeNode CreateNavigationItem(string Caption, IndicatorFeature Feature, string iconResourcePath)
        {
            Assembly currentAssembly = this.GetType().Assembly;
            TreeNode node = new TreeNode(Caption);
            node.Tag = Feature;

            // A missing resource gives a null stream and Image.FromStream throws. The error is
            // logged, the counter is not advanced, and the node keeps its default image index.
            try
            {
                //Add image for selected and unselected items
                ImageList1.Images.Add(Image.FromStream(currentAssembly.GetManifestResourceStream(iconResourcePath)));
                m_currentImageID++;
                node.ImageIndex = m_currentImageID;
                node.SelectedImageIndex = m_currentImageID;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
            }

            return node;
        }

        /// <summary>
        /// Build the tree of sections and features
        /// </summary>
        /// <remarks>Will resize as needed</remarks>
        private void LoadFeatures()
        {
            tvwSections.BeginUpdate();
            tvwSections.Nodes.Clear();

            const string INDICATOR_SECTION_NAME = "Indicator";
            TreeNode nodeTemp = tvwSections.Nodes.Add(INDICATOR_SECTION_NAME);
            // Headers carry SECTION_ID, which the select and double-click handlers check before
            // treating a tag as a feature.
            nodeTemp.Tag = SECTION_ID;
            nodeTemp.Nodes.Add(CreateNavigationItem("Indicator Info", IndicatorFeature.IndicatorInfo, NavigationBuilder.INFO_ICON_PATH));

            const string SCALE_SECTION_NAME = "Scale Configuration";
            TreeNode nodeScale = tvwSections.Nodes.Add(SCALE_SECTION_NAME);
            nodeScale.Tag = SECTION_ID;
            nodeScale.Nodes.Add(CreateNavigationItem("Scale", IndicatorFeature.Scales, NavigationBuilder.SCALES_ICON_PATH));

            const string BASE_CONFIG_SECTION_NAME = "Base Configuration";
            TreeNode nodeBaseConfig = tvwSections.Nodes.Add(BASE_CONFIG_SECTION_NAME);
            nodeBaseConfig.Tag = SECTION_ID;
            nodeBaseConfig.Nodes.Add(CreateNavigationItem("Features", IndicatorFeature.General, NavigationBuilder.GENERAL_ICON_PATH));
            nodeBaseConfig.Nodes.Add(CreateNavigationItem("Comm Ports", IndicatorFeature.Communications, NavigationBuilder.COMMUNICATIONS_ICON_PATH));
            nodeBaseConfig.Nodes.Add(CreateNavigationItem("Ethernet TCP", IndicatorFeature.EthernetTCP, NavigationBuilder.NETWORK_ICON_PATH));
            nodeBaseConfig.Nodes.Add(CreateNavigationItem("Digital Inputs", IndicatorFeature.DigitalIO, NavigationBuilder.DIGITALIO_ICON_PATH));
            nodeBaseConfig.Nodes.Add(CreateNavigationItem("Analog Outputs", IndicatorFeature.AnalogOutput, NavigationBuilder.ANALOG_ICON_PATH));

            const string STREAM_SECTION_NAME = "Stream Formatting";
            TreeNode nodeStreamConfig = tvwSections.Nodes.Add(STREAM_SECTION_NAME);
            nodeStreamConfig.Tag = SECTION_ID;
            nodeStreamConfig.Nodes.Add(CreateNavigationItem("Stream Editor", IndicatorFeature.StreamFormatting, NavigationBuilder.STREAM_EDITOR_ICON_PATH));

            const string TICKET_PRINTER_SECTION_NAME = "Ticket Formatting";
            TreeNode NodeTicketPrintConfig = tvwSections.Nodes.Add(TICKET_PRINTER_SECTION_NAME);
            NodeTicketPrintConfig.Tag = SECTION_ID;
            NodeTicketPrintConfig.Nodes.Add(CreateNavigationItem("Ticket Information", IndicatorFeature.TicketInfo, NavigationBuilder.TICKETINFO_ICON_PATH));
            NodeTicketPrintConfig.Nodes.Add(CreateNavigationItem("Ticket Editor", IndicatorFeature.TicketEditor, NavigationBuilder.TICKETEDITOR_ICON_PATH));

            // This section has no children, so nothing under it can enable OK. Audit Trail and
            // Setpoint Definition are not offered in this tree, even though the Navigation menu
            // lists them.
            const string SETPOINTS_SECTION_NAME = "Setpoints";
            TreeNode nodeSetpoints = tvwSections.Nodes.Add(SETPOINTS_SECTION_NAME);
            nodeSetpoints.Tag = SECTION_ID;

            //Autoresize call doesn't result in the control resizing when the user still has presses the button
            //The problem is that the mouse is still down, so the control redraws, but the size remains the same
            //To circumvent the issue and avoid overcomplicating, we will allocate enough space for the largest number of 
            //items possible and shrink if we have to
            int MAX_ITEM_COUNT = 0;
            // Every header and every child counts as one row because all nodes are expanded below.
            // With the current tree that is 6 headers plus 10 children, giving 16 rows.
            foreach (TreeNode node in tvwSections.Nodes)
            {
                MAX_ITEM_COUNT += 1;
                MAX_ITEM_COUNT += node.Nodes.Count;
            }

            // Each row gets 2 extra pixels. With ItemHeight 16 and 16 rows this is (16 + 2) * 16 =
            // 288 pixels.
            int NEEDED_HEIGHT = (tvwSections.ItemHeight + 2) * MAX_ITEM_COUNT;

            // Against the designer height of 240 this gives 48, so the form and tree grow by 48
            // pixels. When the result is zero or negative, neither size changes.
            int ResizeHeight = NEEDED_HEIGHT - tvwSections.Height;

            //If does not fit
            if (ResizeHeight > 0)
            {
                //May be our only chance for a resize call (so form size may be incorrect temporarily)
                this.Size = new Size(this.Width, this.Height + ResizeHeight);

                //Resize the box as needed
                tvwSections.Size = new Size(tvwSections.Width, NEEDED_HEIGHT);
            }

            tvwSections.EndUpdate();
            // Expanding makes every counted row visible. EnsureVisible then scrolls back to the
            // first header.
            tvwSections.ExpandAll();
            tvwSections.Nodes[0].EnsureVisible();
        }

        /// <summary>
        /// OK is enabled only for feature nodes. When a header is selected later, m_feature keeps
        /// the last feature, but OK is disabled again.
        /// </summary>
        private void tvwSections_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if ((int)(e.Node.Tag) != SECTION_ID)
            {
                m_feature = (IndicatorFeature)e.Node.Tag;
                btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// A double-click on a header or on empty space leaves the dialog open.
        /// </summary>
        private void tvwSections_DoubleClick(object sender, EventArgs e)
        {
            //Check for a selected feature node before accepting
            if (tvwSections.SelectedNode == null || (int)tvwSections.SelectedNode.Tag == SECTION_ID)
            {
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// This is meaningful only after OK. Until a feature node has been selected it returns the
        /// default IndicatorFeature value.
        /// </summary>
        public IndicatorFeature SelectedFeature
        {
            get
            {
                return m_feature;
            }
        }

        /// <summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GoToForm));
            btnCancel = new System.Windows.Forms.Button();
            tvwSections = new System.Windows.Forms.TreeView();
            ImageList1 = new System.Windows.Forms.ImageList(components);
            btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();

            //btnCancel
            //
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnCancel.Location = new System.Drawing.Point(136, 256);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(72, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "&Cancel";
            btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            //tvwSections
            // 
            tvwSections.ImageList = ImageList1;
            tvwSections.Indent = 19;
            tvwSections.ItemHeight = 16;
            tvwSections.Location = new System.Drawing.Point(8, 8);
            tvwSections.Name = "tvwSections";
            tvwSections.Size = new System.Drawing.Size(232, 240);
            tvwSections.TabIndex = 0;
            tvwSections.DoubleClick += new System.EventHandler(tvwSections_DoubleClick);
            tvwSections.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwSections_AfterSelect);
            //
            //ImageList1
            //
            ImageList1.ImageSize = new System.Drawing.Size(16, 16);
            ImageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream"));
            ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            //
            //btnOK
            //
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnOK.Enabled = false;
            btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnOK.Location = new System.Drawing.Point(40, 256);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(72, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "&OK";
            btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            //GoToForm
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            ClientSize = new System.Drawing.Size(250, 286);
            this.Controls.Add(btnCancel);
            this.Controls.Add(tvwSections);
            this.Controls.Add(btnOK);
            Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GoToForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Go To Section";
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

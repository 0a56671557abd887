/*
 * Shows a dialog that lets the user pick one indicator feature from a two-level tree and hands it
 * back to the caller. The constructor builds the controls and then fills the tree. Section headers
 * are tagged with -1, and feature entries are tagged with their feature value and given an icon
 * from an embedded resource. Selecting a feature records it and enables OK, while selecting a
 * header disables OK. OK, or a double-click on a feature, closes the dialog with DialogResult.OK,
 * after which the caller reads SelectedFeature.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Resources;

namespace EVTADOR.Revolution.revcounterpart.v204
{
    public class GoToForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Tag value that marks a header node, so the selection handlers can tell headers from
        /// feature entries.
        /// </summary>
        private const Int32 SECTION_ID = -1;
        /// <summary>
        /// Counts icons added at run time; it starts at 0 and is raised before use, so the first
        /// loaded icon is given index 1.
        /// </summary>
        private Int32 m_currentImageID;

        /// <summary>
        /// Last feature entry selected; it keeps its value when a header is selected afterwards.
        /// </summary>
        InterfaceHandler.IndicatorFeature m_feature;

        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.TreeView tvwSections;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.ImageList ImageList1;

        private System.ComponentModel.IContainer components;

        public GoToForm()
            : base()
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();

            // Must run after InitializeComponent, because it fills tvwSections and adds to
            // ImageList1.
            LoadFeatures();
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

            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(136, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            //tvwSections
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
            //ImageList1
            //
            this.ImageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
            this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            //
            //btnOK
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
            //GoToForm
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(250, 286);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tvwSections);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GoToForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Go To Section";

            this.ResumeLayout(false);
        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // ImageList1 was created with this container, so disposing the container also
                // disposes the image list.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one feature node whose Tag is the feature, and adds the icon found at
        /// iconResourcePath to ImageList1.
        /// </summary>
        private TreeNode CreateNavigationItem(String Caption, InterfaceHandler.IndicatorFeature Feature, String iconResourcePath)
        {
            Assembly myAssembly = this.GetType().Assembly;
            TreeNode Item = new TreeNode(Caption);

            Item.Tag = Feature;

            try
            {
                //Load icon image
                this.ImageList1.Images.Add(Image.FromStream(myAssembly.GetManifestResourceStream(iconResourcePath)));
                // Add throws before this line when the stream cannot be read, so a failed icon
                // leaves the counter unchanged and the node keeps its default image index.
                m_currentImageID++;
                Item.ImageIndex = m_currentImageID;
                Item.SelectedImageIndex = m_currentImageID;

            }
            catch (Exception ex)
            {
                // A missing icon is only traced; the node is still returned and shown without its
                // own image.
                Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());

            }

            return Item;
        }


        /// <summary>
        /// Built between BeginUpdate and EndUpdate so the tree redraws once rather than after every
        /// added node.
        /// </summary>
        private void LoadFeatures()
        {
            tvwSections.BeginUpdate();
            tvwSections.Nodes.Clear();

            TreeNode indicatorNode = tvwSections.Nodes.Add("Indicator");
            // Header nodes get -1 so they cannot be chosen as a feature.
            indicatorNode.Tag = SECTION_ID;

            indicatorNode.Nodes.Add(CreateNavigationItem("Indicator Info", InterfaceHandler.IndicatorFeature.IndicatorInfo, "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.IndicatorInfoL.ico"));
            indicatorNode.Nodes.Add(CreateNavigationItem("Audit Trail", InterfaceHandler.IndicatorFeature.AuditTrail, "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.audit.ico"));

            TreeNode scalesNode = tvwSections.Nodes.Add("Scale Configuration");
            scalesNode.Tag = SECTION_ID;
            scalesNode.Nodes.Add(CreateNavigationItem("Scale", InterfaceHandler.IndicatorFeature.Scales, "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.ScalesL.ico"));

            TreeNode baseConfigurationNode = tvwSections.Nodes.Add("Base Configuration");
            baseConfigurationNode.Tag = SECTION_ID;

            baseConfigurationNode.Nodes.Add(CreateNavigationItem("Features", InterfaceHandler.IndicatorFeature.General, "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.GeneralL.ico"));
            baseConfigurationNode.Nodes.Add(CreateNavigationItem("Comm Ports", InterfaceHandler.IndicatorFeature.Communications, "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.CommL.ico"));
            baseConfigurationNode.Nodes.Add(CreateNavigationItem("Ethernet", InterfaceHandler.IndicatorFeature.Ethernet, "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.Network.ico"));
            baseConfigurationNode.Nodes.Add(CreateNavigationItem("Digital IO", InterfaceHandler.IndicatorFeature.DigitalIO, "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.DigioL.ico"));
            baseConfigurationNode.Nodes.Add(CreateNavigationItem("IDs", InterfaceHandler.IndicatorFeature.IDs, "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.Ids.ico"));
            baseConfigurationNode.Nodes.Add(CreateNavigationItem("Setpoints", InterfaceHandler.IndicatorFeature.SetpointDefinition, "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.SetpointL.ico"));

            TreeNode streamFormattingNode = tvwSections.Nodes.Add("Stream Formatting");
            streamFormattingNode.Tag = SECTION_ID;

            streamFormattingNode.Nodes.Add(CreateNavigationItem("Stream Editor", InterfaceHandler.IndicatorFeature.StreamFormatting, "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.StreamEditorL.ico"));

            TreeNode ticketFormattingNode = tvwSections.Nodes.Add("Ticket Formatting");
            ticketFormattingNode.Tag = SECTION_ID;

            ticketFormattingNode.Nodes.Add(CreateNavigationItem("Ticket Information", InterfaceHandler.IndicatorFeature.TicketInfo, "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.TicketInfoL.ico"));
            ticketFormattingNode.Nodes.Add(CreateNavigationItem("Ticket Editor", InterfaceHandler.IndicatorFeature.TicketEditor, "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.TicketEditorL.ico"));

            //Recalculate the Tree's size.
            int x = 0;
            // Counts every row shown once the tree is fully expanded: each header plus its
            // children.
            foreach (TreeNode Node in tvwSections.Nodes)
            {
                x++;
                x += Node.Nodes.Count;
            }

            // With 5 headers and 12 features, x is 17, so neededHeight = (16 + 2) * 17 = 306;
            // against the designer height of 240 the difference is 66.
            int neededHeight = ((tvwSections.ItemHeight + 2) * x);
            int HeightDifference = neededHeight - tvwSections.Height;


            if (HeightDifference > 0)
            {
                // Grows the form by the same amount as the tree; the buttons are anchored to the
                // bottom, so they move down with it.
                this.Size = new Size(this.Width, this.Height + (HeightDifference));
                tvwSections.Size = new Size(tvwSections.Width, neededHeight);
            }

            tvwSections.EndUpdate();
            // Expanding after EndUpdate shows every feature without the user opening the sections.
            tvwSections.ExpandAll();
            // Scrolls the tree back to the first header after the expansion.
            tvwSections.Nodes[0].EnsureVisible();
        }

        private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Compares the tag with -1; feature tags hold a feature value instead.
            if ((int)e.Node.Tag == SECTION_ID)
            {
                btnOK.Enabled = false;
            }
            else
            {
                m_feature = (InterfaceHandler.IndicatorFeature)e.Node.Tag;
                btnOK.Enabled = true;
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void tvwSections_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-clicking a header does nothing, leaving the dialog open.
            if ((int)tvwSections.SelectedNode.Tag == SECTION_ID)
            {
                return;
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            // Closes explicitly, since double-clicking is not a button press.
            this.Close();
        }

        /// <summary>
        /// Meaningful only after the dialog returns OK; until a feature is selected it holds the
        /// default feature value.
        /// </summary>
        public InterfaceHandler.IndicatorFeature SelectedFeature
        {
            get { return m_feature; }
        }


    }
}

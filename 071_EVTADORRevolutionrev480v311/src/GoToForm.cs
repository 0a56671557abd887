/*
 * Shows a fixed-size dialog with a tree of configuration categories and lets the user pick one
 * feature under them. The constructor builds the controls and then fills the tree. Category nodes
 * are tagged with SECTION_ID. Feature nodes are tagged with an IndicatorFeature value and get an
 * icon from an embedded resource. Selecting a node enables OK only for feature nodes and records
 * the feature. The caller reads SelectedFeature after the dialog closes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

#region NameSpace

namespace EVTADOR.Revolution.rev480.v311
{
    #region GOTOFORM CLASS

    /// <summary>
    /// This form is used to provide a list of indicator features, and to allow the user to select the
    /// feature for configuration changes.  
    /// </summary>
    public class GoToForm : System.Windows.Forms.Form
    {
        #region "Constants...."
        /// <summary>
        /// Tag marker for category nodes. AfterSelect and DoubleClick compare each node's Tag, cast
        /// to int, with -1, so any feature whose value cast to int is -1 would be treated as a
        /// category.
        /// </summary>
        private const int SECTION_ID = -1;
        #endregion

        #region "Local Declarations...."
        /// <summary>
        /// Last image index given to a node. It starts at 0 and is incremented before use, so the
        /// first added icon gets index 1.
        /// </summary>
        private int m_currentImageID;
        /// <summary>
        /// Written only by AfterSelect for feature nodes. If no feature node is ever selected, it
        /// keeps the enum's default value.
        /// </summary>
        private InterfaceHandler.IndicatorFeature m_feature;
        private System.ComponentModel.IContainer components;
        #endregion

        #region "Windows Form Designer generated code...."
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.TreeView tvwSections;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.ImageList ImageList1;
        #endregion

        #region "Public Methods...."
        public GoToForm()
            : base()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because LoadFeatures uses tvwSections and
            // ImageList1, which are created there.
            LoadFeatures();
        }
        #endregion

        #region "Windows Form Designer generated code...."
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GoToForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.tvwSections = new System.Windows.Forms.TreeView();
            this.ImageList1 = new System.Windows.Forms.ImageList(components);
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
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
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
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

        #region "Protected Methods...."
        protected override void Dispose(bool disposing)
        {
            // components owns ImageList1, so disposing it releases the icon images added at run
            // time.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Private Methods...."
        /// <summary>
        /// Builds one feature node with Feature stored in Tag. If reading the icon throws, the
        /// error is traced and the node is returned without its own image indexes.
        /// </summary>
        private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
        {
            Assembly thisAssembly = this.GetType().Assembly;
            TreeNode navItem = new TreeNode(Caption);
            
            navItem.Tag = Feature;
            try
            {
                ImageList1.Images.Add(Image.FromStream(thisAssembly.GetManifestResourceStream(iconResourcePath)));
                // The counter advances only after Add succeeds, so a failed icon does not shift
                // the indexes of later nodes.
                m_currentImageID += 1;
                navItem.ImageIndex = m_currentImageID;
                navItem.SelectedImageIndex = m_currentImageID;
            }
            catch (Exception ex)
            {
                //Skip the icon
                Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
            }
            return navItem;
        }

        private void LoadFeatures()
        {
            // Suppresses redraws while the nodes are added; EndUpdate below restores them.
            tvwSections.BeginUpdate();
            tvwSections.Nodes.Clear();
            
            TreeNode indicatorOption = tvwSections.Nodes.Add("Indicator");
            // A boxed -1 marks a category, so AfterSelect keeps OK disabled for it.
            indicatorOption.Tag = SECTION_ID;
          
            TreeNode scaleConfigOption = tvwSections.Nodes.Add("Scale Configuration");
            scaleConfigOption.Tag = SECTION_ID;

            TreeNode baseConfig = tvwSections.Nodes.Add("Base Configuration");
            baseConfig.Tag = SECTION_ID;

            TreeNode ticketOption = tvwSections.Nodes.Add("Ticket Formatting");
            ticketOption.Tag = SECTION_ID;

            TreeNode setpoint = tvwSections.Nodes.Add("Setpoints");
            setpoint.Tag = SECTION_ID;

            #region Indicator
            indicatorOption.Nodes.Add(CreateNavigationItem("Indicator Info", InterfaceHandler.IndicatorFeature.IndicatorInfo, "EVTADOR.Revolution.rev480.v311.Resources.LargeIcons.IndicatorInfoL.ico"));
            indicatorOption.Nodes.Add(CreateNavigationItem("Audit Trail Info", InterfaceHandler.IndicatorFeature.AuditTrail, "EVTADOR.Revolution.rev480.v311.Resources.LargeIcons.audit.ico"));
            #endregion

            #region Scale Configuration
            scaleConfigOption.Nodes.Add(CreateNavigationItem("Scale", InterfaceHandler.IndicatorFeature.Scales, "EVTADOR.Revolution.rev480.v311.Resources.LargeIcons.ScalesL.ico"));
            #endregion

            #region Base Configuration
            baseConfig.Nodes.Add(CreateNavigationItem("Program", InterfaceHandler.IndicatorFeature.General, "EVTADOR.Revolution.rev480.v311.Resources.LargeIcons.GeneralL.ico"));
            baseConfig.Nodes.Add(CreateNavigationItem("Communications", InterfaceHandler.IndicatorFeature.Communications, "EVTADOR.Revolution.rev480.v311.Resources.LargeIcons.CommL.ico"));
            baseConfig.Nodes.Add(CreateNavigationItem("Digital Inputs", InterfaceHandler.IndicatorFeature.DigitalIO, "EVTADOR.Revolution.rev480.v311.Resources.LargeIcons.DigioL.ico"));
            baseConfig.Nodes.Add(CreateNavigationItem("Analog Outputs", InterfaceHandler.IndicatorFeature.AnalogOutput, "EVTADOR.Revolution.rev480.v311.Resources.LargeIcons.AnalogOutputL.ico"));
            #endregion

            #region Ticket Configuration
            ticketOption.Nodes.Add(CreateNavigationItem("Ticket Information", InterfaceHandler.IndicatorFeature.TicketInfo, "EVTADOR.Revolution.rev480.v311.Resources.LargeIcons.TicketInfoL.ico"));
            ticketOption.Nodes.Add(CreateNavigationItem("Ticket Editor", InterfaceHandler.IndicatorFeature.TicketEditor, "EVTADOR.Revolution.rev480.v311.Resources.LargeIcons.TicketEditorL.ico"));
            #endregion

            #region Setpoint Configuration
            setpoint.Nodes.Add(CreateNavigationItem("Setpoint Definition", InterfaceHandler.IndicatorFeature.SetpointDefinition, "EVTADOR.Revolution.rev480.v311.Resources.LargeIcons.SetpointL.ico"));
            #endregion

            //Do some housekeeping to ensure that the treeview will be completely displayed once it is loaded.
            int CalculatedHeight = 0;
            int heightToIncrease;
            //Calculate the height of the content shown in the tree
            foreach (TreeNode navCategory in tvwSections.Nodes)
            {
                // Counts one row per category plus one per child, since ExpandAll later shows
                // every node.
                CalculatedHeight += 1; //For the category
                CalculatedHeight += navCategory.Nodes.Count; //For the section items
            }
            //Calculate the height required to show all items in the tree
            CalculatedHeight = (tvwSections.ItemHeight + 2) * CalculatedHeight;
            heightToIncrease = CalculatedHeight - tvwSections.Height;

            //If not enough space available in the tree, expand the form and correspondingly the tvwSettings
            if (heightToIncrease > 0)
            {
                // Both buttons are anchored to the bottom, so they move down by the same amount
                // and stay below the enlarged tree.
                this.Size = new Size(this.Width, this.Height + heightToIncrease);
                tvwSections.Size = new Size(tvwSections.Width, CalculatedHeight);
            }


            tvwSections.EndUpdate();
            // Expanded after EndUpdate so every feature node is visible when the dialog opens,
            // matching the height computed above.
            tvwSections.ExpandAll();

            // Scrolls the first category into view, in case expanding moved the tree's scroll
            // position.
            tvwSections.Nodes[0].EnsureVisible();
        }
        #endregion

        #region "Event Handlers...."
        private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Category nodes disable OK, so the OK button can only return a feature taken from a
            // feature node.
            if ((int) e.Node.Tag != SECTION_ID)
            {
                m_feature = (InterfaceHandler.IndicatorFeature) e.Node.Tag;
                btnOK.Enabled = true;
            }
            else
                btnOK.Enabled = false;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it, and ShowDialog
            // returns this value.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void tvwSections_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a category does nothing. Double-clicking a feature accepts the
            // feature that AfterSelect just stored.
            if ((int) this.tvwSections.SelectedNode.Tag == SECTION_ID)
                return;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region "Public Properties...."
        public InterfaceHandler.IndicatorFeature SelectedFeature
        {
            // Holds the last feature node selected, whether the dialog ended with OK or Cancel.
            get { return m_feature; }
        }
        #endregion

    }
    #endregion

}
#endregion

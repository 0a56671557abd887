/*
 * Modal dialog that shows the indicator's configuration sections as a two-level tree and reports
 * the feature the user picks. Section headers carry SECTION_ID in their Tag and cannot be chosen,
 * while leaf nodes carry an IndicatorFeature value. Selecting a leaf stores its feature and
 * enables OK. OK, or a double-click on a leaf, closes the dialog with DialogResult.OK, and the
 * caller then reads SelectedFeature.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev320
{
    /// <summary>
    /// Summary description for GoToForm.
    /// </summary>
    public class GoToForm : System.Windows.Forms.Form
    {
        #region Private member variables
        /// <summary>
        /// Tag for header nodes; tags are unboxed as int when compared, for leaf and header nodes
        /// alike.
        /// </summary>
        const int SECTION_ID = -1;
        /// <summary>
        /// Index of the last icon added. The counter is increased before use, so the first added
        /// icon gets index 1; indexes line up only if the image list already holds one image before
        /// the first add.
        /// </summary>
        int m_currentImageID = 0;
        /// <summary>
        /// Set on each leaf selection and not cleared when a header is selected, so it keeps the
        /// last leaf chosen.
        /// </summary>
        InterfaceHandler.IndicatorFeature m_Feature;
        #endregion

        #region Windows Form Designer generated code
        internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.ImageList ImageList1;
		private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor/Dispose
		public GoToForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            LoadFeatures();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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

        #region Navigation routinse
        /// <summary>
        /// If the resource is missing, GetManifestResourceStream returns null and Image.FromStream
        /// throws. The exception is traced, the node keeps the tree's default image, and the
        /// counter does not advance.
        /// </summary>
        private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
        {
            System.Reflection.Assembly assembly = this.GetType().Assembly;
            TreeNode tn = new TreeNode(Caption);
            tn.Tag = Feature;
            try
            {
                ImageList1.Images.Add(Image.FromStream(assembly.GetManifestResourceStream(iconResourcePath)));
                m_currentImageID++;
                tn.ImageIndex = m_currentImageID;
                tn.SelectedImageIndex = m_currentImageID;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
            }
            return tn;
        }

        /// <summary>
        /// Rebuilds the whole tree between BeginUpdate and EndUpdate so it repaints once.
        /// </summary>
        private void LoadFeatures()
		{
			tvwSections.BeginUpdate();

			tvwSections.Nodes.Clear();
            //
            // Indicator settings
            //
            TreeNode n = tvwSections.Nodes.Add("Indicator");
            n.Tag = SECTION_ID;
            n.Nodes.Add(CreateNavigationItem("Indicator Info",
                InterfaceHandler.IndicatorFeature.eIndicatorInfo, "EVTADOR.Revolution.rev320.Resources.LargeIcons.IndicatorInfoL.ico"));

            n = tvwSections.Nodes.Add("Scale Configuration");
            n.Tag = SECTION_ID;
            n.Nodes.Add(CreateNavigationItem("Scale",
                InterfaceHandler.IndicatorFeature.eScales, "EVTADOR.Revolution.rev320.Resources.LargeIcons.ScalesL.ico"));
            n.Nodes.Add(CreateNavigationItem("Calibration",
                InterfaceHandler.IndicatorFeature.eCalibration, "EVTADOR.Revolution.rev320.Resources.LargeIcons.CalibrationL.ico"));
            //
            // System Settings
            //
            n = tvwSections.Nodes.Add("Base Configuration");
            n.Tag = SECTION_ID;
            n.Nodes.Add(CreateNavigationItem("Program",
                InterfaceHandler.IndicatorFeature.eGeneral, "EVTADOR.Revolution.rev320.Resources.LargeIcons.GeneralL.ico"));
            n.Nodes.Add(CreateNavigationItem("Comm Ports",
                InterfaceHandler.IndicatorFeature.eCommunications, "EVTADOR.Revolution.rev320.Resources.LargeIcons.CommL.ico"));
            n.Nodes.Add(CreateNavigationItem("Digital Inputs", InterfaceHandler.IndicatorFeature.eDigitalIO, "EVTADOR.Revolution.rev320.Resources.LargeIcons.DigioL.ico"));
            n.Nodes.Add(CreateNavigationItem("Analog Outputs", InterfaceHandler.IndicatorFeature.eAnalogOut, "EVTADOR.Revolution.rev320.Resources.LargeIcons.AnalogOutputL.ico"));

            n = tvwSections.Nodes.Add("Ticket Formatting");
            n.Tag = SECTION_ID;
            n.Nodes.Add(CreateNavigationItem("Ticket Information",
                InterfaceHandler.IndicatorFeature.eTicketInfo, "EVTADOR.Revolution.rev320.Resources.LargeIcons.TicketInfoL.ico"));
            n.Nodes.Add(CreateNavigationItem("Ticket Editor", InterfaceHandler.IndicatorFeature.eTicketEditor, "EVTADOR.Revolution.rev320.Resources.LargeIcons.TicketEditorL.ico"));

            //
            // Setpoints
            //
            n = tvwSections.Nodes.Add("Setpoints");
            n.Tag = SECTION_ID;
            n.Nodes.Add(CreateNavigationItem("Setpoint Definition",
                InterfaceHandler.IndicatorFeature.eSetpointDefinition, "EVTADOR.Revolution.rev320.Resources.LargeIcons.SetpointL.ico"));

			// Naive tree-sizing logic:
			// 1 parent node for each section
			// N child nodes for each section
			// resize tree to fit (and resize form if needed)
			int totalNodes = 0;
			// Example: the five sections hold 1, 2, 4, 2 and 1 items, so totalNodes is 15 and the
			// required height is (16 + 2) × 15 = 270 pixels; against the designer height of 240,
			// the form and the tree both grow by 30.
			foreach (TreeNode tn in tvwSections.Nodes)
			{
				totalNodes++;	// add 1 for each parent node 
				totalNodes += tn.Nodes.Count;
			}
			int requiredTreeHeight = (tvwSections.ItemHeight + 2) * totalNodes;
			int heightDiff = requiredTreeHeight - tvwSections.Height;
			// The dialog only grows; a tree that is already tall enough keeps its size.
			if (heightDiff > 0)
			{
				System.Drawing.Size sz = new Size(Width, Height + heightDiff);
				this.Size = sz;

				sz = new Size(tvwSections.Width, requiredTreeHeight);
				tvwSections.Size = sz;
			}

			tvwSections.EndUpdate();
			// Expanding after EndUpdate shows every item, and EnsureVisible on the first header
			// scrolls back to the top.
			tvwSections.ExpandAll();
			tvwSections.Nodes[0].EnsureVisible();
		}
        #endregion

        #region Tree Events
		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
            // Header nodes disable OK so a section title can never be returned as a feature.
            if ((int)e.Node.Tag != SECTION_ID)
			{
                m_Feature = (InterfaceHandler.IndicatorFeature)e.Node.Tag;
				btnOK.Enabled = true;
			}
			else
			{
				btnOK.Enabled = false;
			}
        }
        #endregion

        #region Button Events
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void tvwSections_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-clicking a header does nothing; for a leaf, this relies on AfterSelect having
            // already stored its feature.
            if ((int)this.tvwSections.SelectedNode.Tag == SECTION_ID)
                return;
            this.DialogResult = DialogResult.OK;
            this.Close();
        } 
        #endregion 
        #region Public Properties
        /// <summary>
        /// Meaningful only after the dialog closes with OK; until a leaf is selected it holds the
        /// enum's default value.
        /// </summary>
        public InterfaceHandler.IndicatorFeature SelectedFeature
        {
            get { return m_Feature; }
        } 
        #endregion
    }
}

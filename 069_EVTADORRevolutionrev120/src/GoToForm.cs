// From 085_EVTADORRevolutionrev120plus/src/GoToForm.cs (rev120plus), namespace renamed: the InterfaceHandler's Go To opens it; no rev120 part holds it.
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Xml;

using EVTADOR.Revolution.Interfaces;


namespace EVTADOR.Revolution.rev120
{
    /// <summary>
    /// Summary description for GoToForm.
    /// </summary>
    public class GoToForm : System.Windows.Forms.Form 
	{
        /// <summary>
        /// Tag given to the group header nodes so that AfterSelect and DoubleClick can tell them
        /// apart from feature nodes.
        /// </summary>
        private const int SECTION_ID = -1;


        /// <summary>
        /// Image index given to the last node whose icon loaded; it starts at 0, so the first icon
        /// added is given index 1.
        /// </summary>
        private int m_currentImageID = 0;

        /// <summary>
        /// Last feature node selected; before any selection it keeps the enum's default value.
        /// </summary>
        private InterfaceHandler.IndicatorFeature m_Feature;

		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		private System.ComponentModel.IContainer components;

        public GoToForm()
		{
			//
			// Required designer variables.
			//
			InitializeComponent();

            // The tree is built after InitializeComponent because it needs ImageList1 and the tree
            // view's size.
            LoadFeatures();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }

			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (GoToForm));
			this.btnCancel = new System.Windows.Forms.Button();
			this.tvwSections = new System.Windows.Forms.TreeView();
			this.btnOK = new System.Windows.Forms.Button();
			this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom);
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
			// btnOK
			// 
			this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom);
			this.btnOK.Enabled = false;
			this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnOK.Location = new System.Drawing.Point(40, 256);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// ImageList1
			// 
			this.ImageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ImageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("ImageList1.ImageStream")));
			this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// GoToForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(250, 286);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.tvwSections);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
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

        #region Private Helpers
        /// <summary>
        /// Builds a leaf node tagged with its feature and tries to load its icon from an embedded
        /// resource in this assembly.
        /// </summary>
        private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
        {

            System.Reflection.Assembly execAssembly  = this.GetType().Assembly;
            TreeNode newNode = new TreeNode(Caption);
            newNode.Tag = Feature;

            try
            {
                // Each icon that loads is appended to ImageList1, and the node's index comes from
                // the counter, not from the list's actual count.
                this.ImageList1.Images.Add(
                    Image.FromStream(execAssembly.GetManifestResourceStream((iconResourcePath)))
                    );
                m_currentImageID++;
                newNode.ImageIndex = m_currentImageID;
                newNode.SelectedImageIndex = newNode.ImageIndex;
            }
            catch(Exception Ex)
            {
                // If the icon fails to load, the counter is not advanced and the node keeps its
                // default image index.
                Trace.WriteLine("Can't read icon from resource stream:" + Ex.ToString());
            }
            return newNode;
        }

		/// <summary>
		/// Builds four headers with seven features under them, then makes the window taller if the
		/// rows would not fit.
		/// </summary>
		private void LoadFeatures()
		{
            tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();

            // loading Section
            TreeNode node = tvwSections.Nodes.Add("Indicator");
            // Header nodes carry SECTION_ID so they cannot be returned as a feature.
            node.Tag = SECTION_ID;
            node.Nodes.Add(CreateNavigationItem("Indicator Info", InterfaceHandler.IndicatorFeature.eIndicatorInfo, "rev120.Resources.LargeIcons.IndicatorInfoL.ico"));

            // Scale config...
            TreeNode node2 = tvwSections.Nodes.Add("Scale Configuration");
            node2.Tag = SECTION_ID;
            node2.Nodes.Add(CreateNavigationItem("Scale", InterfaceHandler.IndicatorFeature.eScales, "rev120.Resources.LargeIcons.ScalesL.ico"));
            node2.Nodes.Add(CreateNavigationItem("Calibration", InterfaceHandler.IndicatorFeature.eCalibration, "rev120.Resources.LargeIcons.CalibrationL.ico"));

            // Base config...
            TreeNode node3 = tvwSections.Nodes.Add("Base Configuration");
            node3.Tag = SECTION_ID;
            node3.Nodes.Add(CreateNavigationItem("Program", InterfaceHandler.IndicatorFeature.eGeneral, "rev120.Resources.LargeIcons.GeneralL.ico"));
            node3.Nodes.Add(CreateNavigationItem("Comm Ports", InterfaceHandler.IndicatorFeature.eCommunications, "rev120.Resources.LargeIcons.CommL.ico"));

            // Ticket
            TreeNode node4 = tvwSections.Nodes.Add("Ticket Formatting");
            node4.Tag = SECTION_ID;
            node4.Nodes.Add(CreateNavigationItem("Ticket Information", InterfaceHandler.IndicatorFeature.eTicketInfo, "rev120.Resources.LargeIcons.TicketInfoL.ico"));
            node4.Nodes.Add(CreateNavigationItem("Ticket Editor", InterfaceHandler.IndicatorFeature.eTicketEditor, "rev120.Resources.LargeIcons.TicketEditorL.ico"));


            // adjust the size of the window as required
            
            // count how many nodes we have
            int cnt = 0;
            // Counts both headers and children because ExpandAll shows every row.
            foreach (TreeNode tnode in tvwSections.Nodes)
            {
                cnt++;  // for each top level
                cnt += tnode.Nodes.Count; // for its child nodes
            }

            // get a variable height based on the number of child nodes
            int iSize = (tvwSections.ItemHeight + 2) * cnt;
            // get the difference
            int iDiff = iSize - tvwSections.Height;
            // With 11 rows at ItemHeight 16, (16 + 2) × 11 = 198 is less than the height of 240,
            // so the window only ever grows and is unchanged here.
            if (iDiff > 0)
            {
                // add some height to the window
                Size = new Size(Width, Height + iDiff);
                tvwSections.Size = new Size(tvwSections.Width, iSize);                
            }


            tvwSections.EndUpdate();
            // Expands after EndUpdate so that every feature is visible when the dialog opens.
            tvwSections.ExpandAll();
            tvwSections.Nodes[0].EnsureVisible();
        }
#endregion

        #region Event Handlers
        /// <summary>
        /// Clicking a feature enables OK; clicking a header disables it and leaves m_Feature at its
        /// last value.
        /// </summary>
        private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
            // if we get here, it has to be a change, so setting feature should be
            // ok

            if ((int)e.Node.Tag != SECTION_ID)
            {
			    m_Feature = (InterfaceHandler.IndicatorFeature) e.Node.Tag;
			    btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
            }
        }
        private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it, so OK returns the stored feature.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
            // Double-clicking a header does nothing; double-clicking a feature acts like OK.
            if ((int)tvwSections.SelectedNode.Tag == SECTION_ID) return;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
		}

#endregion

        #region Public Interface

        /// <summary>
        /// Meaningful only after the dialog returns OK.
        /// </summary>
        public InterfaceHandler.IndicatorFeature SelectedFeature
        {
            get
            {
                return m_Feature;
            }
        }
        #endregion

    }
}

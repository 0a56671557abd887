/*
 * Shows a modal "Go To Section" dialog whose tree lists configuration areas grouped under section
 * headers, and reports the chosen one through SelectedFeature. Header nodes carry the SECTION_ID
 * tag and leaf nodes carry an IndicatorFeature tag. The select and double-click handlers compare
 * these tags to decide whether a choice is allowed. LoadFeatures builds the tree at construction
 * and grows the form when the items would not fit.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

#endregion

namespace EVTADOR.Revolution.rev590ag
{
	public class GoToForm : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Tag value that marks a header node. The handlers cast every tag to int and treat this
		/// value as not selectable, so no feature may share it.
		/// </summary>
		private const int SECTION_ID = -1;

        /// <summary>
        /// Counts icons added to ImageList1 and gives each new node the next index.
        /// </summary>
        private int m_currentImageID = 0;

        private InterfaceHandler.IndicatorFeature m_Feature;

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
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GoToForm));
			this.btnCancel = new System.Windows.Forms.Button();
			this.tvwSections = new System.Windows.Forms.TreeView();
			this.btnOK = new System.Windows.Forms.Button();
			this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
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
			// ImageList1
			// 
			this.ImageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ImageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
			this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// GoToForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(250, 286);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.tvwSections,
																		  this.btnOK});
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

		private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
		{
			Assembly executingAssembly = this.GetType().Assembly;
			
			TreeNode node = new TreeNode(Caption);
			node.Tag = Feature;
			
			try
			{
                // A missing or unreadable icon resource throws here; the error is traced and the
                // node is returned without image indexes of its own.
                ImageList1.Images.Add(Image.FromStream(executingAssembly.GetManifestResourceStream(iconResourcePath)));

				// Increments before assigning, so the first added icon gets index 1, the next 2,
				// and so on; the counter moves only when the image was added.
				m_currentImageID = m_currentImageID + 1;
				node.ImageIndex = m_currentImageID;
				node.SelectedImageIndex = m_currentImageID;
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine("Can't read icon from resource stream:" + e.ToString());
			}

			return node;
		}
        
        private void LoadFeatures()
		{
			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();

            TreeNode indicatorNode = tvwSections.Nodes.Add("Indicator");
            indicatorNode.Tag = SECTION_ID;

            indicatorNode.Nodes.Add(this.CreateNavigationItem("Indicator Info", InterfaceHandler.IndicatorFeature.eIndicatorInfo, "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.IndicatorInfoL.ico"));


			TreeNode configNode = tvwSections.Nodes.Add("Scale Configuration");
			configNode.Tag = SECTION_ID;

            configNode.Nodes.Add(this.CreateNavigationItem("Scale", InterfaceHandler.IndicatorFeature.eScales, "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.ScalesL.ico"));
            configNode.Nodes.Add(this.CreateNavigationItem("Calibration", InterfaceHandler.IndicatorFeature.eCalibration, "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.CalibrationL.ico"));

			TreeNode baseNode = tvwSections.Nodes.Add("Base Configuration");
            baseNode.Tag = SECTION_ID;

			baseNode.Nodes.Add(this.CreateNavigationItem("Program", InterfaceHandler.IndicatorFeature.eGeneral, "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.GeneralL.ico"));
			baseNode.Nodes.Add(this.CreateNavigationItem("Comm Ports", InterfaceHandler.IndicatorFeature.eCommunications, "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.CommL.ico"));

            TreeNode ticketNode = tvwSections.Nodes.Add("Ticket Formatting");
            ticketNode.Tag = SECTION_ID;

            ticketNode.Nodes.Add(CreateNavigationItem("Ticket Information", InterfaceHandler.IndicatorFeature.eTicketInfo, "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.TicketInfoL.ico"));
            ticketNode.Nodes.Add(CreateNavigationItem("Ticket Editor", InterfaceHandler.IndicatorFeature.eTicketEditor, "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.TicketEditorL.ico"));

            // Counts headers plus their direct children, all of which ExpandAll shows below. With
            // 4 headers and 7 items that is 11 rows; at 18 pixels each this gives 198, under the
            // 240-pixel designer height, so no resize happens.
            int totalNodes = 0;

            foreach(TreeNode node in tvwSections.Nodes)
            {
                totalNodes = totalNodes + 1;
                totalNodes = totalNodes + node.Nodes.Count;
            }

            int totalHeight = (tvwSections.ItemHeight + 2) * totalNodes;

            int diff = totalHeight - tvwSections.Height;

            // Only grows: the form and tree get taller by the shortfall, never shorter.
            if (diff > 0)
            {
                Size size = new Size(this.Width, this.Height + diff);

                this.Size = size;

                size = new Size(tvwSections.Width, totalHeight);

                tvwSections.Size = size;
            }

			tvwSections.EndUpdate();
            tvwSections.ExpandAll();
			tvwSections.Nodes[0].EnsureVisible();
		}

		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
            // A boxed enum can be unboxed to int, so this cast works for both header and feature
            // tags.
            if ((int) e.Node.Tag != SECTION_ID)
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
            // Setting DialogResult closes a modally shown form.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        
        private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			// Same header test as AfterSelect, so double-clicking a header does nothing.
			if ((int) tvwSections.SelectedNode.Tag == SECTION_ID)
			{
				return;
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		#region Properties
		/// <summary>
		/// Holds the last feature selected; before any leaf is chosen it is the enum's default
		/// value.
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

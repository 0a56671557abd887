/*
 * Shows a modal dialog that lists indicator features in a tree, grouped under section headers, and
 * lets the user pick one; the caller reads SelectedFeature after the dialog returns OK. The
 * constructor builds the controls and then fills the tree. Each feature node carries its
 * IndicatorFeature in Tag and gets an icon from an embedded resource, while each header node
 * carries SECTION_ID. The selection handlers compare Tag against SECTION_ID to decide whether OK
 * is allowed. The form grows taller when the tree needs more rows than fit.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace EVTADOR.Revolution.rev480
{
	public class GoToForm : Form
	{
		/// <summary>
		/// Tag value given to section header nodes. Feature tags are compared against it after a
		/// cast to int, so no feature may share this value.
		/// </summary>
		private const int SECTION_ID = -1;
		/// <summary>
		/// Count of icons added by CreateNavigationItem. It is incremented before use, so the first
		/// node icon gets index 1.
		/// </summary>
		private int m_currentImageID = 0;
		private InterfaceHandler.IndicatorFeature m_feature;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		private System.ComponentModel.IContainer components;

		public GoToForm()
		{
			this.InitializeComponent();
			this.LoadFeatures();
		}

		#region Windows Form Designer generated code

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
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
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
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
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



		#region Dispose Code
		protected override void Dispose(bool disposing) 
		{
			if (disposing) 
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#endregion

		/// <summary>
		/// Builds a leaf node whose Tag holds the feature. If the resource stream cannot be read or
		/// decoded, Add throws before the counter moves. The node is then returned with no image
		/// index of its own, and later icons keep their numbering.
		/// </summary>
		private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
		{
			System.Reflection.Assembly asm = this.GetType().Assembly;

			TreeNode tn = new TreeNode(Caption);
			tn.Tag = Feature;

			try
			{
				this.ImageList1.Images.Add(Image.FromStream(asm.GetManifestResourceStream(iconResourcePath)));
				this.m_currentImageID += 1;

				tn.ImageIndex = this.m_currentImageID;
				tn.SelectedImageIndex = this.m_currentImageID;
			}
			catch (System.Exception ex)
			{
				Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
			}

			return tn;
		
		}

		/// <summary>
		/// Load features into the navigation panel. 
		/// Adjusts the form size to fit all of the features.
		/// </summary>
		private void LoadFeatures()
		{
			// Set the tree representation of the data
			this.tvwSections.BeginUpdate();
			this.tvwSections.Nodes.Clear();

			TreeNode tnIG = this.tvwSections.Nodes.Add("Indicator");
			tnIG.Tag = SECTION_ID;
			tnIG.Nodes.Add(this.CreateNavigationItem("Indicator Info",			InterfaceHandler.IndicatorFeature.IndicatorInfo,	"EVTADOR.Revolution.rev480.Resources.LargeIcons.IndicatorInfoL.ico"));
			tnIG.Nodes.Add(this.CreateNavigationItem("Audit Trail Info",		InterfaceHandler.IndicatorFeature.AuditTrail,		"EVTADOR.Revolution.rev480.Resources.LargeIcons.audit.ico"));

			TreeNode tnSC = this.tvwSections.Nodes.Add("Scale Configuration");
			tnSC.Tag = SECTION_ID;
			tnSC.Nodes.Add(this.CreateNavigationItem("Scale",					InterfaceHandler.IndicatorFeature.Scales,			"EVTADOR.Revolution.rev480.Resources.LargeIcons.ScalesL.ico"));
			
			TreeNode tnBC = this.tvwSections.Nodes.Add("Base Configuration");
			tnBC.Tag = SECTION_ID;
			tnBC.Nodes.Add(this.CreateNavigationItem("Program",					InterfaceHandler.IndicatorFeature.General,			"EVTADOR.Revolution.rev480.Resources.LargeIcons.GeneralL.ico"));
			tnBC.Nodes.Add(this.CreateNavigationItem("Communications",			InterfaceHandler.IndicatorFeature.Communications,	"EVTADOR.Revolution.rev480.Resources.LargeIcons.CommL.ico"));
			tnBC.Nodes.Add(this.CreateNavigationItem("Digital Inputs",			InterfaceHandler.IndicatorFeature.DigitalIO,		"EVTADOR.Revolution.rev480.Resources.LargeIcons.DigioL.ico"));
			tnBC.Nodes.Add(this.CreateNavigationItem("Analog Outputs",			InterfaceHandler.IndicatorFeature.AnalogOutput,		"EVTADOR.Revolution.rev480.Resources.LargeIcons.AnalogOutputL.ico"));

			TreeNode tnW = this.tvwSections.Nodes.Add("Ticket Formatting");
			tnW.Tag = SECTION_ID;
			tnW.Nodes.Add(this.CreateNavigationItem("Ticket Information",		InterfaceHandler.IndicatorFeature.TicketInfo,		"EVTADOR.Revolution.rev480.Resources.LargeIcons.TicketInfoL.ico"));
			tnW.Nodes.Add(this.CreateNavigationItem("Ticket Editor",			InterfaceHandler.IndicatorFeature.TicketEditor,		"EVTADOR.Revolution.rev480.Resources.LargeIcons.TicketEditorL.ico"));

			TreeNode tnSP = this.tvwSections.Nodes.Add("Setpoints");
			tnSP.Tag = SECTION_ID;
			tnSP.Nodes.Add(this.CreateNavigationItem("Setpoint Definition",		InterfaceHandler.IndicatorFeature.SetpointDefinition, "EVTADOR.Revolution.rev480.Resources.LargeIcons.SetpointL.ico"));

			// Adjust the form and tree control so that all of the nodes are visible
			int NodeCount = 0;
			// Counts every root and its direct children, which is enough because the tree is only
			// two levels deep. Here that is 5 roots plus 10 features, so 15 rows.
			foreach (TreeNode tnRoot in this.tvwSections.Nodes)
			{
				NodeCount += 1;
				NodeCount += tnRoot.Nodes.Count;
			}

			// Allows 2 pixels per row beyond ItemHeight. For 15 rows, (16 + 2) * 15 = 270. Against
			// the designer height of 240, the form and the tree grow by 30.
			int TreeControlHeight = (this.tvwSections.ItemHeight + 2) * NodeCount;

			int HeightNeeded = TreeControlHeight - this.tvwSections.Height;

			if(HeightNeeded > 0)
			{
				this.Size = new Size(this.Width, this.Height + HeightNeeded);
				this.tvwSections.Size = new Size(this.tvwSections.Width, TreeControlHeight);
			}
			
			// Force the tree to fully expand
			this.tvwSections.EndUpdate();
			// Expanding after EndUpdate makes every feature visible at once, which the height
			// calculation above assumes.
			this.tvwSections.ExpandAll();

			// Clean up to start at the Indicator feature
			this.tvwSections.Nodes[0].EnsureVisible();
		}


		#region Public Properties

		public InterfaceHandler.IndicatorFeature SelectedFeature
		{
			get { return this.m_feature; }
		}

		#endregion

		#region Form Events

		/// <summary>
		/// On a header, OK is disabled but m_feature keeps the last feature chosen. SelectedFeature
		/// is therefore only meaningful when the dialog returns OK.
		/// </summary>
		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if((int)e.Node.Tag != SECTION_ID)
			{
				this.m_feature = (InterfaceHandler.IndicatorFeature)e.Node.Tag;
				this.btnOK.Enabled = true;
			}
			else
			{
				this.btnOK.Enabled = false;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// On a modal form, setting DialogResult closes the dialog with that result.
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Double-click on a header does nothing. On a feature node it accepts the dialog, relying
		/// on AfterSelect having already stored m_feature for that node.
		/// </summary>
		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			if((int)this.tvwSections.SelectedNode.Tag == SECTION_ID)
			{
				return;
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		#endregion
	}
}

/*
 * A modal dialog that shows the configuration sections as a tree and reports the one the user
 * picks. LoadFeatures builds group nodes tagged SECTION_ID and leaf nodes tagged with a feature
 * value, each leaf with an icon from embedded resources. It then grows the form if the rows would
 * not fit. Selecting a leaf stores its feature and enables OK, while selecting a group disables
 * OK. After the dialog closes with OK, callers read SelectedFeature.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev390.animalweigh
{
	/// <summary>
	/// Dialog for jumping to a configuration section.
	/// </summary>
	public class GoToForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// This is the tag value of group nodes and marks them as non-targets, so no feature value
		/// may equal -1.
		/// </summary>
		private const int SECTION_ID = -1;
		/// <summary>
		/// Index of the last icon added to ImageList1. It starts at 0, and each successful icon
		/// load advances it before assigning it to a node.
		/// </summary>
		private int m_currentImageID;
		private InterfaceHandler.IndicatorFeature m_Feature;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		private System.ComponentModel.IContainer components;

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
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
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
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Bottom);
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
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)System.Windows.Forms.AnchorStyles.Bottom);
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

		#region Private Methods

		private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
		{
			System.Reflection.Assembly  a = this.GetType().Assembly;

			TreeNode node = new TreeNode(Caption);
			node.Tag = Feature;
			// If the resource is missing or unreadable, the failure is traced, the counter stays
			// put, and the node is still returned with its default image.
			try
			{
				// Create the icon from the resource stream 
				ImageList1.Images.Add(Image.FromStream(a.GetManifestResourceStream(iconResourcePath)));
				// Assign this image index 
				m_currentImageID++;
				node.ImageIndex = m_currentImageID;
				node.SelectedImageIndex = m_currentImageID;
			}
			catch (Exception e) {Trace.WriteLine("Can't read icon from resource stream:" + e.ToString());}
			return node;
		}

		private void LoadFeatures()
		{
			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();

			TreeNode node = tvwSections.Nodes.Add("Indicator");
			node.Tag = SECTION_ID;
			node.Nodes.Add(CreateNavigationItem("Indicator Info",InterfaceHandler.IndicatorFeature.eIndicatorInfo, @"EVTADOR.Revolution.rev390.animalweigh.Resources.LargeIcons.IndicatorInfoL.ico"));

			TreeNode node1 = tvwSections.Nodes.Add("Scale Configuration");
			node1.Tag = SECTION_ID;
			node1.Nodes.Add(CreateNavigationItem("Scale", InterfaceHandler.IndicatorFeature.eScales,@"EVTADOR.Revolution.rev390.animalweigh.Resources.LargeIcons.ScalesL.ico"));
			node1.Nodes.Add(CreateNavigationItem("Calibration", InterfaceHandler.IndicatorFeature.eCalibration,@"EVTADOR.Revolution.rev390.animalweigh.Resources.LargeIcons.CalibrationL.ico"));

			TreeNode node2 = tvwSections.Nodes.Add("Base Configuration");
			node2.Tag = SECTION_ID;
			node2.Nodes.Add(CreateNavigationItem("Program",InterfaceHandler.IndicatorFeature.eGeneral,@"EVTADOR.Revolution.rev390.animalweigh.Resources.LargeIcons.GeneralL.ico"));
			node2.Nodes.Add(CreateNavigationItem("Comm Ports", InterfaceHandler.IndicatorFeature.eCommunications,@"EVTADOR.Revolution.rev390.animalweigh.Resources.LargeIcons.CommL.ico"));

			TreeNode node3 = tvwSections.Nodes.Add("Ticket Formatting");
			node3.Tag = SECTION_ID;
			node3.Nodes.Add(CreateNavigationItem("Ticket Information", InterfaceHandler.IndicatorFeature.eTicketInfo,@"EVTADOR.Revolution.rev390.animalweigh.Resources.LargeIcons.TicketInfoL.ico"));
			node3.Nodes.Add(CreateNavigationItem("Ticket Editor", InterfaceHandler.IndicatorFeature.eTicketEditor,@"EVTADOR.Revolution.rev390.animalweigh.Resources.LargeIcons.TicketEditorL.ico"));

			// calculate and set the height of the treeview
			int itemCount = 0;
			// Counts every top-level node plus its direct children. Four groups and seven leaves
			// give 11 rows, and at ItemHeight 16 plus 2 that is 198 pixels. That is below the
			// designer height of 240, so no resize happens.
			foreach(TreeNode node4 in tvwSections.Nodes)
			{
				itemCount++;
				itemCount += node4.Nodes.Count;
			}
			int nHeight = (tvwSections.ItemHeight + 2) * itemCount;
			int nDiff = nHeight - tvwSections.Height;
			if (nDiff > 0)
			{
				// Form and tree grow by the same difference, so the buttons anchored to the bottom
				// stay below the tree.
				this.Size = new System.Drawing.Size(this.Width, this.Height + nDiff);
				tvwSections.Size = new System.Drawing.Size(tvwSections.Width, nHeight);
			}
			tvwSections.EndUpdate();
			tvwSections.ExpandAll();
			tvwSections.Nodes[0].EnsureVisible();
		}


		#endregion

		#region Private Events
		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Group nodes disable OK; a leaf's tag holds its feature, which is recorded for
			// SelectedFeature.
			if ((int)e.Node.Tag == SECTION_ID)
				btnOK.Enabled = false;
			else
			{
				m_Feature = (InterfaceHandler.IndicatorFeature)e.Node.Tag;
				btnOK.Enabled = true;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes a form shown modally.
			DialogResult = System.Windows.Forms.DialogResult.OK;		
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;		
		}

		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a group does nothing. On a leaf, AfterSelect has already stored the
			// feature, so the dialog closes with OK.
			if ((int)tvwSections.SelectedNode.Tag == SECTION_ID)
				return;

			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();		
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Holds the feature of the last selected leaf, or the enum's default value if no leaf was
		/// chosen.
		/// </summary>
		public InterfaceHandler.IndicatorFeature SelectedFeature { get { return m_Feature; } }
		#endregion	
	}
}

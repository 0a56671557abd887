/*
 * Modal dialog that lets the user pick an indicator feature from a two-level tree. Top-level
 * section nodes are tagged with SECTION_ID, and their children are tagged with an IndicatorFeature
 * value and carry an icon loaded from embedded resources. Selecting a feature node enables OK and
 * records the feature, which callers read from SelectedFeature after the dialog returns OK. If the
 * expanded tree would not fit, the form and tree grow to make room.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using System.Reflection;

namespace EVTADOR.Revolution.rev390
{
	public class GoToForm : System.Windows.Forms.Form
	{

		#region Windows Form Designer
		/// <summary>
		/// Tag used for section header nodes; any feature whose value equals -1 would be treated as
		/// a header and could not be selected.
		/// </summary>
		private const int SECTION_ID = -1;
		/// <summary>
		/// Incremented before use, so the first icon loaded here gets index 1; image indices line
		/// up only if ImageList1 held exactly one image before the first call.
		/// </summary>
		private int m_currentImageID;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		private InterfaceHandler.IndicatorFeature m_Feature;
		private System.ComponentModel.IContainer components;

		public GoToForm()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it needs the tree view and image list that
			// method creates.
			LoadFeatures();
		}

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
		#region Methods
		private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
		{
			Assembly asm = this.GetType().Assembly;
			TreeNode nodTemp;

			nodTemp = new TreeNode(Caption);
			nodTemp.Tag = Feature;

			try
			{
				// If the resource cannot be read, the exception is traced, the counter is not
				// advanced, and the node keeps its default image index.
				ImageList1.Images.Add(Image.FromStream( asm.GetManifestResourceStream(iconResourcePath) ));
				m_currentImageID += 1;
				nodTemp.ImageIndex = m_currentImageID;
				nodTemp.SelectedImageIndex = m_currentImageID;

			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
			}
			return nodTemp;
		}

		private void LoadFeatures()
		{
			int treeHeight;
			int totalFeatures;
			int treeOverlap;
			TreeNode nodTemp;

			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();

			nodTemp = tvwSections.Nodes.Add("Indicator");
			nodTemp.Tag = SECTION_ID;
			nodTemp.Nodes.Add(CreateNavigationItem("Indicator Info", InterfaceHandler.IndicatorFeature.eIndicatorInfo,
				"EVTADOR.Revolution.rev390.Resources.LargeIcons.IndicatorInfoL.ico"));

			nodTemp = tvwSections.Nodes.Add("Scale Configuration");
			nodTemp.Tag = SECTION_ID;
			nodTemp.Nodes.Add(CreateNavigationItem("Scale", InterfaceHandler.IndicatorFeature.eScales,
				"EVTADOR.Revolution.rev390.Resources.LargeIcons.ScalesL.ico"));
			nodTemp.Nodes.Add(CreateNavigationItem("Calibration", InterfaceHandler.IndicatorFeature.eCalibration,
				"EVTADOR.Revolution.rev390.Resources.LargeIcons.CalibrationL.ico"));

			nodTemp = tvwSections.Nodes.Add("Base Configuration");
			nodTemp.Tag = SECTION_ID;
			nodTemp.Nodes.Add(CreateNavigationItem("Program", InterfaceHandler.IndicatorFeature.eGeneral,
				"EVTADOR.Revolution.rev390.Resources.LargeIcons.GeneralL.ico"));
			nodTemp.Nodes.Add(CreateNavigationItem("Comm Ports", InterfaceHandler.IndicatorFeature.eCommunications,
				"EVTADOR.Revolution.rev390.Resources.LargeIcons.CommL.ico"));

			nodTemp = tvwSections.Nodes.Add("Ticket Formatting");
			nodTemp.Tag = SECTION_ID;
			nodTemp.Nodes.Add(CreateNavigationItem("Ticket Information", InterfaceHandler.IndicatorFeature.eTicketInfo,
				"EVTADOR.Revolution.rev390.Resources.LargeIcons.TicketInfoL.ico"));
			nodTemp.Nodes.Add(CreateNavigationItem("Ticket Editor", InterfaceHandler.IndicatorFeature.eTicketEditor,
				"EVTADOR.Revolution.rev390.Resources.LargeIcons.TicketEditorL.ico"));

			// Counts every top-level node plus its direct children: with 4 sections and 7
			// features, 11 rows give (16 + 2) * 11 = 198 pixels, which fits within the designer
			// height of 240, so nothing is resized.
			totalFeatures = 0;
			foreach (TreeNode TopNode in tvwSections.Nodes)
			{
				totalFeatures += 1;
				totalFeatures += TopNode.Nodes.Count;
			}
			treeHeight = (tvwSections.ItemHeight + 2) * totalFeatures;
			treeOverlap = treeHeight - tvwSections.Height;
			if (treeOverlap > 0)
			{
				// Grows the form by exactly the overflow so the buttons anchored at the bottom
				// stay below the enlarged tree.
				this.Size = new Size(this.Width, this.Height + treeOverlap);
				tvwSections.Size = new Size(tvwSections.Width, treeHeight);
			}
			tvwSections.EndUpdate();
			// Expands all sections and then scrolls back to the first node, so every feature is
			// visible from the top.
			tvwSections.ExpandAll();
			tvwSections.Nodes[0].EnsureVisible();
		}

		#endregion

		#region Event methods
		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Header nodes disable OK; m_Feature keeps the last feature selected but is only
			// meaningful when the dialog returns OK.
			if ((int)e.Node.Tag != SECTION_ID)
			{
				m_Feature = (InterfaceHandler.IndicatorFeature)e.Node.Tag;
				btnOK.Enabled = true;
			}
			else
				btnOK.Enabled = false;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Setting DialogResult on a modal form closes it with that result.
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void tvwSections_DoubleClick(object sender, EventArgs e)
		{
			// Double-clicking a header node does nothing, so only feature nodes close the dialog
			// with OK.
			if (tvwSections.SelectedNode != null && (int)tvwSections.SelectedNode.Tag != SECTION_ID)
			{
				this.DialogResult = DialogResult.OK;
				Close();
			}
		}
		#endregion

		#region Properties
		public InterfaceHandler.IndicatorFeature SelectedFeature
		{
			get {return m_Feature;}
		}
		#endregion
	}
}

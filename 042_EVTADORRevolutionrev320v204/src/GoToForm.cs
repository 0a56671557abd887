/*
 * Presents a modal "Go To Section" picker as a two-level tree: section headings, each tagged with
 * SECTION_ID, hold the navigable items, each tagged with an InterfaceHandler.IndicatorFeature. The
 * constructor builds the controls and then fills the tree, growing the form if the nodes would not
 * fit. Selecting an item stores its feature and enables OK, and selecting a heading disables OK.
 * The caller reads SelectedFeature once ShowDialog returns OK, which either the OK button or a
 * double-click on an item produces.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Diagnostics;

namespace EVTADOR.Revolution.rev320.v204
{
	public class GoToForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag value that marks a heading node; the event handlers use it to refuse headings as a
		/// choice.
		/// </summary>
		private const int SECTION_ID			= -1;
		/// <summary>
		/// Last image-list index handed out to a node icon; it starts at 0 and is raised before
		/// each use.
		/// </summary>
		private int m_currentImageID;
		/// <summary>
		/// Feature of the most recently selected item node; it keeps its old value when a heading
		/// is selected.
		/// </summary>
		private InterfaceHandler.IndicatorFeature m_Feature;

		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		private System.ComponentModel.IContainer components;

		public GoToForm()
		{			
			InitializeComponent();
			LoadFeatures();
		}

		#region Properties
		/// <summary>
		/// Meaningful only after an item node has been selected, since nothing else assigns the
		/// field.
		/// </summary>
		public InterfaceHandler.IndicatorFeature SelectedFeature
		{
			get	{ return m_Feature;	}
		}


		#endregion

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
			// ImageList1
			// 
			this.ImageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
			this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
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

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Private Methods

		/// <summary>
		/// Builds an item node tagged with its feature. If the embedded icon resource exists, the
		/// icon is appended to ImageList1 and the node points at it. A missing resource or an
		/// unreadable image leaves the node without its own image index rather than failing the
		/// load.
		/// </summary>
		private TreeNode CreateNavigationItem(string caption, InterfaceHandler.IndicatorFeature feature, string iconResourcePath)
		{
			Assembly thisAssembly = this.GetType().Assembly;
			TreeNode tnItem = new TreeNode(caption);
			tnItem.Tag = feature;
			try 
			{
				Stream iconStream = thisAssembly.GetManifestResourceStream(iconResourcePath);
				if (iconStream != null)
				{
					this.ImageList1.Images.Add(Image.FromStream(iconStream));
					// The counter is raised before it is assigned, so the first icon loaded gets
					// index 1 and each later one the next index, matching the append order.
					this.m_currentImageID++;
					tnItem.ImageIndex = this.m_currentImageID;
					tnItem.SelectedImageIndex = this.m_currentImageID;				
				}
			} 
			catch (Exception e)
			{
				Trace.WriteLine("Can't read icon from resource stream:" + e.ToString());
			}

			return tnItem;
		}

		/// <summary>
		/// Rebuilds the tree inside BeginUpdate/EndUpdate, so the nodes are not repainted one at a
		/// time.
		/// </summary>
		private void LoadFeatures()
		{
			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();

			TreeNode tnMain;
			
			//Indicator Info (One item)
			tnMain = tvwSections.Nodes.Add("Indicator");
			tnMain.Tag = SECTION_ID;
			tnMain.Nodes.Add(CreateNavigationItem("Indicator Info", InterfaceHandler.IndicatorFeature.IndicatorInfo, "EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.IndicatorInfoL.ico"));

			//Scale Configuration (Scales, Calibration)
			tnMain = tvwSections.Nodes.Add("Scale Configuration");
			tnMain.Tag = SECTION_ID;
			tnMain.Nodes.Add(CreateNavigationItem("Scale", InterfaceHandler.IndicatorFeature.Scales, "EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.ScalesL.ico"));
			tnMain.Nodes.Add(CreateNavigationItem("Calibration", InterfaceHandler.IndicatorFeature.Calibration, "EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.CalibrationL.ico"));

			//Base Configuration (General, Comm Ports, Digital IO, Analog Outputs)
			tnMain = tvwSections.Nodes.Add("Base Configuration");
			tnMain.Tag = SECTION_ID;
			tnMain.Nodes.Add(CreateNavigationItem("Program", InterfaceHandler.IndicatorFeature.General, "EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.GeneralL.ico"));
			tnMain.Nodes.Add(CreateNavigationItem("Comm Ports", InterfaceHandler.IndicatorFeature.Communications, "EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.CommL.ico"));
			tnMain.Nodes.Add(CreateNavigationItem("Digital Inputs", InterfaceHandler.IndicatorFeature.DigitalIO, "EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.DigioL.ico"));
			tnMain.Nodes.Add(CreateNavigationItem("Analog Outputs", InterfaceHandler.IndicatorFeature.AnalogOut, "EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.AnalogOutputL.ico"));

			//Ticket Formatting (Ticket Info, Ticket Editor)
			tnMain = tvwSections.Nodes.Add("Ticket Formatting");
			tnMain.Tag = SECTION_ID;
			tnMain.Nodes.Add(CreateNavigationItem("Ticket Information", InterfaceHandler.IndicatorFeature.TicketInfo, "EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.TicketInfoL.ico"));
			tnMain.Nodes.Add(CreateNavigationItem("Ticket Editor", InterfaceHandler.IndicatorFeature.TicketEditor, "EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.TicketEditorL.ico"));

			//Autosize the form based on content
			int nodeCount = 0;
			// Counts headings plus their direct children only; a third level would not be counted.
			foreach (TreeNode tnTemp in tvwSections.Nodes)
			{
				nodeCount++;
				nodeCount += tnTemp.Nodes.Count;
			}

			// With 4 headings and 9 items, nodeCount is 13, so the tree needs (16 + 2) * 13 = 234
			// pixels. That is less than its designed 240, so the form stays at its designed size;
			// only a positive shortfall grows both the form and the tree.
			int treeShouldHeight = (tvwSections.ItemHeight + 2) * nodeCount;
			int heightDifference = treeShouldHeight - tvwSections.Height;
			if (heightDifference > 0)
			{
				this.Size = new Size(this.Width, this.Height + heightDifference);
				tvwSections.Size = new Size(tvwSections.Width, treeShouldHeight);
			}

			tvwSections.EndUpdate();
			// Expanding after EndUpdate shows every item, and EnsureVisible then scrolls back to
			// the first heading.
			tvwSections.ExpandAll();
			tvwSections.Nodes[0].EnsureVisible();
			return;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Casting Tag to int works for both node kinds; -1 is SECTION_ID's value.
		/// </summary>
		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if ((int)e.Node.Tag != -1)			
			{
				this.m_Feature = (InterfaceHandler.IndicatorFeature) e.Node.Tag;
				btnOK.Enabled = true;
			}
			else
			{
				btnOK.Enabled = false;
				
			}

			return;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			return;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			return;
		}

		/// <summary>
		/// Double-clicking a heading does nothing; double-clicking an item accepts the feature
		/// already stored by AfterSelect.
		/// </summary>
		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			if ((int)tvwSections.SelectedNode.Tag == SECTION_ID) return;
			DialogResult = DialogResult.OK;
			Close();
			return;
		}

		#endregion
	}
}

/*
 * Lets the user pick one indicator feature from a tree and returns it through SelectedFeature. The
 * constructor builds one LaserLT header node with four feature children, each tagged with its
 * feature and given an icon loaded from an embedded resource. It then grows the form if the tree
 * needs more height. Selecting a child stores its feature and enables OK, while the header is
 * tagged SECTION_ID so selecting or double-clicking it does nothing. OK, Cancel and a double-click
 * on a child end the dialog by setting DialogResult.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Reflection;

namespace EVTADOR.Revolution.revlaserlt
{
	//-------------------------------------------------------------------------
	public class GoToForm : Form
	{
		//---------------------------------------------------------------------
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		
		//---------------------------------------------------------------------
		private IContainer components;
		private InterfaceHandler.IndicatorFeature m_Feature;
		/// <summary>
		/// Counts the icons added so far. The nth icon added is given image index n, starting at 1.
		/// </summary>
		private int m_currentImageID;

		/// <summary>
		/// The tag for header nodes. Feature nodes carry an IndicatorFeature instead, and both tree
		/// handlers unbox every Tag as int.
		/// </summary>
		private const int SECTION_ID = -1;
		
		//---------------------------------------------------------------------
		public GoToForm()
		{
			InitializeComponent();

			LoadFeatures();
		}

		//---------------------------------------------------------------------
		private void btnCancel_Click (object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		//---------------------------------------------------------------------
		private void btnOK_Click (object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		//---------------------------------------------------------------------
		private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
		{
			Assembly thisAssembly = this.GetType().Assembly;

			TreeNode newItem = new TreeNode(Caption);
			newItem.Tag = Feature;
			
			try
			{
				// A missing resource makes this throw. The catch only logs, so the node is still
				// returned, with no image index of its own, and the counter does not advance.
				ImageList1.Images.Add(Image.FromStream(thisAssembly.GetManifestResourceStream(iconResourcePath)));
				m_currentImageID++;
				newItem.ImageIndex = m_currentImageID;
				newItem.SelectedImageIndex = m_currentImageID;
			}
			catch (System.Exception ex)
			{
				Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
			}

			return newItem;
		}
		//---------------------------------------------------------------------
		private void LoadFeatures()
		{
			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();

			// Header for revlaser...
			TreeNode npiNode = tvwSections.Nodes.Add("LaserLT");
			npiNode.Tag = SECTION_ID;

			// Create and add navigation items...
			npiNode.Nodes.Add(CreateNavigationItem("Info", 
				InterfaceHandler.IndicatorFeature.IndicatorInfo, 
				"EVTADOR.Revolution.revlaserlt.Resources.LargeIcons.IndicatorInfoL.ico"));
			npiNode.Nodes.Add(CreateNavigationItem("General", 
				InterfaceHandler.IndicatorFeature.General, 
				"EVTADOR.Revolution.revlaserlt.Resources.LargeIcons.GeneralL.ico"));
			npiNode.Nodes.Add(CreateNavigationItem("Comm Ports", 
				InterfaceHandler.IndicatorFeature.Communications, 
				"EVTADOR.Revolution.revlaserlt.Resources.LargeIcons.CommL.ico"));
			npiNode.Nodes.Add(CreateNavigationItem("Formatting", 
				InterfaceHandler.IndicatorFeature.Formatting, 
				"EVTADOR.Revolution.revlaserlt.Resources.LargeIcons.StreamEditorL.ico"));

			// Figure the window size...
			int cnt = 0;
			// This counts top-level nodes plus their direct children, so one header and four
			// features give 5.
			foreach (TreeNode nd in tvwSections.Nodes)
			{
				cnt++;
				cnt += nd.Nodes.Count;
			}

			// Each row is taken as ItemHeight + 2 pixels. Five rows at 16 give 90, which is under
			// the designer height of 240, so the current nodes cause no growth.
			int newTreeHeight = (tvwSections.ItemHeight + 2) * cnt;
			int diffTreeHeight = newTreeHeight - tvwSections.Height;

			if (diffTreeHeight > 0)
			{
				// The form grows by exactly the extra tree height. Neither the form nor the tree
				// is ever shrunk.
				Size newFormSize = new Size(this.Width, this.Height + diffTreeHeight);
				Size = newFormSize;

				Size newTreeSize = new Size(tvwSections.Width, newTreeHeight);
				tvwSections.Size = newTreeSize;
			}

			// Finish...
			tvwSections.EndUpdate();

			// Force a few important selections...
			tvwSections.ExpandAll();
			// Nodes[0] always exists here, because the header node was added above.
			tvwSections.Nodes[0].EnsureVisible();
		}

		//---------------------------------------------------------------------
		private void tvwSections_AfterSelect (object sender, TreeViewEventArgs e)
		{
			// Any tag other than SECTION_ID is treated as a feature, and the last one selected is
			// what SelectedFeature returns.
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

		//---------------------------------------------------------------------
		private void tvwSections_DoubleClick (object sender, EventArgs e)
		{
			// This ignores double-clicks with nothing selected or on the header, so the dialog
			// only closes with OK on a real feature.
			if (tvwSections.SelectedNode == null || (int)tvwSections.SelectedNode.Tag == SECTION_ID)
				return;

			DialogResult = DialogResult.OK;
			Close();
		}

		//---------------------------------------------------------------------
		public InterfaceHandler.IndicatorFeature SelectedFeature
		{
			get {return m_Feature;}
		}

		//---------------------------------------------------------------------
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GoToForm));
			btnCancel = new System.Windows.Forms.Button();
			tvwSections = new System.Windows.Forms.TreeView();
			btnOK = new System.Windows.Forms.Button();
			ImageList1 = new System.Windows.Forms.ImageList(components);
			SuspendLayout();
			// 
			// btnCancel
			// 
			btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			btnCancel.Location = new System.Drawing.Point(136, 256);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(72, 24);
			btnCancel.TabIndex = 2;
			btnCancel.Text = "&Cancel";
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			// 
			// tvwSections
			// 
			tvwSections.ImageList = this.ImageList1;
			tvwSections.Indent = 19;
			tvwSections.ItemHeight = 16;
			tvwSections.Location = new System.Drawing.Point(8, 8);
			tvwSections.Name = "tvwSections";
			tvwSections.Size = new System.Drawing.Size(232, 240);
			tvwSections.TabIndex = 0;
			tvwSections.DoubleClick += new System.EventHandler(tvwSections_DoubleClick);
			tvwSections.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(tvwSections_AfterSelect);
			// 
			// btnOK
			// 
			btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			btnOK.Enabled = false;
			btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			btnOK.Location = new System.Drawing.Point(40, 256);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(72, 24);
			btnOK.TabIndex = 1;
			btnOK.Text = "&OK";
			btnOK.Click += new System.EventHandler(btnOK_Click);
			// 
			// ImageList1
			// 
			ImageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			ImageList1.ImageSize = new System.Drawing.Size(16, 16);
			ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
			ImageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// GoToForm
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			ClientSize = new System.Drawing.Size(250, 286);
			Controls.AddRange(new System.Windows.Forms.Control[] {
																	 btnCancel,
																	 tvwSections,
																	 btnOK});
			Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "GoToForm";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Go To Section";
			ResumeLayout(false);
		}

		//---------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}

// From 018_EVTADORRevolutionrev710/src/GoToForm.cs, namespace renamed, with the one screen the 210 has.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev210
{
	/// <summary>
	/// Summary description for GoToForm.
	/// </summary>
	public class GoToForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag value that marks heading nodes; AfterSelect and DoubleClick compare each node's Tag,
		/// cast to int, against it to tell headings from feature nodes.
		/// </summary>
		const int SECTION_ID = -1;
		/// <summary>
		/// Incremented before each use, so the first icon that loads gets image index 1. A failed
		/// icon load leaves the counter where it was.
		/// </summary>
		int m_currentImageID;

		/// <summary>
		/// Feature of the last feature node selected. Selecting a heading afterwards disables OK
		/// but keeps this value; SelectedFeature returns it.
		/// </summary>
		InterfaceHandler.IndicatorFeature m_Feature;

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

			//
			// Load features immediately
			//
			LoadFeatures();
		}

		/// <summary>
		/// Clean up any used resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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

		/// <summary>
		/// Builds a tree node whose Tag is the feature, so AfterSelect can cast it back. The icon
		/// is read from this assembly's manifest resources and appended to ImageList1. If the
		/// resource is missing or unreadable, the node keeps its default image and a trace line is
		/// written instead of throwing.
		/// </summary>
		private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
		{
			Assembly resourceAssembly = GetType().Assembly;
			TreeNode NEW = new TreeNode(Caption);
			NEW.Tag = Feature;

			try
			{
				// It appears on the dialog
				ImageList1.Images.Add(Image.FromStream(resourceAssembly.GetManifestResourceStream(iconResourcePath)));
				m_currentImageID++;
				NEW.ImageIndex = m_currentImageID;
				NEW.SelectedImageIndex = m_currentImageID;
            }
			catch (Exception ex)
			{
				Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
			}

			return NEW;
		}

		/// <summary>
		/// Rebuilds the tree from scratch. Heading nodes carry SECTION_ID and feature nodes carry
		/// an IndicatorFeature. BeginUpdate and EndUpdate keep the tree from redrawing while nodes
		/// are added.
		/// </summary>
		private void LoadFeatures()
		{
			TreeNode root; int node;

			tvwSections.BeginUpdate();
			//
			// Start fresh
			//
			tvwSections.Nodes.Clear();

			///
			/// Scale Configuration
			///
			root = tvwSections.Nodes.Add("Scale Configuration");
			// Marks this node as a heading so it cannot be chosen as a feature.
			root.Tag = SECTION_ID;
			node = root.Nodes.Add(CreateNavigationItem("Scales", InterfaceHandler.IndicatorFeature.eScales, NavigationBuilder.SCALES_ICON_PATH));

			tvwSections.EndUpdate();
			tvwSections.ExpandAll();
			// Scrolls back to the top after ExpandAll; Nodes[0] always exists because a heading
			// was just added.
			tvwSections.Nodes[0].EnsureVisible();
		}

		/// <summary>
		/// Headings disable OK. Feature nodes store their feature and enable OK, so OK can only
		/// close the dialog with a feature chosen.
		/// </summary>
		private void tvwSections_AfterSelect(object sender, TreeViewEventArgs e)
		{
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

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it; the caller then reads
			// SelectedFeature.
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a heading returns without closing the dialog.
			if ((int)tvwSections.SelectedNode.Tag == SECTION_ID)
			{
				//
				// Open the section
				//
				return;
			}

			//
			// Accept the dialog box to open selected feature.
			//
			this.DialogResult = DialogResult.OK;
			// The dialog is accepted with whatever m_Feature holds from the preceding AfterSelect.
			this.Close();
		}

		/// <summary>
		/// Usable property so caller knows what section was selected
		/// </summary>
		public InterfaceHandler.IndicatorFeature SelectedFeature
        {
            get => m_Feature;
        }
    }
}

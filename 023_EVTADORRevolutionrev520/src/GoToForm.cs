/*
 * Shows a modal "Go To Section" dialog that lists the indicator's configuration features in a
 * two-level tree of section headings and feature items, and reports the picked feature. The
 * constructor builds the controls and then fills the tree, loading each item's icon from an
 * embedded resource. Section headings carry the SECTION_ID tag and feature items carry their
 * IndicatorFeature, so the selection handlers can tell them apart. The caller reads
 * SelectedFeature once the dialog returns OK.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using static EVTADOR.Revolution.rev520.v314.InterfaceHandler;

namespace EVTADOR.Revolution.rev520.v314
{
	public class GoToForm : Form
	{
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		private System.ComponentModel.IContainer components;

		#region Constructors and intialization

		public GoToForm()
		{
			// The tree and image list must exist before LoadFeatures fills them.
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
        #endregion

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

		#region Feature Tree

		/// <summary>
		/// Builds a leaf node tagged with its feature and appends its icon to ImageList1. If the
		/// resource can't be read, the exception is only traced: the node is still returned without
		/// an icon and the counter is not advanced.
		/// </summary>
		private TreeNode CreateNavigationItem( string Caption, IndicatorFeature Feature, string iconResourcePath )
		{
			Assembly assembly = this.GetType().Assembly;
			TreeNode NewNode = new TreeNode(Caption);
            NewNode.Tag = Feature;
			try
			{
				ImageList1.Images.Add( Image.FromStream (assembly.GetManifestResourceStream (iconResourcePath) ));
				// The counter is raised before it is assigned, so the first loaded icon gets index
				// 1, the second index 2, and so on.
				m_currentImageID++;
				NewNode.ImageIndex = m_currentImageID; 
				NewNode.SelectedImageIndex = m_currentImageID;
			}
			catch(System.Exception ex)
			{
				Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
			}
            return NewNode;
		}

		/// <summary>
		/// Tag value for heading nodes, which are not selectable destinations.
		/// </summary>
		const int SECTION_ID = -1;
		private int m_currentImageID;
		/// <summary>
		/// Holds the last feature selected, which SelectedFeature returns.
		/// </summary>
		private IndicatorFeature m_Feature;

		private void LoadFeatures()
		{
			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();

			TreeNode ScaleNode = tvwSections.Nodes.Add("Scale Configuration");
			ScaleNode.Tag = SECTION_ID;
			ScaleNode.Nodes.Add( CreateNavigationItem("Calibration", 
				IndicatorFeature.eCalibration, 
				"EVTADOR.Revolution.rev520.Resources.LargeIcons.CalibrationL.ico"));

			TreeNode BaseConfigurationNode = tvwSections.Nodes.Add("Base Configuration");
			BaseConfigurationNode.Tag = SECTION_ID;
			BaseConfigurationNode.Nodes.Add( CreateNavigationItem("Program", 
				IndicatorFeature.eGeneral,  
				"EVTADOR.Revolution.rev520.Resources.LargeIcons.GeneralL.ico"));
			BaseConfigurationNode.Nodes.Add( CreateNavigationItem("Comm Ports", 
				IndicatorFeature.eCommunications, 
				"EVTADOR.Revolution.rev520.Resources.LargeIcons.CommL.ico"));
			BaseConfigurationNode.Nodes.Add( CreateNavigationItem("Analog Outputs", 
				IndicatorFeature.eAnalogOut, 
				"EVTADOR.Revolution.rev520.Resources.LargeIcons.AnalogOutputL.ico"));


			// Output stream formatting--------
			TreeNode SCSettingNode = tvwSections.Nodes.Add("Stream Formatting");
			SCSettingNode.Tag = SECTION_ID;
			SCSettingNode.Nodes.Add( CreateNavigationItem("Stream Editor", 
				IndicatorFeature.eStreamFormatting, 
				"EVTADOR.Revolution.rev520.Resources.LargeIcons.StreamEditorL.ico"));

			TreeNode SetpointsNode = tvwSections.Nodes.Add("Setpoints");
			SetpointsNode.Tag = SECTION_ID;
			SetpointsNode.Nodes.Add( CreateNavigationItem("Prompts", 
				IndicatorFeature.ePrompts, 
				"EVTADOR.Revolution.rev520.Resources.LargeIcons.PromptsL.ico"));

			// resize the dialog to fit nodes
			int NodeCount = 0;
			// Counts each top-level node and its direct children only; the tree has just two
			// levels.
			foreach(TreeNode node in tvwSections.Nodes)
			{
				NodeCount++;
				NodeCount += node.Nodes.Count;
			}
			// Each row is given two pixels more than ItemHeight. With 10 nodes that is 18 * 10 =
			// 180, less than the designer height of 240, so delta is negative and no resizing
			// happens.
			int desiredHeight = (tvwSections.ItemHeight + 2) * NodeCount;
			int delta = desiredHeight - tvwSections.Height;
			// The dialog only grows, never shrinks.
			if (delta > 0)
			{
                this.Size = new Size(this.Width, this.Height + delta);
                tvwSections.Size = new Size(tvwSections.Width, desiredHeight);
			}

			tvwSections.EndUpdate();
			tvwSections.ExpandAll();
			tvwSections.Nodes[0].EnsureVisible();
		}

		#endregion

		#region Event handlers

		private void tvwSections_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Headings disable OK, so the dialog can't confirm a section rather than a feature.
			if ((int)e.Node.Tag == SECTION_ID)
			{
				btnOK.Enabled = false;
			}
			else
			{
				// A feature node stores its IndicatorFeature, which is kept for SelectedFeature.
				m_Feature = (IndicatorFeature)e.Node.Tag;
				btnOK.Enabled = true;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it.
			DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a heading does nothing; any other node confirms the dialog at once.
			if ((int)tvwSections.SelectedNode.Tag == SECTION_ID)
				return;

			DialogResult = DialogResult.OK;
			Close();
		}
		#endregion

		#region properties
		public IndicatorFeature SelectedFeature { get { return m_Feature; } }
		#endregion
	}
}

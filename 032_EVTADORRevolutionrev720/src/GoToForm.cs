/*
 * Shows a modal tree of navigation targets and reports which one the user picked. The constructor
 * builds the tree once through LoadFeatures. LoadFeatures adds fixed section headers and, under
 * each, feature items made by CreateNavigationItem with an icon read from this assembly's embedded
 * resources. Headers carry the tag SECTION_ID and features carry an
 * InterfaceHandler.IndicatorFeature value. The selection handlers use that tag to enable OK and to
 * remember the feature, which the caller reads from SelectedFeature after the dialog closes with
 * OK.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev720
{
	public class GoToForm: System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag value that marks a header node. Every selection check compares a node's tag to it,
		/// so a feature whose value were -1 would be treated as a header.
		/// </summary>
		private const int SECTION_ID = -1;
		
		#region Private Variables

		/// <summary>
		/// Last image-list index handed out. It starts at 0 and is incremented before each use, so
		/// the first icon loaded gets index 1, the next gets 2, and so on.
		/// </summary>
		private int m_currentImageID = 0;
		/// <summary>
		/// Feature from the latest selection of a feature node. It stays 0 cast to the enum until
		/// such a node is selected, and selecting a header leaves it unchanged.
		/// </summary>
		private InterfaceHandler.IndicatorFeature m_feature = 0;

		#endregion

		#region Interface Controls

		#region Windows Form Designer generated code
  
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		#endregion

		#endregion

		private System.ComponentModel.IContainer components;

		#region Constructors/Destructors
		
		public GoToForm()
		{
			InitializeComponent();
			// The tree is filled right after the designer setup, since LoadFeatures needs
			// tvwSections and ImageList1 to exist.
			LoadFeatures();
		}
		#endregion
		
		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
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
		
		#region Helpers
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates a TreeView item installing the supplied icon, the Icon should be 16x16.
		/// </summary>
		/// <param name="Caption">The text shown for the item.</param>
		/// <param name="Feature">The feature stored in the item's tag.</param>
		/// <param name="iconResourcePath">The manifest resource name of the icon embedded in this assembly.</param>
		private System.Windows.Forms.TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
		{
			Assembly assm = this.GetType().Assembly;

			System.Windows.Forms.TreeNode nodeItem = new System.Windows.Forms.TreeNode(Caption);
			// The tag carries the feature so the selection handlers can recover it without looking
			// at the caption.
			nodeItem.Tag = Feature;
			
			// If the resource is missing or is not a readable image, the exception is only traced.
			// The node is still returned, without an image index of its own, and the counter is
			// not advanced.
			try
			{
				ImageList1.Images.Add(System.Drawing.Image.FromStream(assm.GetManifestResourceStream(iconResourcePath)));
				// Reached only after the Add succeeded, so failed icons use up no index.
				m_currentImageID++;
				nodeItem.ImageIndex = m_currentImageID;
				nodeItem.SelectedImageIndex = m_currentImageID;
			}
			catch (Exception se)
			{
				Trace.WriteLine("Can't read icon from resource stream:" + se.ToString());
			}
			return nodeItem;
		}

		/// <summary>
		/// Load the features that will be displayed on the Navigation pane.
		/// </summary>
		private void LoadFeatures()
		{
			// BeginUpdate holds off repainting while the whole tree is rebuilt; EndUpdate below
			// releases it.
			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();
			
			// add Indicator Settings
			System.Windows.Forms.TreeNode nodeSection = tvwSections.Nodes.Add("Indicator");
			// Header nodes get SECTION_ID so selecting them keeps OK disabled.
			nodeSection.Tag = SECTION_ID;
			nodeSection.Nodes.Add(CreateNavigationItem("Indicator Info", InterfaceHandler.IndicatorFeature.IndicatorInfo, "EVTADOR.Revolution.rev720.Resources.LargeIcons.IndicatorInfoL.ico"));

			// add Scales
			nodeSection = tvwSections.Nodes.Add("Scale Configuration");
			nodeSection.Tag = SECTION_ID;
			nodeSection.Nodes.Add(CreateNavigationItem("Scale", InterfaceHandler.IndicatorFeature.Scales, "EVTADOR.Revolution.rev720.Resources.LargeIcons.ScalesL.ico"));
			nodeSection.Nodes.Add(CreateNavigationItem("Calibration", InterfaceHandler.IndicatorFeature.Calibration, "EVTADOR.Revolution.rev720.Resources.LargeIcons.CalibrationL.ico"));

			// Base Configuration
			nodeSection = tvwSections.Nodes.Add("Base Configuration");
			nodeSection.Tag = SECTION_ID;
			nodeSection.Nodes.Add(CreateNavigationItem("Program", InterfaceHandler.IndicatorFeature.General, "EVTADOR.Revolution.rev720.Resources.LargeIcons.GeneralL.ico"));
			nodeSection.Nodes.Add(CreateNavigationItem("Comm Ports", InterfaceHandler.IndicatorFeature.Communications, "EVTADOR.Revolution.rev720.Resources.LargeIcons.CommL.ico"));
			nodeSection.Nodes.Add(CreateNavigationItem("Digital Inputs", InterfaceHandler.IndicatorFeature.DigitalIO, "EVTADOR.Revolution.rev720.Resources.LargeIcons.DigioL.ico"));
			nodeSection.Nodes.Add(CreateNavigationItem("Analog Outputs", InterfaceHandler.IndicatorFeature.AnalogOutput, "EVTADOR.Revolution.rev720.Resources.LargeIcons.AnalogOutputL.ico"));

			// Stream Formatting
			nodeSection = tvwSections.Nodes.Add("Stream Formatting");
			nodeSection.Tag = SECTION_ID;
			nodeSection.Nodes.Add(CreateNavigationItem("Stream Editor", InterfaceHandler.IndicatorFeature.StreamFormatting, "EVTADOR.Revolution.rev720.Resources.LargeIcons.StreamEditorL.ico"));

			// Ticket Formatting
			nodeSection = tvwSections.Nodes.Add("Ticket Formatting");
			nodeSection.Tag = SECTION_ID;
			nodeSection.Nodes.Add(CreateNavigationItem("Ticket Information", InterfaceHandler.IndicatorFeature.TicketInfo, "EVTADOR.Revolution.rev720.Resources.LargeIcons.TicketInfoL.ico"));
			nodeSection.Nodes.Add(CreateNavigationItem("Ticket Editor", InterfaceHandler.IndicatorFeature.TicketEditor, "EVTADOR.Revolution.rev720.Resources.LargeIcons.TicketEditorL.ico"));

			// Setpoints
			nodeSection = tvwSections.Nodes.Add("Setpoints");
			nodeSection.Tag = SECTION_ID;
			nodeSection.Nodes.Add(CreateNavigationItem("Prompts", InterfaceHandler.IndicatorFeature.Prompts, "EVTADOR.Revolution.rev720.Resources.LargeIcons.PromptsL.ico"));

			// Resize the tree control
			int nodeCount = 0;
			// Counts the headers plus their children: here 6 headers and 11 features give 17 rows.
			foreach (TreeNode section in tvwSections.Nodes)
			{
				nodeCount++;
				nodeCount += section.Nodes.Count;
			}
			// Each row is allowed ItemHeight plus 2 pixels. With 17 rows and ItemHeight 16 this is
			// 18 * 17 = 306, against the designer height of 240, so diff is 66.
			int newHeight = (tvwSections.ItemHeight + 2) * nodeCount;
			int diff = newHeight - tvwSections.Height;
			// The form and the tree only ever grow, and by the same amount, so the bottom-anchored
			// buttons move down with the form edge. A zero or negative diff leaves both sizes
			// unchanged.
			if (diff > 0)
			{
				// resize form and tree
				Size = new Size(Width, Height + diff);
				tvwSections.Size = new Size(tvwSections.Width, newHeight);
			}
			tvwSections.EndUpdate();
			tvwSections.ExpandAll();

			//Move th selected node to the top just to make sure the first entry is visible
			tvwSections.Nodes[0].EnsureVisible();
		}
		#endregion

		#region Property Accessors
		/// <summary>
		/// Meaningful only after the dialog returns OK; the value comes from the last feature node
		/// selected.
		/// </summary>
		public InterfaceHandler.IndicatorFeature SelectedFeature
		{ get { return m_feature; } }
		#endregion

		#region Event Handlers and Delegates
		
		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The tag is unboxed as int for both kinds of node, and a feature tag is then cast
			// back to the enum and stored.
			if ((int)e.Node.Tag != SECTION_ID)
			{
				m_feature = (InterfaceHandler.IndicatorFeature)e.Node.Tag;
				btnOK.Enabled = true;
			}
			else
			{
				// Headers disable OK but do not clear m_feature, so the earlier feature stays
				// stored.
				btnOK.Enabled = false;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it, so no explicit Close is needed here.
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a feature node accepts it directly, because AfterSelect already
			// stored the feature when the click selected the node. Double-clicking a header does
			// nothing.
			if((int)tvwSections.SelectedNode.Tag != SECTION_ID)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
		#endregion
	} // end class GoToForm
}

/*
 * Shows the indicator features as a tree grouped under section headings, lets the user pick one,
 * and exposes the choice through SelectedFeature. The constructor builds the controls and then
 * fills the tree. Each feature node carries its feature value in Tag, and each heading carries the
 * int SECTION_ID in Tag. Selecting a feature node stores it and enables OK, so the caller reads
 * SelectedFeature after the dialog returns OK. The TRACE define keeps the Trace.WriteLine call for
 * icon-load failures compiled in.
 */
#define TRACE

using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev810
{
	// Provides easy access to ALL indicator features.
	public class GoToForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag value that marks a heading node, which the handlers refuse to accept as a choice.
		/// </summary>
		private const int	SECTION_ID = -1;
		/// <summary>
		/// Last image index handed out to a feature node. It starts at 0, so the first icon that
		/// loads is assigned index 1.
		/// </summary>
		private int			m_currentImageID;
		private InterfaceHandler.IndicatorFeature m_Feature;

		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		private System.ComponentModel.IContainer components;

		// Initialize-object:
		public GoToForm()
		{
		
			InitializeComponent();

			LoadFeatures();
		}

		//----------------------------------------------------
		// Class Implementation
		//----------------------------------------------------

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new global::System.Resources.ResourceManager(typeof(GoToForm));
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
			this.ImageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream"));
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
		#endregion
	    #region Utility Functions
		/// <summary>
		/// Builds a feature node tagged with its feature and tries to load its icon from an
		/// embedded resource. If the load fails, the node is still returned, with no image index
		/// set, and the failure is traced.
		/// </summary>
		private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
		{
			System.Reflection.Assembly _thisAssembly = this.GetType().Assembly;
			TreeNode node = new TreeNode( Caption);
			node.Tag = Feature;

			try
			{
				ImageList1.Images.Add(Image.FromStream(
					_thisAssembly.GetManifestResourceStream(iconResourcePath))
					);

				// The counter is only incremented after Add succeeds, so a failed icon does not
				// shift the indices of later nodes.
				m_currentImageID ++ ;
				node.ImageIndex = m_currentImageID;
				node.SelectedImageIndex = m_currentImageID;
			}
                catch (Exception e)
			{
				Trace.WriteLine("Can't read icon from resource stream:" + e);
			}
			return node;
		}
		/// <summary>
		/// Rebuilds the tree inside BeginUpdate/EndUpdate, then grows the form and tree if every
		/// expanded node would not fit.
		/// </summary>
		private void LoadFeatures()
		{
			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();

			// Indicators
			TreeNode sectionNode = tvwSections.Nodes.Add("Indicator");
			sectionNode.Tag = (int)SECTION_ID;
			sectionNode.Nodes.Add(
				CreateNavigationItem("Indicator Info", InterfaceHandler.IndicatorFeature.eIndicatorInfo, "EVTADOR.Revolution.rev810.Resources.LargeIcons.IndicatorInfoL.ico"));

			// Scale Configuration
			sectionNode = tvwSections.Nodes.Add("Scale Configuration");
			sectionNode.Tag = (int)SECTION_ID;
			sectionNode.Nodes.Add(
				CreateNavigationItem("Scales", InterfaceHandler.IndicatorFeature.eScales, "EVTADOR.Revolution.rev810.Resources.LargeIcons.ScalesL.ico"));
			sectionNode.Nodes.Add(
				CreateNavigationItem("Calibration", InterfaceHandler.IndicatorFeature.eCalibration, "EVTADOR.Revolution.rev810.Resources.LargeIcons.CalibrationL.ico"));


			// Base Configuration
			sectionNode = tvwSections.Nodes.Add("Base Configuration");
			sectionNode.Tag = (int)SECTION_ID;
			sectionNode.Nodes.Add(
				CreateNavigationItem("Program", InterfaceHandler.IndicatorFeature.eGeneral, "EVTADOR.Revolution.rev810.Resources.LargeIcons.GeneralL.ico"));
			sectionNode.Nodes.Add(
				CreateNavigationItem("Comm Ports", InterfaceHandler.IndicatorFeature.eCommunications, "EVTADOR.Revolution.rev810.Resources.LargeIcons.CommL.ico"));
			sectionNode.Nodes.Add(
				CreateNavigationItem("Digital Inputs", InterfaceHandler.IndicatorFeature.eDigitalIO, "EVTADOR.Revolution.rev810.Resources.LargeIcons.DigioL.ico"));
			sectionNode.Nodes.Add(
				CreateNavigationItem("Analog Outputs", InterfaceHandler.IndicatorFeature.eAnalogOut, "EVTADOR.Revolution.rev810.Resources.LargeIcons.AnalogOutputL.ico"));

			// Ticket Formatting
			sectionNode = tvwSections.Nodes.Add("Ticket Formatting");
			sectionNode.Tag = (int)SECTION_ID;
			sectionNode.Nodes.Add(
				CreateNavigationItem("Ticket Information", InterfaceHandler.IndicatorFeature.eTicketInfo, "EVTADOR.Revolution.rev810.Resources.LargeIcons.TicketInfoL.ico"));
			sectionNode.Nodes.Add(
				CreateNavigationItem("Ticket Editor", InterfaceHandler.IndicatorFeature.eTicketEditor, "EVTADOR.Revolution.rev810.Resources.LargeIcons.TicketEditorL.ico"));

			// Setpoints
			sectionNode = tvwSections.Nodes.Add("Setpoints");
			sectionNode.Tag = (int)SECTION_ID;
			sectionNode.Nodes.Add(
				CreateNavigationItem("Setpoint Definition", InterfaceHandler.IndicatorFeature.eSetpointDefinition, "EVTADOR.Revolution.rev810.Resources.LargeIcons.SetpointL.ico"));
			sectionNode.Nodes.Add(
				CreateNavigationItem("Prompts", InterfaceHandler.IndicatorFeature.ePrompts, "EVTADOR.Revolution.rev810.Resources.LargeIcons.PromptsL.ico"));


			//Fixes the case where the list of items does not fit the tree....
			int numVisibleNodes = 0;
			// Counts each heading plus its children, which is the row count once ExpandAll runs.
			foreach (TreeNode node in tvwSections.Nodes)
			{
				numVisibleNodes++;
				numVisibleNodes += node.Nodes.Count;
			}
			// Allows each row 2 pixels more than ItemHeight. With 5 headings and 11 features that
			// is 16 rows × 18 = 288, so against the designer height of 240 the form and tree grow
			// by 48.
			int numPixels = (tvwSections.ItemHeight + 2) *numVisibleNodes;
			int extraSpace = numPixels - tvwSections.Height;

			if (extraSpace>0)
			{
				this.Size = new System.Drawing.Size(this.Width, this.Height + extraSpace);
				tvwSections.Size = new System.Drawing.Size(tvwSections.Width, numPixels);
			}
			tvwSections.EndUpdate();
			tvwSections.ExpandAll();
			// Should at least show the first Node!!!!
			tvwSections.Nodes[0].EnsureVisible();
		}
		#endregion

		#region Event Handlers
		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Heading nodes hold SECTION_ID, so OK stays disabled and the previous m_Feature is
			// kept.
			if ((int)e.Node.Tag!=SECTION_ID)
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
			// Setting DialogResult on a form shown with ShowDialog closes it.
			this.DialogResult = DialogResult.OK;
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			// A null selection or a heading is ignored, so double-clicking a heading just expands
			// or collapses it.
			if (tvwSections.SelectedNode == null || (int)tvwSections.SelectedNode.Tag==SECTION_ID)
				return;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion

		#region Properties & Methods
		/// <summary>
		/// Only meaningful after a feature node has been selected. Before that, it returns the
		/// enum's default value.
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

/*
 * Shows a modal dialog for picking one indicator feature from a two-level tree. LoadFeatures
 * builds the tree once, during construction: six section headers, each holding the feature leaves
 * for that section, and each leaf gets an icon read from embedded resources. Header nodes carry
 * SECTION_ID in their Tag, and leaf nodes carry their IndicatorFeature value, so the event
 * handlers use the Tag to tell the two apart. Selecting a leaf stores its feature and enables OK,
 * and SelectedFeature returns that stored value once the dialog has closed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Diagnostics;
using InterfaceHandler;

namespace EVTADOR.Revolution.revcw90
{
	public class GoToForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag value that marks a node as a section header, which the user cannot choose; the
		/// handlers compare node tags against it to accept or reject a selection.
		/// </summary>
		private const int SECTION_ID = -1;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Counts the icons this form has added to ImageList1. It starts at 0 and is incremented
		/// before use, so the first icon loaded gets image index 1.
		/// </summary>
		private int m_currentImageID;
		/// <summary>
		/// Feature from the most recently selected leaf node. It keeps its default value until a
		/// leaf is selected.
		/// </summary>
		private IndicatorFeature m_feature;

		#region Constructor/Dispose

		/// <summary>
		/// The tree is filled right after the designer controls exist, because LoadFeatures needs
		/// tvwSections and ImageList1 and may resize the form.
		/// </summary>
		public GoToForm()
		{
			InitializeComponent();

			LoadFeatures();
		}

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
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion // Constructor/Dispose

		/// <summary>
		/// Builds one leaf node tagged with its feature. If the icon cannot be read from the
		/// resource, the exception is only traced, the counter is not advanced, and the node keeps
		/// the tree's default image, so the indices of later icons stay in step with the list.
		/// </summary>
		private TreeNode CreateNavigationItem(string Caption, IndicatorFeature Feature, string iconResourcePath )
		{
			Assembly thisExe = this.GetType().Assembly;

			TreeNode result = new TreeNode(Caption);
			result.Tag = Feature;

			try
			{
				ImageList1.Images.Add(Image.FromStream(thisExe.GetManifestResourceStream(iconResourcePath)));

				m_currentImageID++;
				// Assumes the new image landed at position m_currentImageID in ImageList1, which
				// holds only as long as every successful Add goes through this counter.
				result.ImageIndex = result.SelectedImageIndex = m_currentImageID;
			}
			catch(Exception exception)
			{
				Trace.WriteLine("Can't read icon from resource stream:" + exception.ToString());
			}

			return result;
		}

		/// <summary>
		/// Rebuilds the whole tree inside BeginUpdate/EndUpdate so it repaints only once, then
		/// grows the form and the tree if not all nodes fit.
		/// </summary>
		private void LoadFeatures()
		{
			tvwSections.BeginUpdate();

			tvwSections.Nodes.Clear();

			TreeNode indicatorRoot = tvwSections.Nodes.Add("Indicator");
			// Headers are tagged as sections so that selecting or double-clicking them does not
			// count as a choice.
			indicatorRoot.Tag = SECTION_ID;
			indicatorRoot.Nodes.Add( CreateNavigationItem( "Indicator Info", IndicatorFeature.IndicatorInfo, "EVTADOR.Revolution.revcw90.Resources.LargeIcons.IndicatorInfoL.ico" ) );

			TreeNode configRoot = tvwSections.Nodes.Add("Scale Configuration");
			configRoot.Tag = SECTION_ID;
			configRoot.Nodes.Add( CreateNavigationItem( "Scale", IndicatorFeature.Scales, "EVTADOR.Revolution.revcw90.Resources.LargeIcons.ScalesL.ico" ) );
			configRoot.Nodes.Add( CreateNavigationItem( "Calibration", IndicatorFeature.Calibration, "EVTADOR.Revolution.revcw90.Resources.LargeIcons.CalibrationL.ico" ) );
		
			TreeNode generalRoot = tvwSections.Nodes.Add("Base Configuration");
			generalRoot.Tag = SECTION_ID;
			generalRoot.Nodes.Add( CreateNavigationItem( "Program", IndicatorFeature.General, "EVTADOR.Revolution.revcw90.Resources.LargeIcons.GeneralL.ico" ) );
			generalRoot.Nodes.Add( CreateNavigationItem( "Comm Ports", IndicatorFeature.Communications, "EVTADOR.Revolution.revcw90.Resources.LargeIcons.CommL.ico" ) );
			generalRoot.Nodes.Add( CreateNavigationItem( "Digital Inputs", IndicatorFeature.DigitalIO, "EVTADOR.Revolution.revcw90.Resources.LargeIcons.DigioL.ico" ) );
			generalRoot.Nodes.Add( CreateNavigationItem( "Analog Outputs", IndicatorFeature.AnalogOutput, "EVTADOR.Revolution.revcw90.Resources.LargeIcons.AnalogOutputL.ico" ) );

			TreeNode streamRoot = tvwSections.Nodes.Add("Stream Formatting");
			streamRoot.Tag = SECTION_ID;
			streamRoot.Nodes.Add( CreateNavigationItem( "Stream Editor", IndicatorFeature.StreamFormatting, "EVTADOR.Revolution.revcw90.Resources.LargeIcons.StreamEditorL.ico" ) );

			TreeNode ticketRoot = tvwSections.Nodes.Add("Ticket Formatting");
			ticketRoot.Tag = SECTION_ID;
			ticketRoot.Nodes.Add( CreateNavigationItem( "Ticket Information", IndicatorFeature.TicketInfo, "EVTADOR.Revolution.revcw90.Resources.LargeIcons.TicketInfoL.ico" ) );
			ticketRoot.Nodes.Add( CreateNavigationItem( "Ticket Editor", IndicatorFeature.TicketEditor, "EVTADOR.Revolution.revcw90.Resources.LargeIcons.TicketEditorL.ico" ) );

			TreeNode setpointRoot = tvwSections.Nodes.Add("Setpoints");
			setpointRoot.Tag = SECTION_ID;
			setpointRoot.Nodes.Add( CreateNavigationItem( "Prompts", IndicatorFeature.Prompts, "EVTADOR.Revolution.revcw90.Resources.LargeIcons.PromptsL.ico" ) );

			// Counts the roots plus their direct children, which covers only two levels. Here that
			// is 6 headers plus 11 leaves, so 17 rows.
			int numItems = 0;
			foreach(TreeNode node in tvwSections.Nodes)
			{
				numItems++;
				numItems += node.Nodes.Count;
			}

			// Calculating the actual height of the items
			int expectedHeight = (tvwSections.ItemHeight + 2) * numItems;
			// Worked example: at an item height of 16 and the designer height of 240, the expected
			// height is (16+2)*17 = 306. The difference of 66 is positive, so the form grows by 66
			// and the tree is set to 306.
			int differenceHeightWithSizes = expectedHeight - tvwSections.Height;
			if( differenceHeightWithSizes > 0 )
			{
				// Resize the form to make the items fit
				this.Size = new System.Drawing.Size( this.Width, this.Height + differenceHeightWithSizes );

				// resize the treeview
				tvwSections.Size = new System.Drawing.Size( tvwSections.Width, expectedHeight );
			}

			tvwSections.EndUpdate();

			// Expanding comes after EndUpdate so that every leaf shows straight away without the
			// user opening the headers.
			tvwSections.ExpandAll();

			// Need to make sure the first node in the tree is visible
			tvwSections.Nodes[0].EnsureVisible();
		}
		
		/// <summary>
		/// Enables OK only while a leaf is selected, and records that leaf's feature. Selecting a
		/// header disables OK but leaves m_feature holding the last leaf that was chosen.
		/// </summary>
		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if( ((int)e.Node.Tag) != SECTION_ID )
			{
				m_feature = (InterfaceHandler.IndicatorFeature)e.Node.Tag;
				btnOK.Enabled = true;
			}
			else
			{
				btnOK.Enabled = false;
			}

		
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// A double-click on a leaf accepts the dialog at once. This relies on AfterSelect having
		/// already stored m_feature for that node.
		/// </summary>
		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			if( ((int)tvwSections.SelectedNode.Tag) == SECTION_ID )
			{
				return;
			}
			
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		public InterfaceHandler.IndicatorFeature SelectedFeature
		{
			get
			{
				return m_feature;
			}
		}

	}
}

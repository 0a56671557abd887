// From 017_EVTADORRevolutionrevqube2/src/GoToForm.cs, namespace renamed, its tree cut to the cyleDex screens.
namespace EVTADOR.Revolution.revqube.v313
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Xml;

	/// <summary>
	/// A fixed dialog listing the cyleDex screens as children of one heading node; OK is enabled
	/// only while a screen node is selected, and the caller reads SelectedFeature once the dialog
	/// has closed with OK.
	/// </summary>
	public class GoToForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag of the heading node, boxed as an int; the select and double-click handlers compare
		/// node tags with it so the heading can never be chosen.
		/// </summary>
		private const  int SECTION_ID   = -1;
		/// <summary>
		/// Counts the icons added to ImageList1; it is raised before use, so the first screen's
		/// icon gets image index 1, the next 2, and so on.
		/// </summary>
		private int m_currentImageID;
		/// <summary>
		/// Screen of the most recently selected non-heading node; selecting the heading afterwards
		/// does not change it.
		/// </summary>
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

		/// <summary>
		/// Returns a node whose Tag is the screen's feature; if the icon resource can't be read,
		/// the error is traced and the node comes back without an icon.
		/// </summary>
		private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
		{
			Assembly ExecutingAssembly = this.GetType().Assembly;
			TreeNode node				= new TreeNode(Caption);
			node.Tag						= Feature;
			try {
				// The image is added before the counter moves, so a failed load leaves the counter
				// unchanged and the next icon's index follows on from the last one that loaded.
				ImageList1.Images.Add(Image.FromStream(ExecutingAssembly.GetManifestResourceStream(iconResourcePath)));
				this.m_currentImageID++;
				node.ImageIndex			= this.m_currentImageID;
				node.SelectedImageIndex = this.m_currentImageID;
			} catch (Exception ex) {
				System.Diagnostics.Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
			}
			return node;
		}
	
		private void LoadFeatures()
		{
			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();

			TreeNode node = tvwSections.Nodes.Add("cyleDex");
			node.Tag = SECTION_ID;
			node.Nodes.Add(CreateNavigationItem("cyleDex Info", InterfaceHandler.IndicatorFeature.Info, NavigationBuilder.INFO_ICON_PATH));
			node.Nodes.Add(CreateNavigationItem("Core", InterfaceHandler.IndicatorFeature.Core, NavigationBuilder.CORE_ICON_PATH));
			node.Nodes.Add(CreateNavigationItem("Cells", InterfaceHandler.IndicatorFeature.Cells, NavigationBuilder.CELL_ICON_PATH));
			node.Nodes.Add(CreateNavigationItem("Platforms", InterfaceHandler.IndicatorFeature.Platforms, NavigationBuilder.PLATFORM_ICON_PATH));
			node.Nodes.Add(CreateNavigationItem("Systems", InterfaceHandler.IndicatorFeature.Systems, NavigationBuilder.SYSTEM_ICON_PATH));
			node.Nodes.Add(CreateNavigationItem("Digital I/O", InterfaceHandler.IndicatorFeature.DigitalIO, NavigationBuilder.DIGITALIO_ICON_PATH));
			node.Nodes.Add(CreateNavigationItem("Analog Outputs", InterfaceHandler.IndicatorFeature.AnalogOutput, NavigationBuilder.ANALOG_ICON_PATH));
			node.Nodes.Add(CreateNavigationItem("Diagnostics Setup", InterfaceHandler.IndicatorFeature.DiagSetup, NavigationBuilder.DIAG_ICON_PATH));
			
			//
			// Resize according to number of contents
			//
			int numberOfNodes = 0;
			// Counts the top-level nodes and their direct children only: one heading plus eight
			// screens gives 9.
			foreach (TreeNode n in tvwSections.Nodes) {
				numberOfNodes++;
				numberOfNodes += n.Nodes.Count;
			}
			// Each row is taken as ItemHeight plus 2 pixels: 9 rows × 18 = 162, below the designer
			// height of 240, so deltaHeight is -78 and nothing is resized; the form only ever
			// grows.
			int contentHeight = (tvwSections.ItemHeight + 2)*numberOfNodes;
			int deltaHeight   = contentHeight - tvwSections.Height;
			if (deltaHeight > 0) {
				this.Size			= new System.Drawing.Size(this.Width, this.Height+deltaHeight);
				this.tvwSections.Size = new System.Drawing.Size(tvwSections.Width, contentHeight);
			}
			tvwSections.EndUpdate();

			// Expanded after EndUpdate so every screen shows, then scrolled so the heading is in
			// view.
			tvwSections.ExpandAll();
			tvwSections.Nodes[0].EnsureVisible();
		}

		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Screen nodes enable OK and record their feature; the heading disables OK but leaves
			// m_Feature as it was.
			if ((int)e.Node.Tag != SECTION_ID)
			{
				this.m_Feature	= (InterfaceHandler.IndicatorFeature)e.Node.Tag;
				this.btnOK.Enabled	= true;
			}
			else
			{
				this.btnOK.Enabled	= false;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click with no selection or on the heading is ignored; otherwise it acts
			// like OK and closes the dialog.
			if (tvwSections.SelectedNode == null || (int)tvwSections.SelectedNode.Tag == SECTION_ID)
				return;
			
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Meaningful only after the dialog closed with OK; after Cancel it holds whichever screen
		/// was last selected, or the enum's default.
		/// </summary>
		public InterfaceHandler.IndicatorFeature SelectedFeature
		{
			get	{ return m_Feature; }
		}
	}
}

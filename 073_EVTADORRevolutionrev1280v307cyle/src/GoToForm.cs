/*
 * A fixed-size modal dialog that lists indicator features in a two-level tree: section headings at
 * the top and feature entries beneath them. Headings are tagged with SECTION_ID and entries with
 * an IndicatorFeature value, so the selection handlers can tell them apart. Selecting an entry
 * records its feature and enables OK, and the caller reads SelectedFeature after an OK result.
 * Icons are read from embedded resources as the nodes are built. The dialog grows taller when the
 * expanded tree needs more room than its designed size.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	public class GoToForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag for heading nodes. The handlers unbox every tag as int and compare it with this
		/// value, so feature tags are compared by their underlying enum value.
		/// </summary>
		private const int SECTION_ID = -1;

		/// <summary>
		/// Incremented before each assignment, so the first icon added here is given image index 1
		/// and later ones follow in order.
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

			// Must follow InitializeComponent, because it fills tvwSections and ImageList1, which
			// are created there.
			LoadFeatures();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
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
			this.btnCancel.Anchor = AnchorStyles.Bottom;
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
			this.btnOK.Anchor = AnchorStyles.Bottom;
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
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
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

		private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
		{
			Assembly asm = this.GetType().Assembly;
			TreeNode node = new TreeNode(Caption);
			node.Tag = Feature;
			// If the resource name is not found, the stream is null and Image.FromStream throws.
			// The error is traced, the counter is not advanced, and the node is returned without
			// its own image index.
			try
			{
				ImageList1.Images.Add(Image.FromStream(asm.GetManifestResourceStream(iconResourcePath)));
				m_currentImageID++;
				node.ImageIndex = m_currentImageID;
				node.SelectedImageIndex = m_currentImageID;
			}
			catch (Exception ex) { Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString()); }
			return node;
		}

		private void LoadFeatures()
		{
			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();

			TreeNode indicatorType = tvwSections.Nodes.Add("Indicator");
			indicatorType.Tag = SECTION_ID;
			indicatorType.Nodes.Add(CreateNavigationItem("Indicator Info", InterfaceHandler.IndicatorFeature.eIndicatorInfo, "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.IndicatorInfoL.ico"));

			TreeNode baseConfigurationNode = tvwSections.Nodes.Add("Base Configuration");
			baseConfigurationNode.Tag = SECTION_ID;
			baseConfigurationNode.Nodes.Add(CreateNavigationItem("Primary Secondary", InterfaceHandler.IndicatorFeature.eMasterSlave, "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.MasterSlaveL.ico"));
			baseConfigurationNode.Nodes.Add(CreateNavigationItem("General", InterfaceHandler.IndicatorFeature.eGeneral, "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.GeneralL.ico"));
			baseConfigurationNode.Nodes.Add(CreateNavigationItem("Load Cells", InterfaceHandler.IndicatorFeature.eLoadcells, "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.Cell.ico"));
			baseConfigurationNode.Nodes.Add(CreateNavigationItem("Load Cell Assignment", InterfaceHandler.IndicatorFeature.eLoadcellAssignment, "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.PlatformL.ico"));
			baseConfigurationNode.Nodes.Add(CreateNavigationItem("Comm Ports", InterfaceHandler.IndicatorFeature.eCommunications, "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.CommL.ico"));
			baseConfigurationNode.Nodes.Add(CreateNavigationItem("Digital I/O", InterfaceHandler.IndicatorFeature.eDigitalIO, "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.DigioL.ico"));
			baseConfigurationNode.Nodes.Add(CreateNavigationItem("Diagnostics", InterfaceHandler.IndicatorFeature.eDiagnostics, "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.AnalogOutputL.ico"));

			TreeNode scaleConfigurationNode = tvwSections.Nodes.Add("Scale Configuration");
			scaleConfigurationNode.Tag = SECTION_ID;
			scaleConfigurationNode.Nodes.Add(CreateNavigationItem("Scales", InterfaceHandler.IndicatorFeature.eScales, "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.ScalesL.ico"));

			TreeNode formattingNode = tvwSections.Nodes.Add("Formatting");
			formattingNode.Tag = SECTION_ID;
			formattingNode.Nodes.Add(CreateNavigationItem("Format Editor", InterfaceHandler.IndicatorFeature.eTicketEditor, "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.TicketEditorL.ico"));

			TreeNode setpointsNode = tvwSections.Nodes.Add("Setpoints");
			setpointsNode.Tag = SECTION_ID;
			setpointsNode.Nodes.Add(CreateNavigationItem("Setpoint Definition", InterfaceHandler.IndicatorFeature.eSetpointDefinition, "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.SetpointL.ico"));

			#region dynamic sizing
			// Counts every heading plus its children, since all nodes are expanded afterwards.
			// With 5 headings and 11 entries, 16 rows of (16 + 2) pixels need 288, which is 48
			// more than the designed 240. The dialog and the tree both grow by that much, and the
			// bottom-anchored buttons move down with the form's edge.
			int nodes_count = 0;
			foreach (TreeNode mainNode in tvwSections.Nodes)
			{
				nodes_count++;
				nodes_count += mainNode.Nodes.Count;
			}
			int required_height = (tvwSections.ItemHeight + 2) * nodes_count;
			int difference = required_height - tvwSections.Height;
			if (difference > 0)
			{
				this.Size = new Size(this.Width, this.Height + difference); // expand the dialog
				tvwSections.Size = new Size(tvwSections.Width, required_height);
			}
			#endregion

			tvwSections.EndUpdate();
			// Expanding after EndUpdate shows every row, and EnsureVisible scrolls back to the
			// first heading.
			tvwSections.ExpandAll();	
			tvwSections.Nodes[0].EnsureVisible();
		}

		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Selecting a heading disables OK but leaves m_Feature at the last feature chosen.
			if (((int)e.Node.Tag) != SECTION_ID)
			{
				m_Feature = (InterfaceHandler.IndicatorFeature)e.Node.Tag;
				btnOK.Enabled = true;
			}
			else
				btnOK.Enabled = false;
		}

		/// <summary>
		/// Setting DialogResult closes a dialog shown with ShowDialog.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a feature entry confirms it as if OK were pressed; double-clicking a
			// heading returns nothing.
			if ((int)tvwSections.SelectedNode.Tag != SECTION_ID)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Meaningful only after an OK result; until a feature is selected it holds the enum's
		/// default value.
		/// </summary>
		public InterfaceHandler.IndicatorFeature SelectedFeature
		{
			get	{ return m_Feature; }
		}
	}
}

/*
 * Shows a dialog that lists indicator configuration features in a tree, grouped under section
 * headings, and reports which feature the user picked. The constructor builds the controls and
 * then fills the tree. Each heading node carries SECTION_ID in its Tag, while each feature node
 * carries its IndicatorFeature value, and the selection handlers test that Tag. Selecting a
 * feature node stores it in m_feature and enables OK. OK, or a double-click on a feature, closes
 * the dialog with DialogResult.OK, after which the caller reads SelectedFeature.
 */
using System;
using System.IO;
using System.Xml ;
using System.Xml.Schema ;
using System.Xml.XPath;
using System.Diagnostics ;
using System.Resources;
using System.Reflection;
using EVTADOR.Revolution.Interfaces ;
using System.Drawing;
using System.Windows.Forms;
namespace EVTADOR.Revolution.revcw90.v313
{
	public class GoToForm :  System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag value that marks heading nodes. No IndicatorFeature placed in a Tag may equal -1, or
		/// its node would be treated as a heading and would never enable OK.
		/// </summary>
		private const int SECTION_ID = -1;
		/// <summary>
		/// Count of icons added so far by CreateNavigationItem, used as the image index of the
		/// newest node. It starts at 0 and is incremented before use, so the first added icon is
		/// referenced as index 1.
		/// </summary>
		private int m_currentImageID = 0;
		/// <summary>
		/// Last feature selected in the tree. It keeps that value if the user later selects a
		/// heading, but OK is disabled then.
		/// </summary>
		private InterfaceHandler.IndicatorFeature m_feature;

		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		private System.ComponentModel.IContainer components;

		public GoToForm()
		{
			InitializeComponent();
			// The controls must exist before LoadFeatures fills and resizes the tree.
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
		
		/// <summary>
		/// Disposes the components container, which owns ImageList1, only when called with
		/// disposing true.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (this.components != null) 
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds one feature node: the caption becomes its text, the feature goes in its Tag, and
		/// an icon read from an embedded resource is appended to ImageList1. If the resource is
		/// missing or unreadable, the exception is traced and the node is returned with its default
		/// image index. m_currentImageID stays unchanged in that case, so later icons keep their
		/// numbering.
		/// </summary>
		private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
		{
			Assembly appAssembly = this.GetType().Assembly;
			TreeNode navItem = new TreeNode(Caption);
			navItem.Tag = Feature;

			try
			{
				ImageList1.Images.Add(System.Drawing.Image.FromStream(appAssembly.GetManifestResourceStream(iconResourcePath)));
				m_currentImageID++;
				// Images.Add appends, so this index matches the new image's position only when
				// ImageList1 held exactly one image before the first add. Three icons added give
				// indices 1, 2 and 3.
				navItem.ImageIndex = m_currentImageID;
				navItem.SelectedImageIndex = m_currentImageID;
			}
			catch(Exception ex)
			{
				Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
			}

			return navItem;
		}

		private void LoadFeatures()
		{
			// BeginUpdate stops repainting while the nodes are rebuilt; EndUpdate below resumes
			// it.
			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();
			
			TreeNode nodeFeature = tvwSections.Nodes.Add("Indicator");
			// Heading nodes get SECTION_ID so the selection handlers can tell them apart from
			// features.
			nodeFeature.Tag = SECTION_ID;
			nodeFeature.Nodes.Add(this.CreateNavigationItem("Indicator Info", InterfaceHandler.IndicatorFeature.IndicatorInfo,
				"EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.IndicatorInfoL.ico"));

			nodeFeature = tvwSections.Nodes.Add("Scale Configuration");
			nodeFeature.Tag = SECTION_ID;
			nodeFeature.Nodes.Add(CreateNavigationItem("Scale", InterfaceHandler.IndicatorFeature.Scales,
				"EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.ScalesL.ico"));
			nodeFeature.Nodes.Add(CreateNavigationItem("Calibration", InterfaceHandler.IndicatorFeature.Calibration,
				"EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.CalibrationL.ico"));

			nodeFeature = tvwSections.Nodes.Add("Base Configuration");
			nodeFeature.Tag = SECTION_ID;
			nodeFeature.Nodes.Add(CreateNavigationItem("Program", InterfaceHandler.IndicatorFeature.General,
				"EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.GeneralL.ico"));
			nodeFeature.Nodes.Add(CreateNavigationItem("Comm Ports", InterfaceHandler.IndicatorFeature.Communications,
				"EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.CommL.ico"));
			nodeFeature.Nodes.Add(CreateNavigationItem("Digital Inputs", InterfaceHandler.IndicatorFeature.DigitalIO,
				"EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.DigioL.ico"));
			nodeFeature.Nodes.Add(CreateNavigationItem("Analog Outputs", InterfaceHandler.IndicatorFeature.AnalogOutput,
				"EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.AnalogOutputL.ico"));

			nodeFeature = tvwSections.Nodes.Add("Stream Formatting");
			nodeFeature.Tag = SECTION_ID;
			nodeFeature.Nodes.Add(CreateNavigationItem("Stream Editor", InterfaceHandler.IndicatorFeature.StreamFormatting,
				"EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.StreamEditorL.ico"));

			nodeFeature = tvwSections.Nodes.Add("Ticket Formatting");
			nodeFeature.Tag = SECTION_ID;
			nodeFeature.Nodes.Add(CreateNavigationItem("Ticket Information", InterfaceHandler.IndicatorFeature.TicketInfo,
				"EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.TicketInfoL.ico"));
			nodeFeature.Nodes.Add(CreateNavigationItem("Ticket Editor", InterfaceHandler.IndicatorFeature.TicketEditor,
				"EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.TicketEditorL.ico"));

			nodeFeature = tvwSections.Nodes.Add("Setpoints");
			nodeFeature.Tag = SECTION_ID;
			nodeFeature.Nodes.Add(CreateNavigationItem("Prompts", InterfaceHandler.IndicatorFeature.Prompts,
				"EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.PromptsL.ico"));

            // size tree view and form to fit available items
            int iMaxNode = 0;
            // Counts the rows shown once everything is expanded: one per heading plus its direct
            // children. With six headings and eleven features that is 17 rows, so iMax = (16 + 2)
            // * 17 = 306. Against the designer height of 240 this gives iDelta = 66, so both the
            // form and the tree grow by 66 pixels.
            foreach (TreeNode node in tvwSections.Nodes)
            {
                iMaxNode += 1;
                iMaxNode += node.Nodes.Count;
            }
            int iMax = (tvwSections.ItemHeight + 2) * iMaxNode;
            int iDelta = iMax - tvwSections.Height;
            // The tree only grows; one that is already tall enough keeps its size.
            if (iDelta > 0)
            {
                this.Size = new Size(this.Width, this.Height + iDelta);
                tvwSections.Size = new Size(tvwSections.Width, tvwSections.Height + iDelta);
            }
            
            tvwSections.EndUpdate();

            // Expanding after EndUpdate shows every feature, and EnsureVisible then scrolls back
            // to the first heading.
            tvwSections.ExpandAll ();
			tvwSections.Nodes[0].EnsureVisible();
		}
		

		/// <summary>
		/// Meaningful after the dialog returns DialogResult.OK. Before any feature node is
		/// selected, it holds the enum's default value.
		/// </summary>
		public InterfaceHandler.IndicatorFeature SelectedFeature
		{
			get{return m_feature;}
		}
		#region Event Handlers

		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// A heading disables OK; any other node enables OK and records its feature.
			if((int) e.Node.Tag != SECTION_ID)
			{
				m_feature = (InterfaceHandler.IndicatorFeature) e.Node.Tag;
				btnOK.Enabled = true;
			}
			else
				btnOK.Enabled = false;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a form shown with ShowDialog closes it.
			DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a heading does nothing, so only a feature can confirm the dialog
			// this way.
			if((int) tvwSections.SelectedNode.Tag == SECTION_ID)
				return;

			DialogResult = DialogResult.OK;
			Close();
		}
		#endregion
	}
}

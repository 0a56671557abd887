// From 016_EVTADORRevolutionrev880v302/src/Navigation/GoToForm.cs, namespace renamed: the v2 Navigation menu's Go To opens it and no rev882is part holds it; its tree lists the screens of the v2 Navigation menu, in the groups and with the names of the navigation bar.
namespace EVTADOR.Revolution.rev882is.v2.Navigation
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Reflection;
	using System.Diagnostics;
	using System.Drawing.Printing;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for GoToForm.
	/// </summary>
	public class GoToForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag value given to group header nodes, so the handlers can tell headers apart from
		/// screen nodes, whose tags hold an IndicatorFeature.
		/// </summary>
		private const int SECTION_ID = -1;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Image index of the icon added most recently; it is raised before each use, so the first
		/// icon added here gets 1, the next 2, and so on.
		/// </summary>
		private int m_currentImageID = 0;
		/// <summary>
		/// Feature of the last screen node selected; SelectedFeature returns it, and OK stays
		/// disabled until such a node is chosen.
		/// </summary>
		private IndicatorFeature m_feature;

		public GoToForm()
		{
			// This must run first, because LoadFeatures fills tvwSections and ImageList1, which
			// are created here.
			InitializeComponent();

			LoadFeatures();
		}

		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
		/// <summary>
		/// Makes one selectable screen node: its Tag carries Feature and its icon comes from the
		/// embedded resource named by iconResourcePath.
		/// </summary>
		private TreeNode CreateNavigationItem(string Caption, IndicatorFeature Feature, string iconResourcePath)
		{
			Assembly assembly = this.GetType().Assembly;

			TreeNode node = new System.Windows.Forms.TreeNode(Caption);
			node.Tag = Feature;

			try
			{				
				//Add icon to image list
				ImageList1.Images.Add(Image.FromStream(assembly.GetManifestResourceStream(iconResourcePath)));
				// The counter rises only after the add succeeds, so a failed load skips no index
				// and the next icon still lines up.
				m_currentImageID++;

				node.ImageIndex = m_currentImageID;
				node.SelectedImageIndex = m_currentImageID;				
			}
			catch(Exception ex)
			{
				// A missing resource or unreadable image lands here; the node is still returned,
				// without its own icon index.
				Trace.WriteLine("Can't read icon from resource stream:"+ex.ToString());
			}
			return(node);
		}
		private void LoadFeatures()
		{
			// BeginUpdate stops repainting while nodes are cleared and re-added; EndUpdate below
			// lets the tree redraw once.
			tvwSections.BeginUpdate();
			// Clearing first means a second call rebuilds the tree instead of duplicating the
			// groups.
			tvwSections.Nodes.Clear();
			
			//Indicator
			TreeNode nIndicator = tvwSections.Nodes.Add("Indicator");
			nIndicator.Tag = SECTION_ID;

			// Each call pairs the caption shown, the IndicatorFeature handed back on OK and an
			// icon resource; IndicatorInfoL.ico serves two screens.
			nIndicator.Nodes.Add(CreateNavigationItem("Indicator Info",IndicatorFeature.IndicatorInfo,"EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.IndicatorInfoL.ico"));
			nIndicator.Nodes.Add(CreateNavigationItem("Audit Trail Info",IndicatorFeature.AuditTrail,"EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.audit.ico"));
			nIndicator.Nodes.Add(CreateNavigationItem("FW Version Info",IndicatorFeature.Versions,"EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.IndicatorInfoL.ico"));
			
			//Scale Configuration
			TreeNode nScale = tvwSections.Nodes.Add("Scale");
			nScale.Tag = SECTION_ID;

			nScale.Nodes.Add(CreateNavigationItem("Scale",IndicatorFeature.Scales,"EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.ScalesL.ico"));
			
			//Base Configuration
			TreeNode nBaseConfiguration = tvwSections.Nodes.Add("Base Configuration");
			nBaseConfiguration.Tag = SECTION_ID;
				
			nBaseConfiguration.Nodes.Add(CreateNavigationItem("Features",IndicatorFeature.General,"EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.GeneralL.ico"));
			nBaseConfiguration.Nodes.Add(CreateNavigationItem("Comm Ports",IndicatorFeature.Communications,"EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.CommL.ico"));
			nBaseConfiguration.Nodes.Add(CreateNavigationItem("Ethernet TCP",IndicatorFeature.EthernetTCP,"EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.Network.ico"));
			nBaseConfiguration.Nodes.Add(CreateNavigationItem("Digital I/O",IndicatorFeature.DigitalIO,"EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.DigioL.ico"));
			nBaseConfiguration.Nodes.Add(CreateNavigationItem("Analog Outputs",IndicatorFeature.AnalogOutput,"EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.AnalogOutputL.ico"));

			//Stream Formatting
			TreeNode nStreamFormatting = tvwSections.Nodes.Add("Stream Formatting");
			nStreamFormatting.Tag = SECTION_ID;

			nStreamFormatting.Nodes.Add(CreateNavigationItem("Stream Editor",IndicatorFeature.StreamFormatting,"EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.StreamEditorL.ico"));
			
			//TicketConfiguration
			TreeNode nTkt = tvwSections.Nodes.Add("Ticket Formatting");
			nTkt.Tag = SECTION_ID;
			
			nTkt.Nodes.Add(CreateNavigationItem("Ticket Information",IndicatorFeature.TicketInfo,"EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.TicketInfoL.ico"));			
			nTkt.Nodes.Add(CreateNavigationItem("Ticket Editor",IndicatorFeature.TicketEditor,"EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.TicketEditorL.ico"));				
				
			//Adjust the form's size so that it can fit all the features.
			int nCounter = 0;
			
			// Counts one row per group plus one per child; this assumes the tree is only two
			// levels deep. Here there are 5 groups and 12 children, so 17 rows: (16 + 2) * 17 =
			// 306 px against 240, and the form grows by 66.
			foreach(TreeNode node in tvwSections.Nodes)
			{
				nCounter++;
				nCounter += node.Nodes.Count;
			}
			
			// The extra 2 px per row leaves some slack beyond ItemHeight.
			int nheight = (tvwSections.ItemHeight + 2) * (nCounter);  //+2 for margin

			int delta  = nheight - tvwSections.Height;

			// The form only grows, never shrinks; if the rows fit in the tree's current height,
			// the size is left as designed.
			if (delta>0)
			{
				// The buttons are anchored to the bottom, so growing the form by delta moves them
				// down and keeps them below the taller tree.
				Size = new System.Drawing.Size(Width,Height + delta);
				tvwSections.Size = new System.Drawing.Size(tvwSections.Width,nheight);
			}
			
			tvwSections.EndUpdate();
			
			// ExpandAll shows every screen without opening groups, and EnsureVisible then scrolls
			// back to the first group.
			tvwSections.ExpandAll();
			
			tvwSections.Nodes[0].EnsureVisible();
		}

		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Header nodes carry SECTION_ID; every other node is a screen whose tag is its
			// IndicatorFeature.
			if((int)e.Node.Tag != SECTION_ID)
			{
				m_feature = (IndicatorFeature) e.Node.Tag;
				btnOK.Enabled = true;
			}
			else
			{
				// Selecting a header disables OK, so the caller can never receive a group as the
				// chosen screen.
				btnOK.Enabled = false;
			}
		}
		/// <summary>
		/// Meant to be read after the dialog returns OK; it holds the feature of the last screen
		/// node selected.
		/// </summary>
		public IndicatorFeature SelectedFeature
		{
			get
			{
				return m_feature;
			}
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
		/// components owns ImageList1, so disposing it releases the icon images; the child controls
		/// are disposed by the base Form.
		/// </summary>
		protected override void Dispose(bool disposing)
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

		private void tvwSections_DoubleClick(object sender, EventArgs e) 
		{
			/*
			 * Ignore this event if the selected node is not 
			 * a feature unit.
			 */
			if (((int)tvwSections.SelectedNode.Tag)== SECTION_ID)
			{
				return;
			}

			// m_feature was set by AfterSelect when the node became selected, so SelectedFeature
			// is ready when the caller reads it.
			this.DialogResult = DialogResult.OK;

			this.Close();

		}

		
	}
}

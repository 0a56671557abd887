/*
 * Shows a dialog with a two-level tree of setting sections and their features, and reports which
 * feature the user picked. The constructor builds the tree once through LoadFeatures, which calls
 * CreateNavigationItem for each leaf to attach an embedded icon and tag the node with its feature.
 * Section nodes carry SECTION_ID instead. The selection and double-click handlers use that tag to
 * decide whether a node can be chosen. Callers read SelectedFeature after the dialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using InterfaceHandler;

namespace EVTADOR.Revolution.rev710.v311
{
	/// <summary>
	/// Navigation form
	/// </summary>
	public class GoToForm : Form
	{
		
		/// <summary>
		/// Tag of top-level section nodes; leaves carry an IndicatorFeature, and the handlers
		/// compare both as int to tell them apart.
		/// </summary>
		const int SECTION_ID = -1;
		/// <summary>
		/// Last image index handed out; starts at 0 and is incremented before each use.
		/// </summary>
		private int m_currentImageID;
		/// <summary>
		/// Feature of the most recently selected leaf; kept when a section is selected afterwards.
		/// </summary>
		private IndicatorFeature m_Feature;
		internal Button btnCancel;
		internal TreeView tvwSections;
		internal Button btnOK;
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
		/// Builds a leaf tagged with Feature and appends its icon to ImageList1, so the first icon
		/// gets index 1, the next 2, and so on; a missing or unreadable resource is traced, the
		/// node gets no image index of its own and the counter does not advance.
		/// </summary>
		private TreeNode CreateNavigationItem(string Caption,IndicatorFeature Feature,string iconResourcePath)
		{
			Assembly myAssembly = this.GetType().Assembly;
			TreeNode newItem = new TreeNode(Caption);
			newItem.Tag = Feature;
			try
			{
				ImageList1.Images.Add(Image.FromStream(myAssembly.GetManifestResourceStream(iconResourcePath)));
				m_currentImageID += 1;
				newItem.ImageIndex = m_currentImageID;
				newItem.SelectedImageIndex = m_currentImageID;
			}
			catch(Exception ex)
			{
				Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
			}
			return newItem;
		}

		private void LoadFeatures()
		{
			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();

			TreeNode trnSection1 = tvwSections.Nodes.Add("Indicator");
			trnSection1.Tag = SECTION_ID;
			
			trnSection1.Nodes.Add(CreateNavigationItem("Indicator Info",IndicatorFeature.eIndicatorInfo,"EVTADOR.Revolution.rev710.v311.Resources.LargeIcons.IndicatorInfoL.ico"));

			TreeNode trnSection2 = tvwSections.Nodes.Add("Scale Configuration");
			trnSection2.Tag = SECTION_ID;
			
			trnSection2.Nodes.Add(CreateNavigationItem("Scales",IndicatorFeature.eScales, "EVTADOR.Revolution.rev710.v311.Resources.LargeIcons.ScalesL.ico" ));
			trnSection2.Nodes.Add(CreateNavigationItem("Calibration",IndicatorFeature.eCalibration, "EVTADOR.Revolution.rev710.v311.Resources.LargeIcons.CalibrationL.ico"));

			TreeNode trnSection3 = tvwSections.Nodes.Add("Base Configuration");
			trnSection3.Tag = SECTION_ID;
			
			trnSection3.Nodes.Add(CreateNavigationItem("Program",IndicatorFeature.eGeneral, "EVTADOR.Revolution.rev710.v311.Resources.LargeIcons.GeneralL.ico" ));
			trnSection3.Nodes.Add(CreateNavigationItem("Comm Ports",IndicatorFeature.eCommunications, "EVTADOR.Revolution.rev710.v311.Resources.LargeIcons.CommL.ico" ));
			trnSection3.Nodes.Add(CreateNavigationItem("Digital Inputs",IndicatorFeature.eDigitalIO, "EVTADOR.Revolution.rev710.v311.Resources.LargeIcons.DigioL.ico" ));
			trnSection3.Nodes.Add(CreateNavigationItem("Analog Outputs",IndicatorFeature.eAnalogOut, "EVTADOR.Revolution.rev710.v311.Resources.LargeIcons.AnalogOutputL.ico" ));
			
			TreeNode trnSection4 = tvwSections.Nodes.Add("Ticket Formatting");
			trnSection4.Tag = SECTION_ID;
			
			trnSection4.Nodes.Add(CreateNavigationItem("Ticket Information",IndicatorFeature.eTicketInfo, "EVTADOR.Revolution.rev710.v311.Resources.LargeIcons.TicketInfoL.ico" ));
			trnSection4.Nodes.Add(CreateNavigationItem("Ticket Editor",IndicatorFeature.eTicketEditor, "EVTADOR.Revolution.rev710.v311.Resources.LargeIcons.TicketEditorL.ico" ));
			
			TreeNode trnSection5 = tvwSections.Nodes.Add("Setpoints");
			trnSection5.Tag = SECTION_ID;
			
			trnSection5.Nodes.Add(CreateNavigationItem("Setpoint Definition",IndicatorFeature.eSetpointDefinition, "EVTADOR.Revolution.rev710.v311.Resources.LargeIcons.SetpointL.ico" ));
			trnSection5.Nodes.Add(CreateNavigationItem("Prompts",IndicatorFeature.ePrompts, "EVTADOR.Revolution.rev710.v311.Resources.LargeIcons.PromptsL.ico" ));

			TreeNode trnSection6 = tvwSections.Nodes.Add("Macros");
			trnSection6.Tag = SECTION_ID;
			
			trnSection6.Nodes.Add(CreateNavigationItem("Macro Definition",IndicatorFeature.eMacroEditor, "EVTADOR.Revolution.rev710.v311.Resources.LargeIcons.MacrosL.ico" ));

			// Counts every row of the expanded tree: 6 sections plus 12 leaves gives 18.
			int itemsCount = 0;
			foreach (TreeNode nd in tvwSections.Nodes)
			{
				itemsCount += 1;
				itemsCount += nd.Nodes.Count;
			}
			// Each row counts as ItemHeight plus 2 pixels: (16 + 2) * 18 = 324, so delta is 324 -
			// 240 = 84 and both form and tree grow by 84, with the bottom-anchored buttons moving
			// down.
			int totalHeight = (tvwSections.ItemHeight + 2) * itemsCount;
			int delta = totalHeight - tvwSections.Height;
			if (delta > 0)
			{
				Size = new Size(Width, Height + delta);
				tvwSections.Size = new Size(tvwSections.Width, totalHeight);
			}

			tvwSections.EndUpdate();
			// Expanding shows every leaf, matching the row count used for the height.
			tvwSections.ExpandAll();
			
			tvwSections.Nodes[0].EnsureVisible();
		}

		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// A leaf enables OK and stores its feature; a section disables OK but leaves m_Feature
			// unchanged.
			if ((int)e.Node.Tag != SECTION_ID)
			{
				m_Feature = (IndicatorFeature) e.Node.Tag;
				btnOK.Enabled = true;
			}
			else
				btnOK.Enabled = false;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes a modally shown form.
			DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a section does not confirm; a leaf confirms the dialog like OK.
			if ((int) tvwSections.SelectedNode.Tag == SECTION_ID)
				return;

			DialogResult = DialogResult.OK;
			Close();
		}
		/// <summary>
		/// Meaningful after an OK result; otherwise holds the last selected leaf or the enum's
		/// default value.
		/// </summary>
		public IndicatorFeature SelectedFeature
		{
			get{return m_Feature;}
		}
	}
}

/*
 * Shows a modal dialog that lists configuration features as a two-level tree of section headings
 * and feature entries, and reports which feature the user picked. The constructor builds the
 * controls and then fills the tree, growing the form so every row fits. Selecting a node stores
 * its feature in m_feature and enables OK only for feature entries, because section headings carry
 * SECTION_ID in their Tag instead of a feature. The caller reads SelectedFeature after the dialog
 * closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace EVTADOR.Revolution.rev820.v314
{
	public class GoToForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag marker for section heading nodes. AfterSelect and DoubleClick compare each node's
		/// Tag, read as an int, with this value to tell headings from feature entries, so no
		/// feature value may equal -1.
		/// </summary>
		private const int SECTION_ID=-1;

		/// <summary>
		/// Counts icons added by CreateNavigationItem. It starts at 0 and is incremented before
		/// use, so the first feature node gets image index 1.
		/// </summary>
		private int m_currentImageID;
		/// <summary>
		/// Holds the feature of the last selected feature node and is returned by SelectedFeature.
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


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                if ( components != null)
                {
				    components.Dispose();
                }
			}
			base.Dispose(disposing);
		}


        /// <summary>
        /// Builds a node whose Tag holds the feature, adds its icon from an embedded manifest
        /// resource to ImageList1, and points the node's normal and selected image at the advanced
        /// counter. If loading the icon throws, the error is traced, the counter is not advanced
        /// and the node is returned without image indices.
        /// </summary>
        private TreeNode CreateNavigationItem( string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath )
		{
            System.Reflection.Assembly thisAssembly = this.GetType().Assembly;

            TreeNode tnew = new TreeNode( Caption );
			tnew.Tag = Feature;

            try
            {
                ImageList1.Images.Add(Image.FromStream(thisAssembly.GetManifestResourceStream(iconResourcePath)));
				m_currentImageID++;
				tnew.ImageIndex=m_currentImageID;
				tnew.SelectedImageIndex=m_currentImageID;
            }
            catch ( Exception Ex )
            {
				Trace.WriteLine( "Can't read icon from resource stream:" + Ex.ToString() );
            }
			return tnew;
		}

		/// <summary>
		/// Rebuilds the whole tree inside BeginUpdate/EndUpdate. Every heading is tagged
		/// SECTION_ID, and every leaf is tagged with its feature.
		/// </summary>
		private void LoadFeatures()
		{
			this.tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();
			
			TreeNode Indicator = tvwSections.Nodes.Add("Indicator");
			Indicator.Tag = SECTION_ID;

            Indicator.Nodes.Add(CreateNavigationItem("Indicator Info", InterfaceHandler.IndicatorFeature.IndicatorInfo, "EVTADOR.Revolution.rev820.v314.Resources.LargeIcons.IndicatorInfoL.ico"));
			
            TreeNode Scale = tvwSections.Nodes.Add("Scale Configuration");
			Scale.Tag = SECTION_ID;
            Scale.Nodes.Add(CreateNavigationItem("Scale", InterfaceHandler.IndicatorFeature.Scales, "EVTADOR.Revolution.rev820.v314.Resources.LargeIcons.ScalesL.ico"));
            Scale.Nodes.Add(CreateNavigationItem("Calibration", InterfaceHandler.IndicatorFeature.Calibration, "EVTADOR.Revolution.rev820.v314.Resources.LargeIcons.CalibrationL.ico"));

            TreeNode Base = tvwSections.Nodes.Add("Base Configuration");
			Base.Tag = SECTION_ID;
            Base.Nodes.Add(CreateNavigationItem("Program", InterfaceHandler.IndicatorFeature.General, "EVTADOR.Revolution.rev820.v314.Resources.LargeIcons.GeneralL.ico"));
            Base.Nodes.Add(CreateNavigationItem("Comm Ports", InterfaceHandler.IndicatorFeature.Communications, "EVTADOR.Revolution.rev820.v314.Resources.LargeIcons.CommL.ico"));
            Base.Nodes.Add(CreateNavigationItem("Digital Inputs", InterfaceHandler.IndicatorFeature.DigitalIO, "EVTADOR.Revolution.rev820.v314.Resources.LargeIcons.DigioL.ico"));
            Base.Nodes.Add(CreateNavigationItem("Analog Outputs", InterfaceHandler.IndicatorFeature.AnalogOutput, "EVTADOR.Revolution.rev820.v314.Resources.LargeIcons.AnalogOutputL.ico"));

            TreeNode Stream = tvwSections.Nodes.Add("Stream Formatting");
			Stream.Tag = SECTION_ID;
            Stream.Nodes.Add(CreateNavigationItem("Stream Editor", InterfaceHandler.IndicatorFeature.StreamFormatting, "EVTADOR.Revolution.rev820.v314.Resources.LargeIcons.StreamEditorL.ico"));

            TreeNode Ticket = tvwSections.Nodes.Add("Ticket Formatting");
			Ticket.Tag = SECTION_ID;
            Ticket.Nodes.Add(CreateNavigationItem("Ticket Information", InterfaceHandler.IndicatorFeature.TicketInfo, "EVTADOR.Revolution.rev820.v314.Resources.LargeIcons.TicketInfoL.ico"));
            Ticket.Nodes.Add(CreateNavigationItem("Ticket Editor", InterfaceHandler.IndicatorFeature.TicketEditor, "EVTADOR.Revolution.rev820.v314.Resources.LargeIcons.TicketEditorL.ico"));

            TreeNode Setpoints = tvwSections.Nodes.Add("Setpoints");
			Setpoints.Tag = SECTION_ID;
            Setpoints.Nodes.Add(CreateNavigationItem("Setpoint Definition", InterfaceHandler.IndicatorFeature.SetpointDefinition, "EVTADOR.Revolution.rev820.v314.Resources.LargeIcons.SetpointL.ico"));
            Setpoints.Nodes.Add(CreateNavigationItem("Prompts", InterfaceHandler.IndicatorFeature.Prompts, "EVTADOR.Revolution.rev820.v314.Resources.LargeIcons.PromptsL.ico"));


			// Counts visible rows once everything is expanded: one for each section plus one for
			// each of its children.
			int I=0;
			foreach (TreeNode Section in tvwSections.Nodes)
			{
				I++;
				I+=Section.Nodes.Count;
			}

			// For example, 6 sections plus 12 features give 18 rows, and 18 × (16 + 2) = 324
			// pixels. Against the designer height of 240, the form and the tree both grow by 84.
			int TotalHeight=(tvwSections.ItemHeight+2)*I;

			int Diff=(TotalHeight-tvwSections.Height);
			if(Diff>0)
			{
				this.Size = new Size(this.Width,this.Height+Diff);
				tvwSections.Size=new System.Drawing.Size(tvwSections.Width,TotalHeight);
			}
			tvwSections.EndUpdate();
			// Expanding after EndUpdate shows every feature row, which matches the height computed
			// above.
			tvwSections.ExpandAll();
			

			// Scrolls back to the first heading, since expanding can leave the view scrolled down.
			tvwSections.Nodes[0].EnsureVisible();
		}
		#region Public Properties
		public InterfaceHandler.IndicatorFeature SelectedFeature
		{
			get
			{
				return m_feature;
			}
		}
		#endregion

		#region Private Event Handlers

		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Headings hold SECTION_ID, so selecting one disables OK and leaves m_feature at its
			// previous value.
			if ((int) e.Node.Tag!=SECTION_ID)
			{
				m_feature=(InterfaceHandler.IndicatorFeature) e.Node.Tag;
				btnOK.Enabled=true;
			}
			else
			{
				btnOK.Enabled=false;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a form shown modally closes it, and the caller receives this
			// value.
			this.DialogResult=DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult=DialogResult.Cancel;
		}

		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a heading does nothing. Double-clicking a feature confirms it like
			// OK, using the feature already stored by AfterSelect.
			if ((int) tvwSections.SelectedNode.Tag==SECTION_ID)
				return;
			this.DialogResult=DialogResult.OK;
			Close();
		}
		#endregion


	}
}

/*
 * Shows a modal "Go To Section" dialog that lists indicator features as a two-level tree and
 * reports the one the user picks. LoadFeatures builds the tree from section headers, each tagged
 * with the SECTION_ID sentinel, and from feature leaves that CreateNavigationItem tags with an
 * IndicatorFeature value and gives an icon from an embedded resource. The selection handlers read
 * a node's Tag to tell headers from features. They store the chosen feature in SelectedFeature and
 * close the dialog with DialogResult.OK, and only feature nodes can do this.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using EVTADOR.Revolution.rev1280.v305;

namespace EVTADOR.Revolution.rev1280.v305
{
	/// <summary>
	/// Summary description for GotoForm.
	/// </summary>
	public class GoToForm : Form
	{
		#region Constants
		/// <summary>
		/// Tag value that marks a header node; the handlers compare Tag against it to refuse
		/// headers as a choice.
		/// </summary>
		private const int SECTION_ID = -1;
		#endregion

		#region Data Members
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		#endregion

		#region Construction
		public GoToForm()
		{
			InitializeComponent();

			LoadFeatures();
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Builds a leaf whose Tag holds the feature and appends the resource icon to ImageList1,
		/// pointing the node's normal and selected image at the running counter. A failure while
		/// reading the icon is traced and the node is still returned, so a missing image never
		/// stops the tree from loading.
		/// </summary>
		private TreeNode CreateNavigationItem(string caption, InterfaceHandler.IndicatorFeature feature, string iconResourcePath)
		{
			Assembly asm = GetType().Assembly;

			TreeNode node = new TreeNode(caption);
			node.Tag = feature;

			try
			{
				Stream iconStream = asm.GetManifestResourceStream(iconResourcePath);
				if (iconStream != null)
					ImageList1.Images.Add(Image.FromStream(iconStream));

				// The counter starts at 0 and is incremented before use, so the first leaf created
				// gets image index 1, the next 2, and so on, in creation order.
				m_currentImageId++;
				node.ImageIndex = m_currentImageId;
				node.SelectedImageIndex = m_currentImageId;
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Can't read icon from resource stream:" + (ex == null ? (string)null : ex.ToString()));
			}

			return node;
		}

		/// <summary>
		/// Must run after InitializeComponent, since it uses tvwSections and ImageList1 and sizes
		/// the form from the designer's starting height.
		/// </summary>
		private void LoadFeatures()
		{
			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();

			TreeNode node;

			// Indicator Info
			node = tvwSections.Nodes.Add("Indicator");
			node.Tag = SECTION_ID;
			node.Nodes.Add(CreateNavigationItem("Indicator Info", InterfaceHandler.IndicatorFeature.IndicatorInfo, "EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.IndicatorInfoL.ico"));

			// Scales
			node = tvwSections.Nodes.Add("Scale Configuration");
			node.Tag = SECTION_ID;
			node.Nodes.Add(CreateNavigationItem("Scale", InterfaceHandler.IndicatorFeature.Scales, "EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.ScalesL.ico"));

			// Base Configuration
			node = tvwSections.Nodes.Add("Base Configuration");
			node.Tag = SECTION_ID;
			node.Nodes.Add(CreateNavigationItem("Program", InterfaceHandler.IndicatorFeature.General, "EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.GeneralL.ico"));
			node.Nodes.Add(CreateNavigationItem("Comm Ports", InterfaceHandler.IndicatorFeature.Communications, "EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.CommL.ico"));
			node.Nodes.Add(CreateNavigationItem("Digital Inputs", InterfaceHandler.IndicatorFeature.DigitalIo, "EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.DigioL.ico"));
			node.Nodes.Add(CreateNavigationItem("Analog Outputs", InterfaceHandler.IndicatorFeature.AnalogOutput, "EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.AnalogOutputL.ico"));

			// Streams
			node = tvwSections.Nodes.Add("Stream Formatting");
			node.Tag = SECTION_ID;
			node.Nodes.Add(CreateNavigationItem("Stream Editor", InterfaceHandler.IndicatorFeature.StreamFormatting, "EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.StreamEditorL.ico"));

			// DataBase
			node = tvwSections.Nodes.Add("Database Formatting");
			node.Tag = SECTION_ID;
			node.Nodes.Add(CreateNavigationItem("Database Schema", InterfaceHandler.IndicatorFeature.DatabaseSchema, "EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.TicketInfoL.ico"));
			node.Nodes.Add(CreateNavigationItem("Database Editor", InterfaceHandler.IndicatorFeature.DatabaseEditor, "EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.TicketEditorL.ico"));

			// tickets
			node = tvwSections.Nodes.Add("Ticket Formatting");
			node.Tag = SECTION_ID;
			node.Nodes.Add(CreateNavigationItem("Ticket Information", InterfaceHandler.IndicatorFeature.TicketInfo, "EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.TicketInfoL.ico"));
			node.Nodes.Add(CreateNavigationItem("Ticket Editor", InterfaceHandler.IndicatorFeature.TicketEditor, "EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.TicketEditorL.ico"));

			// setpoints
			node = tvwSections.Nodes.Add("Setpoints");
			node.Tag = SECTION_ID;
			node.Nodes.Add(CreateNavigationItem("Setpoint Definition", InterfaceHandler.IndicatorFeature.SetpointDefinition, "EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.SetpointL.ico"));
			

			// resize the form so the entire tree is displayed
			int itemCount = 0;
			// Counts one row per header plus its direct children, which is every row once
			// ExpandAll has run, because the tree is only two levels deep.
			foreach (TreeNode treeNode in tvwSections.Nodes)
			{
				itemCount++;
				itemCount += treeNode.Nodes.Count;
			}
			
			// Each row is given two pixels over ItemHeight. With ItemHeight 16 and 7 headers plus
			// 12 leaves, this gives 18 × 19 = 342, so the 240-pixel tree needs 102 more pixels.
			int treeHeight = (tvwSections.ItemHeight + 2) * itemCount;;
			int heightDiff = (treeHeight - tvwSections.Height);
			// The form only grows and never shrinks. The form and the tree get the same
			// difference, so the bottom-anchored buttons keep their gap below the tree.
			if (heightDiff > 0)
			{
				Size = new Size(Width, Height + heightDiff);
				tvwSections.Size = new Size(tvwSections.Width, treeHeight);
			}

			tvwSections.EndUpdate();

			tvwSections.ExpandAll();

			// Scrolls back to the first header, so the list opens at its top after expanding.
			tvwSections.Nodes[0].EnsureVisible();
		}
		#endregion



		#region Control Event Handlers
		/// <summary>
		/// Enables OK only while a feature leaf is selected. SelectedFeature keeps the last feature
		/// chosen even after a header is selected again.
		/// </summary>
		private void tvwSections_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if ((int)(e.Node.Tag) != SECTION_ID)
			{
				SelectedFeature = (InterfaceHandler.IndicatorFeature)e.Node.Tag;
				btnOK.Enabled = true;
			}
			else
			{
				btnOK.Enabled = false;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Double-clicking a feature leaf accepts it straight away. The feature was already stored
		/// by AfterSelect, which runs when the click selects the node.
		/// </summary>
		private void tvwSections_DoubleClick(object sender, EventArgs e)
		{
			if ((int)tvwSections.SelectedNode.Tag != SECTION_ID)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Valid only when the dialog returned OK; otherwise it may hold an earlier pick or the
		/// enum's default.
		/// </summary>
		public InterfaceHandler.IndicatorFeature SelectedFeature { get; private set; }
		#endregion



		#region Designer Code

		#region Windows Form Designer generated code

		#region Components
		private int m_currentImageId = 0;
		#endregion

		#region Initialization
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

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing components also disposes ImageList1, which was created with that
			// container.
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

		#endregion

		#endregion
	}
}

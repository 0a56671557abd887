/*
 * Shows a "Go To Section" tree whose header nodes are tagged SECTION_ID and whose leaf nodes are
 * tagged with an InterfaceHandler.IndicatorFeature. The constructor builds the tree and grows the
 * form until every row fits. Selecting a leaf stores its feature in SelectedFeature and enables
 * OK. Selecting a header disables OK. Double-clicking a leaf confirms the choice at once.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev320isplus
{
	/// <summary>
	/// Summary description for GoToForm.
	/// </summary>
	public class GoToForm : Form
	{
		#region constants
		/// <summary>
		/// Tag value that marks header nodes. The handlers cast a node's Tag to int and compare it
		/// with this value to tell headers from feature items.
		/// </summary>
		private const int SECTION_ID = -1;
		#endregion

		#region data
		/// <summary>
		/// Starts at 0 and is increased before each use, so the first icon that loads gets image
		/// index 1, the second gets 2, and so on.
		/// </summary>
		private int m_currentImageID;
		private InterfaceHandler.IndicatorFeature m_Feature;

		internal Button btnCancel;
		internal TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		private Container components = null;
		#endregion

		#region public methods
		public GoToForm()
		{
			InitializeComponent();
			LoadFeatures();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region properties
		/// <summary>
		/// Return the selected feature
		/// </summary>
		public InterfaceHandler.IndicatorFeature SelectedFeature
		{
			get{return m_Feature;}
		}		
		#endregion

		#endregion

		#region private methods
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
		/// Creates a leaf node tagged with the feature and tries to add its icon from an embedded
		/// resource. If the resource is missing or unreadable, the node keeps the tree's default
		/// image and is still returned.
		/// </summary>
		private TreeNode CreateNavigationItem(string caption, InterfaceHandler.IndicatorFeature feature, string iconResourcePath)
		{
			System.Reflection.Assembly execAssembly = this.GetType().Assembly;
			TreeNode newNode = new TreeNode(caption);

			newNode.Tag = feature;
			try
			{
				Stream smallIcoStream = execAssembly.GetManifestResourceStream(iconResourcePath);

				if (smallIcoStream != null)
				{
					ImageList1.Images.Add(Image.FromStream(smallIcoStream));
					// The counter moves only after Images.Add succeeds, so an icon that fails to
					// load does not shift the indexes of later icons.
					m_currentImageID++;
					newNode.ImageIndex = m_currentImageID;
					newNode.SelectedImageIndex = m_currentImageID;
				}
			}
			catch (Exception ex)
			{
				// Icon errors are only traced, so a bad icon never stops the dialog from being
				// built.
				System.Diagnostics.Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
			}

			return newNode;
		}

		/// <summary>
		/// Builds five headers with ten feature items under them, then sizes the tree so every row
		/// shows without scrolling.
		/// </summary>
		private void LoadFeatures()
		{			
			this.tvwSections.BeginUpdate();
			this.tvwSections.Nodes.Clear();
			// Add Indictator
			TreeNode rootNode = this.tvwSections.Nodes.Add("Indicator");
			rootNode.Tag = SECTION_ID;

			rootNode.Nodes.Add(CreateNavigationItem("Indicator Info",InterfaceHandler.IndicatorFeature.IndicatorInfo,"EVTADOR.Revolution.rev320isplus.Resources.LargeIcons.IndicatorInfoL.ico"));			
			//Scale Config
			TreeNode scaleNode = this.tvwSections.Nodes.Add("Scale Configuration");
			scaleNode.Tag = SECTION_ID;
			scaleNode.Nodes.Add(CreateNavigationItem("Scale",InterfaceHandler.IndicatorFeature.Scales,"EVTADOR.Revolution.rev320isplus.Resources.LargeIcons.ScalesL.ico"));
			scaleNode.Nodes.Add(CreateNavigationItem("Calibration",InterfaceHandler.IndicatorFeature.Calibration,"EVTADOR.Revolution.rev320isplus.Resources.LargeIcons.CalibrationL.ico"));

			// Base Config
			TreeNode baseNode = this.tvwSections.Nodes.Add("Base Configuration");
			baseNode.Tag = SECTION_ID;
			baseNode.Nodes.Add(CreateNavigationItem("Program",InterfaceHandler.IndicatorFeature.General,"EVTADOR.Revolution.rev320isplus.Resources.LargeIcons.GeneralL.ico"));
			baseNode.Nodes.Add(CreateNavigationItem("Comm Ports",InterfaceHandler.IndicatorFeature.Communications,"EVTADOR.Revolution.rev320isplus.Resources.LargeIcons.CommL.ico"));
			baseNode.Nodes.Add(CreateNavigationItem("Digital Inputs",InterfaceHandler.IndicatorFeature.DigitalIO,"EVTADOR.Revolution.rev320isplus.Resources.LargeIcons.DigioL.ico"));
			baseNode.Nodes.Add(CreateNavigationItem("Analog Outputs",InterfaceHandler.IndicatorFeature.AnalogOut,"EVTADOR.Revolution.rev320isplus.Resources.LargeIcons.AnalogOutputL.ico"));

			// Ticket Formatting
			TreeNode ticketNode = this.tvwSections.Nodes.Add("Ticket Formatting");
			ticketNode.Tag = SECTION_ID;
			ticketNode.Nodes.Add(CreateNavigationItem("Ticket Information",InterfaceHandler.IndicatorFeature.TicketInfo,"EVTADOR.Revolution.rev320isplus.Resources.LargeIcons.TicketInfoL.ico"));
			ticketNode.Nodes.Add(CreateNavigationItem("Ticket Editor",InterfaceHandler.IndicatorFeature.TicketEditor,"EVTADOR.Revolution.rev320isplus.Resources.LargeIcons.TicketEditorL.ico"));

			// Setpoints
			TreeNode spNode = this.tvwSections.Nodes.Add("Setpoints");
			spNode.Tag = SECTION_ID;
			spNode.Nodes.Add(CreateNavigationItem("Setpoint Definition",InterfaceHandler.IndicatorFeature.Setpoints,"EVTADOR.Revolution.rev320isplus.Resources.LargeIcons.SetpointL.ico"));

			int numTreeEntries = 0;
			int currentHeight = 0;
			int difference = 0;

			// Counts each header plus its direct children, which covers every node because the
			// tree is only two levels deep.
			foreach (TreeNode aNode in this.tvwSections.Nodes)
			{
				numTreeEntries++;

				numTreeEntries = numTreeEntries + aNode.Nodes.Count;
			}

			// Example: 15 rows × (16 + 2) = 270 against the designed height of 240, giving a
			// difference of 30. The form and the tree both grow by 30.
			currentHeight = (this.tvwSections.ItemHeight + 2) * numTreeEntries;
			difference = currentHeight - this.tvwSections.Height;

			if (difference > 0)
			{
				this.Size = new Size(this.Width, this.Height + difference);
				this.tvwSections.Size = new Size(this.tvwSections.Width, currentHeight);
			}

			this.tvwSections.EndUpdate();
			this.tvwSections.ExpandAll();
			// Scrolls back to the first header after ExpandAll.
			this.tvwSections.Nodes[0].EnsureVisible();
		}
		#endregion

		#region event handlers
		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Only feature items enable OK, so the dialog cannot be confirmed on a header.
			// m_Feature keeps the last feature that was selected.
			if((int)e.Node.Tag != SECTION_ID)
			{
				m_Feature = (InterfaceHandler.IndicatorFeature)e.Node.Tag;
				this.btnOK.Enabled = true;
			}
			else
			{
				this.btnOK.Enabled = false;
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

		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			// Don't allow double click on section headers
			if(this.tvwSections.SelectedNode == null || (int)this.tvwSections.SelectedNode.Tag == SECTION_ID)
				return;

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion

	}
}

/*
 * Shows a dialog with a tree of configuration features grouped under section headings, and reports
 * which feature the user picked. LoadFeatures builds the tree during construction, tagging heading
 * nodes with SECTION_ID and leaf nodes with their feature value. Selecting a leaf records its
 * feature and enables OK, while selecting a heading disables OK. The caller shows the dialog,
 * checks for DialogResult.OK, then reads SelectedFeature.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;

namespace EVTADOR.Revolution.rev510 
{
	public class GoToForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag that marks heading nodes; the handlers compare each node's tag, cast to int, against
		/// it to tell headings from features.
		/// </summary>
		private const int			SECTION_ID		= -1;
		/// <summary>
		/// Index of the last icon added to ImageList1; it starts at 0 and is incremented before
		/// use, so the first added icon gets index 1.
		/// </summary>
		private int					m_currentImageID;
		private InterfaceHandler.IndicatorFeature m_Feature;

		// The Go To Form contains the following Controls
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ImageList ImageList1;
		// Required designer variable.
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
			this.components					= new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GoToForm));
			this.btnCancel					= new System.Windows.Forms.Button();
			this.tvwSections				= new System.Windows.Forms.TreeView();
			this.btnOK						= new System.Windows.Forms.Button();
			this.ImageList1					= new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			
			// btnCancel
			this.btnCancel.Anchor			= System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.ImeMode			= System.Windows.Forms.ImeMode.NoControl;
			this.btnCancel.Location			= new System.Drawing.Point(136, 256);
			this.btnCancel.Name				= "btnCancel";
			this.btnCancel.Size				= new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex			= 2;
			this.btnCancel.Text				= "&Cancel";
			this.btnCancel.Click			+= new System.EventHandler(this.btnCancel_Click);

			// tvwSections
			this.tvwSections.ImageList		= this.ImageList1;
			this.tvwSections.Indent			= 19;
			this.tvwSections.ItemHeight		= 16;
			this.tvwSections.Location		= new System.Drawing.Point(8, 8);
			this.tvwSections.Name			= "tvwSections";
			this.tvwSections.Size			= new System.Drawing.Size(232, 240);
			this.tvwSections.TabIndex		= 0;
			this.tvwSections.DoubleClick	+= new System.EventHandler(this.tvwSections_DoubleClick);
			this.tvwSections.AfterSelect	+= new System.Windows.Forms.TreeViewEventHandler(this.tvwSections_AfterSelect);
			
			// btnOK
			this.btnOK.Anchor				= System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOK.Enabled				= false;
			this.btnOK.ImeMode				= System.Windows.Forms.ImeMode.NoControl;
			this.btnOK.Location				= new System.Drawing.Point(40, 256);
			this.btnOK.Name					= "btnOK";
			this.btnOK.Size					= new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex				= 1;
			this.btnOK.Text					= "&OK";
			this.btnOK.Click				+= new System.EventHandler(this.btnOK_Click);
			
			// ImageList1
			this.ImageList1.ColorDepth		= System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ImageList1.ImageSize		= new System.Drawing.Size(16, 16);
			this.ImageList1.ImageStream		= ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
			this.ImageList1.TransparentColor= System.Drawing.Color.Transparent;
			
			// GoToForm
			this.AutoScaleBaseSize			= new System.Drawing.Size(5, 14);
			this.ClientSize					= new System.Drawing.Size(250, 286);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.btnCancel, 
																		   this.tvwSections, 
																		   this.btnOK});
			this.Font						= new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle			= System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox				= false;
			this.MinimizeBox				= false;
			this.Name						= "GoToForm";
			this.ShowInTaskbar				= false;
			this.StartPosition				= System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text						= "Go To Section";
			this.ResumeLayout(false);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Creates a leaf node tagged with its feature and loads its icon from an embedded
		/// resource. If loading fails, the error is traced, the counter is not advanced, and the
		/// node gets no icon index of its own.
		/// </summary>
		private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string  iconResourcePath)
		{
			Assembly currentAssembly = this.GetType().Assembly;

			// Each element in the TreeView will have a text caption and a link to a feature
			TreeNode node	= new TreeNode(Caption);
			node.Tag		= Feature;
		
			// Icons are read from the containing assembly's embedded resources
			try 
			{
				ImageList1.Images.Add(Image.FromStream(currentAssembly.GetManifestResourceStream(iconResourcePath)));
				m_currentImageID++;
				node.ImageIndex = m_currentImageID;
				node.SelectedImageIndex = m_currentImageID;

			}
			catch (Exception ex) 
			{
				Trace.WriteLine ( "Can't read icon from resource stream:" + ex.ToString() );
			}
			return node;
		}

		private void LoadFeatures()
		{
			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();

			// section: IndicatorInfo
			TreeNode nodeInd		= tvwSections.Nodes.Add ( "Indicator" );
			nodeInd.Tag				= (Object)SECTION_ID;
			nodeInd.Nodes.Add ( CreateNavigationItem ( "Indicator Info", InterfaceHandler.IndicatorFeature.eIndicatorInfo, "EVTADOR.rev510.Resources.LargeIcons.IndicatorInfoL.ico" ) );
			
			// section: ScaleConfig
			TreeNode nodeScl		= tvwSections.Nodes.Add ( "Scale Configuration" );
			nodeScl.Tag				= (Object)SECTION_ID;
			nodeScl.Nodes.Add ( CreateNavigationItem ( "Scale",				InterfaceHandler.IndicatorFeature.eScales,		"EVTADOR.rev510.Resources.LargeIcons.ScalesL.ico" ) );
			nodeScl.Nodes.Add ( CreateNavigationItem ( "Calibration",		InterfaceHandler.IndicatorFeature.eCalibration,	"EVTADOR.rev510.Resources.LargeIcons.CalibrationL.ico" ) );

			// section: BaseConfig
			TreeNode nodeBase		= tvwSections.Nodes.Add ( "Base Configuration" );
			nodeBase.Tag			= (Object)SECTION_ID;
			nodeBase.Nodes.Add ( CreateNavigationItem ( "Program",			InterfaceHandler.IndicatorFeature.eGeneral,			"EVTADOR.rev510.Resources.LargeIcons.GeneralL.ico" ) );
			nodeBase.Nodes.Add ( CreateNavigationItem ( "Comm Ports",		InterfaceHandler.IndicatorFeature.eCommunications,	"EVTADOR.rev510.Resources.LargeIcons.CommL.ico" ) );
			nodeBase.Nodes.Add ( CreateNavigationItem ( "Digital Inputs",	InterfaceHandler.IndicatorFeature.eDigitalIO,		"EVTADOR.rev510.Resources.LargeIcons.DigioL.ico" ) );
			nodeBase.Nodes.Add ( CreateNavigationItem ( "Analog Outputs",	InterfaceHandler.IndicatorFeature.eAnalogOut,		"EVTADOR.rev510.Resources.LargeIcons.AnalogOutputL.ico" ) );

			// section: TicketFormat
			TreeNode nodeTicket		= tvwSections.Nodes.Add ( "Ticket Formatting" );
			nodeTicket.Tag			= (Object)SECTION_ID;
			nodeTicket.Nodes.Add ( CreateNavigationItem ( "Ticket Information", InterfaceHandler.IndicatorFeature.eTicketInfo,	"EVTADOR.rev510.Resources.LargeIcons.TicketInfoL.ico" ) );
			nodeTicket.Nodes.Add ( CreateNavigationItem ( "Ticket Editor",		InterfaceHandler.IndicatorFeature.eTicketEditor,	"EVTADOR.rev510.Resources.LargeIcons.TicketEditorL.ico" ) );

			// Counts every row: each heading plus its children. With four headings and nine leaves
			// that is 13 rows, so the needed height is (16 + 2) × 13 = 234, under the designer
			// height of 240, and no resize happens.
			int itemCount = 0;
			foreach (TreeNode node in tvwSections.Nodes)
			{
				itemCount++;			// section heading
				itemCount += node.Nodes.Count; // navigation icons
			}

			// calculate the height of the TreeView. 2 for padding
			int nFullHeight = (tvwSections.ItemHeight + 2) * itemCount;
			int nDifference = nFullHeight - tvwSections.Height;
			// Only grows the form and tree; a shorter list leaves the designer size in place.
			if (nDifference > 0)
			{
				this.Size		= new Size(this.Width, this.Height + nDifference);
				tvwSections.Size = new Size(tvwSections.Width, nFullHeight);
			}

			tvwSections.EndUpdate();
			// Expanding after EndUpdate shows every leaf, and EnsureVisible scrolls back to the
			// first heading.
			tvwSections.ExpandAll();
			tvwSections.Nodes[0].EnsureVisible();
		}
		#endregion
		
		#region Event Handlers
		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Selecting a heading disables OK but leaves m_Feature holding the last leaf chosen.
			if ( ((int)e.Node.Tag) != SECTION_ID ) // filter out the heading nodes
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
			this.DialogResult = DialogResult.OK;
			// form may now be closed by the caller
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			// form may now be closed by the caller
		}
		
		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{	
			// Double-clicking a leaf accepts it at once, since AfterSelect has already stored its
			// feature; double-clicks on headings are ignored.
			if ( ((int)tvwSections.SelectedNode.Tag) == SECTION_ID ) 
			{
				// this is the section heading click
				return;
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Holds the last leaf selected. It is meaningful only after DialogResult.OK, because
		/// otherwise it may still be the field's default value.
		/// </summary>
		public InterfaceHandler.IndicatorFeature SelectedFeature
		{
			get {  return m_Feature; }
		}
		#endregion

	}
		
}

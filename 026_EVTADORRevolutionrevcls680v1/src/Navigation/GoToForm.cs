using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Xml.Schema;

namespace EVTADOR.Revolution.revcls680.v1.Navigation
{
    /// <summary>
	/// Summary description for GotoForm.
	/// </summary>
    public partial class GoToForm : System.Windows.Forms.Form
    {
        #region embedded system.windows.form generated code

        /// <summary>
        /// Tag for header nodes, which have no page. Every IndicatorFeature used as a tag must
        /// differ from -1, or its node would behave as a header.
        /// </summary>
        private const int SECTION_ID = -1;
        private int m_currentImageID;
        private IndicatorFeature m_feature;

		#region event handlers

        private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
               
		#endregion

		private TreeNode CreateNavigationItem(string Caption, IndicatorFeature Feature, string iconResourcePath)
		{
			System.Reflection.Assembly myAssembly  = this.GetType().Assembly;
			TreeNode returnVal = new TreeNode(Caption);
			returnVal.Tag = Feature;
			try
			{
				// When the resource name is not found, the stream is null and Image.FromStream
				// throws, so the node keeps the default image.
				ImageList1.Images.Add(Image.FromStream(myAssembly.GetManifestResourceStream(iconResourcePath)));
				// The counter is bumped before use, so the first icon added here gets index 1. A
				// failed load leaves the counter unchanged.
				m_currentImageID++;
				returnVal.ImageIndex = m_currentImageID;
				returnVal.SelectedImageIndex = m_currentImageID;
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
			}
			return returnVal;
		}

		private void LoadFeatures()
		{
			TreeNode currentNode;
	
			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();
			
			currentNode = tvwSections.Nodes.Add("Indicator");
			currentNode.Tag = SECTION_ID;

			currentNode.Nodes.Add(CreateNavigationItem("Indicator Info", IndicatorFeature.IndicatorInfo, "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.IndicatorInfoL.ico"));

            int numberOfNodes = 0;
			int treeviewHeight;
			int heightDifference;

			// Counts top-level nodes and their direct children only. Deeper levels are not
			// counted.
			foreach (TreeNode n in tvwSections.Nodes)
			{
				numberOfNodes++;
				numberOfNodes += n.Nodes.Count;
			}

			// With ItemHeight 16 and the two nodes built here, (16 + 2) * 2 = 36, which is below
			// the 240 designer height, so nothing is resized.
			treeviewHeight = (tvwSections.ItemHeight + 2) * numberOfNodes;
			heightDifference = treeviewHeight -tvwSections.Height;
			//if the current height of the Tree View is less than needed 
			//enlarge both the form and the tree view 
			if (heightDifference > 0)
			{
				
				
				this.Size = new Size(this.Width, this.Height + heightDifference);
				
				
				tvwSections.Size = new Size(tvwSections.Width, treeviewHeight);
			}

			tvwSections.EndUpdate();

			
			tvwSections.ExpandAll();
			tvwSections.Nodes[0].EnsureVisible();

		}

		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			//if the selected item is not a caption, enable the OK button and save
			//the indicator feature.  Else disable OK
			if ((int) e.Node.Tag != SECTION_ID)
			{
				m_feature = (IndicatorFeature) e.Node.Tag;
				this.btnOK.Enabled = true;
			}
			else
			{
				this.btnOK.Enabled = false;
			}
		}

		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			//if the selected item is not a header fire the OK event.  Else return.
			if (tvwSections.SelectedNode == null || (int) tvwSections.SelectedNode.Tag == SECTION_ID)
				return;

			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
        #endregion

        /// <summary>
 		/// Gets the user's selected indicator feature;
		/// </summary>
		public IndicatorFeature SelectedFeature
		{
			get
			{
				return m_feature;
			}
		}
		   
		#region Constructor/destructor

        /// <summary>
		/// Creates a new instance of the <see cref="GoToForm">GoToForm</see> class
		/// </summary>
        public GoToForm() : base()
		{
			InitializeComponent();			
			//load the goto information
			LoadFeatures();
        }
           
		#endregion		

    }
}

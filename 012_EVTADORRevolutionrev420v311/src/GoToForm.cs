/*
 * Shows a dialog with a two-level tree of configuration sections so the user can pick one feature
 * to jump to. Category nodes carry a sentinel tag and can't be chosen, while leaf nodes carry an
 * indicator feature in their Tag. Selecting a leaf enables OK and records its feature for
 * SelectedFeature. The constructor builds the tree and grows the form so the fully expanded tree
 * needs no scrolling.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using EVTADOR.Windows.Forms;

namespace EVTADOR.Revolution.rev420.v311
{
	/// <summary>
	/// Dialog that lets the user jump to a configuration section.
	/// </summary>
    public class GoToForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Tag value that marks a category node; leaves hold an IndicatorFeature instead, and the
        /// event handlers compare against this value to tell the two apart.
        /// </summary>
        private const int SECTION_ID = -1;
        /// <summary>
        /// Incremented before use, so the first icon read successfully gets index 1; a failed read
        /// leaves the counter unchanged.
        /// </summary>
        private int m_currentImageID = 0;
        /// <summary>
        /// Keeps the feature of the last leaf selected; selecting a category afterwards disables OK
        /// but leaves this value in place.
        /// </summary>
        private InterfaceHandler.IndicatorFeature m_Feature;

        #region Windows Form Designer generated code
        internal EVTADOR.Windows.Forms.ThemedButton btnCancel;
        internal System.Windows.Forms.TreeView tvwSections;
        internal EVTADOR.Windows.Forms.ThemedButton btnOK;
        internal System.Windows.Forms.ImageList ImageList1;
        private System.ComponentModel.IContainer components;
        #endregion

        public GoToForm() {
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
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GoToForm));
            this.btnCancel = new EVTADOR.Windows.Forms.ThemedButton();
            this.tvwSections = new System.Windows.Forms.TreeView();
            this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnOK = new EVTADOR.Windows.Forms.ThemedButton();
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
        /// Makes a leaf node tagged with the feature and tries to add its icon from an embedded
        /// resource. If the resource can't be read, the failure is traced and the node is still
        /// returned, without its own image index.
        /// </summary>
        private TreeNode CreateNavigationItem(string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath) {
            Assembly currAssembly = this.GetType().Assembly;
            TreeNode resultNode = new TreeNode(Caption);
        
            resultNode.Tag = Feature;
            try {
                ImageList1.Images.Add(Image.FromStream(currAssembly.GetManifestResourceStream(iconResourcePath)));
                ++m_currentImageID;
                resultNode.ImageIndex = m_currentImageID;
                resultNode.SelectedImageIndex = m_currentImageID;
            }
            catch (Exception ex) {
                Trace.WriteLine("Can't read icon from resource stream:" + ex.ToString());
            }
            return resultNode;
        }


        private void LoadFeatures() {
            // Indicator Category
            tvwSections.BeginUpdate();
            // The tree is rebuilt from scratch, so calling this again never produces duplicate
            // nodes.
            tvwSections.Nodes.Clear();
            TreeNode nodeCategory = tvwSections.Nodes.Add("Indicator");
            // Every category gets the sentinel tag so it can't be returned as a feature.
            nodeCategory.Tag = SECTION_ID;
            nodeCategory.Nodes.Add(CreateNavigationItem  ("Indicator Info", 
                                    InterfaceHandler.IndicatorFeature.eIndicatorInfo,
                                    "EVTADOR.Revolution.rev420.v311.Resources.LargeIcons.IndicatorInfoL.ico"));

            // Scale Configuration
            nodeCategory = tvwSections.Nodes.Add("Scale Configuration");
            nodeCategory.Tag = SECTION_ID;
            nodeCategory.Nodes.Add(CreateNavigationItem  ("Scale", 
                                     InterfaceHandler.IndicatorFeature.eScales,
                                     "EVTADOR.Revolution.rev420.v311.Resources.LargeIcons.ScalesL.ico"));
            nodeCategory.Nodes.Add(CreateNavigationItem  ("Calibration", 
                                     InterfaceHandler.IndicatorFeature.eCalibration,
                                     "EVTADOR.Revolution.rev420.v311.Resources.LargeIcons.CalibrationL.ico"));

            // Base Configuration
            nodeCategory = tvwSections.Nodes.Add("Base Configuration");
            nodeCategory.Tag = SECTION_ID;
            nodeCategory.Nodes.Add(CreateNavigationItem(
                "Program", 
                InterfaceHandler.IndicatorFeature.eGeneral,
                "EVTADOR.Revolution.rev420.v311.Resources.LargeIcons.GeneralL.ico"));

            nodeCategory.Nodes.Add(CreateNavigationItem  ("Comm Ports", 
                                        InterfaceHandler.IndicatorFeature.eCommunications,
                                        "EVTADOR.Revolution.rev420.v311.Resources.LargeIcons.CommL.ico"));
            nodeCategory.Nodes.Add(CreateNavigationItem  ("Digital Inputs", 
                                        InterfaceHandler.IndicatorFeature.eDigitalIO,
                                        "EVTADOR.Revolution.rev420.v311.Resources.LargeIcons.DigioL.ico"));
            nodeCategory.Nodes.Add(CreateNavigationItem  ("Analog Outputs", 
                                     InterfaceHandler.IndicatorFeature.eAnalogOut,
                                        "EVTADOR.Revolution.rev420.v311.Resources.LargeIcons.AnalogOutputL.ico"));

            // Ticket Formatting
            nodeCategory = tvwSections.Nodes.Add("Ticket Formatting");
            nodeCategory.Tag = SECTION_ID;
            nodeCategory.Nodes.Add(CreateNavigationItem  ("Ticket Information", 
                                   InterfaceHandler.IndicatorFeature.eTicketInfo,
                                   "EVTADOR.Revolution.rev420.v311.Resources.LargeIcons.TicketInfoL.ico"));
            nodeCategory.Nodes.Add(CreateNavigationItem  ("Ticket Editor", 
                                   InterfaceHandler.IndicatorFeature.eTicketEditor,
                                   "EVTADOR.Revolution.rev420.v311.Resources.LargeIcons.TicketEditorL.ico"));

            // Setpoints
            nodeCategory = tvwSections.Nodes.Add("Setpoints");
            nodeCategory.Tag = SECTION_ID;
            nodeCategory.Nodes.Add(CreateNavigationItem  ("Setpoint Definition", 
                                     InterfaceHandler.IndicatorFeature.eSetpointDefinition,
                                     "EVTADOR.Revolution.rev420.v311.Resources.LargeIcons.SetpointL.ico"));

            // Count the tree nodes and use the formula:  (16 + 2) * c as the height.
            int c = 0;
            // Counts the top-level nodes and their direct children only, which covers the whole
            // tree while it stays two levels deep.
            foreach (TreeNode childNode in tvwSections.Nodes) {
                c++;  // Add the count of the child item.
                c += childNode.Nodes.Count;  // Add the count of the child's child items.
            }

            // Calculate height: 16 (node height) + 2 (padding)
            int treeHeight = (tvwSections.ItemHeight + 2) * c;

            // Add the difference between this height and the current treeview height to the form height.  
            // This way we don't need to scroll on the treeview.
            int controlHeightTruncation = treeHeight - tvwSections.Height;
            // With five categories and ten leaves, c is 15, giving (16 + 2) * 15 = 270; against
            // the designer height of 240, the form and the tree both grow by 30 pixels. The form
            // only grows: a shorter tree leaves both sizes alone.
            if (controlHeightTruncation > 0) {
                this.Size = new System.Drawing.Size(this.Width, this.Height + controlHeightTruncation);
                tvwSections.Size = new System.Drawing.Size(tvwSections.Width, treeHeight);
            }

            tvwSections.EndUpdate();
            // Expanding after EndUpdate shows every leaf, and EnsureVisible then scrolls back to
            // the first category.
            tvwSections.ExpandAll();
            tvwSections.Nodes[0].EnsureVisible();
        }

		/// <summary>
		/// A leaf stores its feature and enables OK; a category disables OK so a heading can't be
		/// confirmed.
		/// </summary>
		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
            if ((int)e.Node.Tag != SECTION_ID) {
				// Enable OK
                m_Feature = (InterfaceHandler.IndicatorFeature)e.Node.Tag;
				btnOK.Enabled = true;
			}
			else {
				// Disable OK
    			btnOK.Enabled = false;
			}
		}

        /// <summary>
        /// When the form is shown modally, setting DialogResult closes it, and the caller then
        /// reads SelectedFeature.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e) {
            this.DialogResult = DialogResult.OK;
		}


        private void btnCancel_Click(object sender, System.EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
		}


        /// <summary>
        /// A double-click on a category does nothing here; on a leaf it confirms the feature
        /// already stored by AfterSelect and closes the dialog.
        /// </summary>
        private void tvwSections_DoubleClick(object sender, System.EventArgs e) {
            // Return ok if it's a valid selection.
            if ((int)this.tvwSections.SelectedNode.Tag == SECTION_ID)
                return;  // Do nothing and allow user to choose "Cancel".

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        
        /// <summary>
        /// Meaningful after the dialog returns OK; if no leaf was ever selected, it holds the
        /// enum's default value.
        /// </summary>
        public InterfaceHandler.IndicatorFeature SelectedFeature {
            get { return m_Feature; }
        }
    }
}

/*
 * Presents a modal picker of setpoint types under two fixed branches and reports the chosen
 * machine type through SelectedSetpointType. The constructor fills the description table before
 * building the tree, because selecting a node looks up its tag in that table to fill the
 * description label. A type is accepted only when setpoint #1's SP.KIND command lists it as a
 * machine-readable value. Acceptance stores the type and sets DialogResult to OK, which closes the
 * dialog. Double-clicking a node goes through the same check, and Cancel leaves the stored type at
 * its initial OFF.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev480.v311.Setpoints
{
	/// <summary>
	/// Dialog for choosing the type of setpoint to add.
	/// </summary>
	public class SetpointAddForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Used both as the branch text and as the branch node's tag, so it is also the key of that
		/// branch's description.
		/// </summary>
		private string BATCH_SPTS = "Batch Control Setpoints";
        /// <summary>
        /// Maps node tags (machine type names and the two branch titles) to the text shown in
        /// lblDescription.
        /// </summary>
        private Hashtable m_descriptions = new Hashtable();
		/// <summary>
		/// Returned by SelectedSetpointType and stays OFF unless an accepted selection replaces it,
		/// so a cancelled dialog reports OFF.
		/// </summary>
		private string m_selectedType = "OFF";
		private SetpointCollection m_setpoints;
		private string WEIGHT_SPTS = "Weight Setpoints";
        internal System.Windows.Forms.TreeView treeView1;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnAdd;
        internal EVTADOR.Revolution.Library.GradientLabel lblDescription;
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public SetpointAddForm(SetpointCollection setpoints)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_setpoints = setpoints;
			// Must run before LoadControls, because AfterSelect indexes m_descriptions and calls
			// ToString on the result, which throws if the tag has no entry.
			LoadDescriptions();
			LoadControls();
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
            if (treeView1.SelectedNode != null)
            {
                // Tags are machine values such as GROSS or -NET, or a branch title for the two
                // heading nodes.
                string setpointType = ((TreeNode)treeView1.SelectedNode).Tag.ToString();
                // The allowed values are read from setpoint #1's SP.KIND; GetSetpoint(1) is always
                // in range.
                EVTADOR.Revolution.rev480.v311.Base.SerialCommandList scl = (EVTADOR.Revolution.rev480.v311.Base.SerialCommandList)m_setpoints.GetSetpoint(1)["SP.KIND"];
                // If the type is not listed, the click does nothing and the dialog stays open.
                if (scl.ParameterList.IsMachineReadablePresent(setpointType))
                {
                    m_selectedType = setpointType;
                    // Setting DialogResult on a form shown modally closes it.
                    DialogResult = DialogResult.OK;
                }
            }
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private TreeNode CreateTreeNode(string text, string setpointType)
		{
			// The tag carries the value that btnAdd_Click later reads and that is also used as the
			// description key.
			return new TreeNode(text) {Tag = setpointType};
		}

		private bool LoadControls()
		{
			try
			{
				// BeginUpdate stops repainting while nodes are added, and the finally block makes
				// sure EndUpdate runs even if building fails.
				treeView1.BeginUpdate();
                try
                {
                    treeView1.Nodes.Clear();
                    TreeNode weightBranch = CreateTreeNode(WEIGHT_SPTS, WEIGHT_SPTS);
                    treeView1.Nodes.Add(weightBranch);

                    TreeNode subBranch = CreateTreeNode("Gross Setpoint", "GROSS");
                    weightBranch.Nodes.Add(subBranch);
                    // Gross is the initial selection, so the description label and the Add button
                    // start on that type.
                    treeView1.SelectedNode = subBranch;

                    weightBranch.Nodes.Add(CreateTreeNode("Net Setpoint", "NET"));
                    weightBranch.Nodes.Add(CreateTreeNode("Negative Gross Setpoint", "-GROSS"));
                    weightBranch.Nodes.Add(CreateTreeNode("Negative Net Setpoint", "-NET"));

                    TreeNode batchBranch = CreateTreeNode(BATCH_SPTS, BATCH_SPTS);
                    treeView1.Nodes.Add(batchBranch);
                    batchBranch.Nodes.Add(CreateTreeNode("Delay Setpoint", "DELAY"));
                }
                finally
                {
                    // Expanding all nodes pairs with BeforeCollapse, which refuses every collapse,
                    // so all types stay visible.
                    treeView1.ExpandAll();
                    treeView1.EndUpdate();
                }
			}
			catch(Exception ex)
			{
				// Failures are only traced; the method returns true either way, and the tree may
				// be only partly built.
				Trace.WriteLine("Error building setpoint types tree: " + ex.ToString());
			}
			return true;
		}

        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                lblDescription.Text = 
                    m_descriptions[treeView1.SelectedNode.Tag.ToString()].ToString();
                btnAdd.Enabled = true;
            }
        }

        private void treeView1_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // Cancelling every collapse keeps both branches open for the life of the form.
            e.Cancel = true;
        }

        private void treeView1_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-click reuses the Add path, including its SP.KIND check.
            if (btnAdd.Enabled)
                btnAdd_Click(null, new EventArgs());
        }

		/// <summary>
		/// Hashtable.Add throws ArgumentException on a duplicate key, so a second call on the same
		/// form throws.
		/// </summary>
		public void LoadDescriptions()
		{
            m_descriptions.Add("OFF",
                "Inactive Setpoint");
            m_descriptions.Add("GROSS",
                "Performs functions based on the gross weight. The target weight entered is considered a positive gross weight.");
            m_descriptions.Add("NET",
                "Performs functions based on the net weight. The target weight entered is considered a positive net weight value.");
            m_descriptions.Add("-GROSS",
                "Performs functions based on the gross weight. The target weight entered is considered a negative gross weight.");
            m_descriptions.Add("-NET",
                "Performs functions based on the net weight. The target weight entered is considered a negative net weight value.");
            m_descriptions.Add("DELAY",
                "Delays the batch sequence from continuing on until the specified number of seconds has elapsed");
            m_descriptions.Add(WEIGHT_SPTS,
                "Weight setpoints trip when a weight reaches a set value");
            m_descriptions.Add(BATCH_SPTS,
                "Batch control setpoints keep their assigned digital output ON until the their associated condition is met");
        }

        public string SelectedSetpointType
        {
            get { return m_selectedType; }
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblDescription = new EVTADOR.Revolution.Library.GradientLabel();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(8, 8);
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.ShowRootLines = false;
            this.treeView1.Size = new System.Drawing.Size(296, 368);
            this.treeView1.TabIndex = 0;
            this.treeView1.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCollapse);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(328, 352);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(328, 256);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(96, 32);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "&Add Setpoint";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblDescription.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblDescription.ColorLeft = System.Drawing.Color.White;
            this.lblDescription.ColorRight = System.Drawing.Color.OldLace;
            this.lblDescription.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblDescription.EnableColorBorder = true;
            this.lblDescription.EnableGradient = true;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(8, 384);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(432, 72);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // SetpointAddForm
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(448, 466);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.treeView1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetpointAddForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Setpoint";
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

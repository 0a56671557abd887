// From 030_EVTADORRevolutionrev680v1/src/Setpoints/SetpointAddForm.cs (rev680.v1), namespace renamed.
// Taken from 081 rev882d.v1 (Setpoints/SetpointAddForm.cs), its namespace renamed to rev680.v1: the v1 SetpointsControl's New button shows it and no rev680 part holds it.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using EVTADOR.Revolution.rev682.v114;
using EVTADOR.Revolution.rev682.v114.Base;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev682.v114.Setpoints
{
	/// <summary>
	/// Dialog for choosing the kind of a new setpoint from a two-level tree. For kinds that
	/// setpoint 1 reports as relative, the user also picks an existing active setpoint to be
	/// relative to. Callers read SelectedSetpointType and RelativeTo after OK.
	/// </summary>
	public class SetpointAddForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Setpoint 1 of this collection is the reference for which kinds are accepted and which
		/// are relative. The whole collection fills the relative list.
		/// </summary>
		private SetpointCollection m_setpoints;
		/// <summary>
		/// These captions are used as node text, as the Tag of group nodes and as description keys,
		/// so each must be spelled the same in all those places.
		/// </summary>
		private string BATCH_SPTS = "Batch Control Setpoints";
		private string STANDARD_SPTS = "Standard Setpoints";
		
        private string CONDITIONAL_SPTS = "Conditional Setpoints";
		private string OVERLAP_SPTS = "Overlapped Operation Setpoints";
		private string WEIGHT_SPTS = "Weight Setpoints";

		/// <summary>
		/// Maps each node Tag to the text shown under the tree. Every Tag in the tree needs an
		/// entry, since a missing key gives null and the ToString in AfterSelect would throw.
		/// </summary>
		private Hashtable m_descriptions = new Hashtable();
		/// <summary>
		/// The part of the chosen list entry before its first space with any '#' removed, or empty
		/// when nothing is picked.
		/// </summary>
		private string m_relativeTo = string.Empty;
		/// <summary>
		/// Stays "OFF" unless Add accepts a kind.
		/// </summary>
		private string m_selectedType = "OFF";

		internal System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.ListBox lstRelative;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.Button btnAdd;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		internal EVTADOR.Revolution.Library.GradientLabel lblDescription;
		internal System.Windows.Forms.Label lblRelative;

		#region Public properties
		public string RelativeTo
		{
			get{return m_relativeTo;}
		}
		public string SelectedSetpointType
		{
			get{return m_selectedType;}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// The collection is stored first because LoadControls reads it. Descriptions are loaded
		/// before the tree so lookups by node Tag can find their entries.
		/// </summary>
		public SetpointAddForm( SetpointCollection setpoints )
		{
			InitializeComponent();
			m_setpoints = setpoints;
			LoadDescriptions();
			LoadControls();
		}
		#endregion
		#region Event Handlers
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			if (treeView1.SelectedNode != null)
			{
				string kind = treeView1.SelectedNode.Tag.ToString();
                // Setpoint 1's SP.KIND list decides whether the kind is accepted. Group nodes
                // carry their caption as Tag, so selecting one goes through the same check, and a
                // failed check leaves the dialog open with no message.
                SerialCommandList nowList = (SerialCommandList)(m_setpoints.GetSetpoint(1))["SP.KIND"];

                if (nowList.ParameterList.IsMachineReadablePresent(kind))
				{
					m_selectedType = kind;
					this.DialogResult = DialogResult.OK;
				}
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private TreeNode CreateTreeNode(string text, string setpointType)
		{
			TreeNode node = new TreeNode(text);
			node.Tag = setpointType;
			return node;
		}

		/// <summary>
		/// Builds the kind tree, then fills the relative list with every setpoint whose kind is not
		/// OFF. The relative controls stay disabled until AfterSelect picks a relative kind, and
		/// the method always returns true.
		/// </summary>
		private bool LoadControls()
		{
			// load the tree
			try
			{
				treeView1.BeginUpdate();
				try
				{
					treeView1.Nodes.Clear();
					TreeNode nodeStandard = CreateTreeNode(STANDARD_SPTS, STANDARD_SPTS);
					treeView1.Nodes.Add(nodeStandard);
					TreeNode selchild = CreateTreeNode("Rate Setpoint", "RATE" );
					nodeStandard.Nodes.Add(selchild);
					treeView1.SelectedNode = selchild;
                    nodeStandard.Nodes.Add(CreateTreeNode("Percent Rate Setpoint", "% RATE"));
                    nodeStandard.Nodes.Add(CreateTreeNode("Load Setpoint", "LOAD"));
                    nodeStandard.Nodes.Add(CreateTreeNode("Speed Setpoint", "SPEED"));
                    nodeStandard.Nodes.Add(CreateTreeNode("Totalizer Setpoint", "TOTAL"));
                    nodeStandard.Nodes.Add(CreateTreeNode("Load cell millivolt Setpoint", "CELL MV"));

                    TreeNode nodeBatch = CreateTreeNode(BATCH_SPTS, BATCH_SPTS);
				    treeView1.Nodes.Add(nodeBatch);
				    nodeBatch.Nodes.Add(CreateTreeNode("Pause Setpoint", "PAUSE"));
				    nodeBatch.Nodes.Add(CreateTreeNode("Delay Setpoint", "DELAY"));
				}
				finally
				{
					// Runs even when building fails, so drawing resumes. With BeforeCollapse
					// cancelled, the tree stays fully open.
					treeView1.ExpandAll();
					treeView1.EndUpdate();
				}
			}
			catch(Exception ex)
			{
				// Errors are only traced, so the dialog still opens with whatever nodes were
				// added.
				Trace.WriteLine("Error building setpoint types tree: " + ex.ToString());
			}

            // Load setpoints into the combo box
            if (m_setpoints != null)
            {
                lstRelative.BeginUpdate();
                try
                {
                    lstRelative.Items.Clear();

                    foreach (Setpoint sp in m_setpoints)
                    {
                        if (((SerialCommandList)sp[Setpoint.SP_KIND]).MachineValue != "OFF")
                        {
                            // Entries read "suffix - kind", and lstRelative_SelectedIndexChanged
                            // relies on the first space to cut the suffix back out.
                            lstRelative.Items.Add(sp.CommandSuffix + " - " + sp[Setpoint.SP_KIND].ToString());
                        }
                    }
                }
                finally
                {
                    lstRelative.EndUpdate();
                }
            }

            lblRelative.Enabled = false;
            lstRelative.Enabled = false;

		    return true;
		}

		private void lstRelative_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lstRelative.SelectedIndex != -1)
			{
				// For an entry "#3 - RATE", the text before the first space is "#3", and removing
				// '#' leaves "3". Every entry contains " - ", so IndexOf finds a space here.
				m_relativeTo = lstRelative.Text.Substring(0, lstRelative.Text.IndexOf(" ",0) ).Replace("#","");
			}
			else
			{
				m_relativeTo = String.Empty;
			}
		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (treeView1.SelectedNode != null)
			{
				lblDescription.Text = m_descriptions[ treeView1.SelectedNode.Tag.ToString() ].ToString();
				btnAdd.Enabled = true;
				lblRelative.Enabled = false;
				lstRelative.Enabled = false;
				// Clearing the list selection drops any relative choice made for a previously
				// selected kind.
				lstRelative.ClearSelected();

			    // Is this a setpoint kind that is relative to another setpoint?
			    try
			    {
				    // Any exception raised by the check is swallowed and leaves the relative
				    // controls disabled.
				    if ( m_setpoints.GetSetpoint(1).IsRelativeKind(treeView1.SelectedNode.Tag.ToString() ))
				    {
					    lblRelative.Enabled = true;
					    lstRelative.Enabled = true;
				    }
			    } catch {}
			}
		}

		private void treeView1_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			e.Cancel = true;
		}

		private void treeView1_DoubleClick(object sender, System.EventArgs e)
		{
			if (btnAdd.Enabled)
			{
				// Double-click acts as the Add button. btnAdd is enabled by any selection, group
				// nodes included.
				this.btnAdd_Click(null, new EventArgs());
			}
		}
		#endregion

		/// <summary>
		/// Hashtable.Add throws on a duplicate key, so this can run only once per form instance,
		/// and the constructor already runs it.
		/// </summary>
		public void LoadDescriptions()
		{
            m_descriptions.Add("OFF", "Inactive Setpoint");
            m_descriptions.Add("RATE", "Performs functions based on the current rate.");
            m_descriptions.Add("% RATE", "Performs functions based on a specified percentage of the configured Max Capacity.");
            m_descriptions.Add("LOAD", "Performs functions based on the current load.");
            m_descriptions.Add("SPEED", "Performs functions based on the belt speed.");
            m_descriptions.Add("TOTAL", "Performs functions based on the totalizer value.");
            m_descriptions.Add("CELL MV", "Performs functions based on the current cell mV reading.");

            m_descriptions.Add("PAUSE", "Pauses the batch sequence indefinitely. A BATSTRT signal must be initiated to continue he batch process.");
			m_descriptions.Add("DELAY", "Delays the batch sequence for a specified time. The length of the delay (in tenths of a second) is specified by the VALUE parameter.");

            m_descriptions.Add(BATCH_SPTS, "Batch control setpoints keep their assigned digital output ON until the their associated condition is met");
			m_descriptions.Add(STANDARD_SPTS, "Standard setpoints are free-running; the 882D constantly monitors the condition of the setpoint at each A/D update. The setpoint action or function is performed when the designated setpoint parameter conditions are met.");
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Cancel is the CancelButton and carries DialogResult.Cancel, so Escape closes the form.
        /// Add is the AcceptButton but has no DialogResult, so Enter closes the form only when
        /// btnAdd_Click accepts the kind.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.lblRelative = new System.Windows.Forms.Label();
            this.lstRelative = new System.Windows.Forms.ListBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblDescription = new EVTADOR.Revolution.Library.GradientLabel();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = -1;
            this.treeView1.Location = new System.Drawing.Point(8, 8);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = -1;
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.ShowRootLines = false;
            this.treeView1.Size = new System.Drawing.Size(296, 368);
            this.treeView1.TabIndex = 0;
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCollapse);
            // 
            // lblRelative
            // 
            this.lblRelative.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRelative.Location = new System.Drawing.Point(312, 8);
            this.lblRelative.Name = "lblRelative";
            this.lblRelative.Size = new System.Drawing.Size(124, 18);
            this.lblRelative.TabIndex = 1;
            this.lblRelative.Text = "Relative To Setpoint:";
            // 
            // lstRelative
            // 
            this.lstRelative.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstRelative.Location = new System.Drawing.Point(312, 24);
            this.lstRelative.Name = "lstRelative";
            this.lstRelative.Size = new System.Drawing.Size(128, 212);
            this.lstRelative.TabIndex = 2;
            this.lstRelative.SelectedIndexChanged += new System.EventHandler(this.lstRelative_SelectedIndexChanged);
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
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SetpointAddForm
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 466);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lstRelative);
            this.Controls.Add(this.lblRelative);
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
    }
}

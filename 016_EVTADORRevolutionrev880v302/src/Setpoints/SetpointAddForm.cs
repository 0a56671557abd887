/*
 * A modal dialog that lets the user pick a kind of setpoint to add and, for kinds that refer to
 * another setpoint, which existing setpoint it is relative to. The constructor fills a description
 * table and then builds a fixed tree of kind nodes grouped under category nodes. Each node's Tag
 * holds a machine code or the category name. It also builds a list of every setpoint whose SP.KIND
 * is not OFF. Selecting a node shows its description and enables the relative list only when
 * setpoint 1 reports the kind as relative. The caller reads SelectedSetpointType and RelativeTo
 * after the dialog returns OK.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev880.v302.Setpoints
{
	public class SetpointAddForm : System.Windows.Forms.Form
    {
        internal System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ListBox lstRelative;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnAdd;
        internal GradientLabel lblDescription;
        internal System.Windows.Forms.Label lblRelative;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Maps every node tag, whether a machine code or a category name, to the text shown in
        /// lblDescription. Hashtable.Add throws on a duplicate key, so LoadDescriptions can fill it
        /// only once.
        /// </summary>
        Hashtable m_descriptions = new Hashtable();
        SetpointCollection m_setpoints;
        /// <summary>
        /// Holds the selected relative setpoint's number without its "#", or an empty string when
        /// nothing is selected in the list.
        /// </summary>
        string m_relativeTo = string.Empty;
        /// <summary>
        /// Stays "OFF" unless btnAdd_Click accepts a tag, so a cancelled dialog reports OFF.
        /// </summary>
        string m_selectedType = "OFF";
        const string WEIGHT_SPTS = "Weight Setpoints";
        const string BATCH_SPTS = "Batch Control Setpoints";
        const string OVERLAP_SPTS = "Overlapped Operation Setpoints";
        const string CONDITIONAL_SPTS = "Conditional Setpoints";

        #region Properties
        public string RelativeTo
        {
            get
            {
                return m_relativeTo;
            }
        }

        public string SelectedSetpointType
        {
            get
            {
                return m_selectedType;
            }
        }
        #endregion

        public SetpointAddForm(SetpointCollection setpoints)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_setpoints = setpoints;
            LoadDescriptions();
            LoadControls();
        }

        /// <summary>
        /// Accepts the selected tag only if it appears in setpoint 1's SP.KIND parameter list.
        /// Otherwise nothing happens and the dialog stays open. Setting DialogResult is what closes
        /// the modal form.
        /// </summary>
        void btnAdd_Click(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                string setpointType = treeView1.SelectedNode.Tag.ToString();
                if (m_setpoints.GetSetpoint(1)["SP.KIND"].ParameterList.IsMachineReadablePresent(setpointType))
                {
                    m_selectedType = setpointType;
                    DialogResult = DialogResult.OK;
                }
            }
        }

        void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The Tag, not the display text, is what the description lookup and the Add check use.
        /// </summary>
        TreeNode CreateTreeNode(string text, string setpointType)
        {
            return new TreeNode(text) { Tag = setpointType };
        }

        bool LoadControls()
        {
            try
            {
                treeView1.BeginUpdate();
                try
                {
                    treeView1.Nodes.Clear();

                    // Category nodes are tagged with their own title, so selecting one still finds
                    // a description entry.
                    TreeNode node = CreateTreeNode(WEIGHT_SPTS, WEIGHT_SPTS);
                    treeView1.Nodes.Add(node);
                    TreeNode selNode;
                    selNode = CreateTreeNode("Gross Setpoint", "GROSS");
                    node.Nodes.Add(selNode);
                    // Gross is the initial selection when the dialog opens.
                    treeView1.SelectedNode = selNode;
                    node.Nodes.Add(CreateTreeNode("Net Setpoint", "NET"));
                    node.Nodes.Add(CreateTreeNode("Negative Gross Setpoint", "-GROSS"));
                    node.Nodes.Add(CreateTreeNode("Negative Net Setpoint", "-NET"));
                    node.Nodes.Add(CreateTreeNode("Percent Relative Setpoint", "%REL"));

                    node = CreateTreeNode(BATCH_SPTS, BATCH_SPTS);
                    treeView1.Nodes.Add(node);
                    node.Nodes.Add(CreateTreeNode("Delay Setpoint", "DELAY"));
                    node.Nodes.Add(CreateTreeNode("Counter Setpoint", "COUNTR"));
                    node.Nodes.Add(CreateTreeNode("Pause Setpoint", "PAUSE"));
                    node.Nodes.Add(CreateTreeNode("AutoJog", "AUTJOG"));
                    node.Nodes.Add(CreateTreeNode("Wait for Standstill Setpoint", "WAITSS"));

                    node = CreateTreeNode(OVERLAP_SPTS, OVERLAP_SPTS);
                    treeView1.Nodes.Add(node);
                    node.Nodes.Add(CreateTreeNode("Timer Setpoint", "TIMER"));
                    node.Nodes.Add(CreateTreeNode("Concurrent Setpoint", "CONCUR"));

                    // The conditional category gets no child kinds, so it shows only a
                    // description.
                    node = CreateTreeNode(CONDITIONAL_SPTS, CONDITIONAL_SPTS);
                    treeView1.Nodes.Add(node);
                }
                finally
                {
                    // Runs even if building throws, so the tree never stays in update mode.
                    // Combined with the BeforeCollapse handler, every node stays expanded.
                    treeView1.ExpandAll();
                    treeView1.EndUpdate();
                }
            }
            catch (Exception x)
            {
                // A build failure is only traced; the dialog still opens with whatever nodes were
                // added.
                Trace.WriteLine("Error building setpoint types tree: " + x.ToString());
            }

            if (m_setpoints != null)
            {
                lstRelative.BeginUpdate();
                try
                {
                    lstRelative.Items.Clear();
                    // Each item is the command suffix, " - ", then the kind's text.
                    // lstRelative_SelectedIndexChanged later parses the part before the first
                    // space.
                    foreach (Setpoint sp in m_setpoints)
                    {
                        if (sp["SP.KIND"].MachineValue != "OFF")
                        {
                            lstRelative.Items.Add(sp.CommandSuffix + " - " + sp["SP.KIND"].ToString());
                        }
                    }
                }
                finally
                {
                    lstRelative.EndUpdate();
                }
            }

            // The relative controls start disabled; treeView1_AfterSelect enables them for
            // relative kinds.
            lblRelative.Enabled = false;
            lstRelative.Enabled = false;

            // Returns true even after a caught tree-building error.
            return true;

        }
        void lstRelative_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lstRelative.SelectedIndex != -1)
            {
                // For the item "#3 - X", IndexOf(" ") is 2, Substring gives "#3", and the Replace
                // yields "3". A suffix containing no space before the text would make IndexOf
                // return -1 and Substring throw.
                m_relativeTo = lstRelative.Text.Substring(0, lstRelative.Text.IndexOf(" ", 0)).Replace("#", "");
            }
            else
            {
                m_relativeTo = string.Empty;
            }
        }

        void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                // Every tag must have an entry in m_descriptions, or the null lookup result throws
                // on ToString.
                lblDescription.Text = m_descriptions[treeView1.SelectedNode.Tag.ToString()].ToString();
                btnAdd.Enabled = true;

                lblRelative.Enabled = false;
                lstRelative.Enabled = false;
                // Clearing the list selection also resets m_relativeTo through the list's change
                // handler, so a relative choice isn't carried over to another kind.
                lstRelative.ClearSelected();
                try
                {
                    // Setpoint 1 decides whether the kind is relative. Any exception is swallowed
                    // and leaves the relative controls disabled.
                    if (m_setpoints.GetSetpoint(1).IsRelativeKind(treeView1.SelectedNode.Tag.ToString()))
                    {
                        lblRelative.Enabled = true;
                        lstRelative.Enabled = true;
                    }
                }
                catch
                {
                }
            }
			
        }

        /// <summary>
        /// Cancelling every collapse keeps the whole tree expanded, which matters because the
        /// plus/minus glyphs are hidden.
        /// </summary>
        void treeView1_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // prevent any collapsing...
            e.Cancel = true;
        }

        /// <summary>
        /// A double-click works as the Add button, but only while that button is enabled.
        /// </summary>
        void treeView1_DoubleClick(object sender, System.EventArgs e)
        {
            if (btnAdd.Enabled == true)
                btnAdd_Click(null, new System.EventArgs());
        }

        /// <summary>
        /// This must run before any selection change, since the AfterSelect handler looks each
        /// selected tag up in this table.
        /// </summary>
        public void LoadDescriptions()
        {
            m_descriptions.Add("OFF", "Inactive Setpoint");
            m_descriptions.Add("GROSS", "Performs functions based on the gross weight. The target weight entered is considered a positive gross weight.");
            m_descriptions.Add("NET", "Performs functions based on the net weight. The target weight entered is considered a positive net weight value.");
            m_descriptions.Add("-GROSS", "Performs functions based on the gross weight. The target weight entered is considered a negative gross weight.");
            m_descriptions.Add("-NET", "Performs functions based on the net weight. The target weight entered is considered a negative net weight value.");
            m_descriptions.Add("%REL", "Performs functions based on a specified percentage of the target value of a referenced setpoint, using the same weight mode as the referenced setpoint. The actual target value of the %REL setpoint is calculated as a percentage of the target value of the referenced setpoint.");

            m_descriptions.Add("PAUSE", "Pauses the batch sequence until it is manually restarted");
            m_descriptions.Add("DELAY", "Delays the batch sequence from continuing on until the specified number of seconds has elapsed");
            m_descriptions.Add("WAITSS", "Pauses the batch sequence until the scale is at standstill");
            m_descriptions.Add("COUNTR", "Specify the number of batch sequences to run.  After running the batch the desired number of times, the batch sequence is paused until manually restarted.");
            m_descriptions.Add("AUTJOG", "Automatically jogs the previous filling operation.  Waits until scale standstill, then checks the most recent batch gross, net or relative setpoint.  If the setpoint is unmet it is restarted");

            m_descriptions.Add("TIMER", "Tracks batch progress based on a 1/10 second timer whose value represents the time allowed between starting and ending setpoints.  The Digital output is turned on if the timer expires before the endsetpoint is reached.");
            m_descriptions.Add("CONCUR", "The Digital output is activated at the starting setpoint, then switched off at the ending setpoint or at timer expiration-(if a time value is specified).");

            m_descriptions.Add(WEIGHT_SPTS, "Weight setpoints trip when a weight reaches a set value");
            m_descriptions.Add(BATCH_SPTS, "Batch control setpoints keep their assigned digital output ON until the their associated condition is met");
            m_descriptions.Add(OVERLAP_SPTS, "Overlapped operation setpoints are active during a specifed range of steps in the batch process. Their trip conditions are based on the progress of the batch.");
            m_descriptions.Add(CONDITIONAL_SPTS, "Conditional setpoints are free-running - monitoring indicator operation and tripping when the state changes to a particular condition");
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Enter triggers Add through AcceptButton, and Escape closes the dialog through
        /// CancelButton with a Cancel result.
        /// </summary>
        void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.lblRelative = new System.Windows.Forms.Label();
            this.lstRelative = new System.Windows.Forms.ListBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblDescription = new GradientLabel();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.treeView1.HideSelection = false;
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
            this.lblRelative.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.lblRelative.Location = new System.Drawing.Point(312, 8);
            this.lblRelative.Name = "lblRelative";
            this.lblRelative.Size = new System.Drawing.Size(124, 18);
            this.lblRelative.TabIndex = 1;
            this.lblRelative.Text = "Relative To Setpoint:";
            // 
            // lstRelative
            // 
            this.lstRelative.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.lstRelative.Location = new System.Drawing.Point(312, 24);
            this.lstRelative.Name = "lstRelative";
            this.lstRelative.Size = new System.Drawing.Size(128, 212);
            this.lstRelative.TabIndex = 2;
            this.lstRelative.SelectedIndexChanged += new System.EventHandler(this.lstRelative_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.btnCancel.Location = new System.Drawing.Point(328, 352);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.btnAdd.Location = new System.Drawing.Point(328, 256);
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
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.lblDescription.Location = new System.Drawing.Point(8, 384);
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
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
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
            // The designer container is released only on an explicit Dispose, not from the
            // finalizer path.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

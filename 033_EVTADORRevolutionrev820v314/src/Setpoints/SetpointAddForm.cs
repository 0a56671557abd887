/*
 * Runs a modal dialog where the user picks a setpoint kind from a grouped, always-expanded tree
 * and, for relative kinds, the setpoint it refers to from a list. The constructor builds the
 * controls, fills a description table keyed by kind code or group title, then fills the tree and
 * the list. Each tree node's Tag holds the key used both to look up the description text and to
 * validate the choice. Choosing Add (button, Enter key or double-click) accepts the Tag only if
 * the SP.KIND parameter list of the setpoint returned by GetSetpoint(1) contains it, then closes
 * with OK. The caller reads SelectedSetpointType and RelativeTo afterwards.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev820.v314.Base;

namespace EVTADOR.Revolution.rev820.v314.Setpoints
{
    public class SetpointAddForm : Form
    {
        #region Variables
        /// <summary>
        /// Source of the relative-to list and of the kind checks; may be null, in which case the
        /// list stays empty and Add never closes the dialog.
        /// </summary>
        private SetpointCollection  m_setpoints;
        internal TreeView           treeView1;
        private ListBox             lstRelative;
        internal Button             btnCancel;
        internal Button             btnAdd;
        internal GradientLabel      lblDescription;
        internal Label              lblRelative;
        private Container           components;
        /// <summary>
        /// Keys are the Tag of every tree node (kind codes and the four group titles) plus "OFF";
        /// each Tag needs an entry, because treeView1_AfterSelect calls ToString on the lookup
        /// result.
        /// </summary>
        private Hashtable           m_descriptions      = new Hashtable();
        /// <summary>
        /// Returned unchanged as "OFF" unless btnAdd_Click accepts a kind.
        /// </summary>
        private string              m_selectedType      = "OFF";
        /// <summary>
        /// Holds only the suffix part of the chosen list entry, or empty when nothing is selected.
        /// </summary>
        private string              m_relativeTo        = "";
        /// <summary>
        /// Each group title is used three ways: as the tree node text, as its Tag, and as its key
        /// in m_descriptions.
        /// </summary>
        private string              WEIGHT_SPTS         = "Weight Setpoints";
        private string              BATCH_SPTS          = "Batch Control Setpoints";
        private string              OVERLAP_SPTS        = "Overlapped Operation Setpoints";
        private string              CONDITIONAL_SPTS    = "Conditional Setpoints";
        #endregion

        /// <summary>
        /// InitializeComponent must run first because the loaders touch the controls, and
        /// LoadDescriptions runs before LoadControls so the table is filled before any node
        /// selection looks up a description.
        /// </summary>
        public SetpointAddForm(SetpointCollection setpoints)
        {
            InitializeComponent();
            m_setpoints = setpoints;
            LoadDescriptions();
            LoadControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton maps Enter to btnAdd and CancelButton maps Esc to btnCancel; hiding the
        /// plus/minus boxes and root lines matches the tree never collapsing (see
        /// treeView1_BeforeCollapse).
        /// </summary>
        private void InitializeComponent()
        {
            treeView1 = new TreeView();
            lblRelative = new Label();
            lstRelative = new ListBox();
            btnCancel = new Button();
            btnAdd = new Button();
            lblDescription = new GradientLabel();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            treeView1.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            treeView1.HideSelection = false;
            treeView1.ImageIndex = -1;
            treeView1.Location = new Point(8, 8);
            treeView1.Name = "treeView1";
            treeView1.SelectedImageIndex = -1;
            treeView1.ShowPlusMinus = false;
            treeView1.ShowRootLines = false;
            treeView1.Size = new Size(296, 368);
            treeView1.TabIndex = 0;
            treeView1.DoubleClick += new EventHandler(treeView1_DoubleClick);
            treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
            treeView1.BeforeCollapse += new TreeViewCancelEventHandler(treeView1_BeforeCollapse);
            // 
            // lblRelative
            // 
            lblRelative.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblRelative.Location = new Point(312, 8);
            lblRelative.Name = "lblRelative";
            lblRelative.Size = new Size(124, 18);
            lblRelative.TabIndex = 1;
            lblRelative.Text = "Relative To Setpoint:";
            // 
            // lstRelative
            // 
            lstRelative.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lstRelative.Location = new Point(312, 24);
            lstRelative.Name = "lstRelative";
            lstRelative.Size = new Size(128, 212);
            lstRelative.TabIndex = 2;
            lstRelative.SelectedIndexChanged += new EventHandler(lstRelative_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCancel.Location = new Point(328, 352);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(96, 24);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "&Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnAdd
            // 
            btnAdd.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnAdd.Location = new Point(328, 256);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(96, 32);
            btnAdd.TabIndex = 4;
            btnAdd.Text = "&Add Setpoint";
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // lblDescription
            // 
            lblDescription.BackColor = SystemColors.ControlLightLight;
            lblDescription.BorderColor = SystemColors.Highlight;
            lblDescription.ColorLeft = Color.White;
            lblDescription.ColorRight = Color.OldLace;
            lblDescription.Direction = LinearGradientMode.Horizontal;
            lblDescription.EnableColorBorder = true;
            lblDescription.EnableGradient = true;
            lblDescription.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDescription.Location = new Point(8, 384);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(432, 72);
            lblDescription.TabIndex = 5;
            lblDescription.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // SetpointAddForm
            // 
            AcceptButton = btnAdd;
            AutoScaleBaseSize = new Size(5, 14);
            CancelButton = btnCancel;
            ClientSize = new Size(450, 466);
            this.Controls.Add(lblDescription);
            this.Controls.Add(btnAdd);
            this.Controls.Add(btnCancel);
            this.Controls.Add(lstRelative);
            this.Controls.Add(lblRelative);
            this.Controls.Add(treeView1);
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "SetpointAddForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add Setpoint";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Hashtable.Add throws on a duplicate key, so this can run only once per form instance;
        /// the constructor already calls it.
        /// </summary>
        public void LoadDescriptions()
        {
            m_descriptions.Add("OFF", "Inactive Setpoint");
            m_descriptions.Add("GROSS", "Performs functions based on the gross weight. The target weight entered is considered a positive gross weight.");
            m_descriptions.Add("NET", "Performs functions based on the net weight. The target weight entered is considered a positive net weight value.");
            m_descriptions.Add("-GROSS", "Performs functions based on the gross weight. The target weight entered is considered a negative gross weight.");
            m_descriptions.Add("-NET", "Performs functions based on the net weight. The target weight entered is considered a negative net weight value.");
            m_descriptions.Add("+REL", "Performs functions based on a specified value above a referenced setpoint, using the same weight mode as the referenced setpoint.");
            m_descriptions.Add("%REL", "Performs functions based on a specified percentage of the target value of a referenced setpoint, using the same weight mode as the referenced setpoint. The actual target value of the %REL setpoint is calculated as a percentage of the target value of the referenced setpoint.");
            m_descriptions.Add("-REL", "Performs functions based on a specified value below a referenced setpoint, using the same weight mode as the referenced setpoint.");
            m_descriptions.Add("RESREL", "Performs functions based on a specified percentage of the captured value of a referenced setpoint, using the same weight mode as the referenced setpoint. The actual target value of the RESREL setpoint is calculated as a percentage of the captured value of the referenced setpoint, rather than the target value.");
            m_descriptions.Add("ACCUM", "Compares the value of the setpoint to the source scale accumulator. The accumulator setpoint is satisfied when the value of the source scale accumulator meets the value and conditions of the accumulator setpoint.");
            m_descriptions.Add("ROC", "Performs functions based on the rate-of-change (ROC) value.");
            m_descriptions.Add("DIGIN", "Requires a specific group of digital inputs to be in low (0 VDC) state to satisfy the setpoint. The digital output associated with this setpoint is held in a low (0 VDC) state until the inputs selected for the digital input mask are all in a low state.");
            m_descriptions.Add("AVG", "Performs functions based on the calculated average weight over a specified number of A/D samples.");
            m_descriptions.Add("TOD", "Performs functions when the internal clock time of the indicator matches the specified setpoint time.");
            m_descriptions.Add("DELTA", "Satisfied when the change in weight on the scale is equal to or exceeds the absolute value specified for the setpoint.");
            m_descriptions.Add("CHKWEI", "Allows specification of over- and under-weight values. Up to three digital outputs can be configured to represent overweight, underweight, and accept conditions.");
            m_descriptions.Add("PLSCNT", "Performs functions based on pulse counts received by a pulse input card.");
            m_descriptions.Add("PLSRAT", "Performs functions based on the pulse rate received by a pulse input card.");
            m_descriptions.Add("ALWAYS", "This setpoint is always satisfied. It is typically used to provide an endpoint for true/false branching batch routines.");
            m_descriptions.Add("NEVER", "This setpoint is never satisfied. It is used to branch to a designated setpoint in true/false branching batch routines in which the batch will not continue through the normal sequence of batch setpoints.");
            m_descriptions.Add("DINCNT", "Counts pulses received at the specified digital input.");
            m_descriptions.Add("PAUSE", "Pauses the batch sequence until it is manually restarted");
            m_descriptions.Add("DELAY", "Delays the batch sequence from continuing on until the specified number of seconds has elapsed");
            m_descriptions.Add("WAITSS", "Pauses the batch sequence until the scale is at standstill");
            m_descriptions.Add("COUNTER", "Specify the number of batch sequences to run.  After running the batch the desired number of times, the batch sequence is paused until manually restarted.");
            m_descriptions.Add("AUTOJOG", "Automatically jogs the previous filling operation.  Waits until scale standstill, then checks the most recent batch gross, net or relative setpoint.  If the setpoint is unmet it is restarted");
            m_descriptions.Add("TIMER", "Tracks batch progress based on a 1/10 second timer whose value represents the time allowed between starting and ending setpoints.  The Digital output is turned on if the timer expires before the endsetpoint is reached.");
            m_descriptions.Add("CONCUR", "The Digital output is activated at the starting setpoint, then switched off at the ending setpoint or at timer expiration-(if a time value is specified).");
            m_descriptions.Add("INRANGE", "The digial output is switched ON when the weight is within the scale's capacity range.");
            m_descriptions.Add("INMOTON", "The digital output is activated when the scale is not at standstill");
            m_descriptions.Add("COZ", "The digital output associated with this type of setpoint is activated when the scale is within the center-of-zero range.");
            m_descriptions.Add("BATCHPR", "The associated digital output is ON for as long as a batch sequence is in process");
            // Group headings are selectable nodes too, so they get summary texts keyed by the same
            // title fields used as their Tags.
            m_descriptions.Add(WEIGHT_SPTS, "Weight setpoints trip when a weight reaches a set value");
            m_descriptions.Add(BATCH_SPTS, "Batch control setpoints keep their assigned digital output ON until the their associated condition is met");
            m_descriptions.Add(OVERLAP_SPTS, "Overlapped operation setpoints are active during a specifed range of steps in the batch process. Their trip conditions are based on the progress of the batch.");
            m_descriptions.Add(CONDITIONAL_SPTS, "Conditional setpoints are free-running - monitoring indicator operation and tripping when the state changes to a particular condition");
        }

        /// <summary>
        /// Text is only for display; the Tag carries the code that the description lookup and
        /// btnAdd_Click use.
        /// </summary>
        private TreeNode CreateTreeNode(string text, string setpointType)
        {
            TreeNode node = new TreeNode(text);
            node.Tag = setpointType;
            return node;
        }

        /// <summary>
        /// Always returns true; a failure while building the tree is written to Trace and
        /// swallowed, so the dialog still opens with whatever nodes were added.
        /// </summary>
        private bool LoadControls()
        {
            try
            {
                treeView1.BeginUpdate();
                try
                {
                    // Clearing first keeps the tree from holding duplicate nodes if the build runs
                    // again.
                    treeView1.Nodes.Clear();

                    TreeNode group = CreateTreeNode(WEIGHT_SPTS, WEIGHT_SPTS);
                    treeView1.Nodes.Add(group);
                    TreeNode grossNode = CreateTreeNode("Gross Setpoint", "GROSS");
                    group.Nodes.Add(grossNode);
                    // Makes the gross kind the default selection, so the dialog opens with a valid
                    // choice already highlighted.
                    treeView1.SelectedNode = grossNode;
                    group.Nodes.Add(CreateTreeNode("Net Setpoint", "NET"));
                    group.Nodes.Add(CreateTreeNode("Negative Gross Setpoint", "-GROSS"));
                    group.Nodes.Add(CreateTreeNode("Negative Net Setpoint", "-NET"));
                    group.Nodes.Add(CreateTreeNode("Positive Relative Setpoint", "+REL"));
                    group.Nodes.Add(CreateTreeNode("Negative Relative Setpoint", "-REL"));
                    group.Nodes.Add(CreateTreeNode("Percent Relative Setpoint", "%REL"));
                    group.Nodes.Add(CreateTreeNode("Result Relative Setpoint", "RESREL"));
                    group.Nodes.Add(CreateTreeNode("Accumulator Setpoint", "ACCUM"));
                    group.Nodes.Add(CreateTreeNode("Rate of Change Setpoint", "ROC"));
                    group.Nodes.Add(CreateTreeNode("Average Setpoint", "AVG"));
                    group.Nodes.Add(CreateTreeNode("Delta Setpoint", "DELTA"));
                    group.Nodes.Add(CreateTreeNode("Checkweigh Setpoint", "CHKWEI"));

                    group = CreateTreeNode(BATCH_SPTS, BATCH_SPTS);
                    treeView1.Nodes.Add(group);
                    group.Nodes.Add(CreateTreeNode("Delay Setpoint", "DELAY"));
                    group.Nodes.Add(CreateTreeNode("Counter Setpoint", "COUNTER"));
                    group.Nodes.Add(CreateTreeNode("Pause Setpoint", "PAUSE"));
                    group.Nodes.Add(CreateTreeNode("AutoJog", "AUTOJOG"));
                    group.Nodes.Add(CreateTreeNode("Wait for Standstill Setpoint", "WAITSS"));

                    group = CreateTreeNode(OVERLAP_SPTS, OVERLAP_SPTS);
                    treeView1.Nodes.Add(group);
                    group.Nodes.Add(CreateTreeNode("Timer Setpoint", "TIMER"));
                    group.Nodes.Add(CreateTreeNode("Concurrent Setpoint", "CONCUR"));

                    group = CreateTreeNode(CONDITIONAL_SPTS, CONDITIONAL_SPTS);
                    treeView1.Nodes.Add(group);
                    group.Nodes.Add(CreateTreeNode("Center of Zero Setpoint", "COZ"));
                    group.Nodes.Add(CreateTreeNode("In Motion Setpoint", "INMOTON"));
                    group.Nodes.Add(CreateTreeNode("In Range Setpoint", "INRANGE"));
                    group.Nodes.Add(CreateTreeNode("Batch in Process Setpoint", "BATCHPR"));
                    group.Nodes.Add(CreateTreeNode("Digital Input Setpoint", "DIGIN"));
                    group.Nodes.Add(CreateTreeNode("Time of Day Setpoint", "TOD"));
                    group.Nodes.Add(CreateTreeNode("Pulse Count Setpoint", "PLSCNT"));
                    group.Nodes.Add(CreateTreeNode("Pulse Rate Setpoint", "PLSRAT"));
                    group.Nodes.Add(CreateTreeNode("Digital Input Count Setpoint", "DINCNT"));
                    group.Nodes.Add(CreateTreeNode("Always Setpoint", "ALWAYS"));
                    group.Nodes.Add(CreateTreeNode("Never Setpoint", "NEVER"));
                }
                finally
                {
                    // Inside finally so the tree is expanded and redrawing resumes even when an
                    // exception stops the build partway.
                    treeView1.ExpandAll();
                    treeView1.EndUpdate();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error building setpoint types tree: " + ex.ToString());
            }

            if (m_setpoints != null)
            {
                lstRelative.BeginUpdate();
                try
                {
                    lstRelative.Items.Clear();
                    // Lists every configured setpoint as a possible reference for relative kinds.
                    foreach (Setpoint setpoint in m_setpoints)
                    {
                        // Setpoints whose SP.KIND machine value is "OFF" are inactive and are left
                        // out of the reference list.
                        if (((SerialCommandList)setpoint["SP.KIND"]).MachineValue != "OFF")
                        {
                            // Entry format is suffix, space, dash, space, kind text;
                            // lstRelative_SelectedIndexChanged cuts the text back at the first
                            // space, so an entry like "3 - GROSS" yields "3".
                            lstRelative.Items.Add(setpoint.CommandSuffix + " - " + setpoint["SP.KIND"].ToString());
                        }
                    }
                }
                finally
                {
                    lstRelative.EndUpdate();
                }
            }

            // The reference list stays disabled until a relative kind is selected in the tree.
            lblRelative.Enabled = false;
            lstRelative.Enabled = false;
            return true;
        }

        /// <summary>
        /// Shows the description for the new node, resets the relative controls, and enables them
        /// again only for kinds that IsRelativeKind reports as relative.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                lblDescription.Text = m_descriptions[treeView1.SelectedNode.Tag.ToString()].ToString();
                // Add is enabled for every node, group headings included; btnAdd_Click decides
                // whether the Tag is accepted.
                btnAdd.Enabled = true;
                lblRelative.Enabled = false;
                lstRelative.Enabled = false;
                // Drops any earlier reference choice so it does not carry over to a different
                // kind.
                lstRelative.ClearSelected();
                try
                {
                    // Asks the setpoint returned by GetSetpoint(1) whether the code is relative;
                    // any exception, such as a null collection, is swallowed and leaves the list
                    // disabled.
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
        /// Double-click goes through the same path as the Add button, but only while Add is
        /// enabled.
        /// </summary>
        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            if (btnAdd.Enabled)
            {
                btnAdd_Click(null, new EventArgs());
            }
        }

        /// <summary>
        /// Cancelling every collapse keeps all groups expanded, since the tree offers no way to
        /// expand them again.
        /// </summary>
        private void treeView1_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it with Cancel.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Accepts the selected kind only when m_setpoints is non-null and the kind appears in the
        /// SP.KIND parameter list of GetSetpoint(1); otherwise the click does nothing and the
        /// dialog stays open. No reference choice is required here, even for relative kinds.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                string setpointType = treeView1.SelectedNode.Tag.ToString();
                // Group titles and any code missing from that parameter list fail this test, so
                // they can never become the selected type.
                if (m_setpoints != null && ((SerialCommandList)m_setpoints.GetSetpoint(1)["SP.KIND"]).ParameterList.IsMachineReadablePresent(setpointType))
                {
                    m_selectedType = setpointType;
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Keeps m_relativeTo in step with the list: a selected entry sets it to the text before
        /// the first space, and no selection sets it to empty.
        /// </summary>
        private void lstRelative_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstRelative.SelectedIndex != -1)
            {
                // Entries built by LoadControls always contain a space, so IndexOf finds a cut
                // point; for "12 - NET" this gives Substring(0, 2), which is "12".
                m_relativeTo = lstRelative.Text.Substring(0, lstRelative.Text.IndexOf(" ", 0));
                return;
            }
            m_relativeTo = string.Empty;
        }

        /// <summary>
        /// Read after ShowDialog returns OK; it is "OFF" when the dialog was cancelled.
        /// </summary>
        public string SelectedSetpointType
        {
            get { return m_selectedType; }
        }

        /// <summary>
        /// Empty when no reference entry was selected.
        /// </summary>
        public string RelativeTo
        {
            get { return m_relativeTo; }
        }
    }
}

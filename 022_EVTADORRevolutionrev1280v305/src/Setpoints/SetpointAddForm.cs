/*
 * Shows a modal dialog for choosing the type of a new setpoint. The tree groups the types under
 * four categories; each node's Tag holds the type code, which is used to look up the description
 * text. Picking a node shows its description and enables the "relative to" list only when setpoint
 * 1 reports the kind as relative. Add publishes the type in SelectedSetpointType and closes with
 * OK, but only if setpoint 1's SP.KIND list accepts it. Choosing an item in the list sets
 * RelativeTo.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.rev1280.v305.Base;

namespace EVTADOR.Revolution.rev1280.v305.Setpoints
{
    public class SetpointAddForm : Form
    {
        /// <summary>
        /// The category constants serve as node text, node Tag and description key, so the tree
        /// lookup for category nodes works only while all three stay identical.
        /// </summary>
        private const string OVERLAP_SPTS = "Overlapped Operation Setpoints";
        private const string WEIGHT_SPTS = "Weight Setpoints";
        private const string BATCH_SPTS = "Batch Control Setpoints";
        private const string CONDITIONAL_SPTS = "Conditional Setpoints";
        /// <summary>
        /// Maps each Tag string (a type code or category name) to its description; every Tag put in
        /// the tree has an entry here, so the lookup in treeView1_AfterSelect never comes back
        /// null.
        /// </summary>
        private readonly Hashtable m_descriptions = new Hashtable();
        /// <summary>
        /// May be null; LoadControls then leaves the relative list empty, and btnAdd_Click falls
        /// back to accepting any child node.
        /// </summary>
        private readonly SetpointCollection m_setpoints;
        internal Button btnAdd;
        internal Button btnCancel;
        internal EVTADOR.Revolution.Library.GradientLabel lblDescription;
        internal Label lblRelative;
        private ListBox lstRelative;
        internal TreeView treeView1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components;

        /// <summary>
        /// Stays "OFF" unless btnAdd_Click accepts a selection, so a cancelled dialog still leaves
        /// a defined value.
        /// </summary>
        public string SelectedSetpointType { get; private set; } = "OFF";

        /// <summary>
        /// Holds only the part of the chosen list item before its first space, or empty when
        /// nothing is selected.
        /// </summary>
        public string RelativeTo { get; private set; } = "";


        /// <summary>
        /// The controls must exist before LoadControls fills them, and the descriptions must be
        /// loaded before any tree selection looks one up.
        /// </summary>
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
        /// Hashtable.Add throws ArgumentException on a duplicate key, so calling this a second time
        /// on the same form throws on the first entry.
        /// </summary>
        public void LoadDescriptions()
        {
            m_descriptions.Add("OFF", "Inactive Setpoint");
            m_descriptions.Add("GROSS",
                "Performs functions based on the gross weight. The target weight entered is considered a positive gross weight.");
            m_descriptions.Add("NET",
                "Performs functions based on the net weight. The target weight entered is considered a positive net weight value.");
            m_descriptions.Add("-GROSS",
                "Performs functions based on the gross weight. The target weight entered is considered a negative gross weight.");
            m_descriptions.Add("-NET",
                "Performs functions based on the net weight. The target weight entered is considered a negative net weight value.");
            m_descriptions.Add("+REL",
                "Performs functions based on a specified value above a referenced setpoint, using the same weight mode as the referenced setpoint.");
            m_descriptions.Add("%REL",
                "Performs functions based on a specified percentage of the target value of a referenced setpoint, using the same weight mode as the referenced setpoint. The actual target value of the %REL setpoint is calculated as a percentage of the target value of the referenced setpoint.");
            m_descriptions.Add("-REL",
                "Performs functions based on a specified value below a referenced setpoint, using the same weight mode as the referenced setpoint.");
            m_descriptions.Add("RESREL",
                "Performs functions based on a specified percentage of the captured value of a referenced setpoint, using the same weight mode as the referenced setpoint. The actual target value of the RESREL setpoint is calculated as a percentage of the captured value of the referenced setpoint, rather than the target value.");
            m_descriptions.Add("ACCUM",
                "Compares the value of the setpoint to the source scale accumulator. The accumulator setpoint is satisfied when the value of the source scale accumulator meets the value and conditions of the accumulator setpoint.");
            m_descriptions.Add("ROC", "Performs functions based on the rate-of-change (ROC) value.");
            m_descriptions.Add("DIGIN",
                "Requires a specific group of digital inputs to be in low (0 VDC) state to satisfy the setpoint. The digital output associated with this setpoint is held in a low (0 VDC) state until the inputs selected for the digital input mask are all in a low state.");
            m_descriptions.Add("AVG",
                "Performs functions based on the calculated average weight over a specified number of A/D samples.");
            m_descriptions.Add("TOD",
                "Performs functions when the internal clock time of the indicator matches the specified setpoint time.");
            m_descriptions.Add("DELTA",
                "Satisfied when the change in weight on the scale is equal to or exceeds the absolute value specified for the setpoint.");
            m_descriptions.Add("CHKWEI",
                "Allows specification of over- and under-weight values. Up to three digital outputs can be configured to represent overweight, underweight, and accept conditions.");
            m_descriptions.Add("PLSCNT", "Performs functions based on pulse counts received by a pulse input card.");
            m_descriptions.Add("PLSRAT", "Performs functions based on the pulse rate received by a pulse input card.");
            m_descriptions.Add("ALWAYS",
                "This setpoint is always satisfied. It is typically used to provide an endpoint for true/false branching batch routines.");
            m_descriptions.Add("NEVER",
                "This setpoint is never satisfied. It is used to branch to a designated setpoint in true/false branching batch routines in which the batch will not continue through the normal sequence of batch setpoints.");
            m_descriptions.Add("DINCNT", "Counts pulses received at the specified digital input.");
            m_descriptions.Add("PAUSE", "Pauses the batch sequence until it is manually restarted");
            m_descriptions.Add("DELAY",
                "Delays the batch sequence from continuing on until the specified number of seconds has elapsed");
            m_descriptions.Add("WAITSS", "Pauses the batch sequence until the scale is at standstill");
            m_descriptions.Add("COUNTER",
                "Specify the number of batch sequences to run.  After running the batch the desired number of times, the batch sequence is paused until manually restarted.");
            m_descriptions.Add("AUTOJOG",
                "Automatically jogs the previous filling operation.  Waits until scale standstill, then checks the most recent batch gross, net or relative setpoint.  If the setpoint is unmet it is restarted");
            m_descriptions.Add("TIMER",
                "Tracks batch progress based on a 1/10 second timer whose value represents the time allowed between starting and ending setpoints.  The Digital output is turned on if the timer expires before the endsetpoint is reached.");
            m_descriptions.Add("CONCUR",
                "The Digital output is activated at the starting setpoint, then switched off at the ending setpoint or at timer expiration-(if a time value is specified).");
            m_descriptions.Add("INRANGE",
                "The digial output is switched ON when the weight is within the scale's capacity range.");
            m_descriptions.Add("INMOTON",
                "The digital output is activated when the scale is not at standstill");
            m_descriptions.Add("COZ",
                "The digital output associated with this type of setpoint is activated when the scale is within the center-of-zero range.");
            m_descriptions.Add("BATCHPR",
                "The associated digital output is ON for as long as a batch sequence is in process");
            m_descriptions.Add(WEIGHT_SPTS, "Weight setpoints trip when a weight reaches a set value");
            m_descriptions.Add(BATCH_SPTS,
                "Batch control setpoints keep their assigned digital output ON until the their associated condition is met");
            m_descriptions.Add(OVERLAP_SPTS,
                "Overlapped operation setpoints are active during a specifed range of steps in the batch process. Their trip conditions are based on the progress of the batch.");
            m_descriptions.Add(CONDITIONAL_SPTS,
                "Conditional setpoints are free-running - monitoring indicator operation and tripping when the state changes to a particular condition");
        }

        /// <summary>
        /// Tag carries the code that the description lookup and btnAdd_Click use, while Text is
        /// only what the user sees.
        /// </summary>
        private static TreeNode CreateTreeNode(string text, string setpointType)
        {
            return new TreeNode(text) {Tag = setpointType};
        }

        /// <summary>
        /// Fills the type tree, then lists the setpoints that are in use as reference candidates.
        /// Both controls are wrapped in BeginUpdate/EndUpdate so they redraw once.
        /// </summary>
        private void LoadControls()
        {
            try
            {
                // A failure while building the tree is only traced, so the dialog still opens with
                // whatever nodes were added before the exception.
                treeView1.BeginUpdate();
                try
                {
                    treeView1.Nodes.Clear();
                    TreeNode node;
                    node = CreateTreeNode(WEIGHT_SPTS, WEIGHT_SPTS);
                    treeView1.Nodes.Add(node);

                    var weightNode = CreateTreeNode("Gross Setpoint", "GROSS");
                    node.Nodes.Add(weightNode);
                    // Preselects Gross as the default type.
                    treeView1.SelectedNode = weightNode;
                    node.Nodes.Add(CreateTreeNode("Net Setpoint", "NET"));
                    node.Nodes.Add(CreateTreeNode("Negative Gross Setpoint", "-GROSS"));
                    node.Nodes.Add(CreateTreeNode("Negative Net Setpoint", "-NET"));
                    node.Nodes.Add(CreateTreeNode("Positive Relative Setpoint", "+REL"));
                    node.Nodes.Add(CreateTreeNode("Negative Relative Setpoint", "-REL"));
                    node.Nodes.Add(CreateTreeNode("Percent Relative Setpoint", "%REL"));
                    node.Nodes.Add(CreateTreeNode("Accumulator Setpoint", "ACCUM"));

                    node = CreateTreeNode(BATCH_SPTS, BATCH_SPTS);
                    treeView1.Nodes.Add(node);
                    node.Nodes.Add(CreateTreeNode("Delay Setpoint", "DELAY"));
                    node.Nodes.Add(CreateTreeNode("Counter Setpoint", "COUNTER"));
                    node.Nodes.Add(CreateTreeNode("Pause Setpoint", "PAUSE"));
                    node.Nodes.Add(CreateTreeNode("AutoJog", "AUTOJOG"));
                    node.Nodes.Add(CreateTreeNode("Wait for Standstill Setpoint", "WAITSS"));

                    node = CreateTreeNode(OVERLAP_SPTS, OVERLAP_SPTS);
                    treeView1.Nodes.Add(node);
                    node.Nodes.Add(CreateTreeNode("Timer Setpoint", "TIMER"));
                    node.Nodes.Add(CreateTreeNode("Concurrent Setpoint", "CONCUR"));

                    node = CreateTreeNode(CONDITIONAL_SPTS, CONDITIONAL_SPTS);
                    treeView1.Nodes.Add(node);
                    node.Nodes.Add(CreateTreeNode("Center of Zero Setpoint", "COZ"));
                    node.Nodes.Add(CreateTreeNode("In Motion Setpoint", "INMOTON"));
                    node.Nodes.Add(CreateTreeNode("In Range Setpoint", "INRANGE"));
                    node.Nodes.Add(CreateTreeNode("Batch in Process Setpoint", "BATCHPR"));
                    node.Nodes.Add(CreateTreeNode("Digital Input Setpoint", "DIGIN"));
                    node.Nodes.Add(CreateTreeNode("Time of Day Setpoint", "TOD"));
                    node.Nodes.Add(CreateTreeNode("Digital Input Count Setpoint", "DINCNT"));
                    node.Nodes.Add(CreateTreeNode("Always Setpoint", "ALWAYS"));
                    node.Nodes.Add(CreateTreeNode("Never Setpoint", "NEVER"));
                }
                finally
                {
                    // Runs in finally so even a partly built tree is expanded and its painting
                    // resumed; BeforeCollapse then keeps it expanded.
                    treeView1.ExpandAll();
                    treeView1.EndUpdate();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error building setpoint types tree: " + ex);
            }

            if (m_setpoints != null)
            {
                lstRelative.BeginUpdate();
                try
                {
                    lstRelative.Items.Clear();
                    // Each item reads "<CommandSuffix> - <kind>", and
                    // lstRelative_SelectedIndexChanged later cuts it back at the first space. For
                    // example, a suffix "2" with kind NET gives "2 - NET".
                    foreach (Setpoint s in m_setpoints)
                    {
                        // Setpoints whose kind machine value is "OFF" are skipped, so only active
                        // setpoints can be chosen as a reference.
                        if (((SerialCommandList)s["SP.KIND"]).MachineValue != "OFF")
                            lstRelative.Items.Add(s.CommandSuffix + " - " + s["SP.KIND"]);
                    }
                }
                finally
                {
                    lstRelative.EndUpdate();
                }
            }
            // The list starts disabled and is enabled only after a relative kind is selected in
            // the tree.
            lblRelative.Enabled = false;
            lstRelative.Enabled = false;
        }

        /// <summary>
        /// On each selection, this shows the description, re-enables Add, and resets the relative
        /// controls to disabled with no selection. It then re-enables them only if the kind is
        /// relative.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                lblDescription.Text = m_descriptions[treeView1.SelectedNode.Tag.ToString()].ToString();
                btnAdd.Enabled = true;
                lblRelative.Enabled = false;
                lstRelative.Enabled = false;
                lstRelative.ClearSelected();
                try
                {
                    // Setpoint 1 serves as the source for the relative-kind test. If the call
                    // throws, for example when no collection was given, the exception is traced
                    // and the relative controls stay disabled.
                    if (m_setpoints.GetSetpoint(1).IsRelativeKind(treeView1.SelectedNode.Tag.ToString()))
                    {
                        lblRelative.Enabled = true;
                        lstRelative.Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// Double-clicking a node acts like pressing Add, but only while btnAdd is enabled. That is
        /// the case once any node has been selected.
        /// </summary>
        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            if (btnAdd.Enabled)
            {
                btnAdd_Click(null, new EventArgs());
            }
        }

        /// <summary>
        /// Together with ExpandAll and the hidden plus/minus glyphs, this stops a double-click or
        /// the keyboard from folding a category.
        /// </summary>
        private void treeView1_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            //cancel the collapse so nodes remain expanded at all times
            e.Cancel = true;
        }

        /// <summary>
        /// Setting DialogResult closes a modally shown form; btnCancel's own DialogResult property,
        /// set in InitializeComponent, already has the same effect.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A type is accepted only if setpoint 1's SP.KIND parameter list has it as a
            // machine-readable value. Otherwise the click does nothing and the dialog stays open.
            // Category nodes go through the same check. With no collection, any type node under a
            // category is accepted.
            if (treeView1.SelectedNode != null)
            {
                // Category nodes reach this point too; with a collection, whether they pass
                // depends only on the SP.KIND parameter list check below.
                string sptype = treeView1.SelectedNode.Tag.ToString();
                if (m_setpoints == null
                        ? treeView1.SelectedNode.Parent != null
                        : ((SerialCommandList)m_setpoints.GetSetpoint(1)["SP.KIND"]).ParameterList.IsMachineReadablePresent(sptype))
                {
                    // RelativeTo is set only by the list handler; this method does not check it,
                    // so OK can return with it empty.
                    SelectedSetpointType = sptype;
                    base.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// The suffix is taken from the text before the first space. For example, "12 - GROSS"
        /// gives "12". If the text contained no space, IndexOf would return -1 and Substring would
        /// throw.
        /// </summary>
        private void lstRelative_SelectedIndexChanged(object sender, EventArgs e)
        {
            RelativeTo = lstRelative.SelectedIndex != -1
                ? lstRelative.Text.Substring(0, lstRelative.Text.IndexOf(" ", 0, StringComparison.Ordinal))
                : string.Empty;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the base class handles
            // the rest in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires their events. AcceptButton routes Enter to
        /// btnAdd_Click, and CancelButton routes Escape to btnCancel.
        /// </summary>
        private void InitializeComponent()
        {
            treeView1 = new TreeView();
            lblRelative = new Label();
            lstRelative = new ListBox();
            btnCancel = new Button();
            btnAdd = new Button();
            lblDescription = new EVTADOR.Revolution.Library.GradientLabel();
            SuspendLayout();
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
            treeView1.DoubleClick += treeView1_DoubleClick;
            treeView1.AfterSelect += treeView1_AfterSelect;
            treeView1.BeforeCollapse += treeView1_BeforeCollapse;

            lblRelative.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblRelative.Location = new Point(312, 8);
            lblRelative.Name = "lblRelative";
            lblRelative.Size = new Size(124, 18);
            lblRelative.TabIndex = 1;
            lblRelative.Text = "Relative To Setpoint:";

            lstRelative.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lstRelative.Location = new Point(312, 24);
            lstRelative.Name = "lstRelative";
            lstRelative.Size = new Size(128, 212);
            lstRelative.TabIndex = 2;
            lstRelative.SelectedIndexChanged += lstRelative_SelectedIndexChanged;

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCancel.Location = new Point(328, 352);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(96, 24);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "&Cancel";
            btnCancel.Click += btnCancel_Click;

            btnAdd.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnAdd.Location = new Point(328, 256);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(96, 32);
            btnAdd.TabIndex = 4;
            btnAdd.Text = "&Add Setpoint";
            btnAdd.Click += btnAdd_Click;

            lblDescription.BackColor = SystemColors.ControlLightLight;
            lblDescription.BorderColor = SystemColors.Highlight;
            lblDescription.ColorLeft = Color.White;
            lblDescription.ColorRight = Color.OldLace;
            lblDescription.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            lblDescription.EnableColorBorder = true;
            lblDescription.EnableGradient = true;
            lblDescription.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDescription.Location = new Point(8, 384);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(432, 72);
            lblDescription.TabIndex = 5;
            lblDescription.TextAlign = ContentAlignment.MiddleLeft;

            AcceptButton = btnAdd;
            AutoScaleBaseSize = new Size(5, 14);
            CancelButton = btnCancel;
            ClientSize = new Size(450, 466);
            Controls.Add(lblDescription);
            Controls.Add(btnAdd);
            Controls.Add(btnCancel);
            Controls.Add(lstRelative);
            Controls.Add(lblRelative);
            Controls.Add(treeView1);
            Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SetpointAddForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add Setpoint";
            ResumeLayout(false);
        }
    }
}

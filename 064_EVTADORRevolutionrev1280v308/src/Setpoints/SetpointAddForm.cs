/*
 * Shows a dialog in which the user picks a setpoint kind from a fixed tree, optionally an existing
 * setpoint it is relative to, and a setpoint number, then hands the choices back through public
 * properties. The constructor fills a description table first and then the controls, because
 * selecting the default tree node can raise AfterSelect, which reads that table. Selecting a node
 * shows its description and enables the relative list only for kinds the first setpoint reports as
 * relative. Pressing Add, or double-clicking the tree, checks the kind against the first
 * setpoint's SP.KIND parameter list before setting DialogResult to OK. The caller should read
 * SelectedSetpointType, SelectedSetpointNumber and RelativeTo only after an OK result.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.v308.Setpoints
{
    public partial class SetpointAddForm : Form
    {
        /// <summary>
        /// Group headings use the same string as node text, node tag and description key, so a
        /// heading has a description but is not a setpoint kind.
        /// </summary>
        private const string BATCH_SPTS = "Batch Control Setpoints";
        private const string CONDITIONAL_SPTS = "Conditional Setpoints";
        private const string OVERLAP_SPTS = "Overlapped Operation Setpoints";

        private const string WEIGHT_SPTS = "Weight Setpoints";

        /// <summary>
        /// Maps a kind or group tag to its description text; every tag placed in the tree needs an
        /// entry here, because AfterSelect calls ToString on the lookup result, and a missing key
        /// returns null.
        /// </summary>
        private readonly Hashtable m_descriptions = new Hashtable();
        private readonly SetpointCollection m_setpoints;

        /// <summary>
        /// Returned in SelectedSetpointNumber when the first combo entry, "Auto", is chosen instead
        /// of a specific free number.
        /// </summary>
        public const int AUTO_SELECT_SPT_NUMBER = -1;

        /// <summary>
        /// Holds the text before the first space of the chosen relative-list item; it is empty
        /// while nothing in that list is selected.
        /// </summary>
        public string RelativeTo { get; private set; } = string.Empty;

        /// <summary>
        /// Stays "OFF" unless Add succeeds, so a cancelled dialog reports an inactive kind.
        /// </summary>
        public string SelectedSetpointType { get; private set; } = "OFF";

        public SetpointAddForm(SetpointCollection setpoints)
        {
            InitializeComponent();
            m_setpoints = setpoints;
            // Must run before LoadControls, since selecting the Gross node there can trigger
            // AfterSelect, which reads the descriptions.
            LoadDescriptions();
            LoadControls();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                // The tag of a group heading is its group name, so whether a heading can be added
                // depends on the parameter-list check below.
                var kind = treeView1.SelectedNode.Tag.ToString();

                // Setpoint 1 is used as the reference for which kinds are valid; if the kind is
                // not listed, nothing is set and the dialog stays open.
                if (m_setpoints.GetSetpoint(1)["SP.KIND"].ParameterList.IsMachineReadablePresent(kind))
                {
                    
                        // Index 0 is always "Auto", because LoadFreeSetpoints adds it first; any
                        // other entry is a 1-based setpoint number written as text.
                        if (sptNumberList.SelectedIndex==0)
                        {
                            this.SelectedSetpointNumber = AUTO_SELECT_SPT_NUMBER;
                        }
                        else
                        {
                            this.SelectedSetpointNumber = int.Parse(sptNumberList.Text);
                        }

                        SelectedSetpointType = kind;

                        // Setting DialogResult on a modal form closes it and returns OK to the
                        // caller of ShowDialog.
                        DialogResult = DialogResult.OK;
                    
                }
            }
        }
        /// <summary>
        /// Either AUTO_SELECT_SPT_NUMBER or the 1-based position of a setpoint whose kind was OFF
        /// when the form loaded.
        /// </summary>
        public int SelectedSetpointNumber { get; private set; }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The tag carries the machine-readable kind, such as "GROSS", which is what Add returns
        /// and what the descriptions are keyed by.
        /// </summary>
        private static TreeNode CreateTreeNode(string text, string setpointType)
        {
            return new TreeNode(text) { Tag = setpointType };
        }

        /// <summary>
        /// Builds the kind tree, the relative list and the number list; tree errors are only
        /// traced, so the form can still open with a partial tree.
        /// </summary>
        private void LoadControls()
        {
            try
            {
                // BeginUpdate stops repainting while nodes are added; the finally block makes sure
                // EndUpdate and ExpandAll run even if adding a node throws.
                treeView1.BeginUpdate();
                try
                {
                    treeView1.Nodes.Clear();

                    var treeNode = CreateTreeNode(WEIGHT_SPTS, WEIGHT_SPTS);
                    treeView1.Nodes.Add(treeNode);

                    var gross=CreateTreeNode("Gross Setpoint", "GROSS");
                    treeNode.Nodes.Add(gross);
                    // Makes Gross the default selection, so the description and Add button are set
                    // up before the user clicks anything.
                    treeView1.SelectedNode = gross;

                    treeNode.Nodes.Add(CreateTreeNode("Net Setpoint", "NET"));
                    treeNode.Nodes.Add(CreateTreeNode("Negative Gross Setpoint", "-GROSS"));
                    treeNode.Nodes.Add(CreateTreeNode("Negative Net Setpoint", "-NET"));
                    treeNode.Nodes.Add(CreateTreeNode("Positive Relative Setpoint", "+REL"));
                    treeNode.Nodes.Add(CreateTreeNode("Negative Relative Setpoint", "-REL"));
                    treeNode.Nodes.Add(CreateTreeNode("Percent Relative Setpoint", "%REL"));
                    treeNode.Nodes.Add(CreateTreeNode("Accumulator Setpoint", "ACCUM"));

                    treeNode = CreateTreeNode(BATCH_SPTS, BATCH_SPTS);
                    treeView1.Nodes.Add(treeNode);

                    treeNode.Nodes.Add(CreateTreeNode("Delay Setpoint", "DELAY"));
                    treeNode.Nodes.Add(CreateTreeNode("Counter Setpoint", "COUNTER"));
                    treeNode.Nodes.Add(CreateTreeNode("Pause Setpoint", "PAUSE"));
                    treeNode.Nodes.Add(CreateTreeNode("AutoJog", "AUTOJOG"));
                    treeNode.Nodes.Add(CreateTreeNode("Wait for Standstill Setpoint", "WAITSS"));

                    treeNode = CreateTreeNode(OVERLAP_SPTS, OVERLAP_SPTS);
                    treeView1.Nodes.Add(treeNode);

                    treeNode.Nodes.Add(CreateTreeNode("Timer Setpoint", "TIMER"));
                    treeNode.Nodes.Add(CreateTreeNode("Concurrent Setpoint", "CONCUR"));

                    treeNode = CreateTreeNode(CONDITIONAL_SPTS, CONDITIONAL_SPTS);
                    treeView1.Nodes.Add(treeNode);

                    treeNode.Nodes.Add(CreateTreeNode("Center of Zero Setpoint", "COZ"));
                    treeNode.Nodes.Add(CreateTreeNode("In Motion Setpoint", "INMOTON"));
                    treeNode.Nodes.Add(CreateTreeNode("In Range Setpoint", "INRANGE"));
                    treeNode.Nodes.Add(CreateTreeNode("Batch in Process Setpoint", "BATCHPR"));
                    treeNode.Nodes.Add(CreateTreeNode("Digital Input Setpoint", "DIGIN"));
                    treeNode.Nodes.Add(CreateTreeNode("Time of Day Setpoint", "TOD"));
                    treeNode.Nodes.Add(CreateTreeNode("Digital Input Count Setpoint", "DINCNT"));

                    treeNode.Nodes.Add(CreateTreeNode("Always Setpoint", "ALWAYS"));
                    treeNode.Nodes.Add(CreateTreeNode("Never Setpoint", "NEVER"));
                }
                finally
                {
                    // The tree is kept fully expanded; BeforeCollapse cancels every collapse, and
                    // the plus/minus glyphs are hidden.
                    treeView1.ExpandAll();
                    treeView1.EndUpdate();
                }
            }
            catch (Exception err)
            {
                Trace.WriteLine("Error building setpoint types tree: " + err);
            }

            if (m_setpoints != null)
            {
                lstRelative.BeginUpdate();
                try
                {
                    lstRelative.Items.Clear();
                    foreach (Setpoint s in m_setpoints)
                    {
                            // Only active setpoints can be referenced, so entries whose kind is
                            // OFF are skipped; each item reads as "suffix - kind", for example "X
                            // - GROSS".
                            if (s["SP.KIND"].MachineValue != "OFF")
                            {
                                lstRelative.Items.Add(s.CommandSuffix + " - " + s["SP.KIND"]?.ToString());
                            }
                        
                    }
                }
                finally
                {
                    lstRelative.EndUpdate();
                }
            }

            // Both relative controls start disabled; AfterSelect enables them only when a relative
            // kind is chosen.
            lblRelative.Enabled = false;
            lstRelative.Enabled = false;
            LoadFreeSetpoints();
        }

        /// <summary>
        /// Lists "Auto" followed by the 1-based position of every setpoint whose kind is OFF; for a
        /// collection whose first and third setpoints are OFF the combo shows "Auto", "1", "3".
        /// </summary>
        private void LoadFreeSetpoints()
        {
            sptNumberList.Items.Clear();
            sptNumberList.Items.Add("Auto");
            int index = 0;
            foreach (Setpoint sp in m_setpoints)
            {
                if (sp["SP.KIND"].MachineValue == "OFF")
                {
                    sptNumberList.Items.Add(((index+1).ToString()));
                }

                // The counter advances for every setpoint, not just free ones, so each number
                // stays tied to the setpoint's position in the collection.
                index++;
            }

            // Defaults to "Auto", which Add turns into AUTO_SELECT_SPT_NUMBER.
            sptNumberList.SelectedIndex = 0;

        }

        

        /// <summary>
        /// Takes the text up to the first space, so item "X - GROSS" gives "X"; if the suffix
        /// itself held a space, only the part before it would be kept.
        /// </summary>
        private void lstRelative_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ClearSelected in AfterSelect raises this handler with index -1, which resets
            // RelativeTo to empty whenever a new kind is picked.
            RelativeTo = lstRelative.SelectedIndex != -1 ? lstRelative.Text.Substring(0, lstRelative.Text.IndexOf(" ", 0, StringComparison.Ordinal)) : string.Empty;
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                // The lookup uses the node tag, so headings show their group description and kinds
                // show their own text.
                lblDescription.Text = m_descriptions[treeView1.SelectedNode.Tag.ToString()].ToString();

                btnAdd.Enabled = true;
                // Relative controls are reset on every selection and re-enabled below only for
                // relative kinds, so a reference chosen for an earlier kind is not kept.
                lblRelative.Enabled = false;
                lstRelative.Enabled = false;
                lstRelative.ClearSelected();

                try
                {
                    // Setpoint 1 decides which kinds count as relative; if this call throws, the
                    // error is traced and the relative list stays disabled.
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

        private void treeView1_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Cancelling every collapse keeps all kinds visible, matching the ExpandAll done when
            // the tree is built.
            e.Cancel = true;
        }

        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            // Reuses the Add logic, including its kind check; the null sender is never read by
            // btnAdd_Click.
            if (btnAdd.Enabled)
                btnAdd_Click(null, new EventArgs());
        }

        /// <summary>
        /// Hashtable.Add throws on a duplicate key, so every key must appear once and the method
        /// can only fill the table once per form.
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
            // Some keys, such as RESREL, ROC, AVG and DELTA, have descriptions but no node in the
            // tree built by LoadControls.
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


            // Group headings get entries too, because selecting a heading runs the same
            // description lookup as selecting a kind.
            m_descriptions.Add(WEIGHT_SPTS, "Weight setpoints trip when a weight reaches a set value");
            m_descriptions.Add(BATCH_SPTS, "Batch control setpoints keep their assigned digital output ON until the their associated condition is met");
            m_descriptions.Add(OVERLAP_SPTS, "Overlapped operation setpoints are active during a specifed range of steps in the batch process. Their trip conditions are based on the progress of the batch.");
            m_descriptions.Add(CONDITIONAL_SPTS, "Conditional setpoints are free-running - monitoring indicator operation and tripping when the state changes to a particular condition");
        }
    }
}

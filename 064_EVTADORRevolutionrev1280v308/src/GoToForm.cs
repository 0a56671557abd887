/*
 * Shows a modal tree of indicator configuration pages, grouped under section headings, and reports
 * which page the user picked. The constructor builds the tree through LoadFeatures, which asks
 * CreateNavigationItem for each page node and then grows the dialog so every row fits. Group nodes
 * carry SECTION_ID in their Tag and page nodes carry an IndicatorFeature. The selection and
 * double-click handlers use that Tag to decide whether the dialog may return OK, and the caller
 * reads SelectedFeature once it does.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v308
{
    /// <inheritdoc />
    public partial class GoToForm : Form
    {
        /// <summary>
        /// Tag value that marks a group heading. A page node's Tag holds its IndicatorFeature
        /// instead, and the handlers compare the Tag against this value to tell the two apart.
        /// </summary>
        private const int SECTION_ID = -1;

        /// <summary>
        /// Image index for page nodes. It starts at 0 and is incremented before use, so the first
        /// page node built gets index 1, the second gets 2, and so on.
        /// </summary>
        private int m_currentImageId;
        private readonly Indicator m_indicator;

        /// <summary>
        /// Constructor.
        /// </summary>
        public GoToForm(Indicator indicator)
        {
            InitializeComponent();
            m_indicator = indicator;
            // LoadFeatures reads m_indicator.FeatureFlags, so the indicator must be stored before
            // this call.
            LoadFeatures();
        }

        /// <summary>
        /// Builds one page node with the feature as its Tag. If the embedded resource at
        /// iconResourcePath exists, its image is appended to ImageList1, and both image indexes are
        /// pointed at the current counter. If reading or decoding the icon throws, the error is
        /// traced, the counter stays where it was and the node keeps its default image indexes.
        /// </summary>
        private TreeNode CreateNavigationItem(string caption, InterfaceHandler.IndicatorFeature feature, string iconResourcePath)
        {
            var assembly = GetType().Assembly;
            var treeNode = new TreeNode(caption)
            {
                Tag = feature
            };
            try
            {
                var iconStream = assembly.GetManifestResourceStream(iconResourcePath);

                if (iconStream != null)
                {
                    ImageList1.Images.Add(Image.FromStream(iconStream));
                }

                m_currentImageId++;
                treeNode.ImageIndex = m_currentImageId;
                treeNode.SelectedImageIndex = m_currentImageId;
            }
            catch (Exception exception)
            {
                Trace.WriteLine("Can't read icon from resource stream:" + exception);
            }
            return treeNode;
        }

        private void LoadFeatures()
        {

            // BeginUpdate holds off repainting while the nodes are added. Clear makes a second
            // call rebuild the tree rather than append to it.
            tvwSections.BeginUpdate();
            // Clearing process            
            tvwSections.Nodes.Clear();

            // Indicator - main Node   
            var indicatorNode = tvwSections.Nodes.Add("Indicator");
            indicatorNode.Tag = SECTION_ID;
            indicatorNode.Nodes.Add(CreateNavigationItem("Indicator Info", InterfaceHandler.IndicatorFeature.IndicatorInfo,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.IndicatorInfoL.ico"));
            indicatorNode.Nodes.Add(CreateNavigationItem("Hardware", InterfaceHandler.IndicatorFeature.Hardware,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.audit.ico"));
            indicatorNode.Nodes.Add(CreateNavigationItem("Audit Trail Info", InterfaceHandler.IndicatorFeature.AuditTrail,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.audit.ico"));

            indicatorNode.Nodes.Add(CreateNavigationItem("Firmware Versions", InterfaceHandler.IndicatorFeature.Versions,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.audit.ico"));

            // Scale Configuration - main node
            indicatorNode = tvwSections.Nodes.Add("Scale Configuration");
            indicatorNode.Tag = SECTION_ID;
            indicatorNode.Nodes.Add(CreateNavigationItem("Scale", InterfaceHandler.IndicatorFeature.Scales,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.ScalesL.ico"));
            // The Digital Load Cells page appears only when the indicator's FeatureFlags list
            // contains Constants.DlcEnable. This is the same list the feature-flags dialog adds
            // entries to.
            if (m_indicator.FeatureFlags.Contains(Constants.DlcEnable))
            {
                indicatorNode.Nodes.Add(CreateNavigationItem("Digital Load Cells", InterfaceHandler.IndicatorFeature.DigitalLoadCells,
                    "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.ScalesL.ico"));
            }

            // Base Configuration - main node
            indicatorNode = tvwSections.Nodes.Add("Base Configuration");
            indicatorNode.Tag = SECTION_ID;
            indicatorNode.Nodes.Add(CreateNavigationItem("Features", InterfaceHandler.IndicatorFeature.General,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.GeneralL.ico"));
            indicatorNode.Nodes.Add(CreateNavigationItem("Comm Ports", InterfaceHandler.IndicatorFeature.Communications,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.CommL.ico"));
            indicatorNode.Nodes.Add(CreateNavigationItem("Ethernet TCP", InterfaceHandler.IndicatorFeature.Networking,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.Network.ico"));
            indicatorNode.Nodes.Add(CreateNavigationItem("Digital Inputs", InterfaceHandler.IndicatorFeature.DigitalIo,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.DigioL.ico"));
            indicatorNode.Nodes.Add(CreateNavigationItem("Analog Outputs", InterfaceHandler.IndicatorFeature.AnalogOutput,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.AnalogOutputL.ico"));
            indicatorNode.Nodes.Add(CreateNavigationItem("Fieldbus", InterfaceHandler.IndicatorFeature.Fieldbus,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.IndicatorInfoL.ico"));
            indicatorNode.Nodes.Add(CreateNavigationItem("System Settings", InterfaceHandler.IndicatorFeature.SystemSettings,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.Gears.png"));

            // Stream Formatting - main node 
            indicatorNode = tvwSections.Nodes.Add("Stream Formatting");
            indicatorNode.Tag = SECTION_ID;
            indicatorNode.Nodes.Add(CreateNavigationItem("Stream Editor", InterfaceHandler.IndicatorFeature.StreamFormatting,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.StreamEditorL.ico"));

            // Database Formatting - main node 
            indicatorNode = tvwSections.Nodes.Add("Database Formatting");
            indicatorNode.Tag = SECTION_ID;
            indicatorNode.Nodes.Add(CreateNavigationItem("Database Table Editor", InterfaceHandler.IndicatorFeature.DatabaseSchema,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.database-new.ico"));
            indicatorNode.Nodes.Add(CreateNavigationItem("Database Data Editor", InterfaceHandler.IndicatorFeature.DatabaseEditor,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.database-edit.ico"));

            // Ticket Formatting - main node 
            indicatorNode = tvwSections.Nodes.Add("Ticket Formatting");
            indicatorNode.Tag = SECTION_ID;
            indicatorNode.Nodes.Add(CreateNavigationItem("Ticket Formatting", InterfaceHandler.IndicatorFeature.TicketInfo,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.TicketInfoL.ico"));
            indicatorNode.Nodes.Add(CreateNavigationItem("Ticket Editor", InterfaceHandler.IndicatorFeature.TicketEditor,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.TicketEditorL.ico"));

            // Display Editor - main node 
            indicatorNode = tvwSections.Nodes.Add("Display Editor");
            indicatorNode.Tag = SECTION_ID;
            indicatorNode.Nodes.Add(CreateNavigationItem("7-Inch Display Editor", InterfaceHandler.IndicatorFeature.DisplayEditor7Inch,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.IndicatorInfoL.ico"));
            indicatorNode.Nodes.Add(CreateNavigationItem("12-Inch Display Editor", InterfaceHandler.IndicatorFeature.DisplayEditor12Inch,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.IndicatorInfoL.ico"));

            // Setpoints - main node 
            indicatorNode = tvwSections.Nodes.Add("Setpoints");
            indicatorNode.Tag = SECTION_ID;
            indicatorNode.Nodes.Add(CreateNavigationItem("Setpoint Definition", InterfaceHandler.IndicatorFeature.SetpointDefinition,
                "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.SetpointL.ico"));

            // then we must resize dialog with respect to the number of feature tree nodes
            var featuresCount = 0;
            // Counts every group row plus its direct children. With the pages listed above that is
            // 8 groups and 20 pages, or 21 with Digital Load Cells, giving 28 or 29 rows.
            foreach (TreeNode featureNode in tvwSections.Nodes)
            {
                featuresCount++;
                featuresCount += featureNode.Nodes.Count;
            }
            // Each row is given ItemHeight plus 2 pixels. With ItemHeight 16 and 28 rows,
            // treeHeight is 18 * 28 = 504, and against the designer height of 240 the increment is
            // 264.
            int treeHeight = (tvwSections.ItemHeight + 2) * featuresCount;
            int icrement = treeHeight - tvwSections.Height;

            // The dialog only ever grows; when the rows already fit, the form and tree keep their
            // sizes. The form grows by the same increment as the tree, so the bottom-anchored OK
            // and Cancel buttons move down below the taller tree.
            if (icrement > 0)
            {
                Size size = new Size(Width, Height + icrement);
                Size = size;

                size = new Size(tvwSections.Width, treeHeight);
                tvwSections.Size = size;
            }

            tvwSections.EndUpdate();

            // Expanding after EndUpdate shows every page, and EnsureVisible on the first group
            // scrolls the view back to the top.
            tvwSections.ExpandAll();
            tvwSections.Nodes[0].EnsureVisible();
        }

        /// <summary>
        /// Holds the feature of the last page node selected. It keeps that value if a group heading
        /// is selected afterwards, and it is the enum's default if no page was ever selected.
        /// </summary>
        public InterfaceHandler.IndicatorFeature SelectedFeature { get; private set; }

        private void tvwSections_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only page nodes enable OK. Selecting a group heading disables it, so OK can't return
            // a heading.
            if ((int)e.Node.Tag != SECTION_ID)
            {
                SelectedFeature = (InterfaceHandler.IndicatorFeature) e.Node.Tag;
                btnOK.Enabled = true;
                return;
            }
            btnOK.Enabled = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it, so no Close call is
            // needed here.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void tvwSections_DoubleClick(object sender, EventArgs e)
        {
            var node = tvwSections.SelectedNode;

            // A double-click on a heading does nothing beyond the tree's own expand or collapse.
            // On a page node, the first click has already raised AfterSelect and set
            // SelectedFeature, so the dialog can return OK at once.
            if ((int)node.Tag == SECTION_ID)
            {
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

// From 084_EVTADORRevolutionrev1280v308cyle/src/ScaleLoadcellAssignmentControl.cs, namespace renamed; its cell list formats its items (Mono shows a list's Format text only with FormattingEnabled).
using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revqube2
{
    /// <summary>
    /// The "Load Cell Assignment" screen of the cyleDex: which load cells each scale sums and how
    /// the scale is calibrated. Edits go straight to the ScaleLoadcellAssignment of the chosen
    /// scale.
    /// </summary>
    public class ScaleLoadcellAssignmentControl : UserControl, IReloadDefaults
    {
        /// <summary>
        /// Holds one ScaleLoadcellAssignment per scale, looked up by the position chosen in
        /// lstScales. It also supplies the load cells listed in lstCells.
        /// </summary>
        private readonly ScaleLoadcellAssignmentCollection m_assignments;
        private readonly TileLabel lblTitle = new TileLabel();
        private readonly ListBox lstScales = new ListBox();
        /// <summary>
        /// The items are the Loadcell objects themselves, not strings. LoadScale can therefore test
        /// membership with Array.IndexOf, and lstCells_ItemCheck can cast an item straight back to
        /// a Loadcell.
        /// </summary>
        private readonly CheckedListBox lstCells = new CheckedListBox();
        private readonly ComboBox cboCalibrationType = new ComboBox();
        /// <summary>
        /// The assignment that edits go to. It stays null until the first LoadScale call.
        /// </summary>
        private ScaleLoadcellAssignment m_current;
        /// <summary>
        /// True only while LoadScale copies model values into the controls. Both change handlers
        /// check it so those programmatic changes are not written back into m_current.
        /// </summary>
        private bool m_isLoading;

        public ScaleLoadcellAssignmentControl(ScaleLoadcellAssignmentCollection assignments)
        {
            m_assignments = assignments;

            lblTitle.Text = " Load Cell Assignment";
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 32;
            lblTitle.Font = new Font("Tahoma", 14.25F, FontStyle.Bold);
            lblTitle.TileImage = AppSettings.Create().TileBackgrounds;
            lblTitle.TileImageIndex = AppSettings.Create().TileImageIndex;

            lstScales.Location = new Point(12, 44);
            lstScales.Size = new Size(140, 220);
            cboCalibrationType.Location = new Point(168, 44);
            cboCalibrationType.Width = 200;
            cboCalibrationType.DropDownStyle = ComboBoxStyle.DropDownList;
            lstCells.Location = new Point(168, 76);
            lstCells.Size = new Size(200, 260);
            lstCells.CheckOnClick = true;
            Controls.AddRange(new Control[] { lstCells, cboCalibrationType, lstScales, lblTitle });

            // One entry per scale index, so list position i is the index passed to m_assignments.
            // Index 0 shows as "Scale #1".
            for (int i = 0; i < Indicator.TotalScaleIndex; i++)
            {
                lstScales.Items.Add("Scale #" + (i + 1));
            }
            foreach (Loadcell cell in m_assignments.Loadcells)
            {
                lstCells.Items.Add(cell);
            }
            lstCells.FormattingEnabled = true;
            // Only the displayed text changes; the item stays the Loadcell. LoadcellNumber 0 is
            // shown as "Load Cell 1".
            lstCells.Format += (s, e) => e.Value = "Load Cell " + (((Loadcell)e.ListItem).LoadcellNumber + 1);

            lstScales.SelectedIndexChanged += (s, e) => LoadScale();
            lstCells.ItemCheck += lstCells_ItemCheck;
            cboCalibrationType.SelectedIndexChanged += (s, e) =>
            {
                if (!m_isLoading && m_current != null)
                {
                    // The chosen name from CalibrationTypeList is stored as text, and LoadScale
                    // finds it again by exact text.
                    m_current.CalibrationType = cboCalibrationType.Text;
                }
            };
            // The handlers are attached above, so this selection already fires LoadScale and the
            // screen opens on the first scale.
            lstScales.SelectedIndex = 0;
        }

        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_assignments).ReloadDefaults();
            // Reads the selected scale again so the controls show the values the collection now
            // holds.
            LoadScale();
        }

        private void LoadScale()
        {
            m_isLoading = true;
            m_current = m_assignments[lstScales.SelectedIndex];
            cboCalibrationType.Items.Clear();
            cboCalibrationType.Items.AddRange(m_current.CalibrationTypeList.HumanReadableArray);
            // The list is refilled for each scale. FindStringExact gives -1 when the stored type
            // is not in the list, which leaves nothing selected.
            cboCalibrationType.SelectedIndex = cboCalibrationType.FindStringExact(m_current.CalibrationType);
            for (int i = 0; i < lstCells.Items.Count; i++)
            {
                // SetItemChecked raises ItemCheck, which the m_isLoading guard ignores.
                lstCells.SetItemChecked(i, Array.IndexOf(m_current.LoadCells, lstCells.Items[i]) >= 0);
            }
            m_isLoading = false;
        }

        private void lstCells_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (m_isLoading || m_current == null)
            {
                return;
            }
            var cell = (Loadcell)lstCells.Items[e.Index];
            // ItemCheck fires before the box changes state. When Add or Remove returns false,
            // resetting NewValue keeps the check mark matching the model.
            bool done = e.NewValue == CheckState.Checked ? m_current.AddLoadCell(cell) : m_current.RemoveLoadCell(cell);
            if (!done)
            {
                e.NewValue = e.CurrentValue;
            }
        }
    }
}

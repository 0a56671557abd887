// From 064_EVTADORRevolutionrev1280v308/src/SectionControl.cs, namespace renamed to rev880.v302: the Features screen, which no rev880 part holds, is built on it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev880.v302.Base;

namespace EVTADOR.Revolution.rev880.v302
{
    /// <summary>
    /// A screen over one or more configuration sections: the sections in a list on the left (when
    /// there is more than one), the chosen section's settings in a grid, each value editable as
    /// text or as a choice of its value list. An edit that a setting refuses shows its message on
    /// the cell and the value goes back. The Features screen, which the v3.02 code names and no rev880
    /// part holds, is built on it.
    /// </summary>
    public class SectionControl : TitledControl, IChildView, IChildPrint, IReloadDefaults, IChildSync
    {
        /// <summary>
        /// Holds the sections in the same order as the list box items, so a list index maps
        /// straight to a section.
        /// </summary>
        private readonly IList<IndicatorChildBase> m_sections;
        /// <summary>
        /// Supplies the list caption for each section. It is called once per section in the
        /// constructor.
        /// </summary>
        private readonly Func<IndicatorChildBase, string> m_sectionName;
        private readonly ListBox lstSections = new ListBox();
        private readonly DataGridView grdSettings = new DataGridView();
        private readonly Panel pnlBody = new Panel();
        /// <summary>
        /// Exists only while a non-graphics view is shown, and is null while the grid is visible.
        /// </summary>
        private RichTextBox m_rtfTextView;
        /// <summary>
        /// True while the code itself writes grid values, so grdSettings_CellValueChanged ignores
        /// those writes.
        /// </summary>
        private bool m_isLoading;

        public SectionControl(string title, IList<IndicatorChildBase> sections, Func<IndicatorChildBase, string> sectionName)
            : base(title)
        {
            m_sections = sections;
            m_sectionName = sectionName;

            SuspendLayout();
            pnlBody.Dock = DockStyle.Fill;
            grdSettings.Dock = DockStyle.Fill;
            grdSettings.AllowUserToAddRows = false;
            grdSettings.AllowUserToDeleteRows = false;
            grdSettings.RowHeadersVisible = false;
            grdSettings.EditMode = DataGridViewEditMode.EditOnEnter;
            grdSettings.Columns.Add(new DataGridViewTextBoxColumn { Name = "Setting", HeaderText = "Setting", ReadOnly = true, Width = 240 });
            grdSettings.Columns.Add(new DataGridViewTextBoxColumn { Name = "Value", HeaderText = "Value", Width = 300 });
            grdSettings.CellValueChanged += grdSettings_CellValueChanged;
            // A combo box cell reports its new choice only when committed. Committing on the dirty
            // event applies a pick at once, rather than when the cell loses focus.
            grdSettings.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (grdSettings.CurrentCell is DataGridViewComboBoxCell)
                {
                    grdSettings.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            };
            // Grid data errors, such as a combo value missing from its items, are swallowed
            // instead of raising the grid's exception dialog.
            grdSettings.DataError += (s, e) => e.ThrowException = false;
            pnlBody.Controls.Add(grdSettings);

            lstSections.Dock = DockStyle.Left;
            lstSections.Width = 160;
            lstSections.IntegralHeight = false;
            foreach (IndicatorChildBase section in sections)
            {
                lstSections.Items.Add(sectionName(section));
            }
            // Picking another section rebuilds the grid for that section.
            lstSections.SelectedIndexChanged += (s, e) => LoadData();

            // The fill panel is added first, so the docked list and title are laid out before it
            // and it takes the space left over.
            Controls.Add(pnlBody);
            // With only one section the list is never added to the screen, but it still holds the
            // selection that CurrentSection reads.
            if (sections.Count > 1)
            {
                Controls.Add(lstSections);
            }
            Controls.Add(lblTitle);
            Size = new Size(744, 468);
            ResumeLayout(false);

            // Setting index 0 raises SelectedIndexChanged, which runs the first LoadData. With no
            // sections the grid stays empty and CurrentSection is null.
            if (sections.Count > 0)
            {
                lstSections.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The section the grid shows.
        /// </summary>
        protected IndicatorChildBase CurrentSection => lstSections.SelectedIndex >= 0 ? m_sections[lstSections.SelectedIndex] : null;

        /// <summary>
        /// The grid rows, one per setting of the current section.
        /// </summary>
        protected DataGridView SettingsGrid => grdSettings;

        protected void LoadData()
        {
            // The flag is set before clearing, so neither the removed rows nor the added rows
            // trigger a write back to the settings.
            m_isLoading = true;
            grdSettings.Rows.Clear();
            if (CurrentSection != null)
            {
                foreach (SerialCommandBase setting in CurrentSection.Settings)
                {
                    // Column 0 gets the command name and column 1 the value text. The row's Tag
                    // keeps the setting so that an edit can find it.
                    int index = grdSettings.Rows.Add(setting.EDPCommand, setting.ToString());
                    DataGridViewRow row = grdSettings.Rows[index];
                    row.Tag = setting;
                    if (setting.ParameterList != null && setting.ParameterList.Count > 0)
                    {
                        var cell = new DataGridViewComboBoxCell { FlatStyle = FlatStyle.Flat };
                        cell.Items.AddRange(setting.ParameterList.HumanReadableArray);
                        // A combo cell's value must be one of its items. A current value outside
                        // the list is appended, so the cell can show it without a data error.
                        if (!cell.Items.Contains(setting.ToString()))
                        {
                            cell.Items.Add(setting.ToString());
                        }
                        // The cell is swapped in before Value is assigned, so the value lands in
                        // the combo cell and not in the text cell it replaces.
                        row.Cells[1] = cell;
                        cell.Value = setting.ToString();
                    }
                }
            }
            m_isLoading = false;
        }

        private void grdSettings_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header rows give a negative row index, and column 1 is the only editable column.
            if (m_isLoading || e.RowIndex < 0 || e.ColumnIndex != 1)
            {
                return;
            }
            DataGridViewRow row = grdSettings.Rows[e.RowIndex];
            var setting = (SerialCommandBase)row.Tag;
            try
            {
                // The setting's setter decides whether the text is accepted. Convert.ToString
                // turns a null cell value into an empty string.
                setting.Value = Convert.ToString(row.Cells[1].Value);
                row.Cells[1].ErrorText = string.Empty;
            }
            catch (Exception ex)
            {
                row.Cells[1].ErrorText = ex.Message;
                // The flag keeps the revert below from re-entering this handler and trying the old
                // value again.
                m_isLoading = true;
                row.Cells[1].Value = setting.ToString();
                m_isLoading = false;
            }
        }

        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();
            // Only the graphics view shows the grid. Every other view type shows the read-only
            // text view.
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    pnlBody.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                grdSettings.Visible = true;
            }
            else if (m_rtfTextView == null)
            {
                grdSettings.Visible = false;
                m_rtfTextView = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, ReadOnly = true, BackColor = SystemColors.Window };
                // The text covers all sections, not just the one chosen in the list. Switching to
                // another non-graphics view while one is shown keeps the text already built.
                m_rtfTextView.Text = string.Concat(m_sections.Select(section => section.GetTextViewData()));
                pnlBody.Controls.Add(m_rtfTextView);
            }
            ResumeLayout();
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the starting capacity; longer output still grows the
            // builder.
            var sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            // Sections that do not implement IChildPrint add nothing to the print.
            foreach (IChildPrint section in m_sections.OfType<IChildPrint>())
            {
                sb.Append(section.GetPrintData(pc));
            }
            return sb.ToString();
        }

        void IReloadDefaults.ReloadDefaults()
        {
            // Every section must implement IReloadDefaults, because the cast below throws for one
            // that does not.
            foreach (IndicatorChildBase section in m_sections)
            {
                ((IReloadDefaults)section).ReloadDefaults();
            }
            // The grid is reloaded so that it shows the restored values.
            LoadData();
        }

        /// <summary>
        /// Sends every section of the screen; as on the v3.02 screens, a failed command does not
        /// stop the transfer.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // All stops at the first section whose send returns false, so later sections are not
            // sent and the result is false. With no sections the result is true.
            return m_sections.All(section => section.SendToIndicator(indicatorComm, failedCommand => false));
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // As with sending, All stops at the first section that returns false. The grid is
            // still reloaded afterwards from whatever was read.
            bool result = m_sections.All(section => section.GetFromIndicator(indicatorComm, true));
            LoadData();
            return result;
        }
    }
}

/*
 * A WinForms control for building a bit-field token from up to eight bits of indicator status
 * items. LoadBits fills the left list with 21 fixed source items, each tagged with a BitItemData
 * carrying its description and its width of one to three bits. Add copies the chosen source row
 * into the right-hand "Selected Bits" list. There the user can remove, reorder or invert entries,
 * and every change recounts the used bits to decide whether Add stays enabled. picBits redraws an
 * eight-cell strip showing the selected list's layout. Insert joins the list into a text token and
 * raises InsertToken so the host can place it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.v308.Stream
{
    public class BitEditorControl : UserControl
    {
        /// <summary>
        /// Per-row data stored in ListViewItem.Tag for both lists; rows in the selected list always
        /// get their own Clone, so editing or swapping them never touches the source list's tags.
        /// </summary>
        private class BitItemData : ICloneable
        {
            /// <summary>
            /// Number of bit cells the entry takes in the strip and counts toward MAX_BITS: 1 for
            /// items 0–10, 2 for 11–16, 3 for 17–20.
            /// </summary>
            public int BitCount;
            public string Description;
            /// <summary>
            /// Row index of the originating item in lvwBits, used by
            /// lvwSelected_SelectedIndexChanged to highlight the source row again.
            /// </summary>
            public int SourceIndex;

            #region ICloneable Members

            /// <summary>
            /// A field-by-field copy of the three fields.
            /// </summary>
            public object Clone()
            {
                var data = new BitItemData
                {
                    Description = Description,
                    SourceIndex = SourceIndex,
                    BitCount = BitCount
                };
                return data;
            }

            #endregion
        }

        /// <summary>
        /// Carries the finished token built by btnInsert_Click, for example "&lt;B-3,B11&gt;".
        /// </summary>
        public class InsertTokenEventArgs : EventArgs
        {
            public readonly string bitToken;

            public InsertTokenEventArgs(string bitTokenstring)
            {
                bitToken = bitTokenstring;
            }
        }

        public delegate void InsertTokenEventHandler(object sender, InsertTokenEventArgs args);

        /// <summary>
        /// Total bit cells allowed across all selected entries, and also the number of cells
        /// picBits is divided into.
        /// </summary>
        private const int MAX_BITS = 8;
        private Button btnAdd;
        private Button btnBitsHelp;
        private Button btnInsert;
        private Button btnInvert;
        private Button btnMoveDown;
        private Button btnMoveUp;
        private Button btnRemove;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private IContainer components;
        /// <summary>
        /// Backing store for the InsertToken event's explicit add/remove accessors; null while
        /// nobody is subscribed.
        /// </summary>
        private InsertTokenEventHandler InsertTokenEventHandlerDelegate;
        private ListView lvwBits;
        private ListView lvwSelected;
        private string m_HelpPath;
        private PictureBox picBits;
        private ToolTip toolTip1;

        /// <summary>
        /// helpPath is only read later by the Help button, so storing it after LoadBits is
        /// harmless.
        /// </summary>
        public BitEditorControl(String helpPath)
        {
            InitializeComponent();

            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            LoadBits();
            m_HelpPath = helpPath;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            lvwBits = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            lvwSelected = new ListView();
            columnHeader3 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            btnInsert = new Button();
            btnRemove = new Button();
            btnAdd = new Button();
            btnInvert = new Button();
            btnMoveUp = new Button();
            btnMoveDown = new Button();
            picBits = new PictureBox();
            toolTip1 = new ToolTip(components);
            btnBitsHelp = new Button();
            SuspendLayout();
            lvwBits.Columns.AddRange(new[] {
                                           columnHeader1,
                                           columnHeader2});
            lvwBits.Dock = DockStyle.Left;
            lvwBits.FullRowSelect = true;
            lvwBits.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvwBits.HideSelection = false;
            lvwBits.Location = new Point(0, 0);
            lvwBits.MultiSelect = false;
            lvwBits.Name = "lvwBits";
            lvwBits.Size = new Size(200, 264);
            lvwBits.TabIndex = 0;
            lvwBits.View = View.Details;
            lvwBits.ItemActivate += lvwBits_ItemActivate;
            lvwBits.SelectedIndexChanged += lvwBits_SelectedIndexChanged;
            columnHeader1.Text = "Bit Item";
            columnHeader1.Width = 70;
            columnHeader2.Text = "Description";
            columnHeader2.Width = 105;
            lvwSelected.Columns.AddRange(new[] {
                                               columnHeader3,
                                               columnHeader4});
            lvwSelected.FullRowSelect = true;
            lvwSelected.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvwSelected.HideSelection = false;
            lvwSelected.Location = new Point(204, 0);
            lvwSelected.MultiSelect = false;
            lvwSelected.Name = "lvwSelected";
            lvwSelected.Size = new Size(236, 144);
            lvwSelected.TabIndex = 1;
            lvwSelected.View = View.Details;
            lvwSelected.MouseMove += lvwSelected_MouseMove;
            lvwSelected.SelectedIndexChanged += lvwSelected_SelectedIndexChanged;
            columnHeader3.Text = "Selected Bits";
            columnHeader3.Width = 100;
            columnHeader4.Text = "Inverse";
            btnInsert.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnInsert.Location = new Point(342, 224);
            btnInsert.Name = "btnInsert";
            btnInsert.Size = new Size(90, 30);
            btnInsert.TabIndex = 6;
            btnInsert.Text = "Insert";
            btnInsert.Click += btnInsert_Click;
            btnRemove.Enabled = false;
            btnRemove.Font = new Font("Marlett", 11.25F, FontStyle.Bold, GraphicsUnit.Point, (Byte)(2));
            btnRemove.Location = new Point(208, 152);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(32, 24);
            btnRemove.TabIndex = 7;
            btnRemove.Text = "3";
            toolTip1.SetToolTip(btnRemove, "Remove");
            btnRemove.Click += btnRemove_Click;
            btnAdd.Enabled = false;
            btnAdd.Font = new Font("Marlett", 11.25F, FontStyle.Bold, GraphicsUnit.Point, (Byte)(2));
            btnAdd.Location = new Point(248, 152);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(32, 24);
            btnAdd.TabIndex = 8;
            btnAdd.Text = "4";
            toolTip1.SetToolTip(btnAdd, "Add");
            btnAdd.Click += btnAdd_Click;
            btnInvert.Enabled = false;
            btnInvert.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(0));
            btnInvert.Location = new Point(328, 152);
            btnInvert.Name = "btnInvert";
            btnInvert.Size = new Size(32, 24);
            btnInvert.TabIndex = 9;
            btnInvert.Text = "Inv";
            toolTip1.SetToolTip(btnInvert, "Invert Bit");
            btnInvert.Click += btnInvert_Click;
            btnMoveUp.Enabled = false;
            btnMoveUp.Font = new Font("Marlett", 11.25F, FontStyle.Bold, GraphicsUnit.Point, (Byte)(2));
            btnMoveUp.Location = new Point(364, 152);
            btnMoveUp.Name = "btnMoveUp";
            btnMoveUp.Size = new Size(32, 24);
            btnMoveUp.TabIndex = 10;
            btnMoveUp.Text = "5";
            toolTip1.SetToolTip(btnMoveUp, "Drag Up");
            btnMoveUp.Click += btnMoveUp_Click;
            btnMoveDown.Enabled = false;
            btnMoveDown.Font = new Font("Marlett", 11.25F, FontStyle.Bold, GraphicsUnit.Point, (Byte)(2));
            btnMoveDown.Location = new Point(400, 152);
            btnMoveDown.Name = "btnMoveDown";
            btnMoveDown.Size = new Size(32, 24);
            btnMoveDown.TabIndex = 11;
            btnMoveDown.Text = "6";
            toolTip1.SetToolTip(btnMoveDown, "Drag Down");
            btnMoveDown.Click += btnMoveDown_Click;
            picBits.BackColor = SystemColors.Window;
            picBits.Location = new Point(208, 192);
            picBits.Name = "picBits";
            picBits.Size = new Size(224, 24);
            picBits.TabIndex = 12;
            picBits.TabStop = false;
            picBits.Paint += picBits_Paint;
            btnBitsHelp.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnBitsHelp.Location = new Point(210, 224);
            btnBitsHelp.Name = "btnBitsHelp";
            btnBitsHelp.Size = new Size(90, 30);
            btnBitsHelp.TabIndex = 13;
            btnBitsHelp.Text = "Help";
            btnBitsHelp.Visible = false;
            btnBitsHelp.Click += btnBitsHelp_Click;
            Controls.Add(btnBitsHelp);
            Controls.Add(picBits);
            Controls.Add(btnMoveDown);
            Controls.Add(btnMoveUp);
            Controls.Add(btnInvert);
            Controls.Add(btnAdd);
            Controls.Add(btnRemove);
            Controls.Add(btnInsert);
            Controls.Add(lvwSelected);
            Controls.Add(lvwBits);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(0));
            Name = "BitEditorControl";
            Size = new Size(440, 264);
            ResumeLayout(false);
        }

        /// <summary>
        /// Subscriptions are combined into and removed from InsertTokenEventHandlerDelegate.
        /// </summary>
        public event InsertTokenEventHandler InsertToken
        {
            add { InsertTokenEventHandlerDelegate += value; }
            remove { InsertTokenEventHandlerDelegate -= value; }
        }

        /// <summary>
        /// Raised only from btnInsert_Click, and only when at least one bit is selected; does
        /// nothing when there are no subscribers.
        /// </summary>
        protected virtual void OnInsertToken(InsertTokenEventArgs e)
        {
            if (InsertTokenEventHandlerDelegate != null)
            {
                InsertTokenEventHandlerDelegate(this, e);
            }
        }

        /// <summary>
        /// Rebuilds the source list with rows "B0" to "B20"; clearing first keeps item.Index equal
        /// to i, so SourceIndex matches the loop counter.
        /// </summary>
        private void LoadBits()
        {
            lvwBits.Items.Clear();

            for (int i = 0; i < 21; i++)
            {
                ListViewItem item = lvwBits.Items.Add("B" + i);
                String desc = GetDescription(i);

                item.SubItems.Add(desc);

                var data = new BitItemData();

                data.Description = desc;
                data.SourceIndex = item.Index;

                // Assign bit count
                if (i <= 10)
                    data.BitCount = 1;
                else if (i > 10 && i <= 16)
                    data.BitCount = 2;
                else
                    data.BitCount = 3;

                item.Tag = data;
            }
        }

        /// <summary>
        /// Returns the label for source row Index; anything outside 0–20 gets an empty string,
        /// which also turns off the hover tooltip for that row.
        /// </summary>
        private String GetDescription(int Index)
        {
            switch (Index)
            {
                case 0:
                    return "Always Zero (0)";
                case 1:
                    return "Always One (1)";
                case 2:
                    return "Even Parity";
                case 3:
                    return "Net Mode";
                case 4:
                    return "Center of Zero";
                case 5:
                    return "Standstill";
                case 6:
                    return "Gross Negative";
                case 7:
                    return "Out of Range";
                case 8:
                    return "Secondary / Tertiary Units";
                case 9:
                    return "Tare in System";
                case 10:
                    return "Keyed Tare";
                case 11:
                    return "Mode (G, T, N)";
                case 12:
                    return "Units (P, S, T)";
                case 13:
                    return "Current Count-by";
                case 14:
                    return "Primary Count-by";
                case 15:
                    return "Secondary Count-by";
                case 16:
                    return "Tertiary Count-by";
                case 17:
                    return "Current Decimal Point";
                case 18:
                    return "Primary Decimal Point";
                case 19:
                    return "Secondary Decimal Point";
                case 20:
                    return "Tertiary Decimal Point";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Draws the eight-cell preview: an outline, the cell dividers, then one digit per bit cell
        /// for each selected entry in list order.
        /// </summary>
        private void picBits_Paint(object sender, PaintEventArgs e)
        {
            // Integer division, so with the 224-pixel width each cell is 28 pixels wide; any
            // remainder is left over at the right edge.
            int bitWidth = picBits.Width / MAX_BITS;
            var sourceRect = new Rectangle(0, 0, picBits.Width - 1, picBits.Height - 1);
            e.Graphics.DrawRectangle(SystemPens.Highlight, sourceRect);

            // Draw bit boxes
            for (int i = bitWidth; i < picBits.Width; i += bitWidth)
            {
                // Dividers sit at x = 28, 56, … up to 196 for the default width.
                e.Graphics.DrawLine(SystemPens.Highlight, i, 0, i, picBits.Height);
            }

            if (lvwSelected.Items.Count > 0)
            {
                var boundsRect = new Rectangle();
                var font = new Font("Tahoma", 12, FontStyle.Bold);
                var boxSize = new Size(bitWidth, picBits.Height);
                var format = new StringFormat();

                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;

                int drawIndex = 0;
                for (int i = 0; i < lvwSelected.Items.Count; i++)
                {
                    // An entry fills BitCount consecutive cells, so the strip position comes from
                    // drawIndex and not from the row index: entries B3 (1 bit) and B11 (2 bits)
                    // use cells 0, 1 and 2.
                    for (int j = 0; j < ((BitItemData)lvwSelected.Items[i].Tag).BitCount; j++)
                    {
                        var boxLocation = new Point(bitWidth * drawIndex, 0);

                        boundsRect = new Rectangle(boxLocation, boxSize);

                        // Draw bit
                        if (lvwSelected.Items[i].Selected)
                        {
                            // The highlighted entry's cells show "1", blue when its Inverse column
                            // is non-empty and red otherwise; all other cells show a black "0".
                            if (lvwSelected.Items[i].SubItems[1].Text.Length > 0)
                            {
                                e.Graphics.DrawString("1", font, Brushes.Blue, boundsRect, format);
                            }
                            else
                            {
                                e.Graphics.DrawString("1", font, Brushes.Red, boundsRect, format);
                            }
                        }
                        else
                        {
                            e.Graphics.DrawString("0", font, Brushes.Black, boundsRect, format);
                        }

                        // Advances across entries, so with at most MAX_BITS bits selected the
                        // cells stay inside the strip.
                        drawIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Builds "&lt;" + one term per selected entry in list order + "&gt;"; inverted entries get
        /// a minus sign after the B.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            if (lvwSelected.Items.Count > 0)
            {
                var builder = new System.Text.StringBuilder(100);
                builder.Append("<");

                foreach (ListViewItem item in lvwSelected.Items)
                {
                    if (item.SubItems[1].Text != "")
                    {
                        // item.Text is the source text such as "B11", so Substring(1) keeps just
                        // the number: an inverted B11 becomes "B-11" and a plain one "B11".
                        builder.Append("B-" + item.Text.Substring(1));
                    }
                    else
                    {
                        builder.Append("B" + item.Text.Substring(1));
                    }
                    builder.Append(",");
                }

                // the builder ends with a trailing "," which is replaced by the closing ">"
                String bitToken = builder.ToString().Substring(0, builder.Length - 1) + ">";
                // Two entries B3 (inverted) and B11 give the builder "<B-3,B11," and this token
                // "<B-3,B11>".
                OnInsertToken(new InsertTokenEventArgs(bitToken));
            }
        }

        /// <summary>
        /// Removes the highlighted entry, then selects the first remaining one so there is still a
        /// current row, and refreshes every button's state.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if ((lvwSelected.SelectedItems.Count > 0)
                && (lvwSelected.SelectedItems[0] != null))
            {
                lvwSelected.Items.Remove(lvwSelected.SelectedItems[0]);
                if (lvwSelected.Items.Count > 0)
                {
                    // Setting Selected raises lvwSelected_SelectedIndexChanged, which updates the
                    // buttons and highlights the matching source row.
                    lvwSelected.Items[0].Selected = true;
                }
            }

            // Check bit count
            int totalBits = 0;
            foreach (ListViewItem item in lvwSelected.Items)
            {
                totalBits += ((BitItemData)item.Tag).BitCount;
            }
            // Add is allowed only if a source row is selected and its width still fits: with 6
            // bits used, a 2-bit item gives 8 ≤ 8 (enabled), but a 3-bit item gives 9 (disabled).
            btnAdd.Enabled = (lvwBits.SelectedItems.Count > 0)
                             && (totalBits + ((BitItemData)lvwBits.SelectedItems[0].Tag).BitCount <= MAX_BITS);

            // Enable Remove only if one or more items are selected
            btnRemove.Enabled = (lvwSelected.SelectedItems.Count > 0);

            btnMoveUp.Enabled = false;

            // Enable Move Down only if more than one item is selected
            btnMoveDown.Enabled = (lvwSelected.SelectedItems.Count > 1);

            // Enable Invert if one or more items are selected
            btnInvert.Enabled = (lvwSelected.SelectedItems.Count > 0);

            picBits.Refresh();
        }

        /// <summary>
        /// Appends a copy of the selected source row to the end of the selected list; the same
        /// source item may be added more than once.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if ((lvwBits.SelectedItems.Count > 0)
                && (lvwBits.SelectedItems[0] != null))
            {
                ListViewItem item = lvwSelected.Items.Add(lvwBits.SelectedItems[0].Text);
                // The tag is cloned so later swaps in the selected list leave the source row's
                // data untouched.
                item.Tag = ((BitItemData)lvwBits.SelectedItems[0].Tag).Clone();
                // The second column is the inversion flag; an empty string means not inverted.
                item.SubItems.Add("");

                // Check bit count
                int totalBits = 0;
                foreach (ListViewItem selectedItem in lvwSelected.Items)
                {
                    totalBits += ((BitItemData)selectedItem.Tag).BitCount;
                }
                // totalBits already includes the entry just added, so this checks whether the same
                // source item could be added again: after adding a 3-bit item twice (6 bits), a
                // third copy would make 9 and Add is disabled.
                btnAdd.Enabled = (totalBits + ((BitItemData)lvwBits.SelectedItems[0].Tag).BitCount <= MAX_BITS);

                // Enable Remove only if one or more items are selected
                btnRemove.Enabled = (lvwSelected.SelectedItems.Count > 0);

                picBits.Refresh();
            }
        }

        /// <summary>
        /// Toggles the highlighted entry's Inverse column between "" and "Inverse"; the paint code
        /// and the token builder read only whether it is empty.
        /// </summary>
        private void btnInvert_Click(object sender, EventArgs e)
        {
            if ((lvwSelected.SelectedItems.Count > 0)
                && (lvwSelected.SelectedItems[0] != null))
            {
                if (lvwSelected.SelectedItems[0].SubItems[1].Text.Length != 0)
                {
                    lvwSelected.SelectedItems[0].SubItems[1].Text = "";
                }
                else
                {
                    lvwSelected.SelectedItems[0].SubItems[1].Text = "Inverse";
                }

                picBits.Refresh();
            }
        }

        /// <summary>
        /// Moves the highlighted entry one place up by swapping its text, tag and inversion with
        /// the row above, then highlights that row so the selection follows the entry.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (lvwSelected.SelectedItems.Count > 0)
            {
                // The neighbour one row above, whose content is swapped with the selected row.
                int newIndex = lvwSelected.SelectedItems[0].Index - 1;

                if (lvwSelected.Items[newIndex] != null)
                {
                    // Save current data
                    String currentBitsText = lvwSelected.SelectedItems[0].Text;
                    var currentBitsTag = (BitItemData)((BitItemData)lvwSelected.SelectedItems[0].Tag).Clone();
                    String currentInversion = lvwSelected.SelectedItems[0].SubItems[1].Text;

                    // Set current data
                    lvwSelected.SelectedItems[0].Text = lvwSelected.Items[newIndex].Text;
                    lvwSelected.SelectedItems[0].Tag = ((BitItemData)lvwSelected.Items[newIndex].Tag).Clone();
                    lvwSelected.SelectedItems[0].SubItems[1].Text = lvwSelected.Items[newIndex].SubItems[1].Text;

                    // Set new data
                    lvwSelected.Items[newIndex].Text = currentBitsText;
                    lvwSelected.Items[newIndex].Tag = currentBitsTag;
                    lvwSelected.Items[newIndex].SubItems[1].Text = currentInversion;

                    // MultiSelect is off, so selecting the neighbour clears the old row's
                    // selection and SelectedItems[0] below is the moved entry.
                    lvwSelected.Items[newIndex].Selected = true;
                }

                btnMoveUp.Enabled = (lvwSelected.SelectedItems[0].Index != 0);
                btnMoveDown.Enabled = (lvwSelected.SelectedItems[0].Index !=
                                       lvwSelected.Items.Count);

                // Enable Invert if one or more items are selected
                btnInvert.Enabled = (lvwSelected.SelectedItems.Count > 0);
            }

            picBits.Refresh();
        }

        /// <summary>
        /// Mirror of btnMoveUp_Click: swaps the highlighted entry's text, tag and inversion with
        /// the row below and moves the selection to follow it.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (lvwSelected.SelectedItems.Count > 0)
            {
                int newIndex = lvwSelected.SelectedItems[0].Index + 1;

                if (lvwSelected.Items[newIndex] != null)
                {
                    // Save current data
                    String currentBitsText = lvwSelected.SelectedItems[0].Text;
                    var currentBitsTag = (BitItemData)((BitItemData)lvwSelected.SelectedItems[0].Tag).Clone();
                    String currentInversion = lvwSelected.SelectedItems[0].SubItems[1].Text;

                    // Set current data
                    lvwSelected.SelectedItems[0].Text = lvwSelected.Items[newIndex].Text;
                    lvwSelected.SelectedItems[0].Tag = ((BitItemData)lvwSelected.Items[newIndex].Tag).Clone();
                    lvwSelected.SelectedItems[0].SubItems[1].Text = lvwSelected.Items[newIndex].SubItems[1].Text;

                    // Set new data
                    lvwSelected.Items[newIndex].Text = currentBitsText;
                    lvwSelected.Items[newIndex].Tag = currentBitsTag;
                    lvwSelected.Items[newIndex].SubItems[1].Text = currentInversion;

                    lvwSelected.Items[newIndex].Selected = true;
                }

                btnMoveUp.Enabled = (lvwSelected.SelectedItems[0].Index != 0);
                btnMoveDown.Enabled = (lvwSelected.SelectedItems[0].Index !=
                                       (lvwSelected.Items.Count - 1));

                // Enable Invert if one or more items are selected
                btnInvert.Enabled = (lvwSelected.SelectedItems.Count > 0);
            }

            picBits.Refresh();
        }

        /// <summary>
        /// Keeps the two lists in step: a highlighted entry re-selects its source row via
        /// SourceIndex, and the move buttons depend on whether it is first or last.
        /// </summary>
        private void lvwSelected_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvwSelected.SelectedItems.Count > 0)
            {
                int index = ((BitItemData)lvwSelected.SelectedItems[0].Tag).SourceIndex;

                // Selecting the source row raises lvwBits_SelectedIndexChanged, which recalculates
                // whether Add is allowed.
                lvwBits.Items[index].Selected = true;
                lvwBits.EnsureVisible(index);

                // Enable Remove only one or more items are selected
                btnRemove.Enabled = (true);

                btnMoveUp.Enabled = (lvwSelected.SelectedItems[0].Index != 0);
                btnMoveDown.Enabled = (lvwSelected.SelectedItems[0].Index !=
                                       (lvwSelected.Items.Count - 1));

                // Enable Invert if one or more items are selected
                btnInvert.Enabled = (lvwSelected.SelectedItems.Count > 0);
            }

            picBits.Refresh();
        }

        /// <summary>
        /// Recomputes whether the newly chosen source item still fits in the remaining bits; with
        /// nothing selected yet it always fits, since no item is wider than 3.
        /// </summary>
        private void lvwBits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvwBits.SelectedItems.Count > 0)
            {
                if (lvwSelected.Items.Count == 0)
                {
                    btnAdd.Enabled = true;
                }
                else
                {
                    // Check bit count
                    int totalBits = 0;
                    foreach (ListViewItem item in lvwSelected.Items)
                    {
                        totalBits += ((BitItemData)item.Tag).BitCount;
                    }
                    btnAdd.Enabled = (totalBits + ((BitItemData)lvwBits.SelectedItems[0].Tag).BitCount <= MAX_BITS);
                }
            }
            else
            {
                btnAdd.Enabled = false;
            }
        }

        /// <summary>
        /// Activating a source row, for example by double-clicking it, acts like the Add button,
        /// but only while Add is enabled, so the bit limit still applies.
        /// </summary>
        private void lvwBits_ItemActivate(object sender, EventArgs e)
        {
            if (btnAdd.Enabled)
            {
                btnAdd_Click(null, new EventArgs());
            }
        }

        /// <summary>
        /// Shows the description of the selected-list entry under the pointer as the list's
        /// tooltip, or clears it over empty space.
        /// </summary>
        private void lvwSelected_MouseMove(object sender, MouseEventArgs e)
        {
            ListViewItem item = lvwSelected.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                if (((BitItemData)item.Tag).Description != "")
                {
                    // Only resets the tooltip when the text actually changes, since this runs on
                    // every mouse movement.
                    if (((BitItemData)item.Tag).Description != toolTip1.GetToolTip(lvwSelected))
                    {
                        toolTip1.SetToolTip(lvwSelected, ((BitItemData)item.Tag).Description);
                    }
                }
                else
                {
                    toolTip1.SetToolTip(lvwSelected, "");
                }
            }
            else
            {
                toolTip1.SetToolTip(lvwSelected, "");
            }
        }

        /// <summary>
        /// Opens the "set_up_bit_fields.htm" topic from the help file given to the constructor;
        /// failures are written to Trace and not rethrown. The button starts hidden.
        /// </summary>
        private void btnBitsHelp_Click(object sender, EventArgs e)
        {
            try
            {
                Help.ShowHelp(this, m_HelpPath, HelpNavigator.Topic, "set_up_bit_fields.htm");
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }
    }
}

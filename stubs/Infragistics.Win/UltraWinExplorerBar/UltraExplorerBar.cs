// Stand-in for Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar (Infragistics Windows Forms, not
// served): a plain list bar built on Windows Forms buttons. The group headers are stacked buttons; the
// active group's items show as image-over-text buttons in a scrolling area between them. Clicking a header
// makes its group active; clicking an item raises ItemClick. Called members only (082 MainForm).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum UltraExplorerBarStyle
    {
        Listbar = 1,
    }

    public enum UltraExplorerBarViewStyle
    {
        Standard = 1,
    }

    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);

    /// <summary>Data of an item event: the item concerned.</summary>
    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(UltraExplorerBarItem item)
        {
            Item = item;
        }

        public UltraExplorerBarItem Item { get; }
    }

    /// <summary>The groups of an explorer bar, in display order.</summary>
    public class UltraExplorerBarGroupsCollection : IEnumerable<UltraExplorerBarGroup>
    {
        private readonly UltraExplorerBar m_owner;
        private readonly List<UltraExplorerBarGroup> m_groups = new List<UltraExplorerBarGroup>();

        internal UltraExplorerBarGroupsCollection(UltraExplorerBar owner)
        {
            m_owner = owner;
        }

        public UltraExplorerBarGroup Add(UltraExplorerBarGroup group)
        {
            group.Owner = m_owner;
            m_groups.Add(group);
            m_owner.OnGroupsChanged();
            return group;
        }

        public void Remove(UltraExplorerBarGroup group)
        {
            if (m_groups.Remove(group))
            {
                group.Owner = null;
                m_owner.OnGroupsChanged();
            }
        }

        public void Clear()
        {
            foreach (UltraExplorerBarGroup group in m_groups)
            {
                group.Owner = null;
            }
            m_groups.Clear();
            m_owner.OnGroupsChanged();
        }

        internal int Count => m_groups.Count;

        internal bool Contains(UltraExplorerBarGroup group) => m_groups.Contains(group);

        internal UltraExplorerBarGroup this[int index] => m_groups[index];

        public IEnumerator<UltraExplorerBarGroup> GetEnumerator() => m_groups.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// The explorer bar in its list-bar form: one group open at a time.
    /// </summary>
    public class UltraExplorerBar : Control
    {
        private const int HeaderHeight = 26;
        private const int LargeImageSize = 32;

        private readonly Panel m_itemArea;
        private UltraExplorerBarGroup m_activeGroup;
        private int m_updateCount;
        private bool m_rebuildPending;
        private Font m_headerFont;

        public UltraExplorerBar()
        {
            Groups = new UltraExplorerBarGroupsCollection(this);
            m_itemArea = new Panel
            {
                Dock = DockStyle.Fill,
                AutoScroll = true,
                BackColor = SystemColors.Window,
            };
            Controls.Add(m_itemArea);
        }

        public event ItemClickEventHandler ItemClick;

        public UltraExplorerBarGroupsCollection Groups { get; }

        public UltraExplorerBarStyle Style { get; set; }

        public UltraExplorerBarViewStyle ViewStyle { get; set; }

        public bool AnimationEnabled { get; set; }

        public UIElementBorderStyle BorderStyle { get; set; }

        public bool ShowDefaultContextMenu { get; set; }

        /// <summary>
        /// The open group; the first group when none was chosen or the chosen one was removed.
        /// </summary>
        public UltraExplorerBarGroup ActiveGroup
        {
            get
            {
                if (m_activeGroup != null && Groups.Contains(m_activeGroup))
                {
                    return m_activeGroup;
                }
                return Groups.Count > 0 ? Groups[0] : null;
            }
            set
            {
                m_activeGroup = value;
                Rebuild();
            }
        }

        public void BeginUpdate()
        {
            m_updateCount++;
        }

        public void EndUpdate()
        {
            if (m_updateCount > 0 && --m_updateCount == 0 && m_rebuildPending)
            {
                Rebuild();
            }
        }

        internal void OnGroupsChanged()
        {
            Rebuild();
        }

        internal void OnItemClicked(UltraExplorerBarItem item)
        {
            ItemClick?.Invoke(this, new ItemEventArgs(item));
        }

        /// <summary>
        /// Lays the headers and the open group's items out again from the groups as they are now.
        /// </summary>
        internal void Rebuild()
        {
            if (m_updateCount > 0 || IsDisposed)
            {
                m_rebuildPending = true;
                return;
            }
            m_rebuildPending = false;

            SuspendLayout();
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                Control child = Controls[i];
                if (child != m_itemArea)
                {
                    Controls.RemoveAt(i);
                    child.Dispose();
                }
            }
            ClearItemArea();

            UltraExplorerBarGroup active = ActiveGroup;
            int activeIndex = -1;
            for (int i = 0; i < Groups.Count; i++)
            {
                if (Groups[i] == active)
                {
                    activeIndex = i;
                }
            }

            // Docking takes the controls from the end of the collection first, and the first docked
            // sits at the edge: the headers above the open group go in from the open one up to the
            // first, those below it from the next one down to the last. The item area fills the rest.
            for (int i = activeIndex; i >= 0; i--)
            {
                AddHeader(Groups[i], DockStyle.Top);
            }
            for (int i = activeIndex + 1; i < Groups.Count; i++)
            {
                AddHeader(Groups[i], DockStyle.Bottom);
            }
            m_itemArea.BringToFront();

            if (active != null)
            {
                FillItemArea(active);
            }
            ResumeLayout(true);
        }

        private void AddHeader(UltraExplorerBarGroup group, DockStyle dock)
        {
            var header = new Button
            {
                Text = group.Text ?? string.Empty,
                Dock = dock,
                Height = HeaderHeight,
                FlatStyle = FlatStyle.Standard,
                TextAlign = ContentAlignment.MiddleLeft,
                Font = m_headerFont ?? (m_headerFont = new Font(Font, FontStyle.Bold)),
                Tag = group,
            };
            header.Click += (sender, e) => ActiveGroup = (UltraExplorerBarGroup)((Control)sender).Tag;
            Controls.Add(header);
        }

        /// <summary>Shows an item added to a group: a new button at the end of the open group.</summary>
        internal void OnItemAdded(UltraExplorerBarItem item)
        {
            if (m_updateCount > 0 || IsDisposed)
            {
                m_rebuildPending = true;
            }
            else if (item.Group == ActiveGroup)
            {
                // The last button docked sits lowest; docking takes index 0 last.
                Button button = CreateItemButton(item);
                m_itemArea.Controls.Add(button);
                m_itemArea.Controls.SetChildIndex(button, 0);
            }
        }

        /// <summary>Shows a changed group text in its header.</summary>
        internal void OnGroupTextChanged(UltraExplorerBarGroup group)
        {
            foreach (Control child in Controls)
            {
                if (child.Tag == group)
                {
                    child.Text = group.Text ?? string.Empty;
                }
            }
        }

        /// <summary>Shows a changed item text or image, if the item's group is open.</summary>
        internal void OnItemChanged(UltraExplorerBarItem item)
        {
            if (item.Group == ActiveGroup)
            {
                Rebuild();
            }
        }

        private void ClearItemArea()
        {
            for (int i = m_itemArea.Controls.Count - 1; i >= 0; i--)
            {
                Control child = m_itemArea.Controls[i];
                m_itemArea.Controls.RemoveAt(i);
                child.Dispose();
            }
        }

        private void FillItemArea(UltraExplorerBarGroup group)
        {
            // Items dock to the top; the last one added sits highest, so they go in from the last.
            for (int i = group.Items.Count - 1; i >= 0; i--)
            {
                m_itemArea.Controls.Add(CreateItemButton(group.Items[i]));
            }
        }

        /// <summary>A button showing the item's large image above its text; a click raises ItemClick.</summary>
        private Button CreateItemButton(UltraExplorerBarItem item)
        {
            Image image = item.Settings.AppearancesLarge.Appearance.Image;
            var button = new Button
            {
                Text = item.Text ?? string.Empty,
                Dock = DockStyle.Top,
                FlatStyle = FlatStyle.Flat,
                BackColor = SystemColors.Window,
                Tag = item,
            };
            button.FlatAppearance.BorderSize = 0;
            if (image != null)
            {
                button.Image = image.Width > LargeImageSize || image.Height > LargeImageSize
                    ? new Bitmap(image, LargeImageSize, LargeImageSize)
                    : image;
                button.TextImageRelation = TextImageRelation.ImageAboveText;
                button.ImageAlign = ContentAlignment.BottomCenter;
                button.TextAlign = ContentAlignment.TopCenter;
                button.Height = button.Image.Height + Font.Height * 2 + 12;
            }
            else
            {
                button.Height = Font.Height * 2 + 8;
            }
            button.Click += (sender, e) => OnItemClicked((UltraExplorerBarItem)((Control)sender).Tag);
            return button;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (UltraExplorerBarGroup group in new List<UltraExplorerBarGroup>(Groups))
                {
                    group.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}

// Stand-in for Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup/UltraExplorerBarItem and their
// settings (Infragistics Windows Forms, not served). Groups and items are plain objects that tell the bar
// they belong to when their text, items or image change. Called members only (082, 022 subclasses).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>A group of the explorer bar: a header and a list of items.</summary>
    public class UltraExplorerBarGroup : IDisposable
    {
        private string m_text;
        private bool m_disposed;

        public UltraExplorerBarGroup()
        {
            Items = new UltraExplorerBarItemsCollection(this);
        }

        internal UltraExplorerBar Owner { get; set; }

        public string Text
        {
            get { return m_text; }
            set
            {
                m_text = value;
                Owner?.OnGroupTextChanged(this);
            }
        }

        public UltraExplorerBarItemsCollection Items { get; }

        /// <summary>
        /// In the list-bar layout every header is always shown, so there is nothing to scroll.
        /// </summary>
        public void EnsureGroupHeaderInView()
        {
        }

        public void Dispose()
        {
            if (!m_disposed)
            {
                m_disposed = true;
                OnDispose();
            }
        }

        /// <summary>Releases the group's items.</summary>
        protected virtual void OnDispose()
        {
            foreach (UltraExplorerBarItem item in new List<UltraExplorerBarItem>(Items))
            {
                item.Dispose();
            }
        }
    }

    /// <summary>The items of a group, in display order.</summary>
    public class UltraExplorerBarItemsCollection : IEnumerable<UltraExplorerBarItem>
    {
        private readonly UltraExplorerBarGroup m_group;
        private readonly List<UltraExplorerBarItem> m_items = new List<UltraExplorerBarItem>();

        internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group)
        {
            m_group = group;
        }

        public UltraExplorerBarItem Add(UltraExplorerBarItem item)
        {
            item.Group = m_group;
            m_items.Add(item);
            m_group.Owner?.OnItemAdded(item);
            return item;
        }

        internal int Count => m_items.Count;

        internal UltraExplorerBarItem this[int index] => m_items[index];

        public IEnumerator<UltraExplorerBarItem> GetEnumerator() => m_items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>An item of a group: text and a large image.</summary>
    public class UltraExplorerBarItem : IDisposable
    {
        private string m_text;
        private bool m_disposed;

        public UltraExplorerBarItem()
        {
            Settings = new UltraExplorerBarItemSettings();
            Settings.AppearancesLarge.Appearance.Changed += (sender, e) => Group?.Owner?.OnItemChanged(this);
        }

        internal UltraExplorerBarGroup Group { get; set; }

        public string Text
        {
            get { return m_text; }
            set
            {
                m_text = value;
                Group?.Owner?.OnItemChanged(this);
            }
        }

        public UltraExplorerBarItemSettings Settings { get; }

        public void Dispose()
        {
            if (!m_disposed)
            {
                m_disposed = true;
                OnDispose();
            }
        }

        protected virtual void OnDispose()
        {
        }
    }

    /// <summary>Settings of an item.</summary>
    public class UltraExplorerBarItemSettings
    {
        public AppearancesHolder AppearancesLarge { get; } = new AppearancesHolder();
    }

    /// <summary>The appearances used at one image size.</summary>
    public class AppearancesHolder
    {
        public Appearance Appearance { get; } = new Appearance();
    }
}

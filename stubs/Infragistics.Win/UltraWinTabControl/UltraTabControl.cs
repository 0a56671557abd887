// Stand-in for Infragistics.Win.UltraWinTabControl (UltraTabControl, UltraTab, UltraTabPageControl,
// UltraTabSharedControlsPage) and Infragistics.Win.UltraWinTabs.TabOrientation (Infragistics Windows Forms,
// not served): a plain control that draws a strip of tabs on the side TabOrientation names and shows the
// page of the selected tab; clicking a tab selects it. Called members only (007, 022 DisplayControl).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>The side the tabs sit on, then where along it they start.</summary>
    public enum TabOrientation
    {
        Default = 0,
        BottomLeft = 1,
        LeftTop = 2,
    }
}

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>The panel that holds one tab's controls.</summary>
    public class UltraTabPageControl : Panel
    {
    }

    /// <summary>The panel for controls shared by every tab; the callers leave it empty.</summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }

    /// <summary>One tab: its caption and its page.</summary>
    public class UltraTab
    {
        private string m_text;
        private UltraTabPageControl m_tabPage;

        internal UltraTabControl Owner { get; set; }

        public string Text
        {
            get { return m_text; }
            set
            {
                m_text = value;
                Owner?.Invalidate();
            }
        }

        public UltraTabPageControl TabPage
        {
            get { return m_tabPage; }
            set
            {
                m_tabPage = value;
                Owner?.PerformLayout();
            }
        }
    }

    /// <summary>The tabs of a tab control, in display order.</summary>
    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private readonly UltraTabControl m_owner;
        private readonly List<UltraTab> m_tabs = new List<UltraTab>();

        internal UltraTabsCollection(UltraTabControl owner)
        {
            m_owner = owner;
        }

        public void AddRange(UltraTab[] tabs)
        {
            foreach (UltraTab tab in tabs)
            {
                tab.Owner = m_owner;
                m_tabs.Add(tab);
            }
            m_owner.OnTabsChanged();
        }

        internal int Count => m_tabs.Count;

        internal UltraTab this[int index] => m_tabs[index];

        public IEnumerator<UltraTab> GetEnumerator() => m_tabs.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A tab control whose pages are ordinary child panels.
    /// </summary>
    public class UltraTabControl : Control, ISupportInitialize
    {
        private const int TabPadding = 16;

        private UltraTab m_selectedTab;
        private TabOrientation m_tabOrientation;
        private UltraTabSharedControlsPage m_sharedControlsPage;

        public UltraTabControl()
        {
            Tabs = new UltraTabsCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public UltraTabsCollection Tabs { get; }

        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { return m_sharedControlsPage; }
            set
            {
                m_sharedControlsPage = value;
                PerformLayout();
            }
        }

        public TabOrientation TabOrientation
        {
            get { return m_tabOrientation; }
            set
            {
                m_tabOrientation = value;
                PerformLayout();
                Invalidate();
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            PerformLayout();
        }

        internal void OnTabsChanged()
        {
            if (m_selectedTab == null && Tabs.Count > 0)
            {
                m_selectedTab = Tabs[0];
            }
            PerformLayout();
            Invalidate();
        }

        private bool IsVertical => m_tabOrientation == TabOrientation.LeftTop;

        private int StripThickness => Font.Height + 8;

        /// <summary>The area the pages take: the client area less the tab strip.</summary>
        private Rectangle PageArea
        {
            get
            {
                Rectangle client = ClientRectangle;
                switch (m_tabOrientation)
                {
                    case TabOrientation.LeftTop:
                        return Rectangle.FromLTRB(client.Left + StripThickness, client.Top, client.Right, client.Bottom);
                    case TabOrientation.BottomLeft:
                        return Rectangle.FromLTRB(client.Left, client.Top, client.Right, client.Bottom - StripThickness);
                    default:
                        return Rectangle.FromLTRB(client.Left, client.Top + StripThickness, client.Right, client.Bottom);
                }
            }
        }

        /// <summary>The rectangles of the tabs, in the order of Tabs.</summary>
        private List<Rectangle> TabBounds()
        {
            var bounds = new List<Rectangle>();
            Rectangle area = PageArea;
            int position = 0;
            foreach (UltraTab tab in Tabs)
            {
                int length = TextRenderer.MeasureText(tab.Text ?? string.Empty, Font).Width + TabPadding;
                switch (m_tabOrientation)
                {
                    case TabOrientation.LeftTop:
                        bounds.Add(new Rectangle(0, position, StripThickness, length));
                        break;
                    case TabOrientation.BottomLeft:
                        bounds.Add(new Rectangle(position, area.Bottom, length, StripThickness));
                        break;
                    default:
                        bounds.Add(new Rectangle(position, 0, length, StripThickness));
                        break;
                }
                position += length;
            }
            return bounds;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            Rectangle area = PageArea;
            if (m_sharedControlsPage != null)
            {
                // The shared page is always hidden here, so controls placed on it never show. The
                // real control shows the shared controls on every tab.
                m_sharedControlsPage.Visible = false;
            }
            foreach (UltraTab tab in Tabs)
            {
                if (tab.TabPage == null)
                {
                    continue;
                }
                bool selected = tab == m_selectedTab;
                if (selected)
                {
                    tab.TabPage.Bounds = area;
                }
                tab.TabPage.Visible = selected;
            }
            base.OnLayout(levent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            List<Rectangle> bounds = TabBounds();
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                for (int i = 0; i < Tabs.Count; i++)
                {
                    UltraTab tab = Tabs[i];
                    Rectangle r = bounds[i];
                    bool selected = tab == m_selectedTab;
                    using (var back = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control))
                    {
                        e.Graphics.FillRectangle(back, r);
                    }
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    using (var text = new SolidBrush(ForeColor))
                    {
                        if (IsVertical)
                        {
                            // Tabs down the left side read from bottom to top.
                            GraphicsState state = e.Graphics.Save();
                            e.Graphics.TranslateTransform(r.Left + r.Width / 2f, r.Top + r.Height / 2f);
                            e.Graphics.RotateTransform(-90);
                            e.Graphics.DrawString(tab.Text ?? string.Empty, Font, text,
                                new RectangleF(-r.Height / 2f, -r.Width / 2f, r.Height, r.Width), format);
                            e.Graphics.Restore(state);
                        }
                        else
                        {
                            e.Graphics.DrawString(tab.Text ?? string.Empty, Font, text, r, format);
                        }
                    }
                }
            }
            Rectangle area = PageArea;
            e.Graphics.DrawRectangle(SystemPens.ControlDark, area.X, area.Y, area.Width - 1, area.Height - 1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            List<Rectangle> bounds = TabBounds();
            for (int i = 0; i < bounds.Count; i++)
            {
                if (bounds[i].Contains(e.Location) && Tabs[i] != m_selectedTab)
                {
                    // Selecting a tab by click raises no selection events here, unlike the real
                    // control, which raises SelectedTabChanging and SelectedTabChanged.
                    m_selectedTab = Tabs[i];
                    PerformLayout();
                    Invalidate();
                    break;
                }
            }
            base.OnMouseDown(e);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Indicator880 = EVTADOR.Revolution.rev880.v302.Indicator;

namespace rev880.v302.Tests
{
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        private readonly RevolutionApp m_app = new RevolutionApp("rev880.v302.dll");

        public void Dispose()
        {
            m_app.Dispose();
        }

        private static void Dump(Control c, string indent)
        {
            foreach (Control child in c.Controls)
            {
                if (child is ListControl lc && lc.SelectedIndex < 0)
                    Console.WriteLine(indent + "UNSELECTED " + child.Name + " items=" + (child is ComboBox cb ? cb.Items.Count : ((ListBox)child).Items.Count) + " visible=" + child.Visible + " enabled=" + child.Enabled);
                if (child is TextBox tb && tb.Text.Length == 0 && tb.Visible)
                    Console.WriteLine(indent + "EMPTY " + child.Name);
                Dump(child, indent);
            }
        }

        [Fact]
        public void NewDocumentShowsTheNavigationAndEveryScreenOpens()
        {
            var module = m_app.NewDocument<Indicator880>();
            var bar = m_app.ExplorerBar;
            Console.WriteLine(string.Join(",", bar.Groups.Select(g => g.Text)));
            Console.WriteLine(module.UserInterfaceControl.GetType().Name);
            int n = 0;
            foreach (var item in m_app.NavigationItems.ToList())
            {
                Console.WriteLine(item.Text + " -> " + m_app.Open(item.Text).GetType().Name);
                Dump(m_app.Screen, "  ");
            }
            Console.WriteLine(string.Join(" | ", m_app.Messages));
        }
    }
}

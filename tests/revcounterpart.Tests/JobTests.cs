using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Counterpart = EVTADOR.Revolution.revcounterpart.Indicator;

namespace revcounterpart.Tests
{
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        internal const string Dll = "revcounterpart.dll";

        private readonly RevolutionApp m_app = new RevolutionApp(Dll);

        public void Dispose()
        {
            m_app.Dispose();
        }

        [Fact]
        public void Smoke()
        {
            var module = m_app.NewDocument<Counterpart>();
            Console.WriteLine(string.Join(" | ", m_app.ExplorerBar.Groups.Select(g => g.Text)));
            Console.WriteLine(string.Join(" | ", m_app.NavigationItems.Select(i => i.Text)));
            Console.WriteLine(m_app.Screen.GetType().Name);
            foreach (var item in m_app.NavigationItems.Select(i => i.Text).ToArray())
            {
                Control c = m_app.Open(item);
                Console.WriteLine(item + " -> " + (c == null ? "null" : c.GetType().Name));
            }
            Console.WriteLine(string.Join(" | ", m_app.Messages));
        }
    }
}

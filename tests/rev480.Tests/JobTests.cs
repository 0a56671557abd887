using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Rev480 = EVTADOR.Revolution.rev480.v311.Indicator;

namespace rev480.Tests
{
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        internal const string Dll = "rev480.v311.dll";
        private readonly RevolutionApp m_app = new RevolutionApp(Dll);

        public void Dispose()
        {
            m_app.Dispose();
        }

        [Fact]
        public void Smoke()
        {
            var module = m_app.NewDocument<Rev480>();
            Console.WriteLine(string.Join(",", m_app.ExplorerBar.Groups.Select(g => g.Text)));
            foreach (var item in m_app.NavigationItems.ToList())
                Console.WriteLine(item.Text + " -> " + m_app.Open(item.Text)?.GetType().Name);
            Console.WriteLine(string.Join(" | ", m_app.Messages));
        }
    }
}

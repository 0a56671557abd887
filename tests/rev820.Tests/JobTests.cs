using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Rev820 = EVTADOR.Revolution.rev820.v314.Indicator;

namespace rev820.Tests
{
    /// <summary>
    /// The module's jobs, each run through Revolution's own menu handlers with MainForm open under
    /// Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        internal const string Dll = "rev820.v314.dll";
        private readonly RevolutionApp m_revolution = new RevolutionApp(Dll);
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "rev820-" + Path.GetRandomFileName());

        public JobTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            m_revolution.Dispose();
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void FileNewListsThe820InThePickerAndLoadsItsNavigationAndFirstScreen()
        {
            var module = m_revolution.NewDocument<Rev820>();

            Assert.Equal("820", module.IndicatorName);
            Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Stream Formatting", "Ticket Formatting", "Setpoints" },
                         m_revolution.ExplorerBar.Groups.Select(g => g.Text).ToArray());
            Assert.Equal("IndicatorInfoControl", m_revolution.Screen.GetType().Name);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Indicator682 = EVTADOR.Revolution.rev682.v114.Indicator;
using ListCommand = EVTADOR.Revolution.rev682.v114.Base.SerialCommandList;

namespace rev682.Tests
{
    /// <summary>
    /// The 682 module's jobs, each through Revolution's MainForm (its menu handlers and navigation
    /// bar) with the window open under Xvfb, against the indicator stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class Rev682Tests : IDisposable
    {
        private static readonly string[] Screens =
        {
            "IndicatorInfoControl", "AuditControl", "ScalesControl", "GeneralControl", "CommControl", "UsbControl", "EthernetTcpControl",
            "DigIoControl", "AnalogControl", "FieldbusControl", "IdControl", "StreamControl", "TktInfoControl", "TicketEditorControl", "SetpointsControl"
        };

        private readonly RevolutionApp m_app = new RevolutionApp("rev682.v114.dll");
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "rev682-" + Path.GetRandomFileName());

        public Rev682Tests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            m_app.Dispose();
            Directory.Delete(m_folder, true);
        }

        /// <summary>A stand-in that answers the 682's verify command as a 682 does.</summary>
        private static StandInDevice Device()
        {
            return new StandInDevice { Version = "682 1.14" };
        }

        [Fact]
        public void NewDocumentShowsTheNavigationGroupsAndTheFirstScreen()
        {
            var module = m_app.NewDocument<Indicator682>();
            Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Stream Formatting", "Ticket Formatting", "Setpoints" },
                m_app.ExplorerBar.Groups.Select(g => g.Text));
            Assert.Equal(15, m_app.NavigationItems.Length);
            Assert.Equal("IndicatorInfoControl", m_app.Screen.GetType().Name);
            Assert.Equal("682", Ui.Find<Label>(m_app.Screen, "lblModelName").Text);
            Assert.Equal(682, module.ModelNumber);
        }

        [Fact]
        public void EveryScreenOpensFromTheNavigationAndFromGoTo()
        {
            m_app.NewDocument();
            Assert.Equal(Screens, m_app.NavigationItems.Select(item => m_app.Open(item.Text).GetType().Name));
            Assert.Equal(Screens.Where(s => s != "AuditControl"),
                new[] { "Indicator Info", "Scale", "Program", "Comm Ports", "USB Comm", "Ethernet TCP", "Digital Inputs", "Analog Outputs",
                    "Fieldbus", "Checkweigh IDs", "Stream Editor", "Ticket Information", "Ticket Editor", "Setpoint Definition" }
                    .Select(item => m_app.GoTo(item).GetType().Name));
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Revolution.Testing;
using Xunit;
using Cw90 = EVTADOR.Revolution.revcw90.v313.Indicator;

namespace revcw90.Tests
{
    /// <summary>
    /// The rules of the CW-90's own sections and screens that the jobs rest on, with the module
    /// loaded by Revolution's MainForm.
    /// </summary>
    [Collection("Revolution")]
    public class RuleTests : IDisposable
    {
        private readonly RevolutionApp m_app = new RevolutionApp(JobTests.Dll);
        private readonly string m_folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "revcw90-" + Path.GetRandomFileName())).FullName;

        public void Dispose()
        {
            m_app.Dispose();
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// In a dump, the settings after SETPOINT=n are numbered n until HARDWARE; its
        /// IndicatorVersion line becomes the setup's version, which Save writes, and which Open
        /// refuses in the module of another version (MainForm lets no version mismatch through).
        /// </summary>
        [Fact]
        public void ADumpsSetpointLinesNumberTheSettingsAfterThemAndItsVersionLineIsTheSetupsVersion()
        {
            using (var device = JobTests.Device("IndicatorVersion=3.12", "SETPOINT=2", "ID.DESC1=Second", "ID.PRODID=7", "HARDWARE=1", "ID.DESC2#3=Third"))
            {
                var module = m_app.NewDocument<Cw90>();
                m_app.Connect(device);
                m_app.Click("mnuCommUpload_Click");

                Assert.Equal("Second", module.Ids.GetId("#2")["ID.DESC1"].Value);
                Assert.Equal(7, module.Ids.GetId("#2")["ID.PRODID"].Value);
                Assert.Equal("Third", module.Ids.GetId("#3")["ID.DESC2"].Value);
                Assert.Equal("", module.Ids.GetId("#1")["ID.DESC1"].Value);
                Assert.Equal("3.12", module.SoftwareRevision);

                string file = m_app.SaveAs(Path.Combine(m_folder, "v312.rev"));
                Assert.Contains("<IndicatorVersion value=\"3.12\" />", File.ReadAllText(file));
                m_app.Click("mnuFileClose_Click");
                m_app.NewDocument();
                m_app.OpenFile(file);
                Assert.True(m_app.Indicator.IsNew);
                Assert.Equal("3.13", ((Cw90)m_app.Indicator).SoftwareRevision);
                Assert.Equal("", ((Cw90)m_app.Indicator).Ids.GetId("#3")["ID.DESC2"].Value);
            }
        }

        /// <summary>The third comm port's trigger is off by its own default, which Reload Defaults keeps; the other ports take the template's.</summary>
        [Fact]
        public void TheThirdCommPortsTriggerIsOffAndStaysOffThroughReloadDefaults()
        {
            var module = m_app.NewDocument<Cw90>();
            Assert.Equal(new[] { "COMMAND", "COMMAND", "OFF" }, new[] { "#1", "#2", "#3" }.Select(p => module.CommPorts.GetCommPort(p)["EDP.TRIGGER"].MachineValue));
            Assert.False(module.IsDirty);

            Control comm = m_app.Open("Comm Ports");
            ListView ports = Ui.Find<ListView>(comm, "lvwPorts");
            ports.Items.Cast<ListViewItem>().First(item => (string)item.Tag == "#1").Selected = false;
            ports.Items.Cast<ListViewItem>().First(item => (string)item.Tag == "#3").Selected = true;
            Assert.Equal("Off", Ui.Find<ListBox>(comm, "triggerList").Text);
            Ui.Choose(comm, "triggerList", "Stream");
            module.CommPorts.GetCommPort("#1")["EDP.TRIGGER"].Value = "Print";
            Assert.True(module.IsDirty);

            m_app.Click("mnuEditReloadDefaults_Click");
            Assert.Equal(new[] { "COMMAND", "COMMAND", "OFF" }, new[] { "#1", "#2", "#3" }.Select(p => module.CommPorts.GetCommPort(p)["EDP.TRIGGER"].MachineValue));
            Assert.Equal("Off", Ui.Find<ListBox>(m_app.Screen, "triggerList").Text);
        }

        /// <summary>The industrial mode's settings go with the program settings only when the regulatory mode is Industrial.</summary>
        [Fact]
        public void TheIndustrialSettingsAreSentOnlyInIndustrialMode()
        {
            using (var device = JobTests.Device())
            {
                var module = m_app.NewDocument<Cw90>();
                m_app.Connect(device);
                EVTADOR.Revolution.revcw90.v313.DownloadErrorHandlerCallback stop = command => true;
                Assert.True(module.GeneralFeatures.SendToIndicator(m_app.Comm, stop));
                Assert.Contains("REGULAT=NTEP", device.Commands);
                Assert.DoesNotContain(device.Commands, c => c.StartsWith("REG."));

                module.GeneralFeatures["REGULAT"].Value = "Industrial";
                module.GeneralFeatures.IndustrialModeSettings["REG.NTARE"].Value = "Yes";
                Assert.True(module.GeneralFeatures.SendToIndicator(m_app.Comm, stop));
                Assert.Equal("INDUST", device.GetValue("REGULAT"));
                Assert.Equal("YES", device.GetValue("REG.NTARE"));
                Assert.Equal(15, device.Commands.Count(c => c.StartsWith("REG.")));
            }
        }

        /// <summary>
        /// A ticket's printer and size are kept in the file's custom data and read back by Open,
        /// unchanged after the save and the load; for the slip printer a format that releases the slip (ESC q) drops its last new line.
        /// </summary>
        [Fact]
        public void TicketPrintersAndSizesAreKeptInTheFileAndTheSlipPrinterDropsTheLastNewLine()
        {
            var module = m_app.NewDocument<Cw90>();
            var gross = module.Tickets.GetTicket("Gross Format");
            gross.Printer = 1;
            gross.TicketHeight = 20;
            gross.TicketWidth = 40;
            gross.Format = "<G>\u001bq<NL>";
            Assert.True(module.IsDirty);
            Assert.Contains("GFMT.FMT=<G>\u001bq\r\n", module.Tickets.Save());
            Assert.Equal("<G>\u001bq", gross.Format);
            module.Tickets.GetTicket("Net Format").Format = "<N><NL>";
            Assert.Contains("NFMT.FMT=<N><NL>\r\n", module.Tickets.Save());

            string file = m_app.SaveAs(Path.Combine(m_folder, "tickets.rev"));
            Assert.False(module.IsDirty);
            m_app.Click("mnuFileClose_Click");
            m_app.NewDocument();
            m_app.OpenFile(file);
            var reopened = ((Cw90)m_app.Indicator).Tickets.GetTicket("Gross Format");
            Assert.Equal(new[] { 1, 20, 40 }, new[] { reopened.Printer, reopened.TicketHeight, reopened.TicketWidth });
            Assert.False(m_app.Indicator.IsDirty);
            Assert.Equal(0, ((Cw90)m_app.Indicator).Tickets.GetTicket("Header One").Printer);
        }

        /// <summary>The Ids screen lists a changed register in red; the Scale screen shows the capacity of its graduations, division and decimal point.</summary>
        [Fact]
        public void TheIdsScreenMarksChangedRegistersAndTheScaleScreenShowsTheCapacity()
        {
            var module = m_app.NewDocument<Cw90>();
            module.Ids.GetId("#3")["ID.TARGET"].Value = 12.5;
            ListView registers = Ui.Find<ListView>(m_app.Open("Ids"), "itemsList");
            Assert.Equal(50, registers.Items.Count);
            Assert.Equal("REG #3", registers.Items[2].Text);
            Assert.Equal(new[] { 2 }, registers.Items.Cast<ListViewItem>().Where(i => i.ForeColor == System.Drawing.Color.Red).Select(i => i.Index));

            Control scale = m_app.Open("Scale");
            Ui.Choose(scale, "lstPriDspDiv", "2");
            Ui.Choose(scale, "lstPriDecPoint", "8888.88");
            Assert.Equal((10000 * 2 * 0.01).ToString("N2"), Ui.Find<Control>(scale, "lblPrimaryCapacity").Text);
            Ui.Choose(scale, "lstPriDecPoint", "8888800");
            Assert.Equal((10000 * 2 * 100).ToString("N0"), Ui.Find<Control>(scale, "lblPrimaryCapacity").Text);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Counterpart = EVTADOR.Revolution.revcounterpart.Indicator;

namespace revcounterpart.Tests
{
    /// <summary>The rules the Counterpart's own sections and screens hold, each through the screen that uses it.</summary>
    [Collection("Revolution")]
    public class RuleTests : IDisposable
    {
        private readonly RevolutionApp m_app = new RevolutionApp(JobTests.Dll);
        private readonly string m_folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "revcounterpart-" + Path.GetRandomFileName())).FullName;

        public void Dispose()
        {
            m_app.Dispose();
            Directory.Delete(m_folder, true);
        }

        private static readonly string[] TOKENS =
            { "STR.POS", "STR.NEG", "STR.PRI", "STR.SEC", "STR.TER", "STR.GROSS", "STR.TARE", "STR.NET", "STR.MOTION", "STR.OK", "STR.RANGE", "STR.INVALID" };

        private string[] SendSection(StandInDevice device)
        {
            int before = device.Commands.Length;
            m_app.Click("mnuCommDownloadSection_Click");
            return device.Commands.Skip(before + 1).Select(c => c.Split('=')[0]).ToArray();
        }

        /// <summary>
        /// A comm port sends its line settings and input; a scale input then sends the stream
        /// format and tokens without the stream and source, a command input the stream and, unless
        /// it is off, the source, format and tokens. The print message and headers are never sent,
        /// and only port 1 offers the scale inputs.
        /// </summary>
        [Fact]
        public void ACommPortSendsItsStreamSettingsAsItsInputAndStreamAsk()
        {
            using (var device = JobTests.Device())
            {
                m_app.NewDocument();
                m_app.Connect(device);
                Control screen = m_app.Open("Comm Ports");
                string[] line = { "EDP.BAUD#1", "EDP.BITS#1", "EDP.STOPBITS#1", "EDP.TERMIN#1", "EDP.ECHO#1", "EDP.RESPONSE#1", "EDP.EOLDLY#1", "EDP.INPUT#1" };

                Assert.Equal(line.Append("EDP.STREAM#1"), SendSection(device));

                Ui.Choose(screen, "streamListBox", "Industrial");
                Assert.Equal(line.Concat(new[] { "EDP.STREAM#1", "EDP.SOURCE#1", "EDP.SFMT#1" }).Concat(TOKENS.Select(t => t + "#1")), SendSection(device));

                Ui.Choose(screen, "inputListBox", "LFT Serial Scale");
                Assert.Equal(line.Append("EDP.SFMT#1").Concat(TOKENS.Select(t => t + "#1")), SendSection(device));
                Assert.Equal("SCALE", device.GetValue("EDP.INPUT#1"));

                ListView ports = Ui.Find<ListView>(screen, "lvwPorts");
                ports.Items[0].Selected = false;
                ports.Items.Cast<ListViewItem>().Single(i => (string)i.Tag == "#2").Selected = true;
                Application.DoEvents();
                Assert.Equal(new[] { "Command Processor", "Scanner" }, Ui.Find<ListBox>(screen, "inputListBox").Items.Cast<string>());
            }
        }

        /// <summary>
        /// The industrial settings are offered (the Program screen's button) and sent with the
        /// program settings in the Industrial regulatory mode only.
        /// </summary>
        [Fact]
        public void TheIndustrialSettingsAreOfferedAndSentInTheIndustrialModeOnly()
        {
            using (var device = JobTests.Device())
            {
                var module = m_app.NewDocument<Counterpart>();
                m_app.Connect(device);
                Control screen = m_app.Open("Program");
                Button industrial = Ui.Find<Button>(screen, b => b.Text == "Industrial...");
                Assert.False(industrial.Enabled);
                Assert.DoesNotContain("REG.ZTARE", SendSection(device));

                Ui.Choose(screen, "REGULAT", "Industrial");
                Assert.True(industrial.Enabled);
                Ui.WhenShown("IndustrialModeDataForm", form =>
                {
                    Ui.Choose(form, "ztare", "Yes");
                    Ui.Press(form, "OK");
                });
                industrial.PerformClick();
                Assert.Equal("Yes", module.GeneralFeatures.IndustrialModeSettings["REG.ZTARE"].ToString());
                string[] sent = SendSection(device);
                Assert.Equal(new[] { "REG.SNPSHOT", "REG.ZTARE", "REG.KTARE", "REG.MTARE", "REG.NTARE", "REG.CTARE", "REG.PRTMOT", "REG.PRINTPT", "REG.MOTWGH", "REG.NEGTOTAL", "REG.BASE" },
                    sent.Where(c => c.StartsWith("REG.")));
                Assert.Equal("YES", device.GetValue("REG.ZTARE"));
                Assert.Equal("SK#1", sent.SkipWhile(c => !c.StartsWith("REG.")).SkipWhile(c => c.StartsWith("REG.")).First());
            }
        }

        /// <summary>
        /// Soft keys fill the first free slot after those a dump set, a removed key's followers move
        /// up and the last slot is cleared, and a key moves by trading places with its neighbour.
        /// </summary>
        [Fact]
        public void SoftKeysAreAddedInOrderRemovedAndMoved()
        {
            using (var device = JobTests.Device("SK#1=TIMEDATE", "SK#2=DSPTAR"))
            {
                var module = m_app.NewDocument<Counterpart>();
                m_app.Connect(device);
                m_app.Click("mnuCommUpload_Click");
                Control screen = m_app.Open("Program");
                TabControl tabs = Ui.Find<TabControl>(screen, "tabSections");
                tabs.SelectedIndex = 3;
                TabPage page = tabs.TabPages[3];
                ListBox keys = Ui.Find<ListBox>(page, b => true);
                Func<string[]> slots = () => Enumerable.Range(1, 12).Select(i => module.GeneralFeatures.SoftKeys["SK#" + i].MachineValue).ToArray();

                Ui.Find<ComboBox>(page, b => true).SelectedItem = "Sample";
                Ui.Find<Button>(page, b => b.Text == "Add").PerformClick();
                Assert.Equal(new[] { "Time/Date", "Display Tare", "Sample" }, keys.Items.Cast<string>());

                keys.SelectedIndex = 0;
                Ui.Find<Button>(page, b => b.Text == "Remove").PerformClick();
                Assert.Equal(new[] { "DSPTAR", "SAMPLE" }.Concat(Enumerable.Repeat("NONE", 10)), slots());

                keys.SelectedIndex = 1;
                Ui.Find<Button>(page, b => b.Text == "Move Up").PerformClick();
                Assert.Equal(new[] { "SAMPLE", "DSPTAR", "NONE" }, slots().Take(3));
                Assert.Equal(0, keys.SelectedIndex);
                Assert.True(module.IsDirty);
            }
        }

        /// <summary>With a gap among the soft keys a dump set, Add fills the gap and overwrites no key.</summary>
        [Fact]
        public void AnAddedSoftKeyFillsTheGapADumpLeft()
        {
            using (var device = JobTests.Device("SK#1=TIMEDATE", "SK#3=DSPTAR"))
            {
                var module = m_app.NewDocument<Counterpart>();
                m_app.Connect(device);
                m_app.Click("mnuCommUpload_Click");
                TabControl tabs = Ui.Find<TabControl>(m_app.Open("Program"), "tabSections");
                tabs.SelectedIndex = 3;
                Ui.Find<ComboBox>(tabs.TabPages[3], b => true).SelectedItem = "Sample";
                Ui.Find<Button>(tabs.TabPages[3], b => b.Text == "Add").PerformClick();
                Assert.Equal(new[] { "TIMEDATE", "SAMPLE", "DSPTAR" }, Enumerable.Range(1, 3).Select(i => module.GeneralFeatures.SoftKeys["SK#" + i].MachineValue));
            }
        }

        /// <summary>
        /// A ticket's printer and size are kept in the file's custom data, outside the Config the
        /// hash covers, and come back on Open; for the TM-U295 a format that cuts the paper drops
        /// its closing line feed.
        /// </summary>
        [Fact]
        public void TicketPrintersAndSizesAreKeptInTheFilesCustomData()
        {
            var module = m_app.NewDocument<Counterpart>();
            Control screen = m_app.Open("Ticket Information");
            Ui.Find<ListView>(screen, "lvwTktType").Items.Cast<ListViewItem>().Single(i => i.Text == "Net Format").Selected = true;
            Application.DoEvents();
            Ui.Find<ListBox>(screen, "lstPrinterModel").SelectedIndex = 1;
            Ui.Find<NumericUpDown>(screen, "spinnerCols").Value = 40;
            string file = m_app.SaveAs(Path.Combine(m_folder, "tickets.rev"));
            Assert.Contains("<Ticket value='Net'>", File.ReadAllText(file));

            m_app.Click("mnuFileClose_Click");
            module = m_app.NewDocument<Counterpart>();
            m_app.OpenFile(file);
            module = (Counterpart)m_app.Indicator;
            var net = module.Tickets.GetTicket("Net Format");
            Assert.Equal(1, net.Printer);
            Assert.Equal(40, net.TicketWidth);
            Assert.False(module.IsDirty);

            net.Format = "NET<N>\u001bq<NL>";
            module.Tickets.GetTicket("Gross Format").Format = "GROSS<G>\u001bq<NL>";
            string config = module.Tickets.Save();
            Assert.Contains("NFMT.FMT=NET<N>\u001bq\r\n", config);
            Assert.Contains("GFMT.FMT=GROSS<G>\u001bq<NL>\r\n", config);
        }
    }
}

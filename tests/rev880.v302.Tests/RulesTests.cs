using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Indicator880 = EVTADOR.Revolution.rev880.v302.Indicator;

namespace rev880.v302.Tests
{
    /// <summary>
    /// The rules the 880 v3.02 classes hold that the jobs rest on: how a dump is keyed, which
    /// settings each section sends, and how setpoints keep their settings when they move.
    /// </summary>
    [Collection("Revolution")]
    public class RulesTests : IDisposable
    {
        private readonly RevolutionApp m_app = new RevolutionApp(JobTests.Dll);
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "rev880-" + Path.GetRandomFileName());

        public RulesTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            m_app.Dispose();
            Directory.Delete(m_folder, true);
        }

        private static string[] SentBy(StandInDevice device, Func<Func<string, bool>, bool> send)
        {
            int before = device.Commands.Length;
            Assert.True(send(failed => false));
            return device.Commands.Skip(before).Select(c => c.Substring(0, c.IndexOf('=') < 0 ? c.Length : c.IndexOf('='))).ToArray();
        }

        /// <summary>
        /// A dump names each setpoint's settings after a SETPOINT=n line, up to HARDWARE; the
        /// indicator version line sets the software revision; a batch-control setpoint keeps its
        /// batch sequence on whatever the dump says.
        /// </summary>
        [Fact]
        public void ADumpKeysTheSetpointBlocksAndKeepsBatchControlSetpointsInTheSequence()
        {
            var module = m_app.NewDocument<Indicator880>();
            string dump = Path.Combine(m_folder, "dump.txt");
            File.WriteAllText(dump, "IndicatorVersion=3.02.07\r\nSETPOINT=3\r\nSP.KIND=NET\r\nSP.VALUE=5\r\nSETPOINT=4\r\nSP.KIND=DELAY\r\nSP.BATSEQ=OFF\r\n" +
                "HARDWARE=085\r\nUID=9\r\nSP.VALUE#6=7\r\n");
            Assert.True(module.Import(dump));

            Assert.Equal("NET", module.Setpoints.GetSetpoint(3)["SP.KIND"].MachineValue);
            Assert.Equal(5.0, module.Setpoints.GetSetpoint(3)["SP.VALUE"].Value);
            Assert.Equal("ON", module.Setpoints.GetSetpoint(4)["SP.BATSEQ"].MachineValue);
            Assert.Equal("9", module.GeneralFeatures["UID"].ToString());
            Assert.Equal(7.0, module.Setpoints.GetSetpoint(6)["SP.VALUE"].Value);
            Assert.Equal("3.02.07", module.SoftwareRevision);
        }

        /// <summary>
        /// Each section sends its own settings: the scale leaves its calibration to the
        /// calibration send, the industrial mode settings go only in industrial mode, a setpoint
        /// sends the settings of its kind (its output point only with an output slot), the
        /// digital I/O its four onboard points.
        /// </summary>
        [Fact]
        public void EachSectionSendsTheSettingsItsRulesName()
        {
            using (var device = new StandInDevice { Version = "880 3.02" })
            {
                var module = m_app.NewDocument<Indicator880>();
                m_app.Connect(device);
                var comm = m_app.Comm;

                string[] scale = SentBy(device, f => module.Scale.SendToIndicator(comm, f));
                Assert.Contains("SC.GRADS#1", scale);
                Assert.DoesNotContain("SC.WVAL#1", scale);
                string[] calibration = SentBy(device, f => module.Scale.SendCalibrationDataToIndicator(comm, f));
                Assert.Equal(new[] { "SC.WVAL", "SC.LC.CD", "SC.LC.CW", "SC.LC.CZ" }.Concat(Enumerable.Range(1, 5).SelectMany(n => new[] { "SC.WLIN.F" + n, "SC.WLIN.V" + n }))
                    .Select(c => c + "#1").OrderBy(c => c), calibration.OrderBy(c => c));

                Assert.DoesNotContain(SentBy(device, f => module.GeneralFeatures.SendToIndicator(comm, f)), c => c.StartsWith("REG."));
                module.GeneralFeatures["REGULAT"].Value = "Industrial";
                Assert.Contains("REG.AGENCY", SentBy(device, f => module.GeneralFeatures.SendToIndicator(comm, f)));

                var setpoint = module.Setpoints.GetSetpoint(2);
                Assert.Equal(new[] { "SP.KIND#2" }, SentBy(device, f => setpoint.SendToIndicator(comm, f)));
                setpoint["SP.KIND"].Value = "Gross";
                string[] gross = SentBy(device, f => setpoint.SendToIndicator(comm, f));
                Assert.Contains("SP.VALUE#2", gross);
                Assert.DoesNotContain("SP.DIGOUT#2", gross);
                setpoint["SP.DSLOT"].Value = "Onboard";
                Assert.Contains("SP.DIGOUT#2", SentBy(device, f => setpoint.SendToIndicator(comm, f)));

                Assert.Equal(new[] { "DIO.1#0", "DIO.2#0", "DIO.3#0", "DIO.4#0" }, SentBy(device, f => module.DigitalIO.SendToIndicator(comm, f)));
            }
        }

        /// <summary>Swapping and moving setpoints carries each one's settings to its new number, renumbered.</summary>
        [Fact]
        public void SetpointsKeepTheirSettingsWhenSwappedOrMoved()
        {
            var module = m_app.NewDocument<Indicator880>();
            module.Setpoints.GetSetpoint(1)["SP.KIND"].Value = "Net";
            module.Setpoints.GetSetpoint(1)["SP.VALUE"].Value = 11.0;
            module.Setpoints.GetSetpoint(2)["SP.KIND"].Value = "Gross";

            module.Setpoints.SwapSetpoints(1, 2);
            Assert.Equal("GROSS", module.Setpoints.GetSetpoint(1)["SP.KIND"].MachineValue);
            Assert.Equal("NET", module.Setpoints.GetSetpoint(2)["SP.KIND"].MachineValue);
            Assert.Equal(11.0, module.Setpoints.GetSetpoint(2)["SP.VALUE"].Value);
            Assert.Equal("#2", module.Setpoints.GetSetpoint(2).CommandSuffix);

            module.Setpoints.MoveSetpoint(2, 5);
            Assert.Equal("NET", module.Setpoints.GetSetpoint(5)["SP.KIND"].MachineValue);
            Assert.True(module.IsDirty);
            Assert.Contains("SP.VALUE#5=11", module.Setpoints.Save());
        }

        /// <summary>
        /// The Features screen lists the general settings; its Industrial Mode Settings button is
        /// offered in industrial mode only and edits the industrial settings in their dialog.
        /// </summary>
        [Fact]
        public void TheFeaturesScreenOpensTheIndustrialModeDialogInIndustrialMode()
        {
            var module = m_app.NewDocument<Indicator880>();
            Control screen = m_app.Open("Features");
            DataGridView grid = Ui.Find<DataGridView>(screen, g => true);
            Button industrial = Ui.Find<Button>(screen, b => b.Text.StartsWith("Industrial"));
            Assert.False(industrial.Enabled);

            DataGridViewRow regulat = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "REGULAT");
            Assert.Equal("NTEP", regulat.Cells[1].Value);
            regulat.Cells[1].Value = "Industrial";
            Assert.Equal("INDUST", module.GeneralFeatures["REGULAT"].MachineValue);
            Assert.True(industrial.Enabled);

            Ui.WhenShown("IndustrialModeDataForm", dialog =>
            {
                ComboBox agency = Ui.Find<ComboBox>(dialog, "agencyList");
                agency.SelectedIndex = agency.FindStringExact("OIML");
                dialog.Close();
            });
            industrial.PerformClick();
            Assert.Equal("OIML", module.GeneralFeatures.IndustrialModeSettings["REG.AGENCY"].MachineValue);
        }
    }
}

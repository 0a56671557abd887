using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Revolution.Testing;
using Xunit;

namespace rev590ag.Tests
{
    /// <summary>The rules the 590AG module's own classes hold: setting ranges and lists, setup files, ticket formats.</summary>
    [Collection("Revolution")]
    public class RuleTests : IDisposable
    {
        private readonly string m_folder = JobTests.Folder();

        public void Dispose() => Directory.Delete(m_folder, true);

        /// <summary>The Program and Comm Ports settings take only values in their ranges and lists; a refused value leaves the setting as it was.</summary>
        [Fact]
        public void SettingsTakeOnlyValuesInTheirRangesAndLists()
        {
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev590ag.Indicator>();
                var general = rev.GeneralChild;
                general.HoldDelta = 99;
                general.SampleTime = 1;
                general.StandbyDelay = 120;
                general.UnitID = 9999999;
                general.ConsecutiveNumber = 0;
                Assert.Throws<ArgumentOutOfRangeException>(() => general.HoldDelta = 9);
                Assert.Throws<ArgumentOutOfRangeException>(() => general.HoldDelta = 100);
                Assert.Throws<ArgumentOutOfRangeException>(() => general.SampleTime = 11);
                Assert.Throws<ArgumentOutOfRangeException>(() => general.StandbyDelay = 0);
                Assert.Throws<ArgumentOutOfRangeException>(() => general.UnitID = 0);
                Assert.Throws<ArgumentOutOfRangeException>(() => general.ConsecutiveNumber = 10000000);
                Assert.Throws<ArgumentOutOfRangeException>(() => general.DisplayMode = "Average");
                Assert.Equal(new object[] { 99, 1, 120, 9999999, "Normal" }, new object[] { general.HoldDelta, general.SampleTime, general.StandbyDelay, general.UnitID, general.DisplayMode });

                var comm = rev.CommChild;
                comm.EDPEolDelay = 255;
                Assert.Throws<ArgumentOutOfRangeException>(() => comm.EDPEolDelay = 256);
                Assert.Throws<ArgumentOutOfRangeException>(() => comm.EDPBits = "8 Even");
                Assert.Equal(255, comm.EDPEolDelay);
                Assert.Equal("8 None", comm.EDPBits);

                // On the screen, a refused entry shows its error and goes back to the setting on leaving the box.
                Control program = app.Open("Program");
                TextBox holdDelta = Ui.Find<TextBox>(program, "holdDeltaTextBox");
                holdDelta.Text = "5";
                Assert.Equal("Value out of range", Ui.Field<ErrorProvider>(program, "ErrorProvider1").GetError(holdDelta));
                Ui.Call(program, "holdDeltaTextBox_Leave", holdDelta, EventArgs.Empty);
                Assert.Equal("99", holdDelta.Text);
            }
        }

        /// <summary>
        /// A value the indicator answers that does not fit its setting stops Get Configuration
        /// with the error shown, the settings read before it kept; a value a setting's list does
        /// not hold is passed over.
        /// </summary>
        [Fact]
        public void GetConfigurationReportsAnUnreadableValueAndPassesOverOnesOutsideTheLists()
        {
            using (var device = JobTests.Device("REGULAT=BOGUS", "CONSNUM=12", "UID=abc", "EDP.BAUD=2400"))
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev590ag.Indicator>();
                app.Connect(device);
                app.Click("mnuCommUpload_Click");

                Assert.Contains("Input string was not in a correct format.", string.Join(" | ", app.Messages));
                Assert.Equal(12, rev.GeneralChild.ConsecutiveNumber);
                Assert.Equal("NTEP", rev.GeneralChild.Regulatory);
                Assert.Equal(1, rev.GeneralChild.UnitID);
                Assert.Equal("9600", rev.CommChild.EDPBaud);
            }
        }

        /// <summary>
        /// Open refuses a setup file of another model or another indicator version, and leaves out
        /// ticket settings changed after saving; Import takes another model's settings, and an
        /// indicator version line in its configuration becomes the setup's.
        /// </summary>
        [Fact]
        public void OpenRefusesAnotherModelsFileAndImportTakesItsSettings()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev590ag.Indicator>();
                rev.GeneralChild.UnitID = 42;
                app.SaveAs(file);
                string saved = File.ReadAllText(file);
                string other = Path.Combine(m_folder, "other.rev");
                File.WriteAllText(other, saved.Replace("<IndicatorModel value=\"590AG\"", "<IndicatorModel value=\"510\"").Replace("UID=42", "UID=43\r\nIndicatorVersion=2.00"));

                Assert.False(app.Indicator.Load(other));
                Assert.False(app.Indicator.Load(WriteChanged(file, "<IndicatorVersion value=\"1.0\"", "<IndicatorVersion value=\"9.9\"")));
                Assert.Equal(42, rev.GeneralChild.UnitID);
                Assert.True(app.Indicator.Load(WriteChanged(file, "PRTR=Generic", "PRTR=TM-U295")));
                Assert.Equal("Generic", rev.TicketChild.GetFormat("Gross Format").PrinterName);

                app.ImportFile(other);
                Assert.Equal(43, rev.GeneralChild.UnitID);
                Assert.Equal("2.00", rev.SoftwareRevision);
            }
        }

        private string WriteChanged(string file, string from, string to)
        {
            string changed = Path.Combine(m_folder, Path.GetRandomFileName() + ".rev");
            string text = File.ReadAllText(file);
            Assert.Contains(from, text);
            File.WriteAllText(changed, text.Replace(from, to));
            return changed;
        }

        /// <summary>
        /// Each ticket format keeps its printer and size through Save and Open; for the slip
        /// printer, a format that releases the slip loses the line end its driver adds itself.
        /// </summary>
        [Fact]
        public void TicketFormatsKeepTheirPrinterAndSizeAndTheSlipPrinterDropsTheDriversLineEnd()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                app.NewDocument();
                Control info = app.Open("Ticket Information");
                foreach (ListViewItem item in Ui.Find<ListView>(info, "lvwTktType").Items)
                    item.Selected = item.Text == "Load Format";
                ListBox printers = Ui.Find<ListBox>(info, "lstPrinterModel");
                printers.SelectedIndex = printers.FindStringExact("TM-U295");
                Ui.Find<NumericUpDown>(info, "spinnerCols").Value = 32;
                app.SaveAs(file);
            }
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                var rev = (EVTADOR.Revolution.rev590ag.Indicator)(object)app.Indicator;
                var load = rev.TicketChild.GetFormat("Load Format");
                Assert.Equal(new object[] { "TM-U295", 32, 20 }, new object[] { load.PrinterName, load.Columns, load.Rows });
                Assert.Equal("Generic", rev.TicketChild.GetFormat("Gross Format").PrinterName);

                string release = "" + (char)27 + (char)113;
                load.FormatString = release + "LOAD<N><NL>";
                Assert.Equal(release + "LOAD<N>", load.FormatString);
                load.FormatString = "LOAD<N><NL>";
                Assert.Equal("LOAD<N><NL>", load.FormatString);
            }
        }
    }
}

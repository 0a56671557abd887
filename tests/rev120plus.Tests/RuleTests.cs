using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Revolution.Testing;
using Xunit;

namespace rev120plus.Tests
{
    /// <summary>
    /// The rules the 120 plus classes hold: the ticket format's two notations and its custom data, the
    /// setpoint value's range and value lists, and the calibration wizard's restore on Cancel.
    /// </summary>
    [Collection("Revolution")]
    public class RuleTests
    {
        [Fact]
        public void TheTicketGoesOutInNativeCodesComesBackInTagsAndKeepsItsSizeAndPrinterInTheFile()
        {
            string file = JobTests.TempFile();
            using (var device = JobTests.Device())
            using (var module = new RevolutionApp(JobTests.Dll))
            {
                module.NewDocument();
                var ticket = ((EVTADOR.Revolution.rev120plus.Indicator)module.Indicator).TicketChild;
                ticket.PrintFormat = "ID<SP5>#<CN><NL12><TI><DA><SU>";
                Assert.Equal("WWPF=ID@S5#@C@L12@t@d@M\r\n", ticket.ToString());

                // An upload answers the format after its WWPF echo, one line a row.
                Assert.True(ticket.ProcessUploadedTicket("WWPF\r\nGROSS@S2@G\r\nNET@N\r\n"));
                Assert.Equal("GROSS<SP2><G><NL>NET<N><NL>", ticket.PrintFormat);

                NumericUpDown columns = Ui.Field<NumericUpDown>(module.Open("Ticket Information"), "spinnerCols");
                columns.Value = 64;
                module.SaveAs(file);
            }

            var saved = new XmlDocument();
            saved.Load(file);
            Assert.Contains("COLS=64", saved.SelectSingleNode("//CustomData/Printers").InnerText);
            using (var module = new RevolutionApp(JobTests.Dll))
            {
                module.NewDocument();
                module.OpenFile(file);
                Assert.Equal("64", JobTests.Text(module.Open("Ticket Information"), "spinnerCols"));
                Assert.Equal("GROSS<SP2><G><NL>NET<N><NL>", Ui.Field<AxRVTICKETLib.AxRvTicket>(module.Open("Ticket Editor"), "AXRevTicket").GetFormatString());
            }
        }

        [Fact]
        public void ASetpointValueMustBeAboveZeroAndWithinTheMaximumAndAListTakesOnlyItsValues()
        {
            using (var device = JobTests.Device("S1.KIND=SOMETIMES", "S1.CONTACT=NC"))
            using (var module = new RevolutionApp(JobTests.Dll))
            {
                module.NewDocument();
                // A dumped value the list does not know leaves the setting as it was.
                module.Connect(device);
                module.Click("mnuCommUpload_Click");
                Control screen = module.Open("Setpoints");
                Assert.Equal("Off", JobTests.Text(screen, "lstS1Kind"));
                Assert.Equal("Normally Closed", JobTests.Text(screen, "lstS1Contact"));

                TextBox value = Ui.Field<TextBox>(screen, "txtS1Value");
                ErrorProvider errors = Ui.Field<ErrorProvider>(screen, "ErrorProvider1");
                foreach (string refused in new[] { "0", "-5", "1000000", "heavy" })
                {
                    value.Text = refused;
                    Assert.Equal("Value out of range", errors.GetError(value));
                }
                value.Text = "999999";
                Assert.Equal("", errors.GetError(value));
                Assert.Equal(999999f, ((EVTADOR.Revolution.rev120plus.Indicator)module.Indicator).Setpoints.S1Value);
            }
        }

        [Fact]
        public void CancellingTheCalibrationWizardAfterAZeroPutsTheOldCalibrationBack()
        {
            using (var device = JobTests.Device("LC.CD=1000", "LC.CW=2000", "WVAL=500"))
            using (var module = new RevolutionApp(JobTests.Dll))
            {
                module.NewDocument();
                module.Connect(device);
                module.Open("Calibration");
                Ui.WhenShown("CalibrationWizardForm", form =>
                {
                    Button next = Ui.Find<Button>(form, "btnNext");
                    next.PerformClick();
                    next.PerformClick();
                    Ui.Find<TextBox>(form, "txtTestWeight").Text = "1000";
                    next.PerformClick();
                    device.Seed(new[] { "LC.CD=1111" });
                    Ui.Find<Button>(form, "btnCalZero").PerformClick();
                    Ui.Find<Button>(form, "btnCancel").PerformClick();
                });
                module.Click("mnuToolsCalWizard_Click");

                Assert.Equal(new[] { "WVAL=500", "LC.CD=1000", "LC.CW=2000" }, device.Commands.SkipWhile(c => c != "WZERO").Skip(1));
                Assert.Equal("1000", device.GetValue("LC.CD"));
                Assert.Equal("1073956864", JobTests.Text(module.Screen, "lblZeroCounts"));
            }
        }
    }
}

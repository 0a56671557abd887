/*
 * Checks rules kept by the classes of the 120 modules, reaching private members through Ui.Call
 * and Ui.Field. It covers the conversion of the ticket format between tags and native codes, the
 * printer columns kept in a file's custom data, and the restore of the old calibration when the
 * wizard is cancelled. It also covers range checks, where a refused entry shows "Value out of
 * range" through the screen's ErrorProvider, and conversion of dumped values. Helpers and module
 * names come from JobTests through the static import.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Revolution.Testing;
using Xunit;
using static rev120.Tests.JobTests;

namespace rev120.Tests
{
    /// <summary>
    /// The rules the 120 modules' classes hold: the ticket format's two notations and its custom
    /// data, the calibration wizard's restore on Cancel, rev120plus's setpoint value and value
    /// lists, and rev120's consecutive numbers.
    /// </summary>
    [Collection("Revolution")]
    public class RuleTests
    {
        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void TheTicketGoesOutInNativeCodesComesBackInTagsAndKeepsItsSizeInTheFile(string dll)
        {
            string file = TempFile();
            using (var module = new RevolutionApp(dll))
            {
                object ticket = Ui.Field<object>(module.NewDocument(), "TicketChild");
                // Tags map to native codes: <SPn> becomes @Sn, <CN> becomes @C, <NLn> becomes @Ln,
                // <TI> becomes @t, <DA> becomes @d and <SU> becomes @M, while plain text such as
                // "ID" and "#" stays as it is.
                Ui.Call(ticket, "set_PrintFormat", "ID<SP5>#<CN><NL12><TI><DA><SU>");
                Assert.Equal("WWPF=ID@S5#@C@L12@t@d@M\r\n", ticket.ToString());

                // An upload answers the format after its WWPF echo, one line a row.
                Assert.True((bool)Ui.Call(ticket, "ProcessUploadedTicket", "WWPF\r\nGROSS@S2@G\r\nNET@N\r\n"));
                Assert.Equal("GROSS<SP2><G><NL>NET<N><NL>", Ui.Field<string>(ticket, "PrintFormat"));

                Ui.Field<NumericUpDown>(module.Open("Ticket Information"), "spinnerCols").Value = 64;
                module.SaveAs(file);
            }

            var saved = new XmlDocument();
            saved.Load(file);
            // The column count is saved outside the Config text, as COLS=64 under
            // CustomData/Printers, and is restored when the file is opened.
            Assert.Contains("COLS=64", saved.SelectSingleNode("//CustomData/Printers").InnerText);
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                module.OpenFile(file);
                Assert.Equal("64", Text(module.Open("Ticket Information"), "spinnerCols"));
                Assert.Equal("GROSS<SP2><G><NL>NET<N><NL>", Ui.Field<AxRVTICKETLib.AxRvTicket>(module.Open("Ticket Editor"), "AXRevTicket").GetFormatString());
            }
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void CancellingTheCalibrationWizardAfterAZeroPutsTheOldCalibrationBack(string dll)
        {
            using (var device = Device("LC.CD=1000", "LC.CW=2000", "WVAL=500"))
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                module.Connect(device);
                module.Open("Calibration");
                string zero = Text(module.Screen, "lblZeroCounts");
                Ui.WhenShown("CalibrationWizardForm", form =>
                {
                    CalibrateZero(device, form, "1111");
                    Ui.Press(form, "Cancel");
                });
                module.Click("mnuToolsCalWizard_Click");

                // After WZERO, cancelling writes back the old weight, zero and span values that
                // were read before the zero step, in that order.
                Assert.Equal(new[] { "WVAL=500", "LC.CD=1000", "LC.CW=2000" }, device.Commands.SkipWhile(c => c != "WZERO").Skip(1));
                Assert.Equal(zero, Text(module.Screen, "lblZeroCounts"));
            }
        }

        [Fact]
        public void ASetpointValueMustBeAboveZeroAndWithinTheMaximumAndAListTakesOnlyItsValues()
        {
            using (var module = new RevolutionApp(Plus))
            {
                var indicator = module.NewDocument<EVTADOR.Revolution.rev120plus.Indicator>();
                // A dumped value the list does not know leaves the setting as it was.
                indicator.Convert("S1.KIND=SOMETIMES\r\nS1.CONTACT=NC\r\n");
                Control screen = module.Open("Setpoints");
                Assert.Equal("Off", Text(screen, "lstS1Kind"));
                Assert.Equal("Normally Closed", Text(screen, "lstS1Contact"));

                TextBox value = Ui.Field<TextBox>(screen, "txtS1Value");
                ErrorProvider errors = Ui.Field<ErrorProvider>(screen, "ErrorProvider1");
                // Zero, negative values, anything above 999999 and text that is not a number are
                // all refused.
                foreach (string refused in new[] { "0", "-5", "1000000", "heavy" })
                {
                    value.Text = refused;
                    Assert.Equal("Value out of range", errors.GetError(value));
                }
                value.Text = "999999";
                Assert.Equal("", errors.GetError(value));
                // Only an accepted entry reaches the model, where it is stored as a float.
                Assert.Equal(999999f, indicator.Setpoints.S1Value);
            }
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void TheEdpEchoChosenOnTheCommScreenGoesIntoTheConfiguration(string dll)
        {
            string file = TempFile();
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                Ui.Choose(module.Open("Comm Ports"), "lstEDPEcho", "Off");
                module.SaveAs(file);
            }

            var saved = new XmlDocument();
            saved.Load(file);
            // Lines splits the Config text, so the whole line EDP.ECHO=OFF must be present.
            Assert.Contains("EDP.ECHO=OFF", Lines(saved.SelectSingleNode("//Indicator/Config").InnerText));
        }

        [Fact]
        public void Rev120sConsecutiveNumbersTakeZeroTo999999AndKeepTheLastGoodValue()
        {
            using (var module = new RevolutionApp(Rev120))
            {
                // Both consecutive-number boxes take values from 0 to 999999, and an entry is
                // stored only while it is in range.
                var general = module.NewDocument<EVTADOR.Revolution.rev120.Indicator>().GeneralChild;
                Control screen = module.Open("Program");
                ErrorProvider errors = Ui.Field<ErrorProvider>(screen, "ErrorProvider1");
                foreach (string name in new[] { "txtConsNbr", "txtConsNbrStart" })
                {
                    TextBox box = Ui.Find<TextBox>(screen, name);
                    box.Text = "999999";
                    Assert.Equal("", errors.GetError(box));
                    foreach (string refused in new[] { "1000000", "-1", "ten" })
                    {
                        box.Text = refused;
                        Assert.Equal("Value out of range", errors.GetError(box));
                    }
                    // Leaving the box puts back the last accepted value, 999999, in place of the
                    // refused "ten".
                    Ui.Call(box, "OnLeave", EventArgs.Empty);
                    Assert.Equal("999999", box.Text);
                }
                Assert.Equal(999999, general.ConsecutiveNumber);
                Assert.Equal(999999, general.ConsNumberStartup);
            }
        }
    }
}

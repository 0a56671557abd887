using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Revolution.Testing;
using Xunit;

namespace rev420.v313.Tests
{
    /// <summary>
    /// The rules of the 420 modules' own classes that their jobs rest on: the setup file's checks
    /// and custom ticket data, the scale's ranges and secondary multiplier, the setpoints' band
    /// value, the calibration a download may send, and the forklift's serial scale.
    /// </summary>
    [Collection("Revolution")]
    public class RuleTests : IDisposable
    {
        private readonly string m_folder = JobTests.Folder();

        public void Dispose() => Directory.Delete(m_folder, true);

        private static string Rewrite(string file, string folder, string name, string value)
        {
            var doc = new XmlDocument();
            doc.Load(file);
            ((XmlElement)doc.SelectSingleNode("//Indicator/" + name)).SetAttribute("value", value);
            string path = Path.Combine(folder, name + ".rev");
            doc.Save(path);
            return path;
        }

        /// <summary>Open refuses a file of another module revision, indicator version or model; the ticket formats' printers and sizes come back through the file's custom data.</summary>
        [Fact]
        public void OpenChecksTheFilesHeaderAndBringsBackTheTicketFormatsCustomData()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev420.v313.Indicator>();
                Control info = app.Open("Ticket Information");
                ListBox printers = Ui.Find<ListBox>(info, "lstPrinterModel");
                printers.SelectedIndex = printers.FindStringExact("TM-U295");
                Ui.Find<NumericUpDown>(info, "spinnerCols").Value = 33;
                app.SaveAs(file);
                Assert.Contains("PRTR=TM-U295\r\nCOLS=33\r\n", File.ReadAllText(file).Replace("&#xD;", "\r"));

                foreach (string name in new[] { "Revision", "IndicatorVersion", "IndicatorModel" })
                    Assert.False(rev.Load(Rewrite(file, m_folder, name, "0")), name);
            }
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                var rev = (EVTADOR.Revolution.rev420.v313.Indicator)app.Indicator;
                var gross = (EVTADOR.Revolution.rev420.v313.TktFormat)rev.TicketChild.TicketFormats[0];
                Assert.Equal(new object[] { "TM-U295", 33 }, new object[] { gross.PrinterName, gross.Columns });
            }
        }

        /// <summary>The scale refuses graduations, motion and zero bands out of range and list texts it does not hold; the secondary multiplier goes out cut to six digits, its leading zero counted.</summary>
        [Fact]
        public void TheScaleRefusesValuesOutOfRangeAndCutsTheMultiplierToSixDigits()
        {
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev420.v313.Indicator>();
                var scale = rev.ScalesChild;
                Assert.Throws<ArgumentOutOfRangeException>(() => scale.Grads = 0);
                Assert.Throws<ArgumentOutOfRangeException>(() => scale.MotionBand = 101);
                Assert.Throws<ArgumentOutOfRangeException>(() => scale.ZeroTrackBand = -1);
                Assert.Throws<ArgumentOutOfRangeException>(() => scale.PrimaryUnits = "Stones");
                Assert.Equal(new object[] { 10000, 1, 0.0, "Pounds" }, new object[] { scale.Grads, scale.MotionBand, scale.ZeroTrackBand, scale.PrimaryUnits });

                Control screen = app.Open("Scale");
                Ui.Find<TextBox>(screen, "txtSecMultiplier").Text = "0.45359237";
                Assert.Equal("0.45359", scale.GetFormattedSecondaryMultiplier());
                Ui.Choose(screen, "lstSecUnits", "Pounds");
                Assert.Equal("1.0", Ui.Find<TextBox>(screen, "txtSecMultiplier").Text);
            }
        }

        /// <summary>A setpoint sends its band value only with an In Band or Out of Band trip, which the screen shows by enabling the band value in place of the hysteresis.</summary>
        [Fact]
        public void ASetpointSendsItsBandValueOnlyWithABandTrip()
        {
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev420.v313.Indicator>();
                Control screen = app.Open("Setpoint Definition");
                Assert.True(Ui.Find<TextBox>(screen, "txtHysteresis").Enabled);
                Assert.DoesNotContain("SP1.BNDVAL=", rev.Setpoints.ToString());

                Ui.Choose(screen, "lstTripModes", "Out of Band");
                Ui.Find<TextBox>(screen, "txtBandValue").Text = "7.5";
                Assert.True(Ui.Find<TextBox>(screen, "txtBandValue").Enabled);
                Assert.False(Ui.Find<TextBox>(screen, "txtHysteresis").Enabled);
                string config = rev.Setpoints.ToString();
                Assert.Contains("SP1.TRIP=OUTBND\r\n", config);
                Assert.Contains("SP1.BNDVAL=7.5\r\n", config);
                Assert.DoesNotContain("SP2.BNDVAL=", config);
            }
        }

        /// <summary>Calibration counts read with the configuration (zero, span and test weight) make the calibration sendable, and Send Configuration then sends it last; without them the download form offers none.</summary>
        [Fact]
        public void ADownloadSendsTheCalibrationOnlyOnceItHasBeenRead()
        {
            using (var device = JobTests.Device("LC.CD=8000", "LC.CW=80000", "WVAL=100"))
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev420.v313.Indicator>();
                app.Connect(device);
                bool offered = true;
                Ui.WhenShown("DownloadForm", form =>
                {
                    offered = Ui.Find<CheckBox>(form, "chkCalibration").Enabled;
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");
                Assert.False(offered);

                app.Click("mnuCommUpload_Click");
                Assert.False(rev.ScalesChild.Calibration.IsNew);
                Ui.WhenShown("DownloadForm", form =>
                {
                    CheckBox calibration = Ui.Find<CheckBox>(form, "chkCalibration");
                    offered = calibration.Enabled;
                    calibration.Checked = true;
                    Ui.Find<Button>(form, "btnBegin").PerformClick();
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");
                Assert.True(offered);
                Assert.Equal(new[] { "WVAL=100", "LC.CW=80000", "LC.CD=8000", "WLIN.V1=" }, device.Commands.SkipWhile(c => c != "WVAL=100").Take(4));
            }
        }

        /// <summary>A zero calibration the indicator refuses keeps the Calibration Wizard on its step, with Cancel left to put the old calibration back.</summary>
        [Fact]
        public void ARefusedZeroCalibrationKeepsTheWizardOnItsStep()
        {
            using (var device = JobTests.Device("LC.CD=8000", "LC.CW=80000", "WVAL=100"))
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                app.NewDocument();
                app.Connect(device);
                app.Open("Calibration");
                bool next = true, cancel = false;
                Ui.WhenShown("CalibrationWizardForm", wizard =>
                {
                    Button btnNext = Ui.Find<Button>(wizard, "btnNext");
                    btnNext.PerformClick();
                    btnNext.PerformClick();
                    Ui.Find<TextBox>(wizard, "txtTestWeight").Text = "100";
                    btnNext.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalZero").PerformClick();     // the stand-in does not know WZERO
                    next = btnNext.Enabled;
                    cancel = Ui.Find<Button>(wizard, "btnCancel").Enabled;
                    wizard.Close();
                });
                app.Click("mnuToolsCalWizard_Click");
                Assert.Contains("WZERO", device.Commands);
                Assert.False(next);
                Assert.True(cancel);
            }
        }

        /// <summary>The forklift's serial scale holds the EDP port at 19200 baud while it is on.</summary>
        [Fact]
        public void TheForkliftsSerialScaleHoldsTheEdpPortAt19200Baud()
        {
            using (var app = new RevolutionApp("rev420.forklift.dll"))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev420.forklift.Indicator>();
                Ui.Choose(app.Screen, "serialScaleList", "IS-10");
                Assert.Equal("19200", Ui.Find<ListBox>(app.Screen, "lstEDPBaud").Text);
                rev.CommChild.EDPBaud = "2400";
                Assert.Equal("19200", rev.CommChild.EDPBaud);

                Ui.Choose(app.Screen, "serialScaleList", "Off");
                rev.CommChild.EDPBaud = "2400";
                Assert.Equal("2400", rev.CommChild.EDPBaud);
            }
        }
    }
}

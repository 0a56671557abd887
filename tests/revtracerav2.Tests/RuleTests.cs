using System;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using Revolution.Testing;
using Xunit;

namespace revtracerav2.Tests
{
    /// <summary>
    /// The rules the tracer's own classes hold, through Revolution with the module loaded as
    /// File, New loads it, against the indicator stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class RuleTests
    {
        private const string Dll = JobTests.Dll;

        /// <summary>
        /// The Features screen offers the industrial options only in the Industrial regulatory
        /// mode; their dialog writes each choice as it is made (a bad underload limit keeps the
        /// last good one), and the screen's send takes them with it only in that mode.
        /// </summary>
        [Fact]
        public void TheIndustrialSettingsAreEditedAndSentOnlyInTheIndustrialMode()
        {
            using (var device = JobTests.Device())
            using (var app = new RevolutionApp(Dll))
            {
                var tracer = app.NewDocument<EVTADOR.Revolution.revtracerav2.v1.Indicator>();
                app.Connect(device);
                Control features = app.Open("Features");
                Button options = Ui.Find<Button>(features, "industrialOptionsButton");
                Assert.False(options.Enabled);
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                string[] sent = device.Commands.Skip(before).ToArray();
                Assert.Contains("REGULAT=NTEP", sent);
                Assert.Contains("ALARM.MESSAGE=", sent);
                Assert.DoesNotContain(sent, c => c.StartsWith("REG.") || c.StartsWith("AUDAGNCY"));

                Ui.Choose(features, "regulatoryMode", "Industrial");
                Assert.True(options.Enabled);
                Ui.WhenShown("IndustrialModeDataForm", form =>
                {
                    Ui.Choose(form, "prtmot", "Yes");
                    TextBox underload = Ui.Find<TextBox>(form, "underloadLimit");
                    underload.Text = "12";
                    underload.Text = "12a";
                    Ui.Press(form, "OK");
                });
                options.PerformClick();
                var industrial = tracer.GeneralFeatures.IndustrialModeSettings;
                Assert.Equal("Yes", industrial["REG.PRTMOT"].ToString());
                Assert.Equal("12", industrial["REG.UNDERLOAD"].ToString());

                before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                sent = device.Commands.Skip(before).ToArray();
                Assert.Contains("REGULAT=INDUST", sent);
                Assert.Contains("REG.PRTMOT=YES", sent);
                Assert.Contains("REG.UNDERLOAD=12", sent);
                Assert.True(Array.IndexOf(sent, "ALARM.MESSAGE=") < Array.IndexOf(sent, "AUDAGNCY=NTEP"));
            }
        }

        /// <summary>
        /// The Ethernet screen keeps the last valid address when a bad one is typed and shows it
        /// again on leaving; its send fills an empty host name with 0 and never sends the MAC
        /// address.
        /// </summary>
        [Fact]
        public void TheEthernetScreenRefusesABadAddressAndItsSendFillsAnEmptyHostName()
        {
            using (var device = JobTests.Device())
            using (var app = new RevolutionApp(Dll))
            {
                var tracer = app.NewDocument<EVTADOR.Revolution.revtracerav2.v1.Indicator>();
                app.Connect(device);
                Control screen = app.Open("Ethernet TCP");
                TextBox ip = Ui.Find<TextBox>(screen, "ipAddressTextBox");
                ip.Text = "10.0.0.9";
                ip.Text = "10.0.0.300";
                Assert.Equal("10.0.0.9", tracer.EthernetTcp["WIRED.IPADDR"].ToString());
                Ui.Call(screen, "ipAddressTextBox_Leave", ip, EventArgs.Empty);
                Assert.Equal("10.0.0.9", ip.Text);

                Ui.Find<TextBox>(screen, "txtServerHostName").Text = "";
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                string[] sent = device.Commands.Skip(before).ToArray();
                Assert.Contains("TCPS.HOSTNAME=0", sent);
                Assert.Contains("WIRED.IPADDR=10.0.0.9", sent);
                Assert.DoesNotContain(sent, c => c.StartsWith("WIRED.MACID"));
                Assert.Equal("0", tracer.EthernetTcp["TCPS.HOSTNAME"].ToString());
            }
        }

        /// <summary>
        /// The USB port (#4) holds only its USB settings, sent without a port number and printed
        /// under USBCOM; the RS-232 ports hold only their EDP settings.
        /// </summary>
        [Fact]
        public void TheUsbPortHoldsOnlyItsUsbSettingsAndTheSerialPortsOnlyTheirs()
        {
            using (var device = JobTests.Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                Control screen = JobTests.Port(app, "#4");
                Assert.False(Ui.Find<ListBox>(screen, "baudRateList").Visible);
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                Assert.Equal(new[] { "USB.ECHO=ON", "USB.EOLDLY=0", "USB.LINETERM=CR/LF", "USB.RESPONSE=ON", "USB.TRIGGER=COMAND" },
                    device.Commands.Skip(before).Where(c => c != "KNIX").OrderBy(c => c));

                JobTests.Port(app, "#1");
                before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                string[] sent = device.Commands.Skip(before).Where(c => c != "KNIX").ToArray();
                Assert.Equal(9, sent.Length);
                Assert.All(sent, c => Assert.Matches(@"^EDP\.[A-Z]+#1=", c));
                IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)app.Indicator);
                string printed = ((IChildPrint)app.Screen).GetPrintData(pc);
                Assert.Contains(pc.SectionToken + "USBCOM (Port#4)\r\nType: Command\r\nTermination: CR/LF\r\n", printed);
                Assert.Contains(pc.SectionToken + "RS-232 (Port#1)\r\nBaud Rate: 9600\r\n", printed);
            }
        }

        /// <summary>
        /// The scale's own send leaves out the calibration and the weighment statistics; a range
        /// format puts the division into the decimal point pattern's last place, or before its
        /// fixed zeros.
        /// </summary>
        [Fact]
        public void TheScaleSendsItsSettingsWithoutCalibrationAndBuildsRangeFormats()
        {
            using (var device = JobTests.Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                app.Open("Scale");
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                string[] sent = device.Commands.Skip(before).Where(c => c != "KNIX").ToArray();
                Assert.Equal(26, sent.Length);
                Assert.Equal("SC.CAPACITY#1=10000", sent[0]);
                Assert.Equal("SC.WMTTHRH#1=0", sent[25]);
                Assert.DoesNotContain(sent, c => c.StartsWith("SC.LC.") || c.StartsWith("SC.WLIN.") || c.StartsWith("SC.WVAL") || c.StartsWith("SC.NUMWEIGH") || c.StartsWith("SC.MAX_"));

                Assert.Equal("88.88885", EVTADOR.Revolution.revtracerav2.v1.Scale.ScaleData.GetRangeFormatString("88.88888", "5"));
                Assert.Equal("8888820", EVTADOR.Revolution.revtracerav2.v1.Scale.ScaleData.GetRangeFormatString("8888880", "2D"));
                Assert.Equal("8888500", EVTADOR.Revolution.revtracerav2.v1.Scale.ScaleData.GetRangeFormatString("8888800", "5"));
            }
        }

        /// <summary>
        /// The Stream Editor's send ends with KNIX; a new setup's stream format is the template's,
        /// not the one the setup before it was given.
        /// </summary>
        [Fact]
        public void TheStreamSendEndsWithKnixAndANewSetupStartsFromTheTemplatesFormat()
        {
            using (var device = JobTests.Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                Ui.Choose(app.Open("Stream Editor"), "streamFormatList", "Custom");
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                Assert.Equal(new[] { "KNIX", "STRM.FORMAT#1=CUSTOM", "KNIX" }, device.Commands.Skip(before));

                app.NewDocument();
                Assert.Equal("Off", Ui.Find<ComboBox>(app.Open("Stream Editor"), "streamFormatList").Text);
            }
        }

        /// <summary>A stone is 14 pounds.</summary>
        [Fact]
        public void StonesConvertToPounds()
        {
            Assert.Equal(14.0, EVTADOR.Revolution.revtracerav2.v1.Scale.ScaleFormatMultiplier.ConvertWeight(1, EVTADOR.Revolution.revtracerav2.v1.Scale.ScaleFormatMultiplier.ConversionWeights.Stones, EVTADOR.Revolution.revtracerav2.v1.Scale.ScaleFormatMultiplier.ConversionWeights.Pounds), 3);
        }
    }
}

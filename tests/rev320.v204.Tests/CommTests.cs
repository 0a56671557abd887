/*
 * Exercises the rev320 v2.04 module's Communications menu against a StandInDevice. It covers
 * Connect's version check, Get Configuration filling every screen from one DUMPALL, Send
 * Configuration with and without calibration, and Get and Send Section for one screen. Each test
 * connects before any Get or Send, notes the log length before an action, and compares only what
 * follows, dropping blank entries. Screens are reached by name through RevolutionApp.Open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;

namespace rev320.v204.Tests
{
    /// <summary>Connect, Get and Send configuration and section from Revolution's Communications menu, against the stand-in.</summary>
    [Collection("Revolution")]
    public class CommTests
    {
        internal static StandInDevice Device(params string[] values)
        {
            // This version string passes Connect's check; the seeded GRADS is what the config-mode
            // check reads and writes back.
            var device = new StandInDevice { Version = "320IS V2.04" };
            device.Seed(new[] { "GRADS=10000" }.Concat(values));
            return device;
        }

        /// <summary>The Analog Outputs screen with the given output (1 or 2) chosen in its list.</summary>
        internal static Control AnalogOutput(RevolutionApp app, int output)
        {
            Control screen = app.Open("Analog Outputs");
            // Exactly one item stays selected, at index output − 1 (output 2 selects index 1), so
            // the screen shows that output.
            foreach (ListViewItem item in Ui.Find<ListView>(screen, "itemsList").Items)
                item.Selected = item.Index == output - 1;
            return screen;
        }

        [Fact]
        public void ConnectAcceptsOnlyAnIndicatorThatAnswersTheVerifyCommandAsA320()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                app.Connect(device);
                // Blank log entries are filtered out, so the last real command must be the VERSION
                // check.
                Assert.Equal("VERSION", device.Commands.Last(c => c.Trim().Length > 0));
            }

            using (var device = new StandInDevice { Version = "710 V1.02" })
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                // UseTcp links the device over TCP, and the handler closes ConnectForm once the
                // 710 answer is refused.
                RevolutionApp.UseTcp(device);
                Ui.WhenShown("ConnectForm", connect => Ui.Press(connect, "Close"));
                app.Click("mnuCommConnect_Click");
                Assert.Contains("VERSION", device.Commands);
                // The check allows Comm to be null or present but not connected.
                Assert.False(app.Comm != null && app.Comm.IsConnected);
            }
        }

        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDumpAndReadsTheFirmwareRevision()
        {
            using (var device = Device("GRADS=5000", "EDP.BAUD=2400", "DATEFMT=YYMMDD", "DIGIN1=ZERO", "DIGIN2=OFF", "DIGIN3=TARE", "DIGIN4=PRINT",
                "AO2.SOURCE=NET", "WVAL=100", "LC.CD=1234", "LC.CW=56789"))
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                app.Connect(device);
                app.Click("mnuCommUpload_Click");

                Assert.Empty(app.Messages);
                // After DUMPALL, VERSION is sent again to read the firmware revision, and the dump
                // raises no messages.
                Assert.Equal(new[] { "DUMPALL", "VERSION" }, device.Commands.SkipWhile(c => c != "DUMPALL").Where(c => c.Trim().Length > 0));
                Assert.Equal("320IS V2.04", Ui.Field<Label>(app.Screen, "lblFirmwareRev").Text);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
                Assert.Equal("1234", Ui.Find<Control>(app.Open("Calibration"), "lblZeroCounts").Text);
                Assert.Equal("2400", Ui.Find<ListBox>(app.Open("Comm Ports"), "lstEDPBaud").Text);
                Assert.Equal("YYMMDD", Ui.Find<ListBox>(app.Open("Program"), "lstDateFormat").Text);
                // Digital input n shows in combo n−1, so DIGIN3=TARE appears in combo2.
                Assert.Equal("Tare", Ui.Find<ComboBox>(app.Open("Digital Inputs"), "combo2").Text);
                Assert.Equal("Net", Ui.Find<ListBox>(AnalogOutput(app, 2), "lstSource").Text);
                // Filling screens from the device must not mark the document dirty.
                Assert.False(app.Indicator.IsDirty);
            }
        }

        [Fact]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheckAndTheCalibrationWhenChosen()
        {
            string file = FileTests.TempFile();
            using (var device = Device("WVAL=100", "LC.CD=1234", "LC.CW=56789"))
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                app.Connect(device);
                // A new document holds no calibration, so the Download window does not offer it.
                Ui.WhenShown("DownloadForm", form =>
                {
                    Assert.False(Ui.Find<CheckBox>(form, "chkCalibration").Enabled);
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");

                // The upload supplies calibration, so the second Download offers it; the edits are
                // saved so the file's Config matches the send.
                app.Click("mnuCommUpload_Click");
                Ui.Choose(app.Open("Comm Ports"), "lstEDPBaud", "4800");
                Ui.Choose(app.Open("Digital Inputs"), "combo3", "Print");
                app.SaveAs(file);
                int before = device.Commands.Length;
                Ui.WhenShown("DownloadForm", form =>
                {
                    Ui.Find<CheckBox>(form, "chkCalibration").Checked = true;
                    Ui.Press(form, "Begin");
                    Assert.Equal("Download Complete", Ui.Find<Label>(form, "lblSending").Text);
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");

                string[] sent = device.Commands.Skip(before).Where(c => c.Trim().Length > 0).ToArray();
                Assert.Equal(new[] { "GRADS", "GRADS=10000" }, sent.Take(2));
                var saved = new XmlDocument();
                saved.Load(file);
                string[] config = saved.SelectSingleNode("//Indicator/Config").InnerText.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                string[] calibration = { "WVAL=100", "LC.CW=56789", "LC.CD=1234" };
                // The calibration lines are removed from the saved Config and expected last, in
                // the order WVAL, LC.CW, LC.CD; this assumes all three appear in Config.
                Assert.Equal(config.Where(line => !calibration.Contains(line)), sent.Skip(2).Take(config.Length - 3));
                Assert.Equal(calibration, sent.Skip(2 + config.Length - 3));
                Assert.Equal("4800", device.GetValue("EDP.BAUD"));
                // combo3 is DIGIN4, and "Print" is sent as PRINT.
                Assert.Equal("PRINT", device.GetValue("DIGIN4"));
            }
        }

        [Fact]
        public void GetAndSendSectionMoveOnlyTheScreensSection()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                app.Connect(device);
                Ui.Choose(app.Open("Digital Inputs"), "combo1", "Tare");
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                // combo1 is DIGIN2; only the Digital Inputs section follows the mode check.
                Assert.Equal(new[] { "GRADS", "GRADS=10000", "DIGIN1=OFF", "DIGIN2=TARE", "DIGIN3=OFF", "DIGIN4=OFF" },
                    device.Commands.Skip(before).Where(c => c.Trim().Length > 0));

                device.Seed(new[] { "DIGIN1=ZERO", "DIGIN2=OFF", "EDP.BAUD=1200" });
                before = device.Commands.Length;
                app.Click("mnuCommUploadSection_Click");
                // Get Section queries only DIGIN1 to DIGIN4, so the seeded EDP.BAUD never reaches
                // Comm Ports, which keeps 9600.
                Assert.Equal(new[] { "DIGIN1", "DIGIN2", "DIGIN3", "DIGIN4" }, device.Commands.Skip(before).Where(c => c.Trim().Length > 0));
                Assert.Equal("Zero", Ui.Find<ComboBox>(app.Screen, "combo0").Text);
                Assert.Equal("Off", Ui.Find<ComboBox>(app.Screen, "combo1").Text);
                Assert.Equal("9600", Ui.Find<ListBox>(app.Open("Comm Ports"), "lstEDPBaud").Text);
            }
        }

        [Fact]
        public void TheConfigModeCheckStopsASendTheIndicatorRefuses()
        {
            using (var device = Device("GRADS=7500"))
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                app.Connect(device);
                // The Program screen is shown, so the section send starts from it, and the check
                // stops the send before any Program parameter.
                app.Open("Program");
                device.Refuse = true;    // the indicator refuses a setting while it is weighing
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                Assert.Equal(new[] { "GRADS", "GRADS=??" }, device.Commands.Skip(before).Where(c => c.Trim().Length > 0));
                Assert.Contains("configuration mode", string.Join(" | ", app.Messages), StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}

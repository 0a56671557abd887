/*
 * Exercises the Communications menu of the rev710 module from end to end. Each test builds a
 * seeded StandInDevice through Device, opens a RevolutionApp on ScreenTests.Dll, starts a new
 * document and connects. It then clicks a menu handler by name and checks both the device's
 * command log and the values the screens show. The command log only grows, so a test either skips
 * to a marker command or records the log's length beforehand to isolate what one action sent.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;

namespace rev710.Tests
{
    /// <summary>Connect, Get and Send configuration and section from Revolution's Communications menu, against the stand-in.</summary>
    [Collection("Revolution")]
    public class CommTests
    {
        /// <summary>
        /// Every device starts with GRADS, EDP.BUS and EDP.EOLDLY before the extra values. A later
        /// entry for the same key wins, as the Get test shows: GRADS=5000 reaches the Scale screen
        /// over the base GRADS=10000.
        /// </summary>
        internal static StandInDevice Device(params string[] values)
        {
            var device = new StandInDevice { Version = "710 V1.02" };
            device.Seed(new[] { "GRADS=10000", "EDP.BUS=OFF", "EDP.EOLDLY=0" }.Concat(values));
            return device;
        }

        [Fact]
        public void ConnectVerifiesTheVersionAndReadsTheBusAndEndOfLineSettings()
        {
            using (var device = Device())
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                module.Connect(device);
                // Skipping up to and past VERSION ignores whatever the connect sent before it, and
                // requires EDP.BUS and then EDP.EOLDLY to be the only commands after it, in that
                // order.
                Assert.Equal(new[] { "VERSION", "EDP.BUS", "EDP.EOLDLY" }, device.Commands.SkipWhile(c => c != "VERSION").Skip(1));
                Assert.Equal("710 V1.02", module.Indicator.FirmwareRevision);
            }

            // A nonzero end-of-line delay is reported to the user.
            using (var device = Device("EDP.EOLDLY=5"))
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                module.Connect(device);
                // Joining the messages lets one Contains search all of them, whichever message
                // carries the warning.
                Assert.Contains("End Of Line", string.Join(" | ", module.Messages));
            }
        }

        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            // SETPOINT=2 numbers the KIND, VALUE and TRIP lines that follow it, so they belong to
            // setpoint 2, not setpoint 1.
            using (var device = Device("GRADS=5000", "EDP.BAUD=2400", "DATEFMT=YYMMDD", "DIGIN3=TARE", "SPNAME#1=FLOUR",
                "SETPOINT=2", "KIND=GROSS", "VALUE=150.5", "TRIP=LOWER", "MACRO1.STRTBAT=ON", "MACRO1.K02=TARE"))
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                module.Connect(device);
                module.Click("mnuCommUpload_Click");

                // An empty message list means the whole dump was taken without a complaint.
                Assert.Empty(module.Messages);
                Assert.Contains("DUMPALL", device.Commands);
                Assert.Equal("5000", Ui.Find<TextBox>(module.Open("Scale"), "txtGraduations").Text);
                Assert.Equal("2400", Ui.Find<ListBox>(module.Open("Comm Ports"), "lstEDPBaud").Text);
                Assert.Equal("YYMMDD", Ui.Find<ListBox>(module.Open("Program"), "lstDateFormat").Text);
                // The dump's upper-case TARE appears as the list text "Tare", so the screen maps
                // device words to its own entries.
                Assert.Equal("Tare", Ui.Find<ComboBox>(module.Open("Digital Inputs"), "cboDigitalInput3").Text);
                Assert.Equal("FLOUR", Ui.Find<TextBox>(module.Open("Prompts"), "txtPrompt1").Text);
                Control setpoints = module.Open("Setpoint Definition");
                // The setpoint fields show the setpoint chosen in cboSetpointNumber, so number 2
                // must be chosen before its fields are read.
                Ui.Choose(setpoints, "cboSetpointNumber", "2");
                Assert.Equal("Gross", Ui.Find<ComboBox>(setpoints, "cboKind").Text);
                Assert.Equal("150.5", Ui.Find<TextBox>(setpoints, "txtValue").Text);
                Assert.Equal("Lower", Ui.Find<ComboBox>(setpoints, "cboTrip").Text);
                Assert.Equal("On", Ui.Find<ComboBox>(module.Open("Macro Definition"), "cboStartBatch").Text);
                // A Get leaves the document clean even though every screen changed.
                Assert.False(module.Indicator.IsDirty);
            }
        }

        [Fact]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheck()
        {
            // Saving first lets the Config text of the saved XML serve as the list of lines a
            // download must send.
            string file = FileTests.TempFile();
            using (var device = Device())
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                Ui.Choose(module.Open("Comm Ports"), "lstEDPBaud", "4800");
                Control setpoints = module.Open("Setpoint Definition");
                Ui.Choose(setpoints, "cboKind", "Net");
                Ui.Find<TextBox>(setpoints, "txtValue").Text = "25";
                module.SaveAs(file);
                module.Connect(device);

                // The handler is registered before the click because the DownloadForm appears
                // during it; pressing Begin, checking the label and closing the form let the click
                // return.
                Ui.WhenShown("DownloadForm", form =>
                {
                    Ui.Find<Button>(form, "btnBegin").PerformClick();
                    Assert.Equal("Download Complete", Ui.Find<Label>(form, "lblSending").Text);
                    form.Close();
                });
                module.Click("mnuCommDownload_Click");

                // The send starts with the config-mode check: a bare GRADS read, followed by
                // GRADS=10000, the held value written back.
                string[] sent = device.Commands.SkipWhile(c => c != "GRADS").ToArray();
                Assert.Equal(new[] { "GRADS", "GRADS=10000" }, sent.Take(2));
                var config = new XmlDocument();
                config.Load(file);
                // WVAL=, LC. and WLIN. lines are stored in the file but are not among the lines a
                // download sends.
                string[] expected = config.SelectSingleNode("//Indicator/Config").InnerText
                    .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(line => !line.StartsWith("WVAL=") && !line.StartsWith("LC.") && !line.StartsWith("WLIN.")).ToArray();
                // Both sides are sorted, so the send order does not matter, but every line must be
                // sent exactly as often as it is stored.
                Assert.Equal(expected.OrderBy(l => l), sent.Skip(2).OrderBy(l => l));
                Assert.Equal("4800", device.GetValue("EDP.BAUD"));
                // The Net kind and value 25 were set on setpoint 1, the number the screen opens
                // on, so they follow SETPOINT=1 directly.
                Assert.Equal(new[] { "SETPOINT=1", "KIND=NET", "VALUE=25" }, sent.SkipWhile(c => c != "SETPOINT=1").Take(3));
            }
        }

        [Fact]
        public void GetAndSendSectionMoveOnlyTheScreensSection()
        {
            using (var device = Device())
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                module.Connect(device);
                Control screen = module.Open("Analog Outputs");
                Ui.Choose(screen, "cboErrorAction", "Hold");
                // The log's length before the click marks where this section's commands begin.
                int before = device.Commands.Length;
                module.Click("mnuCommDownloadSection_Click");
                // Only the Analog Outputs lines follow the GRADS check, in a fixed order, and
                // ERRACT=HOLD carries the edit just made.
                Assert.Equal(new[] { "GRADS", "GRADS=10000", "SOURCE1=GROSS", "ERRACT=HOLD", "OFFSET=0%", "MIN=0", "MAX=10000", "ZERO1=40", "SPAN1=65000" },
                    device.Commands.Skip(before));

                // New device values change MAX and OFFSET, while ERRACT keeps the HOLD stored by
                // the send.
                device.Seed(new[] { "MAX=8000", "OFFSET=20%" });
                module.Click("mnuCommUploadSection_Click");
                screen = module.Screen;
                Assert.Equal("8000", Ui.Find<TextBox>(screen, "txtMaximum").Text);
                // The device's 20% is shown as the list text "20 %".
                Assert.Equal("20 %", Ui.Find<ComboBox>(screen, "cboOffset").Text);
                Assert.Equal("Hold", Ui.Find<ComboBox>(screen, "cboErrorAction").Text);
            }
        }

        [Fact]
        public void GetSectionReadsTheScalesRattleTrap()
        {
            using (var device = Device("RATLTRAP=ON"))
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                module.Connect(device);
                module.Open("Scale");
                // RATLTRAP=ON from the device must reach the Scale screen's check box through Get
                // Section.
                module.Click("mnuCommUploadSection_Click");
                Assert.Empty(module.Messages);
                Assert.True(Ui.Find<CheckBox>(module.Screen, "chkRattleTrap").Checked);
            }
        }

        [Fact]
        public void GetSectionReadsTheMacrosKeys()
        {
            using (var device = Device("MACRO1.K03=TARE:NAME.2"))
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                // The typed overload returns the model, so its macro keys can be read directly.
                var model = module.NewDocument<EVTADOR.Revolution.rev710.Indicator>();
                module.Connect(device);
                module.Open("Macro Definition");
                module.Click("mnuCommUploadSection_Click");
                Assert.Empty(module.Messages);
                // Macros[0][2] is zero-based: macro 1, key 3, matching the seeded MACRO1.K03.
                Assert.Equal("TARE:NAME.2", model.Macros[0][2].GetEDPCommandText());
            }
        }

        [Fact]
        public void TheConfigModeCheckStopsASendTheIndicatorRefuses()
        {
            using (var device = Device("GRADS=7500"))
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                module.Connect(device);
                module.Open("Digital Inputs");
                device.Refuse = true;    // the indicator refuses a setting while it is weighing
                int before = device.Commands.Length;
                module.Click("mnuCommDownloadSection_Click");
                // After the refusal only the two check commands reach the device; no Digital
                // Inputs line follows.
                Assert.Equal(new[] { "GRADS", "GRADS=??" }, device.Commands.Skip(before));
                // The case-insensitive match finds the message whether or not "configuration mode"
                // is capitalised.
                Assert.Contains("configuration mode", string.Join(" | ", module.Messages), StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}

/*
 * Runs the calibration wizard against a device from CommTests.Device, the ticket editor's printer
 * codes dialog, and the Indicator Info screen's toolbar button. Ui.WhenShown is set up before the
 * menu or button click that shows a form. Its handler then drives that form and ends it with
 * Finish or OK. The tests afterwards read what the device received from device.Commands and what
 * the screens show.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Revolution.Testing;
using Xunit;

namespace rev320.v204.Tests
{
    /// <summary>The calibration wizard (Tools) and the Indicator Info screen's toolbar button.</summary>
    [Collection("Revolution")]
    public class ToolTests
    {
        [Fact]
        public void TheCalibrationWizardCalibratesZeroAndSpanAndKeepsTheNewCalibration()
        {
            // The seeded counts are what the wizard reads as the calibration held before it
            // starts.
            using (var device = CommTests.Device("WVAL=50", "LC.CD=1000", "LC.CW=40000"))
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                device.ModeCommands.AddRange(new[] { "WZERO", "WSPAN" });
                app.NewDocument();
                app.Connect(device);
                Control screen = app.Open("Calibration");
                Ui.WhenShown("CalibrationWizardForm", form =>
                {
                    Ui.Press(form, "Next >");
                    Ui.Press(form, "Next >");
                    Ui.Find<TextBox>(form, "txtTestWeight").Text = "100";
                    Ui.Press(form, "Next >");                      // reads the calibration held
                    Ui.Find<Button>(form, "btnCalZero").PerformClick();
                    Ui.Press(form, "Next >");
                    Ui.Find<Button>(form, "btnCalSpan").PerformClick();
                    // Reseeding mid-wizard changes what the next read returns, so the old zero
                    // stays 1000 and the new one reads 2000.
                    device.Seed(new[] { "LC.CD=2000", "LC.CW=60000" });    // the counts the indicator took
                    Ui.Press(form, "Next >");                      // reads the new calibration
                    Assert.Equal("1000", Ui.Find<Label>(form, "lblOldZero").Text.Trim());
                    Assert.Equal("2000", Ui.Find<Label>(form, "lblNewZero").Text.Trim());
                    Ui.Press(form, "Finish");
                });
                app.Click("mnuToolsCalWizard_Click");

                // SkipWhile drops the commands sent before the wizard's first read, and Where
                // drops blank ones. The wizard reads the held calibration and WVAL, zeroes, writes
                // the test weight, spans, then reads all three again.
                Assert.Equal(new[] { "LC.CD", "LC.CW", "WVAL", "WZERO", "WVAL=100", "WSPAN", "LC.CD", "LC.CW", "WVAL" },
                    device.Commands.SkipWhile(c => c != "LC.CD").Where(c => c.Trim().Length > 0));
                Assert.Equal("2000", Ui.Find<Control>(screen, "lblZeroCounts").Text);
                Assert.Equal("60000", Ui.Find<Control>(screen, "lblSpanCounts").Text);
                Assert.Equal("100", Ui.Find<Control>(screen, "lblWeightValue").Text);
                Assert.True(app.Indicator.IsDirty);
            }
        }

        [Fact]
        public void TheTicketEditorsPrinterCodesGoIntoTheChosenFormat()
        {
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                Control screen = app.Open("Ticket Editor");
                ListView formats = Ui.Find<ListView>(screen, "lvwTicketTypes");
                // Only Net Format stays selected, so the code goes into that format alone.
                foreach (ListViewItem item in formats.Items)
                    item.Selected = item.Text == "Net Format";
                Ui.WhenShown("PrintCtlCodesForm", form =>
                {
                    ListBox codes = Ui.Descendants(form).OfType<ListBox>().Single();
                    codes.SelectedIndex = codes.FindStringExact("Form feed (12)");
                    Ui.Press(form, "OK");
                });
                Ui.Find<Button>(screen, "codesButton").PerformClick();

                string config = FileTests.Config(app);
                string net = config.Split(new[] { "\r\n" }, StringSplitOptions.None).Single(l => l.StartsWith("NFMT="));
                // The form feed character is put at the front of the net format, and the gross
                // format stays as it was.
                Assert.Equal("NFMT=\fGROSS<G><NL>TARE<SP><T><NL>NET<SP2><N><NL2><TD><NL>", net);
                Assert.Contains("GFMT=GROSS<G>", config);
            }
        }

        [Fact]
        public void TheInfoScreensToolbarButtonSetsTheIndicatorsTimeAndDate()
        {
            using (var device = CommTests.Device("DATEFMT=DDMMYY"))
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                ToolBarButton button = app.ModuleButtons.Single(b => b.ToolTipText == "Set Indicator Time and Date");
                // The button stays off until a device is connected; RaiseIdle runs the idle
                // handling that updates it.
                Assert.False(button.Enabled);
                app.Connect(device);
                Application.RaiseIdle(EventArgs.Empty);
                Assert.True(button.Enabled);

                app.ClickButton(button);
                string[] sent = device.Commands.Where(c => c.StartsWith("ST=") || c.StartsWith("SD=")).ToArray();
                Assert.Equal(2, sent.Length);
                // The time goes out as four digits of hours and minutes; the date follows the
                // device's DDMMYY format.
                Assert.Matches("^ST=[0-2][0-9][0-5][0-9]$", sent[0]);
                Assert.Equal("SD=" + DateTime.Now.ToString("ddMMyy"), sent[1]);

                app.Open("Scale");
                // Leaving the Info screen removes its module buttons.
                Assert.Empty(app.ModuleButtons);
            }
        }
    }
}

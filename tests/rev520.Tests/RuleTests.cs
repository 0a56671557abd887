/*
 * Drives the 520 indicator's screens and checks the rule each control keeps. A refused entry sets
 * an ErrorProvider message and leaves the model alone. An accepted entry is written to the
 * document's child object and appears in that child's text view. Each test creates a new document
 * first and then reaches a screen by name. The Text and Error helpers read what a control shows,
 * or the message its error provider holds for a named box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Revolution.Testing;
using Xunit;

namespace rev520.Tests
{
    /// <summary>
    /// The rules the 520's own screens and data hold, each group driven through the screen as
    /// Revolution shows it.
    /// </summary>
    [Collection("Revolution")]
    public class RuleTests
    {
        /// <summary>
        /// Reuses JobTests' reader, so both test classes read a control's shown text the same way.
        /// </summary>
        private static string Text(Control screen, string name) => JobTests.Text(screen, name);

        /// <summary>
        /// Finds the screen's ErrorProvider field by name and returns the message it holds for the
        /// named box; an empty string means no error. The screens spell the field differently
        /// (errorProvider1, ErrorProvider1), so callers pass the exact name.
        /// </summary>
        private static string Error(Control screen, string provider, string box) =>
            Ui.Field<ErrorProvider>(screen, provider).GetError(Ui.Find<Control>(screen, box));

        /// <summary>Latitude, elevation and millivolt values out of range are refused and come back on leaving; gravity compensation enables its two boxes; a calibration never read or set is not offered for sending.</summary>
        [Fact]
        public void TheCalibrationScreenRefusesOutOfRangeValuesAndANewCalibrationIsNotSent()
        {
            // Connecting needs the device, so the device is created first and disposed last, after
            // the app.
            using (var device = JobTests.Device())
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev520.v314.Indicator>();
                app.Connect(device);
                // The download dialog is modal, so the handler must be registered before the click
                // that opens it. The click returns only once the handler closes the dialog.
                Ui.WhenShown("DownloadForm", form =>
                {
                    // The calibration choice is disabled because this calibration was never read
                    // from the device or set.
                    Assert.False(Ui.Find<CheckBox>(form, "chkCalibration").Enabled);
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");
                // Opening and closing the download dialog must not clear IsNew.
                Assert.True(rev.ScalesChild.Calibration.IsNew);

                Control screen = app.Screen;
                TextBox latitude = Ui.Find<TextBox>(screen, "txtLatitude");
                // Latitude starts disabled; checking gravity compensation enables both latitude
                // and elevation.
                Assert.False(latitude.Enabled);
                Ui.Find<CheckBox>(screen, "chkGravityComp").Checked = true;
                Assert.True(latitude.Enabled && Ui.Find<TextBox>(screen, "txtElevation").Enabled);

                // 91 is one past the latitude maximum of 90, so the range message is set.
                latitude.Text = "91";
                Assert.Equal("Enter a value between 0 and 90.", Error(screen, "errorProvider1", "txtLatitude"));
                // -10000 is one below the elevation minimum of -9999.
                Ui.Find<TextBox>(screen, "txtElevation").Text = "-10000";
                Assert.Equal("Enter a value between -9999 and 9999.", Error(screen, "errorProvider1", "txtElevation"));
                // "1.x" is not a number, and the millivolt box answers with its general message
                // rather than a range.
                Ui.Find<TextBox>(screen, "txtZeroVolts").Text = "1.x";
                Assert.Equal("Value out of range.", Error(screen, "errorProvider1", "txtZeroVolts"));
                // Leave fires only on a focus change, so the handler is called directly. It
                // replaces the refused 91 in the box with the stored value.
                Ui.Call(screen, "txtLatitude_Leave", latitude, EventArgs.Empty);
                Assert.Equal("45", latitude.Text);
                // The refused elevation and millivolt entries left the model's values unchanged:
                // 345 and an empty MVZero.
                Assert.Equal(345, rev.ScalesChild.Calibration.Elevation);
                Assert.Equal("", rev.ScalesChild.Calibration.MVZero);
            }
        }

        /// <summary>The check weighing mode enables the limits it uses, the percent limits stop at 100 and the date and time samples follow the chosen formats.</summary>
        [Fact]
        public void CheckWeighingLimitsFollowTheModeAndTheDateAndTimeSamplesTheFormats()
        {
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev520.v314.Indicator>();
                Control screen = app.Open("Program");
                // Reads a control's Enabled state by name, so each mode's set of active boxes can
                // be checked in one line.
                Func<string, bool> enabled = name => Ui.Find<Control>(screen, name).Enabled;
                // Absolute Value uses the weight limits and the print choice, and leaves the
                // target and percent boxes off.
                Ui.Choose(screen, "lstCwMode", "Absolute Value");
                Assert.True(enabled("txtWeightUnder") && enabled("txtWeightOver") && enabled("lstPrint"));
                Assert.False(enabled("txtTargetWeight") || enabled("txtPercentUnder"));
                // Percent of Target turns the set around: target and percent limits on, absolute
                // weight limits off.
                Ui.Choose(screen, "lstCwMode", "Percent of Target");
                Assert.True(enabled("txtTargetWeight") && enabled("txtPercentUnder") && enabled("txtPercentOver"));
                Assert.False(enabled("txtWeightUnder"));

                // 101 is past the 100 percent ceiling. This screen's message has no final period,
                // unlike the calibration screen's.
                Ui.Find<TextBox>(screen, "txtPercentOver").Text = "101";
                Assert.Equal("Value out of range", Error(screen, "ErrorProvider1", "txtPercentOver"));
                // A valid entry clears the error, is stored as the integer 15, and the chosen mode
                // goes out as the word PERCENT.
                Ui.Find<TextBox>(screen, "txtPercentOver").Text = "15";
                Assert.Equal("", Error(screen, "ErrorProvider1", "txtPercentOver"));
                Assert.Equal(15, rev.GeneralChild.CheckWeighOverPct);
                Assert.Contains("CWMODE=PERCENT\r\n", rev.GeneralChild.GetTextViewData());

                // The sample date, 31 December 1999, is redrawn day first with the chosen
                // separator.
                Ui.Choose(screen, "lstDateFormat", "DDMMYY");
                Ui.Choose(screen, "lstDateSep", "Dash");
                Assert.Equal("31-12-1999", Text(screen, "lblDateDisplay"));
                // The sample time 22:30 is shown in 24-hour form with a comma between hours and
                // minutes.
                Ui.Choose(screen, "lstTimeFormat", "24 Hour");
                Ui.Choose(screen, "lstTimeSep", "Comma");
                Assert.Equal("22,30", Text(screen, "lblTimeDisplay"));
            }
        }

        /// <summary>Prompts hold 16 characters, stream tokens 8 or 2; a longer entry is refused and the stored text comes back. The polarity and negative-limit choices go out as the indicator's words.</summary>
        [Fact]
        public void PromptsAndStreamTokensKeepTheirLengthsAndChoicesGoOutInTheIndicatorsWords()
        {
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev520.v314.Indicator>();
                Control prompts = app.Open("Prompts");
                TextBox prompt = Ui.Find<TextBox>(prompts, "txtPrompt5");
                // "SEVENTEEN LETTERS" is 17 characters, one past the 16 a prompt holds.
                prompt.Text = "SEVENTEEN LETTERS";
                Assert.Equal("Enter a value with 16 characters or less.", Error(prompts, "errorProvider1", "txtPrompt5"));
                // Leave puts the stored text back in place of the refused entry; for box
                // txtPrompt5 that text is PROMPT6.
                Ui.Call(prompts, "PromptEntry_Leave", prompt, EventArgs.Empty);
                Assert.Equal("PROMPT6", prompt.Text);

                Control stream = app.Open("Stream Editor");
                // Three characters typed into the motion box leave only "M", so this short token
                // is cut rather than flagged.
                Ui.Find<TextBox>(stream, "txtMotion").Text = "MOT";
                Assert.Equal("M", Text(stream, "txtMotion"));
                // GROSSWT9 is exactly 8 characters, so it is accepted and written through to the
                // model unchanged.
                Ui.Find<TextBox>(stream, "txtGross").Text = "GROSSWT9";
                Assert.Equal("GROSSWT9", rev.StreamChild.GrossToken);
                // The polarity lists are read by index: index 2 of the positive list goes out as
                // NONE, index 1 of the negative list as SPACE.
                Ui.Find<ComboBox>(stream, "cboPositivePolarity").SelectedIndex = 2;
                Ui.Find<ComboBox>(stream, "cboNegativePolarity").SelectedIndex = 1;
                string streamText = rev.StreamChild.GetTextViewData();
                Assert.Contains("STR.POS=NONE\r\n", streamText);
                Assert.Contains("STR.NEG=SPACE\r\n", streamText);

                // Checking only the minimum box turns MINNEG on and leaves MAXNEG off, so each box
                // maps to its own parameter.
                Ui.Find<CheckBox>(app.Open("Analog Outputs"), "chkMinNeg").Checked = true;
                Assert.Contains("MINNEG=ON\r\n", rev.AnalogChild.GetTextViewData());
                Assert.Contains("MAXNEG=OFF\r\n", rev.AnalogChild.GetTextViewData());
            }
        }
    }
}

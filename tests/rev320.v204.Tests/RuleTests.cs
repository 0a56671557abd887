/*
 * Checks rules that tie the module's screens to its configuration lines. Secondary graduations are
 * either optimal or a typed count, the two analog outputs keep separate values, and a fraction
 * typed under a comma-decimal culture is stored with a point. Each test reads the text through
 * FileTests.Config, which saves the document to a new temp file on every call.
 */
using System;
using System.Windows.Forms;
using Revolution.Testing;
using Xunit;

namespace rev320.v204.Tests
{
    /// <summary>Rules of the module's own data and screens.</summary>
    [Collection("Revolution")]
    public class RuleTests
    {
        [Fact]
        public void SecondaryGraduationsAreOptimalOrACountOfTheirOwn()
        {
            string file = FileTests.TempFile();
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                Control screen = app.Open("Scale");
                CheckBox optimal = Ui.Find<CheckBox>(screen, "chkSecondaryGradsOptimal");
                TextBox count = Ui.Find<TextBox>(screen, "txtSecondaryGraduations");
                Assert.True(optimal.Checked);
                Assert.False(count.Enabled);
                Assert.Contains("SEC.GRADS=OPTIML\r\n", FileTests.Config(app));

                // Unchecking enables the count box, and the typed count then takes the place of
                // OPTIML on the same SEC.GRADS line.
                optimal.Checked = false;
                Assert.True(count.Enabled);
                count.Text = "2500";
                Assert.Contains("SEC.GRADS=2500\r\n", FileTests.Config(app));
                app.SaveAs(file);
            }

            // Reopened in a fresh app, the unchecked box and the count come back from the file.
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                Control screen = app.Open("Scale");
                Assert.False(Ui.Find<CheckBox>(screen, "chkSecondaryGradsOptimal").Checked);
                Assert.Equal("2500", Ui.Find<TextBox>(screen, "txtSecondaryGraduations").Text);
            }
        }

        [Fact]
        public void TheTwoAnalogOutputsAreKeptApartUnderTheirOwnNames()
        {
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                Ui.Choose(CommTests.AnalogOutput(app, 2), "lstSource", "Net");
                // app.Screen is output 2's screen here, because AnalogOutput has just shown it.
                Ui.Find<TextBox>(app.Screen, "txtMax").Text = "5000";
                Assert.Equal("Gross", Ui.Find<ListBox>(CommTests.AnalogOutput(app, 1), "lstSource").Text);

                string config = FileTests.Config(app);
                Assert.Contains("AO1.SOURCE=GROSS\r\n", config);
                // Output 1 keeps its default maximum of 10000 while output 2 holds 5000, so an
                // edit on one output never reaches the other's lines.
                Assert.Contains("AO1.MAX=10000\r\n", config);
                Assert.Contains("AO2.SOURCE=NET\r\n", config);
                Assert.Contains("AO2.MAX=5000\r\n", config);
            }
        }

        /// <summary>A fractional minimum typed on a comma-decimal PC is sent with a point.</summary>
        [Fact]
        public void AFractionalAnalogMinimumIsSentWithAPointOnACommaDecimalPc()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as its decimal separator; the culture in effect before is put
            // back in finally, so later tests in the collection run under it.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                using (var app = new RevolutionApp(ScreenTests.Dll))
                {
                    app.NewDocument();
                    Ui.Find<TextBox>(CommTests.AnalogOutput(app, 1), "txtMin").Text = "2,5";
                    Assert.Contains("AO1.MIN=2.5\r\n", FileTests.Config(app));
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}

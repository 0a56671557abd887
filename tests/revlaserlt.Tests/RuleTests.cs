using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using Revolution.Testing;
using Xunit;

namespace revlaserlt.Tests
{
    /// <summary>The rules of the LaserLT module's own classes that its jobs rest on.</summary>
    [Collection("Revolution")]
    public class RuleTests
    {
        [Fact]
        public void GetConfigurationSkipsAChoiceTheListLacksAndReportsASettingThatIsNoNumber()
        {
            // Neither 1234 nor MAYBE is a choice the list offers, while BLANK is.
            using (var device = JobTests.Device("PORT1.BAUD=1234", "HOLDWEIGHT=MAYBE", "NODATA=BLANK"))
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                app.NewDocument();
                app.Connect(device);
                app.Click("mnuCommUpload_Click");
                // A choice the list lacks is skipped without a message, and the control keeps its
                // template value, 9600 and Off.
                Assert.Empty(app.Messages);
                Assert.Equal("9600", Ui.Find<ListBox>(app.Open("Comm Ports"), "portOneBaudRateList").Text);
                Control general = app.Open("General");
                Assert.Equal("Off", Ui.Find<ListBox>(general, "holdWeightList").Text);
                Assert.Equal("Blank", Ui.Find<ListBox>(general, "noDataList").Text);

                // A number is expected here, so "high" cannot be parsed.
                device.Seed(new[] { "INTENSITY=high" });
                app.Click("mnuCommUpload_Click");
                // The parse failure gives exactly one message, which names the setting and the bad
                // text.
                Assert.StartsWith("Upload Data Error", app.Messages.Single());
                Assert.Contains("INTENSITY = high", app.Messages.Single());
            }
        }

        [Fact]
        public void AnEntryOutOfRangeIsMarkedAndTheSettingKeepsItsLastValue()
        {
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                app.NewDocument();
                TextBox address = Ui.Find<TextBox>(app.Open("Comm Ports"), "hostAddressTextBox");
                // 32 is out of range for the host address, so the box turns yellow.
                address.Text = "32";
                Assert.Equal(Color.Yellow, address.BackColor);
                app.Open("Info");
                address = Ui.Find<TextBox>(app.Open("Comm Ports"), "hostAddressTextBox");
                // The rejected 32 was never stored; reopening the screen shows the last stored
                // value, 0.
                Assert.Equal("0", address.Text);
                address.Text = "31";
                Assert.Equal(SystemColors.Window, address.BackColor);

                Control formatting = app.Open("Formatting");
                // 0 and 256 are both outside the range this box accepts, and N is not a number;
                // each entry is marked.
                foreach (string entry in new[] { "0", "256", "N" })
                {
                    Ui.Find<TextBox>(formatting, "netCharacterTextBox").Text = entry;
                    Assert.Equal(Color.Yellow, Ui.Find<TextBox>(formatting, "netCharacterTextBox").BackColor);
                }
                // Like the others this entry is not stored, as the check of netLocationTextBox
                // showing 0 further down proves.
                Ui.Find<TextBox>(formatting, "netLocationTextBox").Text = "64";

                Control general = app.Open("General");
                TextBox keypad = Ui.Find<TextBox>(general, "keypad1String");
                // 33 characters are too long for the keypad string, so the error provider marks
                // the box instead of colouring it.
                keypad.Text = new string('K', 33);
                Assert.Equal("Value out of range", Ui.Field<ErrorProvider>(general, "ErrorProvider1").GetError(keypad));

                // Every setting keeps its last accepted value: 31, the template's 78 and 0, and an
                // empty keypad string.
                Assert.Equal("31", Ui.Find<TextBox>(app.Open("Comm Ports"), "hostAddressTextBox").Text);
                formatting = app.Open("Formatting");
                Assert.Equal("78", Ui.Find<TextBox>(formatting, "netCharacterTextBox").Text);
                Assert.Equal("0", Ui.Find<TextBox>(formatting, "netLocationTextBox").Text);
                Assert.Equal("", Ui.Find<TextBox>(app.Open("General"), "keypad1String").Text);
            }
        }

        [Fact]
        public void SendConfigurationStopsOrGoesOnAfterARefusedSettingAsTheOptionsSay()
        {
            using (var device = JobTests.Device())
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                app.NewDocument();
                app.Connect(device);
                string status = null, errorCount = null;
                // Runs one download through the download window and records its status and error
                // count labels.
                Action send = () =>
                {
                    Ui.WhenShown("DownloadForm", form =>
                    {
                        Ui.Press(form, "Begin");
                        status = Ui.Find<Label>(form, "lblSending").Text;
                        errorCount = Ui.Find<Label>(form, "lblErrorCount").Text;
                        form.Close();
                    });
                    app.Click("mnuCommDownload_Click");
                };
                try
                {
                    // The display refuses to save: every setting went through, the save did not.
                    device.ModeCommands.Remove("SAVE.CFG");
                    send();
                    Assert.Equal("Configuration Save Error.", status);
                    Assert.Equal("0", errorCount);

                    // Errors are logged (the default): each refused setting is kept and the rest sent,
                    // and Revolution offers the list.
                    device.Refuse = true;
                    int before = device.Commands.Length;
                    int listed = 0;
                    Ui.WhenShown("DisplayDownloadErrorsForm", form => { listed = Ui.Descendants(form).OfType<ListBox>().Single().Items.Count; form.Close(); });
                    send();
                    // One command besides the refused settings goes out, so subtracting it gives
                    // the number of settings.
                    int refused = device.Commands.Length - before - 1;
                    // Saving the document to a new file gives the full list of settings, and each
                    // of them was refused.
                    Assert.Equal(JobTests.ConfigLines(app.SaveAs(JobTests.TempFile())).Length, refused);
                    Assert.Equal(refused.ToString(), errorCount);
                    Assert.Equal(refused, listed);

                    // Stopping at the first error sends nothing after it.
                    using (AppSettings settings = AppSettings.Create())
                    {
                        // Stored so that the next download reads the Halt option.
                        settings.DownloadErrHandling = DownloadErrorHandling.Halt;
                        settings.SaveSettings();
                    }
                    before = device.Commands.Length;
                    send();
                    Assert.Equal("Download Error. (General data)", status);
                    // Under Halt, the first setting is refused and nothing follows it; the status
                    // names the section that failed.
                    Assert.Equal(new[] { "DIO1=OFF" }, device.Commands.Skip(before));
                }
                finally
                {
                    // Puts back the default Log option so that later tests download under it.
                    using (AppSettings settings = AppSettings.Create())
                    {
                        settings.DownloadErrHandling = DownloadErrorHandling.Log;
                        settings.SaveSettings();
                    }
                }
            }
        }

        [Fact]
        public void AConfigurationOfAnOlderRevolutionIsNamedOnTheInfoScreen()
        {
            string file = JobTests.TempFile();
            // A configuration with no hash, holding the labels of the older version, then one
            // setting.
            File.WriteAllText(file, "<Indicator><Config>" + Constants.RevolutionLabel + "=2.10\r\n" + Constants.IndVersionLabel
                + "=0.9\r\nHOLDWEIGHT=ON\r\n</Config></Indicator>");
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                app.NewDocument();
                // Import takes the file even though it has no hash.
                app.ImportFile(file);
                // The older version is shown in the notes, with two spaces after the colon.
                Assert.Equal("Converted from Revolution ver:  2.10", Ui.Find<Label>(app.Screen, "lblNotes").Text);
                Assert.Equal("0.9", Ui.Find<Label>(app.Screen, "lblSoftwareRev").Text);
                Assert.Equal("On", Ui.Find<ListBox>(app.Open("General"), "holdWeightList").Text);
            }
        }
    }
}

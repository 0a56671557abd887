/*
 * Checks the 882IS module's rules on a new document: the comm port screens, the Features screen's
 * industrial mode dialog, and the download form. Each test builds its own RevolutionApp in a using
 * block and drives controls found by name through Ui. It then reads back the document's setting
 * objects, the commands a device from JobTests.Device received, or the text of a saved file.
 * Dialogs are answered by a Ui.WhenShown callback that must be registered before the click that
 * shows the form, so its asserts run while the form is open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.rev882is.v2;
using Revolution.Testing;
using Xunit;

namespace rev882is.Tests
{
    /// <summary>
    /// The rules of the 882IS module's own classes that its jobs rest on: the four comm ports and
    /// their IO module preset, the industrial mode settings that follow the regulatory mode, and
    /// the download form's choice of sections.
    /// </summary>
    [Collection("Revolution")]
    public class RuleTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own folder here, and
        /// Dispose deletes it.
        /// </summary>
        private readonly string m_folder = JobTests.Folder();

        /// <summary>
        /// The recursive delete also removes the file a test saved into the folder.
        /// </summary>
        public void Dispose() => Directory.Delete(m_folder, true);

        /// <summary>Ports #1 and #2 (fiber) offer the IO module trigger and its preset, which sets the IO link and leaves two baud rates; #3 shows its type and the port-3 baud rates, #4 no baud, data bits or stop bits; the port-wide lists are not saved per port.</summary>
        [Fact]
        public void EachCommPortShowsItsOwnSettingsAndTheFiberPortsTakeTheIoModulePreset()
        {
            // This path is only written at the end, by SaveAs, so the saved text can be searched.
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<Indicator>();
                Control screen = JobTests.Port(app, 1);
                Assert.Contains("IO Module", Ui.Find<ListBox>(screen, "triggerList").Items.Cast<string>());
                Assert.True(Ui.Find<Button>(screen, "button_SetPortIO").Visible);
                Assert.False(Ui.Find<ListBox>(screen, "typeList").Visible);

                // Unchecking echo first shows, further down, that the preset leaves the box in
                // step with EDP.ECHO; MachineValue gives the machine form "OFF", while ToString
                // below gives "Off".
                Ui.Find<CheckBox>(screen, "commandEcho").Checked = false;
                Assert.Equal("OFF", ((EVTADOR.Revolution.rev882is.v2.Base.SerialCommandList)rev.CommPorts.GetCommPort("#1")["EDP.ECHO"]).MachineValue);
                // The preset rewrites eight settings of port #1 at once.
                Ui.Find<Button>(screen, "button_SetPortIO").PerformClick();
                // Names and expected display values are paired by position, for example
                // EDP.TRIGGER with "IO Module" and EDP.BAUD with "57600".
                Assert.Equal(new[] { "IO Module", "57600", "CR", "8 None", "1", "1", "Off", "On" },
                    new[] { "EDP.TRIGGER", "EDP.BAUD", "EDP.TERMIN", "EDP.BITS", "EDP.STOPBITS", "EDP.EOLDLY", "EDP.ECHO", "EDP.RESPONSE" }
                        .Select(name => rev.CommPorts.GetCommPort("#1")[name].ToString()));
                // After the preset the baud list is cut to the two rates that suit the IO link.
                Assert.Equal(new[] { "57600", "115200" }, Ui.Find<ListBox>(screen, "baudRateList").Items.Cast<string>());
                Assert.False(Ui.Find<CheckBox>(screen, "commandEcho").Checked);

                // Port #3 is not a fiber port, so the checks reverse: the type list is shown, the
                // preset button is hidden, IO Module is not offered, and all five port-3 rates are
                // listed.
                screen = JobTests.Port(app, 3);
                Assert.True(Ui.Find<ListBox>(screen, "typeList").Visible);
                Assert.False(Ui.Find<Button>(screen, "button_SetPortIO").Visible);
                Assert.DoesNotContain("IO Module", Ui.Find<ListBox>(screen, "triggerList").Items.Cast<string>());
                Assert.Equal(new[] { "9600", "19200", "38400", "57600", "115200" }, Ui.Find<ListBox>(screen, "baudRateList").Items.Cast<string>());
                // Choosing the display text "RS-485" stores the machine value "485", which is also
                // the form written to the file.
                Ui.Choose(screen, "typeList", "RS-485");
                Assert.Equal("485", ((EVTADOR.Revolution.rev882is.v2.Base.SerialCommandList)rev.CommPorts.GetCommPort("#3")["EDP.TYPE"]).MachineValue);

                screen = JobTests.Port(app, 4);
                // A single assert covers all three lists and fails if any one of them is visible.
                Assert.False(Ui.Find<ListBox>(screen, "baudRateList").Visible || Ui.Find<ListBox>(screen, "dataBitsList").Visible || Ui.Find<ListBox>(screen, "stopBitsList").Visible);

                app.SaveAs(file);
                string saved = File.ReadAllText(file);
                // Saved lines take the form NAME#port=machine value, so the IO Module trigger of
                // port #1 appears as IOMOD.
                Assert.Contains("EDP.TRIGGER#1=IOMOD", saved);
                Assert.Contains("EDP.TYPE#3=485", saved);
                // The port-wide lists feed the screens' choices but must not appear as saved
                // settings.
                Assert.DoesNotContain("EDP.PORT3BAUD", saved);
                Assert.DoesNotContain("EDP.PORTS34TRIGGER", saved);
            }
        }

        /// <summary>The industrial mode settings are edited in the Features screen's dialog only while the regulatory mode is INDUST, and are sent only then; the dialog's Reset puts back the template's.</summary>
        [Fact]
        public void TheIndustrialModeSettingsFollowTheRegulatoryMode()
        {
            // The device is declared first, so it is disposed after the app.
            using (var device = JobTests.Device())
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<Indicator>();
                // Connecting before the download lets the section download reach the device.
                app.Connect(device);
                Control features = app.Open("Features");
                // The template's regulatory mode is NTEP, so the dialog button starts disabled,
                // and a section download sends REGULAT=NTEP but no REG. setting.
                Assert.False(Ui.Find<Button>(features, "btnIndustrialMode").Enabled);
                app.Click("mnuCommDownloadSection_Click");
                Assert.Contains("REGULAT=NTEP", device.Commands);
                Assert.DoesNotContain(device.Commands, c => c.StartsWith("REG."));

                // The predicate takes the first DataGridView on the Features screen; the row whose
                // first cell is REGULAT gets the display value "Industrial" in its second cell.
                DataGridView grid = Ui.Find<DataGridView>(features, c => true);
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "REGULAT").Cells[1].Value = "Industrial";
                Assert.True(Ui.Find<Button>(features, "btnIndustrialMode").Enabled);
                Ui.WhenShown("IndustrialModeDataForm", form =>
                {
                    Ui.Field<CheckBox>(form, "checkBox_ZTARE").Checked = true;
                    Ui.Field<CheckBox>(form, "checkBox_KTARE").Checked = true;
                    // Checking a box writes through to the setting at once, before OK is pressed.
                    Assert.Equal("Yes", rev.GeneralFeatures.IndustrialModeSettings["REG.KTARE"].ToString());
                    // Reset puts KTARE back to the template's unchecked state; ZTARE is then
                    // checked again, so only ZTARE differs from the template when OK is pressed.
                    Ui.Field<Button>(form, "resetButton").PerformClick();
                    Assert.False(Ui.Field<CheckBox>(form, "checkBox_KTARE").Checked);
                    Ui.Field<CheckBox>(form, "checkBox_ZTARE").Checked = true;
                    Ui.Field<Button>(form, "okButton").PerformClick();
                });
                Ui.Find<Button>(features, "btnIndustrialMode").PerformClick();

                // Counting the commands already received lets Skip isolate those of the second
                // download.
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                string[] sent = device.Commands.Skip(before).ToArray();
                Assert.Contains("REGULAT=INDUST", sent);
                Assert.Contains("REG.ZTARE=YES", sent);
                // KTARE goes out as NO, so the value restored by Reset is the one sent.
                Assert.Contains("REG.KTARE=NO", sent);
                // Eleven REG. commands are sent although only two boxes were touched, so the
                // section sends the rest of the group as well.
                Assert.Equal(11, sent.Count(c => c.StartsWith("REG.")));
            }
        }

        /// <summary>The download form asks for a section when none is chosen and sends nothing; the calibration alone sends only the scale's calibration.</summary>
        [Fact]
        public void TheDownloadFormSendsOnlyTheSectionsChosen()
        {
            using (var device = JobTests.Device())
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                app.NewDocument();
                app.Connect(device);
                int before = device.Commands.Length;
                // This stays null if the download form never shows, and then indexing it below
                // throws.
                string[] sent = null;
                Ui.WhenShown("DownloadForm", form =>
                {
                    // With Standard unchecked and no other box checked, Begin sends nothing; the
                    // prompt it raises is read from app.Messages once the form has closed.
                    Ui.Find<CheckBox>(form, "chkStandard").Checked = false;
                    Ui.Find<Button>(form, "btnBegin").PerformClick();
                    Assert.Empty(device.Commands.Skip(before));

                    // With only Calibration checked, the download sends KNIX first, followed by
                    // the scale's calibration settings.
                    Ui.Find<CheckBox>(form, "chkCalibration").Checked = true;
                    Ui.Find<Button>(form, "btnBegin").PerformClick();
                    sent = device.Commands.Skip(before).ToArray();
                    Assert.Equal("Download Complete", Ui.Find<Label>(form, "lblSending").Text);
                    // Closing the form ends the modal download, so app.Click returns.
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");

                Assert.Contains("Please select a section to download.", string.Join(" | ", app.Messages));
                Assert.Equal("KNIX", sent[0]);
                // Each command is cut at its '=', so SC.WVAL#1=x gives SC.WVAL#1, and the names
                // are sorted ordinally so that send order does not matter. A command with no '='
                // would make Substring throw.
                Assert.Equal(new[] { "SC.LC.CD#1", "SC.LC.CW#1", "SC.LC.CZ#1", "SC.WLIN.F1#1", "SC.WLIN.F2#1", "SC.WLIN.F3#1", "SC.WLIN.F4#1", "SC.WLIN.F5#1",
                    "SC.WLIN.V1#1", "SC.WLIN.V2#1", "SC.WLIN.V3#1", "SC.WLIN.V4#1", "SC.WLIN.V5#1", "SC.WVAL#1" },
                    sent.Skip(1).Select(c => c.Substring(0, c.IndexOf('='))).OrderBy(c => c, StringComparer.Ordinal));
            }
        }
    }
}

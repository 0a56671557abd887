/*
 * Drives the LaserLT module end to end through a RevolutionApp. Each test starts a new document
 * from the template. It then opens screens and edits their controls, saves, opens or imports .rev
 * files, or connects a StandInDevice and runs the Comm, Edit and View menu handlers by name. The
 * shared helpers supply what the tests combine: Screens pairs navigation text with a screen type
 * and a sample control, TempFile names a .rev path, Device seeds a device, and ConfigLines reads a
 * saved Config back as lines. Device traffic is checked by taking the Commands count before an
 * action and skipping that many afterwards, so only that action's commands are compared.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;

namespace revlaserlt.Tests
{
    /// <summary>The LaserLT module's jobs, each from Revolution's own menus, against the indicator stand-in.</summary>
    [Collection("Revolution")]
    public class JobTests
    {
        /// <summary>
        /// The module file that RevolutionApp loads, and the name the template's ChildDLL and a
        /// saved file's ChildAssembly must hold.
        /// </summary>
        internal const string Dll = "revlaserlt.dll";

        /// <summary>Navigation item text, the screen it opens, and a control on it with the template's value.</summary>
        internal static readonly string[][] Screens =
        {
            new[] { "Info", "IndicatorInfoControl", "lblModelName", "LaserLT" },
            new[] { "General", "GeneralControl", "holdWeightList", "Off" },
            new[] { "Comm Ports", "CommControl", "portOneBaudRateList", "9600" },
            new[] { "Formatting", "FormattingControl", "netCharacterTextBox", "78" },
        };

        /// <summary>
        /// A random name with a .rev extension under the temp folder; nothing is created here,
        /// SaveAs writes the file.
        /// </summary>
        internal static string TempFile() => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".rev");

        /// <summary>
        /// GRADS=1 is seeded ahead of the caller's values, so the configuration-mode check always
        /// has a GRADS value to read. A caller's own GRADS comes later, and the section test shows
        /// that later value, 250, being read back.
        /// </summary>
        internal static StandInDevice Device(params string[] values)
        {
            // This Version string is what the connect test expects back as FirmwareRevision.
            var device = new StandInDevice { Version = "LaserLT 1.05" };
            device.Seed(new[] { "GRADS=1" }.Concat(values));
            return device;
        }

        /// <summary>The configuration lines a saved file holds, in their order.</summary>
        internal static string[] ConfigLines(string file)
        {
            // Splits only on CRLF and drops empty entries, so a trailing line break adds no blank
            // setting. Line order is kept because the send test compares it with the order of the
            // device's commands.
            var saved = new XmlDocument();
            saved.Load(file);
            return saved.SelectSingleNode("//Indicator/Config").InnerText.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void FileNewListsTheModelLoadsItAndShowsItsNavigationAndFirstScreen()
        {
            // The picker lists a template whose ChildDLL stands beside it.
            var template = new XmlDocument();
            // The template is checked before anything loads: its model name, the DLL it names as
            // ChildDLL, and that this DLL sits in the program folder.
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "LaserLTstd.xml"));
            Assert.Equal("LaserLT", template.SelectSingleNode("//Revolution/ModelName/@Name").Value);
            Assert.Equal(Dll, template.SelectSingleNode("//Revolution/ChildDLL/@Name").Value);
            Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));

            // After New, the explorer bar holds the one LaserLT group and the navigation items
            // follow the first column of Screens in order. The Info screen is shown with no file
            // name yet.
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Assert.Equal(new[] { "LaserLT" }, app.ExplorerBar.Groups.Select(g => g.Text));
                Assert.Equal(Screens.Select(s => s[0]), app.NavigationItems.Select(i => i.Text));
                Assert.Equal("IndicatorInfoControl", app.Screen.GetType().Name);
                Assert.Equal("(New File)", Ui.Field<Label>(app.Screen, "lblFilename").Text);
                // The Navigation menu uses its own captions, such as Indicator Info and
                // Communications, with a "-" separator after Go To.
                Assert.Equal(new[] { "Go To...", "-", "Indicator Info", "General", "Communications", "Formatting" },
                    app.NavigationMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));

                // Its connector diagram opens in the picture window.
                string shown = null;
                // The handler is registered before the link is clicked, so it catches the picture
                // window when it is shown. It keeps the window's title and closes the window so
                // the test can go on.
                Ui.WhenShown("ImageViewerForm", form => { shown = form.Text; form.Close(); });
                // The link handler is invoked directly, with a null sender and null event args.
                Ui.Call(app.Screen, "linkSerial_LinkClicked", null, null);
                Assert.Equal("LaserLT Connections", shown);
            }
        }

        [Fact]
        public void EveryScreenOpensFromTheNavigationAndGoToAndShowsTheTemplateValues()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // Screens run in reverse, so the first Open goes to Formatting rather than to
                // Info, which New already shows, and each screen is reached from a different one.
                foreach (string[] screen in Enumerable.Reverse(Screens))
                {
                    Control control = app.Open(screen[0]);
                    Assert.Equal(screen[1], control.GetType().Name);
                    // The screen must be hosted in the main form's pnlHost panel.
                    Assert.Same(Ui.Field<Control>(app.Form, "pnlHost"), control.Parent);
                    // The sample control shows the template value; for example,
                    // portOneBaudRateList on Comm Ports shows 9600.
                    Assert.Equal(screen[3], Ui.Find<Control>(control, screen[2]).Text);
                    // The Edit menu opens on it, with Reload Defaults where the screen has one; it
                    // offers none of the Tools wizards.
                    app.Click("SetEditMenuState");
                    // Reload Defaults is enabled on every screen except Info.
                    Assert.Equal(screen[0] != "Info", Ui.Field<MenuItem>(app.Form, "mnuEditReloadDefaults").Enabled);
                    app.Click("SetToolsMenuState");
                    Assert.False(Ui.Field<MenuItem>(app.Form, "mnuToolsScaleWizard").Enabled || Ui.Field<MenuItem>(app.Form, "mnuToolsBatchWizard").Enabled);
                }
                // Afterwards each screen is reached again through Go To, this time in table order.
                foreach (string[] screen in Screens)
                    Assert.Equal(screen[1], app.GoTo(screen[0]).GetType().Name);
            }
        }

        [Fact]
        public void AnEditMarksTheDocumentDirtyAndStaysWhenTheScreenIsOpenedAgain()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Assert.False(app.Indicator.IsDirty);
                // IsDirty is checked only after all three edits. The values are read back below
                // after switching screens.
                Ui.Choose(app.Open("General"), "holdWeightList", "On");
                Ui.Choose(app.Open("Comm Ports"), "portTwoBaudRateList", "19200");
                Ui.Find<TextBox>(app.Open("Formatting"), "netLocationTextBox").Text = "5";
                Assert.True(app.Indicator.IsDirty);

                // Leaving for Info and reopening each screen must show the edited value rather
                // than the template's.
                app.Open("Info");
                Assert.Equal("On", Ui.Find<ListBox>(app.Open("General"), "holdWeightList").Text);
                Assert.Equal("19200", Ui.Find<ListBox>(app.Open("Comm Ports"), "portTwoBaudRateList").Text);
                Assert.Equal("5", Ui.Find<TextBox>(app.Open("Formatting"), "netLocationTextBox").Text);
            }
        }

        [Fact]
        public void SaveAndOpenRoundTripTheConfigurationUnderItsConfigHash()
        {
            string file = TempFile();
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Choose(app.Open("General"), "noDataList", "Blank");
                Ui.Find<TextBox>(app.Open("Formatting"), "grossLocationTextBox").Text = "12";
                // SaveAs sets the current file name, clears IsDirty and puts the file name after
                // "Revolution" in the title bar.
                app.SaveAs(file);
                Assert.Equal(file, app.Indicator.CurrentFilename);
                Assert.False(app.Indicator.IsDirty);
                Assert.Equal("Revolution " + Path.GetFileName(file), app.Form.Text);
            }

            var saved = new XmlDocument();
            saved.Load(file);
            // The saved file records the module DLL as its ChildAssembly value.
            Assert.Equal(Dll, saved.SelectSingleNode("//Indicator/ChildAssembly/@value").Value);
            string config = saved.SelectSingleNode("//Indicator/Config").InnerText;
            Assert.Contains("NODATA=BLANK", config);
            // The hash is SHA-1 over the Config text encoded as UTF-16 little-endian, with each
            // byte written in decimal and separated by spaces; bytes 0x0A and 0xFF give "10 255".
            // The attribute is trimmed before the compare.
            byte[] hash = SHA1.Create().ComputeHash(new UnicodeEncoding().GetBytes(config));
            Assert.Equal(string.Join(" ", hash.Select(b => b.ToString())), saved.SelectSingleNode("//Indicator/ConfigHash/@value").Value.Trim());

            // A fresh app opens the file, so the values come from disk and not from the first
            // instance's state.
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                Assert.Equal(file, app.Indicator.CurrentFilename);
                Assert.False(app.Indicator.IsDirty);
                Assert.Equal("Blank", Ui.Find<ListBox>(app.Open("General"), "noDataList").Text);
                Assert.Equal("12", Ui.Find<TextBox>(app.Open("Formatting"), "grossLocationTextBox").Text);

                // A changed configuration no longer matches its hash, and the load is abandoned.
                saved.SelectSingleNode("//Indicator/Config").InnerText = config.Replace("NODATA=BLANK", "NODATA=HOLD");
                // The tampered Config, with NODATA=BLANK changed to HOLD, is saved under the old
                // ConfigHash.
                saved.Save(file);
                // New comes first, so the screens then show what a refused load leaves:
                // CurrentFilename is not the file, and noDataList keeps the template's Dashes.
                app.NewDocument();
                app.OpenFile(file);
                Assert.NotEqual(file, app.Indicator.CurrentFilename);
                Assert.Equal("Dashes", Ui.Find<ListBox>(app.Open("General"), "noDataList").Text);
            }
        }

        [Fact]
        public void ImportTakesTheConfigurationOfTheChosenFile()
        {
            string file = TempFile();
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Choose(app.Open("Comm Ports"), "hostPortList", "Port 3");
                app.SaveAs(file);

                app.NewDocument();
                // Import puts the file's Port 3 into the new document and marks it dirty;
                // CurrentFilename then equals the imported file.
                app.ImportFile(file);
                Assert.Equal("Port 3", Ui.Find<ListBox>(app.Open("Comm Ports"), "hostPortList").Text);
                Assert.True(app.Indicator.IsDirty);
                Assert.Equal(file, app.Indicator.CurrentFilename);
            }
        }

        [Fact]
        public void ConnectVerifiesTheDisplayAndReadsItsFirmwareVersion()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // Connect ends by sending VERSION, and the device's Version set in Device becomes
                // FirmwareRevision.
                app.Connect(device);
                Assert.Equal("VERSION", device.Commands.Last());
                Assert.Equal("LaserLT 1.05", app.Indicator.FirmwareRevision);
            }
        }

        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            // Each seeded setting maps to one control. HOLDWEIGHT and INTENSITY go to General, the
            // latter as trackbar value 6. PORT3.BAUD and ADDRESS go to Comm Ports. NET.LOC,
            // ENDCHAR and LASTRECEIVED go to Formatting.
            using (var device = Device("HOLDWEIGHT=ON", "INTENSITY=6", "PORT3.BAUD=2400", "ADDRESS=17", "NET.LOC=9",
                "ENDCHAR=ETX", "LASTRECEIVED=12.5 lb<CR>"))
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                // Get Configuration runs through its menu handler; it sends DUMPALL and raises no
                // messages.
                app.Click("mnuCommUpload_Click");

                Assert.Empty(app.Messages);
                Assert.Contains("DUMPALL", device.Commands);
                Control general = app.Open("General");
                Assert.Equal("On", Ui.Find<ListBox>(general, "holdWeightList").Text);
                Assert.Equal(6, Ui.Find<TrackBar>(general, "displayIntensityBar").Value);
                Control comm = app.Open("Comm Ports");
                Assert.Equal("2400", Ui.Find<ListBox>(comm, "portThreeBaudRateList").Text);
                Assert.Equal("17", Ui.Find<TextBox>(comm, "hostAddressTextBox").Text);
                Control formatting = app.Open("Formatting");
                Assert.Equal("9", Ui.Find<TextBox>(formatting, "netLocationTextBox").Text);
                Assert.Equal("ETX", Ui.Find<ListBox>(formatting, "endCharacterList").Text);
                // The display's "<CR>" stands for the carriage return it received.
                Assert.Equal("12.5 lb\r", Ui.Find<TextBox>(formatting, "lastReceivedTextBox").Text);
                // Values read from the device leave the document clean.
                Assert.False(app.Indicator.IsDirty);
            }
        }

        [Fact]
        public void SendConfigurationSendsEveryParameterThenSavesTheConfiguration()
        {
            string file = TempFile();
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Choose(app.Open("Comm Ports"), "portOneEchoList", "On");
                Ui.Find<TextBox>(app.Open("Formatting"), "motionCharacterTextBox").Text = "109";
                // Saving before connecting gives a file whose lines, edits included, are exactly
                // what the send should produce.
                app.SaveAs(file);
                app.Connect(device);
                // The commands Connect has sent so far are skipped below.
                int before = device.Commands.Length;

                string status = null;
                // The download dialog is handled as it is shown: Begin is pressed, the status
                // label is read, and the dialog is closed.
                Ui.WhenShown("DownloadForm", form =>
                {
                    Ui.Press(form, "Begin");
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");

                Assert.Equal("Download Complete", status);
                // Every Config line goes out in file order, followed by SAVE.CFG as the only
                // closing command, and nothing else.
                Assert.Equal(ConfigLines(file).Concat(new[] { "SAVE.CFG" }), device.Commands.Skip(before));
                // The device holds the sent values; for example, portOneEchoList On arrives as
                // PORT1.ECHO=ON.
                Assert.Equal("ON", device.GetValue("PORT1.ECHO"));
                Assert.Equal("109", device.GetValue("MOTION.CHAR"));
            }
        }

        [Fact]
        public void SendAndGetSectionMoveOnlyTheScreensSectionAfterTheConfigModeCheck()
        {
            using (var device = Device("GRADS=250"))
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                Control comm = app.Open("Comm Ports");
                Ui.Choose(comm, "daisyChainPortList", "Port 2");
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                string[] sent = device.Commands.Skip(before).ToArray();
                // The configuration-mode check reads GRADS and writes it back unchanged.
                Assert.Equal(new[] { "GRADS", "GRADS=250" }, sent.Take(2));
                // After the two check commands come exactly 20 Comm Ports settings, each starting
                // with one of the listed prefixes.
                Assert.Equal(20, sent.Length - 2);
                Assert.All(sent.Skip(2), c => Assert.Matches(@"^(PORT\d\.|DAISY|HOST|KEYDST|ADDRESS)", c));
                // The choice Port 2 arrives as DAISY=PORT2.
                Assert.Equal("PORT2", device.GetValue("DAISY"));

                // New device values for two Formatting settings; Get Section on Formatting must
                // read them.
                device.Seed(new[] { "STARTCHAR=SOH", "OVER.LOC=4" });
                app.Open("Formatting");
                app.Click("mnuCommUploadSection_Click");
                Assert.Empty(app.Messages);
                Assert.Equal("SOH", Ui.Find<ListBox>(app.Screen, "startCharacterList").Text);
                Assert.Equal("4", Ui.Find<TextBox>(app.Screen, "overloadLocationTextBox").Text);
                // The Comm Ports edit survives the Formatting upload, so that upload changed only
                // its own section.
                Assert.Equal("Port 2", Ui.Find<ListBox>(app.Open("Comm Ports"), "daisyChainPortList").Text);
            }
        }

        [Fact]
        public void TheConfigModeCheckStopsASendTheDisplayRefuses()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                app.Open("General");
                device.Refuse = true;    // the display refuses a setting while it is not in configuration mode
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                // Only the two check commands are recorded, the second being GRADS=??, and no
                // section setting follows; the messages mention configuration mode.
                Assert.Equal(new[] { "GRADS", "GRADS=??" }, device.Commands.Skip(before));
                Assert.Contains("configuration mode", string.Join(" | ", app.Messages));
            }
        }

        /// <summary>
        /// Fixed tokens that the print data places at the start of section and element lines, so
        /// section headings can be picked out by the [S] prefix.
        /// </summary>
        private class PrintController : IPrintController
        {
            public string SectionToken => "[S]";
            public string ElementToken => "[E]";
        }

        [Fact]
        public void PrintCoversEverySectionAndPrintSectionTheScreenShown()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                string document = ((IChildPrint)app.Indicator).GetPrintData(new PrintController());
                // Section headings are the lines starting with [S], with the three-character token
                // and any trailing carriage return removed.
                Assert.Equal(new[] { "Program Features", "Communications", "Formatting" },
                    document.Split('\n').Where(l => l.StartsWith("[S]")).Select(l => l.Substring(3).TrimEnd('\r')));

                Ui.Find<TextBox>(app.Open("Comm Ports"), "hostAddressTextBox").Text = "12";
                // Asking the screen itself for print data gives only the Communications section,
                // including the edited host address.
                string section = ((IChildPrint)app.Screen).GetPrintData(new PrintController());
                Assert.StartsWith("[S]Communications", section);
                Assert.Contains("Host Address: 12", section);
                Assert.DoesNotContain("[S]Formatting", section);
            }
        }

        [Fact]
        public void ReloadDefaultsAndTheTextViewServeTheScreenShown()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Control screen = app.Open("Formatting");
                Ui.Choose(screen, "specialIndicatorList", "On");
                Ui.Find<TextBox>(screen, "primaryCharacterTextBox").Text = "80";
                Ui.Find<TextBox>(screen, "lastWeightPositionTextBox").Text = "5";
                // Reload Defaults on Formatting puts the three edited controls back to the
                // template's Off, 76 and 0.
                app.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("Off", Ui.Find<ListBox>(screen, "specialIndicatorList").Text);
                Assert.Equal("76", Ui.Find<TextBox>(screen, "primaryCharacterTextBox").Text);
                Assert.Equal("0", Ui.Find<TextBox>(screen, "lastWeightPositionTextBox").Text);

                screen = app.Open("General");
                // Text View replaces the tabs with a RichTextBox holding only this section's
                // NAME=VALUE lines: General's HOLDWEIGHT is there, Comm Ports' PORT1.BAUD is not.
                app.Click("mnuViewTextView_Click");
                RichTextBox text = Ui.Descendants(screen).OfType<RichTextBox>().Single();
                Assert.Contains("HOLDWEIGHT=OFF", text.Text);
                Assert.DoesNotContain("PORT1.BAUD", text.Text);
                // A second click switches back to the tabbed screen.
                app.Click("mnuViewTextView_Click");
                Assert.True(Ui.Find<TabControl>(screen, "tabSections").Visible);
            }
        }
    }
}

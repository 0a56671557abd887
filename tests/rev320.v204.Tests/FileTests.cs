/*
 * Drives the module named by ScreenTests.Dll through RevolutionApp and checks four areas: what
 * Save As writes, what Open and Import take back, the text the print interface returns, and the
 * Edit menu's Reload Defaults, Cut and Paste. Each test makes its own RevolutionApp in a using
 * block and starts with NewDocument, so no document state passes from one test to the next.
 * TempFile puts saved files in one shared temp folder. Config reads a document's configuration by
 * saving it and picking out the Config element, and RuleTests and ToolTests call it too.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using Revolution.Testing;
using Xunit;

namespace rev320.v204.Tests
{
    /// <summary>Save and Open, Import, printing, reload of defaults and the Edit menu.</summary>
    [Collection("Revolution")]
    public class FileTests
    {
        /// <summary>
        /// Built once, when the class is first used; CreateDirectory leaves a folder that already
        /// exists in place, so every run writes into the same folder.
        /// </summary>
        private static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rev320.v204.Tests")).FullName;

        /// <summary>A new file name in the tests' own folder (few files, so the file dialogs fill their view at once).</summary>
        internal static string TempFile() => Path.Combine(Folder, Path.GetRandomFileName() + ".rev");

        /// <summary>The configuration text of the document, as File, Save As writes it.</summary>
        internal static string Config(RevolutionApp app)
        {
            // This is a real File, Save As, so besides returning the text it moves the document's
            // CurrentFilename to the new temp file and clears IsDirty, as the checks after SaveAs
            // in the round-trip test show.
            var saved = new XmlDocument();
            saved.Load(app.SaveAs(TempFile()));
            // With no Config element SelectSingleNode gives null, and reading InnerText then
            // throws.
            return saved.SelectSingleNode("//Indicator/Config").InnerText;
        }

        /// <summary>
        /// SHA-1 over the text's UTF-16 little-endian bytes, written as decimal byte values joined
        /// by single spaces, so bytes 7 and 200 read "7 200"; callers Trim the stored value before
        /// comparing, so padding around it in the file does not matter.
        /// </summary>
        private static string Hash(string text) =>
            string.Join(" ", SHA1.Create().ComputeHash(new UnicodeEncoding().GetBytes(text)).Select(b => b.ToString()));

        [Fact]
        public void SaveAndOpenRoundTripTheConfigurationAndTicketSizesUnderTheirHashes()
        {
            string file = TempFile();
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                Ui.Choose(app.Open("Program"), "lstDateFormat", "DDMMYY");
                Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text = "5000";
                Ui.Find<NumericUpDown>(app.Open("Ticket Information"), "spinnerRows").Value = 30;
                app.SaveAs(file);
                Assert.Equal(file, app.Indicator.CurrentFilename);
                Assert.Contains(Path.GetFileName(file), app.Form.Text);
                Assert.False(app.Indicator.IsDirty);
            }

            // Read straight from disk after the first app is disposed, so these checks see the
            // saved file and not the app's memory.
            var saved = new XmlDocument();
            saved.Load(file);
            Assert.Equal("rev320.v204.dll", saved.SelectSingleNode("//Indicator/ChildAssembly/@value").Value);
            Assert.Equal("320IS", saved.SelectSingleNode("//Indicator/IndicatorModel/@value").Value);
            string config = saved.SelectSingleNode("//Indicator/Config").InnerText;
            // Settings are KEY=VALUE lines ending in CR LF; matching the line end too stops a
            // longer value such as GRADS=50000 from passing.
            Assert.Contains("DATEFMT=DDMMYY\r\n", config);
            Assert.Contains("GRADS=5000\r\n", config);
            Assert.Equal(Hash(config), saved.SelectSingleNode("//Indicator/ConfigHash/@value").Value.Trim());
            string printers = saved.SelectSingleNode("//CustomData/Printers").InnerText;
            // The ticket settings are kept apart under CustomData with a hash of their own;
            // ROWS=30 is the spinner value set above.
            Assert.StartsWith("TYPE=Gross\r\nPRTR=Generic\r\nCOLS=40\r\nROWS=30\r\n", printers);
            Assert.Equal(Hash(printers), saved.SelectSingleNode("//CustomData/CustomHash/@value").Value.Trim());

            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                Assert.Equal(file, app.Indicator.CurrentFilename);
                Assert.False(app.Indicator.IsDirty);
                Assert.Equal("DDMMYY", Ui.Find<ListBox>(app.Open("Program"), "lstDateFormat").Text);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
                Assert.Equal(30, Ui.Find<NumericUpDown>(app.Open("Ticket Information"), "spinnerRows").Value);
            }

            // A changed configuration no longer matches its hash, and the load is abandoned.
            saved.SelectSingleNode("//Indicator/Config").InnerText = config.Replace("DATEFMT=DDMMYY", "DATEFMT=YYMMDD");
            // The stored ConfigHash still covers the old text, so the file now fails its check.
            saved.Save(file);
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                Assert.NotEqual(file, app.Indicator.CurrentFilename);
                // MMDDYY is the template's date format, so the rejected file left the new document
                // as NewDocument made it.
                Assert.Equal("MMDDYY", Ui.Find<ListBox>(app.Open("Program"), "lstDateFormat").Text);
            }
        }

        [Fact]
        public void ImportTakesTheConfigurationOfTheChosenFileIntoTheOpenDocument()
        {
            string file = TempFile();
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                Ui.Choose(app.Open("Analog Outputs"), "lstSource", "Net");
                app.SaveAs(file);

                app.NewDocument();
                app.ImportFile(file);
                Assert.Equal("Net", Ui.Find<ListBox>(app.Open("Analog Outputs"), "lstSource").Text);
                // Unlike Open, Import leaves the document marked changed, though CurrentFilename
                // still takes the imported file's path.
                Assert.True(app.Indicator.IsDirty);
                Assert.Equal(file, app.Indicator.CurrentFilename);
            }
        }

        /// <summary>
        /// Fixed tokens let the tests find each section in the print text as "[S]" followed by its
        /// heading.
        /// </summary>
        private class PrintController : IPrintController
        {
            public string SectionToken => "[S]";
            public string ElementToken => "[E]";
        }

        [Fact]
        public void PrintCoversEverySectionAndPrintSectionTheScreenShown()
        {
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                string document = ((IChildPrint)app.Indicator).GetPrintData(new PrintController());
                foreach (string section in new[] { "Scale Configuration", "Calibration Data", "Program Features", "Communications", "Digital I/O", "Analog Output Configuration", "Print Formats" })
                    Assert.Contains("[S]" + section, document);

                Ui.Choose(app.Open("Comm Ports"), "lstPrintDest", "EDP Port");
                // Asked of the screen shown rather than of the Indicator, GetPrintData gives that
                // screen's section alone, headed by the section token.
                string section2 = ((IChildPrint)app.Screen).GetPrintData(new PrintController());
                Assert.StartsWith("[S]Communications", section2);
                Assert.Contains("Print Destination: EDP Port", section2);
                Assert.DoesNotContain("[S]Program Features", section2);
            }
        }

        [Fact]
        public void ReloadDefaultsPutsTheTemplateValuesBackOnTheScreen()
        {
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                Control screen = app.Open("Scale");
                Ui.Find<TextBox>(screen, "txtGraduations").Text = "2500";
                Ui.Choose(screen, "cboPrimaryUnits", "Kilograms");
                // Reload Defaults acts on the screen shown: 10000 and Pounds are the template's
                // values, and the second half repeats this on Comm Ports with its baud rate.
                app.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("10000", Ui.Find<TextBox>(screen, "txtGraduations").Text);
                Assert.Equal("Pounds", Ui.Find<ComboBox>(screen, "cboPrimaryUnits").Text);

                screen = app.Open("Comm Ports");
                Ui.Choose(screen, "lstEDPBaud", "1200");
                app.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("9600", Ui.Find<ListBox>(screen, "lstEDPBaud").Text);
            }
        }

        [Fact]
        public void EditCutAndPasteMoveTextBetweenTheScreensBoxes()
        {
            using (var app = new RevolutionApp(ScreenTests.Dll))
            {
                app.NewDocument();
                Control screen = app.Open("Program");
                TextBox from = Ui.Find<TextBox>(screen, "txtUnitID");
                TextBox to = Ui.Find<TextBox>(screen, "txtConsNbrStart");
                from.Text = "42";
                // Cut works on the focused box's selection, so the box is focused and its text
                // selected before CanCut is checked and the menu is clicked.
                from.Focus();
                from.SelectAll();
                Assert.True(((IClipboard)screen).CanCut);
                app.Click("mnuEditCut_Click");
                Assert.Equal("", from.Text);
                // The paste target is focused and selected in the same way, so the pasted text
                // replaces what it held.
                to.Focus();
                to.SelectAll();
                app.Click("mnuEditPaste_Click");
                Assert.Equal("42", to.Text);
                // Left empty, the unit ID box shows the number it still holds.
                Assert.Equal("42", from.Text);
            }
        }
    }
}

/*
 * Tests how the rev710 module keeps, saves, reopens, imports, prints and resets its setup. Each
 * test builds its own RevolutionApp on ScreenTests.Dll and calls NewDocument before touching any
 * screen. Screens are opened by their navigation text with Open, and controls are reached by name
 * through Ui.Find or set through Ui.Choose, so edits pass through the controls' own events. The
 * save test reads the written XML directly to check the ConfigHash, then reopens the file in a
 * second RevolutionApp so the load shares no state with the save. All tests sit in the Revolution
 * collection, so xUnit runs them one at a time.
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

namespace rev710.Tests
{
    /// <summary>Editing a screen, Save and Open, Import, printing and reload of defaults.</summary>
    [Collection("Revolution")]
    public class FileTests
    {
        /// <summary>A setup file in a folder of its own (a file dialog lists the folder it opens in).</summary>
        internal static string TempFile() =>
            Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rev710-" + Path.GetRandomFileName())).FullName, "setup.rev");

        [Fact]
        public void AnEditMarksTheDocumentDirtyAndStaysWhenTheScreenIsOpenedAgain()
        {
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                // A fresh document starts clean, so the IsDirty check after the two edits shows
                // that the edits alone set the flag.
                Assert.False(module.Indicator.IsDirty);
                Ui.Choose(module.Open("Comm Ports"), "lstEDPBaud", "19200");
                Ui.Find<TextBox>(module.Open("Prompts"), "txtPrompt2").Text = "FLOUR";
                Assert.True(module.Indicator.IsDirty);

                // Moving to another screen in between means the two values below must survive
                // leaving their screens and opening them again.
                module.Open("Scale");
                Assert.Equal("19200", Ui.Find<ListBox>(module.Open("Comm Ports"), "lstEDPBaud").Text);
                Assert.Equal("FLOUR", Ui.Find<TextBox>(module.Open("Prompts"), "txtPrompt2").Text);
            }
        }

        [Fact]
        public void SaveAndOpenRoundTripTheConfigurationUnderItsConfigHash()
        {
            string file = TempFile();
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                Ui.Choose(module.Open("Program"), "lstDateFormat", "DDMMYY");
                Ui.Find<TextBox>(module.Open("Scale"), "txtGraduations").Text = "5000";
                // SaveAs both names the document after the file and clears the dirty flag, as the
                // next two asserts check.
                module.SaveAs(file);
                Assert.Equal(file, module.Indicator.CurrentFilename);
                Assert.False(module.Indicator.IsDirty);
            }

            // The file is read as plain XML after the first app is disposed, outside the module's
            // own loading code.
            var saved = new XmlDocument();
            saved.Load(file);
            Assert.Equal("rev710.dll", saved.SelectSingleNode("//Indicator/ChildAssembly/@value").Value);
            string config = saved.SelectSingleNode("//Indicator/Config").InnerText;
            Assert.Contains("DATEFMT=DDMMYY", config);
            // The expected hash is SHA-1 over the UTF-16 little-endian bytes of the Config text,
            // written as each byte's decimal value separated by spaces. For example, a hash
            // starting 0x0A 0xFF is written "10 255 ...". Trim drops any spaces around the stored
            // attribute value.
            byte[] hash = SHA1.Create().ComputeHash(new UnicodeEncoding().GetBytes(config));
            Assert.Equal(string.Join(" ", hash.Select(b => b.ToString())), saved.SelectSingleNode("//Indicator/ConfigHash/@value").Value.Trim());

            // A second RevolutionApp opens the file, so nothing from the saving instance carries
            // over into the load.
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {

                module.NewDocument();
                // OpenFile runs after NewDocument and replaces that document: it takes the file's
                // name and stays clean.
                module.OpenFile(file);
                Assert.Equal(file, module.Indicator.CurrentFilename);
                Assert.False(module.Indicator.IsDirty);
                Assert.Equal("DDMMYY", Ui.Find<ListBox>(module.Open("Program"), "lstDateFormat").Text);
                Assert.Equal("5000", Ui.Find<TextBox>(module.Open("Scale"), "txtGraduations").Text);
            }

            // A changed configuration no longer matches its hash, and the load is abandoned.
            saved.SelectSingleNode("//Indicator/Config").InnerText = config.Replace("DATEFMT=DDMMYY", "DATEFMT=YYMMDD");
            // The stored ConfigHash attribute is left as it was and only the Config text is
            // rewritten, so the file now pairs the old hash with new text.
            saved.Save(file);
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                module.OpenFile(file);
                // Because the load was abandoned, the document is still the one from NewDocument.
                // It is not named after the file, and the date format shows MMDDYY rather than the
                // saved DDMMYY or the altered YYMMDD.
                Assert.NotEqual(file, module.Indicator.CurrentFilename);
                Assert.Equal("MMDDYY", Ui.Find<ListBox>(module.Open("Program"), "lstDateFormat").Text);
            }
        }

        [Fact]
        public void ImportTakesTheConfigurationOfTheChosenFile()
        {
            string file = TempFile();
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                Ui.Choose(module.Open("Analog Outputs"), "cboSource", "Net");
                module.SaveAs(file);
            }

            using (var module = new RevolutionApp(ScreenTests.Dll))
            {

                module.NewDocument();
                // Unlike OpenFile, ImportFile leaves the setup marked changed, yet the document
                // still takes the imported file's path as its filename.
                module.ImportFile(file);
                Assert.Equal("Net", Ui.Find<ComboBox>(module.Open("Analog Outputs"), "cboSource").Text);
                Assert.True(module.Indicator.IsDirty);
                Assert.Equal(file, module.Indicator.CurrentFilename);
            }
        }

        /// <summary>
        /// Gives GetPrintData fixed marker strings, so the asserts can find a section by searching
        /// for "[S]" followed by its heading.
        /// </summary>
        private class PrintController : IPrintController
        {
            public string SectionToken => "[S]";
            public string ElementToken => "[E]";
        }

        [Fact]
        public void PrintCoversEverySectionAndPrintSectionTheScreenShown()
        {
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                // The indicator cast to IChildPrint prints every section. The screen cast further
                // down prints only the screen shown.
                string document = ((IChildPrint)module.Indicator).GetPrintData(new PrintController());
                foreach (string section in new[] { "Program Features", "Digital I/O", "Prompts", "Setpoints", "Macro Configuration", "Calibration Data" })
                    Assert.Contains("[S]" + section, document);

                // The prompt is set before the section print, so the output must reflect the
                // current edit: prompt 3 set to SUGAR appears as "Prompt #3: SUGAR".
                Ui.Find<TextBox>(module.Open("Prompts"), "txtPrompt3").Text = "SUGAR";
                string section3 = ((IChildPrint)module.Screen).GetPrintData(new PrintController());
                Assert.StartsWith("[S]Prompts", section3);
                Assert.Contains("Prompt #3: SUGAR", section3);
            }
        }

        [Fact]
        public void ReloadDefaultsPutsTheTemplateValuesBackOnTheScreen()
        {
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                Control screen = module.Open("Digital Inputs");
                Ui.Choose(screen, "cboDigitalInput2", "Tare");
                // Click calls the menu handler by its method name. The same screen object is
                // checked afterwards, so Reload Defaults updates the controls already shown,
                // putting Off back in place of Tare.
                module.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("Off", Ui.Find<ComboBox>(screen, "cboDigitalInput2").Text);

                // A second screen shows the reload is not tied to one screen: the 1200 baud choice
                // goes back to 9600.
                screen = module.Open("Comm Ports");
                Ui.Choose(screen, "lstEDPBaud", "1200");
                module.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("9600", Ui.Find<ListBox>(screen, "lstEDPBaud").Text);
            }
        }

        [Fact]
        public void TheTextViewShowsTheScreensConfigurationLines()
        {
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                Control screen = module.Open("Analog Outputs");
                // The first click turns the screen into a text view holding exactly one
                // RichTextBox, since Single throws otherwise. The second click turns it back, so
                // the source combo box is visible again.
                module.Click("mnuViewTextView_Click");
                RichTextBox text = Ui.Descendants(screen).OfType<RichTextBox>().Single();
                Assert.Contains("SOURCE1=GROSS", text.Text);
                module.Click("mnuViewTextView_Click");
                Assert.True(Ui.Find<ComboBox>(screen, "cboSource").Visible);
            }
        }
    }
}

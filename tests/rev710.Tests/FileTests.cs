using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using Xunit;

namespace rev710.Tests
{
    /// <summary>Editing a screen, Save and Open, Import, printing and reload of defaults.</summary>
    public class FileTests
    {
        internal static string TempFile() => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".rev");

        /// <summary>Chooses a text in a list box or combo box of the screen, as the user does.</summary>
        internal static void Choose(Control screen, string name, string text)
        {
            ListControl list = Module.Find<ListControl>(screen, name);
            if (list is ListBox)
                ((ListBox)list).SelectedItem = text;
            else
                ((ComboBox)list).SelectedItem = text;
            Assert.Equal(text, list.Text);
        }

        [Fact]
        public void AnEditMarksTheDocumentDirtyAndStaysWhenTheScreenIsOpenedAgain()
        {
            using (var module = new Module())
            {
                Assert.False(module.Document.IsDirty);
                Choose(module.Open("Comm Ports"), "lstEDPBaud", "19200");
                Module.Find<TextBox>(module.Open("Prompts"), "txtPrompt2").Text = "FLOUR";
                Assert.True(module.Document.IsDirty);

                module.Open("Scale");
                Assert.Equal("19200", Module.Find<ListBox>(module.Open("Comm Ports"), "lstEDPBaud").Text);
                Assert.Equal("FLOUR", Module.Find<TextBox>(module.Open("Prompts"), "txtPrompt2").Text);
            }
        }

        [Fact]
        public void SaveAndOpenRoundTripTheConfigurationUnderItsConfigHash()
        {
            string file = TempFile();
            using (var module = new Module())
            {
                Choose(module.Open("Program"), "lstDateFormat", "DDMMYY");
                Module.Find<TextBox>(module.Open("Scale"), "txtGraduations").Text = "5000";
                module.SaveAs(file);
                Assert.Equal(file, module.Document.CurrentFilename);
                Assert.False(module.Document.IsDirty);
            }

            var saved = new XmlDocument();
            saved.Load(file);
            Assert.Equal("rev710.dll", saved.SelectSingleNode("//Indicator/ChildAssembly/@value").Value);
            string config = saved.SelectSingleNode("//Indicator/Config").InnerText;
            Assert.Contains("DATEFMT=DDMMYY", config);
            byte[] hash = SHA1.Create().ComputeHash(new UnicodeEncoding().GetBytes(config));
            Assert.Equal(string.Join(" ", hash.Select(b => b.ToString())), saved.SelectSingleNode("//Indicator/ConfigHash/@value").Value.Trim());

            using (var module = new Module())
            {
                module.OpenFile("mnuFileOpen_Click", file);
                Assert.Equal(file, module.Document.CurrentFilename);
                Assert.False(module.Document.IsDirty);
                Assert.Equal("DDMMYY", Module.Find<ListBox>(module.Open("Program"), "lstDateFormat").Text);
                Assert.Equal("5000", Module.Find<TextBox>(module.Open("Scale"), "txtGraduations").Text);
            }

            // A changed configuration no longer matches its hash, and the load is abandoned.
            saved.SelectSingleNode("//Indicator/Config").InnerText = config.Replace("DATEFMT=DDMMYY", "DATEFMT=YYMMDD");
            saved.Save(file);
            using (var module = new Module())
            {
                module.OpenFile("mnuFileOpen_Click", file);
                Assert.NotEqual(file, module.Document.CurrentFilename);
                Assert.Equal("MMDDYY", Module.Find<ListBox>(module.Open("Program"), "lstDateFormat").Text);
            }
        }

        [Fact]
        public void ImportTakesTheConfigurationOfTheChosenFile()
        {
            string file = TempFile();
            using (var module = new Module())
            {
                Choose(module.Open("Analog Outputs"), "cboSource", "Net");
                module.SaveAs(file);
            }

            using (var module = new Module())
            {
                module.OpenFile("importMenuItem_Click", file);
                Assert.Equal("Net", Module.Find<ComboBox>(module.Open("Analog Outputs"), "cboSource").Text);
                Assert.True(module.Document.IsDirty);
            }
        }

        private class PrintController : IPrintController
        {
            public string SectionToken => "[S]";
            public string ElementToken => "[E]";
        }

        [Fact]
        public void PrintCoversEverySectionAndPrintSectionTheScreenShown()
        {
            using (var module = new Module())
            {
                string document = ((IChildPrint)module.Indicator).GetPrintData(new PrintController());
                foreach (string section in new[] { "Program Features", "Digital I/O", "Prompts", "Setpoints", "Macro Configuration", "Calibration Data" })
                    Assert.Contains("[S]" + section, document);

                Module.Find<TextBox>(module.Open("Prompts"), "txtPrompt3").Text = "SUGAR";
                string section3 = ((IChildPrint)module.Screen).GetPrintData(new PrintController());
                Assert.StartsWith("[S]Prompts", section3);
                Assert.Contains("Prompt #3: SUGAR", section3);
            }
        }

        [Fact]
        public void ReloadDefaultsPutsTheTemplateValuesBackOnTheScreen()
        {
            using (var module = new Module())
            {
                Control screen = module.Open("Digital Inputs");
                Choose(screen, "cboDigitalInput2", "Tare");
                module.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("Off", Module.Find<ComboBox>(screen, "cboDigitalInput2").Text);

                screen = module.Open("Comm Ports");
                Choose(screen, "lstEDPBaud", "1200");
                module.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("9600", Module.Find<ListBox>(screen, "lstEDPBaud").Text);
            }
        }

        [Fact]
        public void TheTextViewShowsTheScreensConfigurationLines()
        {
            using (var module = new Module())
            {
                Control screen = module.Open("Analog Outputs");
                module.Click("mnuViewTextView_Click");
                RichTextBox text = Module.Descendants(screen).OfType<RichTextBox>().Single();
                Assert.Contains("SOURCE1=GROSS", text.Text);
                module.Click("mnuViewTextView_Click");
                Assert.True(Module.Find<ComboBox>(screen, "cboSource").Visible);
            }
        }
    }
}

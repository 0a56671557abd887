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
using AnimalWeigh = EVTADOR.Revolution.rev390.animalweigh.Indicator;

namespace rev390.animalweigh.Tests
{
    /// <summary>
    /// The 390 animal-weighing module's jobs, each run through Revolution's own menu handlers with
    /// MainForm open under Xvfb and the module loaded from the program folder; the indicator is the
    /// stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        internal const string Dll = "rev390.animalweigh.dll";
        private readonly RevolutionApp m_revolution = new RevolutionApp(Dll);
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "rev390aw-" + Path.GetRandomFileName());
        private readonly string m_file;

        /// <summary>The boxes and lists of the screen's Animal Weighing tab.</summary>
        internal static readonly string[] AnimalSettings = { "lstAnimalMode", "txtSampleTime", "txtDisplayTime", "lstAutoPrint", "lstWeighMode" };

        public JobTests()
        {
            Directory.CreateDirectory(m_folder);
            m_file = Path.Combine(m_folder, "herd.rev");
        }

        public void Dispose()
        {
            m_revolution.Dispose();
            Directory.Delete(m_folder, true);
        }

        internal static StandInDevice Device(params string[] values)
        {
            var device = new StandInDevice { Version = "390 V1.00" };
            device.Seed(new[] { "GRADS=10000" }.Concat(values));
            return device;
        }

        internal static string[] Texts(Control screen, params string[] names) => names.Select(n => Ui.Find<Control>(screen, n).Text).ToArray();

        /// <summary>
        /// File, New: the picker lists the template whose ChildDLL stands beside it, and OK loads
        /// the module with its one navigation group and its first screen, Program.
        /// </summary>
        [Fact]
        public void FileNewListsTheAnimalWeighing390LoadsItAndShowsItsNavigationAndFirstScreen()
        {
            var template = new XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "390std.animalweigh.xml"));
            Assert.Equal("390 Animal Weigh", template.SelectSingleNode("//Revolution/ModelName/@Name").Value);
            Assert.Equal(Dll, template.SelectSingleNode("//Revolution/ChildDLL/@Name").Value);
            Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));

            var module = m_revolution.NewDocument<AnimalWeigh>();

            Assert.Equal(390, module.ModelNumber);
            Assert.Equal(new[] { "Base Configuration" }, m_revolution.ExplorerBar.Groups.Select(g => g.Text));
            Assert.Equal(new[] { "Program" }, m_revolution.NavigationItems.Select(i => i.Text));
            Assert.Equal("EVTADOR.Revolution.rev390.animalweigh.GeneralControl", m_revolution.Screen.GetType().FullName);
            Assert.Equal(new[] { "Go To...", "-", "Program" }, m_revolution.NavigationMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
        }

        /// <summary>
        /// The Program screen opens from the navigation and from Go To with the template's values
        /// on both its tabs; an edit there marks the document changed and stays when the screen is
        /// opened again; a section without a screen leaves it shown.
        /// </summary>
        [Fact]
        public void TheProgramScreenOpensWithTheTemplatesValuesAndKeepsAnEdit()
        {
            var module = m_revolution.NewDocument<AnimalWeigh>();
            Control screen = m_revolution.Open("Program");
            Assert.Same(Ui.Field<Control>(m_revolution.Form, "pnlHost"), screen.Parent);
            Assert.Equal(new[] { "TabPage1", "tabPage2" }, Ui.Find<TabControl>(screen, "tabSections").TabPages.Cast<TabPage>().Select(t => t.Name));
            Assert.Equal(new[] { "1", "NTEP", "Off", "3", "5", "Off", "Manual" }, Texts(screen, new[] { "txtUnitID", "lstRegulatory" }.Concat(AnimalSettings).ToArray()));

            Ui.Choose(screen, "lstWeighMode", "Automatic");
            Ui.Find<TextBox>(screen, "txtSampleTime").Text = "12";
            Assert.True(module.IsDirty);

            screen = m_revolution.GoTo("Program");
            Assert.Equal(new[] { "12", "Automatic" }, Texts(screen, "txtSampleTime", "lstWeighMode"));
            Assert.Same(screen, m_revolution.GoTo("Ticket Editor"));
        }

        /// <summary>Save As writes the settings under their ConfigHash; Open reads them back.</summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSettingsUnderTheirConfigHash()
        {
            var module = m_revolution.NewDocument<AnimalWeigh>();
            Ui.Choose(m_revolution.Screen, "lstAnimalMode", "On");
            Ui.Find<TextBox>(m_revolution.Screen, "txtDisplayTime").Text = "8";
            m_revolution.SaveAs(m_file);
            Assert.False(module.IsDirty);
            Assert.Contains(Path.GetFileName(m_file), m_revolution.Form.Text);

            var saved = new XmlDocument();
            saved.Load(m_file);
            Assert.Equal(Dll, saved.SelectSingleNode("//Indicator/ChildAssembly/@value").Value);
            string config = saved.SelectSingleNode("//Indicator/Config").InnerText;
            Assert.Contains("ACCESS=ON\r\nSMPTIM=3\r\nDSPTIM=8\r\n", config);
            byte[] hash = SHA1.Create().ComputeHash(new UnicodeEncoding().GetBytes(config));
            Assert.Equal(string.Join(" ", hash.Select(b => b.ToString())), saved.SelectSingleNode("//Indicator/ConfigHash/@value").Value.Trim());

            m_revolution.Restart();
            m_revolution.NewDocument();
            m_revolution.OpenFile(m_file);
            Assert.Equal(m_file, m_revolution.Indicator.CurrentFilename);
            Assert.Equal(new[] { "On", "8" }, Texts(m_revolution.Screen, "lstAnimalMode", "txtDisplayTime"));

        }

        /// <summary>File, Import takes the settings of the chosen file into the document, which takes its name and stays unsaved.</summary>
        [Fact]
        public void ImportTakesTheSettingsOfTheChosenFile()
        {
            m_revolution.NewDocument();
            Ui.Choose(m_revolution.Screen, "lstAutoPrint", "On");
            m_revolution.SaveAs(m_file);

            m_revolution.Restart();
            m_revolution.NewDocument();
            m_revolution.ImportFile(m_file);
            Assert.Equal("On", Texts(m_revolution.Screen, "lstAutoPrint")[0]);
            Assert.True(m_revolution.Indicator.IsDirty);
            Assert.Equal(m_file, m_revolution.Indicator.CurrentFilename);
        }

        /// <summary>Connect reads the firmware version; Get Configuration fills both tabs from the DUMPALL.</summary>
        [Fact]
        public void ConnectReadsTheVersionAndGetConfigurationFillsTheScreen()
        {
            using (var device = Device("UID=9", "ACCESS=ON", "SMPTIM=20", "DSPTIM=30", "AUTPRT=ON", "WEIMOD=AUTO"))
            {
                var module = m_revolution.NewDocument<AnimalWeigh>();
                m_revolution.Connect(device);
                Assert.Equal("390 V1.00", module.FirmwareRevision);

                m_revolution.Click("mnuCommUpload_Click");
                Assert.Equal(new[] { "9", "On", "20", "30", "On", "Automatic" }, Texts(m_revolution.Screen, new[] { "txtUnitID" }.Concat(AnimalSettings).ToArray()));
                Assert.Empty(m_revolution.Messages);
            }
        }

        /// <summary>Send Configuration checks the configuration mode, then sends every setting; a refused check sends nothing.</summary>
        [Fact]
        public void SendConfigurationSendsEverySettingAfterTheConfigModeCheck()
        {
            using (var device = Device())
            {
                m_revolution.NewDocument();
                Ui.Choose(m_revolution.Screen, "lstWeighMode", "Automatic");
                m_revolution.Connect(device);
                int before = device.Commands.Length;
                m_revolution.Click("mnuCommDownload_Click");
                Assert.Equal(new[] { "GRADS", "GRADS=10000", "CONSNUM=0", "CONSTUP=0", "REGULAT=NTEP", "PWRUPMD=GO", "SBYDLY=10", "UID=1", "CNTMOD=OFF", "LSTMOD=NO", "SAMPSIZ=10",
                                     "ACCESS=OFF", "SMPTIM=3", "DSPTIM=5", "AUTPRT=OFF", "WEIMOD=AUTO" }, device.Commands.Skip(before));
                Assert.Empty(m_revolution.Messages);

                // An indicator that is not in configuration mode refuses the check's write: nothing is sent.
                device.Refuse = true;
                before = device.Commands.Length;
                m_revolution.Click("mnuCommDownload_Click");
                Assert.Equal(new[] { "GRADS", "GRADS=??" }, device.Commands.Skip(before));
                Assert.Contains("configuration mode", string.Join(" | ", m_revolution.Messages), StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Send Section sends the screen's settings and Get Section reads them back; the indicator
        /// refusing the configuration-mode check stops a send with a message.
        /// </summary>
        [Fact]
        public void SendAndGetSectionMoveTheScreensSettingsAndTheConfigModeCheckStopsARefusedSend()
        {
            using (var device = Device())
            {
                m_revolution.NewDocument();
                m_revolution.Connect(device);
                Ui.Choose(m_revolution.Screen, "lstWeighMode", "Automatic");
                m_revolution.Click("mnuCommDownloadSection_Click");
                Assert.Equal(new[] { "AUTO", "3" }, new[] { device.GetValue("WEIMOD"), device.GetValue("SMPTIM") });

                device.Seed(new[] { "DSPTIM=15", "AUTPRT=ON" });
                m_revolution.Click("mnuCommUploadSection_Click");
                Assert.Equal(new[] { "15", "On" }, Texts(m_revolution.Screen, "txtDisplayTime", "lstAutoPrint"));

                device.Refuse = true;
                int before = device.Commands.Length;
                m_revolution.Click("mnuCommDownloadSection_Click");
                Assert.Equal(new[] { "GRADS", "GRADS=??" }, device.Commands.Skip(before));
                Assert.Contains("configuration mode", string.Join(" | ", m_revolution.Messages), StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>Print and Print Section hand the printing library the settings as the user reads them.</summary>
        [Fact]
        public void PrintAndPrintSectionGiveTheProgramSettings()
        {
            var module = m_revolution.NewDocument<AnimalWeigh>();
            var screen = (ContainerControl)m_revolution.Screen;
            Ui.Choose(screen, "lstWeighMode", "Automatic");
            IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)module);
            string all = ((IChildPrint)module).GetPrintData(pc);
            Assert.Contains(pc.SectionToken + "Program Features", all);
            Assert.Contains("Weigh Mode: Automatic", Ui.Field<string[]>(pc, "m_Lines"));
            Assert.Equal(all, ((IChildPrint)screen).GetPrintData(pc));
        }

        /// <summary>
        /// Edit, Copy and Paste move text between the screen's boxes into the setting; Reload
        /// Defaults puts the template's values back; the Text View shows the settings' lines.
        /// </summary>
        [Fact]
        public void EditCopyPasteReloadDefaultsAndTheTextViewWorkOnTheScreen()
        {
            var module = m_revolution.NewDocument<AnimalWeigh>();
            var screen = (ContainerControl)m_revolution.Screen;
            Ui.Choose(screen, "lstWeighMode", "Automatic");
            Ui.Find<TabControl>(screen, "tabSections").SelectedIndex = 1;
            TextBox from = Ui.Find<TextBox>(screen, "txtSampleTime"), to = Ui.Find<TextBox>(screen, "txtDisplayTime");
            from.Text = "44";
            m_revolution.CopyAndPaste(screen, from, to);
            Assert.Equal(44, module.GeneralChild.DisplayTime);

            m_revolution.Click("mnuEditReloadDefaults_Click");
            Assert.Equal(new[] { "3", "5", "Manual" }, Texts(screen, "txtSampleTime", "txtDisplayTime", "lstWeighMode"));

            m_revolution.Click("mnuViewTextView_Click");
            Assert.Contains("WEIMOD=MANUAL", Ui.Descendants(screen).OfType<RichTextBox>().Single().Text);
            m_revolution.Click("mnuViewTextView_Click");
            Assert.True(Ui.Find<TabControl>(screen, "tabSections").Visible);
        }

        /// <summary>
        /// The animal-weighing settings' rules: Sample and Display Time take 1 up to the largest
        /// weight value, showing an error and keeping the last good value otherwise; its lists take
        /// only their own texts.
        /// </summary>
        [Fact]
        public void AnAnimalWeighingSettingTakesOnlyAValueInItsRangeOrList()
        {
            var module = m_revolution.NewDocument<AnimalWeigh>();
            Control screen = m_revolution.Screen;
            var errors = Ui.Field<ErrorProvider>(screen, "ErrorProvider1");
            foreach (string name in new[] { "txtSampleTime", "txtDisplayTime" })
            {
                TextBox box = Ui.Find<TextBox>(screen, name);
                foreach (string text in new[] { "0", "1000000", "x" })
                {
                    box.Text = text;
                    Assert.Equal("Value out of range", errors.GetError(box));
                }
                box.Text = "999999";
                Assert.Equal("", errors.GetError(box));
            }
            Assert.Equal(new[] { 999999, 999999 }, new[] { module.GeneralChild.SampleTime, module.GeneralChild.DisplayTime });

            Assert.Throws<ArgumentOutOfRangeException>(() => module.GeneralChild.AutoPrint = "Sometimes");
            Assert.Equal("Off", module.GeneralChild.AutoPrint);
        }
    }
}

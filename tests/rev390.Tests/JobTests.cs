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
using Rev390 = EVTADOR.Revolution.rev390.Indicator;

namespace rev390.Tests
{
    /// <summary>
    /// The 390's jobs, each run through Revolution's own menu handlers with MainForm open under
    /// Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        internal const string Dll = "rev390.dll";
        private readonly RevolutionApp m_revolution = new RevolutionApp(Dll);
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "rev390-" + Path.GetRandomFileName());
        private readonly string m_file;

        public JobTests()
        {
            Directory.CreateDirectory(m_folder);
            m_file = Path.Combine(m_folder, "setup.rev");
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

        internal static string Text(Control screen, string name) => Ui.Find<Control>(screen, name).Text;

        /// <summary>
        /// File, New: the picker lists the template whose ChildDLL stands beside it, and OK loads
        /// the module with its one navigation group and its first screen, Program.
        /// </summary>
        [Fact]
        public void FileNewListsThe390LoadsItAndShowsItsNavigationAndFirstScreen()
        {
            var template = new XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "390std.xml"));
            Assert.Equal("390", template.SelectSingleNode("//Revolution/ModelNbr/@Number").Value);
            Assert.Equal(Dll, template.SelectSingleNode("//Revolution/ChildDLL/@Name").Value);
            Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));

            var module = m_revolution.NewDocument<Rev390>();

            Assert.Equal(390, module.ModelNumber);
            Assert.Equal(new[] { "Base Configuration" }, m_revolution.ExplorerBar.Groups.Select(g => g.Text));
            Assert.Equal(new[] { "Program" }, m_revolution.NavigationItems.Select(i => i.Text));
            Assert.Equal("GeneralControl", m_revolution.Screen.GetType().Name);
            Assert.Equal(new[] { "Go To...", "-", "Program" }, m_revolution.NavigationMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
        }

        /// <summary>
        /// The Program screen opens from the navigation and from Go To with the template's values;
        /// a section Go To lists that the 390's parts hold no screen for leaves it shown.
        /// </summary>
        [Fact]
        public void TheProgramScreenOpensFromTheNavigationAndGoToWithTheTemplatesValues()
        {
            m_revolution.NewDocument();
            Control screen = m_revolution.Open("Program");
            Assert.Same(Ui.Field<Control>(m_revolution.Form, "pnlHost"), screen.Parent);
            Assert.Equal(new[] { "0", "0", "1", "10", "NTEP", "Go", "Off", "10" },
                new[] { "txtConsNbr", "txtConsNbrStart", "txtUnitID", "txtStandbyDelay", "lstRegulatory", "lstPowerup", "lstCountMode", "lstSampleSize" }.Select(n => Text(screen, n)));
            Assert.False(Ui.Find<CheckBox>(screen, "chkLastMode").Checked);

            Control again = m_revolution.GoTo("Program");
            Assert.NotSame(screen, again);
            Assert.Equal("GeneralControl", again.GetType().Name);
            Assert.Same(again, m_revolution.GoTo("Scale"));
        }

        /// <summary>An edit marks the document changed and stays when the screen is opened again.</summary>
        [Fact]
        public void AnEditMarksTheDocumentChangedAndStaysWhenTheScreenIsOpenedAgain()
        {
            var module = m_revolution.NewDocument<Rev390>();
            Assert.False(module.IsDirty);
            Control screen = m_revolution.Screen;
            Ui.Find<TextBox>(screen, "txtUnitID").Text = "42";
            Ui.Choose(screen, "lstRegulatory", "OIML");
            Ui.Find<CheckBox>(screen, "chkLastMode").Checked = true;
            Assert.True(module.IsDirty);

            screen = m_revolution.GoTo("Program");
            Assert.Equal(new[] { "42", "OIML" }, new[] { Text(screen, "txtUnitID"), Text(screen, "lstRegulatory") });
            Assert.True(Ui.Find<CheckBox>(screen, "chkLastMode").Checked);
        }

        /// <summary>
        /// Save As writes the settings under their ConfigHash and names the file in the title bar;
        /// Open reads them back; a file whose settings no longer match their hash is not loaded.
        /// </summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSettingsUnderTheirConfigHash()
        {
            var module = m_revolution.NewDocument<Rev390>();
            Ui.Find<TextBox>(m_revolution.Screen, "txtConsNbr").Text = "125";
            Ui.Choose(m_revolution.Screen, "lstSampleSize", "50");
            m_revolution.SaveAs(m_file);
            Assert.False(module.IsDirty);
            Assert.Contains(Path.GetFileName(m_file), m_revolution.Form.Text);

            var saved = new XmlDocument();
            saved.Load(m_file);
            Assert.Equal(Dll, saved.SelectSingleNode("//Indicator/ChildAssembly/@value").Value);
            string config = saved.SelectSingleNode("//Indicator/Config").InnerText;
            Assert.Contains("CONSNUM=125", config);
            byte[] hash = SHA1.Create().ComputeHash(new UnicodeEncoding().GetBytes(config));
            Assert.Equal(string.Join(" ", hash.Select(b => b.ToString())), saved.SelectSingleNode("//Indicator/ConfigHash/@value").Value.Trim());

            m_revolution.Restart();
            m_revolution.NewDocument();
            m_revolution.OpenFile(m_file);
            Assert.Equal(m_file, m_revolution.Indicator.CurrentFilename);
            Assert.False(m_revolution.Indicator.IsDirty);
            Assert.Equal(new[] { "125", "50" }, new[] { Text(m_revolution.Screen, "txtConsNbr"), Text(m_revolution.Screen, "lstSampleSize") });

            saved.SelectSingleNode("//Indicator/Config").InnerText = config.Replace("CONSNUM=125", "CONSNUM=7");
            saved.Save(m_file);
            m_revolution.Restart();
            m_revolution.NewDocument();
            m_revolution.OpenFile(m_file);
            Assert.NotEqual(m_file, m_revolution.Indicator.CurrentFilename);
            Assert.Equal("0", Text(m_revolution.Screen, "txtConsNbr"));
        }

        /// <summary>File, Import takes the settings of the chosen file into the document, which takes its name and stays unsaved.</summary>
        [Fact]
        public void ImportTakesTheSettingsOfTheChosenFile()
        {
            m_revolution.NewDocument();
            Ui.Choose(m_revolution.Screen, "lstPowerup", "Delay");
            m_revolution.SaveAs(m_file);

            m_revolution.Restart();
            m_revolution.NewDocument();
            m_revolution.ImportFile(m_file);
            Assert.Equal("Delay", Text(m_revolution.Screen, "lstPowerup"));
            Assert.True(m_revolution.Indicator.IsDirty);
            Assert.Equal(m_file, m_revolution.Indicator.CurrentFilename);
        }

        /// <summary>
        /// Communications, Connect verifies the indicator by the template's command and pattern and
        /// reads its firmware version; Get Configuration fills the screen from its DUMPALL.
        /// </summary>
        [Fact]
        public void ConnectReadsTheVersionAndGetConfigurationFillsTheScreen()
        {
            using (var device = Device("CONSNUM=4711", "UID=42", "REGULAT=OIML", "PWRUPMD=DELAY", "SBYDLY=30", "CNTMOD=ON", "LSTMOD=YES", "SAMPSIZ=100"))
            {
                var module = m_revolution.NewDocument<Rev390>();
                m_revolution.Connect(device);
                Assert.Contains("VERSION", device.Commands);
                Assert.Equal("390 V1.00", module.FirmwareRevision);

                m_revolution.Click("mnuCommUpload_Click");
                Assert.Contains("DUMPALL", device.Commands);
                Control screen = m_revolution.Screen;
                Assert.Equal(new[] { "4711", "42", "OIML", "Delay", "30", "On", "100" },
                    new[] { "txtConsNbr", "txtUnitID", "lstRegulatory", "lstPowerup", "txtStandbyDelay", "lstCountMode", "lstSampleSize" }.Select(n => Text(screen, n)));
                Assert.True(Ui.Find<CheckBox>(screen, "chkLastMode").Checked);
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
                Ui.Find<TextBox>(m_revolution.Screen, "txtStandbyDelay").Text = "45";
                m_revolution.Connect(device);
                int before = device.Commands.Length;
                m_revolution.Click("mnuCommDownload_Click");

                Assert.Equal(new[] { "GRADS", "GRADS=10000", "CONSNUM=0", "CONSTUP=0", "REGULAT=NTEP", "PWRUPMD=GO", "SBYDLY=45", "UID=1", "CNTMOD=OFF", "LSTMOD=NO", "SAMPSIZ=10" },
                    device.Commands.Skip(before));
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
                Ui.Choose(m_revolution.Screen, "lstCountMode", "On");
                m_revolution.Click("mnuCommDownloadSection_Click");
                Assert.Equal("ON", device.GetValue("CNTMOD"));
                Assert.Equal("1", device.GetValue("UID"));

                device.Seed(new[] { "UID=77", "SAMPSIZ=20" });
                m_revolution.Click("mnuCommUploadSection_Click");
                Assert.Equal(new[] { "77", "20" }, new[] { Text(m_revolution.Screen, "txtUnitID"), Text(m_revolution.Screen, "lstSampleSize") });

                device.Refuse = true;
                int before = device.Commands.Length;
                m_revolution.Click("mnuCommDownloadSection_Click");
                Assert.Equal(new[] { "GRADS", "GRADS=??" }, device.Commands.Skip(before));
                Assert.Contains("configuration mode", string.Join(" | ", m_revolution.Messages), StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>Print and Print Section hand the printing library the Program settings as the user reads them.</summary>
        [Fact]
        public void PrintAndPrintSectionGiveTheProgramSettings()
        {
            var module = m_revolution.NewDocument<Rev390>();
            Ui.Choose(m_revolution.Screen, "lstRegulatory", "Canada");
            IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)module);

            string all = ((IChildPrint)module).GetPrintData(pc);
            Assert.Contains(pc.SectionToken + "Program Features", all);
            // The printing library prints each line that ends in a CR (LF) on a line of its own.
            Assert.Contains("Regulatory Mode: Canada", Ui.Field<string[]>(pc, "m_Lines"));
            Assert.Equal(all, ((IChildPrint)m_revolution.Screen).GetPrintData(pc));
        }

        /// <summary>
        /// Edit, Copy and Paste move text between the screen's boxes into the setting; Reload
        /// Defaults puts the template's values back; the Text View shows the settings' lines.
        /// </summary>
        [Fact]
        public void EditCopyPasteReloadDefaultsAndTheTextViewWorkOnTheScreen()
        {
            var module = m_revolution.NewDocument<Rev390>();
            var screen = (ContainerControl)m_revolution.Screen;
            TextBox from = Ui.Find<TextBox>(screen, "txtConsNbr"), to = Ui.Find<TextBox>(screen, "txtUnitID");
            from.Text = "321";
            m_revolution.CopyAndPaste(screen, from, to);
            Assert.Equal(321, module.GeneralChild.UnitID);

            m_revolution.Click("mnuEditReloadDefaults_Click");
            Assert.Equal(new[] { "0", "1" }, new[] { from.Text, to.Text });

            m_revolution.Click("mnuViewTextView_Click");
            RichTextBox text = Ui.Descendants(screen).OfType<RichTextBox>().Single();
            Assert.Contains("UID=1", text.Text);
            m_revolution.Click("mnuViewTextView_Click");
            Assert.True(Ui.Find<TabControl>(screen, "tabSections").Visible);
        }
    }
}

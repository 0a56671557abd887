using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVTADOR.Revolution;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using IndicatorStandIn;
using Xunit;
using TestIndicator = EVTADOR.Revolution.Revolution.Tests.Indicator;

namespace Revolution.Tests
{
    /// <summary>
    /// The main program's jobs, each run through MainForm's own menu handlers with the window open
    /// under Xvfb; the module is the tests' minimal indicator module (TestModule.cs), loaded as
    /// MainForm loads every module.
    /// </summary>
    [Collection("Revolution")]
    public class MainFormTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "revtests-" + Path.GetRandomFileName());
        private MainForm m_form;

        public MainFormTests()
        {
            // As the README starts the program: no legacy font scaling, which under Mono's fonts
            // would grow the saved window size on every start.
            Environment.SetEnvironmentVariable("MONO_MWF_SCALING", "disable");
            // Each test starts from the designed window, not from where the last one left it.
            File.Delete(Path.Combine(Application.LocalUserAppDataPath, "formpos.xml"));
            Directory.CreateDirectory(m_folder);
            using (AppSettings settings = AppSettings.Create())
            {
                settings.ShowFirmwareSupportedDialog = false;
                settings.LogCommunications = false;
                settings.ViewToolbar = true;
                settings.ViewStatusbar = true;
                settings.SaveSettings();
            }
        }

        public void Dispose()
        {
            if (m_form != null && !m_form.IsDisposed)
            {
                if (Module != null)
                    Module.IsDirty = false;
                m_form.Close();
                m_form.Dispose();
            }
            Directory.Delete(m_folder, true);
        }

        private MainForm Form
        {
            get { return m_form ?? (m_form = new MainForm()); }
        }

        private IIndicator2 Indicator
        {
            get { return Ui.Field<IIndicator2>(Form, "m_indicator"); }
        }

        private TestIndicator Module
        {
            get { return m_form == null ? null : Indicator as TestIndicator; }
        }

        private IIndicatorComm Comm
        {
            get { return Ui.Field<IIndicatorComm>(Form, "m_indicatorComm"); }
        }

        /// <summary>A new document of the test module, as File, New makes it once a model is picked.</summary>
        private TestIndicator NewDocument()
        {
            Ui.Call(Form, "CreateNewFromDefault", TestIndicator.DLL_NAME);
            Assert.NotNull(Module);
            return Module;
        }

        private string SaveAs(string name)
        {
            string path = Path.Combine(m_folder, name);
            Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, path));
            Ui.Click(Form, "mnuFileSaveAs_Click");
            return path;
        }

        private static void UseTcp(StandInDevice device)
        {
            int port = device.StartTcp(0);
            using (AppSettings settings = AppSettings.Create())
            {
                settings.CommunicationsType = CommunicationsTypesEnum.Ethernet;
                settings.LastTCPAddress = "127.0.0.1";
                settings.LastTCPPort = port.ToString();
                settings.SaveSettings();
            }
        }

        [Fact]
        public void StartShowsTheStartPageAndKeepsTheWindowPosition()
        {
            Assert.True(Ui.Field<Panel>(Form, "pnlBrowser").Visible);
            Assert.False(Ui.Field<Panel>(Form, "pnlNavigation").Visible);
            Form.Location = new Point(131, 77);
            Form.Close();
            Form.Dispose();

            m_form = new MainForm();
            Assert.Equal(new Point(131, 77), m_form.Location);
        }

        [Fact]
        public void SaveAsWritesTheDocumentAndRecentFilesOpensItAgain()
        {
            NewDocument().View.Text = "GRADS=2000";
            string path = SaveAs("scale.rev");

            Assert.Contains("<ChildAssembly value=\"" + TestIndicator.DLL_NAME + "\"", File.ReadAllText(path));
            Assert.Equal("Revolution scale.rev", Form.Text);

            Ui.Click(Form, "mnuFileClose_Click");
            Assert.Null(Indicator);
            Assert.True(Ui.Field<Panel>(Form, "pnlBrowser").Visible);

            // The recent-files list survives a restart and opens the document with its module.
            Form.Close();
            Form.Dispose();
            m_form = new MainForm();
            MenuItem recent = Ui.Field<MenuItem>(Form, "mnuFileRecent").MenuItems.Cast<MenuItem>().First(m => m is MRUMenuItem);
            Assert.Equal("&1. " + path, recent.Text);
            recent.PerformClick();
            Assert.Equal(path, Module.CurrentFilename);
            Assert.Equal("GRADS=2000", Module.View.Text);
        }

        [Fact]
        public void SaveWritesChangesToTheOpenFile()
        {
            NewDocument().View.Text = "GRADS=2000";
            string path = SaveAs("save.rev");
            Module.View.Text = "GRADS=3000";
            Ui.Click(Form, "mnuFileSave_Click");
            Assert.Contains("GRADS=3000", File.ReadAllText(path));
            Assert.False(Module.IsDirty);
        }

        [Fact]
        public void OpenLoadsADocumentChosenInTheOpenDialog()
        {
            NewDocument().View.Text = "GRADS=4000";
            string path = SaveAs("open.rev");
            Ui.Click(Form, "mnuFileClose_Click");

            Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, path));
            Ui.Click(Form, "mnuFileOpen_Click");
            Assert.Equal("GRADS=4000", Module.View.Text);
            Assert.False(Ui.Field<Panel>(Form, "pnlBrowser").Visible);
        }

        [Fact]
        public void OpenRefusesADocumentWhoseModuleIsOutsideTheProgramFolder()
        {
            string path = Path.Combine(m_folder, "elsewhere.rev");
            File.WriteAllText(path, "<Indicator><IndicatorModel value=\"X9\"/><ChildAssembly value=\"../" + TestIndicator.DLL_NAME + "\"/></Indicator>");
            Ui.WhenShown("MessageBoxForm", box => Ui.Press(box, "OK"));
            Ui.Call(Form, "Open", path);
            Assert.Null(Indicator);
        }

        [Fact]
        public void ImportReadsATextFileIntoTheDocument()
        {
            NewDocument();
            string path = Path.Combine(m_folder, "import.txt");
            File.WriteAllText(path, "SC.CAPAC#1=750");
            Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, path));
            Ui.Click(Form, "importMenuItem_Click");
            Assert.Equal("SC.CAPAC#1=750", Module.View.Text);
        }

        [Fact]
        public void EditCommandsWorkOnTheModuleView()
        {
            TextBox view = NewDocument().View;
            view.Text = "GRADS=10000";
            view.Select(0, 5);
            Ui.Click(Form, "mnuEditCut_Click");
            Assert.Equal("=10000", view.Text);
            view.Select(view.TextLength, 0);
            Ui.Click(Form, "mnuEditPaste_Click");
            Assert.Equal("=10000GRADS", view.Text);
            view.Text = "SC.CAPAC#1=1";
            Ui.Click(Form, "mnuEditReloadDefaults_Click");
            Assert.Equal(EVTADOR.Revolution.Revolution.Tests.ModuleView.DEFAULTS, view.Text);
        }

        [Fact]
        public void ViewCommandsToggleTheBarsAndTheTextView()
        {
            NewDocument();
            Ui.Click(Form, "mnuViewToolbar_Click");
            Assert.False(Ui.Field<ToolBar>(Form, "tbToolbar").Visible);
            Ui.Click(Form, "mnuViewStatusbar_Click");
            Assert.False(Ui.Field<StatusBar>(Form, "sbStatusbar").Visible);
            using (AppSettings settings = AppSettings.Create())
            {
                Assert.False(settings.ViewToolbar);
                Assert.False(settings.ViewStatusbar);
            }
            Ui.Click(Form, "mnuViewTextView_Click");
            Assert.Equal(ChildViewType.ControllerText, Module.View.CurrentView);
            Ui.Click(Form, "mnuViewTextView_Click");
            Assert.Equal(ChildViewType.ControllerGraphics, Module.View.CurrentView);
        }

        [Fact]
        public void ToolsWizardsOpenTheModulesWizards()
        {
            NewDocument();
            Ui.Click(Form, "mnuToolsScaleWizard_Click");
            Ui.Click(Form, "mnuToolsBatchWizard_Click");
            Assert.Equal(new[] { "Scale", "Batch" }, Module.View.WizardsShown);
        }

        [Fact]
        public void ConnectOverTcpVerifiesTheIndicatorAndDisconnectCloses()
        {
            using (var device = new StandInDevice())
            {
                UseTcp(device);
                NewDocument();
                Ui.Click(Form, "mnuCommConnect_Click");

                Assert.True(Comm.IsConnected);
                Assert.Equal("1.00", Module.FirmwareRevision);
                Assert.Contains("VERSION", device.Commands);
                Assert.False(Ui.Field<MenuItem>(Form, "mnuCommConnect").Enabled);

                Ui.Click(Form, "mnuCommDisconnect_Click");
                Assert.Null(Comm);
                Assert.True(Ui.Field<MenuItem>(Form, "mnuCommConnect").Enabled);
            }
        }

        [Fact]
        public void ConnectFailsAgainstAnotherIndicatorModel()
        {
            using (var device = new StandInDevice { Version = "2.50" })
            {
                UseTcp(device);
                NewDocument();
                Ui.WhenShown("ConnectForm", connect => Ui.Press(connect, "Close"));
                Ui.Click(Form, "mnuCommConnect_Click");
                Assert.False(Comm.IsConnected);
            }
        }

        [Fact]
        public void ConnectOverRs232ThroughTheSerialPort()
        {
            string link = Path.Combine(m_folder, "ttyRev");
            using (var device = new StandInDevice())
            {
                device.StartPty(link);
                using (AppSettings settings = AppSettings.Create())
                {
                    settings.CommunicationsType = CommunicationsTypesEnum.Rs232;
                    settings.CommPort = link;
                    settings.CommPortSettings = "9600,N,8,1";
                    settings.AutoDetectCommunications = false;
                    settings.SaveSettings();
                }
                NewDocument();
                Ui.Click(Form, "mnuCommConnect_Click");
                Assert.True(Comm.IsConnected);
                Assert.Equal("9600,N,8,1", Ui.Field<StatusBarPanel>(Form, "sbpConnected").ToolTipText);

                Ui.Click(Form, "mnuCommDownload_Click");
                Assert.Equal("10000", device.GetValue("GRADS"));
            }
        }

        [Fact]
        public void SendAndGetConfigurationAndSectionOverTcp()
        {
            using (var device = new StandInDevice())
            {
                UseTcp(device);
                NewDocument().View.Text = "GRADS=2500\r\nSC.CAPAC#1=60";
                Ui.Click(Form, "mnuCommConnect_Click");

                Ui.Click(Form, "mnuCommDownload_Click");
                Assert.Equal("2500", device.GetValue("GRADS"));
                Assert.Equal("60", device.GetValue("SC.CAPAC#1"));

                device.Seed(new[] { "GRADS=3000" });
                Module.IsDirty = false;
                Ui.Click(Form, "mnuCommUpload_Click");
                Assert.Contains("GRADS=3000", Module.View.Text);

                Module.View.Text = "SC.CAPAC#1=75";
                Ui.Click(Form, "mnuCommDownloadSection_Click");
                Assert.Equal("75", device.GetValue("SC.CAPAC#1"));

                device.Seed(new[] { "SC.CAPAC#1=80" });
                Ui.Click(Form, "mnuCommUploadSection_Click");
                Assert.Contains("SC.CAPAC#1=80", Module.View.Text);
            }
        }

        [Fact]
        public void CommunicationsOptionsAreSavedForTheNextConnection()
        {
            Ui.WhenShown("OptionsForm", options =>
            {
                Ui.Find<ComboBox>(options, c => c.Items.Contains("TCP/IP")).SelectedItem = "TCP/IP";
                Ui.Field<TextBox>(options, "txtTcpAddress").Text = "127.0.0.1";
                Ui.Field<TextBox>(options, "txtTcpPort").Text = "10010";
                Ui.Field<TextBox>(options, "txtHostName").Text = "127.0.0.1";
                Ui.Press(options, "OK");
            });
            Ui.Click(Form, "mnuToolsOptions_Click");
            using (AppSettings settings = AppSettings.Create())
            {
                Assert.Equal(CommunicationsTypesEnum.Ethernet, settings.CommunicationsType);
                Assert.Equal("127.0.0.1", settings.LastTCPAddress);
                Assert.Equal("10010", settings.LastTCPPort);
                Assert.Equal("127.0.0.1", settings.HostName);
            }
        }

        /// <summary>
        /// Opens monitor mode from the Communications menu while connected, and in it: starts a
        /// capture, edits macro key 1, types a command at the terminal, switches local echo on,
        /// sends a text file and presses the macro key, ends the capture and closes.
        /// </summary>
        private void RunMonitor(string formType, StandInDevice device, string folder)
        {
            string capture = Path.Combine(folder, "capture.txt");
            string textFile = Path.Combine(folder, "send.txt");
            File.WriteAllText(textFile, "SC.CAPAC#1=900\n\nGRADS=8\n");
            string terminal = null;
            bool echoBefore = false, echoAfter = false;

            Ui.Click(Form, "mnuCommConnect_Click");
            Assert.True(Comm.IsConnected);
            Ui.WhenShown(formType, monitor =>
            {
                Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, capture));
                Ui.Click(monitor, "mnuCaptureStart_Click");

                Ui.WhenShown("EditMacroKeysForm", edit =>
                {
                    Ui.Field<TextBox>(edit, "txtMacroText").Text = "Grads";
                    Ui.Field<TextBox>(edit, "txtMacroData").Text = "GRADS=7^M";
                    Ui.Field<Button>(edit, "btnClose").PerformClick();
                });
                Ui.Click(monitor, "mnuToolsEditMacroKeys_Click");

                RichTextBox box = Ui.Field<RichTextBox>(monitor, "rtfTerminal");
                KeyPressEventArgs key = null;
                foreach (char c in "VERSION\r")
                    Ui.Call(monitor, "rtfTerminal_KeyPress", box, key = new KeyPressEventArgs(c));
                echoBefore = !key.Handled;
                for (int i = 0; i < 100 && !box.Text.Contains("1.00"); i++)
                    Ui.Pump(20);
                terminal = box.Text;

                Ui.Click(monitor, "mnuCommLocalEcho_Click");
                Ui.Call(monitor, "rtfTerminal_KeyPress", box, key = new KeyPressEventArgs('\r'));
                echoAfter = !key.Handled;

                Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, textFile));
                Ui.Click(monitor, "mnuCaptureSendText_Click");

                Button macro = Ui.Field<Button>(monitor, "btnMacro1");
                Assert.Equal("Grads", macro.Text);
                Ui.Call(monitor, "MacroButton_Click", macro, EventArgs.Empty);
                Ui.Pump(300);

                Ui.Click(monitor, "mnuCaptureEnd_Click");
                monitor.Close();
            });
            Ui.Click(Form, "mnuCommMonitor_Click");

            Assert.Contains("1.00", terminal);
            Assert.False(echoBefore);
            Assert.True(echoAfter);
            Assert.Equal("900", device.GetValue("SC.CAPAC#1"));
            Assert.Equal("7", device.GetValue("GRADS"));
            string captured = File.ReadAllText(capture);
            Assert.Contains("VERSION", captured);
            Assert.Contains("1.00", captured);
            // Closing monitor mode gives the main window its link back.
            Assert.True(Comm.IsConnected);
        }

        [Fact]
        public void NetMonitorModeTerminalCaptureTextFileAndMacroKeys()
        {
            using (var device = new StandInDevice())
            {
                UseTcp(device);
                NewDocument();
                RunMonitor("NetMonitorModeForm", device, m_folder);
            }
        }

        [Fact]
        public void SerialMonitorModeTerminalCaptureTextFileAndMacroKeys()
        {
            string link = Path.Combine(m_folder, "ttyMonitor");
            using (var device = new StandInDevice())
            {
                device.StartPty(link);
                using (AppSettings settings = AppSettings.Create())
                {
                    settings.CommunicationsType = CommunicationsTypesEnum.Rs232;
                    settings.CommPort = link;
                    settings.CommPortSettings = "9600,N,8,1";
                    settings.AutoDetectCommunications = false;
                    settings.SaveSettings();
                }
                NewDocument();
                RunMonitor("SerialMonitorModeForm", device, m_folder);
            }
        }

        /// <summary>Runs the menu handler that opens the mail form, sends from it and returns its status text.</summary>
        private string SendMailFromDialog(string handler, string to)
        {
            string status = null;
            Ui.WhenShown("EMailForm", mail =>
            {
                if (to != null)
                    Ui.Field<TextBox>(mail, "txtTo").Text = to;
                Ui.Click(mail, "mnuFileSend_Click");
                status = Ui.Field<StatusBar>(mail, "sbStatusbar").Panels[0].Text;
                mail.Close();
            });
            Ui.Click(Form, handler);
            return status;
        }

        [Fact]
        public void SendToMailsTheSavedDocumentThroughTheSmtpHost()
        {
            using (var smtp = new FakeSmtp())
            {
                using (AppSettings settings = AppSettings.Create())
                {
                    settings.HostName = "127.0.0.1";
                    settings.DefaultFromAddress = "tech@example.org";
                    settings.SaveSettings();
                }
                NewDocument().View.Text = "GRADS=1234";
                SaveAs("mailed.rev");

                string status = SendMailFromDialog("mnuFileSendTo_Click", "service@example.org");

                Assert.Equal("The message was sent successfully", status);
                string message = smtp.Messages.Single();
                Assert.Contains("RCPT TO:<service@example.org>", message);
                Assert.Contains("MAIL FROM:<tech@example.org>", message);
                Assert.Contains("mailed.rev", message);
            }
        }

        [Fact]
        public void EmailBugReportGoesToTheVendorWithTheProgramVersion()
        {
            using (var smtp = new FakeSmtp())
            {
                using (AppSettings settings = AppSettings.Create())
                {
                    settings.HostName = "127.0.0.1";
                    settings.DefaultFromAddress = "tech@example.org";
                    settings.SaveSettings();
                }
                string status = SendMailFromDialog("mnuHelpBugReport_Click", null);

                Assert.Equal("The message was sent successfully", status);
                string message = smtp.Messages.Single();
                Assert.Contains("RCPT TO:<service@vendor.example>", message);
                Assert.Contains("Revolution Error Report", message);
                Assert.Contains("Program Name: Revolution", message);
            }
        }

        /// <summary>
        /// Mono prints only through a CUPS printer (the README's PDF printer); without one its
        /// dialogs stop on an error box, so the test fails at once instead.
        /// </summary>
        private static void RequirePrinter()
        {
            Assert.True(System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0, "No printer: printing needs CUPS with a printer (cups-pdf).");
        }

        [Fact]
        public void PrintWritesTheDocumentToTheChosenPrinterOrFile()
        {
            RequirePrinter();
            NewDocument().View.Text = "GRADS=1000\r\nSC.CAPAC#1=50";
            SaveAs("printed.rev");
            string output = Path.Combine(m_folder, "printed.ps");
            Ui.WhenShown("DialogForm", print =>
            {
                Ui.Find<CheckBox>(print, c => c.Text.Replace("&", "") == "Print to file").Checked = true;
                Ui.WhenShown("DialogForm", file => Ui.AnswerFileDialog(file, output));
                Ui.Press(print, "OK");
            });
            Ui.Click(Form, "mnuFilePrint_Click");
            Assert.StartsWith("%!PS", File.ReadAllText(output));
        }

        [Fact]
        public void PrintSectionPrintsTheCurrentView()
        {
            RequirePrinter();
            NewDocument().View.Text = "GRADS=1000";
            string output = Path.Combine(m_folder, "section.ps");
            Ui.WhenShown("DialogForm", print =>
            {
                Ui.Find<CheckBox>(print, c => c.Text.Replace("&", "") == "Print to file").Checked = true;
                Ui.WhenShown("DialogForm", file => Ui.AnswerFileDialog(file, output));
                Ui.Press(print, "OK");
            });
            Ui.Click(Form, "mnuFilePrintSection_Click");
            Assert.StartsWith("%!PS", File.ReadAllText(output));
        }

        [Fact]
        public void PageSetupKeepsTheMarginsForPrinting()
        {
            RequirePrinter();
            NewDocument();
            Ui.WhenShown("DialogForm", setup =>
            {
                Ui.Find<RadioButton>(setup, r => r.Text.Replace("&", "") == "Landscape").Checked = true;
                Ui.Press(setup, "OK");
            });
            Ui.Click(Form, "mnuFilePrintPageSetup_Click");
            using (AppSettings settings = AppSettings.Create())
            {
                Assert.True(settings.LandscapePrinting);
                settings.LandscapePrinting = false;
                settings.SaveSettings();
            }
        }

        [Fact]
        public void HelpAboutShowsTheProgramVersion()
        {
            string version = null;
            Ui.WhenShown("AboutForm", about =>
            {
                version = Ui.Field<Label>(about, "lblVersion").Text;
                Ui.Press(about, "OK");
            });
            Ui.Click(Form, "mnuHelpAbout_Click");
            Assert.Equal("Version " + typeof(MainForm).Assembly.GetName().Version, version);
        }

        [Fact]
        public void AsciiChartListsTheAsciiCodes()
        {
            Ui.Click(Form, "asciiChartMenuItem_Click");
            Form chart = Application.OpenForms.Cast<Form>().First(f => f is AsciiCharacterSelectorForm);
            ListView list = Ui.Field<ListView>(chart, "lvwChart");
            Assert.Equal(128, list.Items.Count);
            Assert.Equal(new[] { "65", "41", "A", "" }, list.Items[65].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            chart.Close();
        }
    }
}

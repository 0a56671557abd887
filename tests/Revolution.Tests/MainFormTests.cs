/*
 * Drives the main program window through its own menu handlers, via the shared RevolutionApp
 * helper: xunit makes a new instance for each test, so each test starts Revolution afresh and gets
 * its own temporary folder for the files it saves, opens and prints. A handler for a dialog is
 * registered with Ui.WhenShown before the click that opens it, and message boxes are answered by
 * the helper, with their texts gathered in m_app.Messages for the asserts. StandInDevice plays the
 * indicator over TCP or a pty, and FakeSmtp receives mail. Static fault hooks and saved settings
 * are reset, because tests share them.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVTADOR.Revolution;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using TestIndicator = EVTADOR.Revolution.Revolution.Tests.Indicator;
using ModuleView = EVTADOR.Revolution.Revolution.Tests.ModuleView;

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
        /// <summary>
        /// A random name keeps each test's files apart; Dispose deletes the folder with everything
        /// in it.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "revtests-" + Path.GetRandomFileName());
        /// <summary>Revolution.exe started from the tests' folder, where the test module stands beside it.</summary>
        private readonly RevolutionApp m_app = new RevolutionApp(TestIndicator.DLL_NAME, RevolutionApp.TestsFolder);

        /// <summary>
        /// The m_app field initializer has already started the program by the time this body runs.
        /// </summary>
        public MainFormTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        /// <summary>
        /// The app is disposed first, so the program closes and answers No to any save prompt
        /// before the folder under its files is deleted.
        /// </summary>
        public void Dispose()
        {
            m_app.Dispose();
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// Each of these properties reads the form's fields anew on every use, so after a close or
        /// disconnect they report null rather than a stale object.
        /// </summary>
        private Form Form => m_app.Form;

        private IIndicator2 Indicator => m_app.Indicator;

        /// <summary>
        /// The as cast gives null when no document is open, and also when the open document belongs
        /// to another module type.
        /// </summary>
        private TestIndicator Module => Indicator as TestIndicator;

        private IIndicatorComm Comm => m_app.Comm;

        /// <summary>A new document of the test module, as File, New makes it once a model is picked.</summary>
        private TestIndicator NewDocument() => m_app.NewDocument<TestIndicator>();

        /// <summary>
        /// The returned path is the full path inside the test folder, which is what the title, the
        /// recent list and the file asserts compare against.
        /// </summary>
        private string SaveAs(string name) => m_app.SaveAs(Path.Combine(m_folder, name));

        [Fact]
        public void StartShowsTheStartPageAndKeepsTheWindowPosition()
        {
            // Before any document is open, the start page shows and the navigation panel stays
            // hidden.
            Assert.True(Ui.Field<Panel>(Form, "pnlBrowser").Visible);
            Assert.False(Ui.Field<Panel>(Form, "pnlNavigation").Visible);
            Form.Location = new Point(131, 77);
            // Restart closes the form, which stores its place, and builds a new MainForm. The
            // helper deleted formpos.xml only once, in its constructor, so the point set above
            // must come back from this run's save.
            m_app.Restart();
            Assert.Equal(new Point(131, 77), Form.Location);
        }

        [Fact]
        public void SaveAsWritesTheDocumentAndRecentFilesOpensItAgain()
        {
            // Setting the view's text marks the document as changed, so Save As has content to
            // write.
            NewDocument().View.Text = "GRADS=2000";
            string path = SaveAs("scale.rev");

            // The saved XML names the module DLL, and this is what lets a later open find the
            // module again.
            Assert.Contains("<ChildAssembly value=\"" + TestIndicator.DLL_NAME + "\"", File.ReadAllText(path));
            // The title carries only the file name, not the folder.
            Assert.Equal("Revolution scale.rev", Form.Text);

            m_app.Click("mnuFileClose_Click");
            // Closing drops the document field and shows the start page again.
            Assert.Null(Indicator);
            Assert.True(Ui.Field<Panel>(Form, "pnlBrowser").Visible);

            // The recent-files list survives a restart and opens the document with its module.
            m_app.Restart();
            // The first MRUMenuItem in the recent submenu is the newest entry; its text is an
            // accelerator number followed by the full path.
            MenuItem recent = Ui.Field<MenuItem>(Form, "mnuFileRecent").MenuItems.Cast<MenuItem>().First(m => m is MRUMenuItem);
            Assert.Equal("&1. " + path, recent.Text);
            recent.PerformClick();
            // Clicking the entry loads the module and the file again, with the text saved before
            // the restart.
            Assert.Equal(path, Module.CurrentFilename);
            Assert.Equal("GRADS=2000", Module.View.Text);
        }

        [Fact]
        public void SaveWritesChangesToTheOpenFile()
        {
            NewDocument().View.Text = "GRADS=2000";
            string path = SaveAs("save.rev");
            Module.View.Text = "GRADS=3000";
            // Save needs no dialog because the document already has a file name; afterwards the
            // document is no longer dirty.
            m_app.Click("mnuFileSave_Click");
            Assert.Contains("GRADS=3000", File.ReadAllText(path));
            Assert.False(Module.IsDirty);
        }

        [Fact]
        public void OpenLoadsADocumentChosenInTheOpenDialog()
        {
            NewDocument().View.Text = "GRADS=4000";
            string path = SaveAs("open.rev");
            // The document is closed first, so the open below meets no save prompt.
            m_app.Click("mnuFileClose_Click");

            m_app.OpenFile(path);
            Assert.Equal("GRADS=4000", Module.View.Text);
            // Opening a document hides the start page.
            Assert.False(Ui.Field<Panel>(Form, "pnlBrowser").Visible);
        }

        [Fact]
        public void OpenAsksToSaveTheChangedDocumentByItsFileName()
        {
            NewDocument().View.Text = "GRADS=2000";
            string path = SaveAs("changed.rev");
            Module.View.Text = "GRADS=5000";
            // Reopening the same file while the view holds unsaved text raises a prompt that names
            // the file. The helper presses that prompt's first button, and the view still holds
            // the edited text afterwards.
            m_app.OpenFile(path);
            Assert.Contains(m_app.Messages, m => m.Contains("The Indicator parameters have been changed: changed.rev\r\n"));
            Assert.Equal("GRADS=5000", Module.View.Text);
        }

        [Fact]
        public void OpenRefusesADocumentWhoseModuleIsOutsideTheProgramFolder()
        {
            string path = Path.Combine(m_folder, "elsewhere.rev");
            // The file is written by hand so that ChildAssembly points one folder up, outside the
            // program folder.
            File.WriteAllText(path, "<Indicator><IndicatorModel value=\"X9\"/><ChildAssembly value=\"../" + TestIndicator.DLL_NAME + "\"/></Indicator>");
            // Open is called directly by reflection, so no file dialog is involved. The refusal
            // leaves no document and shows at least one message box.
            Ui.Call(Form, "Open", path);
            Assert.Null(Indicator);
            Assert.NotEmpty(m_app.Messages);
        }

        [Fact]
        public void ImportReadsATextFileIntoTheDocument()
        {
            NewDocument();
            string path = Path.Combine(m_folder, "import.txt");
            File.WriteAllText(path, "SC.CAPAC#1=750");
            // Import replaces the view's text with the file's contents, as the equality assert
            // shows.
            m_app.ImportFile(path);
            Assert.Equal("SC.CAPAC#1=750", Module.View.Text);
        }

        [Fact]
        public void EditCommandsWorkOnTheModuleView()
        {
            TextBox view = NewDocument().View;
            view.Text = "GRADS=10000";
            // This selects the first five characters, "GRADS". Cut leaves "=10000"; with the caret
            // moved to the end, paste appends the cut text and gives "=10000GRADS".
            view.Select(0, 5);
            m_app.Click("mnuEditCut_Click");
            Assert.Equal("=10000", view.Text);
            view.Select(view.TextLength, 0);
            m_app.Click("mnuEditPaste_Click");
            Assert.Equal("=10000GRADS", view.Text);
            view.Text = "SC.CAPAC#1=1";
            // Reloading the defaults replaces whatever the view holds with the module view's
            // DEFAULTS text.
            m_app.Click("mnuEditReloadDefaults_Click");
            Assert.Equal(EVTADOR.Revolution.Revolution.Tests.ModuleView.DEFAULTS, view.Text);
        }

        [Fact]
        public void ViewCommandsToggleTheBarsAndTheTextView()
        {
            NewDocument();
            // The helper's constructor saved both bars as shown, so one click on each hides it,
            // and the change is stored in the settings read back below.
            m_app.Click("mnuViewToolbar_Click");
            Assert.False(Ui.Field<ToolBar>(Form, "tbToolbar").Visible);
            m_app.Click("mnuViewStatusbar_Click");
            Assert.False(Ui.Field<StatusBar>(Form, "sbStatusbar").Visible);
            using (AppSettings settings = AppSettings.Create())
            {
                Assert.False(settings.ViewToolbar);
                Assert.False(settings.ViewStatusbar);
            }
            // The text-view command toggles: the first click switches to the controller text view,
            // and the second switches back to graphics.
            m_app.Click("mnuViewTextView_Click");
            Assert.Equal(ChildViewType.ControllerText, Module.View.CurrentView);
            m_app.Click("mnuViewTextView_Click");
            Assert.Equal(ChildViewType.ControllerGraphics, Module.View.CurrentView);
        }

        [Fact]
        public void ToolsWizardsOpenTheModulesWizards()
        {
            NewDocument();
            m_app.Click("mnuToolsScaleWizard_Click");
            m_app.Click("mnuToolsBatchWizard_Click");
            // The module view records each wizard it opens, in order, so this also checks that
            // each menu item opens its own wizard.
            Assert.Equal(new[] { "Scale", "Batch" }, Module.View.WizardsShown);
        }

        [Fact]
        public void ConnectOverTcpVerifiesTheIndicatorAndDisconnectCloses()
        {
            using (var device = new StandInDevice())
            {
                NewDocument();
                m_app.Connect(device);

                Assert.True(Comm.IsConnected);
                Assert.Equal("1.00", Module.FirmwareRevision);
                Assert.Contains("VERSION", device.Commands);
                // Connect stays disabled for as long as a link is open.
                Assert.False(Ui.Field<MenuItem>(Form, "mnuCommConnect").Enabled);

                m_app.Click("mnuCommDisconnect_Click");
                // Disconnect closes the link and also clears the comm field, so Comm reads null
                // rather than disconnected.
                Assert.Null(Comm);
                Assert.True(Ui.Field<MenuItem>(Form, "mnuCommConnect").Enabled);
            }
        }

        [Fact]
        public void ConnectFailsAgainstAnotherIndicatorModel()
        {
            using (var device = new StandInDevice { Version = "2.50" })
            {
                // UseTcp and the click are used directly here because m_app.Connect asserts that
                // the connection succeeds.
                RevolutionApp.UseTcp(device);
                NewDocument();
                // The connect form that opens on the failure is closed by its Close button, and
                // the comm object is left in place but not connected.
                Ui.WhenShown("ConnectForm", connect => Ui.Press(connect, "Close"));
                m_app.Click("mnuCommConnect_Click");
                Assert.False(Comm.IsConnected);
            }
        }

        [Fact]
        public void ConnectOverRs232ThroughTheSerialPort()
        {
            using (var device = new StandInDevice())
            {
                NewDocument();
                // The pty link lives in the test folder, so it goes when the folder is deleted.
                m_app.Connect(device, Path.Combine(m_folder, "ttyRev"));
                Assert.True(Comm.IsConnected);
                // The status panel's tool tip shows the port settings that UseRs232 saved.
                Assert.Equal("9600,N,8,1", Ui.Field<StatusBarPanel>(Form, "sbpConnected").ToolTipText);

                m_app.Click("mnuCommDownload_Click");
                // The new document's unedited GRADS value of 10000 reaches the device.
                Assert.Equal("10000", device.GetValue("GRADS"));
            }
        }

        [Fact]
        public void SendAndGetConfigurationAndSectionOverTcp()
        {
            using (var device = new StandInDevice())
            {
                NewDocument().View.Text = "GRADS=2500\r\nSC.CAPAC#1=60";
                m_app.Connect(device);

                m_app.Click("mnuCommDownload_Click");
                Assert.Equal("2500", device.GetValue("GRADS"));
                Assert.Equal("60", device.GetValue("SC.CAPAC#1"));

                device.Seed(new[] { "GRADS=3000" });
                // The dirty flag is cleared so that the upload meets an unchanged document.
                Module.IsDirty = false;
                m_app.Click("mnuCommUpload_Click");
                Assert.Contains("GRADS=3000", Module.View.Text);

                // Only the section in view is sent here, and the next step reads back only that
                // section.
                Module.View.Text = "SC.CAPAC#1=75";
                m_app.Click("mnuCommDownloadSection_Click");
                Assert.Equal("75", device.GetValue("SC.CAPAC#1"));

                device.Seed(new[] { "SC.CAPAC#1=80" });
                m_app.Click("mnuCommUploadSection_Click");
                Assert.Contains("SC.CAPAC#1=80", Module.View.Text);
            }
        }

        [Fact]
        public void GetConfigurationAndSectionNameTheErrorThatStoppedThem()
        {
            using (var device = new StandInDevice())
            {
                NewDocument();
                m_app.Connect(device);
                // ReadFault is static, so it would reach later tests; the finally block clears it
                // even when a click throws.
                ModuleView.ReadFault = new InvalidOperationException("The dump was cut short.");
                try
                {
                    m_app.Click("mnuCommUpload_Click");
                    m_app.Click("mnuCommUploadSection_Click");
                }
                finally
                {
                    ModuleView.ReadFault = null;
                }
                // Each of the two uploads reports once, so the count is exactly 2. Each report
                // carries the fault's message after the "Error:" line.
                Assert.Equal(2, m_app.Messages.Count(m => m.Contains("upload the configuration file.\r\n\r\nError: The dump was cut short.")));
                // At least one message also names the exception's type.
                Assert.Contains(m_app.Messages, m => m.Contains("Exception: System.InvalidOperationException"));
            }
        }

        [Fact]
        public void CommunicationsOptionsAreSavedForTheNextConnection()
        {
            Ui.WhenShown("OptionsForm", options =>
            {
                // The transport combo is found by its items rather than by a field name.
                Ui.Find<ComboBox>(options, c => c.Items.Contains("TCP/IP")).SelectedItem = "TCP/IP";
                Ui.Field<TextBox>(options, "txtTcpAddress").Text = "127.0.0.1";
                Ui.Field<TextBox>(options, "txtTcpPort").Text = "10010";
                Ui.Field<TextBox>(options, "txtHostName").Text = "127.0.0.1";
                Ui.Press(options, "OK");
            });
            m_app.Click("mnuToolsOptions_Click");
            // A fresh AppSettings reads back what OK saved, which shows the options reached the
            // store and not only the form.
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
            // Both files sit in the given folder, so the serial and network variants check the
            // same things.
            string capture = Path.Combine(folder, "capture.txt");
            string textFile = Path.Combine(folder, "send.txt");
            File.WriteAllText(textFile, "SC.CAPAC#1=900\n\nGRADS=8\n");
            // An older, longer capture is replaced, not overwritten in part.
            File.WriteAllText(capture, new string('~', 4000));
            // These values are read inside the monitor handler and asserted only after the menu
            // click below returns.
            string terminal = null;
            bool echoBefore = false, echoAfter = false;

            // The caller has already saved the TCP or RS-232 settings, so this connect uses them.
            m_app.Click("mnuCommConnect_Click");
            Assert.True(Comm.IsConnected);
            // The nested WhenShown calls are each registered just before the action that opens
            // their dialog.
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
                // With local echo off, the handler marks the key handled, so the box does not show
                // it; echoBefore is asserted false.
                echoBefore = !key.Handled;
                // The loop waits up to 100 × 20 ms = 2 s for the device's "1.00" reply to appear
                // in the terminal.
                for (int i = 0; i < 100 && !box.Text.Contains("1.00"); i++)
                    Ui.Pump(20);
                terminal = box.Text;

                Ui.Click(monitor, "mnuCommLocalEcho_Click");
                Ui.Call(monitor, "rtfTerminal_KeyPress", box, key = new KeyPressEventArgs('\r'));
                // Once echo is on, the key is left unhandled, so the box shows it.
                echoAfter = !key.Handled;

                Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, textFile));
                // The sent file includes a blank line, and it still sets SC.CAPAC#1 to 900 and
                // GRADS to 8 on the device.
                Ui.Click(monitor, "mnuCaptureSendText_Click");

                Button macro = Ui.Field<Button>(monitor, "btnMacro1");
                Assert.Equal("Grads", macro.Text);
                // The macro click comes after the text file, so its GRADS value is the one the
                // device keeps.
                Ui.Call(monitor, "MacroButton_Click", macro, EventArgs.Empty);
                // The wait gives the device time to receive the macro before the capture ends.
                Ui.Pump(300);

                // The capture is ended before the form closes, so the file is complete when it is
                // read below.
                Ui.Click(monitor, "mnuCaptureEnd_Click");
                monitor.Close();
            });
            m_app.Click("mnuCommMonitor_Click");

            Assert.Contains("1.00", terminal);
            Assert.False(echoBefore);
            Assert.True(echoAfter);
            Assert.Equal("900", device.GetValue("SC.CAPAC#1"));
            // The value is "7", not the file's 8, which shows the macro was sent last.
            Assert.Equal("7", device.GetValue("GRADS"));
            string captured = File.ReadAllText(capture);
            Assert.Contains("VERSION", captured);
            Assert.Contains("1.00", captured);
            // Had the capture file been overwritten in place, the 4000 '~' characters would be
            // left past the new text.
            Assert.DoesNotContain("~", captured);
            // Closing monitor mode gives the main window its link back.
            Assert.True(Comm.IsConnected);
        }

        [Fact]
        public void NetMonitorModeTerminalCaptureTextFileAndMacroKeys()
        {
            using (var device = new StandInDevice())
            {
                RevolutionApp.UseTcp(device);
                NewDocument();
                // TCP settings are saved before the document is made, and RunMonitor connects with
                // them.
                RunMonitor("NetMonitorModeForm", device, m_folder);
            }
        }

        [Fact]
        public void SerialMonitorModeTerminalCaptureTextFileAndMacroKeys()
        {
            using (var device = new StandInDevice())
            {
                // The pty link sits in the test folder, and its serial settings are saved before
                // RunMonitor connects.
                RevolutionApp.UseRs232(device, Path.Combine(m_folder, "ttyMonitor"));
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
                // A null recipient leaves the form's own default in place.
                if (to != null)
                    Ui.Field<TextBox>(mail, "txtTo").Text = to;
                Ui.Click(mail, "mnuFileSend_Click");
                // The status is read before the form closes, because the panel goes with the form.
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

                // A recipient without an @ gives the failure status and sends nothing, so the fake
                // server later holds exactly one message.
                Assert.Equal("Unable to send the message", SendMailFromDialog("mnuFileSendTo_Click", "service at example.org"));
                string status = SendMailFromDialog("mnuFileSendTo_Click", "service@example.org");

                Assert.Equal("The message was sent successfully", status);
                string message = smtp.Messages.Single();
                Assert.Contains("RCPT TO:<service@example.org>", message);
                Assert.Contains("MAIL FROM:<tech@example.org>", message);
                // The message carries the saved document's name.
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
                // The bug report is sent to the form's prefilled recipient, not one typed by the
                // test.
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
            // The assert message says what to install.
            Assert.True(System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0, "No printer: printing needs CUPS with a printer (cups-pdf).");
        }

        /// <summary>
        /// Every print goes to the same file in the test folder; the helper checks the PostScript
        /// header and returns the text.
        /// </summary>
        private string PrintToFile(string handler) => m_app.PrintToFile(handler, Path.Combine(m_folder, "printed.ps"));

        [Fact]
        public void PrintWritesTheDocumentToTheChosenPrinterOrFile()
        {
            RequirePrinter();
            // Pages enough that a line lost at a page's foot shows.
            string[] lines = new[] { "GRADS=1000" }.Concat(Enumerable.Range(1, 150).Select(i => "SC.CAPAC#" + i + "=50")).ToArray();
            NewDocument().View.Text = string.Join("\r\n", lines);
            SaveAs("printed.rev");
            string printed = PrintToFile("mnuFilePrint_Click");
            Assert.Contains("printed.rev", printed);
            // Each line must appear in the printed text, so a line dropped at a page break fails
            // here.
            Assert.All(lines, line => Assert.Contains(line, printed));
        }

        [Fact]
        public void PrintSectionPrintsTheCurrentView()
        {
            RequirePrinter();
            NewDocument().View.Text = "GRADS=1000";
            // Print Section prints the section in view.
            Assert.Contains("GRADS=1000", PrintToFile("mnuFilePrintSection_Click"));
        }

        /// <summary>A section whose print text ends its lines as given.</summary>
        private class PrintText : IChildPrint
        {
            /// <summary>
            /// GetPrintData ignores the controller and returns the text exactly as set, line
            /// endings included.
            /// </summary>
            public string Text;
            public string GetPrintData(IPrintController pc) => Text;
        }

        /// <summary>The pages the print document of Print and Print Preview makes of the text.</summary>
        private static int PrintedPages(string text)
        {
            // The document type is looked up by name from the printing assembly and built with the
            // section and a file name.
            Type documentType = typeof(EVTADOR.Revolution.Printing.Print).Assembly.GetType("EVTADOR.Revolution.Printing.CustomPrintDocument");
            using (var document = (PrintDocument)Activator.CreateInstance(documentType, new PrintText { Text = text }, "lines.rev"))
            {
                // The preview controller renders pages in memory, so no printer output is made;
                // the page count is the length of its page list.
                var preview = new PreviewPrintController();
                document.PrintController = preview;
                document.Print();
                return preview.GetPreviewPageInfo().Length;
            }
        }

        [Fact]
        public void PrintTextWithLfOnlyLinesPrintsLineByLine()
        {
            RequirePrinter();
            string[] lines = Enumerable.Range(1, 150).Select(i => "SC.CAPAC#" + i + "=5000").ToArray();
            int pages = PrintedPages(string.Join("\r\n", lines));
            // More than one page ensures that page breaks, not just one page, are compared.
            Assert.True(pages > 1);
            // LF-only text must break into the same pages as CRLF text.
            Assert.Equal(pages, PrintedPages(string.Join("\n", lines)));
        }

        [Fact]
        public void PageSetupKeepsTheMarginsForPrinting()
        {
            RequirePrinter();
            NewDocument();
            Ui.WhenShown("DialogForm", setup =>
            {
                // Ampersands are stripped because radio text can carry an accelerator mark.
                Ui.Find<RadioButton>(setup, r => r.Text.Replace("&", "") == "Landscape").Checked = true;
                Ui.Press(setup, "OK");
            });
            m_app.Click("mnuFilePrintPageSetup_Click");
            using (AppSettings settings = AppSettings.Create())
            {
                Assert.True(settings.LandscapePrinting);
                // The saved orientation is reset because the settings files are shared with later
                // tests.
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
            m_app.Click("mnuHelpAbout_Click");
            // The label shows "Version " followed by the assembly version of the program's
            // MainForm.
            Assert.Equal("Version " + typeof(MainForm).Assembly.GetName().Version, version);
        }

        [Fact]
        public void AsciiChartListsTheAsciiCodes()
        {
            m_app.Click("asciiChartMenuItem_Click");
            // The chart opens without blocking the click, so it is found among the open forms
            // afterwards.
            Form chart = Application.OpenForms.Cast<Form>().First(f => f is AsciiCharacterSelectorForm);
            ListView list = Ui.Field<ListView>(chart, "lvwChart");
            // There are 128 rows, one for each code from 0 to 127.
            Assert.Equal(128, list.Items.Count);
            // Row 65 holds the decimal code, the hex code, the character and an empty fourth
            // column.
            Assert.Equal(new[] { "65", "41", "A", "" }, list.Items[65].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            chart.Close();
        }
    }
}

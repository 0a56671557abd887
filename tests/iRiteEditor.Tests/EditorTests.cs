/*
 * Runs the editor's compile, send, project and dialog jobs through its view models and
 * DocumentManager, all wired to one MVVM Light messenger that each test resets on construction and
 * again in Dispose. Every test works in its own temporary folder, which is removed with everything
 * in it when the test ends. Manager builds the DocumentManager with a document factory that
 * throws, so only jobs that need no open document can run, and with a communications factory that
 * reads a LinkSettings. Received registers a list as a recipient, so a test reads back exactly the
 * messages sent after it asked for them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Communications;
using GalaSoft.MvvmLight.Messaging;
using IndicatorStandIn;
using iRiteEditor.Messages;
using iRiteEditor.Models.Documents;
using iRiteEditor.Models.Projects;
using iRiteEditor.Models.Projects.Settings;
using iRiteEditor.Models.Projects.Settings.IndicatorTargets;
using iRiteEditor.ViewModels;
using EVTADOR.Support.Security;
using log4net;
using Xunit;

namespace iRiteEditor.Tests
{
    /// <summary>
    /// The iRite Editor's jobs through its own view models and models, joined as the Bootstrapper
    /// joins them (one messenger, Messenger.Default). The Bootstrapper itself and everything that holds
    /// a WPF type (documents and their editor, program settings) cannot be created under Mono.
    /// Compile runs the compiler stand-in and the preprocessor from the test folder, as the editor
    /// runs them from its own; send to indicator goes to the indicator stand-in on 127.0.0.1.
    /// </summary>
    public class EditorTests : IDisposable
    {
        /// <summary>
        /// A seven-line program whose handler calls Show, which only the include declares; tests
        /// that compile without the preprocessor splice Display in place of the include line, so
        /// the file then has nine lines.
        /// </summary>
        private const string Program =
            "program Hello;\n" +
            "#include display.iri\n" +
            "handler SP1Activate;\n" +
            "begin\n" +
            "  Show(\"Hi\");\n" +
            "end;\n" +
            "end Hello;\n";

        /// <summary>
        /// The procedure the include supplies; its empty body is enough for the call in Program to
        /// compile.
        /// </summary>
        private const string Display =
            "procedure Show(s : string);\n" +
            "begin\n" +
            "end;\n";

        // One colon in the path, as a Windows drive gives it: the output pane splits an error line on ':'.
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "C:" + Path.GetRandomFileName());
        /// <summary>
        /// One logger handed to every view model and to the manager.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(typeof(EditorTests));
        /// <summary>
        /// Taken from Messenger.Default after the reset, so view models built on it and the test's
        /// own Register and Send calls share one fresh instance.
        /// </summary>
        private readonly IMessenger _messenger;

        public EditorTests()
        {
            // The folder must exist before any test writes prog.src into it or compiles there.
            Directory.CreateDirectory(_folder);
            // Reset discards the default messenger and its registrations, so recipients left by an
            // earlier test cannot answer this test's messages.
            Messenger.Reset();
            _messenger = Messenger.Default;
        }

        public void Dispose()
        {
            // Resetting again drops the registrations of this test's view models; the recursive
            // delete removes the source, the .cod and any other file the test wrote.
            Messenger.Reset();
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// The single source file every compile and send test uses; its compiled output is found
        /// with Path.ChangeExtension, so prog.src gives prog.cod beside it.
        /// </summary>
        private string Source
        {
            get { return Path.Combine(_folder, "prog.src"); }
        }

        private DocumentManager Manager(ICommunicationsSettings communications = null)
        {
            // Send to indicator reports back through the caller's synchronization context (the UI
            // thread's in the editor); xunit's would deliver the messages after the test has looked.
            SynchronizationContext.SetSynchronizationContext(null);
            // The document factory's delegate throws NotSupportedException, so any job that tries
            // to create a document fails at once instead of building a WPF control.
            return new DocumentManager(_log, _messenger,
                new DocumentFactory(() => { throw new NotSupportedException("a document is a WPF control"); }),
                new CommunicationsFactory(_log, communications ?? new LinkSettings()), () => null, new ProjectSettings());
        }

        private List<T> Received<T>()
        {
            // The list doubles as the registration token and fills in place as messages arrive;
            // anything sent before this call is not in it.
            var received = new List<T>();
            _messenger.Register<T>(received, received.Add);
            return received;
        }

        [Fact]
        public void Compile_RunsTheIndicatorsCompiler_AndTheOutputPaneShowsItsMessages()
        {
            // The output pane is created before compiling, so it is already registered when the
            // manager publishes its results; that is how CompileResults comes to equal the
            // returned list.
            var output = new OutputResultsViewModel(_log, _messenger, null);
            var manager = Manager();
            var cod = Path.ChangeExtension(Source, ".cod");
            // Display is spliced in because this compile runs without the preprocessor.
            File.WriteAllText(Source, Program.Replace("#include display.iri\n", Display));

            // Compile returns the compiler's message lines; with no errors the .cod is written
            // next to the source.
            var results = manager.Compile(Source, new ProjectSettings());

            Assert.True(File.Exists(cod));
            Assert.Equal(results, output.CompileResults);
            Assert.Equal(results, manager.CompilerResults);
            // The result list holds the exact line "*0 error(s)" when nothing failed.
            Assert.Contains("*0 error(s)", results);
        }

        [Fact]
        public void OutputPane_JumpsToTheCompiledSource_AtTheLineOfItsError()
        {
            var output = new OutputResultsViewModel(_log, _messenger, null);
            var manager = Manager();
            // Dropping the final "end Hello;" leaves eight lines and a program the compiler
            // rejects, so no .cod is produced.
            File.WriteAllText(Source, Program.Replace("#include display.iri\n", Display).Replace("end Hello;\n", ""));
            manager.Compile(Source, new ProjectSettings());
            // The manager opens the file in a document, a WPF control: the test takes the request instead.
            _messenger.Unregister<RibbonMessages>(manager);
            // Registered after Compile, so only the requests raised by the output pane's command
            // are captured.
            var requests = Received<RibbonMessages>();

            // Every result line goes through the command; the test expects only the error line to
            // produce an open request.
            foreach (var line in output.CompileResults)
                output.GoToCompileErrorCommand.Execute(line);

            Assert.False(File.Exists(Path.ChangeExtension(Source, ".cod")));
            // The first result line is the error, ending in the compiler's message.
            Assert.EndsWith(": 'end' expected", output.CompileResults.First());
            var request = Assert.Single(requests);
            Assert.Equal(RibbonMessages.OPEN_FILE_GOTO_LINE, request.Notification);
            Assert.Equal(Source, request.Data);
            // The error is reported at the last line, where "end Hello;" is missing: seven lines
            // of Program, less the include line, plus three of Display, less the removed line,
            // gives 8.
            Assert.Equal(File.ReadAllLines(Source).Length, request.LineNumber);
        }

        [Fact]
        public void Compile_WithThePreprocessor_InlinesTheIncludesFirst()
        {
            // Here the include stays in the source, and display.iri is written beside it for the
            // preprocessor to inline.
            File.WriteAllText(Source, Program);
            File.WriteAllText(Path.Combine(_folder, "display.iri"), Display);
            File.WriteAllText(Path.Combine(_folder, "iRite.settings.json"),
                "{ \"Method\": \"TCP\", \"TCP\": { \"indicator\": \"1280\", \"ipaddress\": \"127.0.0.1\", \"tcpport\": \"10001\" }, " +
                "\"RS232\": { \"comport\": \"COM1\", \"baudrate\": \"9600\", \"databits\": \"8\", \"parity\": \"None\", \"stopbits\": \"One\" } }");

            // Preprocessor set in the project settings sends the source through the preprocessor
            // before the compiler.
            var results = Manager().Compile(Source, new ProjectSettings { Preprocessor = true });

            // The preprocessor names each include it inlines by its full path.
            Assert.Contains("*Processing Include File: " + Path.Combine(_folder, "display.iri"), results);
            Assert.Contains("Compile Successful...", results);
            Assert.True(File.Exists(Path.ChangeExtension(Source, ".cod")));
        }

        [Fact]
        public void SendToIndicator_DownloadsTheCompiledProgram_ShowingItsProgress()
        {
            using (var device = new StandInDevice())
            {
                // StartTcp returns the port the device listens on, and the link dials that port on
                // 127.0.0.1.
                var manager = Manager(new LinkSettings { CommMethod = CommunicationMethods.TCPIP, TcpPort = device.StartTcp(0) });
                var dialog = new DownloadDialogViewModel(_log, _messenger);
                var closed = false;
                // The dialog closes itself through RequestClose; the flag records that it did.
                dialog.RequestClose += () => closed = true;
                var shown = Received<ShowSendToIndicatorDialog>();
                File.WriteAllText(Source, Program.Replace("#include display.iri\n", Display));
                manager.Compile(Source, new ProjectSettings());
                // The compiled lines are read now so the commands the device received can be
                // compared with them.
                var cod = File.ReadAllLines(Path.ChangeExtension(Source, ".cod"));

                // SendToIndicator returns a task; Wait returns false after 30 seconds, which fails
                // the test rather than hanging it.
                Assert.True(manager.SendToIndicator(Source).Wait(TimeSpan.FromSeconds(30)));

                // The dialog-show message carries only the file name, without its folder.
                Assert.Equal("prog.cod", Assert.Single(shown).FilePath);
                // The device sees KNIX, then PCLR, then each .cod line in file order.
                Assert.Equal(new[] { "KNIX", "PCLR" }.Concat(cod), device.Commands);
                // The device keeps each sent parameter's value: for a first line such as P0001=70,
                // the text after the first '=' is 70.
                Assert.Equal(cod[0].Substring(cod[0].IndexOf('=') + 1), device.GetValue("P0001"));
                Assert.Equal("prog.cod", dialog.FileName);
                Assert.Equal("100%", dialog.Progress);
                Assert.True(closed);
            }
        }

        [Fact]
        public void SendToIndicator_TellsWhy_WhenNothingCanBeSent()
        {
            // Registered once for the whole test; send clears the list before each attempt.
            var errors = Received<SendToIndicatorMessage>();
            using (var device = new StandInDevice { Refuse = true })
            {
                var link = new LinkSettings { CommMethod = CommunicationMethods.TCPIP, TcpPort = device.StartTcp(0) };
                // Each call builds a fresh manager on the shared link, waits for the send, checks
                // that the last message is the end notice and returns the text of the one message
                // that carries an error; Single throws if there are none or several.
                Func<string> send = () =>
                {
                    errors.Clear();
                    Assert.True(Manager(link).SendToIndicator(Source).Wait(TimeSpan.FromSeconds(30)));
                    Assert.Equal(SendToIndicatorMessage.SEND_TO_INDICATOR_END, errors.Last().Content);
                    return errors.Single(m => m.Error != null).Error;
                };

                // No .cod exists yet, so nothing reaches the device.
                Assert.Equal("Compiled output file not found.", send());
                // A one-line .cod lets the send start; with Refuse set, it stops after KNIX and
                // reports the setup-mode message.
                File.WriteAllText(Path.ChangeExtension(Source, ".cod"), "P0001=70\r\n");
                Assert.Equal("Please place indicator into setup mode or check communication settings.", send());
                Assert.Equal(new[] { "KNIX" }, device.Commands);

                // The program settings' default link, Usb, gives no channel.
                link.CommMethod = CommunicationMethods.Usb;
                Assert.Equal("Please choose RS-232 or TCP/IP in the communication settings.", send());
                // The Usb attempt adds no command: the list still holds only the earlier KNIX.
                Assert.Equal(new[] { "KNIX" }, device.Commands);
            }
        }

        [Fact]
        public void Project_SavedAsRpj_OpensAgainWithItsFilesAndSettings()
        {
            // Each project the factory makes starts from fresh default settings, so the reopened
            // project holds only what the .rpj restores.
            var factory = new ProjectFactory(() => new Project(new ProjectSettings()));
            var project = factory.CreateProject();
            // One file of each kind; the asserts below expect .src, .iri, .rev and .txt to land in
            // the source, include, IRev and other lists.
            var files = new[] { "prog.src", "display.iri", "scale.rev", "notes.txt" }.Select(f => Path.Combine(_folder, f)).ToArray();
            foreach (var file in files)
                project.AddFile(file);
            // A file added and then removed must not be saved.
            project.RemoveFile(project.AddFile(Path.Combine(_folder, "old.src")));
            project.Settings.IncludePaths.Add(new FolderPath(Path.Combine(_folder, "lib")));

            // The project settings dialog edits a copy and submits it; the project pane takes it.
            var dialog = new ProjectSettingsDialogViewModel(_log, _messenger, new WindowsPrincipalAdapter(), new ProjectSettings());
            // The test takes the project pane's part, replacing the project's settings with the
            // submitted copy.
            _messenger.Register<SubmitProjectSettingsMessage>(this, msg => project.Settings = msg.Settings);
            // This message hands the project's current settings to the dialog, which edits its own
            // copy.
            _messenger.Send(new ProjectSettingsMessage(project.Settings));
            dialog.IndicatorTarget = Indicator.Indicator920;
            dialog.PreProcessorChecked = true;
            // OK submits the copy with the 920 target and the preprocessor set.
            dialog.OkButtonCommand.Execute(null);

            var rpj = Path.Combine(_folder, "prog.rpj");
            // Saving also sets the project's FileName to the .rpj path.
            project.SaveProject(rpj);
            var reopened = factory.CreateProject();
            // The reopened project is filled only from the saved lines.
            reopened.OpenProject(File.ReadAllLines(rpj));

            Assert.Equal(rpj, project.FileName);
            Assert.Equal(new[] { files[0] }, reopened.SourceFiles.Select(f => f.Path));
            Assert.Equal(new[] { files[1] }, reopened.IncludeFiles.Select(f => f.Path));
            Assert.Equal(new[] { files[2] }, reopened.IRevFiles.Select(f => f.Path));
            Assert.Equal(new[] { files[3] }, reopened.OtherFiles.Select(f => f.Path));
            Assert.Equal(new[] { Path.Combine(_folder, "lib") }, reopened.Settings.IncludePaths.Select(p => p.Path));
            Assert.True(reopened.Settings.Preprocessor);
            // Choosing the 920 target gives version 2.0, which reappears as the -V2.0 compiler
            // switch.
            Assert.Equal("2.0", reopened.Settings.TargetVersion.Version);
            var target = reopened.Settings.GetTarget();
            Assert.Equal(Path.Combine(IndicatorTarget.CompilerRoot, "920Compiler", "compile.exe"), target.CompilerPath);
            Assert.Equal("-V2.0", target.AdditionalSwitches);
        }

        [Fact]
        public void ErrorList_ShowsTheDocumentsErrors_AndGoesToTheChosenLine()
        {
            var errorList = new ErrorListControlViewModel(_log, _messenger, null);
            var requests = Received<RibbonMessages>();
            var error = new SyntaxErrorInfo { Message = "';' expected", Line = 7, Character = 3 };

            // The error list fills its items from this message.
            _messenger.Send(new ErrorListMessage(new System.Collections.ObjectModel.ObservableCollection<SyntaxErrorInfo> { error }));
            // Executing the command with the listed item raises a GOTOLINE request for that item's
            // line.
            errorList.GotoErrorCommand.Execute(errorList.ErrorList.Single());

            Assert.Equal(RibbonMessages.GOTOLINE, Assert.Single(requests).Notification);
            Assert.Equal(7, requests[0].LineNumber);
        }

        [Fact]
        public void GoToLineDialog_SendsTheLine_AndCloses()
        {
            var dialog = new GoToLineDialogViewModel(_log, _messenger, new WindowsPrincipalAdapter());
            var closed = false;
            dialog.RequestClose += () => closed = true;
            var requests = Received<RibbonMessages>();

            // The line is set as a user would type it; OK sends GOTOLINE with it and then raises
            // RequestClose.
            dialog.LineNumber = 12;
            dialog.OkButtonCommand.Execute(null);

            Assert.Equal(RibbonMessages.GOTOLINE, Assert.Single(requests).Notification);
            Assert.Equal(12, requests[0].LineNumber);
            Assert.True(closed);
        }

        [Fact]
        public void FindDialog_TakesTheSelectedText_AndSendsTheSearch()
        {
            var dialog = new FindDialogViewModel(_log, _messenger, new WindowsPrincipalAdapter());
            var requests = Received<RibbonMessages>();

            // With an empty selection there is nothing to search for, so OK stays disabled.
            _messenger.Send(new FindAndReplaceMessage(FindAndReplaceMessage.SHOW_FIND_DIALOG, ""));
            Assert.False(dialog.OkButtonCommand.CanExecute(null));
            // The selected text becomes the search pattern.
            _messenger.Send(new FindAndReplaceMessage(FindAndReplaceMessage.SHOW_FIND_DIALOG, "Show"));
            dialog.MatchWord = true;
            dialog.FindUpDirection = true;
            dialog.RegularExpression = true;
            // OK sends FIND and Mark All sends FIND_ALL, each with a SearchHelper carrying the
            // criteria.
            dialog.OkButtonCommand.Execute(null);
            dialog.MarkAllButtonCommand.Execute(null);

            Assert.Equal(new[] { RibbonMessages.FIND, RibbonMessages.FIND_ALL }, requests.Select(r => r.Notification));
            var criteria = ((SearchHelper)requests[0].Data).Criteria;
            Assert.Equal("Show", criteria.RegexPattern);
            Assert.True(criteria.WholeWordOnly);
            // Case sensitivity is never set, so it stays false.
            Assert.False(criteria.IsCaseSensitive);
            Assert.True(criteria.SearchBackward);
            Assert.All(requests, r => Assert.True(((SearchHelper)r.Data).Criteria.IsRegularExpression));
        }

        [Fact]
        public void FindReplaceDialog_ReplacesAllInTheSelection_WhenTheDocumentHasOne()
        {
            var dialog = new FindReplaceDialogViewModel(_log, _messenger, new WindowsPrincipalAdapter());
            var requests = Received<RibbonMessages>();

            // The last argument says the document has a selection.
            _messenger.Send(new FindAndReplaceMessage(FindAndReplaceMessage.SHOW_FIND_REPLACE_DIALOG, "Show", true));
            dialog.ReplaceText = "Display";
            dialog.RegularExpression = true;
            // Replace acts at the current match, so ReplaceSelection stays false; Replace All with
            // a selection sets it, until EntireBuffer makes the next Replace All cover the whole
            // document.
            dialog.ReplaceButtonCommand.Execute(null);
            dialog.ReplaceAllButtonCommand.Execute(null);
            dialog.EntireBuffer = true;
            dialog.ReplaceAllButtonCommand.Execute(null);

            Assert.Equal(new[] { RibbonMessages.FIND_REPLACE, RibbonMessages.REPLACE_ALL, RibbonMessages.REPLACE_ALL }, requests.Select(r => r.Notification));
            var helpers = requests.Select(r => (SearchHelper)r.Data).ToList();
            Assert.All(helpers, h => Assert.Equal("Show", h.FindText));
            Assert.All(helpers, h => Assert.Equal("Display", h.ReplaceText));
            Assert.Equal(new[] { false, true, false }, helpers.Select(h => h.ReplaceSelection));
            Assert.All(helpers, h => Assert.True(h.Criteria.IsRegularExpression));
        }

        /// <summary>
        /// The link settings the communications factory reads (in the editor, the program settings).
        /// </summary>
        private sealed class LinkSettings : ICommunicationsSettings
        {
            /// <summary>
            /// TCP/IP by default, so a LinkSettings that only sets the port already gives a
            /// channel.
            /// </summary>
            public CommunicationMethods CommMethod { get; set; } = CommunicationMethods.TCPIP;
            public string CommPort { get; set; }
            public int BaudRate { get; set; }
            public Parity Parity { get; set; }
            public int DataBits { get; set; }
            public StopBits StopBits { get; set; }
            /// <summary>
            /// The send tests' StandInDevice listens on this local address.
            /// </summary>
            public string IpAddress { get; set; } = "127.0.0.1";
            /// <summary>
            /// Zero unless a send test sets the device's port.
            /// </summary>
            public int TcpPort { get; set; }
            /// <summary>
            /// Load and Save succeed without touching storage, and LoadDefaults changes nothing.
            /// </summary>
            public bool Load() { return true; }
            public bool Save() { return true; }
            public void LoadDefaults() { }
        }
    }
}

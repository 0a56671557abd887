/*
 * Turns ribbon messages into actions on the list of open documents and on the current document.
 * Messages arrive through the messenger registration made in the constructor, and InterpretMessage
 * dispatches them. File commands create, load or save documents directly. Editing commands are
 * forwarded as DocumentMessages addressed to CurrentDocument. Compile starts an external process
 * and publishes its output. Sending to the indicator runs a line-by-line download on a background
 * task and posts its progress back to the caller's thread. CurrentDocument is the shared state
 * nearly every path reads, and most commands do nothing while it is null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Communications;
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Messages;
using iRiteEditor.Models.Projects.Settings;
using iRiteEditor.Models.Projects.Settings.IndicatorTargets;
using iRiteEditor.ViewModels;
using log4net;
using Microsoft.Win32;

namespace iRiteEditor.Models.Documents
{
    /// <summary>
    /// Keeps the open documents and the active one, and carries out the ribbon's and the keyboard's
    /// requests: new, open, save and close files, editing requests (passed on to the active document
    /// as DocumentMessages), compile and send to indicator.
    /// Compile runs the compiler of the project's indicator (&lt;model&gt;Compiler\compile.exe in the
    /// program folder) on the active file, or the iRite preprocessor (iRitePreprocessor.exe, which
    /// inlines #include files first) when the project asks for it; its output and the compiler's
    /// ERRORS.txt go to the output pane. Without an open project the defaults of new project
    /// settings apply. Send to indicator downloads the file's .cod output through the communication
    /// link of the program settings, as the preprocessor's deploy does: KNIX checks setup mode, PCLR
    /// clears the old program, then each line must be answered with OK.
    /// </summary>
    public class DocumentManager : IDocumentManager
    {
        /// <summary>
        /// Pairs of display text and pattern, separated by |, used by both the open dialog and the
        /// save dialog.
        /// </summary>
        private const string FILE_FILTER = "iRite Source Files (.src)|*.src|iRite Include Files (.iri)|*.iri|All Files (*.*)|*.*";

        private readonly ILog _logger;
        private readonly IMessenger _messenger;
        private readonly IDocumentFactory _documentFactory;
        private readonly ICommunicationsFactory _communicationsFactory;
        /// <summary>
        /// Called each time a compile runs, so the project open at that moment decides which
        /// settings apply.
        /// </summary>
        private readonly Func<IProjectControlViewModel> _projectManager;
        private readonly IProjectSettings _defaultSettings;
        private readonly ObservableCollection<IDocument> _documents = new ObservableCollection<IDocument>();
        /// <summary>
        /// Replaced as a whole by each Compile; holds the lines of the latest run only.
        /// </summary>
        private IEnumerable<string> _compilerResults = new List<string>();
        /// <summary>
        /// Only grows, so new untitled names never repeat within a session, even after earlier ones
        /// are closed.
        /// </summary>
        private int _newFileCount;

        public DocumentManager(ILog logger, IMessenger messenger, IDocumentFactory documentFactory,
            ICommunicationsFactory communicationsFactory, Func<IProjectControlViewModel> projectManager, IProjectSettings defaultSettings)
        {
            if (logger == null)
                throw new ArgumentNullException("logger", "logger is null.");
            if (messenger == null)
                throw new ArgumentNullException("messenger", "messenger is null.");
            if (documentFactory == null)
                throw new ArgumentNullException("documentFactory", "documentFactory is null.");
            if (communicationsFactory == null)
                throw new ArgumentNullException("communicationsFactory", "communicationsFactory is null.");
            if (projectManager == null)
                throw new ArgumentNullException("projectManager", "projectManager is null.");
            if (defaultSettings == null)
                throw new ArgumentNullException("defaultSettings", "defaultSettings is null.");

            _logger = logger;
            _messenger = messenger;
            _documentFactory = documentFactory;
            _communicationsFactory = communicationsFactory;
            _projectManager = projectManager;
            _defaultSettings = defaultSettings;

            // From here on, every RibbonMessages sent on this messenger reaches InterpretMessage.
            _messenger.Register<RibbonMessages>(this, InterpretMessage);
        }

        /// <summary>
        /// Null when no document is open; the close handler sets it to null after the last document
        /// is closed.
        /// </summary>
        public IDocument CurrentDocument { get; set; }

        public IEnumerable<IDocument> Documents
        {
            get { return _documents; }
        }

        public IEnumerable<string> CompilerResults
        {
            get { return _compilerResults; }
        }

        public void NewFile()
        {
            var document = _documentFactory.CreateDocument();
            // Pre-increment makes the first new file "Untitled1.src", the next "Untitled2.src",
            // and so on.
            document.New(string.Format("Untitled{0}.src", ++_newFileCount));
            _documents.Add(document);
            CurrentDocument = document;
        }

        /// <summary>
        /// A file that is already open becomes the active document again.
        /// </summary>
        public void OpenFile(string filePath)
        {
            // Paths are compared ignoring case, so "C:\A.src" and "c:\a.src" count as the same
            // open file.
            var document = _documents.FirstOrDefault(d => string.Equals(d.FilePath, filePath, StringComparison.OrdinalIgnoreCase));
            if (document == null)
            {
                document = _documentFactory.CreateDocument();
                document.Load(filePath);
                _documents.Add(document);
            }
            CurrentDocument = document;
        }

        public void SaveFile(string filePath)
        {
            // Silently does nothing when there is no active document.
            if (CurrentDocument != null)
                CurrentDocument.Save(filePath);
        }

        /// <summary>
        /// Runs the compiler (or the preprocessor) on filePath for the settings' indicator and sends
        /// its output lines to the output pane.
        /// </summary>
        public IEnumerable<string> Compile(string filePath, IProjectSettings settings)
        {
            var root = IndicatorTarget.CompilerRoot;
            var target = settings.GetTarget();
            // The preprocessor gets the source path, the compiler root and "build" as arguments,
            // and runs in the default working directory. The compiler runs from its own folder,
            // with the target's switches after -I.
            var start = settings.Preprocessor
                ? new ProcessStartInfo(Path.Combine(root, "iRitePreprocessor.exe"), string.Format("\"{0}\" \"{1}\" build", filePath, root))
                : new ProcessStartInfo(target.CompilerPath, string.Format("-I {0} \"{1}\"", target.AdditionalSwitches, filePath))
                {
                    WorkingDirectory = Path.GetDirectoryName(target.CompilerPath)
                };
            // UseShellExecute must be false for standard output to be redirected.
            start.UseShellExecute = false;
            start.CreateNoWindow = true;
            start.RedirectStandardOutput = true;

            var results = new List<string>();
            try
            {
                using (var process = Process.Start(start))
                {
                    string line;
                    // All output is read before WaitForExit. If the process were waited on first,
                    // it could block on a full output pipe and never exit.
                    while ((line = process.StandardOutput.ReadLine()) != null)
                        results.Add(line);
                    process.WaitForExit();
                }
                // The compiler writes its messages into the source folder; the preprocessor prints them.
                var errorsFile = Path.Combine(Path.GetDirectoryName(filePath), "ERRORS.txt");
                if (!settings.Preprocessor && File.Exists(errorsFile))
                    results.AddRange(File.ReadAllLines(errorsFile));
            }
            catch (Exception exception)
            {
                // A missing executable or a failed start is not thrown to the caller; it becomes a
                // single result line that starts with "*".
                _logger.Error(exception);
                results.Add(string.Format("*Unable to run {0}: {1}", start.FileName, exception.Message));
            }

            // Results are stored and broadcast even when only the error line exists, so the output
            // pane always shows the latest run.
            _compilerResults = results;
            _messenger.Send(new CompileResultMessage(results));
            return results;
        }

        /// <summary>
        /// Downloads the .cod file beside filePath to the indicator in the background; progress and
        /// errors go out as SendToIndicatorMessages (on the caller's thread when it has a
        /// synchronization context, as the UI thread has).
        /// </summary>
        public Task SendToIndicator(string filePath)
        {
            var codFile = Path.ChangeExtension(filePath, ".cod");
            // Captured here, before Task.Run, because code inside the task runs on the thread pool
            // and would see no context.
            var context = SynchronizationContext.Current;
            // With no captured context, messages are sent right away on whatever thread calls
            // post, including the background task.
            Action<Action> post = send =>
            {
                if (context == null)
                    send();
                else
                    context.Post(x => send(), null);
            };

            // The dialog is opened before the task starts, so it is shown before any progress
            // message arrives.
            post(() => _messenger.Send(new ShowSendToIndicatorDialog(SendToIndicatorMessage.SEND_TO_INDICATOR_START, codFile, "")));
            return Task.Run(() =>
            {
                // Each progress text is posted separately, so the UI updates while the download is
                // still running.
                var error = Transmit(codFile, progress => post(() => _messenger.Send(
                    new SendToIndicatorMessage(SendToIndicatorMessage.SEND_TO_INDICATOR_PROGRESS, codFile, progress))));
                // A failure is reported with the same PROGRESS notification, carrying the error
                // text.
                if (error != null)
                    post(() => _messenger.Send(new SendToIndicatorMessage(SendToIndicatorMessage.SEND_TO_INDICATOR_PROGRESS, error)));
                // END is always posted, whether the download succeeded or failed, so the dialog
                // can finish in both cases.
                post(() => _messenger.Send(new SendToIndicatorMessage(SendToIndicatorMessage.SEND_TO_INDICATOR_END)));
            });
        }

        /// <summary>
        /// Returns null when every line was sent, else what went wrong.
        /// </summary>
        private string Transmit(string codFile, Action<string> progress)
        {
            // Checked before any connection is opened, so a missing output file never touches the
            // device.
            if (!File.Exists(codFile))
                return "Compiled output file not found.";
            var communications = _communicationsFactory.GetCommunications(null);
            if (communications == null)
                return "Please choose RS-232 or TCP/IP in the communication settings.";
            try
            {
                communications.Open();
                if (!communications.IsOpen)
                    return "Unable to connect to device.";
                if (!communications.IsInSetupMode)
                    return "Please place indicator into setup mode or check communication settings.";
                // Clearing the device gets a 60 second timeout; each program line later gets 5
                // seconds.
                if (!SendCommand(communications, "PCLR", TimeSpan.FromSeconds(60)))
                    return "Unable to clear existing program from device.";

                // Blank lines are dropped before sending, and the percentages are computed on the
                // lines that remain.
                var lines = File.ReadAllLines(codFile).Where(line => line.Length > 0).ToList();
                for (var i = 0; i < lines.Count; i++)
                {
                    if (!SendCommand(communications, lines[i], TimeSpan.FromSeconds(5)))
                        return "Download Error.";
                    // Integer percent of lines sent. With 3 lines this gives 33%, then 66%, then
                    // 100%, and the last line always gives 100%. A file with no non-blank lines
                    // sends nothing and returns null without dividing.
                    progress(string.Format("{0}%", (i + 1) * 100 / lines.Count));
                }
                return null;
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                return "Communications Error: " + exception.Message;
            }
            finally
            {
                // Runs on every return path after the connection object exists, including early
                // returns and exceptions.
                communications.Close();
                communications.Dispose();
            }
        }

        private static bool SendCommand(IIndicatorCommunications communications, string command, TimeSpan responseTimeout)
        {
            // Returns whatever SendImmediateCommand reports; a false result stops the caller's
            // sequence.
            return communications.SendImmediateCommand(IndicatorCommunications.PrepareOutgoingCommand(command), 0, responseTimeout, 0, Encoding.UTF8);
        }

        private void InterpretMessage(RibbonMessages msg)
        {
            switch (msg.Notification)
            {
                case RibbonMessages.NEW_FILE:
                    NewFile();
                    break;
                case RibbonMessages.OPEN_FILE:
                    // A path carried in the message is opened directly. Otherwise the user is
                    // asked, and cancelling gives null, which opens nothing.
                    var openPath = msg.Data as string ?? AskFileToOpen();
                    if (openPath != null)
                        OpenFile(openPath);
                    break;
                case RibbonMessages.OPEN_FILE_GOTO_LINE:
                    // Data must be the path string here; the line to go to is passed on through
                    // msg to the newly active document.
                    OpenFile((string)msg.Data);
                    SendToDocument(RibbonMessages.GOTOLINESELECT, msg);
                    break;
                case RibbonMessages.CLOSE_FILE:
                    if (CurrentDocument != null)
                    {
                        _documents.Remove(CurrentDocument);
                        // After a close, the last document in the list becomes active rather than
                        // a neighbour of the closed one. The document is removed without asking to
                        // save changes.
                        CurrentDocument = _documents.LastOrDefault();
                    }
                    break;
                case RibbonMessages.SAVE_FILE:
                case RibbonMessages.SAVE_FILE_AS:
                    if (CurrentDocument == null)
                        break;
                    // Save writes in place when the document already has a path; Save As, or a
                    // document that was never saved, asks for a name.
                    var savePath = msg.Notification == RibbonMessages.SAVE_FILE && CurrentDocument.FilePath != null
                        ? CurrentDocument.FilePath
                        : AskFileToSave(CurrentDocument.FileName);
                    if (savePath != null)
                        SaveFile(savePath);
                    break;
                case RibbonMessages.COMPILE:
                case RibbonMessages.SEND_TO_INDICATOR:
                    if (CurrentDocument == null)
                        break;
                    // Both commands need a file on disk. A never-saved document prompts for a
                    // name, and cancelling ends the command.
                    var filePath = CurrentDocument.FilePath ?? AskFileToSave(CurrentDocument.FileName);
                    if (filePath == null)
                        break;
                    if (msg.Notification == RibbonMessages.COMPILE)
                    {
                        // Saving first makes the compiler read the text currently in the editor.
                        SaveFile(filePath);
                        var projects = _projectManager();
                        // Without an open project, the injected default settings decide the
                        // indicator and the preprocessor choice.
                        Compile(filePath, projects.IsProject ? projects.Project.Settings : _defaultSettings);
                    }
                    else
                    {
                        // This neither saves nor compiles first; it downloads whatever .cod file
                        // is already next to the source. The returned task is not awaited.
                        SendToIndicator(filePath);
                    }
                    break;
                case RibbonMessages.OPEN_FIND_IN_FILES_DIALOG:
                    // Find in files also searches folders, so it needs no open document.
                    if (CurrentDocument == null)
                        _messenger.Send(new ShowFindAndReplaceDialogsMessage(FindAndReplaceMessage.SHOW_FIND_IN_FILES_DIALOG, "", Documents));
                    else
                        SendToDocument(msg.Notification, msg);
                    break;
                case RibbonMessages.PASTE:
                case RibbonMessages.COPY:
                case RibbonMessages.CUT:
                case RibbonMessages.SELECT_ALL:
                case RibbonMessages.UNDO:
                case RibbonMessages.REDO:
                case RibbonMessages.GOTOLINE:
                case RibbonMessages.FIND:
                case RibbonMessages.FIND_ALL:
                case RibbonMessages.FIND_PREVIOUS:
                case RibbonMessages.FIND_NEXT:
                case RibbonMessages.FIND_REPLACE:
                case RibbonMessages.REPLACE_ALL:
                case RibbonMessages.OPEN_FIND_DIALOG:
                case RibbonMessages.OPEN_FIND_REPLACE_DIALOG:
                case RibbonMessages.COMMENT:
                case RibbonMessages.UNCOMMENT:
                case RibbonMessages.BOOKMARK:
                case RibbonMessages.NEXT_BOOKMARK:
                case RibbonMessages.PREVIOUS_BOOKMARK:
                case RibbonMessages.CLEAR_BOOKMARKS:
                    // Each of these reaches the document only as a DocumentMessage; with no active
                    // document it is dropped.
                    SendToDocument(msg.Notification, msg);
                    break;
            }
        }

        private void SendToDocument(string content, RibbonMessages msg)
        {
            if (CurrentDocument != null)
                _messenger.Send(new DocumentMessage(content, CurrentDocument, msg.LineNumber, msg.Data as SearchHelper, Documents));
        }

        private static string AskFileToOpen()
        {
            var dialog = new OpenFileDialog { Filter = FILE_FILTER };
            // ShowDialog returns a nullable bool, so both cancel (false) and null map to null.
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }

        private static string AskFileToSave(string fileName)
        {
            var dialog = new SaveFileDialog { FileName = fileName, Filter = FILE_FILTER };
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }
    }
}

/*
 * Backs the Find in Files dialog. The search text is matched, as an escaped literal regex, against
 * every line of the open documents, the open project's files, or the files under a chosen folder
 * filtered by file type. The resulting query is sent in a FindInFilesMessage for the results pane
 * to enumerate. Folders picked through the browse dialog are added to a recent-folders list in the
 * program settings, capped at five.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Messages;
using iRiteEditor.Models;
using iRiteEditor.Models.Documents;
using iRiteEditor.Models.Settings;
using log4net;
using Microsoft.Practices.ObjectBuilder2;
using EVTADOR.Support.Security;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels
{
    public class FindInFilesDialogViewModel : ViewModelBase, IFindInFilesDialogViewModel
    {
        /// <summary>
        /// These two labels sit in the folder list beside real paths. FindInFolder is compared
        /// against them to choose where to search.
        /// </summary>
        private const string OPEN_FILES = "Open Files";
        private const string PROJECT_FILES = "Project Files";

        private readonly IDocumentManager _documentManger;
        private readonly ObservableCollection<string> _fileTypes;
        private readonly ObservableCollection<string> _findInFoldersList;
        private readonly IMessenger _messenger;
        private readonly IProgramSettings _settings;

        private RelayCommand _closeButtonCommand;
        private string _fileType;
        private RelayCommand _findCommand;
        private string _findInFolder;
        private bool _includeSubFolders;
        private ILog _logger;
        private bool _matchCase;
        private bool _matchWord;
        private RelayCommand _openFolderDialogCommand;
        private IWindowsPrincipal _principal;
        private readonly IProjectControlViewModel _projectManager;

        public FindInFilesDialogViewModel(ILog logger, IMessenger messenger, IWindowsPrincipal principal,
            IProgramSettings settings, IDocumentManager documentManager, IProjectControlViewModel projectManager)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "logger is null.");
            }
            if (messenger == null)
            {
                throw new ArgumentNullException("messenger", "messenger is null.");
            }
            if (principal == null)
            {
                throw new ArgumentNullException("principal", "principal is null.");
            }
            if (settings == null)
            {
                throw new ArgumentNullException("settings", "settings is null.");
            }
            if (documentManager == null)
            {
                throw new ArgumentNullException("documentManager", "documentManager is null.");
            }
            if (projectManager == null)
            {
                throw new ArgumentNullException("projectManager", "projectManager is null.");
            }

            _logger = logger;
            _messenger = messenger;
            _principal = principal;
            _settings = settings;
            _documentManger = documentManager;
            _projectManager = projectManager;

            // Starting with an empty string keeps FindCommand disabled and gives its CanExecute a
            // non-null Length to read.
            FindText = "";

            // The first entry is a comma-separated set of patterns; FindInFiles splits it and
            // searches each pattern in turn.
            _fileTypes = new ObservableCollection<string>(new List<string>
            {
                "*.iri, *.src, *.920",
                "*.src",
                "*.iri",
                "*.920",
                "*.txt",
                "*.*"
            });

            FileType = _fileTypes.First();

            FindInFolder = OPEN_FILES;

            // The list order is the Open Files label, then the Project Files label only when a
            // project is open, then the saved recent folders.
            _findInFoldersList = projectManager.IsProject
                ? new ObservableCollection<string> {OPEN_FILES, PROJECT_FILES}
                : new ObservableCollection<string> {OPEN_FILES};

            _settings.FindInFilesRecentFolders.ForEach(f =>
            {
                // Empty saved entries are not shown.
                if (f.Length > 0)
                {
                    _findInFoldersList.Add(f);
                }
            });

            _messenger.Register<FindAndReplaceMessage>(this, x => { FindText = x.DefaultFind; });
        }

        public string FindText
        {
            get { return GetValue(() => FindText); }
            set
            {
                SetValue(() => FindText, value);
                OnPropertyChanged(@"FindText");
            }
        }

        public string FindInFolder
        {
            get { return _findInFolder; }
            set
            {
                _findInFolder = value;
                OnPropertyChanged(@"FindInFolder");
                // FileTypeEnabled is derived from FindInFolder, so both names are raised.
                OnPropertyChanged(@"FileTypeEnabled");
            }
        }

        public IEnumerable<string> FindInFolderList
        {
            get { return _findInFoldersList; }
        }

        public bool IncludeSubFolders
        {
            get { return _includeSubFolders; }
            set
            {
                _includeSubFolders = value;
                OnPropertyChanged(@"IncludeSubFolders");
            }
        }

        public IEnumerable<string> FileTypes
        {
            get { return _fileTypes; }
        }

        public string FileType
        {
            get { return _fileType; }
            set
            {
                _fileType = value;
                OnPropertyChanged(@"FileType");
            }
        }

        public bool FileTypeEnabled
        {
            // The file-type filter only applies when searching a folder; for the two labels the
            // file set is already fixed. This comparison is exact, unlike the case-insensitive
            // ones used elsewhere.
            get { return (FindInFolder != OPEN_FILES) && (FindInFolder != PROJECT_FILES); }
        }

        public bool MatchWord
        {
            get { return _matchWord; }
            set
            {
                _matchWord = value;
                OnPropertyChanged(@"MatchWord");
            }
        }

        public bool MatchCase
        {
            get { return _matchCase; }
            set
            {
                _matchCase = value;
                OnPropertyChanged(@"MatchCase");
            }
        }

        public RelayCommand CloseButtonCommand
        {
            get
            {
                return _closeButtonCommand ?? (_closeButtonCommand = new RelayCommand(Close));
            }
        }

        public RelayCommand OpenFolderDialogCommand
        {
            get
            {
                return _openFolderDialogCommand ?? (_openFolderDialogCommand = new RelayCommand(() =>
                {
                    var folderDialog = new System.Windows.Forms.FolderBrowserDialog();
                    if (folderDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }

                    FindInFolder = folderDialog.SelectedPath;
                    // Caps the saved folders at five. For example, with five saved, choosing a
                    // sixth drops the oldest settings entry and the displayed item at index 2,
                    // then appends the new folder, leaving five.
                    if (_settings.FindInFilesRecentFolders.Count >= 5)
                    {
                        _settings.FindInFilesRecentFolders.RemoveAt(0);
                        _findInFoldersList.RemoveAt(2);
                    }
                    _settings.FindInFilesRecentFolders.Add(FindInFolder);
                    _findInFoldersList.Add(FindInFolder);

                    // Persists the recent-folder list right away, so it survives the dialog.
                    _settings.SaveRecentFolders();

                    // The list is observable and already reports the add; the property change is
                    // raised as well.
                    OnPropertyChanged(@"FindInFolderList");
                }));
            }
        }

        public RelayCommand FindCommand
        {
            get
            {
                // Enabled only while FindText is non-empty.
                return _findCommand ?? (_findCommand = new RelayCommand(
                    () =>
                    {
                        // A folder that does not exist is ignored silently: no message is sent and
                        // the dialog stays open.
                        if (!IsValidFindDirectory())
                        {
                            return;
                        }
                        // The query is passed still unevaluated, so the files are read only when
                        // the results pane enumerates it.
                        _messenger.Send(new FindInFilesMessage(FindInFiles()));
                    },
                    () => { return FindText.Length > 0; }));
            }
        }

        private bool IsValidFindDirectory()
        {
            // True for either label, compared case-insensitively, or for an existing directory.
            // For example, a typed path to a missing folder gives false.
            return !((string.Compare(_findInFolder, OPEN_FILES, StringComparison.CurrentCultureIgnoreCase) != 0)
                     && (string.Compare(_findInFolder, PROJECT_FILES, StringComparison.CurrentCultureIgnoreCase) != 0)
                     && !Directory.Exists(_findInFolder));
        }

        //Main method, pulls all findInFiles,
        private IEnumerable<FindInFilesResults> FindInFiles()
        {
            // Builds the result query. The regex is compiled once here and reused for every line,
            // while file contents are read lazily as the query is enumerated.
            var includeSubFolders = _includeSubFolders
                ? SearchOption.AllDirectories
                : SearchOption.TopDirectoryOnly;

            var options = _matchCase ? RegexOptions.None : RegexOptions.IgnoreCase;
            // FindText is escaped, so characters such as . or ( match literally. With MatchWord
            // set, the pattern is wrapped in word boundaries.
            var matchWord = _matchWord
                    ? new Regex(@"\b" + Regex.Escape(FindText ?? @"") + @"\b", options)
                    : new Regex(Regex.Escape(FindText ?? @""), options);

            // "*.iri, *.src, *.920" splits into "*.iri", " *.src" and " *.920"; the leading spaces
            // are trimmed in the folder query below.
            var filetypes = _fileType.Split(',');

            // PROJECT_FILES searches the open project's files; OPEN_FILES the open documents.
            var project = string.Compare(_findInFolder, PROJECT_FILES, StringComparison.CurrentCultureIgnoreCase) == 0
                ? _projectManager.Project
                : null;
            // Both label cases share this branch: a non-null project means Project Files,
            // otherwise Open Files.
            if (project != null || string.Compare(_findInFolder, OPEN_FILES, StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                var files = new Collection<string>();
                // Files not on disk, such as unsaved documents, are skipped.
                foreach (var file in (project != null
                    ? project.SourceFiles.Concat(project.IncludeFiles).Concat(project.IRevFiles).Concat(project.OtherFiles).Select(f => f.Path)
                    : _documentManger.Documents.Select(document => document.FilePath)).Where(File.Exists))
                {
                    files.Add(file);
                }
                // Each line that matches at least once yields one result, however many matches it
                // holds. LineIndex is the zero-based position from Select.
                return from file in files
                    let lines = File.ReadAllLines(file).ToList()
                    from entry in lines.Select((text, index) => new { text, index })
                    where matchWord.IsMatch(entry.text)
                    select new { file, line = entry.text, lineIndex = entry.index }
                    into d
                    select new FindInFilesResults
                    {
                        FilePath = d.file,
                        LineIndex = d.lineIndex,
                        Line = d.line
                    };
            }
            // Folder search runs one EnumerateFiles per trimmed pattern, honouring
            // IncludeSubFolders, then matches lines the same way as above.
            return from fileType in filetypes
                select new {fileType, fileTypeTrimmed = fileType.Trim()}
                into d
                let fileList = Directory.EnumerateFiles(_findInFolder, d.fileTypeTrimmed, includeSubFolders)
                from file in fileList
                let lines = File.ReadAllLines(file).ToList()
                from entry in lines.Select((text, index) => new { text, index })
                where matchWord.IsMatch(entry.text)
                select new {file, line = entry.text, lineIndex = entry.index}
                into d
                select new FindInFilesResults
                {
                    FilePath = d.file,
                    LineIndex = d.lineIndex,
                    Line = d.line
                };
        }
    }
}

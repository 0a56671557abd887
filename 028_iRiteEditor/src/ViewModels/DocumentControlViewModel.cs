/*
 * Backs one iRite syntax-editor document. It loads and saves the file through an Infragistics
 * TextDocument, applies program settings to the editor's look, and acts on messenger commands.
 * DocumentMessages are filtered to the instance whose control's DataContext is this object. They
 * are then dispatched to clipboard, undo, navigation, search and replace, comment and bookmark
 * operations, which all work through the active document view's selection manager. Document
 * property changes rebuild the method list, set or clear the unsaved flag, and turn syntax
 * diagnostics into an error list sent over the messenger. Caret must be set before
 * ActiveDocumentLoadedCommand runs, because that command and the caret-based helpers dereference
 * it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Messages;
using iRiteEditor.Models.Documents;
using iRiteEditor.Models.Languages;
using iRiteEditor.Models.Margins;
using iRiteEditor.Models.Settings;
using Infragistics.Controls.Editors;
using Infragistics.Documents;
using Infragistics.Documents.Parsing;
using log4net;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Win32;
using EVTADOR.Windows.Wpf.ViewModels;
using SnapshotSpan = Infragistics.Documents.SnapshotSpan;

namespace iRiteEditor.ViewModels
{
	public class DocumentControlViewModel : ViewModelBase, IDocumentControlViewModel
	{
		#region ::Private Fields::

		/// <summary>
		/// COMMENT is the marker that Comment inserts at column 0 of each selected line and that
		/// Uncomment searches for; UNCOMMENT is the empty text that replaces it.
		/// </summary>
		private const string COMMENT = "--";
		private const string UNCOMMENT = "";

		private readonly ILog _logger;
		private readonly IMessenger _messenger;
		private readonly IProgramSettings _settings;
		private RelayCommand _activeDocumentLoadedCommand;
		private EditorDocumentView _activeDocumentView;
		private readonly IBookmarkMargin _bookmarkMargin;
		/// <summary>
		/// Holds zero-based caret line indices (Caret.TextLocation.Line), taken from the bookmark
		/// margin's Bookmarks property at construction.
		/// </summary>
		private readonly ObservableCollection<int> _bookmarks;
		private Caret _caret;
		private RelayCommand _copyCommand;
		/// <summary>
		/// Criteria of the most recent Find; FindNext and FindPrevious rebuild a search from it and
		/// do nothing while it is null.
		/// </summary>
		private TextSearchCriteria _currentSearch = null;
		private ObservableCollection<MarginBase> _customMargins;
		private RelayCommand _cutCommand;
		private RelayCommand<XamSyntaxEditor> _editorLoadedCommand;
		private readonly ObservableCollection<SyntaxErrorInfo> _errors;
		private string _fileName;
		/// <summary>
		/// Line requested by GOTOLINESELECT while no view was attached; EditorLoadedCommand applies
		/// it later, and zero or less means nothing is pending.
		/// </summary>
		private int _goToLineNumber;
		private bool _isChanged;
		private bool _isReadOnly;
		private readonly ObservableCollection<MethodInfo> _methods;
		private RelayCommand _pasteCommand;
		private RelayCommand _selectAllCommand;
		private MethodInfo _selectedMethod;
		private ClassificationAppearanceMap _syntaxMap;
		private TextDocument _textDocument;

		#endregion

		#region ::Constructor::

		public DocumentControlViewModel(ILog logger, IMessenger messenger, IProgramSettings settings, ILanguageFactory languageFactory, IBookmarkMarginFactory bookmarkMarginFactory)
		{
			if (logger == null)
				throw new ArgumentNullException("logger", "logger is null.");
			if (messenger == null)
				throw new ArgumentNullException("messenger", "messenger is null.");
			if (settings == null)
				throw new ArgumentNullException("settings", "settings is null.");
			if (languageFactory == null)
				throw new ArgumentNullException("languageFactory", "languageFactory is null.");
			if (bookmarkMarginFactory == null)
				throw new ArgumentNullException("bookmarkMarginFactory", "bookmarkMarginFactory is null.");

			_logger = logger;
			_messenger = messenger;
			_settings = settings;
			_textDocument = new TextDocument { Language = languageFactory.IRiteLanguage().Language };
			// The subscription lets snapshot, file name and syntax tree changes drive IsChanged,
			// the method list and the error list.
			_textDocument.PropertyChanged += DocumentChanged;
			_customMargins = new ObservableCollection<MarginBase>();
			_bookmarkMargin = bookmarkMarginFactory.CreateBookmarkMargin();
			_bookmarks = _bookmarkMargin.Bookmarks;
			_errors = new ObservableCollection<SyntaxErrorInfo>();
			_methods = new ObservableCollection<MethodInfo>();
			_isChanged = false;

			// Every instance receives every DocumentMessage; InterpretDocumentMessage discards
			// those meant for other documents.
			_messenger.Register<DocumentMessage>(this, InterpretDocumentMessage);
			_messenger.Register<NotificationMessage>(this, InterpretNotificationMessage);

			// Only the appearance properties can be set here; syntax colours need the view's
			// SyntaxMap and are applied by ActiveDocumentLoadedCommand.
			SetEditorSettings();
		}

		#endregion

		#region ::Public Functions::

		public void NewFile(string fileName)
		{
			_fileName = fileName;
		}

		public bool OpenFile(string filePath)
		{
			try
			{
				var file = new FileInfo(filePath);
				// The read-only state is captured before loading, so FileName can show the suffix
				// and SaveFile can prompt before overwriting.
				_isReadOnly = file.IsReadOnly;

				_fileName = Path.GetFileName(filePath);
				FilePath = filePath;

				// The recent list keeps at most ten paths: with 10 entries, index 0 (the oldest)
				// is dropped before appending, leaving 10 with the new path last. A path already
				// listed is not moved.
				if (!_settings.RecentFiles.Contains(FilePath))
				{
					if (_settings.RecentFiles.Count >= 10)
						_settings.RecentFiles.RemoveAt(0);
					_settings.RecentFiles.Add(FilePath);
					_settings.SaveRecentFiles();
				}

				_textDocument.Load(FilePath);

				return true;
			}
			catch (Exception exception)
			{
				// Any exception, for example from FileInfo or Load, is logged and reported as
				// false; fields assigned before the failure keep their new values.
				_logger.Error(exception);
				return false;
			}
		}

		public bool SaveFile(string filePath)
		{
			try
			{
				// A read-only file takes one of two routes. On Yes, the attribute is cleared and
				// the same path is overwritten. On No, a save dialog picks a new path.
				if (_isReadOnly)
				{
					if (System.Windows.MessageBox.Show("The file is marked read only. Would you like to save anyway?", "Read Only File Detected",
						System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
					{
						// Resetting the attributes to Normal removes the read-only flag, so Save
						// can write to the existing file.
						if (File.Exists(filePath))
							File.SetAttributes(filePath, FileAttributes.Normal);
						_fileName = Path.GetFileName(filePath);
						FilePath = filePath;
					}
					else
					{
						var dialog = new SaveFileDialog
						{
							FileName = Path.GetFileName(filePath),
							Filter = "iRite Source Files (.src)|*.src|iRite Include Files (.iri)|*.iri|All Files (*.*)|*.*"
						};

						var result = dialog.ShowDialog();
						// ShowDialog returns bool?; only an explicit false cancels, and the method
						// then returns false without saving or clearing IsChanged.
						if (result == false)
							return false;

						_fileName = Path.GetFileName(dialog.FileName);
						FilePath = dialog.FileName;
					}

					// After either accepted route the document is no longer treated as read-only,
					// so FileName loses its suffix.
					_isReadOnly = false;
				}
				else
				{
					_fileName = Path.GetFileName(filePath);
					FilePath = filePath;
				}
				// The flag is cleared after writing. A failed Save falls through to the catch
				// block and returns false.
				_textDocument.Save(FilePath);

				IsChanged = false;

				return true;
			}
			catch (Exception exception)
			{
				_logger.Error(exception);
				return false;
			}
		}

		#endregion

		#region ::Properties::

		public string FileName
		{
			// For example, "scale.src" opened read-only reads "scale.src [READ ONLY]".
			get { return string.Format(_isReadOnly ? "{0} [READ ONLY]" : "{0}", _fileName); }
		}

		public string FilePath { get; private set; }

		/// <summary>
		/// Set to true by each new snapshot in DocumentChanged; cleared by a successful save or a
		/// document FileName change.
		/// </summary>
		public bool IsChanged
		{
			get { return _isChanged; }
			private set
			{
				_isChanged = value;
				OnPropertyChanged("IsChanged");
			}
		}

		public IEnumerable<MethodInfo> Methods
		{
			get { return _methods; }
		}

		public MethodInfo SelectedMethod
		{
			get { return _selectedMethod; }
			set
			{
				// Null is ignored, so clearing the combo selection keeps the last method and does
				// not move the caret.
				if (value == null) return;

				_selectedMethod = value;
				_activeDocumentView?.GoToLineNumber(value.StartLine);
			}
		}

		public EditorDocumentView ActiveDocumentView
		{
			set { _activeDocumentView = value; }
		}

		public RelayCommand ActiveDocumentLoadedCommand
		{
			get
			{
				// Runs once the view is loaded: it fills SyntaxMap, builds the method list and
				// subscribes to caret moves; running it again adds another caret handler.
				return _activeDocumentLoadedCommand ??
					   (_activeDocumentLoadedCommand = new RelayCommand(() =>
					   {
						   SetSyntaxSettings();
						   FillMethodComboBox();
						   _caret.PropertyChanged += CaretChange;
					   }));
			}
		}

		public RelayCommand<XamSyntaxEditor> EditorLoadedCommand
		{
			get
			{
				// Applies a line deferred by GOTOLINESELECT and selects it; the pending value is
				// left as it is.
				return _editorLoadedCommand ??
					   (_editorLoadedCommand = new RelayCommand<XamSyntaxEditor>(x =>
					   {
						   if (_goToLineNumber <= 0) return;
						   GoToLine(_goToLineNumber);
						   GetSelectionManager().SelectLine();
					   }));
			}
		}

		public RelayCommand PasteCommand
		{
			get
			{
				// These commands do not call Paste, Copy and the rest directly; each sends a
				// RibbonMessages carrying the matching keyword.
				return _pasteCommand ??
						(_pasteCommand = new RelayCommand(() => _messenger.Send(new RibbonMessages("PASTE"))));
			}
		}

		public RelayCommand CopyCommand
		{
			get
			{
				return _copyCommand ??
						(_copyCommand = new RelayCommand(() => _messenger.Send(new RibbonMessages("COPY"))));
			}
		}

		public RelayCommand CutCommand
		{
			get
			{
				return _cutCommand ??
						(_cutCommand = new RelayCommand(() => _messenger.Send(new RibbonMessages("CUT"))));
			}
		}

		public RelayCommand SelectAllCommand
		{
			get
			{
				return _selectAllCommand ??
						(_selectAllCommand = new RelayCommand(() => _messenger.Send(new RibbonMessages("SELECT_ALL"))));
			}
		}

		public TextDocument TextDocument
		{
			get { return _textDocument; }
			set { _textDocument = value; }
		}

		public ClassificationAppearanceMap SyntaxMap
		{
			set { _syntaxMap = value; }
		}

		public Caret Caret
		{
			set { _caret = value; }
		}

		public ObservableCollection<MarginBase> CustomMargins
		{
			set
			{
				// The supplied collection replaces the current one when not null. The bookmark
				// margin is appended on every set, and the cast throws if the margin is not a
				// MarginBase.
				if (_customMargins == null)
					_customMargins = new ObservableCollection<MarginBase>();

				if (value != null)
					_customMargins = value;

				_customMargins.Add((MarginBase)_bookmarkMargin);
			}
		}

		public SolidColorBrush Background
		{
			get { return GetValue(() => Background); }
			set { SetValue(() => Background, value); }
		}

		public SyntaxErrorDisplayMode DisplayErrors
		{
			get { return GetValue(() => DisplayErrors); }
			set { SetValue(() => DisplayErrors, value); }
		}

		public FontFamily Font
		{
			get { return GetValue(() => Font); }
			set { SetValue(() => Font, value); }
		}

		public double FontSize
		{
			get { return GetValue(() => FontSize); }
			set { SetValue(() => FontSize, value); }
		}

		public bool ShowLineNumbers
		{
			get { return GetValue(() => ShowLineNumbers); }
			set { SetValue(() => ShowLineNumbers, value); }
		}

		public FontFamily LineNumbersFont
		{
			get { return GetValue(() => LineNumbersFont); }
			set { SetValue(() => LineNumbersFont, value); }
		}

		public SolidColorBrush LineNumbersForeground
		{
			get { return GetValue(() => LineNumbersForeground); }
			set { SetValue(() => LineNumbersForeground, value); }
		}

		public SolidColorBrush LineNumbersBackground
		{
			get { return GetValue(() => LineNumbersBackground); }
			set { SetValue(() => LineNumbersBackground, value); }
		}

		public SolidColorBrush CaretColor
		{
			get { return GetValue(() => CaretColor); }
			set { SetValue(() => CaretColor, value); }
		}

		#endregion

		#region ::Private Functions::

		private void InterpretDocumentMessage(DocumentMessage msg)
		{
			// Only the document whose control's DataContext is this instance reacts. Content
			// values not listed below fall through and are ignored.
			if (!this.Equals(msg.Document.DocumentControl.DataContext)) return;

			switch (msg.Content)
			{
				case "PASTE":
					Paste();
					break;
				case "COPY":
					Copy();
					break;
				case "CUT":
					Cut();
					break;
				case "SELECT_ALL":
					SelectAll();
					break;
				case "UNDO":
					Undo();
					break;
				case "REDO":
					Redo();
					break;
				case "GOTOLINE":
					GoToLine(msg.LineNumber);
					break;
				case "GOTOLINESELECT":
					// No view is attached yet, so the line is stored and EditorLoadedCommand
					// selects it once the editor loads.
					if (_activeDocumentView == null)
					{
						_goToLineNumber = msg.LineNumber;
						break;
					}
					GoToLine(msg.LineNumber);
					GetSelectionManager().SelectLine();
					break;
				case "FIND":
					Find(msg.SearchHelper);
					break;
				case "OPEN_FIND_DIALOG":
					_messenger.Send(new ShowFindAndReplaceDialogsMessage("SHOW_FIND_DIALOG", GetSelectedTextToFind()));
					break;
				case "OPEN_FIND_IN_FILES_DIALOG":
					_messenger.Send(new ShowFindAndReplaceDialogsMessage("SHOW_FIND_IN_FILES_DIALOG", GetSelectedTextToFind(), msg.Documents));
					break;
				case "FIND_ALL":
					FindAll(msg.SearchHelper);
					break;
				case "FIND_PREVIOUS":
					FindPrevious();
					break;
				case "FIND_NEXT":
					FindNext();
					break;
				case "FIND_REPLACE":
					Replace(msg.SearchHelper);
					break;
				case "REPLACE_ALL":
					ReplaceAll(msg.SearchHelper);
					break;
				case "OPEN_FIND_REPLACE_DIALOG":
					// The third argument is true only for a non-empty selection containing "\r\n",
					// that is, one spanning more than one line with CRLF breaks.
					_messenger.Send(GetSelectionManager().SelectionLength > 0 && GetSelectionManager().SelectedText.Contains("\r\n")
										? new ShowFindAndReplaceDialogsMessage("SHOW_FIND_REPLACE_DIALOG", GetSelectedTextToFind(), true)
										: new ShowFindAndReplaceDialogsMessage("SHOW_FIND_REPLACE_DIALOG", GetSelectedTextToFind(), false));
					break;
				case "COMMENT":
					Comment();
					break;
				case "UNCOMMENT":
					Uncomment();
					break;
				case "BOOKMARK":
					ToggleBookmark();
					break;
				case "NEXT_BOOKMARK":
					FindNextBookmark();
					break;
				case "PREVIOUS_BOOKMARK":
					FindPreviousBookmark();
					break;
				case "CLEAR_BOOKMARKS":
					ClearBookmarks();
					break;
			}
		}

		private void InterpretNotificationMessage(NotificationMessage msg)
		{
			switch (msg.Notification)
			{
				// Submitting settings re-applies editor appearance, syntax colours and
				// bookmark-margin visibility.
				case "SUBMIT_SETTINGS":
					SetSettings();
					break;
			}
		}

		private void SetSettings()
		{
			SetEditorSettings();
			SetSyntaxSettings();
			SetCustomMargins();
		}

		private void SetEditorSettings()
		{
			Background = new SolidColorBrush(_settings.EditorBackground);
			DisplayErrors = _settings.ShowErrors ? SyntaxErrorDisplayMode.EnabledWithTooltips : SyntaxErrorDisplayMode.Disabled;
			Font = _settings.FontFamily;
			FontSize = _settings.FontSize;
			if (_textDocument != null)
				_textDocument.TabExtent = _settings.TabSize;
			ShowLineNumbers = _settings.ShowLineNumbers;
			LineNumbersFont = _settings.LineNumberFont;
			LineNumbersForeground = new SolidColorBrush(_settings.LineNumbersForeground);
			LineNumbersBackground = new SolidColorBrush(_settings.LineNumbersBackground);
			// The caret colour is derived from the background so it stays visible on it.
			CaretColor = new SolidColorBrush(GetReadableColor(_settings.EditorBackground));
		}

		private void SetSyntaxSettings()
		{
			if (_settings.ShowSyntaxHighlighting)
			{
				_settings.EditorTextSettings.ForEach(x =>
				{
					// Nothing is applied while the view has not supplied SyntaxMap.
					_syntaxMap?.AddMapEntry(x.Type, new TextDocumentAppearance
					{
						Foreground = new SolidColorBrush(x.Foreground),
						Background = new SolidColorBrush(x.Background),
						FontSize = _settings.FontSize,
						FontFamily = _settings.FontFamily
					}, true);
				});
			}
			else
			{
				// Plain mode gives every classification the Identifier entry's colours. Single
				// throws if there is no Identifier entry or more than one.
				var plainText = _settings.EditorTextSettings.Where(x => x.Type == ClassificationType.Identifier).Select(x => x).Single();
				_settings.EditorTextSettings.ForEach(x =>
				{
					_syntaxMap?.AddMapEntry(x.Type, new TextDocumentAppearance
					{
						Foreground = new SolidColorBrush(plainText.Foreground),
						Background = new SolidColorBrush(plainText.Background),
						FontSize = _settings.FontSize,
						FontFamily = _settings.FontFamily
					}, true);
				});
			}
		}

		private void SetCustomMargins()
		{
			if (_settings.ShowBookmarks)
			{
				ShowBookmarkMargin();
			}
			else
			{
				HideBookmarkMargin();
			}
		}

		public void Paste()
		{
			GetSelectionManager()?.Paste();
		}

		public void Cut()
		{
			GetSelectionManager()?.Cut();
		}

		public void Copy()
		{
			GetSelectionManager()?.Copy();
		}

		public void SelectAll()
		{
			// Moving to offset 0 first makes SelectToEndOfDocument select the whole text.
			_activeDocumentView?.GoToOffset(0);
			GetSelectionManager()?.SelectToEndOfDocument();
		}

		public void Undo()
		{
			GetSelectionManager()?.Undo();
		}

		public void Redo()
		{
			GetSelectionManager()?.Redo();
		}

		public void GoToLine(int lineNumber)
		{
			// Converts a one-based line to a zero-based TextLocation line: 5 becomes 4, while 0 or
			// negative values pass through unchanged.
			var convertedLineNumber = lineNumber > 0 ? lineNumber - 1 : lineNumber;
			var location = new TextLocation(convertedLineNumber, 0);
			_activeDocumentView?.GoToTextLocation(location);
		}

		public void Find(SearchHelper searchHelper)
		{
			_currentSearch = searchHelper.Criteria;

			// The search begins at the caret offset, and only the first result is selected.
			IList<TextSearchResult> searchResults = GetCurrentSnapshot().Find(_currentSearch, GetCurrentOffset()).Results;

			if (searchResults.Any() == false) return;

			var manager = GetSelectionManager();
			if (manager != null)
			{
				manager.SelectionStart = searchResults.First().SpanFound.Start;
				manager.SelectionEnd = searchResults.First().SpanFound.End;
			}
		}

		public void FindAll(SearchHelper searchHelper)
		{
			// Each match bookmarks its zero-based line on top of existing bookmarks. There is no
			// duplicate check, so a line with two matches is added twice.
			foreach (TextSearchResult result in GetCurrentSnapshot().FindAll(searchHelper.Criteria).Results)
			{
				_bookmarks.Add(result.SpanFound.StartLocation.Line);
			}
		}

		public void FindNext()
		{
			// Rebuilds the search from the stored criteria with the fourth argument false;
			// FindPrevious passes true.
			if (_currentSearch != null)
				Find(new SearchHelper(_currentSearch.RegexPattern, _currentSearch.WholeWordOnly, _currentSearch.IsCaseSensitive, false, _currentSearch.IsRegularExpression));
		}

		public void FindPrevious()
		{
			if (_currentSearch != null)
			{
				// Stepping back a word moves the caret, and with it the start offset that Find
				// reads through GetCurrentOffset.
				GetSelectionManager()?.MoveToPreviousWord();
				Find(new SearchHelper(_currentSearch.RegexPattern, _currentSearch.WholeWordOnly, _currentSearch.IsCaseSensitive, true, _currentSearch.IsRegularExpression));
			}
		}

		public void Replace(SearchHelper searchHelper)
		{
			var manager = GetSelectionManager();
			// Replaces only when the selection equals FindText by ordinal string comparison,
			// whatever the criteria's case setting; Find then selects the next match.
			if (manager != null && manager.SelectedText == searchHelper.FindText)
			{
				manager.SelectedText = searchHelper.ReplaceText;
			}
			Find(searchHelper); // always do this next to select the next result
		}

		public void ReplaceAll(SearchHelper searchHelper)
		{
			// With ReplaceSelection, replacement is confined to the current selection; otherwise
			// it covers the whole document.
			if (searchHelper.ReplaceSelection)
			{
				var manager = GetSelectionManager();
				if (manager != null)
				{
					// The replacement is limited to the span that starts at the selection's start
					// and has the selection's length.
					_activeDocumentView?.Document.FindReplaceAll(searchHelper.Criteria, searchHelper.ReplaceText,
																new TextSpan(manager.SelectionStartNormalized.Offset, manager.SelectionLength));
				}
			}
			else
			{
				_activeDocumentView?.Document.FindReplaceAll(searchHelper.Criteria, searchHelper.ReplaceText);
			}
		}

		private string GetSelectedTextToFind()
		{
			var selectionManager = GetSelectionManager();
			if (selectionManager != null)
			{
				var startLine = selectionManager.SelectionStart.GetContainingLine().LineNumber;
				var endLine = selectionManager.SelectionEnd.GetContainingLine().LineNumber;

				var textToFind = "";

				// Only a selection that starts and ends on one line is offered as search text;
				// multi-line selections and a missing view give an empty string.
				if (startLine == endLine)
				{
					textToFind = selectionManager.SelectedText;
				}
				return textToFind;
			}
			return "";
		}

		public void Comment()
		{
			var manager = GetSelectionManager();
			if (manager != null)
			{
				var start = manager.SelectionStartNormalized.GetContainingLine().LineNumber;
				var end = manager.SelectionEndNormalized.GetContainingLine().LineNumber;
				for (var i = start; i <= end; i++)
				{
					// The offset comes from the current snapshot on each pass, so earlier
					// insertions are taken into account.
					var textOffset = GetCurrentSnapshot().OffsetFromLocation(new TextLocation(i - 1, 0));
					_textDocument?.Insert(textOffset, COMMENT);
				}
			}
		}

		public void Uncomment()
		{
			var manager = GetSelectionManager();
			if (manager != null)
			{
				var start = manager.SelectionStartNormalized.GetContainingLine().LineNumber;
				var end = manager.SelectionEndNormalized.GetContainingLine().LineNumber;
				for (var i = start; i <= end; i++)
				{
					// The search is limited to the two characters at column 0, so an indented "--"
					// or one later in the line stays.
					var textOffset = GetCurrentSnapshot().OffsetFromLocation(new TextLocation(i - 1, 0));
					_textDocument?.FindReplace(UNCOMMENT, new TextSearchCriteria(COMMENT, false, false, false), new TextSpan(textOffset, 2), textOffset, false);
				}
			}
		}

		public void ToggleBookmark()
		{
			// Uses the caret's zero-based line index, the same unit FindAll stores.
			if (_bookmarks.Contains(GetCurrentLine()))
			{
				_bookmarks.Remove(GetCurrentLine());
			}
			else
			{
				_bookmarks.Add(GetCurrentLine());
			}
		}

		public void FindNextBookmark()
		{
			// Works on a sorted copy that includes the caret line, then jumps to the entry after
			// it and wraps to the first. For bookmarks {2,8} with the caret on 5, the list is
			// [2,5,8] and the jump goes to 8; from 8 it goes to 2.
			var bookmarks = _bookmarks.ToList();
			if (bookmarks.Contains(GetCurrentLine()) == false)
				bookmarks.Add(GetCurrentLine());

			bookmarks.Sort();

			var index = bookmarks.Count - 1 != bookmarks.IndexOf(GetCurrentLine()) ? bookmarks.IndexOf(GetCurrentLine()) + 1 : 0;
			// LineFromIndex turns the stored zero-based index into the line's LineNumber for
			// GoToLineNumber; with no bookmarks the caret line is the only entry.
			_activeDocumentView?.GoToLineNumber(GetCurrentSnapshot().LineFromIndex(bookmarks[index]).LineNumber);
		}

		public void FindPreviousBookmark()
		{
			var bookmarks = _bookmarks.ToList();
			if (bookmarks.Contains(GetCurrentLine()) == false)
				bookmarks.Add(GetCurrentLine());

			bookmarks.Sort();

			int index;
			// Picks the entry before the caret line and wraps to the last when the caret line is
			// first: in [2,5,8], 5 goes to 2 and 2 goes to 8.
			if (bookmarks.Count + 1 != bookmarks.IndexOf(GetCurrentLine()))
			{
				index = bookmarks.IndexOf(GetCurrentLine()) - 1;
				if (index == -1)
					index = bookmarks.Count - 1;
			}
			else
			{
				index = bookmarks.Count - 1;
			}
			_activeDocumentView?.GoToLineNumber(GetCurrentSnapshot().LineFromIndex(bookmarks[index]).LineNumber);
		}

		public void ClearBookmarks()
		{
			_bookmarks.Clear();
		}

		public void ShowBookmarkMargin()
		{
			if (_bookmarkMargin != null)
				_bookmarkMargin.Presenter.Visibility = Visibility.Visible;
		}

		public void HideBookmarkMargin()
		{
			if (_bookmarkMargin != null)
				_bookmarkMargin.Presenter.Visibility = Visibility.Hidden;

		}

		private void DocumentChanged(object sender, PropertyChangedEventArgs e)
		{
			// Each new snapshot, one per edit, rebuilds the method list and marks the document
			// changed.
			if (e.PropertyName == "CurrentSnapshot")
			{
				FillMethodComboBox();
				IsChanged = true;
			}

			if (e.PropertyName == "FileName")
				IsChanged = false;

			// Errors are rebuilt from diagnostics over the whole snapshot. A null syntax tree
			// leaves the list cleared but sends no message.
			if (e.PropertyName == "SyntaxTree")
			{
				_errors.Clear();
				if (_textDocument?.SyntaxTree == null) return;
				var rootNode = _textDocument.SyntaxTree.RootNode;
				rootNode?.GetDiagnostics(new TextSpan(0, GetCurrentSnapshot().Length)).ForEach(error =>
				{
					SnapshotSpan span = error.SnapshotSpan;
					TextLocation errorLocation = span.Snapshot.LocationFromOffset(span.Offset);
					_errors.Add(new SyntaxErrorInfo
					{
						Message = error.Message,
						Line = errorLocation.Line + 1,
						Character = errorLocation.Character + 1
					});
				});

				_messenger.Send(new ErrorListMessage(_errors));
			}
		}

		private void CaretChange(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName != "TextLocation") return;
			// Writing the field rather than SelectedMethod avoids moving the caret again. When
			// ranges overlap, each match notifies in turn and the last one wins.
			foreach (MethodInfo method in _methods.Where(method => (GetCurrentLine() >= method.StartLine) && (GetCurrentLine() <= method.StopLine)))
			{
				_selectedMethod = method;
				OnPropertyChanged("SelectedMethod");
			}
		}

		/// <summary>
		/// Splits the text into a "(Globals)" entry, each function, procedure or handler, and a
		/// "(Startup Handler)" entry. Three phases run in order: globals until the first keyword
		/// line, methods until a "begin" outside any method, then the startup handler until the
		/// last line.
		/// </summary>
		private void FillMethodComboBox()
		{
			int lineStop;

			_methods.Clear();
			var tempMethods = new List<MethodInfo>();

			var lines = GetCurrentSnapshot().GetLines(0);
			var globalsFound = false;
			var startupHandlerFound = false;
			var inMethod = false;
			// Globals starts at 1 and ends at the line index of the first keyword; text with no
			// keyword at all produces an empty list.
			var lineStart = 1;
			var lineName = "(Globals)";

			// Lines are materialized once so Count and ForEach do not enumerate twice.
			var snapshotLineInfos = lines as IList<SnapshotLineInfo> ?? lines.ToList();
			var lineCount = snapshotLineInfos.Count;
			snapshotLineInfos.ForEach(x =>
			{
				var lineText = x.GetText().TrimStart();
				var lineIndex = x.LineIndex;

				if (!globalsFound)
				{
					// Matching is a case-insensitive prefix test on the left-trimmed line, so any
					// line beginning with these letters counts.
					if (lineText.StartsWith("function", true, CultureInfo.InvariantCulture) ||
						lineText.StartsWith("procedure", true, CultureInfo.InvariantCulture) ||
						lineText.StartsWith("handler", true, CultureInfo.InvariantCulture))
					{
						lineStop = lineIndex;
						tempMethods.Add(new MethodInfo(lineName, lineStart, lineStop));
						lineName = lineText;
						lineStart = lineIndex;
						inMethod = true;
						globalsFound = true;
					}
					else if (lineText.StartsWith("begin", true, CultureInfo.InvariantCulture))
					{
						lineStop = lineIndex;
						tempMethods.Add(new MethodInfo(lineName, lineStart, lineStop));
						lineName = "(Startup Handler)";
						lineStart = lineIndex;
						startupHandlerFound = true;
						globalsFound = true;
					}
				}
				else if (!startupHandlerFound)
				{
					if (inMethod)
					{
						// A method closes at its first line starting with "end;"; one that never
						// reaches such a line is not listed.
						if (lineText.StartsWith("end;", true, CultureInfo.InvariantCulture))
						{
							lineStop = lineIndex;
							tempMethods.Add(new MethodInfo(lineName, lineStart, lineStop));
							inMethod = false;
						}
					}
					else
					{
						if (lineText.StartsWith("function", true, CultureInfo.InvariantCulture) ||
						lineText.StartsWith("procedure", true, CultureInfo.InvariantCulture) ||
						lineText.StartsWith("handler", true, CultureInfo.InvariantCulture))
						{
							lineName = lineText;
							lineStart = lineIndex;
							inMethod = true;
						}

						// This check is reached only outside a method, so a method body's own
						// "begin" never opens the startup handler.
						if (lineText.StartsWith("begin", true, CultureInfo.InvariantCulture))
						{
							lineStart = lineIndex;
							lineName = "(Startup Handler)";
							startupHandlerFound = true;
						}
					}
				}
				else
				{
					// The startup handler closes only on the last line (LineNumber is one-based).
					// Index 1 is valid because Globals was already added when this phase began.
					if (lineCount == x.LineNumber)
					{
						lineStop = lineIndex;
						tempMethods.Insert(1, new MethodInfo(lineName, lineStart, lineStop));
					}
				}
			});

			// Ordering comes from MethodInfo's own comparison; the observable list is refilled
			// from the sorted copy.
			tempMethods.Sort();
			foreach (var method in tempMethods)
			{
				_methods.Add(method);
			}
		}

		private Color GetReadableColor(Color backgroundColor)
		{
			// Integer average of R, G and B: (30,30,30) gives 30 and a white caret, while
			// (255,255,240) gives 250 and black.
			var backroundBrightness = (backgroundColor.R + backgroundColor.B + backgroundColor.G) / 3;
			return backroundBrightness <= 128 ? Colors.White : Colors.Black;
		}

		private ViewSelectionManager GetSelectionManager()
		{
			return _activeDocumentView?.SelectionManager;
		}

		private int GetCurrentOffset()
		{
			// Needs Caret set by the view; Find uses this as the search start.
			return GetCurrentSnapshot().OffsetFromLocation(_caret.TextLocation);
		}

		private TextDocumentSnapshot GetCurrentSnapshot()
		{
			// Null when no document is set, and callers dereference it without checks.
			return _textDocument?.CurrentSnapshot;
		}

		private int GetCurrentLine()
		{
			return _caret.TextLocation.Line;
		}

		#endregion
	}
}

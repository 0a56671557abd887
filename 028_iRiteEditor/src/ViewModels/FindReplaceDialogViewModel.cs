/*
 * Backs the find and replace dialog: it keeps the search text and options, and turns them into
 * search requests for the rest of the editor. A FindAndReplaceMessage resets the dialog's fields
 * each time it arrives. Each button command wraps the current options in a SearchHelper and
 * broadcasts it as a RibbonMessages notification: FIND, FIND_REPLACE or REPLACE_ALL. The three
 * search commands stay disabled while the find text is empty.
 */
using System;
using System.Linq.Expressions;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Messages;
using iRiteEditor.Models.Documents;
using log4net;
using EVTADOR.Data.Entities.Base;
using EVTADOR.Support.Security;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels
{
	///<summary>
	/// Find and Replace Dialog
	///</summary>
	public class FindReplaceDialogViewModel : ViewModelBase, IFindReplaceDialogViewModel
	{
		// Fields
		private ILog _logger;
		private IWindowsPrincipal _principal;
		private RelayCommand _findNextButtonCommand;
		private RelayCommand _closeButtonCommand;
		private RelayCommand _replaceButtonCommand;
		private RelayCommand _replaceAllButtonCommand;
		/// <summary>
		/// Read by the canExecute lambdas of the three search commands. It starts as false, so
		/// those commands are enabled until FindText is first assigned.
		/// </summary>
		private bool _findTextEmpty;

		/// <summary>
		/// Initializes a new instance of the <see cref="FindReplaceDialogViewModel"/> class.
		/// </summary>
		/// <param name="logger">The logger.</param>
		/// <param name="messenger">The messenger.</param>
		/// <param name="principal">The security principal.</param>
		public FindReplaceDialogViewModel(ILog logger, IMessenger messenger, IWindowsPrincipal principal)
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

			// Set up properties.
			_logger = logger;
			_principal = principal;

			// Each request to open the dialog reseeds its state. The find text takes the supplied
			// default, the replace text is cleared, and the scope is chosen from whether a
			// selection exists.
			messenger.Register<FindAndReplaceMessage>(this, x =>
				{
					FindText = x.DefaultFind;
					ReplaceText = "";
					SelectionEnabled = x.SelectionEnabled;
					// With a selection, EntireBuffer becomes false, so SelectionSelected becomes
					// true and the dialog defaults to searching the selection.
					EntireBuffer = !x.SelectionEnabled;
				});
		}

		///<summary>
		/// Find Text
		///</summary>
		public string FindText
		{
			get
			{
				return GetValue(() => FindText);
			}
			set
			{
				SetValue(() => FindText, value);
				// The value must be non-null, because its Length is read right after it is stored.
				// For example, "" sets the flag to true and disables Find Next, Replace and
				// Replace All.
				_findTextEmpty = FindText.Length == 0;
				OnPropertyChanged("FindText");
			}
		}

		///<summary>
		/// Replace Text
		///</summary>
		public string ReplaceText
		{
			get
			{
				return GetValue(() => ReplaceText);
			}
			set
			{
				SetValue(() => ReplaceText, value);
			}
		}

		///<summary>
		/// Match Entire Word Only
		///</summary>
		public bool MatchWord
		{
			get;
			set;
		}

		///<summary>
		/// Match Case
		///</summary>
		public bool MatchCase
		{
			get;
			set;
		}

		///<summary>
		/// Find and Replace with Regular Expression
		///</summary>
		public bool RegularExpression
		{
			get;
			set;
		}

		///<summary>
		/// Selection
		///</summary>
		public bool SelectionSelected
		{
			get
			{
				// This property is derived and has no setter. Its change notice is raised by the
				// EntireBuffer setter.
				return !EntireBuffer;
			}
		}

		///<summary>
		/// Entire Buffer
		///</summary>
		public bool EntireBuffer
		{
			get
			{
				return GetValue(() => EntireBuffer);
			}
			set
			{
				SetValue(() => EntireBuffer, value);
				// SelectionSelected depends on EntireBuffer, so both notices are raised here to
				// keep the two bound scope options in step.
				OnPropertyChanged("SelectionSelected");
				OnPropertyChanged("EntireBuffer");
			}
		}

		///<summary>
		/// Selection Enabled
		///</summary>
		public bool SelectionEnabled
		{
			get
			{
				return GetValue(() => SelectionEnabled);
			}
			set
			{
				SetValue(() => SelectionEnabled, value);
				OnPropertyChanged("SelectionEnabled");
			}
		}

		#region Button Commands
		///<summary>
		/// Find Next Command
		///</summary>
		public RelayCommand FindNextButtonCommand
		{
			get
			{
				// The command is created on first access and cached, so every binding shares one
				// instance. It passes false in the slot where Replace All passes
				// SelectionSelected.
				return _findNextButtonCommand ?? (_findNextButtonCommand =
					new RelayCommand(() =>
							Messenger.Default.Send(
							new RibbonMessages(
								new SearchHelper(FindText, MatchWord, MatchCase, false, RegularExpression),
								"FIND")),
					() => !_findTextEmpty));
			}
		}

		///<summary>
		/// Replace Command
		///</summary>
		public RelayCommand ReplaceButtonCommand
		{
			get
			{
				// Same scope flag as Find Next, false, but this one also carries ReplaceText under
				// the FIND_REPLACE notification.
				return _replaceButtonCommand ?? (_replaceButtonCommand =
					new RelayCommand(() =>
							Messenger.Default.Send(
							new RibbonMessages(
								new SearchHelper(FindText, ReplaceText, MatchWord, MatchCase, false, RegularExpression), 
								"FIND_REPLACE")),
					() => !_findTextEmpty));
			}
		}
		
		///<summary>
		/// Replace All Command
		///</summary>
		public RelayCommand ReplaceAllButtonCommand
		{
			get
			{
				return _replaceAllButtonCommand ?? (_replaceAllButtonCommand =
					new RelayCommand(() =>
						{
							Messenger.Default.Send(
							new RibbonMessages(
								new SearchHelper(FindText, ReplaceText, MatchWord, MatchCase, SelectionSelected, RegularExpression), 
								"REPLACE_ALL"));
							// Replace All closes the dialog after sending. Find Next and Replace
							// leave it open so they can be repeated.
							Close();
						},
					() => !_findTextEmpty));
			}
		}
		
		///<summary>
		/// Close Command
		///</summary>
		public RelayCommand CloseButtonCommand
		{
			get
			{
				return _closeButtonCommand ??
					(_closeButtonCommand = new RelayCommand(Close));
			}
		}
		#endregion
	}
}

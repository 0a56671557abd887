/*
 * Backs the Find dialog. It keeps the search text and the match options, and is seeded from
 * FindAndReplaceMessage.DefaultFind. Both action buttons pack the options into a SearchHelper,
 * broadcast it as a FIND or FIND_ALL ribbon message, and close the dialog. The action buttons are
 * disabled while the search text is empty.
 */
using System;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Messages;
using iRiteEditor.Models.Documents;
using log4net;
using EVTADOR.Support.Security;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels
{
    public class FindDialogViewModel : ViewModelBase, IFindDialogViewModel
    {
        private readonly IMessenger _messenger;
        private RelayCommand _closeButtonCommand;
        private bool _findTextEmpty;
        private ILog _logger;
        private RelayCommand _markAllButtonCommand;
        private RelayCommand _okButtonCommand;
        private IWindowsPrincipal _principal;

        public FindDialogViewModel(ILog logger, IMessenger messenger, IWindowsPrincipal principal)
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
            _logger = logger;
            _messenger = messenger;
            _principal = principal;
            _messenger.Register<FindAndReplaceMessage>(this, x =>
            {
                // Fills the search box with the text supplied by whoever opened the dialog; this
                // goes through the setter, so the empty flag is updated too.
                FindText = x.DefaultFind;
            });
        }

        public string FindText
        {
            get
            {
                return GetValue(() => FindText);
            }
            set
            {
                SetValue(() => FindText, value);
                // Caches emptiness for the CanExecute of both action commands. The flag starts
                // false, so it only reflects the text once FindText has been set.
                _findTextEmpty = FindText.Length == 0;
                OnPropertyChanged(@"FindText");
            }
        }

        public bool MatchWord { get; set; }

        public bool MatchCase { get; set; }

        public bool RegularExpression { get; set; }

        public bool FindUpDirection { get; set; }

        public RelayCommand OkButtonCommand
        {
            get
            {
                return _okButtonCommand ?? (_okButtonCommand = new RelayCommand(() =>
                {
                    // SearchHelper takes its options by position in this order, with
                    // FindUpDirection before RegularExpression.
                    var searchHelper = new SearchHelper(FindText, MatchWord, MatchCase, FindUpDirection, RegularExpression);
                    // Uses the static Messenger.Default instead of the injected _messenger, so
                    // only recipients registered on the default messenger receive FIND.
                    Messenger.Default.Send(new RibbonMessages(searchHelper, @"FIND"));
                    Close();
                }, () => { return !_findTextEmpty; }));
            }
        }

        public RelayCommand MarkAllButtonCommand
        {
            get
            {
                return _markAllButtonCommand ?? (_markAllButtonCommand = new RelayCommand(() =>
                {
                    var searchHelper = new SearchHelper(FindText, MatchWord, MatchCase, FindUpDirection, RegularExpression);
                    // Same search settings as OK, but sent as FIND_ALL for the Mark All button.
                    Messenger.Default.Send(new RibbonMessages(searchHelper, @"FIND_ALL"));
                    Close();
                }, () => { return !_findTextEmpty; }));
            }
        }

        public RelayCommand CloseButtonCommand
        {
            get
            {
                return _closeButtonCommand ?? (_closeButtonCommand = new RelayCommand(Close));
            }
        }
    }
}

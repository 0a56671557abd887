/*
 * Base view model for a searchable list of entities. SearchCommand runs the subclass's SearchTask
 * on a BackgroundWorker and refills Entities with the results, while the busy flags and StatusText
 * report progress and block a second search. Each non-empty search text is added to a history that
 * is loaded lazily through ISearchTermService under the given topic and saved back after every
 * search. The create, edit and delete commands hand off to abstract members, and edit first
 * resolves the command parameter through LookupEntity. Search errors are logged and shown in a
 * message box instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using log4net;
using EVTADOR.Data.Entities.Base;
using EVTADOR.Windows.Wpf.Services;

namespace EVTADOR.Windows.Wpf.ViewModels
{
    /// <summary>
    /// SearchableEntityListViewModel
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class SearchableEntityListViewModel<T> :
        ViewModelBase,
        ISearchableEntityListViewModel<T>
        where T : NotifyingObject, new()
    {
        /// <summary>
        /// SearchableEntityListViewModel constructor.
        /// </summary>
        /// <param name="logger">ILog</param>
        /// <param name="messageBoxService">IMessageBoxService</param>
        /// <param name="modalDialogService">IModalDialogService</param>
        /// <param name="searchTermService">ISearchTermService</param>
        /// <param name="searchTermTopic">string</param>
        public SearchableEntityListViewModel(ILog logger, IModalDialogService modalDialogService, IMessageBoxService messageBoxService, ISearchTermService searchTermService, string searchTermTopic)
        {
            // The services are stored without null checks; a null service fails only when a member
            // that uses it runs.
            _logger = logger;
            _modalDialogService = modalDialogService;
            _messageBoxService = messageBoxService;

            _searchTermService = searchTermService;
            _searchTermTopic = searchTermTopic;

            // Entities is created once and afterwards only cleared and refilled, so bindings keep
            // the same collection instance.
            _entities = new ObservableCollection<T>();
            // SearchText starts empty; searching it still runs SearchTask("") but records no
            // history entry.
            SearchText = "";
            IsBusy = false;
            StatusText = "Ready";
        }

        #region Constants, embedded Types

        #endregion

        #region Variables

        /// <summary>
        /// _modalDialogService variable
        /// </summary>
        private readonly IModalDialogService _modalDialogService;
        /// <summary>
        /// _messageBoxService variable
        /// </summary>
        private readonly IMessageBoxService _messageBoxService;
        /// <summary>
        /// _searchTermService variable
        /// </summary>
        private readonly ISearchTermService _searchTermService;
        /// <summary>
        /// _searchTermTopic variable
        /// </summary>
        private readonly string _searchTermTopic;

        /// <summary>
        /// _entities variable
        /// </summary>
        private ObservableCollection<T> _entities;
        /// <summary>
        /// _logger variable
        /// </summary>
        private readonly ILog _logger;
        /// <summary>
        /// _searchTerms variable
        /// </summary>
        private ObservableCollection<string> _searchTerms;
        /// <summary>
        /// _statusText variable
        /// </summary>
        private string _statusText;
        /// <summary>
        /// m_isBusy variable
        /// </summary>
        private bool m_isBusy;
        /// <summary>
        /// m_searchInProgress variable
        /// </summary>
        private bool m_searchInProgress;

        #endregion

        #region Delegates, events

        #endregion

        #region Properties

        #region Commands

        #region CreateNew
        /// <summary>
        /// _createNewCommand variable
        /// </summary>
        private RelayCommand _createNewCommand;

        /// <summary>
        /// CreateNewCommand property
        /// </summary>
        public RelayCommand CreateNewCommand
        {
            get
            {
                if (_createNewCommand == null)
                {
                    // The command parameter is ignored; EditEntity receives a fresh T built with
                    // its parameterless constructor, which the new() constraint requires.
                    _createNewCommand = new RelayCommand(x => EditEntity(new T()));
                }
                return _createNewCommand;
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// _deleteCommand variable
        /// </summary>
        private RelayCommand _deleteCommand;

        /// <summary>
        /// DeleteCommand property
        /// </summary>
        public RelayCommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand =
                        new RelayCommand(
                            x => HandleDeleteCommand(x));
                }
                return _deleteCommand;
            }
        }

        #endregion

        #region Edit

        /// <summary>
        /// _editCommand variable
        /// </summary>
        private RelayCommand _editCommand;

        /// <summary>
        /// EditCommand property
        /// </summary>
        public RelayCommand EditCommand
        {
            get
            {
                if (_editCommand == null)
                {
                    _editCommand = new RelayCommand(x => HandleEditCommand(x));
                }
                return _editCommand;
            }
        }

        #endregion

        #region Search

        /// <summary>
        /// _searchCommand variable
        /// </summary>
        private RelayCommand _searchCommand;

        /// <summary>
        /// SearchCommand property
        /// </summary>
        public RelayCommand SearchCommand
        {
            get
            {
                if (_searchCommand == null)
                {
                    // The parameter is ignored and the current SearchText is searched. Can-execute
                    // is false while a search is running.
                    _searchCommand = new RelayCommand(x => Search(SearchText), x => !m_searchInProgress);
                }
                return _searchCommand;
            }
        }

        #endregion
        #endregion
        /// <summary>
        /// Entities property
        /// </summary>
        public ObservableCollection<T> Entities
        {
            get { return _entities; }
        }

        /// <summary>
        /// IsBusy property
        /// </summary>
        public bool IsBusy
        {
            get { return m_isBusy; }
            private set
            {
                m_isBusy = value;
                // Change notification is raised on every set, even when the value stays the same.
                OnPropertyChanged("IsBusy");
            }
        }

        #region SearchTerms property
        /// <summary>
        /// SearchTerms property
        /// </summary>
        public ObservableCollection<string> SearchTerms
        {
            get
            {
                // The history is built on first read, so Load runs once per view model here, which
                // matters because the service appends on each Load. Terms arrive in stored order,
                // with the oldest of the saved ten first.
                if (_searchTerms == null)
                {
                    _searchTermService.Load(_searchTermTopic);
                    // Terms is copied into a new list before its items are added to the observable
                    // collection.
                    List<string> terms = new List<string>(_searchTermService.Terms);
                    _searchTerms = new ObservableCollection<string>();
                    terms.ForEach(_searchTerms.Add);
                }
                return _searchTerms;
            }
        }
        #endregion

        #region SearchText property

        /// <summary>
        /// SearchText property
        /// </summary>
        public string SearchText { get; set; }
        #endregion

        #region StatusText property
        /// <summary>
        /// StatusText property
        /// </summary>
        public string StatusText
        {
            get
            {
                return _statusText;
            }
            private set
            {
                _statusText = value;
                OnPropertyChanged("StatusText");
            }
        }

        #endregion

        #region TitleText property

        /// <summary>
        /// TitleText property
        /// </summary>
        public abstract string TitleText { get; }

        #endregion

        #endregion

        /// <summary>
        /// AddSearchText private method.
        /// </summary>
        /// <param name="searchText">string</param>
        private void AddSearchText(string searchText)
        {
            if (!String.IsNullOrEmpty(searchText))
            {
                // Reading SearchTerms triggers the lazy load first, so the history is in place
                // before the new term is added. The displayed collection gets the text even if it
                // is already listed, whereas AddTerm keeps only one copy.
                SearchTerms.Add(searchText);
                OnPropertyChanged("SearchTerms");
                _searchTermService.AddTerm(searchText);
                // History is persisted after every non-empty search, and Save keeps the ten most
                // recent terms from the service list.
                _searchTermService.Save(_searchTermTopic);
            }
        }

        /// <summary>
        /// DeleteEntity protected method.
        /// </summary>
        /// <param name="pId">object</param>
        protected abstract void DeleteEntity(object pId);

        /// <summary>
        /// EditEntity protected method.
        /// </summary>
        /// <param name="entity">T</param>
        protected abstract void EditEntity(T entity);

        /// <summary>
        /// HandleDeleteCommand private method.
        /// </summary>
        /// <param name="pId">object</param>
        private void HandleDeleteCommand(object pId)
        {
            // A null id is rejected before it reaches the subclass and surfaces as an
            // ArgumentNullException from the command.
            if (pId == null)
            {
                throw new ArgumentNullException("pId", "pId is null.");
            }

            DeleteEntity(pId);
        }

        /// <summary>
        /// HandleEditCommand private method.
        /// </summary>
        /// <param name="pId">object</param>
        private void HandleEditCommand(object pId)
        {
            if (pId == null)
            {
                throw new ArgumentNullException("pId", "pId is null.");
            }

            // The subclass resolves the id to an entity, and the result goes to EditEntity without
            // a null check here.
            EditEntity(LookupEntity(pId));
        }

        /// <summary>
        /// LookupEntity protected method.
        /// </summary>
        /// <param name="pId">object</param>
        /// <returns>T</returns>
        protected abstract T LookupEntity(object pId);

        /// <summary>
        /// Search private method.
        /// </summary>
        /// <param name="searchText">string</param>
        private void Search(string searchText)
        {
            // State is set on the calling thread before the worker starts. m_searchInProgress
            // turns off SearchCommand's can-execute until the search completes.
            StatusText = "Searching...";
            IsBusy = true;
            m_searchInProgress = true;

            // The term is recorded and saved synchronously, before the search itself runs.
            AddSearchText(searchText);

            // A new worker is made for each search. Its completion handler runs on the
            // synchronization context of the thread that started it, which for a call from the UI
            // thread is the UI thread, so the handler may touch Entities.
            var bw = new BackgroundWorker();
            bw.DoWork +=
                (sender, e) =>
                {
                    // e.Argument is the searchText passed to RunWorkerAsync below.
                    var st = e.Argument.ToString();
                    try
                    {
                        // This runs on a worker thread, so SearchTask must not touch bound
                        // collections or properties.
                        e.Result = SearchTask(st);
                    }
                    catch (Exception ex)
                    {
                        // Exceptions become the result instead of propagating, so the completion
                        // handler tells success from failure by the result's type.
                        e.Result = ex;
                    }
                };
            bw.RunWorkerCompleted +=
                (sender, e) =>
                {
                    try
                    {
                        // Results are applied only when SearchTask returns a List<T>. Any other
                        // IList<T> type, such as an array, is neither a list nor an exception
                        // here, so Entities is left as it was.
                        var entities = e.Result as List<T>;
                        if (entities != null)
                        {
                            // Entities is cleared and refilled in place, and an empty result list
                            // leaves it empty.
                            _entities.Clear();
                            entities.ForEach(_entities.Add);
                        }
                        else
                        {
                            var ex = e.Result as Exception;
                            if (ex != null)
                            {
                                // The full exception is logged, while only its message is shown,
                                // in an error box captioned "Database Unavailable".
                                _logger.Error(ex);
                                _messageBoxService.Show(String.Format("There was an error searching for the entities: {0}", ex.Message), "Database Unavailable", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                        }
                    }
                    finally
                    {
                        // This runs in finally so the busy state and the search lock are released
                        // even if updating Entities or showing the box throws.
                        StatusText = "Ready";
                        IsBusy = false;
                        m_searchInProgress = false;
                    }
                };
            // The call returns immediately; all further work happens in DoWork and then the
            // completion handler.
            bw.RunWorkerAsync(searchText);
        }

        /// <summary>
        /// SearchTask protected method.
        /// </summary>
        /// <param name="searchText">string</param>
        /// <returns>IList&lt;T&gt;</returns>
        protected abstract IList<T> SearchTask(string searchText);
    }
}

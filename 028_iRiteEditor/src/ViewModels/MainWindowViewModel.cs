/*
 * Gives the main window's key bindings the ribbon's commands. Each property reads through to the
 * injected ribbon view model on every access. The ribbon caches its commands, so a shortcut and
 * the matching ribbon button run the same RelayCommand instance. This class holds no command state
 * of its own.
 */
using System;
using GalaSoft.MvvmLight.Command;
using log4net;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels
{
    /// <summary>
    /// The main window's keyboard commands: the same requests as the ribbon's buttons.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase, IMainWindowViewModel
    {
        private readonly ILog _logger;
        private readonly IRibbonControlViewModel _ribbon;

        public MainWindowViewModel(ILog logger, IRibbonControlViewModel ribbon)
        {
            // Both dependencies are checked when the container builds the view model, so a missing
            // registration fails there and not on the first key press.
            if (logger == null)
                throw new ArgumentNullException("logger", "logger is null.");
            if (ribbon == null)
                throw new ArgumentNullException("ribbon", "ribbon is null.");
            _logger = logger;
            _ribbon = ribbon;
        }

        /// <summary>
        /// These are read on each binding access. The ribbon builds each command on first read and
        /// returns that cached instance afterwards.
        /// </summary>
        public RelayCommand NewDocumentCommand { get { return _ribbon.NewDocumentCommand; } }
        public RelayCommand OpenDocumentCommand { get { return _ribbon.OpenDocumentCommand; } }
        public RelayCommand SaveDocumentCommand { get { return _ribbon.SaveDocumentCommand; } }
        public RelayCommand GoToLineCommand { get { return _ribbon.GoToLineCommand; } }
        public RelayCommand FindCommand { get { return _ribbon.FindCommand; } }
        public RelayCommand FindPreviousCommand { get { return _ribbon.FindPreviousCommand; } }
        public RelayCommand FindNextCommand { get { return _ribbon.FindNextCommand; } }
        public RelayCommand FindReplaceCommand { get { return _ribbon.FindReplaceCommand; } }
        public RelayCommand FindInFilesCommand { get { return _ribbon.FindInFilesCommand; } }
        public RelayCommand CommentCommand { get { return _ribbon.CommentCommand; } }
        public RelayCommand CompileCommand { get { return _ribbon.CompileCommand; } }
        public RelayCommand SendToIndicatorCommand { get { return _ribbon.SendToIndicatorCommand; } }
    }
}

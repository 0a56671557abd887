/*
 * Shows the progress of sending a file to an indicator. Each SendToIndicatorMessage from the
 * messenger updates the bound FileName and Progress, and the end marker closes the dialog instead.
 */
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Messages;
using iRiteEditor.Models;
using log4net;
using EVTADOR.Windows.Wpf.ViewModels;
using System;

namespace iRiteEditor.ViewModels
{
    public class DownloadDialogViewModel : ViewModelBase, IDownloadDialogViewModel
    {
        private ILog _logger;

        public DownloadDialogViewModel(ILog logger, IMessenger messenger)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "logger is null.");
            }
            if (messenger == null)
            {
                throw new ArgumentNullException("messenger", "messenger is null.");
            }
            _logger = logger;
            // Registers this instance as the recipient, so every SendToIndicatorMessage sent
            // through this messenger reaches SendToIndicator.
            messenger.Register<SendToIndicatorMessage>(this, SendToIndicator);
        }

        private void SendToIndicator(SendToIndicatorMessage msg)
        {
            // The comparison is ordinal and exact-case. The end marker only closes the dialog, so
            // the last file name and progress stay as they were.
            if (string.CompareOrdinal(msg.Content, @"SEND_TO_INDICATOR_END") == 0)
            {
                Close();
                return;
            }
            FileName = msg.FilePath;
            Progress = msg.Progress;
        }

        public string FileName
        {
            get { return GetValue(() => FileName); }
            private set { SetValue(() => FileName, value); }
        }

        public string Progress
        {
            get { return GetValue(() => Progress); }
            private set
            {
                SetValue(() => Progress, value);
                OnPropertyChanged(@"Progress");
            }
        }
    }
}

/*
 * Dialog bound to an IDownloadDialogViewModel taken from its DataContext. It closes whenever the
 * view model raises RequestClose. It shows the text of any SendToIndicatorMessage that carries an
 * error in a message box owned by this window. While the window is closing, it calls Cleanup on
 * the view model.
 */
using System.ComponentModel;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Messages;
using EVTADOR.Windows.Wpf.Views;

namespace iRiteEditor.Views
{
    /// <summary>
    /// Interaction logic for DownloadDialog.xaml
    /// </summary>
    public partial class DownloadDialog : WindowBase
    {
        #region ctor

        public DownloadDialog(IMessenger messenger) {
            InitializeComponent();

            var viewModel = (ViewModels.IDownloadDialogViewModel) DataContext;

            viewModel.RequestClose += Close;

            messenger.Register<SendToIndicatorMessage>(
                this,
                msg => {
                    // Messages with a null or empty Error show nothing.
                    if (!string.IsNullOrEmpty(msg.Error)) {
                        MessageBox.Show(this, msg.Error, "iRite Editor");
                    }
                });
        }

        #endregion

        #region WindowBase

        private void WindowBase_Closing(object sender, CancelEventArgs e) {
            var viewModel = (ViewModels.IDownloadDialogViewModel) DataContext;
            viewModel.Cleanup();
        }
        #endregion
    }
}

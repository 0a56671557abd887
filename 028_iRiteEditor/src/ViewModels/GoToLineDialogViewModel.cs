using System;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Messages;
using log4net;
using EVTADOR.Data.Entities.Base;
using EVTADOR.Support.Security;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels
{
	///<summary>
	/// Go To Line Dialog
	///</summary>
	public class GoToLineDialogViewModel : ViewModelBase, IGoToLineDialogViewModel
	{
		// Fields
		private readonly IMessenger _messenger;
		private RelayCommand _closeButtonCommand;
		private ILog _logger;
		private RelayCommand _okButtonCommand;
		private IWindowsPrincipal _principal;

		/// <summary>
		/// Initializes a new instance of the <see cref="GoToLineDialogViewModel"/> class.
		/// </summary>
		/// <param name="logger">The logger.</param>
		/// <param name="messenger">The messenger.</param>
		/// <param name="principal">The security principal.</param>
		public GoToLineDialogViewModel(ILog logger, IMessenger messenger, IWindowsPrincipal principal)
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
			// Kept as a field because, unlike the find dialog, this dialog sends through the
			// injected messenger and not Messenger.Default.
			_messenger = messenger;
			_principal = principal;
		}

		#region Button Commands

		///<summary>
		/// Ok Command
		///</summary>
		public RelayCommand OkButtonCommand
		{
			get
			{
				return _okButtonCommand ?? (_okButtonCommand =
					new RelayCommand(() =>
						{
							// The number is sent as typed, with no range check; the receiver must
							// handle zero, negative or out-of-range lines.
							_messenger.Send(new RibbonMessages(LineNumber, "GOTOLINE"));
							Close();
						}));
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

		///<summary>
		/// The data for the Line Number TextBox
		///</summary>
		public int LineNumber
		{
			get;
			set;
		}
	}
}

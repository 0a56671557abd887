using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Models.Settings;
using log4net;
using EVTADOR.Data.Entities.Base;
using EVTADOR.Support.Security;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels
{
	///<summary>
	/// Editor Program Settings
	///</summary>
	public class ProgramSettingsDialogViewModel : ViewModelBase, IProgramSettingsDialogViewModel
	{
		// Fields
		private readonly IProgramSettings _settings;
		private RelayCommand _closeButtonCommand;
		private ILog _logger;
		private readonly IMessenger _messenger;
		private RelayCommand _okButtonCommand;
		private IWindowsPrincipal _principal;
		private readonly ObservableCollection<SettingsTopic> _topics;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProgramSettingsDialogViewModel"/> class.
		/// </summary>
		/// <param name="logger">The logger.</param>
		/// <param name="messenger">The messenger.</param>
		/// <param name="principal">The security principal.</param>
		/// <param name="settings">The program settings.</param>
		public ProgramSettingsDialogViewModel(ILog logger,
											  IMessenger messenger,
											  IWindowsPrincipal principal,
											  IProgramSettings settings)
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

			// Set up properties.
			_logger = logger;
			_messenger = messenger;
			_principal = principal;
			_settings = settings;
			// Loads the stored settings first, so the dialog edits current values and Close can
			// restore them by loading again.
			_settings.Load();

			// Each topic sends its own notification when chosen; the names shown in the list and
			// the message strings must match what the views listen for.
			_topics = new ObservableCollection<SettingsTopic>
			          	{
			          		new SettingsTopic("Themes",
			          		                  () => _messenger.Send(new NotificationMessage(this, "SHOW_THEME_SETTINGS"))),
			          		new SettingsTopic("Font and Colors",
											  () => _messenger.Send(new NotificationMessage(this, "SHOW_FONT_SETTINGS"))),
							new SettingsTopic("Tabs and Margins",
											  () => _messenger.Send(new NotificationMessage(this, "SHOW_TABS_MARGIN_SETTINGS"))),
							new SettingsTopic("Communications",
											  () => _messenger.Send(new NotificationMessage(this, "SHOW_COMMUNICATION_SETTINGS")))
			          	};
		}

		/// <summary>
		/// Gets the collection of Settings Topics.
		/// </summary>
		/// <value>The topics.</value>
		public IEnumerable<SettingsTopic> Topics
		{
			get
			{
				return _topics;
			}
		}

		/// <summary>
		/// Gets or sets the currently selected topic.
		/// </summary>
		/// <value>The selected topic.</value>
		public SettingsTopic SelectedTopic
		{
			get
			{
				return GetValue(() => SelectedTopic);
			}
			set
			{
				SetValue(() => SelectedTopic, value);
				// Every new selection shows that topic's page; setting null would throw in
				// LoadTopicView.
				LoadTopicView();
			}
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
							// Save Program Settings on Disk
							_settings.Save();

							// Notify access to settings
							_messenger.Send(new NotificationMessage("SUBMIT_SETTINGS"));
							// Save comes before SUBMIT_SETTINGS, so listeners that respond to the
							// notice find the new values already on disk. OK is allowed only while
							// the settings report valid.
							Close();
						},
					                 () => _settings.IsValid));
			}
		}

		///<summary>
		/// Close Command
		///</summary>
		public RelayCommand CloseButtonCommand
		{
			get
			{
				return _closeButtonCommand ?? (_closeButtonCommand =
					new RelayCommand(() =>
					                 	{
											// Restore Program Settings from Disk
					                 		_settings.Load();
					                 		// Cancelling reloads from disk, which drops any edits
					                 		// made through the topic pages.
					                 		Close();
					                 	}));
			}
		}
		#endregion

		#region Non-Exposable Methods

		/// <summary>
		/// Loads the topic view.
		/// </summary>
		private void LoadTopicView()
		{
			SelectedTopic.DisplayUI();
		}
		#endregion
	}
}

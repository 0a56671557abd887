using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Messages;
using iRiteEditor.Models.Projects;
using iRiteEditor.Models.Settings;
using log4net;
using Microsoft.Win32;
using EVTADOR.Data.Entities.Base;
using EVTADOR.Support.Security;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels
{
	///<summary>
	/// Project Explorer View's ViewModel
	///</summary>
	public class ProjectControlViewModel : ViewModelBase, IProjectControlViewModel
	{
		// Fields
		private readonly ILog _logger;
		private readonly IMessenger _messenger;
		private readonly IWindowsPrincipal _principal;
		private readonly IProjectFactory _projectFactory;
		private readonly IProgramSettings _settings;
		private IProject _project;
		private bool _isProject;
		private readonly ObservableCollection<IProject> _projects;
		private RelayCommand _addToProjectCommand;
		private RelayCommand<ProjectFile> _removeFromProjectCommand;
		private RelayCommand<ProjectFile> _openDocumentFromProjectCommand;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectControlViewModel"/> class.
		/// </summary>
		/// <param name="logger"> logger </param>
		/// <param name="messenger"> messenger </param>
		/// <param name="principal"> principal </param>
		/// <param name="projectFactory"> project factory object. </param>
		/// <param name="settings"> settings program. </param>
		public ProjectControlViewModel(ILog logger, IMessenger messenger, IWindowsPrincipal principal, IProjectFactory projectFactory, IProgramSettings settings)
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
			if (projectFactory == null)
			{
				throw new ArgumentNullException("projectFactory", "projectFactory is null.");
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
			_projectFactory = projectFactory;
			_projects = new ObservableCollection<IProject>();

			// Every RibbonMessages notification reaches this view model; those it does not
			// recognise are ignored.
			_messenger.Register<RibbonMessages>(this, InterpretMessage);
			_messenger.Register<SubmitProjectSettingsMessage>(this, SubmitProjectSettings);
		}

		/// <summary>
		/// This is process separate messages for ribbon, explorer, and main window
		/// </summary>
		/// <param name="msg">The MSG.</param>
		private void InterpretMessage(RibbonMessages msg)
		{
			if (string.CompareOrdinal(msg.Notification, "NEW_PROJECT") == 0)
			{
				NewProject();
			}
			else if (string.CompareOrdinal(msg.Notification, "OPEN_PROJECT") == 0)
			{
				OpenProject();
			}
			else if (string.CompareOrdinal(msg.Notification, "CLOSE_PROJECT") == 0)
			{
				CloseProject();
			}
			else if (string.CompareOrdinal(msg.Notification, "SAVE_PROJECT") == 0)
			{
				SaveProject();
			}
			else if (string.CompareOrdinal(msg.Notification, "SAVE_PROJECT_AS") == 0)
			{
				SaveProjectAs();
			}
			else if (string.CompareOrdinal(msg.Notification, "PROJECT_SETTINGS") == 0)
			{
				// The project count, not _isProject, decides whether a project exists here.
				if (_projects.Count > 0)
				{
					_messenger.Send(new ShowProjectSettingsDialogMessage(_project.Settings));
				}
				else
				{
					_messenger.Send(new ErrorMessage("Please Start a New or Open a Project"));
				}
			}
			else if (string.CompareOrdinal(msg.Notification, "VIEW_PROJECT_PANE") == 0)
			{
				// This toggle is not saved to disk; only the ProjectPaneVisibility setter calls
				// SaveUISettings.
				_settings.ProjectPaneVisibility = !_settings.ProjectPaneVisibility;
				OnPropertyChanged("ProjectPaneVisibility");
			}
		}
		
		// Process Message to change Settings
		private void SubmitProjectSettings(SubmitProjectSettingsMessage msg)
		{
			// Assumes a project is open; with none, _project is null and this throws.
			_project.Settings = msg.Settings;
		}

		// File Operation
		private void NewProject()
		{
			// Only one project is allowed at a time; a second New gives an error instead.
			if (_projects.Count == 0)
			{
				_project = _projectFactory.CreateProject();
				_projects.Add(_project);
				_settings.ProjectPaneVisibility = true;
				_isProject = true;
				OnPropertyChanged("ProjectPaneVisibility");
				OnPropertyChanged("IsProject");
			}
			else
			{
				_messenger.Send(new ErrorMessage("Please Close Project First"));
			}
		}
		private void OpenProject()
		{
			// Only Open New Project if Another One is Not Opened
			if (!_isProject)
			{
				// Prompt for file specification
				var dlg = new OpenFileDialog { Filter = "iRite Project Files (.rpj)|*.rpj|All Files (*.*)|*.*" };
				// Generate Dialog box with filter out *.rpj files
				bool? result = dlg.ShowDialog();
				// Is file chosen ?
				if (result == true && _projects.Count == 0)
				{
					_project = _projectFactory.CreateProject();
					_project.FileName = dlg.FileName;
					
					// Read each line of the file into a string array. Each element
					// of the array is one line of the file.
					string[] lines = File.ReadAllLines(dlg.FileName);
	
					_project.OpenProject(lines);
					_projects.Add(_project);
					_settings.ProjectPaneVisibility = true;
					_isProject = true;
					OnPropertyChanged("ProjectPaneVisibility");
					OnPropertyChanged("IsProject");
				}
			}
			else
			{
				_messenger.Send(new ErrorMessage("Please Close Project First"));
			}
		}
		private void CloseProject()
		{
			// _project still holds the closed project after this; the commands below rely on
			// _isProject or the list count to gate use, so the IsProject change is raised.
			_projects.Clear();
			_isProject = false;
			OnPropertyChanged("IsProject");
		}
		private void SaveProject()
		{
			// If no project is opened then pass thru with out doing anything
			if(_isProject)
			{
				// if project exists in disk then save
				if(_project.FileName != null)
				{
					_project.SaveProject(_project.FileName);
				}
				else //otherwise of new project do save as, so can get a file name to save it.
				{
					SaveProjectAs();
				}
			}
		}
		private void SaveProjectAs()
		{
			if(_isProject)
			{
				var dlg = new SaveFileDialog
						  {
							  FileName = Path.GetFileName(_project.FileName),
							  Filter = "iRite Project Files (.rpj)|*.rpj|All Files (*.*)|*.*"
						  };
				bool? result = dlg.ShowDialog();

				if (result == true)
				{
					// The save path is not stored back into FileName here, so whether a later Save
					// uses it depends on SaveProject.
					_project.SaveProject(dlg.FileName);
				}
			}
		}

		///<summary>
		/// The open project, if any
		///</summary>
		public IProject Project
		{
			get
			{
				return _project;
			}
		}

		///<summary>
		/// The collection of opened projects
		///</summary>
		public IEnumerable<IProject> Projects
		{
			get
			{
				return _projects;
			}
		}
		/// <summary>
		/// No change notification is raised for this property, so bindings see only its first
		/// value.
		/// </summary>
		public Visibility ProjectReady
		{
			get
			{
				if(!_isProject)
				{
					return Visibility.Hidden;
				}

				return Visibility.Visible;
			}
		}
		public bool IsProject
		{
			get
			{
				return _isProject;
			}
		}

		#region Button Commands

		///<summary>
		/// The Add File command
		///</summary>
		public RelayCommand AddToProjectCommand
		{
			get
			{
				return _addToProjectCommand ?? (_addToProjectCommand =
					new RelayCommand(() =>
						{
							// Prompt for file specification
							var dlg = new OpenFileDialog
							                {
							                    Filter = "iRite Source Files (.src)|*.src|iRite Include Files (.iri)|*.iri|All Files (*.*)|*.*"
							                };
							// Generate Dialog box with filter for source and include files
							bool? result = dlg.ShowDialog();
							// Is file chosen ?
							if (result == true)
							{
								// Runs without checking that a project is open; it relies on the
								// view enabling it only when IsProject is true.
								_project.AddFile(dlg.FileName);
							}
						}));
			}
		}

		///<summary>
		/// The Remove From Project command
		///</summary>
		public RelayCommand<ProjectFile> RemoveFromProjectCommand
		{
			get
			{
				return _removeFromProjectCommand ?? (_removeFromProjectCommand =
					new RelayCommand<ProjectFile>(file =>
						{
							if (file != null)
							{
								_project.RemoveFile(file);
							}
						}));
			}
		}

		///<summary>
		/// The Open Document From Project command
		///</summary>
		public RelayCommand<ProjectFile> OpenDocumentFromProjectCommand
		{
			get
			{
				return _openDocumentFromProjectCommand ?? (_openDocumentFromProjectCommand =
					new RelayCommand<ProjectFile>(file => _messenger.Send(new RibbonMessages(file.Path, "OPEN_FILE"))));
			}
		}
		#endregion

		///<summary>
		/// Project Pane Visibility
		///</summary>
		public bool ProjectPaneVisibility
		{
			get
			{
				return _settings.ProjectPaneVisibility;
			}
			set
			{
				_settings.ProjectPaneVisibility = value;
				_settings.SaveUISettings();
			}
		}
	}
}

/*
 * Drives the compile output pane. It stores the result lines from each CompileResultMessage and
 * shows or hides the pane when VIEW_OUTPUT_PANE or COMPILE arrives. Pane visibility lives in the
 * shared program settings rather than in this object. Activating a result line turns it into an
 * OPEN_FILE_GOTO_LINE request.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using iRiteEditor.Messages;
using iRiteEditor.Models.Settings;
using log4net;
using EVTADOR.Data.Entities.Base;
using EVTADOR.Support.Security;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels
{
	///<summary>
	/// Compile Output
	///</summary>
	public class OutputResultsViewModel : ViewModelBase, IOutputResultsViewModel
	{
		// Fields
		private ILog _logger;
		private IMessenger _messenger;
		private IProgramSettings _settings;
		private IEnumerable<string> _compileResults;
		private RelayCommand<string> _goToCompileErrorCommand;

		/// <summary>
		/// Initializes a new instance of the <see cref="OutputResultsViewModel"/> class.
		/// </summary>
		/// <param name="logger">The logger.</param>
		/// <param name="messenger">The messenger.</param>
		/// <param name="settings">The program settings.</param>
		public OutputResultsViewModel(ILog logger, IMessenger messenger, IProgramSettings settings)
		{
			_logger = logger;
			_messenger = messenger;
			_settings = settings;
			// Both handlers are bound to this instance for as long as the registrations last.
			_messenger.Register<CompileResultMessage>(this, RetrieveOutputResults);
			_messenger.Register<RibbonMessages>(this, InterpretMessage);
		}

		private void InterpretMessage(RibbonMessages msg)
		{
			if(string.CompareOrdinal(msg.Notification, "VIEW_OUTPUT_PANE") == 0)
			{
				// VIEW_OUTPUT_PANE flips visibility, while COMPILE below always opens the pane.
				// Both write the settings directly, so unlike the property setter these paths do
				// not call SaveUISettings.
				_settings.OutputPaneVisibility = !_settings.OutputPaneVisibility;
				OnPropertyChanged("OutputPaneVisibility");
			}
			else if(string.CompareOrdinal(msg.Notification, "COMPILE") == 0)
			{
				_settings.OutputPaneVisibility = true;
				OnPropertyChanged("OutputPaneVisibility");
			}
		}
		private void RetrieveOutputResults(CompileResultMessage msg)
		{
			// The whole sequence is replaced, not appended to, and then the binding is told to
			// re-read it.
			_compileResults = msg.CompileResults;
			OnPropertyChanged("CompileResults");
		}

		///<summary>
		/// OutputPaneVisibility
		///</summary>
		public bool OutputPaneVisibility
		{
			get
			{
				return _settings.OutputPaneVisibility;
			}
			set
			{
				_settings.OutputPaneVisibility = value;
				_settings.SaveUISettings();
			}
		}

		///<summary>
		/// The collection of results from compile action
		///</summary>
		public IEnumerable<string> CompileResults
		{
			get
			{
				return _compileResults;
			}
		}

		///<summary>
		/// Command to open document that has compile error
		///</summary>
		public RelayCommand<string> GoToCompileErrorCommand
		{
			get
			{
				return _goToCompileErrorCommand ?? (_goToCompileErrorCommand =
					new RelayCommand<string>(output => 
						{
							// Lines starting with "*" are skipped. Any other line must hold at
							// least four ':'-separated fields, and the third must parse as an int.
							if (!output.StartsWith("*"))
							{
								var values = output.Split(':');
								string file = string.Format("{0}:{1}", values[0], values[1]);
							
								string line = values[2];
								string col = values[3];
						
								_messenger.Send(new RibbonMessages(file, int.Parse(line), "OPEN_FILE_GOTO_LINE"));
							}
						}));
			}
		}
	}
}

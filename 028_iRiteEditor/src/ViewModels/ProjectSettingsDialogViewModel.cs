/*
 * Backs a project settings dialog by editing an IProjectSettings object in place and exchanging it
 * with other parts of the program over the messenger. A ProjectSettingsMessage received after
 * construction loads include paths, indicator, preprocessor flag and target version into the
 * dialog. The bound properties read and write the settings object directly, and the add and remove
 * commands change its include path collection. The OK command sends that same settings object in a
 * SubmitProjectSettingsMessage and then closes, while the close command only closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using log4net;

using Microsoft.Practices.ObjectBuilder2;

using iRiteEditor.Messages;
using iRiteEditor.Models.Projects;
using iRiteEditor.Models.Projects.Settings;
using iRiteEditor.Models.Projects.Settings.IndicatorTargets;
using iRiteEditor.Models.Projects.Settings.TargetVersions;

using EVTADOR.Support.Security;
using EVTADOR.Windows.Wpf.ViewModels;

namespace iRiteEditor.ViewModels
{
  /// <summary>
  /// ProjectSettingsDialog ViewModel
  /// </summary>
  public class ProjectSettingsDialogViewModel : ViewModelBase,IProjectSettingsDialogViewModel
  {
    #region Fields
    private readonly ILog m_logger;
    private readonly IProjectSettings m_settings;
    private readonly IMessenger m_messenger;
    private readonly IWindowsPrincipal m_principal;
    private readonly ObservableCollection<ITargetVersion> m_targetVersions;

    private FolderPath m_selectedIncludePath;
    private ITargetVersion m_selectedTargetVersion;

    private RelayCommand m_addPathCommand;
    private RelayCommand m_removePathCommand;
    private RelayCommand m_okButtonCommand;
    private RelayCommand m_closeButtonCommand;
    #endregion      


    #region Constructors
    /// <summary>
    /// Throws ArgumentNullException for whichever argument is null, checked before any field is
    /// assigned.
    /// </summary>
    public ProjectSettingsDialogViewModel(ILog logger, IMessenger messenger, IWindowsPrincipal principal, IProjectSettings settings)
    {
      if (logger == null)
        throw new ArgumentNullException("logger", "logger is null.");
      if (messenger == null)
        throw new ArgumentNullException("messenger", "messenger is null.");
      if (principal == null)
        throw new ArgumentNullException("principal", "principal is null.");
      if (settings == null)
        throw new ArgumentNullException("settings", "settings is null.");

      m_logger = logger;
      m_messenger = messenger;
      m_principal = principal;
      m_settings = settings;

      // The selectable target versions are fixed here to a single Version_2_0 instance.
      var versions = new[]
      {
        new Version_2_0() as ITargetVersion
      };

      m_targetVersions = new ObservableCollection<ITargetVersion>(versions);

      // Registers this instance as recipient, so the handler runs each time a
      // ProjectSettingsMessage is sent.
      m_messenger.Register<ProjectSettingsMessage>(this, msg =>
      {
        // Copies the paths into a new collection, so later adds and removes change this copy
        // rather than the message's own collection.
        var includePaths = new ObservableCollection<FolderPath>();
        msg.Settings.IncludePaths.ForEach(includePaths.Add);
        m_settings.IncludePaths = includePaths;
        // These values go through the property setters, which raise change notifications; the
        // include paths were assigned directly on m_settings, so their notification is raised by
        // hand below.
        IndicatorTarget = msg.Settings.Indicator;
        PreProcessorChecked = msg.Settings.Preprocessor;
        SelectedTargetVersion = msg.Settings.TargetVersion;
        OnPropertyChanged("IncludesPaths");
      }
      );
    }
    #endregion

    #region Properties
    /// <summary>
    /// Lists every value of the Indicator enum, built again on each read, as the choices for
    /// IndicatorTarget.
    /// </summary>
    public Array IndicatorTargets
    {
      get { return Enum.GetValues(typeof(Indicator)); }
    }

    /// <summary>
    /// Exposes m_settings.IncludePaths directly; change notifications elsewhere use this exact
    /// name, "IncludesPaths".
    /// </summary>
    public IEnumerable<FolderPath> IncludesPaths
    {
      get
      {
        return m_settings.IncludePaths;
      }
    }

    public IEnumerable<ITargetVersion> TargetVersions
    {
      get
      {
        return m_targetVersions;
      }
    }

    public FolderPath SelectedIncludePath
    {
      get { return m_selectedIncludePath; }
      set
      {
        m_selectedIncludePath = value;
        OnPropertyChanged("PreProcessorChecked");
      }
    }

    /// <summary>
    /// Reads and writes straight through to m_settings, so changes land in the settings object at
    /// once.
    /// </summary>
    public Boolean PreProcessorChecked
    {
      get
      {
        return m_settings.Preprocessor;
      }
      set
      {
        m_settings.Preprocessor = value;
        OnPropertyChanged("PreProcessorChecked");
      }
    }

    public Indicator IndicatorTarget
    {
      get
      {
        return m_settings.Indicator;
      }
      set
      {
        m_settings.Indicator = value;
        OnPropertyChanged("IndicatorTarget");
      }
    }

    /// <summary>
    /// Kept in this view model's own field and raised by name for bindings.
    /// </summary>
    public ITargetVersion SelectedTargetVersion
    {
      get
      {
        return m_selectedTargetVersion;
      }
      set
      {
        m_selectedTargetVersion = value;
        OnPropertyChanged("SelectedTargetVersion");
      }
    }
    #endregion

    #region Commands
    /// <summary>
    /// Built on first read and cached, so every binding gets the same command instance.
    /// </summary>
    public RelayCommand AddPathCommand
    {
      get
      {
        if (m_addPathCommand == null)
        {
          m_addPathCommand = new RelayCommand(() =>
          {
            var dialog = new System.Windows.Forms.FolderBrowserDialog();
            // Nothing changes when the folder browser is cancelled; on OK the chosen folder is
            // appended as a new FolderPath.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              m_settings.IncludePaths.Add(new FolderPath(dialog.SelectedPath));

              OnPropertyChanged("IncludesPaths");
            }
          });
        }
        return m_addPathCommand;
      }
    }

    public RelayCommand RemovePathCommand
    {
      get
      {
        if (m_removePathCommand == null)
        {
          m_removePathCommand = new RelayCommand(() =>
          {
            // Removes whichever path is currently selected in the list.
            m_settings.IncludePaths.Remove(m_selectedIncludePath);
            OnPropertyChanged("IncludesPaths");
          });
        }
        return m_removePathCommand;
      }
    }

    public RelayCommand OkButtonCommand
    {
      get
      {
        if (m_okButtonCommand == null)
        {
          m_okButtonCommand = new RelayCommand(() =>
          {
            // Sends the settings object itself, so the receiver sees every edit made in the dialog
            // before it closes.
            m_messenger.Send(new SubmitProjectSettingsMessage(m_settings));

            Close();
          });
        }
        return m_okButtonCommand;
      }
    }

    public RelayCommand CloseButtonCommand
    {
      get
      {
        // Same lazy caching as the other commands; this one closes without sending a submit
        // message.
        return m_closeButtonCommand ?? (m_closeButtonCommand = new RelayCommand(Close));
      }
    }

    #endregion
  }
}

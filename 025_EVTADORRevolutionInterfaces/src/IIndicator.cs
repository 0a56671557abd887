using System;
using System.Windows.Forms;
using System.Collections;


namespace EVTADOR.Revolution.Interfaces
{
    /// <summary>
    /// Interface into the configuration file.
    /// </summary>
    /// <remarks>
    /// The IIndicator interface is designed to allow the Revolution user interface to be
    /// completely independent of indicator specifics.
    /// For example, Revolution can call Upload(), without knowing anything about the indicator's
    /// protocol or what tabs are present.   This allows one configuration file (.rli) to work
    /// with many indicator models (all machines with a given instrument type).   For example,
    /// PS ITS configuration works with IQ 350, 510, 510XT, 590, 591XT, and 6300.
    ///</remarks>
    public interface IIndicator 
	{
        /// <summary>
        /// Indicates that a Stream Mode check should be skipped when uploading.
        /// </summary>
        bool IgnoreStreamCheck {get;}
        /// <summary>
        /// IsDirty gates save prompts; IsNew means no file name exists yet, so Save() needs a
        /// filename.
        /// </summary>
        bool IsDirty {get;}
        bool IsNew{get;}
        /// <summary>
        /// Control that the host places in its child area to show the indicator tabs.
        /// </summary>
        Control UserInterfaceControl {get;}
        string CurrentFilename {get;}
        /// <summary>
        /// Command sent after connecting, and the pattern its reply must match, to confirm the
        /// right indicator is attached.
        /// </summary>
        string CommVerifyCommand {get;}
        string CommVerifyPattern {get;}
        string SoftwareRevision {get;}
        /// <summary>
        /// ModelNumber and SoftwareRevision describe the indicator the file targets.
        /// </summary>
        int ModelNumber {get;}
        string HelpFilePath{get;}

        /// <summary>
        /// Save() writes to CurrentFilename; Save(filename) writes to the given path.
        /// </summary>
        bool Save();
		bool Save(string filename);
        bool Load(string filename);
		/// <summary>
		/// Import reads a file in another format, where Load expects this tool's own configuration
		/// file.
		/// </summary>
		bool Import(string filename);
        /// <summary>
        /// Converts the text returned by a full data dump into the current settings.
        /// </summary>
        void Convert(string dumpAllData);
        /// <summary>
        /// Upload sends settings to the indicator; DownloadAll reads them back and pushes each
        /// failure onto errorStack.
        /// </summary>
        void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete);
        void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete);
		/// <summary>
		/// Checked before sending settings, since the indicator accepts configuration only in
		/// config mode.
		/// </summary>
		bool IsInConfigMode(IIndicatorComm indicatorComm);
		/// <summary>
		/// Runs after a link is made; returning false means the attached indicator does not fit
		/// this file.
		/// </summary>
		bool PostConnectVerification(IIndicatorComm IndicatorComm);

		/// <summary>
		/// LoadError may be raised while Load runs, before it returns.
		/// </summary>
		event LoadErrorEventHandler LoadError;
		event ChildObjectChangeEventHandler ChildObjectChange;
    }
}

/*
 * Arguments and handler type for IIndicator.LoadError. Each event reports one LoadErrors kind and
 * carries a public Continue field that handlers can assign.
 */
using System;

namespace EVTADOR.Revolution.Interfaces
{
	public class LoadErrorEventArgs : System.EventArgs 
	{
		public bool Continue;
		public LoadErrors ErrorType;
	}

	public enum LoadErrors
	{
		AssemblyVersion, IndicatorVersion, IndicatorType, HashValue,
		FileContainsNewerVersion, FileIsCurrent, FileMarkedForUpgrade, FileOpenedSuccessfully
	}

	public delegate void LoadErrorEventHandler(object sender, LoadErrorEventArgs e);
}

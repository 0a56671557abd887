namespace EVTADOR.Revolution.Interfaces
{
	/// <summary>
	/// Interface to provide tab persistence of data to be saved in the configuration file (.rli) file.
	/// </summary>
	public interface IChildCustomPersist
	{
		/// <summary>
		/// Called when the indicator wants to save this tab's data.
        /// The tab should return the space delimited data to be saved.
		/// </summary>
		string CustomSave();
  		    
		/// <summary>
  		/// Called when the indicator wants to load the tab's data.
		/// </summary>
		/// <param name="dataString">Space delimited data provided at the time this tab's data was saved.</param>
		/// <returns>True if the data was loaded correctly</returns>
		bool CustomLoad(string dataString);
	}
}

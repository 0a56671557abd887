namespace EVTADOR.Revolution.Interfaces
{
	/// <summary>
	/// IIndicator2 provides a single Initialize method to reduce the burden on assemlby upgrades.
	/// IIndicator2 replaces SetIndicatorPointer(), SetParentPointer(), and SetNavHost() with one function.
	/// 	When each of SetIndicatorPointer(), SetParentPointer(), and SetNavHost() would be called,  setting an IIndicator pointer or parent pointer as null would cause no action to be taken.  
	/// 	To preserve this behavior, Initialize() will only set the pointer if the value is not null.  
	/// 	Revolution will send null pointers as appropriate based on what PROCESS is being run (typically dual PHU Setup).
	/// </summary>
	public interface IIndicator2 : IIndicator
	{
		/// <summary>
		/// Null arguments are skipped, so a call with null leaves the pointer already set
		/// unchanged.
		/// </summary>
		void Initialize(System.Windows.Forms.Form parentForm, INavigationHost navigationHost, System.Windows.Forms.Control childHost);
		/// <summary>
		/// Firmware read from the attached indicator, which can differ from SoftwareRevision in the
		/// file.
		/// </summary>
		string FirmwareRevision{get;set;}
	}
}

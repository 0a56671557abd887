namespace EVTADOR.Revolution.Interfaces
{
	/// <summary>
	/// Implemented by indicators that reload calibration data on leaving setup.
	/// </summary>
	public interface IReloadDefaults
	{
		/// <summary>
		/// Revolution will call this method on exit from setup, giving the indicator an opportunity to reload the current calibration data into the active indicator.
		/// </summary>
		void ReloadDefaults();
	}
}

namespace EVTADOR.Revolution.Interfaces
{
	/// <summary>
	/// Interface to the Scale Wizard.
	/// </summary>
	public interface IScaleWizard
	{
		/// <summary>
		/// Show runs the scale wizard, as IBatchWizard.Show does for batches.
		/// </summary>
		void Show();
	}
}

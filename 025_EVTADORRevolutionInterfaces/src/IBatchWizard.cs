namespace EVTADOR.Revolution.Interfaces
{
	/// <summary>
	/// Interface to the Batch Wizard.
	/// </summary>
	public interface IBatchWizard
	{
		/// <summary>
		/// Show runs the wizard; any communication it needs is obtained by the wizard itself.
		/// </summary>
		void Show();
	}
}

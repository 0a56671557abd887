namespace EVTADOR.Data.Entities.Base
{
	/// <summary>
	/// An object that can tell whether its current values pass its rules.
	/// </summary>
	public interface IIsValid
	{
		bool IsValid { get; }
	}
}

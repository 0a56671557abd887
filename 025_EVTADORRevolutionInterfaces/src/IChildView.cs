/*
 * Lets a caller switch a child to one of the four ChildViewType values.
 */
namespace EVTADOR.Revolution.Interfaces
{
	public interface IChildView
	{
		void SetView(ChildViewType newView);
	}
}

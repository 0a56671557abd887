/*
 * Picks the builder for a host: an INavigationHost gets a NavigationBuilderNew, and anything else,
 * null included, throws ArgumentException.
 */
namespace EVTADOR.Revolution.revqube2.v311
{
	public sealed class NavigationBuilderFactory
	{
		private NavigationBuilderFactory()
		{}

		public static NavigationBuilder Create(object o)
		{
			if (o is EVTADOR.Revolution.Interfaces.INavigationHost)
			{
				return new NavigationBuilderNew((EVTADOR.Revolution.Interfaces.INavigationHost)o);
			}
			throw(new System.ArgumentException("Invalid type"));
		}
	}
}

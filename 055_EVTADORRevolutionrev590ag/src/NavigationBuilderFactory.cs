using System;

namespace EVTADOR.Revolution.rev590ag
{
	/// <summary>
	/// This class acts as a factory for creating the proper type of NavigationBuilder based on type.
	/// </summary>
	public sealed class NavigationBuilderFactory
	{
		private NavigationBuilderFactory()
		{
		}

		/// <summary>
		/// Accepts only an INavigationHost; null or any other type throws ArgumentException.
		/// </summary>
		public static NavigationBuilder Create(object o)
		{
			if(o is EVTADOR.Revolution.Interfaces.INavigationHost)
			{
				return new NavigationBuilderNew((EVTADOR.Revolution.Interfaces.INavigationHost)o);
			}
			throw new ArgumentException("Invalid type");
		}
	}
}

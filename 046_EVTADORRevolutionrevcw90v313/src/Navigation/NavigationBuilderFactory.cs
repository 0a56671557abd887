// From 033_EVTADORRevolutionrev820v314/src/NavigationBuilderFactory.cs, namespace renamed.
using System;
using EVTADOR.Revolution.Interfaces;
namespace EVTADOR.Revolution.revcw90.v313
{
	/// <summary>
	/// Creates the correct type on new style navigation builder.
	/// </summary>
	public sealed class NavigationBuilderFactory
	{
		private NavigationBuilderFactory() { }
		public static NavigationBuilder Create(object o)
		{
            // Only an INavigationHost is accepted; anything else, null included, throws
            // ArgumentException.
            if (o is INavigationHost)
                return new NavigationBuilderNew((INavigationHost)o);
            else
                throw new ArgumentException("Invalid type");
		}
	}
}

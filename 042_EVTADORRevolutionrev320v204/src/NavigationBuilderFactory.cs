// From 047_EVTADORRevolutionrev320isplus/src/NavigationBuilderFactory.cs, namespace renamed: the InterfaceHandler builds the navigation through it and no rev320 part holds it.
using System;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev320.v204
{
	/// <summary>
	/// Summary description for NavigationBuilderFactory.
	/// </summary>
	public sealed class NavigationBuilderFactory
	{
		private NavigationBuilderFactory()
		{
		}

		/// <summary>
		/// Only INavigationHost is supported. Any other object, or null, throws ArgumentException.
		/// </summary>
		public static NavigationBuilder Create(Object o)
		{			
            if(o is INavigationHost)
            {
                return new NavigationBuilderNew((INavigationHost)o);
            }

            throw new ArgumentException("Invalid type");
		}
	}
}

/*
 * Chooses a navigation builder for a host object: any INavigationHost gets a NavigationBuilderNew,
 * and every other argument, including null, throws ArgumentException.
 */
using System;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev320isplus
{
	/// <summary>
	/// Summary description for NavigationBuilderFactory.
	/// </summary>
	public sealed class NavigationBuilderFactory
	{
		private NavigationBuilderFactory()
		{
		}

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

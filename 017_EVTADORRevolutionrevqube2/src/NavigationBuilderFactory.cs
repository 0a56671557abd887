/*
 * Picks a navigation builder for a host object. An INavigationHost gets a NavigationBuilderNew,
 * and anything else, including null, throws ArgumentException.
 */
using System;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube2
{
	public sealed class NavigationBuilderFactory
	{
		private NavigationBuilderFactory()
		{
		}

		public static NavigationBuilder Create( object o )
		{
			if ( o is INavigationHost )
			{
				return new NavigationBuilderNew( o as INavigationHost );
			}

			throw new ArgumentException("Invalid type");
		}
	}
}

/*
 * Returns a NavigationBuilderNew when the argument is an INavigationHost and throws
 * ArgumentException for anything else, including null.
 */
using System;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev682.v114.Navigation
{
	/// <summary>
	/// Summary description for NavigationFactory.
	/// </summary>
	public static class NavigationBuilderFactory
	{
		public static NavigationBuilder Create( object o)
		{
			var host = o as INavigationHost;
			if( null != host)
				return new NavigationBuilderNew( host);

			throw new ArgumentException("Invalid type");
		}
	}
}

// From 066_EVTADORRevolutionrev682v114/src/Navigation/NavigationBuilderFactory.cs (rev682 v1.14's), namespace renamed.
using System;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube3.Navigation
{
	/// <summary>
	/// Summary description for NavigationFactory.
	/// </summary>
	public static class NavigationBuilderFactory
	{
		/// <summary>
		/// Any object is accepted, but only an INavigationHost yields a builder. Anything else,
		/// including null, throws ArgumentException.
		/// </summary>
		public static NavigationBuilder Create( object o)
		{
			var host = o as INavigationHost;
			if( null != host)
				return new NavigationBuilderNew( host);

			throw new ArgumentException("Invalid type");
		}
	}
}

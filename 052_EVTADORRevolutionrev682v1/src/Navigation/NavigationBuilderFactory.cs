/*
 * Creates a NavigationBuilderNew for any object that implements INavigationHost; any other object,
 * or null, makes Create throw ArgumentException.
 */
using System;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v1.Navigation;

namespace EVTADOR.Revolution.rev682.v1.Navigation {
	/// <summary>
	/// Summary description for NavigationBuilderFactory.
	/// </summary>
	public static class NavigationBuilderFactory {
		public static NavigationBuilder Create(object o) {
			INavigationHost navHost = o as INavigationHost;
			if(navHost != null)
				return(new NavigationBuilderNew(navHost));

			throw(new ArgumentException("Invalid type"));
		}
	}
}

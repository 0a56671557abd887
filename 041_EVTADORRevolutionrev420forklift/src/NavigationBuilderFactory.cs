// From 068_EVTADORRevolutionrev420v313/src/NavigationBuilderFactory.cs, namespace renamed.
using System;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev420.forklift
{
	public sealed class NavigationBuilderFactory
	{
		private NavigationBuilderFactory()
		{
		}

		/// <summary>
		/// Returns a NavigationBuilderNew for any INavigationHost; any other object, including
		/// null, gets ArgumentException.
		/// </summary>
		public static NavigationBuilder Create(object o)
		{
			if(o is INavigationHost)
				return new NavigationBuilderNew((INavigationHost)o);


			throw new System.ArgumentException("Invalid type");
		}
	}
}

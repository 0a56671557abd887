namespace EVTADOR.Revolution.rev120plus
{
	using System;

	/// <summary>
	/// StaticClass NavigationBuilderFactory
	/// 
	/// Overview: Constructs and NavigationBuilder based on reflecting
	/// the type passed to it. Although this could be done in InterfaceHander
	/// it makes it easier to add types in the future.
	/// </summary>
	public sealed class NavigationBuilderFactory
	{
		/// <summary>
		/// Private, so the class is used only through Create.
		/// </summary>
		private NavigationBuilderFactory(){}

		/// <summary>
		/// Factory method creates NavigationBuilders
		/// </summary>
		/// <param name="o">Object to reflected as a NavigationBuilder</param>
		/// <returns>NavigationBuilder</returns>
		public static NavigationBuilder Create(object o)
		{
			// Anything else, including null, throws ArgumentException.
			if (o is Revolution.Interfaces.INavigationHost) {
				return new NavigationBuilderNew((Revolution.Interfaces.INavigationHost)o);
			} else {
				throw new ArgumentException ("Invalid type");
			}
		}
	}
}

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280
{
	/// <summary>
	/// Creates a NavigationBuilder based on it's argument.
	/// </summary>
	public sealed class NavigationBuilderFactory
	{
	    /// <summary>
	    /// The private constructor leaves Create as the only entry point.
	    /// </summary>
	    private NavigationBuilderFactory()
	    {
	    }

		/// <summary>
		/// Creates a NavigationBuilder based on the object type.
		/// </summary>
		/// <param name="o">The object to determine parent identity.</param>
		/// <returns>The NavigationBuilder for the given host.</returns>
		public static NavigationBuilder Create(object o)
		{
			// Only an INavigationHost is accepted. Any other object, or null, gets an
			// ArgumentException.
			if (o is INavigationHost)
				return new NavigationBuilderNew((INavigationHost)o);
		    throw new System.ArgumentException("Invalid type");
		}
	}
}

// From 018_EVTADORRevolutionrev710/src/NavigationBuilderFactory.cs, namespace renamed.
using System;

namespace EVTADOR.Revolution.rev810
{
	/// <summary>
	/// Summary description for NavigationBuilderFactory.
	/// </summary>
	public sealed class NavigationBuilderFactory
	{
		#region Constructors
		/// <summary>
		/// The private constructor leaves only the static Create to use.
		/// </summary>
		private NavigationBuilderFactory()
		{
		}
		#endregion Constructors
		#region Public Methods
		/// <summary>
		/// Only an INavigationHost is accepted. Any other object, or null (for which "is" is
		/// false), throws ArgumentException.
		/// </summary>
		public static NavigationBuilder Create( object o )
		{
			if ( o is Interfaces.INavigationHost )
			{
				return new NavigationBuilderNew( (Interfaces.INavigationHost) o );
			}
			throw new ArgumentException( "Invalid type" );
		}
		#endregion Public Methods
	}
}

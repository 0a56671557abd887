using System;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev120
{
	/// <summary>
	/// Summary description for NavigationBuilderFactory.
	/// </summary>
	public sealed class NavigationBuilderFactory
	{
		private NavigationBuilderFactory()
		{

		}

		//---------------------------------------------------------------------
		// F A C T O R Y   M E T H O D
		//---------------------------------------------------------------------

        public static NavigationBuilder Create(Object o)
		{			
			// Only INavigationHost is supported. Null or any other type throws ArgumentException.
			if(o is INavigationHost)				
				return new NavigationBuilderNew((INavigationHost)o);

			throw new ArgumentException("Invalid type");
        }
        
	}  // class NavigationBuilderFactory
}

using System;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revlaserlt
{
    /// <summary>
    /// Factory class for creating NavigationBuilder
    /// </summary>
    /// <remarks>
    /// This class is responsible for creating and returning a NavigationBuilder
    /// object for a navigation host.
    /// </remarks>
    public static class NavigationBuilderFactory
    {
        /// <summary>
        /// Returns the side bar builder for an INavigationHost. Any other object, including null,
        /// throws ArgumentException.
        /// </summary>
        public static NavigationBuilder Create(object o)
        {
            if (o is INavigationHost)
            {
                return new NavigationBuilderNew((INavigationHost)o);
            }

            throw new ArgumentException("Invalid type");
        }
    }
}

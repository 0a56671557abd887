/*
 * Creates a NavigationBuilder from an untyped host: an INavigationHost gets a
 * NavigationBuilderNew, which fills the host at once; anything else, null included, throws
 * ArgumentException.
 */
using System;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex 
{
    /// <summary>
    /// A factory for building navigation objects
    /// </summary>
    public sealed class NavigationBuilderFactory
    {
        /// <summary>
        /// Private constructor, so only the static Create method is used.
        /// </summary>
        private NavigationBuilderFactory()
        {}
        public static NavigationBuilder Create(object o)
        {
            if (o is  INavigationHost)
                return new NavigationBuilderNew((INavigationHost)o);

            throw new ArgumentException("Invalid type");
        }
    }
}

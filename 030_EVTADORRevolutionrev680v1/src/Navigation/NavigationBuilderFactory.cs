/*
 * Picks the navigation builder for a host object: an INavigationHost gets a NavigationBuilderNew,
 * which fills it at once, and any other object, including null, raises ArgumentException.
 */
using System;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev680.v1.Navigation
{
    public static class NavigationBuilderFactory
    {
        public static NavigationBuilder Create(object o)
        {
            // is it new model?
            if( o is INavigationHost )
                return new NavigationBuilderNew((INavigationHost)o);
            
            throw new ArgumentException("Invalid type");
        }
    
    }
}

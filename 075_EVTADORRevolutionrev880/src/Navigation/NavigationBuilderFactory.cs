using System;

namespace EVTADOR.Revolution.rev880.Navigation
{
    public sealed class NavigationBuilderFactory
    {
        // static type - use the create method to request a NavigationBuilder
        private NavigationBuilderFactory()
        {
        }

        // based on the host type create the proper navigation type
        // because this method won't know the host type it accepts an object.  
        // an argument exception is thrown if the type doesn't map
        public static NavigationBuilder Create(object o)
        {
            // Any INavigationHost gets a NavigationBuilderNew; null or any other object fails the
            // type test and throws ArgumentException.
            if (o is EVTADOR.Revolution.Interfaces.INavigationHost)
            {
                return (new NavigationBuilderNew((EVTADOR.Revolution.Interfaces.INavigationHost)o));
            }
            throw new ArgumentException("Invalid type");
        }
    } // public sealed class NavigationBuilderFactory
}

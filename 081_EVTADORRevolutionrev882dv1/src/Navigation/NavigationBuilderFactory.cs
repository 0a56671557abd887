/*
 * Returns a NavigationBuilderNew for any object implementing INavigationHost. Any other object,
 * including null, makes it throw ArgumentException.
 */
#define DETAILED_TRACE

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev882d.v1.Navigation
{
    public static class NavigationBuilderFactory
    {
        public static NavigationBuilder Create(object o)
        {
            INavigationHost host = o as INavigationHost;

            if (host != null)
                return new NavigationBuilderNew(host);
            else
                throw new System.ArgumentException("Invalid type");
        }
    }
}

/*
 * Turns a host object into a navigation builder, returning a NavigationBuilderNew when it
 * implements INavigationHost and throwing ArgumentException otherwise.
 */
using System;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev880.v320.Navigation
{
    public static class NavigationBuilderFactory
    {
        public static NavigationBuilder Create(object o)
        {
            INavigationHost host = o as INavigationHost;

            if (host != null)
            {
                return new NavigationBuilderNew(host);
            }
            else
            {
                throw new ArgumentException("Invalid type");
            }

        }
    }
}

// From 029_EVTADORRevolutionrev880v320/src/Navigation/NavigationBuilderFactory.cs, namespace renamed: the v2 InterfaceHandler creates its navigation through it and no rev882is part holds it.
using System;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev882is.v2.Navigation
{
    public static class NavigationBuilderFactory
    {
        /// <summary>
        /// Only an INavigationHost is accepted; any other object, or null, throws ArgumentException
        /// instead of returning null.
        /// </summary>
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

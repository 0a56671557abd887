/*
 * Builds a NavigationBuilder from any object, but accepts only objects implementing
 * INavigationHost.
 */
namespace EVTADOR.Revolution.rev820.v312
{
    using System;
    using EVTADOR.Revolution.Interfaces;

    public sealed class NavigationBuilderFactory
    {
        private NavigationBuilderFactory() { }

        public static NavigationBuilder Create(object o)
        {
            // Any other type, including null, fails this test and reaches the ArgumentException.
            if (o is INavigationHost)
                return new NavigationBuilderNew((INavigationHost)o);

            throw new ArgumentException("Invalid type");
        }
    }
}

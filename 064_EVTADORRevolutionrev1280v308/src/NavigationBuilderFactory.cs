/*
 * Chooses the navigation builder for a host: an INavigationHost gets a NavigationBuilderNew bound
 * to the indicator, and any other object raises ArgumentException.
 */
using System;

namespace EVTADOR.Revolution.rev1280.v308
{
    public static class NavigationBuilderFactory
    {
        #region Public Methods

        public static NavigationBuilder Create(object o, Indicator indicator)
        {
            if (o is Interfaces.INavigationHost)
            {
                return new NavigationBuilderNew((Interfaces.INavigationHost)o, indicator);
            }

            throw new ArgumentException("Invalid type");
        }

        #endregion Public Methods
    }
}

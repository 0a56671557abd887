using System.Windows.Forms;
using System;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart
{
    /// <summary>
    /// Summary description for NavigationBuilderFactory.
    /// </summary>
    public sealed class NavigationBuilderFactory
    {
        private NavigationBuilderFactory() { }
        public static NavigationBuilder Create(object o)
        {
            if (o is INavigationHost)
            {
                return new NavigationBuilderNew((INavigationHost)o);
            }
            else
            {
                throw new ArgumentException("Invalid type");
            }
        }
    }
}

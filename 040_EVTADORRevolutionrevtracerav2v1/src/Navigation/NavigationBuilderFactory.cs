namespace EVTADOR.Revolution.revtracerav2.v1.Navigation
{
    public static class NavigationBuilderFactory
    {
        #region method:Create

        /// <summary>
        /// Creates a navigation builder depending on the type of the passed object.
        /// </summary>
        /// <param name="o">The object being passed. Currently this should be an INavigationHost.</param>
        /// <returns></returns>
        public static NavigationBuilder Create(object o)
        {
            // Only an INavigationHost is accepted, and it always yields a NavigationBuilderNew.
            // Null or any other type throws ArgumentException.
            if (o is Interfaces.INavigationHost t)
            {
                return new NavigationBuilderNew(t);
            }
            else
            {
                throw new System.ArgumentException("Invalid type");
            }
        }

        #endregion method:Create
    }
}

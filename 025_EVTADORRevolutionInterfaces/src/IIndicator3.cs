namespace EVTADOR.Revolution.Interfaces
{
    /// <summary>
    /// IIndicator3 adds support for drill-in tabs which require feature flags.
    /// </summary>
    public interface IIndicator3 : IIndicator2
    {
        /// <summary>
        /// featureFlags may be empty; flags turn on drill-in tabs that only some setups use.
        /// </summary>
        void Initialize(System.Windows.Forms.Form parentForm, INavigationHost navigationHost, System.Windows.Forms.Control childHost, params string[] featureFlags);
    }
}

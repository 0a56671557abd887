namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
    /// <summary>
    /// Rebuilds the dependent choices after the selected data field changes.
    /// </summary>
    public interface IDataFieldBinding
    {
        /// <summary>
        /// Updates and returns the same numbers each time it's called because the dropdowns are dynamic.
        /// </summary>
        void DataFieldChanged();
    }
}

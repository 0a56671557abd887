namespace EVTADOR.Revolution.rev1280.v301.Display.Widgets.Converters {
    /// <summary>
    /// Since most widget converters are similar
    /// Converters derived from an after interface WHICH DERIVES FROM THIS
    /// </summary>
    public interface IPropertyConverter {
        /// <summary>
        /// An array of integers that represent the machine readable inputs to a converter
        /// </summary>
        int[] MachineReadables { get; }

        /// <summary>
        /// An array of strings that represent the human readable inputs to a converter
        /// </summary>
        string[] HumanReadables { get; }
    }
}

namespace EVTADOR.Revolution.Library
{
    /// <summary>
    /// Values shared by the program and the indicator modules.
    /// </summary>
    public static class Constants
    {
        /// <summary>Ends every command sent to an indicator.</summary>
        public const string CARRIAGE_RETURN = "\r";

        /// <summary>
        /// Labels of the two lines an exported configuration text carries besides the indicator's
        /// NAME=VALUE lines: the Revolution version that wrote it, and the indicator version. The
        /// modules' import keeps them out of the settings handed to their sections.
        /// </summary>
        public const string RevolutionLabel = "RevolutionVersion";
        public const string IndVersionLabel = "IndicatorVersion";

        /// <summary>
        /// Feature flag (a line of the program's featureflags.txt) that turns on the digital load
        /// cell screens.
        /// </summary>
        public const string DlcEnable = "DlcEnable";
    }
}

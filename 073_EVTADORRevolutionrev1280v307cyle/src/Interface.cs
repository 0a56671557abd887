namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
    /// <summary>
    /// Handlers for the download functionality such as the failed download callback
    /// </summary>
    public delegate bool DownloadErrorHandlerCallback(string failedCmd);

    /// <summary>
    /// None is the first member and therefore the default value of an unset field.
    /// </summary>
    public enum CalSelection
    {
        None,
        Standard,
        Theoretical,
        TempZero
    }

    /// <summary>
    /// An interface for linear calibration functionality such as LinearValues and LinearCounts
    /// </summary>
    public interface ILinearCalibration
    {
        /// <summary>
        /// Each LinearValueN pairs with LinearCountsN by index, giving five value/count points.
        /// Both are held as strings, so parsing is left to the user.
        /// </summary>
        string LinearValue1 { get; set; }

        string LinearValue2 { get; set; }

        string LinearValue3 { get; set; }

        string LinearValue4 { get; set; }

        string LinearValue5 { get; set; }

        string LinearCounts1 { get; set; }

        string LinearCounts2 { get; set; }

        string LinearCounts3 { get; set; }

        string LinearCounts4 { get; set; }

        string LinearCounts5 { get; set; }
    }

    public delegate void FactoryCalibrationControlMeasurePressEventHandler(object sender, System.EventArgs e);

    /// <summary>
    /// eNONE is last, so the default value of this enum is eFMT2, not eNONE.
    /// </summary>
    public enum eTicketType
    {
        eFMT2,
        eFMT3,
        eFMT4,
        eFMT5,
        eFMT6,
        eNONE
    }
}

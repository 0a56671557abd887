/*
 * Defines a calibration selection enum and a contract for five linear calibration points, each
 * stored as a string value and a string count.
 */
namespace EVTADOR.Revolution.rev1280.v305.cyleDex
{
    using EVTADOR.Revolution;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.Library;

    public enum CalSelection
    {
        /// <summary>
        /// As the first member, None has value 0, so it is the default for an unset field.
        /// </summary>
        None,
        Standard,
        Theoretical,
        TempZero
    }

    public interface ILinearCalibration
    {
        string LinearValue1 { get; set; }

        string LinearValue2 { get; set; }

        string LinearValue3 { get; set; }

        string LinearValue4 { get; set; }

        string LinearValue5 { get; set; }

        /// <summary>
        /// Counts are typed as strings like the values, so converting them to numbers is left to
        /// the code using them.
        /// </summary>
        string LinearCounts1 { get; set; }

        string LinearCounts2 { get; set; }

        string LinearCounts3 { get; set; }

        string LinearCounts4 { get; set; }

        string LinearCounts5 { get; set; }
    }
}

// From 068_EVTADORRevolutionrev420v313/src/ILinearCalibration.cs, namespace renamed.
namespace EVTADOR.Revolution.rev520.v314
{
    /// <summary>
    /// Ten read-write string properties, five values and five counts numbered 1 to 5. The interface
    /// has no logic, so each implementer decides how these strings are stored and parsed.
    /// </summary>
    public interface ILinearCalibration
    {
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
}

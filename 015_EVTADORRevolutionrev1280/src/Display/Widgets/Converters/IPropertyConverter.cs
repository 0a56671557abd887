/*
 * Exposes integer machine-readable values and human-readable strings as arrays.
 */
namespace EVTADOR.Revolution.rev1280.Display.Widgets.Converters
{
    public interface IPropertyConverter
    {
        int[] MachineReadables { get; }
        string[] HumanReadables { get; }
    }
}

/*
 * Lists the bar graph style codes and their display names as two arrays of the same length; code 1
 * is the only entry, shown as "Basic".
 */
namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets.Converters
{
    public class BargraphStyleConverter : PropertyConverterBase
    {
        public override int[] MachineReadables
        {
            get { return new [] { 1 }; }
        }

        public override string[] HumanReadables
        {
            get { return new [] { "Basic" }; }
        }

    }
}

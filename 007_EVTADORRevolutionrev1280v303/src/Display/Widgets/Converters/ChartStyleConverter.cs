/*
 * Lists chart style codes and names in parallel arrays: code 1 is "Line Chart" and code 2 is "Bar
 * Chart", also exposed as the LINE and BAR constants.
 */
namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets.Converters
{
    public class ChartStyleConverter : PropertyConverterBase
    {
        public const int LINE = 1;
        public const int BAR = 2;

        public override int[] MachineReadables
        {
            get { return new[] { 1, 2 }; }
        }

        public override string[] HumanReadables
        {
            get { return new[] { "Line Chart", "Bar Chart" }; }
        }
    }
}

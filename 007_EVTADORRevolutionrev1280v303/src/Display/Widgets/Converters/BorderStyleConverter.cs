/*
 * Lists border style codes and names in parallel arrays: code 1 is "None" and code 2 is "Fixed
 * Single", also exposed as the NONE and FIXED_SINGLE constants.
 */
namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets.Converters
{
    public class BorderStyleConverter : PropertyConverterBase
    {
        public const int NONE = 1;
        public const int FIXED_SINGLE = 2;

        public override int[] MachineReadables
        {
            get { return new [] { 1, 2 }; }
        }

        public override string[] HumanReadables
        {
            get { return new [] { "None", "Fixed Single" }; }
        }
    }
}

/*
 * Lists bitmap style codes 1, 2 and 3 beside the names "Hopper", "Horizontal Tank" and "Vertical
 * Tank", matched by array position.
 */
namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets.Converters
{
    public class BitmapStyleConverter : PropertyConverterBase
    {
        public override int[] MachineReadables
        {
            get { return new[]{ 1, 2, 3 }; }
        }

        public override string[] HumanReadables
        {
            get { return new[]{ "Hopper", "Horizontal Tank", "Vertical Tank"}; }
        }
    }

}

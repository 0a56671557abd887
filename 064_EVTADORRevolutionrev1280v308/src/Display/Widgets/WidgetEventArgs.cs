/*
 * Immutable event data carrying a click point, the screen it occurred on and a snapping flag, read
 * by widget selection and drag handlers.
 */
using System.Drawing;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
    public class WidgetEventArgs
    {
        public WidgetEventArgs(Point point, int screen, bool isSnapping)
        {
            ClickPoint = point;
            Screen = screen;
            IsSnapping = isSnapping;
        }

        public Point ClickPoint { get; }

        public int Screen { get; }

        public bool IsSnapping { get; }
    }
}

/*
 * Immutable event data for widget mouse and drag events: a click point and a screen number, fixed
 * at construction.
 */
using System.Drawing;

namespace EVTADOR.Revolution.rev1280.v301.Display.Widgets
{
    public class WidgetEventArgs
    {
        private readonly Point m_clickPoint;
        private readonly int m_screen;

        public WidgetEventArgs(Point point, int screen)
        {
            m_clickPoint = point;
            m_screen = screen;
        }

        /// <summary>
        /// Select tests this point against DrawBounds, so it uses the same coordinates, including
        /// Y_OFFSET.
        /// </summary>
        public Point ClickPoint
        {
            get
            {
                return m_clickPoint;
            }
        }

        public int Screen
        {
            get
            {
                return m_screen;
            }
        }
    }
}

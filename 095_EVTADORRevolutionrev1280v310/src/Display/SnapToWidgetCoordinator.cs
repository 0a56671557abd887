/*
 * Helps align a widget that is being dragged or resized with the other widgets on the same screen.
 * Each SnapToWidgetPosition call clears the guide flags and, while the coordinator is active,
 * compares the selected widget with every other widget on the current screen. Left and top edges
 * within the snap zone move the selected widget onto the other edge. Right and bottom edges only
 * mark a guide, and only when they are exactly equal. DrawSnapIndicators later paints the marked
 * guides, so it should run after SnapToWidgetPosition in the same update.
 */
using System.Collections;
using System.Drawing;
using EVTADOR.Revolution.rev1280.v308.Display.Widgets;

namespace EVTADOR.Revolution.rev1280.v308.Display
{
    public class SnapToWidgetCoordinator
    {
        /// <summary>
        /// The snap zone uses strict comparisons, so edges 1 to 4 pixels apart snap and edges 5 or
        /// more apart do not.
        /// </summary>
        private const int SNAP_ZONE_SIZE = 5;

        /// <summary>
        /// Starts inactive, so no snapping happens until Activate is called.
        /// </summary>
        private bool m_isActive = false;

        private bool m_drawBottomIndicator;
        private bool m_drawLeftIndicator;
        private bool m_drawRightIndicator;
        private bool m_drawTopIndicator;
        private int m_snapBottomPosition;
        private int m_snapLeftPosition;
        private int m_snapRightPosition;
        private int m_snapTopPosition;

        public void DrawSnapIndicators(Graphics graphics)
        {
            DrawLeftIndicator(graphics);

            DrawRightIndicator(graphics);

            DrawTopIndicator(graphics);

            DrawBottomIndicator(graphics);
        }

        private void DrawBottomIndicator(Graphics graphics)
        {
            if (m_drawBottomIndicator)
            {
                // Positions are stored in client-area coordinates. Adding the title bar height
                // converts them to form coordinates, so a bottom edge at 100 draws at y = 142 on
                // either display.
                graphics.DrawLine(Pens.Black, 
                    0, 
                    m_snapBottomPosition + DisplayRepository.GetInstance().TitleBarHeight, 
                    DisplayRepository.GetInstance().ScreenWidth, 
                    m_snapBottomPosition + DisplayRepository.GetInstance().TitleBarHeight);
            }
        }

        private void DrawTopIndicator(Graphics graphics)
        {
            if (m_drawTopIndicator)
            {
                graphics.DrawLine(Pens.Black, 
                    0, 
                    m_snapTopPosition + DisplayRepository.GetInstance().TitleBarHeight, 
                    DisplayRepository.GetInstance().ScreenWidth, 
                    m_snapTopPosition + DisplayRepository.GetInstance().TitleBarHeight);
            }
        }

        private void DrawRightIndicator(Graphics graphics)
        {
            if (m_drawRightIndicator)
            {
                // Vertical guides run from the title bar's bottom to the client area's end; on the
                // 7-inch display that is y = 42 to 42 + 384 = 426.
                graphics.DrawLine(Pens.Black, 
                    m_snapRightPosition, 
                    DisplayRepository.GetInstance().TitleBarHeight, 
                    m_snapRightPosition, 
                    DisplayRepository.GetInstance().ClientAreaHeight + DisplayRepository.GetInstance().TitleBarHeight);
            }
        }

        private void DrawLeftIndicator(Graphics graphics)
        {
            if (m_drawLeftIndicator)
            {
                graphics.DrawLine(Pens.Black, 
                    m_snapLeftPosition, 
                    DisplayRepository.GetInstance().TitleBarHeight, 
                    m_snapLeftPosition, 
                    DisplayRepository.GetInstance().ClientAreaHeight + DisplayRepository.GetInstance().TitleBarHeight);
            }
        }

        public void SnapToWidgetPosition(IWidget selectedWidget, WidgetCollection widgets, int currentScreen)
        {
            // The flags are cleared first, so a guide shows only while the current call still
            // finds an aligned edge.
            ResetSnapState();

            // Resizing is checked before moving. If a widget reports both at once, SnapWidget runs
            // twice against the already adjusted position.
            SnapOnResizing(selectedWidget, widgets, currentScreen);

            SnapOnMoving(selectedWidget, widgets, currentScreen);

        }

        private void SnapOnMoving(IWidget selectedWidget, IEnumerable widgets, int currentScreen)
        {
            if (selectedWidget.Moving && m_isActive)
            {
                SnapWidget(selectedWidget, widgets, currentScreen);
            }
        }

        private void SnapOnResizing(IWidget selectedWidget, IEnumerable widgets, int currentScreen)
        {
            var resizeableWidget = selectedWidget as IResizableWidget;
            if (resizeableWidget != null && resizeableWidget.IsResizing && m_isActive)
            {
                SnapWidget(selectedWidget, widgets, currentScreen);
            }
        }

        private void SnapWidget(IWidget selectedWidget, IEnumerable widgets, int currentScreen)
        {
            // The foreach casts each item to WidgetData, so the collection must hold only
            // WidgetData items or the cast throws.
            foreach (WidgetData widget in widgets)
            {
                // Skips the selected widget itself, so it can never snap to its own edges.
                if (widget.Widget.Equals(selectedWidget)) continue;

                if (widget.Widget.Screen !=  currentScreen) continue;

                SnapLeft(selectedWidget, widget);

                SnapRight(selectedWidget, widget);

                SnapTop(selectedWidget, widget);

                SnapBottom(selectedWidget, widget);
            }
        }

        private void SnapBottom(IWidget selectedWidget, WidgetData widget)
        {
            if (widget.Widget.Bottom == selectedWidget.Bottom)
            {
                m_snapBottomPosition = widget.Widget.Bottom;
                m_drawBottomIndicator = true;
            }
        }

        private void SnapTop(IWidget selectedWidget, WidgetData widget)
        {
            // For example, with the selected Top at 102 and another widget's Top at 99, the test
            // 99 > 97 and 99 < 107 holds and the selected widget moves to Top 99. Later widgets in
            // the loop compare against this new Top, so the last match wins.
            if (widget.Widget.Top > selectedWidget.Top - SNAP_ZONE_SIZE  && widget.Widget.Top < selectedWidget.Top + SNAP_ZONE_SIZE)
            {
                SnapWidgetToTop(selectedWidget, widget);

                // The guide position is read after the move, so it equals the other widget's edge.
                m_snapTopPosition = selectedWidget.Top;
                m_drawTopIndicator = true;
            }
        }

        private static void SnapWidgetToTop(IWidget selectedWidget, WidgetData widget)
        {
            selectedWidget.Top = widget.Widget.Top;
        }

        private void SnapRight(IWidget selectedWidget, WidgetData widget)
        {
            if (widget.Widget.Right == selectedWidget.Right)
            {
                m_snapRightPosition = widget.Widget.Right;
                m_drawRightIndicator = true;
            }
        }

        private void SnapLeft(IWidget selectedWidget, WidgetData widget)
        {
            if (widget.Widget.Left > selectedWidget.Left - SNAP_ZONE_SIZE && widget.Widget.Left < selectedWidget.Left + SNAP_ZONE_SIZE)
            {
                SnapWidgetToLeft(selectedWidget, widget);

                m_snapLeftPosition = selectedWidget.Left;
                m_drawLeftIndicator = true;
            }
        }

        private static void SnapWidgetToLeft(IWidget selectedWidget, WidgetData widget)
        {
            selectedWidget.Left = widget.Widget.Left;
        }

        /// <summary>
        /// Only turns snapping on. Guides appear on the next SnapToWidgetPosition call.
        /// </summary>
        public void Activate()
        {
            m_isActive = true;
        }

        public void Deactivate()
        {
            // Clears the flags before turning snapping off, so IsSnapping reports false at once
            // and no stale guides are drawn.
            ResetSnapState();
            m_isActive = false;
        }

        private void ResetSnapState()
        {
            m_drawLeftIndicator = false;
            m_drawRightIndicator = false;
            m_drawTopIndicator = false;
            m_drawBottomIndicator = false;
        }

        /// <summary>
        /// True when any of the four guides was marked by the last SnapToWidgetPosition call.
        /// </summary>
        public bool IsSnapping { get { return m_drawBottomIndicator || m_drawTopIndicator || m_drawLeftIndicator || m_drawRightIndicator; } }
    }
}

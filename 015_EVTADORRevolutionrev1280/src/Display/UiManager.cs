using System;
using EVTADOR.Revolution.rev1280.Display.Widgets;
using System.Drawing;

namespace EVTADOR.Revolution.rev1280.Display
{
    /// <summary>
    /// Class to hold all UI related methods. These have previously been kept in partial classes.
    /// </summary>
    public class UiManager
    {
        #region Fields
        /// <summary>
        /// Set through IsMouseUp. While it is true, CheckSnapToWidget clears every snap flag and
        /// snaps nothing, even when a widget still reports that it is moving or resizing.
        /// </summary>
        private bool m_mouseUp;

        /// <summary>
        /// Snap positions are in widget coordinates. Only the vertical ones are drawn with the 42
        /// pixel offset added.
        /// </summary>
        private int m_snapBottom;
        private int m_snapLeft;
        /// <summary>
        /// Each flag decides whether its guide line is drawn. CheckSnapToWidget clears all four at
        /// the start of every call, so a guide only survives while its match still holds.
        /// </summary>
        private bool m_snappingBottom;
        private bool m_snappingLeft;
        private bool m_snappingRight;
        private bool m_snappingTop;
        private int m_snapRight;
        private int m_snapTop;
        #endregion
        #region Methods
        /// <summary>
        /// Draw the markers for a widget to snap to
        /// </summary>
        /// <param name="graphics"></param>
        public void DrawSnapToWidget(Graphics graphics)
        {
            // Vertical guides run from y 42 to y 357. The x value is used as is, with no offset,
            // because only vertical positions are offset by 42.
            if (m_snappingLeft)
                graphics.DrawLine(System.Drawing.Pens.Black, m_snapLeft, 42, m_snapLeft, 357);

            if (m_snappingRight)
                graphics.DrawLine(System.Drawing.Pens.Black, m_snapRight, 42, m_snapRight, 357);

            // Horizontal guides span x 0 to 800. Widget Top and Bottom are shifted down by 42, so
            // a widget at Top 10 draws its guide at y 52.
            if (m_snappingTop)
                graphics.DrawLine(System.Drawing.Pens.Black, 0, m_snapTop + 42, 800, m_snapTop + 42);

            if (m_snappingBottom)
                graphics.DrawLine(System.Drawing.Pens.Black, 0, m_snapBottom + 42, 800, m_snapBottom + 42);
        }

        /// <summary>
        /// Check to see if a widget is moving or resizing. Then work out if there are any other widgets that need snapping to.
        /// </summary>
        /// <param name="selectedWidget"></param>
        /// <param name="widgets"></param>
        public void CheckSnapToWidget(IWidget selectedWidget, WidgetCollection widgets)
        {

            // Clear the flags first so a guide from an earlier drag is not drawn once the widgets
            // no longer line up.
            m_snappingLeft = false;
            m_snappingRight = false;
            m_snappingTop = false;
            m_snappingBottom = false;

            // Only widgets that implement IResizableWidget can take the resize path. Any other
            // widget can still snap through the Moving check further down.
            IResizableWidget resizable;
            // Check if widget is resizing
            if ((resizable = selectedWidget as IResizableWidget) != null && resizable.IsResizing && !m_mouseUp)
            {
                // Every other widget is tested in turn. When several are within range, the last
                // one enumerated decides the final snapped position.
                foreach (WidgetData widget in widgets)
                {
                    // Dont check against selected widget, but check if it should snap to any others.
                    if (!widget.Widget.Equals(selectedWidget))
                    {

                        // Left snaps when the two edges are less than 5 apart, so the tolerance is
                        // plus or minus 4. For example, Left 103 snaps to 100, but Left 105 does
                        // not.
                        if (widget.Widget.Left > selectedWidget.Left - 5 && widget.Widget.Left < selectedWidget.Left + 5)
                        {
                            // Moving Left here changes the values used in the Top test below and
                            // the edge tests for the widgets that follow.
                            selectedWidget.Left = widget.Widget.Left;
                            m_snapLeft = selectedWidget.Left;
                            m_snappingLeft = true;
                        }

                        // Right and Bottom are never moved. They only light a guide when they
                        // already match exactly, so those guides appear only on a pixel-exact
                        // match.
                        if (widget.Widget.Right == selectedWidget.Right)
                        {
                            m_snapRight = widget.Widget.Right;
                            m_snappingRight = true;
                        }

                        // Top uses the same plus or minus 4 window as Left and also moves the
                        // widget.
                        if (widget.Widget.Top > selectedWidget.Top - 5 && widget.Widget.Top < selectedWidget.Top + 5)
                        {
                            selectedWidget.Top = widget.Widget.Top;
                            m_snapTop = selectedWidget.Top;
                            m_snappingTop = true;
                        }

                        if (widget.Widget.Bottom == selectedWidget.Bottom)
                        {
                            m_snapBottom = widget.Widget.Bottom;
                            m_snappingBottom = true;
                        }
                    }
                }
            }


            // Check if the widget is moving
            if (selectedWidget.Moving && !m_mouseUp)
            {
                // The move path repeats the resize checks exactly. When a widget is both resizing
                // and moving, both passes run, and the second one sees the positions left by the
                // first.
                foreach (WidgetData widget in widgets)
                {
                    if (!widget.Widget.Equals(selectedWidget))
                    {
                        if (widget.Widget.Left > selectedWidget.Left - 5 && widget.Widget.Left < selectedWidget.Left + 5)
                        {
                            selectedWidget.Left = widget.Widget.Left;
                            m_snapLeft = selectedWidget.Left;
                            m_snappingLeft = true;
                        }

                        if (widget.Widget.Right == selectedWidget.Right)
                        {
                            m_snapRight = widget.Widget.Right;
                            m_snappingRight = true;
                        }

                        if (widget.Widget.Top > selectedWidget.Top - 5 && widget.Widget.Top < selectedWidget.Top + 5)
                        {
                            selectedWidget.Top = widget.Widget.Top;
                            m_snapTop = selectedWidget.Top;
                            m_snappingTop = true;
                        }

                        if (widget.Widget.Bottom == selectedWidget.Bottom)
                        {
                            m_snapBottom = widget.Widget.Bottom;
                            m_snappingBottom = true;
                        }
                    }
                }
            }
            
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set the screen to snap left
        /// </summary>
        public bool IsSnappingLeft
        {
            // These setters only write the flag. CheckSnapToWidget overwrites all four on its next
            // call, so a value set here lasts only until then.
            set { m_snappingLeft = value; }
        }

        /// <summary>
        /// Set the screen to snap right
        /// </summary>
        public bool IsSnappingRight
        {
            set { m_snappingRight = value; }
        }

        /// <summary>
        /// set the screen to snap top
        /// </summary>
        public bool IsSnappingTop
        {
            set { m_snappingTop = value; }
        }

        /// <summary>
        /// set the screen to snap bottom
        /// </summary>
        public bool IsSnappingBottom
        {
            set { m_snappingBottom = value; }
        }

        /// <summary>
        /// Set whether the mouse button is let go
        /// </summary>
        public bool IsMouseUp
        {
            // Set this to true on mouse release so that later snap checks stop adjusting the
            // widget.
            set { m_mouseUp = value; }
        }
        #endregion
    }
}

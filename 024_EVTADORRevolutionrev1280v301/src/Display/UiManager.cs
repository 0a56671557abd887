/*
 * Tracks and draws alignment guides while a widget is dragged or resized on the display editor.
 * CheckSnapToWidget compares the selected widget with every other widget in a WidgetCollection. It
 * pulls the selected widget's left and top edges onto nearby edges and records each matching edge
 * in a flag and coordinate pair. DrawSnapToWidget then paints a line for every flag that is set.
 * The caller must set IsMouseUp before checking, because a released mouse stops all snapping. The
 * IsSnapping setters let the caller clear guides between checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.rev1280.v301.Display.Widgets;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v301.Display
{
    public class UiManager
    {
        /// <summary>
        /// Set through IsMouseUp; while it is true, CheckSnapToWidget only clears the four flags
        /// and never moves the widget or records a guide.
        /// </summary>
        private bool m_mouseUp;

        /// <summary>
        /// Guide coordinates are meaningful only while the matching m_snapping flag is set.
        /// Clearing a flag leaves the old value in place, and DrawSnapToWidget then ignores it.
        /// </summary>
        private int m_snapBottom;
        private int m_snapLeft;

        private bool m_snappingBottom;
        private bool m_snappingLeft;
        private bool m_snappingRight;
        private bool m_snappingTop;

        private int m_snapRight;
        private int m_snapTop;

        /// <summary>
        /// Draws one black guide per set flag. Left and right guides are vertical lines from y 42
        /// to y 357 at the stored x. Top and bottom guides span x 0 to 800 at the stored y shifted
        /// down by 42, so those values are kept 42 pixels above where they are drawn.
        /// </summary>
        public void DrawSnapToWidget( Graphics graphics )
        {
            if( m_snappingLeft )
            {
                graphics.DrawLine( Pens.Black, m_snapLeft, 42, m_snapLeft, 357 );
            }

            if( m_snappingRight )
            {
                graphics.DrawLine( Pens.Black, m_snapRight, 42, m_snapRight, 357 );
            }

            if( m_snappingTop )
            {
                graphics.DrawLine( Pens.Black, 0, m_snapTop + 42, 800, m_snapTop + 42 );
            }

            if( m_snappingBottom )
            {
                graphics.DrawLine( Pens.Black, 0, m_snapBottom + 42, 800, m_snapBottom + 42 );
            }
        }

        /// <summary>
        /// Flags are reset first, so a guide shown after the last call disappears unless a match is
        /// found again. Left and top snap when the other edge lies strictly within 4 pixels: with
        /// selected Left 103 and other Left 100, the test 98 &lt; 100 &lt; 108 holds and Left
        /// becomes 100, while other Left 98 fails because 98 &gt; 98 is false. Right and bottom
        /// only record a guide on exact equality and never move the widget.
        /// </summary>
        public void CheckSnapToWidget( IWidget selectedWidget, WidgetCollection widgets )
        {
            m_snappingLeft = false;
            m_snappingRight = false;
            m_snappingTop = false;
            m_snappingBottom = false;

            var resizableWidget = selectedWidget as IResizableWidget;
            if( resizableWidget != null && ( resizableWidget.IsResizing && !m_mouseUp ) )
            {
                foreach( WidgetData widgetData in widgets )
                {
                    if( !widgetData.Widget.Equals( selectedWidget ) )
                    {
                        if( widgetData.Widget.Left > ( selectedWidget.Left - 5 ) 
                            && widgetData.Widget.Left < ( selectedWidget.Left + 5 ) )
                        {
                            // Moving the edge changes selectedWidget.Left, so later widgets in the
                            // loop are compared against the snapped value, and the last match in
                            // enumeration order wins.
                            selectedWidget.Left = widgetData.Widget.Left;

                            m_snapLeft = selectedWidget.Left;
                            m_snappingLeft = true;
                        }

                        if( widgetData.Widget.Right == selectedWidget.Right )
                        {
                            m_snapRight = widgetData.Widget.Right;
                            m_snappingRight = true;
                        }

                        if( widgetData.Widget.Top > ( selectedWidget.Top - 5 ) 
                            && widgetData.Widget.Top < ( selectedWidget.Top + 5 ) )
                        {
                            selectedWidget.Top = widgetData.Widget.Top;

                            m_snapTop = selectedWidget.Top;
                            m_snappingTop = true;
                        }

                        if( widgetData.Widget.Bottom == selectedWidget.Bottom )
                        {
                            m_snapBottom = widgetData.Widget.Bottom;
                            m_snappingBottom = true;
                        }
                    }
                }
            }

            // Runs the same tests as the resize pass. When a widget is both resizing and moving,
            // both passes run, and the second starts from the position the first one already
            // snapped.
            if( selectedWidget.Moving && !m_mouseUp )
            {
                foreach( WidgetData widgetData in widgets )
                {
                    if( !widgetData.Widget.Equals( selectedWidget ) )
                    {
                        if( widgetData.Widget.Left > ( selectedWidget.Left - 5 ) 
                            && widgetData.Widget.Left < ( selectedWidget.Left + 5 ) )
                        {
                            selectedWidget.Left = widgetData.Widget.Left;

                            m_snapLeft = selectedWidget.Left;
                            m_snappingLeft = true;
                        }
                        if( widgetData.Widget.Right == selectedWidget.Right )
                        {
                            m_snapRight = widgetData.Widget.Right;
                            m_snappingRight = true;
                        }
                        if( widgetData.Widget.Top > ( selectedWidget.Top - 5 ) 
                            && widgetData.Widget.Top < ( selectedWidget.Top + 5 ) )
                        {
                            selectedWidget.Top = widgetData.Widget.Top;

                            m_snapTop = selectedWidget.Top;
                            m_snappingTop = true;
                        }
                        if( widgetData.Widget.Bottom == selectedWidget.Bottom )
                        {
                            m_snapBottom = widgetData.Widget.Bottom;
                            m_snappingBottom = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// These properties have setters only, so the caller can clear a guide without rerunning
        /// CheckSnapToWidget.
        /// </summary>
        public bool IsSnappingLeft
        {
            set { m_snappingLeft = value; }
        }

        public bool IsSnappingRight
        {
            set { m_snappingRight = value; }
        }

        public bool IsSnappingTop
        {
            set { m_snappingTop = value; }
        }

        public bool IsSnappingBottom
        {
            set { m_snappingBottom = value; }
        }

        public bool IsMouseUp
        {
            set { m_mouseUp = value; }
        }
    }
}

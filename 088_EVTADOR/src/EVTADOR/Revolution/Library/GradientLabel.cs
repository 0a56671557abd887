/*
 * Draws a Label with an optional linear gradient background and an optional one-pixel coloured
 * border, then lets the base Label paint its text over them. Each property setter stores its value
 * and calls Invalidate, so the next OnPaint uses the new setting. By default the border is drawn
 * in the system highlight colour, the gradient is off, and Direction holds Horizontal, the zero
 * value of LinearGradientMode.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;

namespace EVTADOR.Revolution.Library
{
    public class GradientLabel : Label
    {
        private static readonly log4net.ILog m_logger =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        Color _borderColor = SystemColors.Highlight;
        Color _leftColor = SystemColors.Window;
        Color _rightColor = SystemColors.Control;

        LinearGradientMode _direction;
        bool _enableGradient;
        bool _enableColorBorder = true;

        public GradientLabel()
        {
            // Turns off the Label's own border so it does not overlap the border drawn in OnPaint.
            this.BorderStyle = BorderStyle.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Subtracting one keeps the right and bottom edges of the outline inside the control;
            // for example, a 100x20 label gives a rectangle from 0,0 that is 99 wide and 19 high.
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);

            // When the gradient is off, the label's normal background shows behind the border and
            // text.
            if (_enableGradient)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Colour runs from _leftColor to _rightColor along _direction across rect.
                LinearGradientBrush brush =
                    new LinearGradientBrush(rect, _leftColor, _rightColor, _direction);
                e.Graphics.FillRectangle(brush, rect);
            }

            if (_enableColorBorder)
            {
                e.Graphics.DrawRectangle(new Pen(_borderColor), rect);
            }

            // Called last so the text is drawn on top of the gradient and the border.
            base.OnPaint(e);
        }
        
        public Color ColorLeft
        {
            get
            {
                return _leftColor;
            }

            set
            {
                _leftColor = value;
                this.Invalidate();
            }
        }

        public Color ColorRight
        {
            get
            {
                return _rightColor;
            }

            set
            {
                _rightColor = value;
                this.Invalidate();
            }
        }

        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }

            set
            {
                _borderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets the axis of the gradient, which is only visible while EnableGradient is true.
        /// </summary>
        public LinearGradientMode Direction
        {
            get
            {
                return _direction;
            }

            set
            {
                _direction = value;
                this.Invalidate();
            }
        }

        public bool EnableGradient
        {
            get
            {
                return _enableGradient;
            }

            set
            {
                _enableGradient = value;
                this.Invalidate();
            }
        }

        public bool EnableColorBorder
        {
            get
            {
                return _enableColorBorder;
            }

            set
            {
                _enableColorBorder = value;
                this.Invalidate();
            }
        }
    }
}

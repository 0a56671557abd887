/*
 * A Label that can fill its background with a linear gradient between two colours and draw a
 * one-pixel coloured border, then lets the base Label draw the text over them. The gradient starts
 * off and the border starts on. Every property setter calls Invalidate, so any change repaints at
 * once.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EVTADOR.Windows.Forms
{
	public class GradientLabel : Label
	{
		#region Construction
		public GradientLabel() : base()
		{
			// The built-in border is turned off so that it does not draw alongside the coloured
			// border.
			base.BorderStyle = BorderStyle.None;
		}
		#endregion

		#region Private Members
		private Color _borderColor = SystemColors.Highlight;
		private Color _leftColor = SystemColors.Window;
		private Color _rightColor = SystemColors.Control;
		/// <summary>
		/// Left unset, this is LinearGradientMode.Horizontal, the enum's zero value.
		/// </summary>
		private LinearGradientMode _direction;
		private bool _enableGradient = false;
		private bool _enableColorBorder = true;
		#endregion

		#region Overrides
		protected override void OnPaint(PaintEventArgs e)
		{
			// Width-1 and Height-1 keep DrawRectangle's right and bottom edges inside the control;
			// for example, a 100x20 label gets a border from (0,0) to (99,19).
			Rectangle rect = new Rectangle(
				0,
				0,
				this.Width-1,
				this.Height-1);

			if (_enableGradient)
			{
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				LinearGradientBrush brush = new LinearGradientBrush(rect,
					_leftColor, _rightColor, _direction);
				e.Graphics.FillRectangle(brush,rect);
			}

			if(_enableColorBorder)
			{
				Pen pen = new Pen(_borderColor);
				e.Graphics.DrawRectangle(pen,rect);
			}

			// Called last, so the text is drawn on top of the gradient and border.
			base.OnPaint(e);
		}
		#endregion

		#region Public Members
		public Color LeftColor 
		{ 
			get{ return _leftColor; }
			set
			{
				_leftColor = value;
				this.Invalidate();
			}
		}

		public Color RightColor 
		{ 
			get{ return _rightColor; }
			set
			{
				_rightColor = value;
				this.Invalidate();
			}
		}

		public Color BorderColor 
		{ 
			get{ return _borderColor; }
			set
			{
				_borderColor = value;
				this.Invalidate();
			}
		}

		public LinearGradientMode Direction 
		{ 
			get{ return _direction; }
			set
			{
				_direction = value;
				this.Invalidate();
			}
		}

		public bool EnableGradient
		{
			get{ return _enableGradient; }
			set
			{
				_enableGradient = value;
				this.Invalidate();
			}
		}

		public bool EnableColorBorder
		{
			get{ return _enableColorBorder; }
			set
			{
				_enableColorBorder = value;
				this.Invalidate();
			}
		}
		#endregion
	}
}

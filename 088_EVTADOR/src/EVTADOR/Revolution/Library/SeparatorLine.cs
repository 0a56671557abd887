using System.Windows.Forms;
using System.Drawing;

namespace EVTADOR.Revolution.Library
{
    /// <summary>
    /// Label painted as a horizontal rule: a dark line over a light one in rows 0 and 1, as the
    /// unthemed EVTADOR.Windows.Forms.SeparatorLine draws it.
    /// </summary>
    public class SeparatorLine : Label
    {
        public SeparatorLine() : base()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
            base.BorderStyle = BorderStyle.None;
            base.Text = "";
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, this.Width, 0);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, this.Width, 1);
            base.OnPaint(e);
        }
    }
}

/*
 * A Label that paints a horizontal separator along its top edge in place of text. With UseThemes
 * on in a themed application it draws one line in the current theme's tree-view item border color.
 * Otherwise it draws a dark line over a light line for an etched look. The constructor clears the
 * text and border, and each UseThemes change repaints.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace EVTADOR.Windows.Forms
{
    public class SeparatorLine : Label
    {
        private bool m_useThemes = false;
        private XPThemeManager mgr;

        public SeparatorLine() : base()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint |
                                ControlStyles.DoubleBuffer, true);
            base.BorderStyle = BorderStyle.None;
            base.Text = "";
            mgr = new XPThemeManager(this);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_useThemes && XPThemeManager.IsAppThemed)
            {
                
                // Theme data is opened and closed within each paint, so nothing stays open between
                // paints.
                mgr.OpenThemeData("TREEVIEW");
                Color border = mgr.GetThemeColor((int)TREEVIEW_PARTS.TVP_TREEITEM, (int)TREEITEM_STATES.TREIS_NORMAL, (int)XPThemeManager.Props.BORDERCOL);
                e.Graphics.DrawLine(new Pen(border, 1), 0, 0, this.Width, 0);
                mgr.CloseThemeData();
            }
            else
            {
                // Two adjacent rows, dark on row 0 and light on row 1, form the etched line; the
                // control needs to be at least 2 pixels tall to show both.
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, this.Width, 0);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, this.Width, 1);
            }

            // The base Label paint runs after the lines; the constructor emptied Text, so normally
            // no text is drawn over them.
            base.OnPaint(e);            
        }

        [Category("Behavior"),
         Description("Get/Set if this control uses XP themes to determine colors."),
         DefaultValue(false)]
        public bool UseThemes
        {
            get { return m_useThemes; }
            set 
            { 
                m_useThemes = value;
                this.Invalidate();
            }
        }
    }
}

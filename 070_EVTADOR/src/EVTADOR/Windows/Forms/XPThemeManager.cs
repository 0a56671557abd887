using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace EVTADOR.Windows.Forms
{
    /// <summary>
    /// Draws parts of the current visual style (theme) for a control: open a theme class such as
    /// "PROGRESS" or "TREEVIEW", read a colour or draw a part's background, close it. IsAppThemed is
    /// false where visual styles are off (and under Mono), and the callers then paint plainly.
    /// </summary>
    public class XPThemeManager
    {
        /// <summary>
        /// Theme colour property ids (TMT_ values of uxtheme).
        /// </summary>
        public enum Props
        {
            BORDERCOL = 3801
        }

        private readonly Control m_control;
        private string m_className;

        public XPThemeManager(Control control)
        {
            m_control = control;
        }

        public static bool IsAppThemed
        {
            get { return VisualStyleRenderer.IsSupported; }
        }

        public void OpenThemeData(string className)
        {
            m_className = className;
        }

        public void CloseThemeData()
        {
            m_className = null;
        }

        public Color GetThemeColor(int part, int state, int prop)
        {
            return new VisualStyleRenderer(m_className, part, state).GetColor((ColorProperty)prop);
        }

        public void DrawThemeBackground(Graphics graphics, int part, int state, Rectangle bounds, Rectangle clipRectangle)
        {
            new VisualStyleRenderer(m_className, part, state).DrawBackground(graphics, bounds, clipRectangle);
        }

        /// <summary>
        /// Full path of the current .msstyles file, e.g. ...\Luna.msstyles.
        /// </summary>
        public string GetThemeFileName()
        {
            var fileName = new StringBuilder(260);
            var colorName = new StringBuilder(260);
            NativeMethods.GetCurrentThemeName(fileName, fileName.Capacity, colorName, colorName.Capacity, null, 0);
            return fileName.ToString();
        }

        /// <summary>
        /// Colour scheme of the current theme, e.g. NormalColor or HomeStead.
        /// </summary>
        public string GetThemeColorName()
        {
            return VisualStyleInformation.ColorScheme;
        }

        private static class NativeMethods
        {
            [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
            public static extern int GetCurrentThemeName(StringBuilder pszThemeFileName, int dwMaxNameChars,
                StringBuilder pszColorBuff, int cchMaxColorChars, StringBuilder pszSizeBuff, int cchMaxSizeChars);
        }
    }
}

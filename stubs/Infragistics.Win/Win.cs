// Stand-in for the Infragistics.Win base types (Infragistics Windows Forms, not served): the enums,
// Appearance and UIElement that the program's explorer bar and grid code name. Called members only.
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>A boolean that can also be left at its default.</summary>
    public enum DefaultableBoolean
    {
        Default = 0,
        False = 1,
    }

    /// <summary>Border style of a control's outer element.</summary>
    public enum UIElementBorderStyle
    {
        Default = 0,
    }

    /// <summary>Where an editor shows its spin buttons.</summary>
    public enum SpinButtonDisplayStyle
    {
        OnRight = 1,
    }

    /// <summary>Visual settings of an element; only the image is used.</summary>
    public class Appearance
    {
        private Image m_image;

        internal event System.EventHandler Changed;

        public Image Image
        {
            get { return m_image; }
            set
            {
                m_image = value;
                Changed?.Invoke(this, System.EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A visual element of a control. The main element tracks the element the mouse last entered.
    /// </summary>
    public class UIElement
    {
        public UIElement LastElementEntered { get; internal set; }
    }
}

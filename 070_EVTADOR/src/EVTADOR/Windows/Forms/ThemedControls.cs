using System.Windows.Forms;

namespace EVTADOR.Windows.Forms
{
    // The framework's themed controls: the standard Windows Forms controls, which draw in the
    // current visual style themselves (XPThemeManager holds the theme parts for controls that paint
    // their own). The screens place them as they place the standard controls.

    public class ThemedButton : Button
    {
    }

    public class ThemedCheckBox : CheckBox
    {
    }

    public class ThemedGroupBox : GroupBox
    {
    }

    public class ThemedLabel : Label
    {
    }

    public class ThemedRadioButton : RadioButton
    {
    }

    public class ThemedTabPage : TabPage
    {
    }
}

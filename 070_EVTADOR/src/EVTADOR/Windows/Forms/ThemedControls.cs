using System.Windows.Forms;

namespace EVTADOR.Windows.Forms
{
    // The themed standard controls the module forms place (e.g. a calibration wizard's buttons,
    // labels, option and check boxes): each leaves its drawing to the system's visual style, as
    // FlatStyle.System does, and is otherwise the plain control.

    public class ThemedButton : Button
    {
        public ThemedButton()
        {
            FlatStyle = FlatStyle.System;
        }
    }

    public class ThemedLabel : Label
    {
        public ThemedLabel()
        {
            FlatStyle = FlatStyle.System;
        }
    }

    public class ThemedRadioButton : RadioButton
    {
        public ThemedRadioButton()
        {
            FlatStyle = FlatStyle.System;
        }
    }

    public class ThemedCheckBox : CheckBox
    {
        public ThemedCheckBox()
        {
            FlatStyle = FlatStyle.System;
        }
    }
}

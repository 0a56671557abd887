using System.Windows.Controls;

namespace iRiteEditor.Views.ProgramSettings
{
    /// <summary>
    /// The Themes page of the program settings (colours as #AARRGGBB or a colour name).
    /// </summary>
    public partial class ThemeSettingsControl : UserControl
    {
        public ThemeSettingsControl()
        {
            InitializeComponent();
        }
    }
}

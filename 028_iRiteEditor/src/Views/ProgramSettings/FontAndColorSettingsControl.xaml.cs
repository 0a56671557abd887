using System.Windows.Controls;

namespace iRiteEditor.Views.ProgramSettings
{
    /// <summary>
    /// The Font and Colors page of the program settings (colours as #AARRGGBB or a colour name).
    /// </summary>
    public partial class FontAndColorSettingsControl : UserControl
    {
        public FontAndColorSettingsControl()
        {
            InitializeComponent();
        }
    }
}

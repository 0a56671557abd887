using System.Windows.Controls;

namespace iRiteEditor.Views.ProgramSettings
{
    /// <summary>
    /// The Tabs and Margins page of the program settings (colours as #AARRGGBB or a colour name).
    /// </summary>
    public partial class TabsMarginSettingsControl : UserControl
    {
        public TabsMarginSettingsControl()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace iRiteEditor.Views.ProgramSettings
{
    /// <summary>
    /// The Communications page of the program settings: the link Send to Indicator uses.
    /// </summary>
    public partial class CommunicationSettingsControl : UserControl
    {
        public CommunicationSettingsControl()
        {
            InitializeComponent();
        }
    }
}

/*
 * Project settings message subtype whose constructor only forwards the settings to the base.
 */
using iRiteEditor.Models.Projects.Settings;

namespace iRiteEditor.Messages
{
    public class ShowProjectSettingsDialogMessage : ProjectSettingsMessage
    {
        public ShowProjectSettingsDialogMessage(IProjectSettings settings) : base(settings) { }
    }
}

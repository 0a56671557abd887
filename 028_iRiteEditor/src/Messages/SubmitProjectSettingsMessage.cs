/*
 * Project settings message subtype that adds nothing beyond forwarding the settings to the base.
 */
using iRiteEditor.Models.Projects.Settings;

namespace iRiteEditor.Messages
{
    public class SubmitProjectSettingsMessage : ProjectSettingsMessage
    {
        public SubmitProjectSettingsMessage(IProjectSettings settings) : base(settings) { }
    }
}

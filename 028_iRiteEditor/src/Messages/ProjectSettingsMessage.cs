/*
 * Wraps project settings as message content; Settings returns the same reference that the base
 * exposes as Content, for the derived show and submit messages.
 */
using iRiteEditor.Models.Projects.Settings;

namespace iRiteEditor.Messages
{
    public class ProjectSettingsMessage : GalaSoft.MvvmLight.Messaging.GenericMessage<IProjectSettings>
    {
        private readonly IProjectSettings _settings;

        public ProjectSettingsMessage(IProjectSettings settings)
            : base(settings)
        {
            _settings = settings;
        }

        public IProjectSettings Settings { get { return _settings; } }
    }
}

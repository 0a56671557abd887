/*
 * Send-to-indicator message subtype that only forwards the content, file path and progress.
 */
namespace iRiteEditor.Messages
{
    public class ShowSendToIndicatorDialog : SendToIndicatorMessage
    {
        public ShowSendToIndicatorDialog(string content, string filePath, string progress)
            : base(content, filePath, progress)
        { }
    }
}

/*
 * Reports the stages of a send-to-indicator operation. The content is one of the start, progress
 * or end keys. Depending on the constructor, the message also carries either an error text or a
 * file path with progress text.
 */
using System.IO;

namespace iRiteEditor.Messages
{
    public class SendToIndicatorMessage : GalaSoft.MvvmLight.Messaging.GenericMessage<string>
    {
        public const string SEND_TO_INDICATOR_START = "SEND_TO_INDICATOR_START";

        public const string SEND_TO_INDICATOR_PROGRESS = "SEND_TO_INDICATOR_PROGRESS";

        public const string SEND_TO_INDICATOR_END = "SEND_TO_INDICATOR_END";

        private string _filePath;

        private string _progress;

        private string _error;

        public SendToIndicatorMessage(string content) : base(content) { }

        public SendToIndicatorMessage(string content, string error) : base(content)
        {
            _error = error;
        }

        public SendToIndicatorMessage(string content, string filePath, string progress)
            : base(content)
        {
            _filePath = filePath;
            _progress = progress;
        }

        /// <summary>
        /// The path is reshaped rather than returned as given: the directory and extension are
        /// dropped and "cod" is appended, so "work\main.src" yields "main.cod". With no path set,
        /// the result is ".cod".
        /// </summary>
        public string FilePath { get { return string.Format("{0}.{1}", Path.GetFileNameWithoutExtension(_filePath), "cod"); } }

        public string Progress { get { return _progress; } }

        public string Error { get { return _error; } }
    }
}

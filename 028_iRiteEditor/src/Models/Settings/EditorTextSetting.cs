using System.Windows.Media;
using Infragistics.Documents;

namespace iRiteEditor.Models.Settings
{
    /// <summary>
    /// The colours of one kind of text (keyword, comment, ...) in the editor.
    /// </summary>
    public class EditorTextSetting
    {
        public ClassificationType Type { get; set; }

        public Color Foreground { get; set; }

        public Color Background { get; set; }

        public override string ToString()
        {
            return Type.Name;
        }
    }
}

// Stand-in for Infragistics.Win.EmbeddableEditorBase and EditorWithMask (Infragistics Windows Forms, not
// served): an editor hosted in a grid cell. The stand-in grid edits every cell in a text box, so the
// editor's selection members act on the grid's editing text box. Called members only (024 grid screen).
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>The editor a grid cell is edited with.</summary>
    public abstract class EmbeddableEditorBase
    {
        protected EmbeddableEditorBase()
        {
        }

        /// <summary>The grid whose cell this editor edits right now.</summary>
        internal DataGridView Grid { get; set; }

        private TextBoxBase TextBox => Grid?.EditingControl as TextBoxBase;

        public bool SupportsSelectableText => TextBox != null;

        public int SelectionStart
        {
            get { return TextBox?.SelectionStart ?? 0; }
            set { if (TextBox != null) TextBox.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return TextBox?.SelectionLength ?? 0; }
            set { if (TextBox != null) TextBox.SelectionLength = value; }
        }

        public int TextLength => TextBox?.TextLength ?? 0;

        public string SelectedText
        {
            get { return TextBox?.SelectedText ?? string.Empty; }
            set { if (TextBox != null) TextBox.SelectedText = value; }
        }
    }

    /// <summary>An editor that takes its input through a mask.</summary>
    public class EditorWithMask : EmbeddableEditorBase
    {
        public SpinButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
    }

    /// <summary>The plain text editor a cell uses when its column names no editor.</summary>
    internal class TextEditor : EmbeddableEditorBase
    {
    }
}

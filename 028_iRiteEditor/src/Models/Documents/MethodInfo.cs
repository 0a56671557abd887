using System;

namespace iRiteEditor.Models.Documents
{
    /// <summary>
    /// One entry of the editor's method list: a function, procedure or handler, the globals or the
    /// startup handler, and the lines it spans. Entries sort by their first line.
    /// </summary>
    public class MethodInfo : IComparable<MethodInfo>
    {
        public MethodInfo(string name, int startLine, int stopLine)
        {
            Name = name;
            StartLine = startLine;
            StopLine = stopLine;
        }

        public string Name { get; private set; }

        public int StartLine { get; private set; }

        public int StopLine { get; private set; }

        public int CompareTo(MethodInfo other)
        {
            return StartLine.CompareTo(other.StartLine);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace AxRVTICKETLib
{
    /// <summary>
    /// What one piece of a ticket format is on the grid.
    /// </summary>
    internal enum TicketElementKind
    {
        /// <summary>One printable character, one cell.</summary>
        Text,
        /// <summary>A print code (e.g. &lt;G&gt;, &lt;TI&gt;, &lt;27&gt;) or a raw control character; its cells show the code.</summary>
        Field,
        /// <summary>&lt;SP&gt; or &lt;SPn&gt;: n blank cells.</summary>
        Space,
        /// <summary>&lt;NL&gt; or &lt;NLn&gt;: n line breaks.</summary>
        NewLine,
        /// <summary>&lt;H1&gt; or &lt;H2&gt;: the header format the host hands over through GetHeader.</summary>
        Header
    }

    /// <summary>
    /// A row and column on the ticket grid, both 0-based, ordered as the ticket is read.
    /// </summary>
    internal struct GridPos : IComparable<GridPos>
    {
        public int Row;
        public int Col;

        public GridPos(int row, int col)
        {
            Row = row;
            Col = col;
        }

        public int CompareTo(GridPos other)
        {
            return Row != other.Row ? Row.CompareTo(other.Row) : Col.CompareTo(other.Col);
        }

        public static bool operator <(GridPos a, GridPos b) { return a.CompareTo(b) < 0; }
        public static bool operator >(GridPos a, GridPos b) { return a.CompareTo(b) > 0; }
        public static bool operator <=(GridPos a, GridPos b) { return a.CompareTo(b) <= 0; }
        public static bool operator >=(GridPos a, GridPos b) { return a.CompareTo(b) >= 0; }
        public static bool operator ==(GridPos a, GridPos b) { return a.CompareTo(b) == 0; }
        public static bool operator !=(GridPos a, GridPos b) { return a.CompareTo(b) != 0; }
        public override bool Equals(object obj) { return obj is GridPos && this == (GridPos)obj; }
        public override int GetHashCode() { return Row * 31 + Col; }
    }

    /// <summary>
    /// One cell that an element paints.
    /// </summary>
    internal struct TicketCell
    {
        public int Row;
        public int Col;
        public char Glyph;
        public bool IsField;
    }

    /// <summary>
    /// One piece of the format string: where it stands in the string (Start, Length, so the
    /// string is given back exactly as it came) and where it stands on the grid (From, To, Cells).
    /// </summary>
    internal sealed class TicketElement
    {
        public int Start;
        public int Length;
        public TicketElementKind Kind;
        public int Count;
        public string Glyph;
        public GridPos From;
        public GridPos To;
        public readonly List<TicketCell> Cells = new List<TicketCell>();

        public int End { get { return Start + Length; } }
    }

    /// <summary>
    /// Reads a ticket format string into elements and lays them out on the character grid.
    /// Text stands one character a cell; a print code &lt;...&gt; is one element shown as its code;
    /// &lt;SPn&gt; takes n cells, &lt;NLn&gt; starts n new rows, &lt;H1&gt;/&lt;H2&gt; show the header format.
    /// </summary>
    internal static class TicketFormat
    {
        /// <summary>Longest print code taken as one token, brackets included.</summary>
        private const int MaxTokenLength = 16;

        public static List<TicketElement> Parse(string format)
        {
            var elements = new List<TicketElement>();
            int i = 0;
            while (i < format.Length)
            {
                char c = format[i];
                if (c == '<')
                {
                    int close = format.IndexOf('>', i + 1);
                    if (close > i + 1 && close - i + 1 <= MaxTokenLength && format.IndexOf('<', i + 1, close - i - 1) < 0)
                    {
                        elements.Add(Token(format, i, close - i + 1));
                        i = close + 1;
                        continue;
                    }
                }
                var element = new TicketElement { Start = i, Length = 1, Kind = TicketElementKind.Text, Glyph = c.ToString() };
                if (c < ' ' || c == '\x7f')
                {
                    // A raw control character (e.g. ESC from the printer codes dialog) prints
                    // nothing, so its cells show its code.
                    element.Kind = TicketElementKind.Field;
                    element.Glyph = "<" + ((int)c).ToString(CultureInfo.InvariantCulture) + ">";
                }
                elements.Add(element);
                i++;
            }
            return elements;
        }

        private static TicketElement Token(string format, int start, int length)
        {
            string token = format.Substring(start, length);
            string name = token.Substring(1, length - 2);
            var element = new TicketElement { Start = start, Length = length, Kind = TicketElementKind.Field, Glyph = token };
            int count;
            if (TryCount(name, "SP", out count))
            {
                element.Kind = TicketElementKind.Space;
                element.Count = count;
            }
            else if (TryCount(name, "NL", out count))
            {
                element.Kind = TicketElementKind.NewLine;
                element.Count = count;
            }
            else if (name == "H1" || name == "H2")
            {
                element.Kind = TicketElementKind.Header;
                element.Count = name[1] - '0';
            }
            return element;
        }

        /// <summary>"SP" gives 1, "SP5" gives 5, "SP21" gives 21; anything else is no count.</summary>
        private static bool TryCount(string name, string prefix, out int count)
        {
            count = 0;
            if (!name.StartsWith(prefix, StringComparison.Ordinal) || name.Length > prefix.Length + 3)
            {
                return false;
            }
            string digits = name.Substring(prefix.Length);
            if (digits.Length == 0)
            {
                count = 1;
                return true;
            }
            foreach (char d in digits)
            {
                if (d < '0' || d > '9')
                {
                    return false;
                }
            }
            count = int.Parse(digits, CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>
        /// Places the elements from start on; header elements ask getHeader for their format
        /// (null lays them out as plain codes). Returns the position after the last element.
        /// </summary>
        public static GridPos Layout(List<TicketElement> elements, GridPos start, Func<int, string> getHeader)
        {
            GridPos pos = start;
            foreach (TicketElement element in elements)
            {
                element.From = pos;
                element.Cells.Clear();
                switch (element.Kind)
                {
                    case TicketElementKind.NewLine:
                        pos = new GridPos(pos.Row + element.Count, 0);
                        break;

                    case TicketElementKind.Space:
                        for (int n = 0; n < element.Count; n++)
                        {
                            element.Cells.Add(new TicketCell { Row = pos.Row, Col = pos.Col++, Glyph = ' ', IsField = true });
                        }
                        break;

                    case TicketElementKind.Header:
                        if (getHeader != null)
                        {
                            List<TicketElement> inner = Parse(getHeader(element.Count) ?? string.Empty);
                            pos = Layout(inner, pos, null);
                            foreach (TicketElement part in inner)
                            {
                                foreach (TicketCell cell in part.Cells)
                                {
                                    element.Cells.Add(new TicketCell { Row = cell.Row, Col = cell.Col, Glyph = cell.Glyph, IsField = true });
                                }
                            }
                            break;
                        }
                        goto default;

                    default:
                        foreach (char g in element.Glyph)
                        {
                            element.Cells.Add(new TicketCell { Row = pos.Row, Col = pos.Col++, Glyph = g, IsField = element.Kind == TicketElementKind.Field || element.Kind == TicketElementKind.Header });
                        }
                        break;
                }
                element.To = pos;
            }
            return pos;
        }

        /// <summary>The new-line code for count breaks, in the short form for one.</summary>
        public static string NewLines(int count)
        {
            return count == 1 ? "<NL>" : "<NL" + count.ToString(CultureInfo.InvariantCulture) + ">";
        }

        /// <summary>Count line breaks written as single new-line codes, as a grid edit adds them.</summary>
        public static string RepeatNewLines(int count)
        {
            var sb = new StringBuilder();
            for (int n = 0; n < count; n++)
            {
                sb.Append("<NL>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Cuts format to at most maxLength characters without splitting a code; returns whether
        /// anything was cut.
        /// </summary>
        public static bool Truncate(ref string format, int maxLength)
        {
            if (maxLength <= 0 || format.Length <= maxLength)
            {
                return false;
            }
            int keep = 0;
            foreach (TicketElement element in Parse(format))
            {
                if (element.End > maxLength)
                {
                    break;
                }
                keep = element.End;
            }
            format = format.Substring(0, keep);
            return true;
        }
    }
}

// Stand-in for the iRite compiler (compile.exe, an outside Windows program that can't be had here). The
// iRite preprocessor (019) runs it as "compile.exe -I [flags] <folder>\abc.src". Like the real one it
// writes abc.cod beside its input and ERRORS.txt into the source folder, but it only checks the program
// frame: a "program Name;" header, that each block (program, begin, if, loop, record) has its end, and
// that no preprocessor line (#...) is left. Each error is one line "<file>:<line>:1: <text>" (the line,
// column 1), the form the editor's output pane reads, with file and line traced back through the
// preprocessor's --$START/--$END markers to the source the user compiled, and no abc.cod is written;
// every other line begins with "*" (the closing "*N error(s)"). Without errors abc.cod holds one line per
// statement line of the source (comments and blank lines left out): "P<number>=<hex of the line's text>",
// a form the indicator stand-in keeps as a setting; it is not the real object code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace iRiteCompiler
{
    public static class Compiler
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: compile [-I] [flags] source");
                return 2;
            }

            // The path may hold backslashes (Windows form); MONO_IOMAP maps them for file access.
            string source = args[args.Length - 1];
            string folder = Path.GetDirectoryName(source.Replace('\\', Path.DirectorySeparatorChar));
            string cod = Path.ChangeExtension(source, ".cod");
            string errorsFile = Path.Combine(folder, "ERRORS.txt");

            var lines = File.ReadAllText(source).Replace("\r\n", "\n").Split('\n');
            var errors = new List<string>();
            var code = new List<string>();
            // The file each line came from, and the index of the line before its first line.
            var files = new List<string> { source };
            var bases = new List<int> { -1 };
            bool header = false;
            int depth = 0;
            // Where the last statement stands; before the first, line 1 of the compiled source.
            string last = source + ":1:1";

            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].Trim();
                string where = files[files.Count - 1] + ":" + (n - bases[bases.Count - 1]) + ":1";
                if (line.StartsWith("--$START", StringComparison.Ordinal))
                {
                    files.Add(line.Substring("--$START".Length).Trim());
                    bases.Add(n);
                    if (files.Count == 2)
                        last = files[1] + ":1:1";
                    continue;
                }
                if (line.StartsWith("--$END", StringComparison.Ordinal))
                {
                    if (files.Count > 1)
                    {
                        // The included lines stood in for one line of the file that included them.
                        int start = bases[bases.Count - 1];
                        files.RemoveAt(files.Count - 1);
                        bases.RemoveAt(bases.Count - 1);
                        bases[bases.Count - 1] += n - start;
                    }
                    continue;
                }

                string text = StripComment(line);
                if (text.Length == 0)
                    continue;
                if (text.StartsWith("#", StringComparison.Ordinal))
                    errors.Add(where + ": unknown directive " + text.Split(' ')[0]);
                if (!header && !Regex.IsMatch(text, @"^program\s+\w+\s*;", RegexOptions.IgnoreCase))
                    errors.Add(where + ": program header expected");
                header = true;

                // program, begin, if, loop and record open a block; end (end if, end loop, end record) closes one.
                foreach (Match word in Regex.Matches(StripStrings(text), @"\bend(\s+(if|loop|record))?\b|\b(program|begin|if|loop|record)\b", RegexOptions.IgnoreCase))
                {
                    depth += word.Value.StartsWith("end", StringComparison.OrdinalIgnoreCase) ? -1 : 1;
                    if (depth < 0)
                    {
                        errors.Add(where + ": 'end' without an open block");
                        depth = 0;
                    }
                }
                code.Add(text);
                last = where;
            }

            if (!header)
                errors.Add(last + ": program header expected");
            if (depth > 0)
                errors.Add(last + ": 'end' expected");

            if (errors.Count == 0)
            {
                File.WriteAllLines(cod, code.Select((text, i) => "P" + (i + 1).ToString("D4") + "=" +
                    BitConverter.ToString(Encoding.UTF8.GetBytes(text)).Replace("-", "")));
            }
            errors.Add("*" + errors.Count + " error(s)");
            File.WriteAllLines(errorsFile, errors);
            return errors.Count > 1 ? 1 : 0;
        }

        /// <summary>Drops a "--" comment, minding quoted strings.</summary>
        private static string StripComment(string line)
        {
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '"')
                    quoted = !quoted;
                else if (!quoted && line[i] == '-' && i + 1 < line.Length && line[i + 1] == '-')
                    return line.Substring(0, i).Trim();
            }
            return line;
        }

        private static string StripStrings(string text)
        {
            return Regex.Replace(text, "\"[^\"]*\"", "\"\"");
        }
    }
}

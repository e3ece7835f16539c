// Stands in for Microsoft.VisualBasic's TextFieldParser (namespace Microsoft.VisualBasic.FileIO), which Mono lacks.
// Written from its one caller, DorvaLia's ReadTables (ReadTables.cs): open a file in a given encoding,
// delimited fields only, SetDelimiters, EndOfData, ReadFields, Dispose. As the original does by default:
// blank lines are skipped, spaces and tabs around a field are trimmed, a field may be enclosed in double
// quotes (a doubled "" inside stands for one ", and the quoted field may run over line ends).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.VisualBasic.FileIO
{
    /// <summary>How the fields of a line are told apart. Only Delimited is read here.</summary>
    public enum FieldType
    {
        Delimited = 0,
        FixedWidth = 1,
    }

    /// <summary>Reads a delimited text file record by record.</summary>
    public class TextFieldParser : IDisposable
    {
        private TextReader reader;
        private string pendingLine;            // next non-blank line, read ahead by EndOfData
        private string[] delimiters = new string[0];

        public TextFieldParser(string path, Encoding defaultEncoding)
        {
            if (path == null) throw new ArgumentNullException(nameof(path));
            if (defaultEncoding == null) throw new ArgumentNullException(nameof(defaultEncoding));
            // A byte-order mark, if any, wins over the given encoding (as in the original).
            reader = new StreamReader(path, defaultEncoding, true);
        }

        public FieldType TextFieldType { get; set; } = FieldType.Delimited;

        public void SetDelimiters(params string[] delimiters)
        {
            if (delimiters == null)
            {
                this.delimiters = new string[0];
                return;
            }
            foreach (string d in delimiters)
            {
                if (string.IsNullOrEmpty(d))
                    throw new ArgumentException("A delimiter cannot be empty.", nameof(delimiters));
                if (d.IndexOfAny(new[] { '\r', '\n' }) >= 0)
                    throw new ArgumentException("A delimiter cannot contain a line end.", nameof(delimiters));
            }
            this.delimiters = (string[])delimiters.Clone();
        }

        /// <summary>True when only blank lines (or nothing) are left.</summary>
        public bool EndOfData => PeekLine() == null;

        /// <summary>The fields of the next record, or null at the end of the data.</summary>
        public string[] ReadFields()
        {
            // Fixed-width reading throws in this stub, while the library's TextFieldParser reads
            // FixedWidth files using FieldWidths.
            if (TextFieldType != FieldType.Delimited)
                throw new NotSupportedException("This stand-in reads delimited fields only.");
            if (delimiters.Length == 0)
                throw new InvalidOperationException("No delimiters set: call SetDelimiters first.");

            string line = PeekLine();
            if (line == null) return null;
            pendingLine = null;

            var fields = new List<string>();
            int i = 0;
            while (true)
            {
                i = SkipBlanks(line, i);
                string field;
                if (i < line.Length && line[i] == '"')
                {
                    var sb = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= line.Length)
                        {
                            // The quoted field goes on over the line end.
                            string next = reader?.ReadLine();
                            if (next == null)
                                throw new InvalidDataException("A quoted field is not closed before the end of the file.");
                            sb.Append('\n');
                            line = next;
                            i = 0;
                            continue;
                        }
                        char c = line[i];
                        if (c == '"')
                        {
                            if (i + 1 < line.Length && line[i + 1] == '"')
                            {
                                sb.Append('"');
                                i += 2;
                                continue;
                            }
                            i++;
                            break;
                        }
                        sb.Append(c);
                        i++;
                    }
                    field = sb.ToString();
                    i = SkipBlanks(line, i);
                    if (i < line.Length && DelimiterAt(line, i) == 0)
                        throw new InvalidDataException("Text after a closing quote: \"" + line + "\".");
                }
                else
                {
                    int end = i;
                    while (end < line.Length && DelimiterAt(line, end) == 0) end++;
                    field = TrimBlanks(line.Substring(i, end - i));
                    i = end;
                }

                fields.Add(field);
                if (i >= line.Length) break;
                i += DelimiterAt(line, i);
                if (i >= line.Length)
                {
                    fields.Add(string.Empty); // a delimiter at the very end: one more, empty field
                    break;
                }
            }
            return fields.ToArray();
        }

        public void Dispose()
        {
            reader?.Dispose();
            reader = null;
            pendingLine = null;
        }

        private string PeekLine()
        {
            while (pendingLine == null)
            {
                if (reader == null) return null;
                string line = reader.ReadLine();
                if (line == null) return null;
                if (line.Trim().Length > 0) pendingLine = line;
            }
            return pendingLine;
        }

        // Length of the delimiter starting at position i, or 0 when none does.
        private int DelimiterAt(string line, int i)
        {
            foreach (string d in delimiters)
            {
                if (string.CompareOrdinal(line, i, d, 0, d.Length) == 0) return d.Length;
            }
            return 0;
        }

        private bool IsBlank(char c)
        {
            if (c != ' ' && c != '\t') return false;
            foreach (string d in delimiters)
            {
                if (d.Length == 1 && d[0] == c) return false; // a blank used as delimiter is not trimmed
            }
            return true;
        }

        private int SkipBlanks(string line, int i)
        {
            while (i < line.Length && IsBlank(line[i])) i++;
            return i;
        }

        private string TrimBlanks(string s)
        {
            int start = 0, end = s.Length;
            while (start < end && IsBlank(s[start])) start++;
            while (end > start && IsBlank(s[end - 1])) end--;
            return s.Substring(start, end - start);
        }
    }
}

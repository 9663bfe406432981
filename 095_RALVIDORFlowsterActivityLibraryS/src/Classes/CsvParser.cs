using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Classes
{
    /// <summary>
    /// Reads CSV text record by record. A field starting with the qualifier runs to the next single
    /// qualifier and may hold delimiters and line breaks; a doubled qualifier inside it stands for
    /// one qualifier character.
    /// </summary>
    public static class CsvParser
    {
        /// <summary>
        /// Splits the text into its first record (the header) and the records after it. The tail is
        /// read lazily, so it must be consumed while the reader is open.
        /// </summary>
        public static Tuple<IEnumerable<string>, IEnumerable<IList<string>>> ParseHeadAndTail(TextReader reader, char delimiter, char qualifier)
        {
            IEnumerator<IList<string>> records = Parse(reader, delimiter, qualifier).GetEnumerator();
            IList<string> head = records.MoveNext() ? records.Current : new List<string>();
            return Tuple.Create<IEnumerable<string>, IEnumerable<IList<string>>>(head, Rest(records));
        }

        private static IEnumerable<IList<string>> Rest(IEnumerator<IList<string>> records)
        {
            while (records.MoveNext())
            {
                yield return records.Current;
            }
        }

        public static IEnumerable<IList<string>> Parse(TextReader reader, char delimiter, char qualifier)
        {
            List<string> record = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            bool anyInRecord = false;
            int c;
            while ((c = reader.Read()) != -1)
            {
                char ch = (char)c;
                if (quoted)
                {
                    if (ch == qualifier)
                    {
                        if (reader.Peek() == qualifier)
                        {
                            field.Append(qualifier);
                            reader.Read();
                        }
                        else
                        {
                            quoted = false;
                        }
                    }
                    else
                    {
                        field.Append(ch);
                    }
                    continue;
                }

                if (ch == qualifier && field.Length == 0)
                {
                    quoted = true;
                    anyInRecord = true;
                }
                else if (ch == delimiter)
                {
                    record.Add(field.ToString());
                    field.Clear();
                    anyInRecord = true;
                }
                else if (ch == '\r' || ch == '\n')
                {
                    if (ch == '\r' && reader.Peek() == '\n')
                    {
                        reader.Read();
                    }
                    // Blank lines hold no record.
                    if (anyInRecord || field.Length > 0)
                    {
                        record.Add(field.ToString());
                        yield return record;
                    }
                    record = new List<string>();
                    field.Clear();
                    anyInRecord = false;
                }
                else
                {
                    field.Append(ch);
                    anyInRecord = true;
                }
            }

            if (anyInRecord || field.Length > 0)
            {
                record.Add(field.ToString());
                yield return record;
            }
        }
    }
}

/*
 * Splits CSV text into rows and fields when constructed, so the instance itself is the list of
 * rows. Empty lines are dropped. The separator is used as a regular-expression pattern, so
 * characters such as "|" or "." need escaping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.Web.Helper
{
    public class CSVHelper : List<string[]>
    {
        protected string csv = string.Empty;
        protected string separator = ",";

        public CSVHelper(string csv, string separator = ",")
        {
            this.csv = csv;
            this.separator = separator;
            // Lines must be divided by the current platform's newline sequence. Empty entries are
            // filtered out, which also removes a trailing blank line.
            string[] lst = Regex.Split(csv, Environment.NewLine).ToList().Where(s => !string.IsNullOrEmpty(s)).ToArray();
            foreach (var item in lst)
            {
                string[] values = Regex.Split(item, separator);
                Add(values);                
            }
        }
    }
}

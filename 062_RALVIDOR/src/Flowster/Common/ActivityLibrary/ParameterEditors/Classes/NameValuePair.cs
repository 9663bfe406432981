/*
 * A bindable name/value pair whose RuntimeOverwriteValue fills placeholders in both fields from a
 * runtime value. When a field consists entirely of [keyword(n)], that field becomes element n of
 * the value. Otherwise every [keyword] occurrence in the field is replaced by the value's string
 * form. Name and Value are handled independently, and the method returns true when a placeholder
 * was found in either field.
 */
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes
{
    public class NameValuePair : INotifyPropertyChanged
    {
        private string _name = "";

        private string _value = "";

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
                this.OnPropertyChanged("Name");
            }
        }

        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
                this.OnPropertyChanged("Value");
            }
        }

        public bool RuntimeOverwriteValue(string keyword, object property_value)
        {
            bool result = false;
            // Matching is case-insensitive, and the indexed form must be the whole field. The
            // keyword is placed into the pattern as it is, so any regex characters in it act as
            // regex syntax.
            if (Regex.IsMatch(this.Name, "^\\[" + keyword + "\\(\\d+\\)\\]$", RegexOptions.IgnoreCase))
            {
                string str = "";
                try
                {
                    // Extracts the digits inside the parentheses; for example, "[Item(2)]" gives
                    // "2".
                    string value = Regex.Match(this.Name, "\\((?<Index>[\\d+]*)\\)", RegexOptions.IgnoreCase).Groups["Index"].Value;
                    int num = 0;
                    if (int.TryParse(value, out num))
                    {
                        // Indexing goes through dynamic. A null value, an index out of range, a
                        // type that cannot be indexed or a null element throws, and the catch then
                        // leaves str empty.
                        str = ((dynamic)property_value)[num].ToString();
                    }
                }
                catch
                {
                }
                // For example, keyword Item, Name "[item(1)]" and value {"a","b"} give the Name
                // "b". A failed lookup blanks the Name instead.
                this.Name = Regex.Replace(this.Name, "^\\[" + keyword + "\\(\\d+\\)\\]$", str, RegexOptions.IgnoreCase);
                result = true;
            }
            else if (this.Name.IndexOf("[" + keyword + "]", System.StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                // A null value substitutes an empty string; for example, "Host=[Srv]" with keyword
                // Srv and value db1 becomes "Host=db1".
                string str2 = (property_value != null) ? property_value.ToString() : "";
                this.Name = Regex.Replace(this.Name, "\\[" + keyword + "\\]", str2, RegexOptions.IgnoreCase);
                result = true;
            }
            // Value is checked separately from Name, so one call can rewrite both fields.
            if (Regex.IsMatch(this.Value, "^\\[" + keyword + "\\(\\d+\\)\\]$", RegexOptions.IgnoreCase))
            {
                string str3 = "";
                try
                {
                    string value2 = Regex.Match(this.Value, "\\((?<Index>[\\d+]*)\\)", RegexOptions.IgnoreCase).Groups["Index"].Value;
                    int num2 = 0;
                    if (int.TryParse(value2, out num2))
                    {
                        str3 = ((dynamic)property_value)[num2].ToString();
                    }
                }
                catch
                {
                }
                this.Value = Regex.Replace(this.Value, "^\\[" + keyword + "\\(\\d+\\)\\]$", str3, RegexOptions.IgnoreCase);
                result = true;
            }
            else
            {
                if (this.Value.IndexOf("[" + keyword + "]", System.StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    string str4 = (property_value != null) ? property_value.ToString() : "";
                    this.Value = Regex.Replace(this.Value, "\\[" + keyword + "\\]", str4, RegexOptions.IgnoreCase);
                    result = true;
                }
            }
            return result;
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}

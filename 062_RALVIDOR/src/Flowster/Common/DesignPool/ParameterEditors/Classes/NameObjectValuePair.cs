using System.ComponentModel;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes
{
    /// <summary>
    /// A named member whose value may be any object (NamedObjectValueCollectionEditor).
    /// </summary>
    public class NameObjectValuePair : INotifyPropertyChanged
    {
        private string _name = "";

        private object _value;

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

        public object Value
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

        /// <summary>
        /// As NameValuePair.RuntimeOverwriteValue; a text value that is only "[keyword]" takes the
        /// variable's object itself, not its text.
        /// </summary>
        public bool RuntimeOverwriteValue(string keyword, object property_value)
        {
            string text = this.Value as string;
            bool whole = text != null && Regex.IsMatch(text, "^\\[" + keyword + "\\]$", RegexOptions.IgnoreCase);
            NameValuePair pair = new NameValuePair { Name = this.Name ?? "", Value = whole ? "" : (text ?? "") };
            bool result = pair.RuntimeOverwriteValue(keyword, property_value);
            this.Name = pair.Name;
            if (whole)
                this.Value = property_value;
            else if (text != null)
                this.Value = pair.Value;
            return result || whole;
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

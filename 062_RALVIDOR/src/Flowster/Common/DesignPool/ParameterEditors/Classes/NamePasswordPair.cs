using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes
{
    /// <summary>
    /// A named password (MultiPasswordsEditor): Password holds the TripleDES-encrypted text, or
    /// PasswordBinding names a workflow variable ("[Var]") that holds it.
    /// </summary>
    public class NamePasswordPair : INotifyPropertyChanged
    {
        private string _name = "";

        private string _password = "";

        private string _passwordBinding = "";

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

        public string Password
        {
            get
            {
                return this._password;
            }
            set
            {
                this._password = value;
                this.OnPropertyChanged("Password");
            }
        }

        public string PasswordBinding
        {
            get
            {
                return this._passwordBinding;
            }
            set
            {
                this._passwordBinding = value;
                this.OnPropertyChanged("PasswordBinding");
            }
        }

        /// <summary>
        /// As NameValuePair.RuntimeOverwriteValue, on Name and PasswordBinding; Password stays.
        /// </summary>
        public bool RuntimeOverwriteValue(string keyword, object property_value)
        {
            NameValuePair pair = new NameValuePair { Name = this.Name ?? "", Value = this.PasswordBinding ?? "" };
            bool result = pair.RuntimeOverwriteValue(keyword, property_value);
            this.Name = pair.Name;
            this.PasswordBinding = pair.Value;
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

/*
 * A named argument entry with visibility and selection flags that WPF can bind to. Each setter
 * stores its value and raises PropertyChanged with the property's name, even when the value is
 * unchanged.
 */
using System.ComponentModel;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes
{
    public class ArgWithVisibility : INotifyPropertyChanged
    {
        private string _name = "";

        /// <summary>
        /// New entries start visible, while IsSelected starts false.
        /// </summary>
        private bool _visible = true;

        private bool _isSelected;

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

        public bool Visible
        {
            get
            {
                return this._visible;
            }
            set
            {
                this._visible = value;
                this.OnPropertyChanged("Visible");
            }
        }

        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }
            set
            {
                this._isSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
        }

        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local before the null check, so a handler removed between
            // the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}

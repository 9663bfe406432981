/*
 * Abstract base for tree nodes whose selection, expansion and Visibility are bound in WPF. Each
 * property setter stores its backing field and then raises PropertyChanged with the property's
 * name through OnPropertyChanged, even when the new value equals the old one.
 */
using System.ComponentModel;
using System.Windows;

namespace RALVIDOR.Flowster.Designer.Models
{
    public abstract class ActivityGroupModel : INotifyPropertyChanged
    {
        protected ActivityGroupModel _parent;
        protected bool _selected;
        protected bool _isExpanded;
        protected Visibility _isVisible;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsSelected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public bool IsNodeExpanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                OnPropertyChanged("IsNodeExpanded");
            }
        }

        public Visibility Visibility
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                OnPropertyChanged("Visibility");
            }
        }

        /// <summary>
        /// Copies the event to a local first, so a handler removed on another thread between the
        /// null check and the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}

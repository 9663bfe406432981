using System;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System.Collections.ObjectModel;
using System.Windows;
using System.ComponentModel;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// This class represents an item that will be shown in the dynamic tree view.
    /// </summary>
    public class ADObject : INotifyPropertyChanged
    {
        #region Global Members

        /// <summary>
        /// Children of this item
        /// </summary>
        private ObservableCollection<ADObject> _children;

        /// <summary>
        /// If item has been expanded
        /// </summary>
        public Boolean _isExpanded;

        /// <summary>
        /// If item has been selected
        /// </summary>
        private Boolean _isSelected;

        /// <summary>
        /// Entry for item
        /// </summary>
        public CustomDirectoryEntry CustomEntry { get; set; }

        /// <summary>
        /// Children for item
        /// </summary>
		public ObservableCollection<ADObject> Children { get { return _children; } set { _children = value; OnPropertyChanged("Children"); } }

        /// <summary>
        /// Is item a search
        /// </summary>
        public Boolean IsSearch { get; set; }

        /// <summary>
        /// If item is selected
        /// </summary>
        public Boolean IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Notifies only on a real change, so assigning the current value raises no
                // PropertyChanged.
                if (value != _isSelected)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// If item is expanded
        /// </summary>
        public Boolean IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                // Same rule as IsSelected: no event when the value is unchanged.
                if (value != _isExpanded)
                {
                    _isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }
        }

        /// <summary>
        /// If item is checked
        /// </summary>
        public Boolean IsChecked { get; set; }

        #endregion Global Members

        #region Constructor

        /// <summary>
        /// Constructor setting entry, search and children
        /// </summary>
        /// <param name="entry"></param>
        public ADObject(CustomDirectoryEntry entry, Boolean search)
        {
            // The entry is kept as given; it is what the picker returns when this item is the
            // selected one.
            CustomEntry = entry;
            IsSearch = search;
            // Children is never null after construction, so callers can Clear or Add without a
            // null check.
            Children = new ObservableCollection<ADObject>();
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// Event to handle a UI change
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// OnPropertyChanged method invoking the UI change
        /// </summary>
        /// <param name="property"></param>
        public void OnPropertyChanged(string property)
        {
            // PropertyChanged is null while nothing is subscribed, so raising it unchecked would
            // throw.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        #endregion Events
    }
}

/*
 * Backs a multi-select combo box. The constructor fills Groups with the names returned by
 * ServiceInterface.GetAdminTypeGroups. SelectedGroup holds a single choice that starts as "Cat".
 * SelectedGroups is created on first read, and from then on every change to it rebuilds
 * SelectedAnimalsText as a comma-separated summary and raises change notifications for both, so a
 * bound view sees the text follow the selection.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    public class ComboSource : INotifyPropertyChanged
    {
        private ObservableCollection<string> _selectedGroups;
        private string _selectedAnimalsText;
        private ObservableCollection<string> _groups = new ObservableCollection<string>();
        private string _selectedgroup = "Cat";

        public ComboSource()
        {
            foreach (var item in ServiceInterface.GetAdminTypeGroups().Select(x => x.Name).ToList())
            {
                _groups.Add(item);
            }
        }

        #region Property Changed Event and Handler
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        public ObservableCollection<string> Groups
        {
            get
            {
                return _groups;
            }
        }

        public string SelectedGroup
        {
            get { return _selectedgroup; }
            set
            {
                _selectedgroup = value;
                OnPropertyChanged("SelectedGroup");
            }
        }

        public ObservableCollection<string> SelectedGroups
        {
            get
            {
                // The CollectionChanged handler is attached only here, to the collection this
                // getter creates. A collection assigned through the setter is returned as is,
                // without the handler and without a SelectedAnimalsText update.
                if (_selectedGroups == null)
                {
                    _selectedGroups = new ObservableCollection<string>();
                    // Sets the summary to the empty string at once, so it agrees with the new,
                    // empty collection before any change arrives.
                    SelectedAnimalsText = WriteSelectedAnimalsString(_selectedGroups);

                    _selectedGroups.CollectionChanged += (s, e) =>
                        {
                            SelectedAnimalsText = WriteSelectedAnimalsString(_selectedGroups);
                            OnPropertyChanged("SelectedGroups");
                        };
                }
                return _selectedGroups;
            }
            set
            {
                _selectedGroups = value;
            }
        }

        public string SelectedAnimalsText
        {
            get { return _selectedAnimalsText; }
            set
            {
                _selectedAnimalsText = value;
                OnPropertyChanged("SelectedAnimalsText");
            }
        }

        /// <summary>
        /// Joins the items with ", ". For ["Cat", "Dog"] it gives "Cat, Dog", for a single item
        /// just that item, and for an empty list an empty string.
        /// </summary>
        private static string WriteSelectedAnimalsString(IList<string> list)
        {
            if (list.Count == 0)
            {
                return string.Empty;
            }

            var sb = new StringBuilder(list[0]);
            for (int i = 1; i < list.Count; i++)
            {
                sb.Append(", ");
                sb.Append(list[i]);
            }

            return sb.ToString();
        }
    }
}

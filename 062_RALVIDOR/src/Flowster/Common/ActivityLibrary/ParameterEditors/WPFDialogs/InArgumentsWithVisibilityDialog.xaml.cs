/*
 * Window for choosing arguments as ArgWithVisibility items, optionally starting with some already
 * chosen. When it is built with a list, that list is held until the inArgs control loads. Then
 * each item whose Name matches is marked selected and given the matching Visible flag. OK and
 * Cancel set DialogResult and close; callers then read SelectedValues, which is sorted by Name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System.Collections.Concurrent;
using System.ComponentModel;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for InArgumentsWithVisibilityDialog.xaml
    /// </summary>
    public partial class InArgumentsWithVisibilityDialog : Window, INotifyPropertyChanged
    {
        private object _CurrentValue;

        private List<ArgWithVisibility> preselectItems;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public object CurrentValue
        {
            get { return _CurrentValue; }
            set
            {
                _CurrentValue = value;
                OnPropertyChanged("CurrentValue");
            }
        }


        public List<ArgWithVisibility> SelectedValues
        {
            get
            {
                var selectedItems = inArgs.SelectedItems.Cast<ArgWithVisibility>();
                // Sorting by Name makes the result independent of the order the user clicked items
                // in; for example, picking b and then a returns a, b.
                return selectedItems.OrderBy(x => x.Name).ToList();
            }
        }

        public InArgumentsWithVisibilityDialog()
        {
            InitializeComponent();

            DataContext = this;
            Activate();
        }

        public InArgumentsWithVisibilityDialog(List<ArgWithVisibility> selectedItems)
        {
            InitializeComponent();

            DataContext = this;
            Activate();
            // The preset list is only stored here and is applied in inArgs_Loaded; the
            // parameterless constructor leaves it null, so nothing is preselected.
            preselectItems = selectedItems;
        }

        private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void inArgs_Loaded(object sender, RoutedEventArgs e)
        {
            if (preselectItems != null)
            {
                foreach (ArgWithVisibility item in inArgs.Items)
                {
                    // Matching is by Name only. If the preset list holds the same name twice,
                    // First takes Visible from the earliest entry, and items missing from the
                    // preset are left as they are.
                    if (preselectItems.Any(x => x.Name == item.Name))
                    {
                        item.IsSelected = true;
                        item.Visible = preselectItems.First(x => x.Name == item.Name).Visible;
                    }
                }
            }
        }
    }
}

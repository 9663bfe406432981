/*
 * Window that lets the user pick one or more string entries from the inArgs control, then confirm
 * or cancel. It sets itself as DataContext so the markup can bind to CurrentValue, which raises
 * PropertyChanged on every set. After the dialog closes, callers read DialogResult and then
 * SelectedValues.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using UserControl = System.Windows.Controls.UserControl;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for InArgumentsDialog.xaml
    /// </summary>
    public partial class InArgumentsDialog : Window, INotifyPropertyChanged
    {
        private object _CurrentValue;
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


        public List<string> SelectedValues
        {
            get
            {
                // Each selected item is cast to string, so the items shown in inArgs must be
                // strings. The result is a new list that later selection changes do not affect.
                return inArgs.SelectedItems.Cast<string>().ToList();
            }
        }

        public InArgumentsDialog()
        {
            InitializeComponent();

            DataContext = this;
            Activate();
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
    }
}

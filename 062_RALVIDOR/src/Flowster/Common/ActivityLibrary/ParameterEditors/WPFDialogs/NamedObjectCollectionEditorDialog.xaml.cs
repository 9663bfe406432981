/*
 * Lets the user edit a list of name/value pairs in a modal window and reports accept or cancel
 * through DialogResult. The assigned collection becomes the list box's ItemsSource, and Add and
 * Remove change it directly. Selecting a pair shows its value as text and its name in two boxes.
 * Their TextChanged handlers write back into the selected pair, so after an edit Value holds a
 * string whatever type it had before.
 */
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for NamedObjectCollectionEditorDialog.xaml
    /// </summary>
    public partial class NamedObjectCollectionEditorDialog : Window
    {
        ObservableCollection<NameObjectValuePair> _collection = new ObservableCollection<NameObjectValuePair>();

        public ObservableCollection<NameObjectValuePair> Collection
        {
            get { return _collection; }
            set
            {
                // Whatever is passed, including null, is stored and becomes the list box's
                // ItemsSource.
                _collection = value;
                uiLbxMembers.ItemsSource = Collection;
            }
        }

        public NamedObjectCollectionEditorDialog()
        {
            InitializeComponent();
            this.Activate();
            uiBtnAdd.Focus();

            img_help.Source = new BitmapImage(new Uri(@"pack://application:,,,/TalveNix.Common;component/Resources/Images/MagGlass_16x16.png", UriKind.RelativeOrAbsolute));
        }

        private void uiBtnOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        void uiBtnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void uiLbxMembers_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (uiLbxMembers.SelectedItem != null)
            {
                uiGrdVariableDetails.Visibility = System.Windows.Visibility.Visible;
                // Value is shown through ToString. Setting this text raises TextChanged, which
                // stores the string back into Value.
                this.uiTbxValue.Text = (uiLbxMembers.SelectedItem as NameObjectValuePair).Value.ToString();
                this.uiTbxName.Text = (uiLbxMembers.SelectedItem as NameObjectValuePair).Name;
            }
            else
                uiGrdVariableDetails.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Stores the raw text, so Value becomes a string here.
        /// </summary>
        private void uiTbxValue_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            (uiLbxMembers.SelectedItem as NameObjectValuePair).Value = this.uiTbxValue.Text;
        }

        private void uiTbxName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            string str = this.uiTbxName.Text;
            if (string.IsNullOrEmpty(str))
            {
                MessageBox.Show("Attribute name should not be empty. Please insert at least one character.", "String not allowed", MessageBoxButton.OK, MessageBoxImage.Warning);
                // Putting the previous name back raises TextChanged again with a non-empty name,
                // which then passes the check.
                this.uiTbxName.Text = (uiLbxMembers.SelectedItem as NameObjectValuePair).Name;
                e.Handled = true;
                return;
            }
            (uiLbxMembers.SelectedItem as NameObjectValuePair).Name = str;
            e.Handled = false;
        }

        private void uiBtnAdd_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Every new pair starts with the same placeholder name and no value set here.
            Collection.Add(new NameObjectValuePair() { Name = "New Member" });
        }

        private void uiBtnRemove_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (uiLbxMembers.SelectedItems != null)
            {
                // Removing an item also drops it from the list box's selection, so the count falls
                // by one per pass until the loop ends.
                while (uiLbxMembers.SelectedItems.Count > 0)
                {
                    int selectedIndex = Collection.IndexOf(uiLbxMembers.SelectedItem as NameObjectValuePair);
                    Collection.RemoveAt(selectedIndex);
                }
            }
        }
    }
}

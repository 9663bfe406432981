/*
 * Edits a list of name/value pairs whose value always mirrors the name. The caller assigns
 * Collection, which binds it to the list box. Selecting an item shows its name in a text box, and
 * every change to that text is written to both Name and Value of the selected item. Edits go
 * straight into the collection items, while OK and Cancel only set DialogResult.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Microsoft.Win32;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Imaging;


namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for SimpleNamedCollectionEditorDialog.xaml
    /// </summary>
    public partial class SimpleNamedCollectionEditorDialog : Window
    {
        /// <summary>
        /// Starts empty, so Add works even if the caller never assigns a collection.
        /// </summary>
        private ObservableCollection<NameValuePair> _collection = new ObservableCollection<NameValuePair>();
        public ObservableCollection<NameValuePair> Collection
        {
            get { return _collection; }
            set
            {
                _collection = value;
                // Rebinds the list box to whichever collection the caller assigns.
                uiLbxMembers.ItemsSource = Collection;
            }
        }

        public SimpleNamedCollectionEditorDialog()
        {
            this.InitializeComponent();
            this.Activate();
            uiBtnAdd.Focus();
            img_help.Source = new BitmapImage(new Uri("pack://application:,,,/TalveNix.Common;component/Resources/Images/MagGlass_16x16.png", UriKind.RelativeOrAbsolute));
        }

        private void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();

        }

        private void uiLbxMembers_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (uiLbxMembers.SelectedItem != null)
            {
                uiGrdVariableDetails.Visibility = Visibility.Visible;
                // Setting the text raises TextChanged, which writes the same name back into Name
                // and Value.
                uiTbxName.Text = (uiLbxMembers.SelectedItem as NameValuePair).Name;
            }
            else
                uiGrdVariableDetails.Visibility = Visibility.Hidden;

        }

        private void uiBtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Each new member starts with the name "New Member" and an unset value.
            Collection.Add(new NameValuePair() { Name = "New Member" });
        }

        private void uiBtnRemove_Click(object sender, RoutedEventArgs e)
        {
            if (uiLbxMembers.SelectedItems != null)
            {
                // Each pass removes the first selected item. Removing it from the collection also
                // drops it from SelectedItems, so the loop ends once the selection is empty.
                while (uiLbxMembers.SelectedItems.Count > 0)
                {
                    int indexOfMemberToBeRemoved = Collection.IndexOf(uiLbxMembers.SelectedItem as NameValuePair);
                    Collection.RemoveAt(indexOfMemberToBeRemoved);
                }
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Runs on every keystroke, so deleting the last character shows the warning and puts the
        /// item's current name back. Any non-empty text is stored as both Name and Value.
        /// </summary>
        private void uiTbxName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            string name = uiTbxName.Text;
            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show("Attribute name should not be empty. Please insert at least one character.", "String not allowed", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                uiTbxName.Text = (uiLbxMembers.SelectedItem as NameValuePair).Name;
                e.Handled = true;
            }
            else
            {
                (uiLbxMembers.SelectedItem as NameValuePair).Name = name;
                (uiLbxMembers.SelectedItem as NameValuePair).Value = name;
                e.Handled = false;
            }
        }
    }
}

/*
 * Edits a list of named passwords, each of which also carries a binding text. Passwords arrive
 * encrypted. The Collection setter decrypts every non-blank password in place with TripleDES and
 * binds the list, and Window_Closed encrypts them again with the same key. The caller therefore
 * assigns Collection after construction and reads it after the window has closed. Selecting an
 * item copies its fields into the detail editors, and leaving each editor writes that value back
 * to the selected item.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using Microsoft.Win32;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Media.Imaging;


namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for MultiPaswordsEditorDialog.xaml
    /// </summary>
    public partial class MultiPaswordsEditorDialog : Window
    {
        /// <summary>
        /// Starts empty, so Add works even if the caller never assigns a collection.
        /// </summary>
        private ObservableCollection<NamePasswordPair> _collection = new ObservableCollection<NamePasswordPair>();
        public ObservableCollection<NamePasswordPair> Collection
        {
            get { return _collection; }
            set
            {
                _collection = value;
                // Decrypts the caller's own item objects in place, so they hold plain text until
                // the window closes. Blank passwords are left untouched.
                foreach(var v in Collection)
                {
                    if (!string.IsNullOrWhiteSpace(v.Password))
                        v.Password = Decrypt.TripleDES(v.Password, Globals.GetString(Globals.lsb));
                }
                uiLbxMembers.ItemsSource = Collection;
            }
        }

        public MultiPaswordsEditorDialog()
        {
            this.InitializeComponent();
            this.Activate();
            uiBtnAdd.Focus();
            // The help icon is loaded from an image resource in another assembly by pack URI.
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
                // PasswordBox.Password is not a dependency property and cannot be data-bound, so
                // it is copied by hand here and written back on LostFocus.
                uiTbxPasswordValue.Password = (uiLbxMembers.SelectedItem as NamePasswordPair).Password;
                uiTbxPasswordBindingValue.Text = (uiLbxMembers.SelectedItem as NamePasswordPair).PasswordBinding;
                uiTbxName.Text = (uiLbxMembers.SelectedItem as NamePasswordPair).Name;
            }
            else
                uiGrdVariableDetails.Visibility = Visibility.Hidden;

        }

        private void uiTbxPasswordValue_LostFocus(object sender, RoutedEventArgs e)
        {
            (uiLbxMembers.SelectedItem as NamePasswordPair).Password = uiTbxPasswordValue.Password;
        }

        private void uiTbxPasswordBindingValue_LostFocus(object sender, RoutedEventArgs e)
        {
            (uiLbxMembers.SelectedItem as NamePasswordPair).PasswordBinding = uiTbxPasswordBindingValue.Text;
        }

        private void uiTbxName_LostFocus(object sender, RoutedEventArgs e)
        {
            string name = uiTbxName.Text;
            // Rejects blank names and names that are not language-independent identifiers, such as
            // "my var" or "1abc". In both cases the text box is reset to the item's current name.
            if (string.IsNullOrWhiteSpace(name))
            {
                MessageBox.Show("Please specify a name for the password variable", "Invalid Name", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                uiTbxName.Text = (uiLbxMembers.SelectedItem as NamePasswordPair).Name;
                e.Handled = true;
            }
            else if (!System.CodeDom.Compiler.CodeGenerator.IsValidLanguageIndependentIdentifier(name))
            {
                MessageBox.Show("The specified name for the password variable is not valid", "Invalid Name", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                uiTbxName.Text = (uiLbxMembers.SelectedItem as NamePasswordPair).Name;
                e.Handled = true;
            }
            else
            {
                (uiLbxMembers.SelectedItem as NamePasswordPair).Name = name;
                e.Handled = false;
            }
        }

        private void uiBtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Each new entry starts with the name "NewVar" and no password.
            Collection.Add(new NamePasswordPair() { Name = "NewVar" });
        }

        private void uiBtnRemove_Click(object sender, RoutedEventArgs e)
        {
            if (uiLbxMembers.SelectedItems != null)
            {
                // Each pass removes the first selected item. Removing it from the collection also
                // drops it from SelectedItems, so the loop ends once the selection is empty.
                while (uiLbxMembers.SelectedItems.Count > 0)
                {
                    int indexOfMemberToBeRemoved = Collection.IndexOf(uiLbxMembers.SelectedItem as NamePasswordPair);
                    Collection.RemoveAt(indexOfMemberToBeRemoved);
                }
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Closed fires after both OK and Cancel, so every non-blank password is re-encrypted
            // either way.
            foreach(var v in Collection)
            {
                if (!string.IsNullOrWhiteSpace(v.Password))
                    v.Password = Encrypt.TripleDES(v.Password, Globals.GetString(Globals.lsb));
            }
        }
    }
}

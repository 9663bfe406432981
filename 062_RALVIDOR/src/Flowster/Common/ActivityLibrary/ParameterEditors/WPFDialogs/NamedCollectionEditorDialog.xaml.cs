/*
 * Modal editor for a collection of name/value pairs shown in a list box. Selecting an entry shows
 * a detail grid whose two text boxes write straight back into that entry as the user types. The
 * caller assigns Collection, shows the window and reads the same objects back, so edits are made
 * in place.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for NamedCollectionEditorDialog.xaml
    /// </summary>
    public partial class NamedCollectionEditorDialog : Window
    {
        public ObservableCollection<NameValuePair> Collection
        {
            get
            {
                return _collection;
            }
            set
            {
                _collection = value;
                // Rebinding the list box here is what makes a caller-supplied collection visible
                // and editable.
                uiLbxMembers.ItemsSource = Collection;

            }
        }

        private ObservableCollection<NameValuePair> _collection = new ObservableCollection<NameValuePair>();

        public NamedCollectionEditorDialog()
        {
            InitializeComponent();
            Activate();
            uiBtnAdd.Focus();

            img_help.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/TalveNix.Common;component/Resources/Images/MagGlass_16x16.png", UriKind.RelativeOrAbsolute));
        }


        private void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {

            DialogResult = true;
            Close();
        }      


        private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void uiLbxMembers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (uiLbxMembers.SelectedItem != null)
            {
                uiGrdVariableDetails.Visibility = Visibility.Visible;
                // Filling these boxes fires their TextChanged handlers, which write the same text
                // back into the selected item.
                uiTbxValue.Text = (uiLbxMembers.SelectedItem as NameValuePair).Value;
                uiTbxName.Text = (uiLbxMembers.SelectedItem as NameValuePair).Name;
            }
            else
            {
                uiGrdVariableDetails.Visibility = Visibility.Hidden;
            }
        }

        private void uiTbxValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            (uiLbxMembers.SelectedItem as NameValuePair).Value = uiTbxValue.Text;
        }

        private void uiTbxName_TextChanged(object sender, TextChangedEventArgs e)
        {
            string name = uiTbxName.Text;

            if (string.IsNullOrEmpty(name))
            {
                System.Windows.MessageBox.Show(@"Attribute name should not be empty. Please insert at least one character.", "String not allowed", MessageBoxButton.OK, MessageBoxImage.Warning);
                // Restoring the previous name re-raises TextChanged with a non-empty value. Name
                // is never left empty through this box.
                uiTbxName.Text = (uiLbxMembers.SelectedItem as NameValuePair).Name;
                e.Handled = true;
            }
            else
            {
                var newItem = (uiLbxMembers.SelectedItem as NameValuePair);
                newItem.Name = name;
                e.Handled = false;
            }
            
        }

        private void uiBtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // New entries start with the placeholder name "New Member" and whatever Value
            // NameValuePair defaults to.
            Collection.Add(new NameValuePair() { Name = "New Member" });
        }

        private void uiBtnRemove_Click(object sender, RoutedEventArgs e)
        {
            if (uiLbxMembers.SelectedItems != null)
            {
                // Each RemoveAt drops the current SelectedItem from the list box's selection. The
                // loop therefore ends once every selected entry has been removed, one per pass.
                while (uiLbxMembers.SelectedItems.Count > 0)
                {
                    int index = Collection.IndexOf(uiLbxMembers.SelectedItem as NameValuePair);
                    Collection.RemoveAt(index);
                }
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
           
        }

       
    }
}

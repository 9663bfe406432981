/*
 * Lets the user edit a list of CiscoSpeedDial entries in a modal window and reports accept or
 * cancel through DialogResult. The collection given through Collection becomes the list box's
 * ItemsSource, and Add and Remove change that same collection directly, so changes are already in
 * it whichever button closes the window. Selecting an entry copies its fields into the detail text
 * boxes. Each box's TextChanged handler then writes its text back into the selected entry, so
 * these handlers expect an entry to be selected.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for CiscoSpeedDialCollectionDialog.xaml
    /// </summary>
    public partial class CiscoSpeedDialCollectionDialog : Window
    {
        /// <summary>
        /// Starts empty so Add and Remove have a list to work on even if no collection is ever
        /// assigned.
        /// </summary>
        ObservableCollection<CiscoSpeedDial> _collection = new ObservableCollection<CiscoSpeedDial>();

        public ObservableCollection<CiscoSpeedDial> Collection
        {
            get { return _collection; }
            // A null value keeps the current collection and only points the list box at it again.
            set
            {
                if (value != null)
                {
                    _collection = value;
                    uiLbxMembers.ItemsSource = Collection;
                }
                else
                {
                    uiLbxMembers.ItemsSource = Collection;
                }
            }
        }

        public CiscoSpeedDialCollectionDialog()
        {
            InitializeComponent();
            this.Activate();
            uiBtnAdd.Focus();

            // The help icon is a resource in another assembly, loaded through a pack URI.
            img_help.Source = new BitmapImage(new Uri(@"pack://application:,,,/TalveNix.Common;component/Resources/Images/MagGlass_16x16.png", UriKind.RelativeOrAbsolute));
        }

        private void uiBtnOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // ShowDialog returns true to the caller; false is returned by the cancel handler
            // below.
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
            // When nothing is selected, for example after the selected entry is removed, the
            // details grid is hidden instead of being filled.
            if (uiLbxMembers.SelectedItem != null)
            {
                uiGrdVariableDetails.Visibility = System.Windows.Visibility.Visible;
                // Setting each box's Text raises its TextChanged, so the handlers below write the
                // same values back into the entry; Index goes through ToString here and is parsed
                // again in tbxIndex_TextChanged.
                this.tbxName.Text = (uiLbxMembers.SelectedItem as CiscoSpeedDial).Name;
                this.tbxLabel.Text = (uiLbxMembers.SelectedItem as CiscoSpeedDial).SpeedDialLabel;
                this.tbxDirectoryNumber.Text = (uiLbxMembers.SelectedItem as CiscoSpeedDial).DirectoryNumber;
                this.tbxIndex.Text = (uiLbxMembers.SelectedItem as CiscoSpeedDial).Index.ToString();
            }
            else
                uiGrdVariableDetails.Visibility = System.Windows.Visibility.Hidden;
        }

        void uiTbxName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            string str = this.tbxName.Text;
            if (string.IsNullOrEmpty(str))
            {
                MessageBox.Show("Attribute name should not be empty. Please insert at least one character.", "String not allowed", MessageBoxButton.OK, MessageBoxImage.Warning);
                // Restoring the old name raises TextChanged again with a non-empty value, which
                // passes the check and writes that same name back.
                this.tbxName.Text = (uiLbxMembers.SelectedItem as CiscoSpeedDial).Name;
                e.Handled = true;
                return;
            }
            (uiLbxMembers.SelectedItem as CiscoSpeedDial).Name = str;
            e.Handled = false;
        }

        private void uiBtnAdd_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // New entries get a fixed placeholder name; the other fields keep CiscoSpeedDial's own
            // defaults.
            Collection.Add(new CiscoSpeedDial() { Name = "NewSpeeddial" });
        }

        private void uiBtnRemove_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (uiLbxMembers.SelectedItems != null)
            {
                // Each RemoveAt takes the item out of the list box and so out of its selection,
                // lowering the count by one. With three entries selected the loop runs three
                // times, each time removing whichever entry SelectedItem then points to.
                while (uiLbxMembers.SelectedItems.Count > 0)
                {
                    int selectedIndex = Collection.IndexOf(uiLbxMembers.SelectedItem as CiscoSpeedDial);
                    Collection.RemoveAt(selectedIndex);
                }
            }
        }

        void tbxLabel_TextChanged(object sender, TextChangedEventArgs e)
        {
            (uiLbxMembers.SelectedItem as CiscoSpeedDial).SpeedDialLabel = this.tbxLabel.Text;
        }

        /// <summary>
        /// Unlike uiTbxName_TextChanged, this copies the name box into Name without checking for
        /// empty text.
        /// </summary>
        void uiTbxValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            (uiLbxMembers.SelectedItem as CiscoSpeedDial).Name = this.tbxName.Text;
        }

        void tbxDirectoryNumberChanged(object sender, TextChangedEventArgs e)
        {
            (uiLbxMembers.SelectedItem as CiscoSpeedDial).DirectoryNumber = this.tbxDirectoryNumber.Text;
        }

        private void tbxIndex_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Empty or blank text leaves Index unchanged. This guard also handles the TextChanged
            // raised by Clear below.
            if (!string.IsNullOrWhiteSpace(this.tbxIndex.Text))
            {
                int outInt;
                if (int.TryParse(this.tbxIndex.Text, out outInt))
                {
                    (uiLbxMembers.SelectedItem as CiscoSpeedDial).Index = outInt;
                }
                else
                {
                    // For example, typing "12a" fails TryParse, shows this message and clears the
                    // box; the empty text then stops at the guard above, and Index keeps its last
                    // good value.
                    MessageBox.Show("Only numeric values allowed");
                    this.tbxIndex.Clear();
                }
            }
        }
    }
}

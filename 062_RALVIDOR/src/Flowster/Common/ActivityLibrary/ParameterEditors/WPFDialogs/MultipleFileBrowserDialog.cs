/*
 * Modal editor for a list of file paths, bound to a list box through Collection. Add appends a
 * picked file, Browse replaces the selected entry in place, and Remove and Remove All delete
 * entries. Add and Browse both reject a path that is already listed and any file at or above the
 * 30MB limit. The caller assigns Collection before showing the window and reads it back
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for MultipleFileBrowserDialog.xaml
    /// </summary>
    public partial class MultipleFileBrowserDialog : Window
    {
        public ObservableCollection<string> Collection
        {
            get
            {
                return _collection;
            }
            // Assigning a new collection rebinds the list box to it, so later Add/Remove calls
            // show up in the UI through ObservableCollection notifications.
            set
            {
                _collection = value;
                uiLbxMembers.ItemsSource = Collection;

            }
        }

        private ObservableCollection<string> _collection = new ObservableCollection<string>();


        public MultipleFileBrowserDialog()
        {
            InitializeComponent();
            Activate();
            uiBtnAdd.Focus();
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


        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
           
        }

        private void uiBtnAdd_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            // ShowDialog returns bool?. The cast turns a false result (dialog cancelled) into
            // skipping the whole branch.
            if ((bool)dlg.ShowDialog())
            {
                // Duplicates are detected by exact string comparison of the full path.
                if (!Collection.Contains(dlg.FileName))
                {
                    System.IO.FileInfo fileinfo = new System.IO.FileInfo(dlg.FileName);

                    // 31457280 is 30 × 1024 × 1024 bytes, the 30MB named in the message. A file of
                    // exactly that size is rejected because the comparison is strict.
                    if (fileinfo.Length < 31457280)
                    {
                        Collection.Add(dlg.FileName);
                    }
                    else {
                        MessageBox.Show("File too big, cannot send files larger than 30MB.");
                    }
                   
                }
                else
                {
                    MessageBox.Show("File already added");
                }
            }
        }

        private void uiBtnRemove_Click(object sender, RoutedEventArgs e)
        {
            if(uiLbxMembers.SelectedItem != null)
            {
                // Remove deletes the first entry equal to the selected path. Duplicates are
                // already kept out, so that is the selected one.
                Collection.Remove(uiLbxMembers.SelectedItem as string);
            }
            else
            {
                MessageBox.Show("Please select a file to remove from the list");
            }
        }

        private void uiBtnBrowse_Click(object sender, RoutedEventArgs e)
        {
            if (uiLbxMembers.SelectedItem != null)
            {
                Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

                if ((bool)dlg.ShowDialog())
                {
                    if (!Collection.Contains(dlg.FileName))
                    {
                        System.IO.FileInfo fileinfo = new System.IO.FileInfo(dlg.FileName);

                        if (fileinfo.Length < 31457280)
                        {
                            // The index is taken before removal, so the replacement path is
                            // inserted at the same position and the list order stays the same. For
                            // example, replacing the entry at index 1 of three leaves the new path
                            // at index 1.
                            int index = Collection.IndexOf(uiLbxMembers.SelectedItem as string);
                            Collection.Remove(uiLbxMembers.SelectedItem as string);
                            Collection.Insert(index, dlg.FileName);
                        }
                        else
                        {
                            MessageBox.Show("File too big, cannot send files larger than 30MB.");
                        }
                        
                    }
                    else
                    {
                        MessageBox.Show("File already added");
                    }
                }
            }
            else
            {
                MessageBox.Show("Please select a file to edit");
            }
        }

        private void uiBtnRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            Collection.Clear();
        }
    }




}

/*
 * Shows Flowster instances in a tree of folders loaded from ServiceInterface, and edits the
 * selected node in a details panel. Selecting a node fills the panel and switches the main
 * window's ribbon context. The add, edit and delete handlers open dialogs or ask for confirmation.
 * Afterwards they either change the bound collections in place and refresh the tree, or reload the
 * whole tree from the service. The tree reads the listFolders field as its ItemsSource, so any
 * code that replaces listFolders must also reassign ItemsSource.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.RALVIDORRestAPI;
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.Dialogs;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgFlowsterInstances.xaml
    /// </summary>
    public partial class pgFlowsterInstances : Page
    {
        /// <summary>
        /// Only CheckConnection assigns this, and it replaces the session on every connection test.
        /// </summary>
        RALVIDORRestAPISession RestAPISession;
        /// <summary>
        /// Holds the top-level folders. Nested folders and instances live inside each folder's own
        /// lists.
        /// </summary>
        ObservableCollection<CInstanceFolder> listFolders = new ObservableCollection<CInstanceFolder>();

        public pgFlowsterInstances()
        { 
            InitializeComponent();
            Translate();
        }

        private void Translate()
        { 
       
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            // This replaces the empty collection created at construction with the service's
            // result. The tree is only bound on the next line.
            listFolders = ServiceInterface.GetFlowsterInstances();
            treeInstances.ItemsSource = listFolders;

            // The details panel stays hidden until a node is selected.
            grpDetails.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void treeInstances_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // SelectedItem can be null, for example after ItemsSource is replaced. The panel then
            // keeps whatever it last showed.
            if (treeInstances.SelectedItem != null) {
                grpDetails.Visibility = System.Windows.Visibility.Visible;

                // This is an exact type match, not an is-check. Every node that is not exactly
                // CInstance is handled as a folder.
                if (treeInstances.SelectedItem.GetType() == typeof(CInstance))
                {                    
                    App.mainView.SetRibbonContext(wndMain.RibbonType.FlowsterInstance);
                    CInstance inst = treeInstances.SelectedItem as CInstance;

                    txtName.Text = inst.Name;
                    txtDescription.Text = inst.Description;

                    txtURL.Visibility = System.Windows.Visibility.Visible;
                    txtURL.Text = inst.URL;

                    txtUser.Visibility = System.Windows.Visibility.Visible;
                    txtUser.Text = inst.APIUser;

                    pxbPassword.Visibility = System.Windows.Visibility.Visible;
                    // The stored password is put back into the password box, so it can be viewed
                    // and edited with the other connection fields.
                    pxbPassword.Password = inst.Password;

                    txtGUID.Visibility = System.Windows.Visibility.Visible;
                    txtGUID.Text = inst.GUID;

                    lblURL.Visibility = System.Windows.Visibility.Visible;
                    lblUser.Visibility = System.Windows.Visibility.Visible;
                    lblPassword.Visibility = System.Windows.Visibility.Visible;
                    lblGUID.Visibility = System.Windows.Visibility.Visible;

                    btnClickTestConnection.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Folders only carry a name and description, so all connection fields and the
                    // test button are hidden below.
                    App.mainView.SetRibbonContext(wndMain.RibbonType.InstanceFolder);
                    
                    CInstanceFolder folder = treeInstances.SelectedItem as CInstanceFolder;

                    txtName.Text = folder.Name;
                    txtDescription.Text = folder.Description;

                    txtURL.Visibility = System.Windows.Visibility.Collapsed;
                    lblURL.Visibility = System.Windows.Visibility.Collapsed;
                    lblUser.Visibility = System.Windows.Visibility.Collapsed;
                    txtUser.Visibility = System.Windows.Visibility.Collapsed;
                    lblPassword.Visibility = System.Windows.Visibility.Collapsed;
                    pxbPassword.Visibility = System.Windows.Visibility.Collapsed;
                    lblGUID.Visibility = System.Windows.Visibility.Collapsed;
                    txtGUID.Visibility = System.Windows.Visibility.Collapsed;

                    btnClickTestConnection.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        public void btnAddFolder_Click(object sender, RoutedEventArgs e)
        {
            dlgAddInstanceFolder dlg = new dlgAddInstanceFolder();
            dlg.ShowDialog();

            // DialogResult is true only when the dialog was accepted. In that case dlg.fld holds
            // the new folder.
            if (dlg.DialogResult == true)
            {                
                // The new folder is always added at the root. The collection raises change
                // notifications, and the explicit refresh also re-renders existing nodes.
                listFolders.Add(dlg.fld);
                treeInstances.Items.Refresh();
            }
        }

        public void btnDeleteSelected_Click(object sender, RoutedEventArgs e)
        {
            // Delete only acts on folders. Instances are deleted through
            // headerDeleteInstance_Click.
            if (treeInstances.SelectedItem != null && treeInstances.SelectedItem.GetType() == typeof(CInstanceFolder))
            {
                if (MessageBox.Show(LMC.Phrase["Are you sure you want to delete the selected folder?"], "Confirmation", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    CInstanceFolder folder = treeInstances.SelectedItem as CInstanceFolder;
                    ServiceInterface.DeleteFolderInstance(folder);
                    
                    // A ParentID of -1 marks a root folder, which can be removed from listFolders
                    // directly. A nested folder sits in its parent's lists, so the whole tree is
                    // reloaded from the service instead.
                    if (folder.ParentID == -1)
                    {
                        listFolders.Remove(folder);
                    }
                    else
                    {
                        listFolders = ServiceInterface.GetFlowsterInstances();
                        treeInstances.ItemsSource = listFolders;
                    }
                }
            }
        }

        public void headerAddSubFolder_Click(object sender, RoutedEventArgs e)
        {
            if (treeInstances.SelectedItem != null && treeInstances.SelectedItem.GetType() == typeof(CInstanceFolder))
            {
                CInstanceFolder folder = treeInstances.SelectedItem as CInstanceFolder;

                dlgAddInstanceFolder dlg = new dlgAddInstanceFolder(folder);
                dlg.ShowDialog();

                if (dlg.DialogResult == true)
                {
                    // Both lists are created on demand, because a folder without children may hold
                    // null here.
                    if (folder.SubFolders == null) folder.SubFolders = new List<CInstanceFolder>();
                    if (folder.Items==null) folder.Items= new List<object>();

                    // The new subfolder is added to both SubFolders and Items. These are plain
                    // Lists that raise no change events, so the tree must be refreshed by hand.
                    folder.SubFolders.Add(dlg.fld);
                    folder.Items.Add(dlg.fld);

                    treeInstances.Items.Refresh();
                }
            }
        }

        public void headerAddinstance_Click(object sender, RoutedEventArgs e)
        {

            if (treeInstances.SelectedItem != null && treeInstances.SelectedItem.GetType() == typeof(CInstanceFolder))
            {
                CInstanceFolder folder = treeInstances.SelectedItem as CInstanceFolder;

                dlgAddInstance dlg = new dlgAddInstance(folder);
                dlg.ShowDialog();

                // Items is created even when the dialog is cancelled. This leaves an empty list
                // rather than null.
                if (folder.Items == null) folder.Items = new List<object>();
                if (dlg.DialogResult == true)
                {
                    // dlg.instance is the instance the dialog built. It is appended to the
                    // selected folder's Items only.
                    folder.Items.Add(dlg.instance);

                    treeInstances.Items.Refresh();
                }
            }
        }

        public void headerDeleteInstance_Click(object sender, RoutedEventArgs e)
        {
            if (treeInstances.SelectedItem != null && treeInstances.SelectedItem.GetType() == typeof(CInstance))
            {
                if (MessageBox.Show(LMC.Phrase["Are you sure you want to delete the selected instance?"], "Confirmation", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    // After deleting, the tree is rebuilt from the service. The instance may sit
                    // at any depth, and there is no parent reference here to remove it from.
                    ServiceInterface.DeleteFlowsterInstance(treeInstances.SelectedItem as CInstance);

                    listFolders = ServiceInterface.GetFlowsterInstances();
                    treeInstances.ItemsSource = listFolders;
                }
            }
        }

        public void headerEditInstance_Click(object sender, RoutedEventArgs e)
        {
            if (treeInstances.SelectedItem != null && treeInstances.SelectedItem.GetType() == typeof(CInstance))
            {
                dlgAddInstance dlg = new dlgAddInstance(treeInstances.SelectedItem as CInstance);
                dlg.ShowDialog();
                // This re-runs the selection handler so the panel shows the edited values. The
                // handler reads treeInstances.SelectedItem and ignores sender and e, so passing
                // nulls works. It runs whether or not the dialog was accepted.
                treeInstances_SelectedItemChanged(null, null);
            }
        }

        public void headerEditFolder_Click(object sender, RoutedEventArgs e)
        {
            if (treeInstances.SelectedItem != null && treeInstances.SelectedItem.GetType() == typeof(CInstanceFolder))
            {
                // The dialog is opened on the existing folder with the extra true argument. The
                // panel is then refreshed in the same way as after editing an instance.
                dlgAddInstanceFolder dlg = new dlgAddInstanceFolder(treeInstances.SelectedItem as CInstanceFolder, true);
                dlg.ShowDialog();
                treeInstances_SelectedItemChanged(null, null);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // A null selection and a folder selection both end in the same prompt. Only a
            // CInstance triggers a connection test.
            if (treeInstances.SelectedItem != null)
            {
                if (treeInstances.SelectedItem.GetType() == typeof(CInstance))
                {
                    // The text CheckConnection returns is shown as it is.
                    MessageBox.Show(CheckConnection(treeInstances.SelectedItem as CInstance));
                }
                else
                {
                    MessageBox.Show("Please select a Flowster instance");
                }
        } else 
            {
                MessageBox.Show("Please select a Flowster instance");
            }
        }

        /// <summary>
        /// The method builds a new REST session from the instance's URL, API user, password and
        /// GUID, passing the fixed "Assets" value. It reports the outcome as message text.
        /// </summary>
        private string CheckConnection(CInstance cInstance)
        {
            try
            {
                RestAPISession = new RALVIDORRestAPISession(cInstance.URL, "Assets", cInstance.APIUser, cInstance.Password, cInstance.GUID);


                // A session that was built but reports IsConnected false gets the same message as
                // one that threw an exception. The caller cannot tell these two failures apart.
                if (RestAPISession.IsConnected == false)
                {
                    return "Could not connect to the flowster RestAPI. Please check the user credentials and client hash";
                }
                else
                {
                    return "Connection was made successfuly";
                }

            }
            catch (Exception)
            {
                // Any exception from creating the session is swallowed here and mapped to the
                // failure text.
                return "Could not connect to the flowster RestAPI. Please check the user credentials and client hash";
            }
        }

    }
}

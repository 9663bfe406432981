/*
 * Shows a tree of the organizational units and containers under a domain's LDAP root and returns
 * the entry the user picks. The constructor stores the domain, builds one root node with its first
 * level of children, and listens for expansion anywhere in the tree so each opened node's children
 * get their own children loaded one level ahead. DirectoryEntryResult is read after the dialog
 * closes, and it falls back to the domain root with the domain's credentials when nothing is
 * selected.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.DirectoryServices;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public partial class dlgADPicker : MetroWindow
    {
        public string c_sRootDSE { get; set; }
        public ADDomain currentDomain { get; set; }

        public dlgADPicker(ADDomain domain)
        {
            c_sRootDSE = domain.LDAP;
            currentDomain = domain;
            InitializeComponent();
            DataContext = this;
            // Registered on the TreeView itself, so Expanded events bubbling up from TreeViewItems
            // at any depth reach this one handler.
            ui_AD_treeView.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(TreeViewItem_Expanded));
            BuildDTree();

            Title = LMC.Word["ad_picker", LMC.TranslateTypes.UpperFirstLetters];
            msgAD.Text = LMC.Word["please_select_an_ad_object_from_below", LMC.TranslateTypes.UpperFirstLetters];
            btnSelectObject.Content = LMC.Word["select_object", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void TreeViewItem_Expanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem tvi = e.OriginalSource as TreeViewItem;
            if (tvi != null)
            {
                // The expanded node's items are its children; each is queried now so its own
                // subitems already exist before the user opens it. Every expansion queries again
                // and replaces those children, so reopening a node costs one service call per
                // child.
                foreach (ADObject obj in tvi.Items)
                {
                    obj.Children = AddChildren(obj);
                }
            }
        }

        #region Events

        public CustomDirectoryEntry DirectoryEntryResult
        {
            get
            {
                // This default is replaced as a whole by the selected node's entry, so none of
                // these four values are copied onto a selection.
                CustomDirectoryEntry entry = new CustomDirectoryEntry();

                entry.entryRoot = c_sRootDSE;
                entry.entryUsername = currentDomain.Username;
                entry.entryPassword = currentDomain.Password;
                entry.useSSL = currentDomain.UseSSL;

                if (ui_AD_treeView.SelectedItem != null)
                {
                    entry = (ui_AD_treeView.SelectedItem as ADObject).CustomEntry;
                }

                return entry;
            }
        }

        public ObservableCollection<ADObject> SearchResults { get; set; }

        #endregion

        private void BuildDTree()
        {
            SearchResults = new ObservableCollection<ADObject>();

            // The root node's entry comes from the service, using the domain's LDAP path and
            // credentials.
            ADObject root = new ADObject(ServiceInterface.LoadDirectoryEntryProperties(new CustomDirectoryEntry()
            {
                entryRoot = c_sRootDSE,
                entryUsername = currentDomain.Username,
                entryPassword = currentDomain.Password,
                useSSL = currentDomain.UseSSL 
            }), false);

            // Only the first level is loaded here; deeper levels arrive through
            // TreeViewItem_Expanded.
            root.Children = AddChildren(root);
            SearchResults.Add(root);

            ui_AD_treeView.ItemsSource = SearchResults;
        }

        public ObservableCollection<ADObject> AddChildren(ADObject item)
        {
            item.Children.Clear();
            // The filter keeps entries whose objectClass is organizationalUnit or container, and
            // OneLevel returns direct children only. Clearing first makes repeated calls replace
            // the children instead of appending, and the same collection instance is returned.
            foreach (var child in ServiceInterface.GetDirectoryEntriesByEntry(item.CustomEntry, "(|(objectClass=organizationalunit)(objectClass=container))", SearchScope.OneLevel))
            {
                ADObject children = new ADObject(child, false);
                item.Children.Add(children);
            }
            return item.Children;
        }

        #region UI
        private void ui_FinishSelected_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        #endregion

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }
    }
}

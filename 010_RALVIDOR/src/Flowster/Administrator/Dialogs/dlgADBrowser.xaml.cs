/*
 * Provides a dialog for picking directory users and groups. In domain mode the user can search
 * with an LDAP filter or browse a lazily loaded tree; in local mode only browsing is available.
 * Each query builds `filter` from the radio buttons and attribute fields on the UI thread. A
 * BackgroundWorker then fills `SearchResults`, and the completed handler binds the list or tree to
 * that collection. Checked or found users and groups are gathered into `DirectoryEntryResults`,
 * deduplicated by `Path`, and the dialog closes with DialogResult true when Finish is pressed.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgADBrowser.xaml
    /// </summary>
    public partial class dlgADBrowser : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// Set from the constructor argument. When true, searching is hidden, child listing is
        /// uncapped, and `ValidContainer` matches only on schema class names.
        /// </summary>
        public bool localMode = false;

        /// <summary>
        /// Numbering restarts at 0 for each provider group, so the same number can appear in more
        /// than one group.
        /// </summary>
        private const int c_LDAPObject = 0;
        private const int c_LDAPForest = 1;
        private const int c_LDAPDomain = 2;
        private const int c_LDAPOU = 3;
        private const int c_LDAPGroup = 4;
        private const int c_LDAPUser = 5;
        private const int c_LDAPComputer = 6;
        private const int c_LDAPShare = 7;
        private const int c_LDAPContainer = 8;
        private const int c_WinNTObject = 0;
        private const int c_WinNTLogo = 1;
        private const int c_WinNTComputer = 2;
        private const int c_WinNTNode = 3;
        private const int c_WinNTShare = 4;
        private const int c_WinNTUser = 5;
        private const int c_WinNTGroup = 6;
        private const int c_IISObject = 0;

        /// <summary>
        /// Root path taken from the domain's LDAP value; it is both the search base and the tree's
        /// root entry.
        /// </summary>
        public string c_sRootDSE { get; set; }        
        public ADDomain currentDomain { get; set; }
        /// <summary>
        /// Rebuilt by `CreateFilter` on every search or browse; read by the worker thread through
        /// `SearchAD` and `ValidContainer`.
        /// </summary>
        public string filter { get; set; }

        /// <summary>
        /// Items for the attribute combo box. "Custom" must stay the last item, because the
        /// selection handler and `CreateFilter` detect it with `Last()`.
        /// </summary>
        public ObservableCollection<string> AttributesCollection { get; set; }
        public ObservableCollection<ADObject> SearchResults{ get; set; }
        /// <summary>
        /// The final selection, kept unique by `Path`; rebinding the list view after each change
        /// keeps the display in step.
        /// </summary>
        public ObservableCollection<CustomDirectoryEntry> DirectoryEntryResults { get; set; }
        #region Teanslate
        /// <summary>
        /// Fills captions, headers and tooltips from the `LMC` word and phrase tables; it needs the
        /// named controls to exist already.
        /// </summary>
        private void TranslateADBrowser()
        {
            filterBox.Header = LMC.Word["filter", LMC.TranslateTypes.UpperFirstLetters];
            lblType.Content = LMC.Word["type", LMC.TranslateTypes.UpperFirstLetters];
            ui_SearchOrBrowser_toogle.OnLabel = LMC.Word["search", LMC.TranslateTypes.UpperFirstLetters] + " AD  ";
            ui_SearchOrBrowser_toogle.OffLabel = LMC.Phrase["Browse"] + " AD  ";
            ui_SearchOrBrowser_toogle.ToolTip = LMC.Phrase["Toogle between search and browse"];
            lblAttribute.Content = LMC.Word["attribute", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblValue.Content = LMC.Word["value", LMC.TranslateTypes.UpperFirstLetters] + ":";
            searchBtn.Text = LMC.Word["search", LMC.TranslateTypes.UpperAllLetters];
            ui_addAllSelected.Content = LMC.Word["add_all_found", LMC.TranslateTypes.OnlyFirst];
            ui_addSelected.Content = LMC.Word["add_selected", LMC.TranslateTypes.OnlyFirst];
            finalLIstBox.Header = LMC.Word["final_list", LMC.TranslateTypes.UpperFirstLetters];
            btnFinish.Content = LMC.Word["finish", LMC.TranslateTypes.UpperFirstLetters];
            btnCancel.Content = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
            btnRemoveSelected.Content = LMC.Word["remove_selected", LMC.TranslateTypes.UpperAllLetters];
            btnClear.Content = LMC.Word["clear", LMC.TranslateTypes.UpperFirstLetters];
            ui_ResetButton.Content = LMC.Word["reset", LMC.TranslateTypes.UpperFirstLetters];

            colUser.Header = LMC.Word["user", LMC.TranslateTypes.UpperFirstLetters];
            colType.Header = LMC.Word["type", LMC.TranslateTypes.UpperFirstLetters];

            rdbUsers.Content = LMC.Phrase["User"];
            rdbGroups.Content = LMC.Phrase["Group"];
            rdbBoth.Content = LMC.Phrase["Both"];
        }
        #endregion
        public dlgADBrowser(ADDomain ldap, bool modeLocal)
        {
            c_sRootDSE = ldap.LDAP;
            currentDomain = ldap;
            localMode = modeLocal;
            // "ou" is not in the initial list; it is added only when switching to browse mode.
            AttributesCollection = new ObservableCollection<string>() { "sAMAccountName", "name", "displayName", "distinguishedName", "Custom" };
            DirectoryEntryResults = new ObservableCollection<CustomDirectoryEntry>();
            SearchResults = new ObservableCollection<ADObject>();
            InitializeComponent();
            // Bindings in the XAML resolve against the dialog's own properties.
            DataContext = this;
            // Expanded is a routed event, so a single handler on the tree catches expansion of
            // items at any depth.
            ui_AD_treeView.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(TreeViewItem_Expanded));
            txtValue.Focus();
            // Runs after InitializeComponent because it writes to controls created there.
            TranslateADBrowser();                     
        }
         
        /// <summary>
        /// Tracks whether "ou" is the chosen attribute, and shows the custom attribute box only
        /// when the last item ("Custom") is chosen.
        /// </summary>
        private void cmbAttribute_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbAttribute.SelectedItem != null)
            {
                if ((string)cmbAttribute.SelectedItem == "ou")
                {
                    IsOuAttribute = true;
                }
                else
                {
                    IsOuAttribute = false;
                }

                if ((string)cmbAttribute.SelectedItem == AttributesCollection.Last())
                { 
                    txtCustomAttributePanel.Visibility = Visibility.Visible;
                    return;
                }
                txtCustomAttributePanel.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Checked means search mode with a flat list view; unchecked means browse mode with a tree
        /// that is rebuilt at once.
        /// </summary>
        private void ui_SearchOrBrowser_toogle_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)ui_SearchOrBrowser_toogle.IsChecked)
            {
                // Remove does nothing if "ou" is absent. Index 0 moves the selection off a removed
                // "ou".
                AttributesCollection.Remove("ou");
                cmbAttribute.SelectedIndex = 0;
                ui_addAllSelected.Visibility = Visibility.Visible;
                ui_AD_ListView.Visibility = Visibility.Visible;
                ui_AD_treeView.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Inserting before the last position keeps "Custom" as the final item.
                AttributesCollection.Insert(AttributesCollection.Count - 1, "ou");
                // Called with null arguments; the handler ignores sender and e, and with the
                // toggle unchecked it takes the browse branch.
                ui_SearchButton_Click(null, null);
                ui_addAllSelected.Visibility = Visibility.Collapsed;
                ui_AD_ListView.Visibility = Visibility.Collapsed;
                ui_AD_treeView.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Validates the input, builds the filter, then runs a search or a tree build on a new
        /// background worker, depending on the toggle.
        /// </summary>
        private void ui_SearchButton_Click(object sender, RoutedEventArgs e)
        {
            // In "ou" mode an empty value returns quietly, with no message and no query.
            if (IsOuAttribute && string.IsNullOrWhiteSpace(txtValue.Text))
            {
                return;
            }
            // Lowercased so `bgWorkerQuery_DoWorkExpand` can match it against lowercased entry
            // names.
            OuTextValue = txtValue.Text.ToLower();
            IsSearch = (bool)ui_SearchOrBrowser_toogle.IsChecked;
            // The filter is built here on the UI thread because it reads controls the worker
            // cannot touch.
            CreateFilter(IsSearch);

            // A new worker is created for every query. The completed handler is attached before
            // DoWork, and the worker is started only after validation passes.
            bgWorkerQuery = new BackgroundWorker();
            bgWorkerQuery.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerQuery_RunWorkerCompleted);

            if (IsSearch)
            {
                if (string.IsNullOrEmpty(txtValue.Text) || (cmbAttribute.SelectedValue.ToString() == "Custom" && string.IsNullOrEmpty(txtCustomAttribute.Text)))
                {
                    System.Windows.MessageBox.Show(LMC.Word["MG6", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    return;
                }
                bgWorkerQuery.DoWork += new DoWorkEventHandler(bgWorkerQuery_DoWorkSearch);
            }
            else
            {
                if (cmbAttribute.SelectedValue.ToString() == "Custom" && string.IsNullOrEmpty(txtCustomAttribute.Text))
                {
                    System.Windows.MessageBox.Show(LMC.Word["MG6", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    return;
                }
                bgWorkerQuery.DoWork += new DoWorkEventHandler(bgWorkerQuery_DoWorkBrowse);
            }

            ui_loading.IsActive = true;
            bgWorkerQuery.RunWorkerAsync();
        }
        /// <summary>
        /// Both DoWork paths replace `SearchResults` with a new collection, so the view is pointed
        /// at it only after the work ends.
        /// </summary>
        private void bgWorkerQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ui_loading.Dispatcher.Invoke(() =>
            {
                if (IsSearch)
                {
                    ui_AD_ListView.ItemsSource = SearchResults;

                }
                else
                {
                    ui_AD_treeView.ItemsSource = SearchResults;

                }
                ui_loading.IsActive = false;
            });
        }
        private void bgWorkerQuery_DoWorkSearch(object sender, DoWorkEventArgs e)
        {
            SearchAD();
        }
        private void bgWorkerQuery_DoWorkBrowse(object sender, DoWorkEventArgs e)
        {
            BuildDTree();
        }
        /// <summary>
        /// Empties the inputs, selects Users, and binds both views to fresh empty collections.
        /// `SearchResults` and the final list are left as they are.
        /// </summary>
        private void ui_ResetButton_Click(object sender, RoutedEventArgs e)
        {
            txtValue.Text = string.Empty;
            txtCustomAttribute.Text = string.Empty;
            rdbBoth.IsChecked = false;
            rdbGroups.IsChecked = false;
            rdbUsers.IsChecked = true;
            cmbAttribute.SelectedIndex = 0;
            ui_AD_ListView.ItemsSource = new ObservableCollection<ADObject>();
            ui_AD_treeView.ItemsSource = new ObservableCollection<ADObject>();
        }
        /// <summary>
        /// Walks every result tree depth first and gathers checked users and groups. The message
        /// appears only when the final list is still empty afterwards.
        /// </summary>
        private void ui_addSelected_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in SearchResults)
            {
                AddSelectedInChildren(item);
            }

            if (DirectoryEntryResults.Count == 0)
            {
                System.Windows.MessageBox.Show(LMC.Word["MG7", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["validation", LMC.TranslateTypes.UpperFirstLetters], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return;
            }
            ui_selectedItems_listView.ItemsSource = DirectoryEntryResults;
        }
        /// <summary>
        /// Adds every user or group among the current results, checked or not, comparing class
        /// names case-insensitively and skipping any whose Path is already listed.
        /// </summary>
        private void ui_addAllSelected_Click(object sender, RoutedEventArgs e)
        {
            var group_userName = SearchResults.Where(item => item.CustomEntry.SchemaClassName.Equals("user", StringComparison.InvariantCultureIgnoreCase) || item.CustomEntry.SchemaClassName.Equals("group", StringComparison.InvariantCultureIgnoreCase)).Select(s => s.CustomEntry).ToList();

            if (group_userName.Any()) //verify if have any user or group to select
            {
                group_userName.ForEach(x =>
                {
                    if (!DirectoryEntryResults.Any(r => r.Path == x.Path))
                    {
                        DirectoryEntryResults.Add(x);
                    }
                });
            }

            ui_selectedItems_listView.ItemsSource = DirectoryEntryResults;
        }
        private void ui_removeSeleted_Click(object sender, RoutedEventArgs e)
        {
            // The selection is copied first, because removing items from the bound collection
            // changes SelectedItems while it is being read.
            List<CustomDirectoryEntry> SelectedDirectoryEntries = new List<CustomDirectoryEntry>();
            foreach (var item in ui_selectedItems_listView.SelectedItems)
            {
                SelectedDirectoryEntries.Add((CustomDirectoryEntry)item);
            }
            for (int i = 0; i < SelectedDirectoryEntries.Count; i++)
            {
                DirectoryEntryResults.Remove(SelectedDirectoryEntries[i]);
            }
            ui_selectedItems_listView.ItemsSource = DirectoryEntryResults;
        }
        private void ui_ClearSelected_Click(object sender, RoutedEventArgs e)
        {
            // A new collection replaces the old one, so the public property now refers to an empty
            // list.
            DirectoryEntryResults = new ObservableCollection<CustomDirectoryEntry>();
            ui_selectedItems_listView.ItemsSource = DirectoryEntryResults;
        }
        private void ui_FinishSelected_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult ends a modal dialog and reports true to the caller.
            this.DialogResult = true;
            this.Close();
        }
        #region --Functions--
        /// <summary>
        /// Expanding a node loads the children of each of its child items on a worker, one level
        /// ahead, so those items can show expanders of their own.
        /// </summary>
        private void TreeViewItem_Expanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem sourceItem = e.OriginalSource as TreeViewItem;
            if (sourceItem != null)
            {
                ui_loading.IsActive = true;

                bgWorkerQuery = new BackgroundWorker();
                bgWorkerQuery.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerQuery_RunWorkerCompletedBrowse);
                bgWorkerQuery.DoWork += new DoWorkEventHandler(bgWorkerQuery_DoWorkExpand);

                // The child items are copied on the UI thread before being passed to the worker as
                // its argument.
                List<ADObject> items = new List<ADObject>();
                foreach (ADObject item in sourceItem.Items)
                {
                    items.Add(item);
                }

                bgWorkerQuery.RunWorkerAsync(items);
            }
        }
        private void bgWorkerQuery_RunWorkerCompletedBrowse(object sender, RunWorkerCompletedEventArgs e)
        {
            ui_loading.Dispatcher.Invoke(() =>
            {
                ui_loading.IsActive = false;
            });
        }
        /// <summary>
        /// Replaces the Children of each item passed in, so any earlier child objects of those
        /// items are discarded.
        /// </summary>
        private void bgWorkerQuery_DoWorkExpand(object sender, DoWorkEventArgs e)
        {
            foreach (ADObject item in e.Argument as List<ADObject>)
            {
                // An item whose name contains the "ou" search text has its children checked
                // without the object filter (isOuAtt true).
                if (IsOuAttribute && item.CustomEntry.Name.ToLower().Contains(OuTextValue))
                {
                    item.Children = new ObservableCollection<ADObject>(AddChildren(item, true));
                }
                else
                {
                    item.Children = new ObservableCollection<ADObject>(AddChildren(item));
                }
            }
        }
        /// <summary>
        /// Adds the item if it is checked, its class is user or group (case-insensitive) and its
        /// Path is not yet listed, then recurses into every child.
        /// </summary>
        public void AddSelectedInChildren(ADObject item)
        {
            if (item.IsChecked)
            {
                if (item.CustomEntry.SchemaClassName.Equals("user", StringComparison.InvariantCultureIgnoreCase) || item.CustomEntry.SchemaClassName.Equals("group", StringComparison.InvariantCultureIgnoreCase))
                    if (!DirectoryEntryResults.Any(de => de.Path.Equals(item.CustomEntry.Path)))
                        DirectoryEntryResults.Add(item.CustomEntry);
            }

            foreach (var c in item.Children)
            {
                AddSelectedInChildren(c);
            }
        }
        /// <summary>
        /// In local mode an entry passes only if its class name, compared case-sensitively, matches
        /// the kinds named in `filter`; with an empty filter nothing passes. In domain mode an
        /// empty filter passes everything; otherwise the service is asked whether the entry has any
        /// matching entries.
        /// </summary>
        public bool ValidContainer(CustomDirectoryEntry root, bool isOuAtt = false)
        {
            if (localMode)
            {
                // The combined check must come first, because a filter naming both kinds also
                // contains each word on its own.
                if (!string.IsNullOrEmpty(filter) && filter.Contains("user") && filter.Contains("group"))
                {
                    if (root.SchemaClassName == "User" || root.SchemaClassName == "Group")
                    {
                        return true;
                    }
                    return false;
                }

                if (!string.IsNullOrEmpty(filter) && filter.Contains("user"))
                {
                    if (root.SchemaClassName == "User")
                    {
                        return true;
                    }
                    return false;
                }

                if (!string.IsNullOrEmpty(filter) && filter.Contains("group"))
                {
                    if (root.SchemaClassName == "Group")
                    {
                        return true;
                    }
                    return false;
                }

                return false;
            }
            else
            {
                if (string.IsNullOrEmpty(filter))
                {
                    return true;
                }

                bool hasEntries;
                if (isOuAtt)
                {
                    // The "ou" case passes null instead of the object filter.
                    hasEntries = ServiceInterface.HasAnyEntries(root, null);
                }
                else
                {
                    hasEntries = ServiceInterface.HasAnyEntries(root, filter);
                }

                if (hasEntries)
                {
                    return true;
                }

                return false;
            }

        }
        /// <summary>
        /// Wraps each child that passes `ValidContainer` in a new ADObject. Only domain mode caps
        /// the count and warns.
        /// </summary>
        public List<ADObject> AddChildren(ADObject item, bool isOuAtt = false)
        {
            int items_idx = 0;
            var list = new List<ADObject>();
            List<string> limitedEntries = new List<string>();
            if (localMode)
            {
                foreach (var entry in ServiceInterface.GetDirectoryEntryChildren(item.CustomEntry))
                {
                    if (ValidContainer(entry, isOuAtt))
                    {
                        ADObject newItem = new ADObject(entry, false);
                        list.Add(newItem);
                    }
                }
            }
            else
            {
                foreach (var entry in ServiceInterface.GetDirectoryEntryChildren(item.CustomEntry))
                {
                    // Indices 0 through 100 are processed, so at most 101 entries are examined;
                    // when a 102nd exists, the parent's name is recorded and the loop stops.
                    if (items_idx > 100)
                    {
                        limitedEntries.Add(item.CustomEntry.Name);
                        break;
                    }

                    if (ValidContainer(entry, isOuAtt))
                    {
                        ADObject newItem = new ADObject(entry, false);
                        list.Add(newItem);
                    }
                    items_idx++;
                }
                if (limitedEntries.Count > 0)
                {
                    Action notifyError = () => System.Windows.MessageBox.Show(LMC.Word["MG9", LMC.TranslateTypes.UpperFirstLetters] + string.Join(",", limitedEntries) + LMC.Word["MG8", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                    // This method runs on a worker thread, so the warning box is marshalled to the
                    // dialog's dispatcher.
                    Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, notifyError);
                }
            }

            return list;
        }
        /// <summary>
        /// Builds one root node and loads only its first level of children; deeper levels load on
        /// expansion. Domain mode also passes the domain's credentials and SSL setting.
        /// </summary>
        private void BuildDTree()
        {
            // A new collection is assigned, and the completed handler binds the tree to it.
            SearchResults = new ObservableCollection<ADObject>();
            var node = new ADObject(ServiceInterface.LoadDirectoryEntryProperties(new CustomDirectoryEntry()), false);
            if (localMode)
            {
                node = new ADObject(ServiceInterface.LoadDirectoryEntryProperties(new CustomDirectoryEntry() { entryRoot = c_sRootDSE }), false);
            }
            else
            {
                node = new ADObject(ServiceInterface.LoadDirectoryEntryProperties(new CustomDirectoryEntry() { entryRoot = c_sRootDSE, entryUsername = currentDomain.Username, entryPassword = currentDomain.Password, useSSL = currentDomain.UseSSL }), false);
            }
            node.Children = new ObservableCollection<ADObject>(AddChildren(node));
            SearchResults.Add(node);
        }

        /// <summary>
        /// These are set on the UI thread when a query starts and read later by the worker and
        /// completion handlers.
        /// </summary>
        private bool IsSearch;
        private bool IsOuAttribute;
        private string OuTextValue;
        private void SearchAD()
        {
            // The stored password is run through `Encrypt.TripleDES` with a key string from the
            // service before it is passed to the query.
            string adPass = Encrypt.TripleDES(currentDomain.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));

            var data = ServiceInterface.GetDirectoryEntries(c_sRootDSE, currentDomain.Username, adPass, filter, currentDomain.UseSSL);
            // Results are wrapped with `IsSearch` as the ADObject's second argument, whereas the
            // tree code passes false.
            SearchResults = new ObservableCollection<ADObject>(data.Select(x => new ADObject(x, IsSearch)));

        }
        /// <summary>
        /// Replaced by every search and every expansion.
        /// </summary>
        private BackgroundWorker bgWorkerQuery;
        #endregion
        /// <summary>
        /// Escapes LDAP filter special characters in a value. The backslash is replaced first so
        /// the escapes added afterwards are not escaped again; for example, "a*(b" becomes
        /// "a\2a\28b".
        /// </summary>
        private static string EscapeLdapValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }
        /// <summary>
        /// Builds the class part from the radio buttons, ORs in OU and container classes when
        /// browsing, then ANDs in a substring match on the chosen attribute. For example, Users
        /// with name "Ann" in search mode gives
        /// "(&amp;(|(&amp;(objectClass=user)(!(objectClass=computer))))(name=*Ann*))".
        /// </summary>
        private void CreateFilter(bool isSearch)
        {
            string objectFilter = "";

            if (rdbUsers.IsChecked.HasValue)
            {
                if ((bool)rdbUsers.IsChecked)
                {
                    objectFilter = "(&(objectClass=user)(!(objectClass=computer)))";
                }
            }
            if (rdbGroups.IsChecked.HasValue)
            {
                if ((bool)rdbGroups.IsChecked)
                {
                    objectFilter = "(&(objectClass=group)(!(objectClass=computer)))";
                }
            }
            if (rdbBoth.IsChecked.HasValue)
            {
                if ((bool)rdbBoth.IsChecked)
                {
                    objectFilter = "(&(objectClass=user)(!(objectClass=computer)))(&(objectClass=group)(!(objectClass=computer)))";
                }
            }

            // Browse mode also lets OUs and containers through, so the tree can descend into them.
            if (!isSearch && !string.IsNullOrEmpty(objectFilter))
            {
                objectFilter += "(objectClass=organizationalunit)(objectClass=container)";
            }

            // Any non-empty class string has at least three '(' characters and splits into more
            // than two parts, so it is always wrapped in "(|...)". An empty string splits into one
            // part and stays empty.
            if (objectFilter.Split(new char[] { '(' }).Length > 2)
            {
                objectFilter = objectFilter.Insert(0, "(|");
                objectFilter += ")";
            }

            string attributeCondition = string.Empty;
            if ((string)cmbAttribute.SelectedItem != AttributesCollection.Last())
            {
                if (!string.IsNullOrEmpty(txtValue.Text))
                {

                    attributeCondition = string.Format("({0}=*{1}*)", cmbAttribute.Text, EscapeLdapValue(txtValue.Text));
                    // Only the unescaped wildcard stars are removed; escaped stars from
                    // `EscapeLdapValue` appear as "\2a", so they survive.
                    if ("distinguishedName" == cmbAttribute.Text) //the distinguishedName use wildward of list filter in case have with *
                        attributeCondition = attributeCondition.Replace("*", ""); //remove * because not supported - the distinguishedName attribute has the (/) that is not supported without this parameters

                }
            }
            else
            {
                // With "Custom", the attribute name comes straight from the custom text box, and
                // the value is escaped.
                attributeCondition = string.Format("({0}=*{1}*)", txtCustomAttribute.Text, EscapeLdapValue(txtValue.Text));
            }


            // With no attribute condition, the filter is just the class string, which is empty
            // when no radio button is checked.
            if (string.IsNullOrEmpty(attributeCondition))
            {
                if (objectFilter == "(objectClass = organizationalunit)(objectClass = container)")
                {
                    filter = string.Empty;
                }
                else
                {
                    filter = objectFilter;
                }
            }
            else
            {
                // The class and attribute conditions are joined with AND.
                filter = string.Format("(&{0}{1})", objectFilter, attributeCondition);
            }
        }
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (localMode)
            {
                // Setting IsChecked in code does not raise Click, so the toggle handler (and its
                // "ou" insertion) does not run here.
                ui_SearchOrBrowser_toogle.IsChecked = false;
                ui_SearchOrBrowser_toogle.IsEnabled = false;
                cmbAttribute.Visibility = Visibility.Collapsed;
                txtValue.Visibility = Visibility.Collapsed;
                lblAttribute.Visibility = Visibility.Collapsed;
                lblValue.Visibility = Visibility.Collapsed;
                Title = "Local Users and Groups Browser";
                ui_SearchOrBrowser_toogle.Visibility = Visibility.Collapsed;
            }

            Classes.AdministratorThemeManager.ApplyTheme(this);
            
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clears the list view's selection whenever it loses focus.
        /// </summary>
        private void ui_AD_ListView_LostFocus(object sender, RoutedEventArgs e)
        {
            var listView = (sender as ListView);
            listView.SelectedIndex = -1;
        }
    }
}

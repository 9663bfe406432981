/*
 * Backs a WPF page for browsing and editing global variables held on the server, arranged in a
 * folder tree. Loading binds the folder structure returned by ServiceInterface. Expanding a folder
 * whose children include a variable named "Loading..." starts a BackgroundWorker, which posts the
 * variable fetch back to the UI dispatcher. Selecting a node fills the shared details panel, and
 * the save, delete, clone, rights and attribute handlers act on whatever node is selected when
 * they are clicked. Export and import write and read BinaryFormatter files holding either folder
 * collections or single variables, and a full import runs IterateAndAdd on a worker thread before
 * the page reloads.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgGlobalVariables.xaml
    /// </summary>
    public partial class pgGlobalVariables : Page
    {
        /// <summary>
        /// Set by LoadGlobalVariablesData to its argument. While it is true, the next Page_Loaded
        /// only clears it and returns, so a load that ran before the page's Loaded event is not
        /// repeated by that event.
        /// </summary>
        public bool _alreadyLoaded;
        // Use a background worker as interrogating the server slows the app down too much.
        BackgroundWorker bgworker = new BackgroundWorker();
        /// <summary>
        /// Holds file contents picked with the browse button for binary variables, keyed by
        /// variable ID. An entry stays here until a save sends it to the server, and browsing again
        /// for the same variable replaces it.
        /// </summary>
        Dictionary<int, string> cvDictionaryCert = new Dictionary<int, string>();
        /// <summary>
        /// Folder name as it was when the folder was selected. btnSaveChanges_Click compares it
        /// case-insensitively with the text box to decide whether a rename needs the uniqueness
        /// check.
        /// </summary>
        string oldFolderName = "";
        /// <summary>
        /// Variable name captured on selection and after each save. A case-insensitive difference
        /// from txtName sends btnSaveChanges_Click down the rename path with its timestamp and
        /// duplicate checks.
        /// </summary>
        string oldVariableName = "";

        public pgGlobalVariables()
        {
            InitializeComponent();
            // Labels and buttons get their localized text here. The selection handler calls this
            // again because it overwrites some of the same texts.
            TranslateGLobaleVariablen();
        }

        public void LoadGlobalVariablesData(bool alreadyLoaded = true)
        {
            // The details panel stays hidden until treeGlobalVariables_SelectedItemChanged shows
            // it for a selected folder or variable.
            grpDetails.Visibility = Visibility.Hidden;

            string username = GlobalData.Instance.loggedinUser;
            string domain = GlobalData.Instance.loggedinDomain;

            // A fresh worker is created on each load and wired to bgworker_DoWork.
            // TreeViewItem_Expanded checks its IsBusy flag, so expansions are ignored while an
            // earlier fetch is still running.
            bgworker = new BackgroundWorker();
            bgworker.DoWork += bgworker_DoWork;

            // The super-admin flag is passed to the server so the returned structure matches the
            // user's role. Both branches below bind this same collection.
            ObservableCollection<CFolder> tmp = ServiceInterface.GetFolderStructure(ServiceInterface.UserIsSuperAdmin());

            if (ServiceInterface.UserIsSuperAdmin())
            {
                treeGlobalVariables.ItemsSource = tmp;
            }
            else
            {
                // Users who are not super admins lose the export and import-all buttons. The tree
                // itself is bound exactly as for super admins.
                btnExport.Visibility = Visibility.Hidden;
                btnImport.Visibility = Visibility.Hidden;

                treeGlobalVariables.ItemsSource = tmp;
            }

            // Intercept the TreeviewItem_Expanded event.
            treeGlobalVariables.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(TreeViewItem_Expanded));

            // Recorded last, once the tree and handler are in place. With the default true, the
            // Loaded event that follows this call skips a second load.
            _alreadyLoaded = alreadyLoaded;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The theme is applied on every Loaded event, even when the reload below is skipped.
            AdministratorThemeManager.ApplyTheme(this);

            // Trace: LoadGlobalVariablesData(true) sets the flag; the next Loaded event clears it
            // and returns; only the Loaded event after that reloads the data.
            // bgw_RunWorkerCompleted also calls this method, with null arguments, to request a
            // reload, which follows the same rule.
            if (_alreadyLoaded)
            {
                _alreadyLoaded = false;
                return;
            }

            LoadGlobalVariablesData(true);
        }

        /// <summary>
        /// Threaded calls to find the Variables for a folder.
        /// </summary>
        /// <param name="item"></param>
        void LoadVariables(TreeViewItem item)
        {
            // BeginInvoke queues AddItems on the item's dispatcher and returns at once. The worker
            // thread therefore finishes immediately, while the server calls inside AddItems run on
            // the UI thread.
            item.Dispatcher.BeginInvoke(new Action<TreeViewItem>(AddItems), new object[] { item });

        }

        /// <summary>
        /// Delegate to add the server return into the tree.
        /// </summary>
        /// <param name="item"></param>
        void AddItems(TreeViewItem item)
        {
            if (item != null)
            {
                // Invoke runs the lambda on the UI thread at Background priority, after rendering
                // and input work, because it changes collections bound to the tree.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // The TreeViewItem's Header is the CFolder object bound to that node.
                    var fld = item.Header as CFolder;
                    if (fld != null)
                    {
                        // Removing every CVariable first drops the "Loading..." item and any
                        // variables from an earlier fetch, so the fetched list does not add
                        // duplicates.
                        fld.Items.RemoveAll(x => x.GetType() == typeof(CVariable));
                    }
                    // Super admins receive every variable in the folder. Other users receive only
                    // those the server returns for their user name and domain.
                    if (ServiceInterface.UserIsSuperAdmin())
                    {
                        List<CVariable> tmp1 = ServiceInterface.getVariablesForFolder(fld.Name);
                        fld.Items.AddRange(tmp1);
                    }
                    else
                    {
                        List<CVariable> tmp2 = ServiceInterface.getVariablesForFolder(fld.Name, GlobalData.Instance.loggedinUser, GlobalData.Instance.loggedinDomain);
                        fld.Items.AddRange(tmp2);
                    }
                    // Refresh makes the TreeViewItem re-read the folder's Items list, to which the
                    // server results were appended in place.
                    item.Items.Refresh();

                }, System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        //Obtain the variables for this folder between Admin and SuperAdmin
        void bgworker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the TreeViewItem that TreeViewItem_Expanded passed to
            // RunWorkerAsync.
            TreeViewItem item = (TreeViewItem)e.Argument;

            LoadVariables(item);
        }

        /// <summary>
        /// When the user expands a folder call into this method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TreeViewItem_Expanded(object sender, RoutedEventArgs e)
        {
            // While the worker is running, an expansion does nothing. That folder's variables are
            // then fetched only when it is expanded again after the worker becomes idle, since its
            // "Loading..." item is still present.
            if (!bgworker.IsBusy)
            {
                // Expanded is a bubbling routed event registered on the whole tree, so
                // OriginalSource is the item that was actually expanded, at any depth.
                TreeViewItem item = e.OriginalSource as TreeViewItem;
                var fld = item.Header as CFolder;
                if (fld != null)
                {
                    // Only folders still holding a variable named "Loading..." are fetched.
                    // AddItems removes that item, so a second expansion does not fetch again
                    // unless ButtonFolder_Click adds it back.
                    if (fld.Items.Any(x => x.GetType() == typeof(CVariable) && (x as CVariable).Name.Equals("Loading...")))
                    {
                        bgworker.RunWorkerAsync(item);
                    }
                }
            }
        }

        private void TranslateGLobaleVariablen()
        {
            // Word looks up a key with a casing mode, while Phrase looks up the English text
            // itself. The trailing colon is appended after translation.
            grpDetails.Header = Classes.LMC.Word["details", Classes.LMC.TranslateTypes.UpperFirstLetters];
            lblName.Content = Classes.LMC.Word["name", Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblDescription.Content = Classes.LMC.Word["description", Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblValue.Content = Classes.LMC.Word["value", Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblType.Content = Classes.LMC.Word["type", Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblAssignedAdminGroups.Content = Classes.LMC.Word["assigned_admin_groups", Classes.LMC.TranslateTypes.OnlyFirst];

            btnAddNewFolder.Text = Classes.LMC.Word["add_new_folder", Classes.LMC.TranslateTypes.OnlyFirst];
            btnDeleteSelectedbtn.Text = Classes.LMC.Word["delete_selected", Classes.LMC.TranslateTypes.OnlyFirst];
            btnExportAll.Text = Classes.LMC.Word["export_all", Classes.LMC.TranslateTypes.UpperFirstLetters];
            btnImportAll.Text = Classes.LMC.Word["import_all", Classes.LMC.TranslateTypes.UpperFirstLetters];

            btnEditGVRights.Content = Classes.LMC.Word["edit_rights", Classes.LMC.TranslateTypes.UpperFirstLetters];
            btnSaveChanges.Content = Classes.LMC.Word["save_changes", Classes.LMC.TranslateTypes.UpperFirstLetters];

            btnCloneSelectedbtn.Text = Classes.LMC.Phrase["Duplicate"];
            btnEditFolderRights.Content = Classes.LMC.Phrase["Edit rights"];
            lblAssignedAdminGroups.Content = Classes.LMC.Phrase["Assigned admin groups"];
            lblAssignedAdminGroupsFolder.Content = Classes.LMC.Phrase["Assigned admin groups"];
            btnCertBrowseB.Content = "...";
            btnCertBrowseB.ToolTip = Classes.LMC.Phrase["Browse for a file e.g. SSH certificate file"];
            btnRadioPwd.Content = Classes.LMC.Word["password", Classes.LMC.TranslateTypes.UpperFirstLetters];
            btnRadioBinary.Content = Classes.LMC.Phrase["Binary"];
            lblAttributes.Content = Classes.LMC.Phrase["Attributes"] + ":";
            btn_AddAttribute.Content = Classes.LMC.Phrase["Add"];
            btn_EditAttribute.Content = Classes.LMC.Phrase["Edit"];
            btn_DeleteAttribute.Content = Classes.LMC.Phrase["Delete"];
        }

        private void treeGlobalVariables_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Translation runs first because the folder and variable branches below change
            // grpDetails.Header and lblValue.Content. This restores the default texts before
            // either branch sets its own.
            TranslateGLobaleVariablen();
            // The browse path shown belongs to the previously selected variable, so it is hidden
            // and cleared. Any file text already held in cvDictionaryCert is kept.
            browsePath.Visibility = Visibility.Hidden;
            browsePath.Text = "";
            if (treeGlobalVariables.SelectedItem != null)
            {
                if (treeGlobalVariables.SelectedItem.GetType() == typeof(CFolder))
                {
                    // Folder branch: the ribbon switches to folder commands; the value, type,
                    // password, attribute and variable-rights controls are hidden; and the folder
                    // rights panel is shown.
                    App.mainView.SetRibbonContext(wndMain.RibbonType.Folder);
                    grpDetails.Visibility = Visibility.Visible;
                    txtName.Text = ((CFolder)treeGlobalVariables.SelectedItem).Name;
                    txtDescription.Text = ((CFolder)treeGlobalVariables.SelectedItem).Description;
                    txtValue.Visibility = Visibility.Hidden;
                    lblValue.Visibility = Visibility.Hidden;
                    btnCertBrowse.Visibility = Visibility.Hidden;
                    stpType.Visibility = Visibility.Hidden;
                    txtPwd.Visibility = Visibility.Hidden;
                    stk_Rights.Visibility = Visibility.Hidden;
                    stk_Rights_Folder.Visibility = Visibility.Visible;
                    sp_attributes.Visibility = Visibility.Hidden;
                    grpDetails.Header = Classes.LMC.Word["details_for_folder", Classes.LMC.TranslateTypes.UpperFirstLetters];
                    CFolder selFld = ((CFolder)treeGlobalVariables.SelectedItem);

                    // Captured now so a later save can tell a rename from an edit of the
                    // description alone.
                    oldFolderName = selFld.Name;

                    // Group objects are rebuilt from the IDs only when both lists exist and their
                    // counts differ. For example, IDs {3, 7} with an empty object list cause two
                    // getGroupForID calls. A null list on either side skips the rebuild, and the
                    // list is bound as it is.
                    if (selFld.AssignedAdminGroups != null && selFld.AssignedAdminGroupsObj != null && selFld.AssignedAdminGroups.Count != selFld.AssignedAdminGroupsObj.Count)
                    {
                        selFld.AssignedAdminGroupsObj = new List<GroupContainer>();
                        foreach (int id in selFld.AssignedAdminGroups)
                        {
                            GroupContainer group = ServiceInterface.getGroupForID(id);
                            selFld.AssignedAdminGroupsObj.Add(group);
                        }
                    }

                    lstAssignedFolderGroups.ItemsSource = selFld.AssignedAdminGroupsObj;
                }

                // The variable branch is tested separately, so when a folder is selected this test
                // simply fails.
                if (treeGlobalVariables.SelectedItem.GetType() == typeof(CVariable))
                {
                    App.mainView.SetRibbonContext(wndMain.RibbonType.None);
                    grpDetails.Visibility = Visibility.Visible;
                    CVariable variable = ((CVariable)treeGlobalVariables.SelectedItem);
                    txtName.Text = variable.Name;
                    oldVariableName = variable.Name;
                    txtDescription.Text = variable.Description;
                    txtValue.Text = variable.Value;
                    // The value goes into both boxes, and the type branch below decides which one
                    // is visible. After a save on this page, Value holds the plain text again, so
                    // this box shows plain text rather than the encrypted form.
                    txtPwd.Password = variable.Value;
                    sp_attributes.Visibility = Visibility.Visible;

                    if (variable.AssignedAdminGroups != null && variable.AssignedAdminGroupsObj != null && variable.AssignedAdminGroups.Count != variable.AssignedAdminGroupsObj.Count)
                    {
                        variable.AssignedAdminGroupsObj = new List<GroupContainer>();
                        foreach (int id in variable.AssignedAdminGroups)
                        {
                            GroupContainer group = ServiceInterface.getGroupForID(id);
                            variable.AssignedAdminGroupsObj.Add(group);
                        }
                    }

                    lstAssignedGroups.ItemsSource = variable.AssignedAdminGroupsObj;

                    // Attributes are read from the server on every selection rather than kept on
                    // the tree object.
                    lb_GVAttributes.ItemsSource = ServiceInterface.GetGVAttributes(variable.ID);

                    grpDetails.Header = Classes.LMC.Word["details_for_global_variable", Classes.LMC.TranslateTypes.UpperFirstLetters];
                    // "text" and "binary" are matched exactly. Any other Type, including
                    // "password", null or a different letter case, gets the password layout.
                    if (variable.Type == "text")
                    {
                        btnRadioTxt.IsChecked = true;
                        txtValue.Visibility = Visibility.Visible;
                        lblValue.Visibility = Visibility.Visible;
                        stpType.Visibility = Visibility.Visible;
                        txtPwd.Visibility = Visibility.Hidden;
                        stk_Rights.Visibility = Visibility.Visible;
                        stk_Rights_Folder.Visibility = Visibility.Hidden;
                        btnCertBrowse.Visibility = Visibility.Hidden;
                    }
                    else if (variable.Type == "binary")
                    {
                        // Binary variables show no editable value. The browse button loads a file
                        // instead, and lblValue receives its text from Phrase here.
                        btnRadioBinary.IsChecked = true;

                        txtValue.Visibility = Visibility.Hidden;
                        lblValue.Visibility = Visibility.Visible;
                        btnCertBrowse.Visibility = Visibility.Visible;
                        lblValue.Content = Classes.LMC.Phrase["Value"] + ":";
                        stpType.Visibility = Visibility.Visible;
                        txtPwd.Visibility = Visibility.Hidden;
                        stk_Rights.Visibility = Visibility.Visible;
                        stk_Rights_Folder.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        btnRadioPwd.IsChecked = true;
                        txtValue.Visibility = Visibility.Hidden;
                        lblValue.Visibility = Visibility.Hidden;
                        stpType.Visibility = Visibility.Visible;
                        txtPwd.Visibility = Visibility.Visible;
                        stk_Rights.Visibility = Visibility.Visible;
                        stk_Rights_Folder.Visibility = Visibility.Hidden;
                        btnCertBrowse.Visibility = Visibility.Hidden;
                    }
                }
            }
        }

        private void btnRadioTxt_Checked(object sender, RoutedEventArgs e)
        {
            // Only visibility changes here. The variable's Type is set from the checked radio
            // button when changes are saved.
            if (btnRadioTxt.IsChecked == true)
            {
                txtValue.Visibility = Visibility.Visible;
                lblValue.Visibility = Visibility.Visible;
                txtPwd.Visibility = Visibility.Hidden;
            }
        }

        private void btnRadioPwd_Checked(object sender, RoutedEventArgs e)
        {
            if (btnRadioPwd.IsChecked == true)
            {
                txtValue.Visibility = Visibility.Hidden;
                lblValue.Visibility = Visibility.Hidden;
                txtPwd.Visibility = Visibility.Visible;
            }
        }

        private void btnDeleteSelected_Click(object sender, RoutedEventArgs e)
        {
            if (treeGlobalVariables.SelectedItem != null)
            {
                if (treeGlobalVariables.SelectedItem.GetType() == typeof(CFolder))
                {
                    var tmp = ((CFolder)treeGlobalVariables.SelectedItem);
                    // The server returns one line per timestamp that uses any variable in this
                    // folder. A non-empty list blocks the delete and is shown instead of a
                    // confirmation.
                    List<string> timestampsForAnyVariableinGVItems = ServiceInterface.GVFolderForAnyTimestampsAssigned(tmp.ID);
                    if (timestampsForAnyVariableinGVItems.Count > 0)
                    {
                        CustomMessageBox msg = new CustomMessageBox(Classes.LMC.Phrase["The selected Folder contains Variables assigned to timestamps or used in edit parameters:"] + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, timestampsForAnyVariableinGVItems), Classes.LMC.Word["warning", Classes.LMC.TranslateTypes.UpperFirstLetters]);
                        msg.ShowDialog();
                        return;
                    }
                    else if ((MessageBoxResult.OK == MessageBox.Show(Classes.LMC.Word["MG163", Classes.LMC.TranslateTypes.UpperFirstLetters], Classes.LMC.Word["confirmation", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel)))
                    {
                        // After deletion, the whole structure is fetched again and rebound so the
                        // tree matches the server.
                        ServiceInterface.DeleteFolder(tmp);
                        ObservableCollection<CFolder> tmp1 = ServiceInterface.GetFolderStructure(ServiceInterface.UserIsSuperAdmin());
                        treeGlobalVariables.ItemsSource = tmp1;//we need to rebind treeview
                        MessageBox.Show(Classes.LMC.Word["MG164", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info");
                    }
                }

                // SelectedItem is read and null-checked again because the folder branch above may
                // have rebound the tree.
                if (treeGlobalVariables.SelectedItem != null && treeGlobalVariables.SelectedItem.GetType() == typeof(CVariable))
                {
                    var tmp = ((CVariable)treeGlobalVariables.SelectedItem);
                    List<string> timestampsForVariable = ServiceInterface.GetTimestampsForGlobalVariable(tmp.ID);
                    List<string> timestampsForVariableAsEditParameter = ServiceInterface.GetTimestampsForGVByName(tmp.Name);
                    // Union merges the workflow-source and edit-parameter lists without
                    // duplicates, so a timestamp used both ways appears once. Distinct repeats
                    // that guarantee.
                    var u = timestampsForVariable.Union(timestampsForVariableAsEditParameter);
                    List<string> timestampText = new List<string>();
                    foreach (string ts in u.Distinct())
                    {
                        // Each line lists the uses of one timestamp. A timestamp T found in both
                        // lists becomes "T - Edit Parameters , Workflow Source"; one found only as
                        // a source becomes "T - Workflow Source".
                        string ttext = ts + " -";
                        bool comma = false;
                        if (timestampsForVariableAsEditParameter.Contains(ts))
                        {
                            ttext += " Edit Parameters";
                            comma = true;
                        }

                        if (timestampsForVariable.Contains(ts))
                        {
                            if (comma)
                                ttext += " ,";
                            ttext += " Workflow Source";
                        }
                        timestampText.Add(ttext);
                    }
                    // Any use blocks deletion outright, and the method returns without offering a
                    // confirmation.
                    if (u.Any())
                    {
                        CustomMessageBox msg = new CustomMessageBox(Classes.LMC.Phrase["The selected Global Variable cannot be deleted while being used by the following timestamps:"] + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, timestampText), Classes.LMC.Word["warning", Classes.LMC.TranslateTypes.UpperFirstLetters]);
                        msg.ShowDialog();
                        return;
                    }
                    else if ((MessageBoxResult.OK == MessageBox.Show(Classes.LMC.Word["MG165", Classes.LMC.TranslateTypes.UpperFirstLetters], Classes.LMC.Word["confirmation", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel)))
                    {
                        ServiceInterface.DeleteVariable(tmp);
                        ObservableCollection<CFolder> tmp1 = ServiceInterface.GetFolderStructure(ServiceInterface.UserIsSuperAdmin());
                        treeGlobalVariables.ItemsSource = tmp1;//we need to rebind treeview
                        MessageBox.Show(Classes.LMC.Word["MG166", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info");
                    }
                }
            }
            // This runs after either branch and also when nothing was selected. An empty tree
            // hides the details panel.
            if (treeGlobalVariables.Items.Count == 0)
            {
                grpDetails.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Create a folder under the root.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnAddFolder_Click(object sender, RoutedEventArgs e)
        {
            // Unlike ui_fldContext_AddSubFolder, no folder is passed to the dialog.
            Window dlgaddVar = new dlgAddFolder() as Window;
            dlgaddVar.ShowDialog();
            // DialogResult is cast to bool, and the tree is rebuilt from the server only after a
            // confirmed dialog.
            if ((bool)dlgaddVar.DialogResult)
            {
                ObservableCollection<CFolder> tmp = ServiceInterface.GetFolderStructure(ServiceInterface.UserIsSuperAdmin());
                treeGlobalVariables.ItemsSource = tmp;//we need to rebind treeview
            }
        }

        public void ui_fldContext_AddSubFolder(object sender, RoutedEventArgs e)
        {
            if (treeGlobalVariables.SelectedItem != null && treeGlobalVariables.SelectedItem.GetType() == typeof(CFolder))
            {
                var tmp = ((CFolder)treeGlobalVariables.SelectedItem);
                // The selected folder is passed to dlgAddFolder, and a confirmed dialog leads to a
                // full fetch of the tree. Without a folder selection, a message is shown instead.
                Window dlgaddVar = new dlgAddFolder(tmp) as Window;
                dlgaddVar.ShowDialog();
                if ((bool)dlgaddVar.DialogResult)
                {
                    ObservableCollection<CFolder> tmp1 = ServiceInterface.GetFolderStructure(ServiceInterface.UserIsSuperAdmin());
                    treeGlobalVariables.ItemsSource = tmp1;//we need to rebind treeview
                }
            }
            else
            {
                MessageBox.Show(Classes.LMC.Word["MG167", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info");
            }
        }

        private void btnSaveChanges_Click(object sender, RoutedEventArgs e)
        {
            if (treeGlobalVariables.SelectedItem != null)
            {
                if (treeGlobalVariables.SelectedItem.GetType() == typeof(CFolder))
                {
                    CFolder selFld = ((CFolder)treeGlobalVariables.SelectedItem);
                    // A blank or whitespace-only name stops the save with a warning, and nothing
                    // is sent.
                    if (string.IsNullOrWhiteSpace(txtName.Text))
                    {
                        MessageBox.Show(Classes.LMC.Word["MG168", Classes.LMC.TranslateTypes.UpperFirstLetters], Classes.LMC.Word["warning", Classes.LMC.TranslateTypes.UpperFirstLetters]);
                    }
                    else
                    {
                        // Check the folder contains no timestamps using the GlobalVariables.
                        if (ServiceInterface.CheckGVFolderForAnyTimestampsAssigned(selFld.ID))
                        {
                            // Any timestamp that uses a variable in this folder blocks every
                            // folder edit, including a description change that keeps the same
                            // name.
                            CustomMessageBox msg = new CustomMessageBox(Classes.LMC.Phrase["The selected Folder contains Variables assigned to timestamps"], Classes.LMC.Word["warning", Classes.LMC.TranslateTypes.UpperFirstLetters]);
                            msg.ShowDialog();
                            return;
                        }

                        // The uniqueness check runs only for a real rename. A change of letter
                        // case alone, such as "Keys" to "keys", skips it and is saved directly.
                        if (oldFolderName.ToLower() != txtName.Text.ToLower())
                        {
                            // The new name is compared case-insensitively against every folder the
                            // server lists, whatever its parent. "loading..." in any letter case
                            // is refused because the tree uses a variable of that name to mark
                            // unfetched folders.
                            if (ServiceInterface.GetListOfFolders().Any(x => x.Name.ToLower().Equals(txtName.Text.ToLower())) || txtName.Text.ToLower().Equals("loading..."))
                            {
                                MessageBox.Show(Classes.LMC.Word["MG169", Classes.LMC.TranslateTypes.UpperFirstLetters], Classes.LMC.Word["warning", Classes.LMC.TranslateTypes.UpperFirstLetters]);
                                return;
                            }
                        }

                        // The tree's own CFolder object is updated in place and then passed to
                        // EditFolder.
                        selFld.Name = txtName.Text;
                        selFld.Description = txtDescription.Text;

                        ServiceInterface.EditFolder(selFld);
                        MessageBox.Show(Classes.LMC.Word["MG170", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info");
                    }
                }

                if (treeGlobalVariables.SelectedItem.GetType() == typeof(CVariable))
                {
                    CVariable selVar = ((CVariable)treeGlobalVariables.SelectedItem);
                    // The name must start with an ASCII letter, an underscore or a character from
                    // À to ſ, followed by any of those characters or digits. "_tmp1" passes, while
                    // "1tmp" or "my-var" fail and stop the save.
                    if (txtName.Text == "" || !Regex.IsMatch(txtName.Text, "^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", RegexOptions.IgnoreCase))
                    {
                        MessageBox.Show(Classes.LMC.Word["MG171", Classes.LMC.TranslateTypes.UpperFirstLetters], Classes.LMC.Word["error", Classes.LMC.TranslateTypes.UpperFirstLetters]);
                        return;
                    }

                    // A rename, judged case-insensitively, first gathers the timestamps that
                    // reference the variable and then refuses any name already in use.
                    if (oldVariableName.ToLower() != txtName.Text.ToLower())
                    {
                        List<string> timestampsForVariable = ServiceInterface.GetTimestampsForGlobalVariable(selVar.ID);
                        List<string> timestampsForVariableAsEditParameter = ServiceInterface.GetGVTimestampsByName(selVar.Name);

                        // The server is asked, with the lower-cased new name, whether another
                        // variable already has it. A match stops the save before anything is
                        // changed.
                        if (ServiceInterface.CheckGVNameExists(txtName.Text.ToLower()))//check to see if other variable has the name
                        {
                            MessageBox.Show(Classes.LMC.Word["MG172", Classes.LMC.TranslateTypes.UpperFirstLetters], Classes.LMC.Word["warning", Classes.LMC.TranslateTypes.UpperFirstLetters]);
                            return;
                        }

                        var u = timestampsForVariableAsEditParameter.Union(timestampsForVariable);
                        List<string> timestampText = new List<string>();
                        // Create the lis of timestamps to display.
                        foreach (string ts in u.Distinct())
                        {
                            string ttext = ts + " -";
                            bool comma = false;
                            if (timestampsForVariableAsEditParameter.Contains(ts))
                            {
                                ttext += " Edit Parameters";
                                comma = true;
                            }

                            if (timestampsForVariable.Contains(ts))
                            {
                                if (comma)
                                    ttext += " ,";
                                ttext += " Workflow Source";
                            }
                            timestampText.Add(ttext);
                        }

                        // When timestamps use the variable, the user sees where it will be
                        // renamed, and dlgProgressBarGVEdit receives the old and new names. The
                        // variable itself is saved only if that dialog returns true.
                        if (u.Count() > 0)
                        {
                            CustomMessageBox msg = new CustomMessageBox(Classes.LMC.Phrase["The selected Global Variable will be renamed in the following timestamps:"] + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, timestampText), Classes.LMC.Word["warning", Classes.LMC.TranslateTypes.UpperFirstLetters]);
                            msg.ShowDialog();
                            dlgProgressBarGVEdit x = new dlgProgressBarGVEdit(oldVariableName, txtName.Text);
                            bool? result = x.ShowDialog();
                            if (result.HasValue && result.Value)
                            {
                                // Save the GV
                                selVar.Name = txtName.Text;
                                selVar.Description = txtDescription.Text;
                                string newVal = "";
                                // Value and type come from whichever radio button is checked.
                                // newVal remembers what the tree object should hold after the
                                // server call.
                                if (btnRadioTxt.IsChecked == true)
                                {
                                    newVal = txtValue.Text;
                                    selVar.Value = txtValue.Text;
                                    selVar.Type = "text";
                                }

                                if (btnRadioPwd.IsChecked == true)
                                {
                                    newVal = txtPwd.Password;
                                    // Password values are encrypted with TripleDES, using the key
                                    // string returned by ServiceInterface.GetString for
                                    // GlobalData.Instance.lsb, before being sent. newVal keeps the
                                    // plain text.
                                    selVar.Value = Encrypt.TripleDES(txtPwd.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                                    selVar.Type = "password";
                                }

                                if (btnRadioBinary.IsChecked == true)
                                {
                                    // Binary variables keep their current value unless a file was
                                    // browsed for this ID; in that case the file text is sent
                                    // instead. Type is not changed in this branch.
                                    newVal = selVar.Value;
                                    selVar.Value = selVar.Value;

                                    if (cvDictionaryCert.ContainsKey(selVar.ID))
                                    {
                                        selVar.Value = cvDictionaryCert[selVar.ID];
                                    }
                                }

                                ServiceInterface.EditVariable(selVar);
                                // After the server call, Value is set back to newVal. That is the
                                // plain password for password variables, the typed text for text
                                // variables, and for binary variables the value held before the
                                // save rather than the file text.
                                selVar.Value = newVal;
                                MessageBox.Show(Classes.LMC.Word["MG173", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info");
                            }
                        }
                        else
                        {
                            // No timestamp references the variable, so the rename is saved
                            // straight away, with the same value handling as the branch above.
                            selVar.Name = txtName.Text;
                            selVar.Description = txtDescription.Text;
                            string newVal = "";
                            if (btnRadioTxt.IsChecked == true)
                            {
                                newVal = txtValue.Text;
                                selVar.Value = txtValue.Text;
                                selVar.Type = "text";
                            }

                            if (btnRadioPwd.IsChecked == true)
                            {
                                newVal = txtPwd.Password;
                                selVar.Value = Encrypt.TripleDES(txtPwd.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                                selVar.Type = "password";
                            }

                            if (btnRadioBinary.IsChecked == true)
                            {
                                newVal = selVar.Value;
                                selVar.Value = selVar.Value;

                                if (cvDictionaryCert.ContainsKey(selVar.ID))
                                {
                                    selVar.Value = cvDictionaryCert[selVar.ID];
                                }
                            }

                            ServiceInterface.EditVariable(selVar);
                            selVar.Value = newVal;
                            MessageBox.Show(Classes.LMC.Word["MG173", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info");
                        }
                        // The stored name becomes the text box content after either path, so the
                        // next save compares against it.
                        oldVariableName = txtName.Text;
                    }
                    else
                    {
                        // The name is unchanged apart from letter case, so values are saved
                        // directly with no timestamp or duplicate checks.
                        selVar.Name = txtName.Text;
                        selVar.Description = txtDescription.Text;
                        string newVal = "";
                        if (btnRadioTxt.IsChecked == true)
                        {
                            newVal = txtValue.Text;
                            selVar.Value = txtValue.Text;
                            selVar.Type = "text";
                        }

                        if (btnRadioPwd.IsChecked == true)
                        {
                            newVal = txtPwd.Password;
                            selVar.Value = Encrypt.TripleDES(txtPwd.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                            selVar.Type = "password";
                        }

                        if (btnRadioBinary.IsChecked == true)
                        {
                            newVal = selVar.Value;
                            selVar.Value = selVar.Value;

                            if (cvDictionaryCert.ContainsKey(selVar.ID))
                            {
                                selVar.Value = cvDictionaryCert[selVar.ID];
                            }
                        }

                        ServiceInterface.EditVariable(selVar);
                        selVar.Value = newVal;
                        oldVariableName = txtName.Text;
                        MessageBox.Show(Classes.LMC.Word["MG173", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info");
                    }
                }
            }
        }

        public void ui_fldContext_AddVariable(object sender, RoutedEventArgs e)
        {
            if (treeGlobalVariables.SelectedItem != null && treeGlobalVariables.SelectedItem.GetType() == typeof(CFolder))
            {
                var fld = (CFolder)treeGlobalVariables.SelectedItem;
                // dlgAddVariable receives the selected folder. On success, its var field holds the
                // new variable, which is appended to the folder's items without another server
                // fetch.
                dlgAddVariable dlgaddVar = new dlgAddVariable(fld);
                dlgaddVar.ShowDialog();
                if ((bool)dlgaddVar.DialogResult)
                {
                    var tmp = ((CFolder)treeGlobalVariables.SelectedItem);
                    tmp.Items.Add(dlgaddVar.var);
                    // Refresh makes the tree re-read its bound collections, since the folder's
                    // Items list was changed in place.
                    treeGlobalVariables.Items.Refresh();//we need to rebind treeview
                }
            }
            else
            {
                MessageBox.Show(Classes.LMC.Word["MG174", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info");
            }
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            // The default name is "GV_FLOWSTER STUDIO-" followed by the current time on a 12-hour
            // clock with an AM/PM marker, so names differ unless two exports happen in the same
            // second.
            dlg.FileName = "GV_" + String.Format("FLOWSTER STUDIO-{0:yyyy-MM-dd_hh-mm-ss-tt}", DateTime.Now);
            dlg.DefaultExt = ".dat";
            dlg.Filter = "DAT documents (.dat)|*.dat";

            if ((bool)dlg.ShowDialog() == true)
            {
                try
                {
                    var memStream = new MemoryStream();
                    var binaryFormatter = new BinaryFormatter();

                    // Passing null, where ui_fldContext_Export passes a folder ID, requests the
                    // whole structure for export.
                    ObservableCollection<CFolder> res = ServiceInterface.GetFolderWithoutPasswords(null);

                    // BinaryFormatter writes the ObservableCollection<CFolder> as it is.
                    // btnImport_Click and ui_fldContext_Import later branch on the runtime type
                    // they read back.
                    binaryFormatter.Serialize(memStream, res);

                    byte[] arrBytes = memStream.ToArray();
                    System.IO.File.WriteAllBytes(dlg.FileName, arrBytes);
                    MessageBox.Show(Classes.LMC.Word["MG175", Classes.LMC.TranslateTypes.UpperFirstLetters]);
                }
                catch (Exception ex)
                {
                    // Any failure while fetching, serializing or writing is logged and reported
                    // with a generic translated message.
                    Logging.LogException(ex, "Error exporting Global Variables");
                    MessageBox.Show(Classes.LMC.Word["MG176", Classes.LMC.TranslateTypes.UpperFirstLetters]);
                }
            }
        }

        void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            //fake calculation to make it run for 5 sec and show progress cursor
            Thread.Sleep(5000);

            // The argument is the collection deserialized in btnImport_Click. Each top-level
            // folder is imported recursively with its rights cleared.
            var folders = (ObservableCollection<CFolder>)e.Argument;
            foreach (var f in folders)
            {
                IterateAndAdd(f, true);
            }
        }

        void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // remove the background task from the list.
            wndMain.backgroundTasks.Remove(Classes.LMC.Phrase["Importing Global Variables"]);

            // The task name is removed first. The page reloads itself only when no other
            // background task remains and it is visible; otherwise the user is asked to refresh by
            // hand.
            if (wndMain.backgroundTasks.Count == 0 && this.IsVisible)
            {
                // Reload the page
                MessageBox.Show(Classes.LMC.Phrase["Background global variables import finished"]);
                // Page_Loaded is called directly with null arguments and reloads only if
                // _alreadyLoaded is false at that moment.
                Page_Loaded(null, null);
            }
            else
                MessageBox.Show(Classes.LMC.Phrase["Background global variables import finished. Please refresh the global variables page."]);
        }

        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
                dlg.DefaultExt = ".dat";
                dlg.Filter = "DAT documents (.dat)|*.dat";

                if ((bool)dlg.ShowDialog() == true)
                {
                    // The whole file is read into memory and deserialized, and the runtime type of
                    // the result decides what happens next.
                    var memStream = new MemoryStream(System.IO.File.ReadAllBytes(dlg.FileName));

                    var binaryFormatter = new BinaryFormatter();

                    var res = binaryFormatter.Deserialize(memStream);
                    // A single-variable file from ui_varContext_Export is rejected here. Such
                    // files are accepted through a folder's context-menu import.
                    if (res.GetType() == typeof(CVariable))
                    {
                        MessageBox.Show(Classes.LMC.Phrase["Cannot import single variables using the Import all function!"]);
                        return;
                    }
                    // The as cast gives null for any type other than a folder collection, and that
                    // value is handed to bgw_DoWork.
                    ObservableCollection<CFolder> res2 = res as ObservableCollection<CFolder>;

                    // Noted when import started.
                    wndMain.backgroundTasks.Add(Classes.LMC.Phrase["Importing Global Variables"]);
                    // The task name is listed in wndMain.backgroundTasks before the worker starts,
                    // and bgw_RunWorkerCompleted removes it. RunWorkerAsync returns at once, so
                    // the import continues after this handler has returned.
                    using (BackgroundWorker worker = new BackgroundWorker())
                    {
                        worker.DoWork += new DoWorkEventHandler(bgw_DoWork);
                        worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_RunWorkerCompleted);

                        //kickoff the BackGroundWorker asynchronously
                        worker.RunWorkerAsync(res2);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "Error importing Global Variables");
                MessageBox.Show(Classes.LMC.Word["MG178", Classes.LMC.TranslateTypes.UpperFirstLetters]);
            }
        }

        public void IterateAndAdd(CFolder fld, bool noRights = false)
        {

            // Folder names are matched case-insensitively against all folders on the server,
            // whatever their parent. If the name exists, the folder is not added, but its
            // variables are still sent below.
            if (!ServiceInterface.GetListOfFolders().Any(x => x.Name.ToLower().Equals(fld.Name.ToLower())))//we need to check if the folder name already exists
            {
                if (noRights)
                {
                    // With noRights, both group lists are emptied so the imported folder carries
                    // no admin groups from the source file.
                    fld.AssignedAdminGroups = new List<int>();
                    fld.AssignedAdminGroupsObj = new List<GroupContainer>();
                }
                ServiceInterface.AddFolder(fld);
            }
            // Existing variables are fetched once per folder, before any of this folder's
            // variables are added.
            List<CVariable> dbVars = ServiceInterface.GetVariables();

            foreach (CVariable var in fld.Variables)
            {
                // A clashing name, compared case-insensitively, gets an underscore plus the
                // current year, month, day, 12-hour hour, minutes and seconds appended, so it
                // differs from the existing name.
                if (dbVars.Any(x => x.Name.ToLower().Equals(var.Name.ToLower())))
                {
                    var.Name += String.Format("_{0:yyyy_MM_dd_hh_mm_ss}", DateTime.Now);
                }
                // noRights sends an empty group list; otherwise the variable receives its folder's
                // assigned admin groups.
                ServiceInterface.AddVariable(var, noRights ? new List<int>() : fld.AssignedAdminGroups);
            }

            // Subfolders are imported depth-first with the same noRights flag.
            if (fld.SubFolders.Count > 0)
            {
                foreach (var item in fld.SubFolders)
                {
                    IterateAndAdd(item, noRights);
                }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (treeGlobalVariables.SelectedItem is CVariable)
            {
                // The rights dialog works on a deep copy from ObjectCopier, so cancelling leaves
                // the tree's variable untouched. On OK, only the list box is rebound, to the
                // dialog's copy.
                var eRights = new dlgEditRightGV(ObjectCopier.CloneObject(treeGlobalVariables.SelectedItem as CVariable));
                eRights.ShowDialog();

                if ((bool)eRights.DialogResult)
                {
                    lstAssignedGroups.ItemsSource = eRights.selectedVariable.AssignedAdminGroupsObj;
                    lstAssignedGroups.Items.Refresh();
                    treeGlobalVariables.Items.Refresh();
                }
            }
        }

        CFolder SearchFolder(CFolder foldersObj, string fName)
        {
            // Depth-first search by exact, case-sensitive name: first the node itself, then each
            // child's name, then that child's subtree. The first match wins, and null means no
            // folder in this subtree has the name.
            if (foldersObj.Name == fName)
            {
                return foldersObj;
            }
            else
            {
                foreach (CFolder child in foldersObj.SubFolders)
                {
                    if (child.Name == fName)
                    {
                        return child;
                    }
                    else if (child.SubFolders.Count > 0)
                    {
                        CFolder found = SearchFolder(child, fName);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
            }
            return null;
        }

        private string CheckVarName(CFolder vbl, string name)
        {
            // Only variables already in the folder's Items are compared, so a folder never
            // expanded in the tree has no variables to clash with.
            foreach (object item in vbl.Items)
            {
                if (item is CVariable)
                {
                    CVariable var = (CVariable)item;
                    if (var.Name == name)
                    {
                        // On a clash, the name gets "_c" plus the day, 24-hour hour, seconds and
                        // milliseconds, and the check repeats with the longer name. For example,
                        // "Port" becomes "Port_c" followed by nine digits.
                        return CheckVarName(vbl, var.Name + "_c" + DateTime.Now.ToString("ddHHssfff"));
                    }
                }
            }
            return name;
        }

        private void btnCloneSelected_Click(object sender, RoutedEventArgs e)
        {
            if (treeGlobalVariables.SelectedItem is CVariable)
            {
                // A deep copy is made so the selected variable keeps its name and value. The
                // suffix follows the same "_c" plus nine-digit time pattern as CheckVarName.
                CVariable varOriginal = ObjectCopier.CloneObject(treeGlobalVariables.SelectedItem as CVariable);
                varOriginal.Name = varOriginal.Name + "_c" + DateTime.Now.ToString("ddHHssfff");
                CFolder searchedFolder = null;
                // Top-level tree items are searched in order for the folder named in the copy's
                // FolderName, and the first match ends the loop.
                foreach (CFolder item in treeGlobalVariables.Items)
                {
                    searchedFolder = SearchFolder(item, varOriginal.FolderName);
                    if (searchedFolder != null) break;
                }

                // If no folder with that name is in the tree, nothing is cloned and no message is
                // shown.
                if (searchedFolder != null)
                {
                    string adjustedName = CheckVarName(searchedFolder, varOriginal.Name);
                    varOriginal.Name = adjustedName;

                    // The plain value is kept aside because a password value is encrypted for the
                    // server, and the plain text is put back on both objects afterwards.
                    string varValue = varOriginal.Value;
                    if (varOriginal.Type == "password")
                        varOriginal.Value = Encrypt.TripleDES(varOriginal.Value, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    // Get the Attributes if required.
                    varOriginal.Attributes = ServiceInterface.GetGVAttributes(varOriginal.ID);

                    // Attributes were read just before this line using the copy's ID, which is
                    // still the original variable's. AddVariable returns the new ID, so that
                    // assignment must come after the read.
                    int toUpdateId = ServiceInterface.AddVariable(varOriginal, searchedFolder.AssignedAdminGroups);

                    // Update for attributes, if there are any.
                    varOriginal.ID = toUpdateId;
                    // EditClonedVariable sends the copy with its new ID and attributes and returns
                    // the variable object that is added to the folder.
                    CVariable toUpdate = ServiceInterface.EditClonedVariable(varOriginal);
                    toUpdate.Value = varValue;
                    varOriginal.Value = varValue;

                    // The returned object joins the folder's Items, and Refresh shows it without
                    // reloading from the server.
                    searchedFolder.Items.Add(toUpdate);
                    treeGlobalVariables.Items.Refresh();
                }
            }
            else
            {
                MessageBox.Show(Classes.LMC.Phrase["Please select a global variable in order to clone"], "Error");
            }
        }

        /// <summary>
        /// When folder is selected the right of groups need editing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonFolder_Click(object sender, RoutedEventArgs e)
        {
            if (treeGlobalVariables.SelectedItem is CFolder)
            {
                // As in Button_Click, rights are edited on a deep copy, and on OK the folder group
                // list is rebound to the dialog's copy.
                var eRights = new dlgEditRightGV(ObjectCopier.CloneObject(treeGlobalVariables.SelectedItem as CFolder));
                eRights.ShowDialog();

                if ((bool)eRights.DialogResult)
                {
                    // lets refresh now
                    lstAssignedFolderGroups.ItemsSource = eRights.selectedFolder.AssignedAdminGroupsObj;
                    lstAssignedFolderGroups.Items.Refresh();

                    (treeGlobalVariables.SelectedItem as CFolder).IsNodeExpanded = false;
                    (treeGlobalVariables.SelectedItem as CFolder).Items.Add(new CVariable() { Name = "Loading..." });
                    // The selected folder and each direct subfolder are collapsed and given a
                    // "Loading..." variable. TreeViewItem_Expanded therefore fetches their
                    // variables again, under the new rights, on the next expansion.
                    foreach (CFolder item in (treeGlobalVariables.SelectedItem as CFolder).SubFolders)
                    {
                        item.IsNodeExpanded = false;
                        item.Items.Add(new CVariable() { Name = "Loading..." });
                    }
                }
            }
        }

        /// <summary>
        /// Context-menu items get their translated headers when they load, because
        /// TranslateGLobaleVariablen does not set them.
        /// </summary>
        private void itmAddSubfolder_Loaded(object sender, RoutedEventArgs e)
        {
            ((MenuItem)sender).Header = Classes.LMC.Phrase["Add sub folder"];
        }

        private void itmExport(object sender, RoutedEventArgs e)
        {
            ((MenuItem)sender).Header = Classes.LMC.Word["export", Classes.LMC.TranslateTypes.UpperFirstLetters];
        }

        private void itmImport(object sender, RoutedEventArgs e)
        {
            ((MenuItem)sender).Header = Classes.LMC.Word["import", Classes.LMC.TranslateTypes.UpperFirstLetters];
        }

        private void itmAddGlobalVariable_Loaded(object sender, RoutedEventArgs e)
        {
            ((MenuItem)sender).Header = Classes.LMC.Phrase["Add global variable"];
        }

        private void btnCertBrowse_Click(object sender, RoutedEventArgs e)
        {
            // Display the ofd and check it shows the SSH key file.
            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
            // The dialog accepts only a single existing file of any type.
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            ofd.Multiselect = false;
            ofd.Filter = Classes.LMC.Phrase["All files"] + " (.*)|*.*";
            ofd.Title = Classes.LMC.Phrase["Choose a file"];
            // The nullable result's Value is true only when the user confirms. The file is then
            // read only if a variable is selected.
            if (ofd.ShowDialog().Value)
            {
                if (treeGlobalVariables.SelectedItem != null)
                {
                    if (treeGlobalVariables.SelectedItem.GetType() == typeof(CVariable))
                    {
                        CVariable variable = ((CVariable)treeGlobalVariables.SelectedItem);

                        browsePath.Text = ofd.FileName;
                        browsePath.Visibility = Visibility.Visible;

                        // Save the dict until save is clicked.
                        if (!cvDictionaryCert.ContainsKey(variable.ID))
                        {
                            // File.ReadAllText reads the file as text. The content waits in
                            // cvDictionaryCert, keyed by this variable's ID, until a save sends
                            // it.
                            cvDictionaryCert.Add(variable.ID, File.ReadAllText(ofd.FileName));
                        }
                        else
                        {
                            cvDictionaryCert[variable.ID] = File.ReadAllText(ofd.FileName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the user clicks the add attribute button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_AddAttribute_Click(object sender, RoutedEventArgs e)
        {
            if (treeGlobalVariables.SelectedItem != null)
            {
                if (treeGlobalVariables.SelectedItem.GetType() == typeof(CVariable))
                {
                    var variable = ((CVariable)treeGlobalVariables.SelectedItem);

                    // Pop up textbox, name, value, and type.
                    dlgGVAttribute dlg = new dlgGVAttribute(new VariableAttribute { ID_GV_Variable = variable.ID }, true);
                    // The dialog receives a new attribute already tied to this variable's ID, with
                    // true as its second argument. The list reloads from the server only when the
                    // dialog returns true.
                    if ((bool)dlg.ShowDialog())
                    {
                        // Update the list.
                        lb_GVAttributes.ItemsSource = ServiceInterface.GetGVAttributes(variable.ID);
                    }
                }
            }
        }

        /// <summary>
        /// When the user wants to edit the attribute.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_EditAttribute_Click(object sender, RoutedEventArgs e)
        {
            if (treeGlobalVariables.SelectedItem != null)
            {
                if (treeGlobalVariables.SelectedItem.GetType() == typeof(CVariable))
                {
                    var variable = ((CVariable)treeGlobalVariables.SelectedItem);

                    // has the user selected item?
                    if (lb_GVAttributes.SelectedItem != null)
                    {
                        // The selected attribute object is passed with false as the second
                        // argument, and the list reloads from the server on success.
                        dlgGVAttribute dlg = new dlgGVAttribute((VariableAttribute)lb_GVAttributes.SelectedItem, false);
                        if ((bool)dlg.ShowDialog())
                        {
                            // Update the list.
                            lb_GVAttributes.ItemsSource = ServiceInterface.GetGVAttributes(variable.ID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the user wants to delete an attribute.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_DeleteAttribute_Click(object sender, RoutedEventArgs e)
        {
            if (treeGlobalVariables.SelectedItem != null)
            {
                if (treeGlobalVariables.SelectedItem.GetType() == typeof(CVariable))
                {
                    var variable = ((CVariable)treeGlobalVariables.SelectedItem);

                    if (lb_GVAttributes.SelectedItem != null)
                    {
                        // Only Yes deletes; No and Cancel both keep the attribute. The list
                        // reloads only when the server reports that the delete succeeded.
                        if (MessageBox.Show(Classes.LMC.Word["MG325", Classes.LMC.TranslateTypes.UpperFirstLetters], Classes.LMC.Word["warning", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                        {
                            // delete.
                            if (ServiceInterface.DeleteGVAttribute(((VariableAttribute)lb_GVAttributes.SelectedItem).ID))
                            {
                                // refresh.
                                lb_GVAttributes.ItemsSource = ServiceInterface.GetGVAttributes(variable.ID);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only activate the buttons if something in the list is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lb_GVAttributes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Edit and delete need a selected attribute. Add is enabled when an attribute is
            // selected, but it is not disabled again when the selection clears.
            if (lb_GVAttributes.SelectedItem != null)
            {
                btn_AddAttribute.IsEnabled = true;
                btn_DeleteAttribute.IsEnabled = true;
                btn_EditAttribute.IsEnabled = true;
            }
            else
            {
                btn_DeleteAttribute.IsEnabled = false;
                btn_EditAttribute.IsEnabled = false;
            }
        }

        private void ui_varContext_Export(object sender, RoutedEventArgs e)
        {
            if (treeGlobalVariables.SelectedItem != null)
            {
                if (treeGlobalVariables.SelectedItem.GetType() == typeof(CVariable))
                {
                    // Password variables are refused outright. For other variables, the export
                    // still drops password-type attributes.
                    if ((treeGlobalVariables.SelectedItem as CVariable).Type == "password")
                    {
                        MessageBox.Show("Cannot export password type variables");
                        return;
                    }
                    Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                    // Uses the same file-name pattern as btnExport_Click, with the prefix "V_".
                    dlg.FileName = "V_" + String.Format("FLOWSTER STUDIO-{0:yyyy-MM-dd_hh-mm-ss-tt}", DateTime.Now);
                    dlg.DefaultExt = ".dat";
                    dlg.Filter = "DAT documents (.dat)|*.dat";

                    if ((bool)dlg.ShowDialog() == true)
                    {
                        try
                        {
                            var memStream = new MemoryStream();
                            var binaryFormatter = new BinaryFormatter();

                            // The variable is fetched from the server by ID rather than taken from
                            // the tree. Password attributes are removed from that copy before a
                            // single CVariable is serialized.
                            var gvn = ServiceInterface.GetVariable((treeGlobalVariables.SelectedItem as CVariable).ID);
                            gvn.Attributes.RemoveAll(x => x.Type == "password");
                            binaryFormatter.Serialize(memStream, gvn);

                            byte[] arrBytes = memStream.ToArray();
                            System.IO.File.WriteAllBytes(dlg.FileName, arrBytes);
                            MessageBox.Show(Classes.LMC.Phrase["Variable exported succesfully"]);
                        }
                        catch (Exception ex)
                        {
                            Logging.LogException(ex, "Error exporting Folder");
                            MessageBox.Show(Classes.LMC.Word["MG176", Classes.LMC.TranslateTypes.UpperFirstLetters]);
                        }
                    }
                }
            }
        }

        private void ui_fldContext_Export(object sender, RoutedEventArgs e)
        {
            if (treeGlobalVariables.SelectedItem != null)
            {
                if (treeGlobalVariables.SelectedItem.GetType() == typeof(CFolder))
                {
                    Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                    dlg.FileName = "GVFLD_" + String.Format("FLOWSTER STUDIO-{0:yyyy-MM-dd_hh-mm-ss-tt}", DateTime.Now);
                    dlg.DefaultExt = ".dat";
                    dlg.Filter = "DAT documents (.dat)|*.dat";

                    if ((bool)dlg.ShowDialog() == true)
                    {
                        try
                        {
                            var memStream = new MemoryStream();
                            var binaryFormatter = new BinaryFormatter();

                            // Only the selected folder's subtree is requested. The file holds an
                            // ObservableCollection<CFolder>, the same type as a full export, so
                            // btnImport_Click accepts it too.
                            ObservableCollection<CFolder> res = ServiceInterface.GetFolderWithoutPasswords((treeGlobalVariables.SelectedItem as CFolder).ID);

                            binaryFormatter.Serialize(memStream, res);

                            byte[] arrBytes = memStream.ToArray();
                            System.IO.File.WriteAllBytes(dlg.FileName, arrBytes);
                            MessageBox.Show(Classes.LMC.Phrase["Folder exported successfully"]);
                        }
                        catch (Exception ex)
                        {
                            Logging.LogException(ex, Classes.LMC.Phrase["Error exporting Folder"]);
                            MessageBox.Show(Classes.LMC.Word["MG176", Classes.LMC.TranslateTypes.UpperFirstLetters]);
                        }
                    }
                }
            }
        }

        private void ui_fldContext_Import(object sender, RoutedEventArgs e)
        {
            if (treeGlobalVariables.SelectedItem != null)
            {
                if (treeGlobalVariables.SelectedItem.GetType() == typeof(CFolder))
                {
                    try
                    {
                        Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
                        dlg.DefaultExt = ".dat";
                        dlg.Filter = "DAT documents (.dat)|*.dat";

                        if ((bool)dlg.ShowDialog() == true)
                        {
                            var memStream = new MemoryStream(System.IO.File.ReadAllBytes(dlg.FileName));

                            var binaryFormatter = new BinaryFormatter();

                            // The runtime type chooses between a single variable from
                            // ui_varContext_Export and a folder collection. Any other type is
                            // ignored without a message.
                            object res = binaryFormatter.Deserialize(memStream);
                            if (res.GetType() == typeof(CVariable))
                            {
                                (res as CVariable).FolderName = (treeGlobalVariables.SelectedItem as CFolder).Name;
                                (res as CVariable).Name = (res as CVariable).Name + String.Format("_{0:yyyy_MM_dd_hh_mm_ss}", DateTime.Now);
                                // A single variable is placed in the selected folder, always with
                                // a timestamp suffix, and receives that folder's admin groups.
                                ServiceInterface.AddVariable(res as CVariable, (treeGlobalVariables.SelectedItem as CFolder).AssignedAdminGroups);
                                ObservableCollection<CFolder> tmp1 = ServiceInterface.GetFolderStructure(ServiceInterface.UserIsSuperAdmin());
                                treeGlobalVariables.ItemsSource = tmp1;//we need to rebind treeview
                            }
                            else if (res.GetType() == typeof(ObservableCollection<CFolder>))
                            {
                                // For a collection, only the first folder is imported, as a child
                                // of the selected folder and with rights cleared. An empty
                                // collection makes First throw, which the catch block below
                                // reports.
                                CFolder res2 = (res as ObservableCollection<CFolder>).First();

                                res2.ParentName = (treeGlobalVariables.SelectedItem as CFolder).Name;
                                res2.Name = res2.Name;

                                IterateAndAdd(res2, true);
                                ObservableCollection<CFolder> tmp1 = ServiceInterface.GetFolderStructure(ServiceInterface.UserIsSuperAdmin());
                                treeGlobalVariables.ItemsSource = tmp1;//we need to rebind treeview
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.LogException(ex, "Error importing Global Variables");
                        MessageBox.Show(Classes.LMC.Word["MG178", Classes.LMC.TranslateTypes.UpperFirstLetters]);
                    }
                }
            }
        }

        private void btnCompute_Click(object sender, RoutedEventArgs e)
        {
            // Shows dlgProgressBarGV modally; nothing on the page is refreshed afterwards.
            var eRights = new dlgProgressBarGV();
            eRights.ShowDialog();
        }
    }
}

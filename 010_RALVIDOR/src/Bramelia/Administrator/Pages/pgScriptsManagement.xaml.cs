/*
 * Shows a tree of script folders, CScriptVersion groups and CScript items loaded from
 * ServiceInterface, and lets the administrator edit, delete, add, activate, export and import
 * them. The selection handler fills the shared details panel for the chosen node and stores the
 * old name that the save handler later compares against. Every change that succeeds, and every
 * import, replaces treeScripts.ItemsSource with a fresh GetScriptFolderTree result, which clears
 * the selection. Script bodies are TripleDES-decrypted for display and encrypted again on save
 * with the same service-supplied key. Export and import pass through a temporary directory and a
 * zip that holds one JSON file, and imported folders are rebuilt recursively by ChangeIds, which
 * collects its messages in a static list.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    public partial class pgScriptsManagement : Page
    {
        #region Fields
        /// <summary>
        /// One-shot flag: Initialize(true) sets it, and the next Page_Loaded clears it and returns
        /// instead of fetching the tree again.
        /// </summary>
        public bool _alreadyLoaded = false;
        /// <summary>
        /// Name of the folder when it was selected; the folder save uses it so an unchanged name
        /// (ignoring case) skips the duplicate check.
        /// </summary>
        private string oldFolderName = "";
        /// <summary>
        /// Name of the CScript when it was selected, used the same way by the CScript branch of the
        /// save handler.
        /// </summary>
        private string oldVariableName = "";
        /// <summary>
        /// Name of the CScriptVersion when it was selected; the save only assigns the typed name
        /// when it differs from this one ignoring case.
        /// </summary>
        private string oldVersionName = "";
        /// <summary>
        /// Static, so it is shared by every instance of the page; ChangeIds appends to it without
        /// duplicates, and only the folder-import path shows and clears it.
        /// </summary>
        private static List<string> _scriptsImportErrors = new List<string>();
        #endregion

        /// <summary>
        /// Labels are translated once, at construction, before the page is loaded.
        /// </summary>
        public pgScriptsManagement()
        {
            InitializeComponent();
            TranslateScriptsManagement();
        }
        #region Methods
        /// <summary>
        /// Fills the static labels and buttons from the LMC word and phrase tables; the details
        /// header set here is overwritten per node type when the selection changes.
        /// </summary>
        private void TranslateScriptsManagement()
        {
            grpDetails.Header = LMC.Word["details", LMC.TranslateTypes.UpperFirstLetters];
            lblName.Content = LMC.Word["name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblDescription.Content = LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters];
            lblScript.Content = LMC.Word["script", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblScriptType.Content = LMC.Phrase["Version type"] + ":";
            btnAddFolderTXT.Text = LMC.Word["add_new_folder", LMC.TranslateTypes.UpperFirstLetters];
            btnDeleteSelectedTXT.Text = LMC.Word["delete_selected", LMC.TranslateTypes.UpperFirstLetters];
            btn_Browse.Content = LMC.Word["browse", LMC.TranslateTypes.UpperFirstLetters];
            btn_Edit_rightsScript.Content = LMC.Phrase["Edit version rights"];
            lblAssignedAdminGroupsVersion.Content = LMC.Phrase["Assigned admin groups"];
            TranslateControlsContent.TranslateButtonContent(btnSaveChanges);
            btn_Edit_rightsFolder.Content = LMC.Phrase["Edit folder rights"];
            lblAssignedAdminGroups.Content = LMC.Phrase["Assigned admin groups"];
            btn_Make_Active.Content = LMC.Phrase["Make active"];
        }
        /// <summary>
        /// The theme is applied on every load, and the details panel starts hidden because no tree
        /// node is selected yet.
        /// </summary>
        void Page_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            grpDetails.Visibility = Visibility.Hidden;
            // When a caller has already fetched the tree with Initialize(true), this load only
            // resets the flag, so the next load fetches again.
            if (_alreadyLoaded)
            {
                _alreadyLoaded = false;
                return;
            }
            Initialize();

        }
        /// <summary>
        /// Replacing ItemsSource rebuilds the whole tree, so any expanded or selected state the UI
        /// held that is not in the returned objects is lost.
        /// </summary>
        public void Initialize(bool alreadyLoaded = false)
        {
            //Load the source stuff
            ObservableCollection<CScriptFolder> coll = new ObservableCollection<CScriptFolder>();
            // This is the one call that passes false to GetScriptFolderTree; every other reload in
            // the page uses the default argument.
            coll = ServiceInterface.GetScriptFolderTree(false);
            treeScripts.ItemsSource = coll;

            // The default false leaves the next Page_Loaded free to reload; true makes it skip one
            // reload.
            _alreadyLoaded = alreadyLoaded;
        }
        /// <summary>
        /// Dispatches on the exact runtime type (GetType equality, so derived types match no
        /// branch) and, for each of the three node kinds, sets the ribbon context, which panels and
        /// rights buttons are visible, the name and description boxes, and the old name used by the
        /// save handler. The UI texts call a CScriptVersion a script and a CScript a version.
        /// </summary>
        private void treeScripts_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Folder branch: the name and description are editable, the script editor and type
            // selector are hidden, and the folder's admin groups are listed.
            if (treeScripts.SelectedItem != null && treeScripts.SelectedItem.GetType() == typeof(CScriptFolder))
            {
                App.mainView.SetRibbonContext(wndMain.RibbonType.Scripts);
                grpDetails.Visibility = Visibility.Visible;
                txtName.Text = ((CScriptFolder)(treeScripts.SelectedItem)).Name;
                txtDescription.Text = ((CScriptFolder)(treeScripts.SelectedItem)).Description;
                App.mainView.ShowForFolder();
                stpValue.Visibility = Visibility.Hidden;
                stpScriptType.Visibility = Visibility.Hidden;
                grpDetails.Header = LMC.Word["details_for_folder", LMC.TranslateTypes.UpperFirstLetters];
                btn_Make_Active.Visibility = Visibility.Hidden;
                btn_Edit_rightsScript.Visibility = Visibility.Hidden;
                btn_Edit_rightsFolder.Visibility = Visibility.Visible;
                oldFolderName = ((CScriptFolder)(treeScripts.SelectedItem)).Name;
                rightsScriptsVersion.Visibility = Visibility.Hidden;
                lblScript.Visibility = Visibility.Hidden;
                rightsScripts.Visibility = Visibility.Visible;
                CScriptFolder selectedFolder = (CScriptFolder)treeScripts.SelectedItem;
                List<GroupContainer> listAssignedGroupsObjFolder = new List<GroupContainer>();
                // One service call per assigned group ID; the list keeps the order of
                // AssignedAdminGroups, and an empty ID list gives an empty list box.
                foreach (int item in selectedFolder.AssignedAdminGroups)
                {
                    GroupContainer groupContainerObj = ServiceInterface.getGroupForID(item);
                    listAssignedGroupsObjFolder.Add(groupContainerObj);
                }
                lstScriptsAssignedGroups.ItemsSource = listAssignedGroupsObjFolder;
                // Refresh makes the list box re-read the items even when the same kind of list is
                // assigned again.
                lstScriptsAssignedGroups.Items.Refresh();
            }
            // CScriptVersion branch: only name and description are shown, and both rights areas
            // and all rights buttons are hidden.
            if (treeScripts.SelectedItem != null && treeScripts.SelectedItem.GetType() == typeof(CScriptVersion))
            {
                App.mainView.SetRibbonContext(wndMain.RibbonType.Scripts);
                App.mainView.ShowForVersion();
                grpDetails.Visibility = Visibility.Visible;
                grpDetails.Header = LMC.Phrase["Details for Script"];
                stpValue.Visibility = Visibility.Hidden;
                stpScriptType.Visibility = Visibility.Hidden;
                btn_Make_Active.Visibility = Visibility.Hidden;
                rightsScriptsVersion.Visibility = Visibility.Hidden;
                lblScript.Visibility = Visibility.Hidden;
                btn_Edit_rightsScript.Visibility = Visibility.Hidden;
                btn_Edit_rightsFolder.Visibility = Visibility.Hidden;
                txtName.Text = ((CScriptVersion)(treeScripts.SelectedItem)).Name;
                txtDescription.Text = ((CScriptVersion)(treeScripts.SelectedItem)).Description;
                oldVersionName = ((CScriptVersion)(treeScripts.SelectedItem)).Name;
                rightsScripts.Visibility = Visibility.Hidden;
            }
            // CScript branch: shows the decrypted script body, the type selector, the Make active
            // button and the version's own admin groups.
            if (treeScripts.SelectedItem != null && treeScripts.SelectedItem.GetType() == typeof(CScript))
            {
                btn_Make_Active.Visibility = Visibility.Visible;
                App.mainView.SetRibbonContext(wndMain.RibbonType.None);
                App.mainView.ShowForScript();
                grpDetails.Visibility = Visibility.Visible;
                txtName.Text = ((CScript)(treeScripts.SelectedItem)).Name;
                oldVariableName = ((CScript)(treeScripts.SelectedItem)).Name;
                txtDescription.Text = ((CScript)(treeScripts.SelectedItem)).Description;
                rightsScriptsVersion.Visibility = Visibility.Visible;
                lstScriptsAssignedGroupsVersion.Visibility = Visibility.Visible;
                lblScript.Visibility = Visibility.Visible;
                btn_Edit_rightsScript.Visibility = Visibility.Visible;
                btn_Edit_rightsFolder.Visibility = Visibility.Hidden;
                // The editor is cleared first so that, if decryption throws, it stays empty
                // instead of still showing the previously selected script.
                txtScript.Text = "";
                try
                {
                    // The key comes from the service; btnSaveChanges_Click encrypts with the same
                    // call, so both must keep using the same key source. Any exception here is
                    // swallowed and the editor is left empty.
                    txtScript.Text = Decrypt.TripleDES(((CScript)(treeScripts.SelectedItem)).Value, ServiceInterface.GetString(GlobalData.Instance.lsb));
                }
                catch
                {

                }
                stpValue.Visibility = Visibility.Visible;
                stpScriptType.Visibility = Visibility.Visible;
                // Only the exact lowercase value "ssh" picks index 1 and Bash highlighting; any
                // other Type, null included, is treated as PowerShell.
                if (((CScript)(treeScripts.SelectedItem)).Type == "ssh")
                {
                    // Changing SelectedIndex can also raise cbx_ScriptType_SelectionChanged, which
                    // loads the same highlighting definition again.
                    cbx_ScriptType.SelectedIndex = 1;
                    var assembly = Assembly.GetExecutingAssembly();
                    string resourceName = "RALVIDOR.Flowster.Administrator.Resources.BashScript.xshd";
                    // The manifest resource name must match the embedded resource exactly;
                    // GetManifestResourceStream returns null for an unknown name and the
                    // StreamReader constructor then throws.
                    using (Stream s = assembly.GetManifestResourceStream(resourceName))
                    using (StreamReader reader = new StreamReader(s))
                    {
                        XmlTextReader xshd = new XmlTextReader(reader);
                        // Loads the XSHD definition into AvalonEdit's highlighting manager and
                        // assigns it to the editor; the reader is closed once the definition is
                        // built.
                        txtScript.SyntaxHighlighting = HighlightingLoader.Load(xshd, ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance);
                        xshd.Close();
                    }
                }
                else
                {
                    cbx_ScriptType.SelectedIndex = 0;
                    var assembly = Assembly.GetExecutingAssembly();
                    string resourceName = "RALVIDOR.Flowster.Administrator.Resources.PowerShell.xshd";
                    using (Stream s = assembly.GetManifestResourceStream(resourceName))
                    using (StreamReader reader = new StreamReader(s))
                    {
                        XmlTextReader xshd = new XmlTextReader(reader);
                        txtScript.SyntaxHighlighting = HighlightingLoader.Load(xshd, ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance);
                        xshd.Close();
                    }

                }
                grpDetails.Header = LMC.Phrase["Details for Version"];
                rightsScripts.Visibility = Visibility.Hidden;
                CScript selectedVer = (CScript)treeScripts.SelectedItem;
                List<GroupContainer> listAssignedGroupsObjVer = new List<GroupContainer>();
                // A CScript keeps its group IDs in AssignedGroupAdmins, unlike the
                // AssignedAdminGroups property a folder uses.
                foreach (int item in selectedVer.AssignedGroupAdmins)
                {
                    GroupContainer groupContainerObj = ServiceInterface.getGroupForID(item);
                    listAssignedGroupsObjVer.Add(groupContainerObj);
                }
                lstScriptsAssignedGroupsVersion.ItemsSource = listAssignedGroupsObjVer;
                lstScriptsAssignedGroupsVersion.Items.Refresh();
            }
        }
        /// <summary>
        /// Deletes the selected node after a confirmation whose wording depends on the node type
        /// and, for folders and CScripts, on whether a script is in use. Each successful path
        /// reloads the tree and shows an info message.
        /// </summary>
        private void btnDeleteSelected_Click(object sender, RoutedEventArgs e)
        {
            // The CScriptVersion branch returns early whatever the answer, so the empty-tree check
            // at the end runs only for the folder and CScript branches.
            if (treeScripts.SelectedItem != null && treeScripts.SelectedItem.GetType() == typeof(CScriptVersion))
            {
                if (MessageBox.Show(LMC.Phrase["Are you sure you want to delete this script and all the contained versions?"], "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    CScriptVersion delScript = (CScriptVersion)treeScripts.SelectedItem;
                    // The tree is reloaded only when DeleteVersion reports success; otherwise the
                    // old tree stays and an error message is shown.
                    if (ServiceInterface.DeleteVersion(delScript))
                    {
                        ObservableCollection<CScriptFolder> coll = ServiceInterface.GetScriptFolderTree();
                        treeScripts.ItemsSource = coll;
                        MessageBox.Show(LMC.Phrase["Script deleted!"], "Info");
                    }
                    else
                    {
                        MessageBox.Show(LMC.Phrase["Error deleting script!"], "Info");
                    }
                }
                return;
            }

            #region Folder
            if (treeScripts.SelectedItem != null && treeScripts.SelectedItem.GetType() == typeof(CScriptFolder))
            {
                CScriptFolder delScript = (CScriptFolder)treeScripts.SelectedItem;
                // A folder that holds a used script anywhere in its subtree gets a Yes/No warning;
                // otherwise it gets an OK/Cancel confirmation that defaults to Cancel.
                if (ContainsUsedScripts(delScript))
                {
                    if (MessageBox.Show(LMC.Word["MG202", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    {
                        ServiceInterface.DeleteScriptFolder(delScript);
                        ObservableCollection<CScriptFolder> coll = ServiceInterface.GetScriptFolderTree();
                        treeScripts.ItemsSource = coll;
                        MessageBox.Show(LMC.Word["MG203", LMC.TranslateTypes.UpperFirstLetters], "Info");
                    }
                }
                else
                {
                    if (MessageBoxResult.OK == MessageBox.Show(LMC.Word["MG204", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel))
                    {
                        ServiceInterface.DeleteScriptFolder(delScript);
                        ObservableCollection<CScriptFolder> coll = ServiceInterface.GetScriptFolderTree();
                        treeScripts.ItemsSource = coll;
                        MessageBox.Show(LMC.Word["MG203", LMC.TranslateTypes.UpperFirstLetters], "Info");
                    }
                }
            }
            #endregion

            #region Script
            if (treeScripts.SelectedItem != null && treeScripts.SelectedItem.GetType() == typeof(CScript))
            {
                CScript delScript = (CScript)treeScripts.SelectedItem;

                // Same split for a single CScript: the warning is shown when the service reports
                // its ID as in use.
                if (ServiceInterface.IsScriptUsedByTimestamp(delScript.ID))
                {
                    if (MessageBox.Show(LMC.Word["MG205", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    {
                        ServiceInterface.DeleteScript(delScript);
                        ObservableCollection<CScriptFolder> coll = ServiceInterface.GetScriptFolderTree();
                        treeScripts.ItemsSource = coll;
                        MessageBox.Show(LMC.Word["MG206", LMC.TranslateTypes.UpperFirstLetters], "Info");
                    }
                }
                else
                {
                    if (MessageBoxResult.OK == MessageBox.Show(LMC.Word["MG207", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel))
                    {
                        ServiceInterface.DeleteScript(delScript);
                        ObservableCollection<CScriptFolder> coll = ServiceInterface.GetScriptFolderTree();
                        treeScripts.ItemsSource = coll;
                        MessageBox.Show(LMC.Word["MG206", LMC.TranslateTypes.UpperFirstLetters], "Info");
                    }
                }
            }
            #endregion

            // After a reload that left no top-level folders, the details panel is hidden because
            // nothing remains to describe.
            if (treeScripts.Items.Count == 0)
            {
                grpDetails.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Depth-first search: Any stops at the first match, so the service is queried once per
        /// script until a used one is found. Example: a folder with three unused scripts and one
        /// subfolder whose second script is used costs 3 + 2 = 5 calls and returns true.
        /// </summary>
        private bool ContainsUsedScripts(CScriptFolder selectedScripts)
        {
            if (selectedScripts.Scripts.Any(x => ServiceInterface.IsScriptUsedByTimestamp(x.ID)))
            {
                return true;
            }
            else if (selectedScripts.SubFolders.Any(x => ContainsUsedScripts(x)))
            {
                return true;
            }
            // An empty folder, with no scripts and no subfolders, returns false.
            return false;

        }
        #endregion Methods

        #region Events
        #region Methods
        /// <summary>
        /// Opens the add-folder dialog without a parent; the tree is reloaded only when the dialog
        /// returns true.
        /// </summary>
        public void btnAddFolder_Click(object sender, RoutedEventArgs e)
        {
            Window subWindow = new dlgAddScriptFolder() as Window;
            subWindow.ShowDialog();

            ObservableCollection<CScriptFolder> coll = new ObservableCollection<CScriptFolder>();
            if (subWindow.DialogResult == true)
            {
                coll = ServiceInterface.GetScriptFolderTree();
                treeScripts.ItemsSource = coll;
            }
        }
        /// <summary>
        /// Opens the same dialog with the selected folder as parent; any other selection, or none,
        /// only shows an info message.
        /// </summary>
        public void ui_fldContext_AddSubFolder(object sender, RoutedEventArgs e)
        {
            if (treeScripts.SelectedItem != null && treeScripts.SelectedItem.GetType() == typeof(CScriptFolder))
            {
                Window subWindow = new dlgAddScriptFolder((CScriptFolder)treeScripts.SelectedItem) as Window;
                subWindow.ShowDialog();

                if (subWindow.DialogResult == true)
                {
                    ObservableCollection<CScriptFolder> coll = ServiceInterface.GetScriptFolderTree();
                    treeScripts.ItemsSource = coll;
                }
            }
            else
            {
                MessageBox.Show(LMC.Word["MG208", LMC.TranslateTypes.UpperFirstLetters], "Info");
            }
        }
        /// <summary>
        /// Saves the name and description, and for a CScript also the body and type, of the
        /// selected node, depending on its exact type. An empty name stops the save with a warning
        /// in every branch.
        /// </summary>
        private void btnSaveChanges_Click(object sender, RoutedEventArgs e)
        {
            if (treeScripts.SelectedItem != null && treeScripts.SelectedItem.GetType() == typeof(CScriptVersion))
            {
                CScriptVersion selectedVersion = (CScriptVersion)treeScripts.SelectedItem;
                if (txtName.Text == "")
                {
                    MessageBox.Show(LMC.Phrase["Script name cannot be empty!"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                    return;
                }
                // The typed name is only assigned when it differs ignoring case. Example: old
                // "Backup" typed as "BACKUP" compares equal as "backup", so the name stays
                // "Backup"; this branch has no duplicate check.
                if (oldVersionName.ToLower() != txtName.Text.ToLower())
                {
                    selectedVersion.Name = txtName.Text;
                }
                selectedVersion.Description = txtDescription.Text;
                // The message is shown only when EditScriptVersion returns true; the tree is not
                // reloaded.
                if (ServiceInterface.EditScriptVersion(selectedVersion))
                    MessageBox.Show(LMC.Phrase["Script edited successfully!"], "Info");
            }
            #region Folder
            if (treeScripts.SelectedItem != null && treeScripts.SelectedItem.GetType() == typeof(CScriptFolder))
            {
                CScriptFolder selectedFolder = (CScriptFolder)treeScripts.SelectedItem;
                if (txtName.Text == "")
                {
                    MessageBox.Show(LMC.Word["MG209", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                    return;
                }

                // The duplicate check runs against every folder the service returns, not just
                // siblings, and is case-insensitive. It is skipped when only the case changed, so
                // "Logs" renamed to "LOGS" is saved as typed.
                if (oldFolderName.ToLower() != txtName.Text.ToLower() && ServiceInterface.GetListOfScriptFolders().Any(x => x.Name.ToLower().Equals(txtName.Text.ToLower())))
                {
                    MessageBox.Show(LMC.Word["MG210", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                    return;
                }
                else
                {
                    selectedFolder.Name = txtName.Text;
                    selectedFolder.Description = txtDescription.Text;
                }
                // The folder object in the tree was already changed above, so the tree shows the
                // new name even when EditScriptFolder returns false.
                if (ServiceInterface.EditScriptFolder(selectedFolder))
                    MessageBox.Show(LMC.Word["MG211", LMC.TranslateTypes.UpperFirstLetters], "Info");
            }
            #endregion
            #region Script 
            if (treeScripts.SelectedItem != null && treeScripts.SelectedItem.GetType() == typeof(CScript))
            {
                CScript selectedScript = (CScript)treeScripts.SelectedItem;

                if (txtName.Text == "")
                {
                    MessageBox.Show(LMC.Phrase["Version name cannot be empty!"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                    return;
                }

                // CScript names are checked against every script the service returns,
                // case-insensitively, again only when the name changed other than in case.
                if (oldVariableName.ToLower() != txtName.Text.ToLower() && ServiceInterface.GetScripts().Any(x => x.Name.ToLower().Equals(txtName.Text.ToLower())))
                {
                    MessageBox.Show(LMC.Phrase["Version Name already exists"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                    return;
                }
                else
                {
                    selectedScript.Name = txtName.Text;
                    selectedScript.Description = txtDescription.Text;
                }
                // Whitespace-only text is stored as an empty string rather than encrypted; any
                // other text is encrypted with the same key used to decrypt it on selection.
                selectedScript.Value = string.IsNullOrWhiteSpace(txtScript.Text) ? "" : Encrypt.TripleDES(txtScript.Text, ServiceInterface.GetString(GlobalData.Instance.lsb));
                // Goes by the combo box's display text: only "SSH" maps to "ssh", and every other
                // text maps to "powershell".
                if (cbx_ScriptType.Text == "SSH")
                    selectedScript.Type = "ssh";
                else
                    selectedScript.Type = "powershell";
                // The dialog receives the already modified CScript and sets DialogResult and
                // overwrite; nothing is saved when it returns anything other than true.
                dlgScriptKeepChangeVersion subWindow = new dlgScriptKeepChangeVersion(selectedScript);
                subWindow.ShowDialog();

                if (subWindow.DialogResult == true)
                {
                    // With overwrite, the timestamp is set to now and the script is saved through
                    // EditScript; the return value is not checked and the tree is not reloaded.
                    if (subWindow.overwrite)
                    {
                        selectedScript.Timestamp = DateTime.Now;

                        ServiceInterface.EditScript(selectedScript);
                        MessageBox.Show(LMC.Phrase["Version edited successfully!"], "Info");
                    }

                    // Without overwrite, this method makes no service call itself and only reloads
                    // the tree before showing the message.
                    if (!subWindow.overwrite)
                    {
                        ObservableCollection<CScriptFolder> coll = ServiceInterface.GetScriptFolderTree();
                        treeScripts.ItemsSource = coll;
                        MessageBox.Show(LMC.Phrase["Version edited successfully!"], "Info");
                    }
                }
            }
            #endregion

        }
        /// <summary>
        /// Adds a CScript to the selected CScriptVersion, passing the admin groups of the folder
        /// that holds it so the new item starts with the same rights.
        /// </summary>
        public void ui_fldContext_AddScript(object sender, RoutedEventArgs e)
        {
            if (treeScripts.SelectedItem != null && treeScripts.SelectedItem.GetType() == typeof(CScriptVersion))
            {
                CScriptVersion selectedVersion = (CScriptVersion)treeScripts.SelectedItem;
                // When the folder cannot be found, the dialog receives two empty lists instead.
                CScriptFolder selectedFolder = ServiceInterface.GetFolderById(selectedVersion.FolderID);
                List<GroupContainer> assingnedGroupsContainer = new List<GroupContainer>();
                List<int> assingnedGroupsIDs = new List<int>();
                if (selectedFolder != null)
                {
                    // These are references to the folder's own list instances, not copies, so
                    // changes the dialog makes to them also reach the folder object.
                    assingnedGroupsIDs = selectedFolder.AssignedAdminGroups;
                    assingnedGroupsContainer = selectedFolder.AssignedAdminGroupsObj;
                }
                dlgAddScript subWindow = new dlgAddScript(selectedVersion)
                {
                    _AssignedAdminGroups = assingnedGroupsIDs,
                    _AssignedAdminGroupsObj = assingnedGroupsContainer
                };
                subWindow.ShowDialog();

                if (subWindow.DialogResult == true)
                {
                    ObservableCollection<CScriptFolder> coll = ServiceInterface.GetScriptFolderTree();
                    treeScripts.ItemsSource = coll;
                }
            }
            else
            {
                MessageBox.Show(LMC.Word["MG208", LMC.TranslateTypes.UpperFirstLetters], "Info");
            }
        }
        /// <summary>
        /// Adds a CScriptVersion under the selected folder; any other selection only shows a
        /// message.
        /// </summary>
        public void ui_fldContext_AddVersion(object sender, RoutedEventArgs e)
        {
            if (treeScripts.SelectedItem != null && treeScripts.SelectedItem.GetType() == typeof(CScriptFolder))
            {
                Window subWindow = new dlgAddScriptVersion((CScriptFolder)treeScripts.SelectedItem) as Window;
                subWindow.ShowDialog();

                if (subWindow.DialogResult == true)
                {
                    ObservableCollection<CScriptFolder> coll = ServiceInterface.GetScriptFolderTree();
                    treeScripts.ItemsSource = coll;
                }
            }
            else
            {
                MessageBox.Show(LMC.Phrase["Please select a script folder first"], "Info");
            }
        }
        /// <summary>
        /// Loads a script file into the editor; the file filter follows the combo box text ("SSH"
        /// gives .sh, anything else .ps1).
        /// </summary>
        private void btn_Browse_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Multiselect = false;
                if (cbx_ScriptType.Text == "SSH")
                {
                    openFileDialog1.DefaultExt = ".sh";
                    openFileDialog1.Filter = "SSH Scripts (.sh)|*.sh";
                }
                else
                {
                    openFileDialog1.DefaultExt = ".ps1";
                    openFileDialog1.Filter = "Powershell Scripts (.ps1)|*.ps1";
                }

                // Show open file dialog box
                Nullable<bool> result = openFileDialog1.ShowDialog();

                // Process open file dialog box results
                if (result == true)
                {
                    // Open document
                    string filePath = File.ReadAllText(openFileDialog1.FileName);
                    // The variable named filePath holds the file's whole text, which replaces the
                    // editor contents without saving.
                    txtScript.Text = filePath;
                }
            }
            catch (Exception ex)
            {
                // Any read failure is logged and shown as a message, and the editor keeps its
                // previous text.
                Classes.Logging.LogException(ex, "Error reading script file");
                MessageBox.Show(LMC.Word["MG215", LMC.TranslateTypes.UpperFirstLetters]);
            }


        }
        /// <summary>
        /// Toggles the selected CScript's active state through the service and reloads the tree
        /// only when the call returns true.
        /// </summary>
        private void btn_Active_Click(object sender, RoutedEventArgs e)
        {
            if (treeScripts.SelectedItem != null && treeScripts.SelectedItem.GetType() == typeof(CScript))
            {
                if (ServiceInterface.ToogleScriptActive(treeScripts.SelectedItem as CScript))
                {
                    ObservableCollection<CScriptFolder> coll = ServiceInterface.GetScriptFolderTree();
                    treeScripts.ItemsSource = coll;
                }
            }
        }
        /// <summary>
        /// Exports the selected folder or CScriptVersion: the object is serialized to JSON in a
        /// file named scripts.bin inside a temporary directory, and that directory is zipped to the
        /// path the user picks. ui_fldContext_ImportScript expects exactly this layout, one file at
        /// the archive root.
        /// </summary>
        public void ui_fldContext_ExportScript(object sender, RoutedEventArgs e)
        {
            #region Script Folder
            if (treeScripts.SelectedItem is CScriptFolder)
            {
                CScriptFolder selectedFolder = treeScripts.SelectedItem as CScriptFolder;
                CScriptFolder clonedObj = ObjectCopier.CloneObject(selectedFolder);
                // The temporary path ends in the selected folder's name, so two exports of
                // same-named items use the same directory.
                string temporaryFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Administrator", "TempScriptsExported", selectedFolder.Name);

                // The directory is wiped and recreated so files left from an earlier export do not
                // get into the archive.
                if (Directory.Exists(temporaryFolderPath))
                {
                    Directory.Delete(temporaryFolderPath, true);
                }
                Directory.CreateDirectory(temporaryFolderPath);
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                // JavaScriptSerializer writes JSON despite the .bin extension; the import reads it
                // back as text.
                string serializedCScriptFolderObj = serializer.Serialize(selectedFolder);
                File.WriteAllText(Path.Combine(temporaryFolderPath, "scripts.bin"), serializedCScriptFolderObj);
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog1.Title = new Translate("Save your scripts");
                saveFileDialog1.Filter = "Zip file(*.zip)|*.zip";
                // The hh pattern is the 12-hour clock, so 02:05:09 and 14:05:09 both give 020509
                // in the time part of the name.
                saveFileDialog1.FileName = "Flowster_Scripts_" + DateTime.Now.ToString("ddMMyyyyhhmmss");
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ZipFile.CreateFromDirectory(temporaryFolderPath, saveFileDialog1.FileName);
                    if (File.Exists(saveFileDialog1.FileName))
                    {
                        MessageBox.Show(LMC.Phrase["Scripts exported succesfully"], LMC.Phrase["Scripts export message"], MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                };

                // The temporary directory is deleted whether or not the user saved the archive.
                Directory.Delete(temporaryFolderPath, true);
            }

            #endregion
            #region Script Version
            else if (treeScripts.SelectedItem is CScriptVersion)
            {
                CScriptVersion selectedScriptVersion = treeScripts.SelectedItem as CScriptVersion;
                CScriptVersion clonedObject = ObjectCopier.CloneObject(selectedScriptVersion);

                // Same temporary layout as the folder export, keyed by the CScriptVersion's name.
                string temporaryVersionPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Administrator", "TempScriptsExported", selectedScriptVersion.Name);
                if (Directory.Exists(temporaryVersionPath))
                {
                    Directory.Delete(temporaryVersionPath, true);
                }
                Directory.CreateDirectory(temporaryVersionPath);
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                // Each contained script's Timestamp is moved one hour later on the selected
                // objects themselves, not on a copy, before they are serialized.
                foreach(CScript script in selectedScriptVersion.Scripts)
                {
                    script.Timestamp = script.Timestamp.AddHours(1);
                }
                string serializedCScriptVersionObj = serializer.Serialize(selectedScriptVersion);
                File.WriteAllText(Path.Combine(temporaryVersionPath, "scripts.bin"), serializedCScriptVersionObj);
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog1.Title = new Translate("Save your scripts");
                saveFileDialog1.Filter = "Zip file(*.zip)|*.zip";
                saveFileDialog1.FileName = "Flowster_Script_" + DateTime.Now.ToString("ddMMyyyyhhmmss");
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ZipFile.CreateFromDirectory(temporaryVersionPath, saveFileDialog1.FileName);
                    if (File.Exists(saveFileDialog1.FileName))
                    {
                        MessageBox.Show(LMC.Phrase["Script exported succesfully"], LMC.Phrase["Script export message"], MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                };
                // Cleared after both a saved and a cancelled export.
                Directory.Delete(temporaryVersionPath, true);
            }
            #endregion
        }
        /// <summary>
        /// Rebuilds an imported folder's contents under an already created folder whose service ID
        /// is parentId. Every new folder and script gets the prefix in its name and the given admin
        /// groups; CScriptVersion names keep their imported names. Only a CScriptFolder entity does
        /// anything.
        /// </summary>
        private void ChangeIds(object entity, string parentId, string prefix, List<int> adminGroups, List<GroupContainer> adminGroupsObjects)
        {
            if (entity is CScriptFolder)
            {
                List<CScriptFolder> selectedFolderSubFolders = ((CScriptFolder)entity).SubFolders;

                if (selectedFolderSubFolders.Count > 0)
                {
                    //Irá percorrer todas as subpastas da pasta selecionada
                    foreach (var subf in selectedFolderSubFolders)
                    {
                        // The existence test compares the prefixed name exactly, case included,
                        // against every folder; an existing folder skips its whole subtree and
                        // records a message instead.
                        if (ServiceInterface.GetListOfScriptFolders().FirstOrDefault(a => a.Name == prefix + subf.Name) == null) // Verifica se a pasta já existe
                        {
                            ServiceInterface.AddScriptFolder(new CScriptFolder()
                            {
                                Name = prefix + subf.Name,
                                Description = subf.Description,
                                ParentID = parentId,
                                IsNodeExpanded = subf.IsNodeExpanded,
                                IsSelected = subf.IsSelected,
                                AssignedAdminGroups = adminGroups,
                                AssignedAdminGroupsObj = adminGroupsObjects
                            });

                            // AddScriptFolder gives no ID back here, so the new folder is found
                            // again by its exact name and the first match is used.
                            var childSubFolder = ServiceInterface.GetListOfScriptFolders().FirstOrDefault(a => a.Name == prefix + subf.Name);
                            if (childSubFolder != null)
                            {
                                // Grandchild folders are added directly, without the existence
                                // check used one level up, and ChangeIds then recurses into each
                                // one to build its own subfolders and versions.
                                foreach (var subff in subf.SubFolders)
                                {
                                    ServiceInterface.AddScriptFolder(new CScriptFolder()
                                    {
                                        Name = prefix + subff.Name,
                                        Description = subff.Description,
                                        ParentID = childSubFolder.ID + "",
                                        IsNodeExpanded = subff.IsNodeExpanded,
                                        IsSelected = subff.IsSelected,
                                        AssignedAdminGroups = adminGroups,
                                        AssignedAdminGroupsObj = adminGroupsObjects
                                    });
                                    var childSubFolders = ServiceInterface.GetListOfScriptFolders().FirstOrDefault(a => a.Name == prefix + subff.Name);
                                    if (childSubFolders != null)
                                        ChangeIds(subff, childSubFolders.ID + "", prefix, adminGroups, adminGroupsObjects);
                                }
                                // The subfolder's CScriptVersions are created under the new
                                // subfolder, and each of their scripts is attached to the new
                                // version ID returned by AddVersion.
                                foreach (var subv in subf.ScriptVersions)
                                {
                                    var newVersionId = ServiceInterface.AddVersion(new CScriptVersion()
                                    {
                                        Description = subv.Description,
                                        FolderID = Convert.ToInt32(childSubFolder.ID),
                                        Name = subv.Name,
                                        IsNodeExpanded = subv.IsNodeExpanded,
                                        IsSelected = subv.IsSelected
                                    });
                                    foreach (var script in subv.Scripts)
                                    {
                                        CScript localScript = new CScript();
                                        localScript.Description = script.Description;
                                        localScript.FolderID = Convert.ToInt32(childSubFolder.ID);
                                        localScript.Name = prefix + script.Name;
                                        localScript.Value = script.Value;
                                        localScript.VersionID = newVersionId;
                                        localScript.Type = script.Type;
                                        localScript.IsActive = script.IsActive;
                                        localScript.Timestamp = DateTime.Now;
                                        localScript.AssignedAdminGroupsObj = adminGroupsObjects;
                                        localScript.AssignedGroupAdmins = adminGroups;
                                        // The duplicate test matches the prefixed name ignoring
                                        // case together with the imported script's own VersionID,
                                        // not newVersionId; a script skipped here adds no message.
                                        if (!ServiceInterface.GetScripts().Any(x => x.Name.ToLower().Equals((prefix.ToLower() + script.Name.ToLower())) && x.VersionID == script.VersionID))
                                        {
                                            ServiceInterface.AddScript(localScript);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!_scriptsImportErrors.Contains(string.Format(LMC.Phrase["The folder {0} already exists!"], prefix.ToLower() + subf.Name.ToLower())))
                            {
                                _scriptsImportErrors.Add(string.Format(LMC.Phrase["The folder {0} already exists!"], prefix.ToLower() + subf.Name.ToLower()));
                            }
                        }
                    }
                }
                // After the subfolders, the entity's own CScriptVersions are created directly
                // under parentId, which must be a numeric string for Convert.ToInt32.
                List<CScriptVersion> selectedFolderVersions = ((CScriptFolder)entity).ScriptVersions;
                if (selectedFolderVersions.Count > 0)
                {
                    foreach (var version in selectedFolderVersions)
                    {
                        var newVersionId = ServiceInterface.AddVersion(new CScriptVersion()
                        {
                            Description = version.Description,
                            FolderID = Convert.ToInt32(parentId),
                            Name = version.Name,
                            Scripts = version.Scripts,
                            IsNodeExpanded = version.IsNodeExpanded,
                            IsSelected = version.IsSelected
                        });
                        foreach (var script in version.Scripts)
                        {
                            CScript localScript = new CScript();
                            localScript.Description = script.Description;
                            localScript.FolderID = Convert.ToInt32(parentId);
                            localScript.Name = prefix + script.Name;
                            localScript.Value = script.Value;
                            localScript.VersionID = newVersionId;
                            localScript.Type = script.Type;
                            localScript.IsActive = script.IsActive;
                            localScript.Timestamp = DateTime.Now;
                            localScript.AssignedGroupAdmins = adminGroups;
                            localScript.AssignedAdminGroupsObj = adminGroupsObjects;
                            // Same duplicate test as above; here a skipped script is recorded once
                            // in the shared error list.
                            if (!ServiceInterface.GetScripts().Any(x => x.Name.ToLower().Equals((prefix.ToLower() + script.Name.ToLower())) && x.VersionID == script.VersionID))
                            {
                                ServiceInterface.AddScript(localScript);
                            }
                            else
                            {
                                if (!_scriptsImportErrors.Contains(string.Format(LMC.Phrase["The script {0} already exists!"], prefix.ToLower() + script.Name.ToLower())))
                                {
                                    _scriptsImportErrors.Add(string.Format(LMC.Phrase["The script {0} already exists!"], prefix.ToLower() + script.Name.ToLower()));
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Imports a zip produced by the export: it is extracted into a fixed temporary directory
        /// and its single file is read as JSON, first as a CScriptFolder and, when that yields no
        /// SubFolders, as a CScriptVersion. Both paths need a folder selected in the tree as the
        /// target and ask for a name prefix first.
        /// </summary>
        public void ui_fldContext_ImportScript(object sender, RoutedEventArgs e)
        {
            string temporaryFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Administrator", "TempScriptsImported");

            // The directory is wiped before the file dialog opens, so a cancelled dialog still
            // leaves an empty directory behind.
            if (Directory.Exists(temporaryFolderPath))
            {
                Directory.Delete(temporaryFolderPath, true);
            }

            Directory.CreateDirectory(temporaryFolderPath);

            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

            openFileDialog1.Title = new Translate("Open your scripts");
            openFileDialog1.Filter = "zip file(*.zip)|*.zip";

            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {// Verifica se o utilizador abriu o ficheiro certo

                ZipFile.ExtractToDirectory(openFileDialog1.FileName, temporaryFolderPath);

                DirectoryInfo dInfo = new DirectoryInfo(temporaryFolderPath);


                FileInfo[] files = dInfo.GetFiles();
                // An archive with no files or with more than one at its root is ignored without a
                // message, and the temporary directory is then deleted.
                if (files.Count() == 1)
                {

                    // Carrega o ficheiro binário para leitura da infornação de acordo com o formato correto. CScriptFolder ou CScriptVersion
                    string plainTextJson = File.ReadAllText((files)[0].FullName);


                    JavaScriptSerializer jss = new JavaScriptSerializer();
                    // The text is rewritten so every "ExtensionData" member name becomes the
                    // type's name before deserializing.
                    CScriptFolder folder = jss.Deserialize<CScriptFolder>(plainTextJson.Replace("ExtensionData", "CScriptFolder"));

                    // A folder export is recognized by SubFolders being non-null after
                    // deserializing; everything else goes to the CScriptVersion branch below.
                    if (folder != null && folder.SubFolders != null)
                    {
                        //Caso seja tenha sido selecionado previamente uma pasta da àrvore de scripts como destino do import efetua o mesmo
                        if (treeScripts.SelectedItem is CScriptFolder)
                        {
                            //Pasta que foi selecionada na àrvore de scripts
                            CScriptFolder selectedFolder = treeScripts.SelectedItem as CScriptFolder;
                            string folderName = folder.Name;
                            string prefix = "";
                            //Faz a inserção do prefixo em todos os items para evitar conflitos de nomes
                            dlgAddPrefix myWindow = new dlgAddPrefix();
                            // Cancelling the prefix dialog imports nothing.
                            if(myWindow.ShowDialog().Value)
                            {
                                prefix = myWindow.Prefix;
                                folder.Name = prefix + folder.Name;

                                // The prefixed root name is checked case-insensitively against all
                                // folders; returning here skips the temporary directory cleanup,
                                // which the next import's wipe takes care of.
                                if (ServiceInterface.GetListOfScriptFolders().Any(x => x.Name.ToLower().Equals((folder.Name.ToLower()))))
                                {
                                    System.Windows.MessageBox.Show(LMC.Phrase["The folder name already exists. Please change the prefix value"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters]);
                                    return;
                                }

                                // Every folder and script created by this import gets the target
                                // folder's admin groups, not the ones stored in the file.
                                List<int> assignedADminGroupsIDs = selectedFolder.AssignedAdminGroups;
                                List<GroupContainer> assignedADminGroupsObj = selectedFolder.AssignedAdminGroupsObj;

                                ServiceInterface.AddScriptFolder(new CScriptFolder()
                                {
                                    Description = folder.Description,
                                    Name = folder.Name,
                                    AssignedAdminGroups = assignedADminGroupsIDs,
                                    AssignedAdminGroupsObj = assignedADminGroupsObj,
                                    ParentID = selectedFolder.ID + ""
                                });
                                // The new root is found again by its exact name so its service ID
                                // can be handed to ChangeIds as the parent of the imported
                                // contents.
                                var parentFolder = ServiceInterface.GetListOfScriptFolders().FirstOrDefault(a => a.Name == folder.Name);
                                ChangeIds(folder, parentFolder.ID + "", prefix, assignedADminGroupsIDs, assignedADminGroupsObj);

                                // Messages ChangeIds collected about existing folders and scripts
                                // are shown together once and then cleared.
                                if (_scriptsImportErrors.Count > 0)
                                {
                                    System.Windows.MessageBox.Show(LMC.Phrase["Import scripts failed with the following errors: "] + "\n" + string.Join("\n", _scriptsImportErrors), LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                                    _scriptsImportErrors.Clear();


                                }
                                ObservableCollection<CScriptFolder> coll = ServiceInterface.GetScriptFolderTree();

                                treeScripts.ItemsSource = coll;
                            }
                        }
                    }
                    else
                    {
                        //Objeto é do formato CScriptVersion
                        JavaScriptSerializer jss1 = new JavaScriptSerializer();
                        // The same text is read again as a CScriptVersion after the ExtensionData
                        // rename.
                        CScriptVersion scriptVersion = jss1.Deserialize<CScriptVersion>(plainTextJson.Replace("ExtensionData", "CScriptVersion"));
                        if (scriptVersion != null)
                        {
                            List<CScript> scripts = scriptVersion.Scripts;
                            //Caso seja tenha sido selecionado previamente uma pasta da àrvore de scripts como destino do import efetua o mesmo
                            CScriptFolder selectedFolder = treeScripts.SelectedItem as CScriptFolder;
                            // The selection is expected to be a folder; the imported version is
                            // moved into it.
                            scriptVersion.FolderID = selectedFolder.ID;
                            //Faz a inserção do prefixo em todos os items para evitar conflitos de nomes
                            dlgAddPrefix myWindow = new dlgAddPrefix();
                            string prefix = "";
                            if (myWindow.ShowDialog().Value)
                            {
                                prefix = myWindow.Prefix;
                            }
                            else
                                return;
                            List<string> scriptNames = new List<string>();
                            // The duplicate test uses only the selected folder's in-memory
                            // CScriptVersions, with an exact, case-sensitive comparison of the
                            // prefixed name.
                            if (selectedFolder.ScriptVersions.FirstOrDefault(a => a.Name == prefix + scriptVersion.Name) != null)
                            {
                                MessageBox.Show(LMC.Phrase["Script already exists"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                                return;
                            }
                            else
                            {
                                scriptVersion.Name = prefix + scriptVersion.Name;
                                // The version is added with its prefixed name, and the returned ID
                                // links every imported script to it.
                                var newVersionId = ServiceInterface.AddVersion(scriptVersion);

                                // Scripts keep their imported names, timestamps and encrypted
                                // values; only their version, folder and admin groups are taken
                                // from the new target.
                                foreach (var script in scripts)
                                {
                                    CScript localScript = new CScript();
                                    localScript.Name = script.Name;
                                    localScript.VersionID = newVersionId;
                                    localScript.IsActive = script.IsActive;
                                    localScript.AssignedAdminGroupsObj = selectedFolder.AssignedAdminGroupsObj;
                                    localScript.AssignedGroupAdmins = selectedFolder.AssignedAdminGroups;
                                    localScript.Description = script.Description;
                                    localScript.FolderID = selectedFolder.ID;
                                    localScript.IsActive = script.IsActive;
                                    localScript.Timestamp = script.Timestamp;
                                    localScript.Type = script.Type;
                                    localScript.Value = script.Value;
                                    localScript.VersionName = script.VersionName;
                                    ServiceInterface.AddScript(localScript);
                                }
                                ObservableCollection<CScriptFolder> coll = ServiceInterface.GetScriptFolderTree();
                                treeScripts.ItemsSource = coll;
                            }
                        }
                    }


                }

                // The temporary directory is deleted on every path that got past the file dialog
                // and did not return early.
                Directory.Delete(temporaryFolderPath, true);
            }

        }

        #endregion
        #region English MenuItem
        /// <summary>
        /// The menu-item Loaded handlers set translated headers each time the item loads; the
        /// add-version and add-script handlers follow the same naming swap as the rest of the page.
        /// </summary>
        private void headerAddSubFolder_Loaded(object sender, RoutedEventArgs e)
        {
            ((MenuItem)sender).Header = LMC.Phrase["Add sub folder"];
        }
        private void headerAddVersion_Loaded(object sender, RoutedEventArgs e)
        {
            ((MenuItem)sender).Header = LMC.Phrase["Add script"];
        }
        private void headerExportScript_Loaded(object sender, RoutedEventArgs e)
        {
            ((MenuItem)sender).Header = LMC.Phrase["Export Scripts"];
        }
        private void headerImportScript_Loaded(object sender, RoutedEventArgs e)
        {
            ((MenuItem)sender).Header = LMC.Phrase["Import Scripts"];
        }
        private void headerAddScript_Loaded(object sender, RoutedEventArgs e)
        {
            ((MenuItem)sender).Header = LMC.Phrase["Add Version"];
        }
        private void headerExportScript_Loaded_1(object sender, RoutedEventArgs e)
        {
            ((MenuItem)sender).Header = LMC.Phrase["Export script"];
        }
        #endregion
        #region Edit Rights
        /// <summary>
        /// Opens the rights dialog on a clone of the selected CScript or folder, so the dialog
        /// edits a copy, then refreshes the visible group list and reloads the whole tree.
        /// </summary>
        private void btn_edit_rights(object sender, RoutedEventArgs e)
        {
            //Verifica se o objeto selecionado é uma pasta ou um script
            dlgEditRightScripts editWindow;
            if (treeScripts.SelectedItem is CScript)
            {
                // For a CScript the group list is replaced from the dialog's selectedScript
                // without checking the dialog's result.
                editWindow = new dlgEditRightScripts(ObjectCopier.CloneObject(treeScripts.SelectedItem as CScript));
                editWindow.ShowDialog();
                CScript returned = editWindow.selectedScript;
                //Solução que ao não encontrar o método que procura os parametros de origem nos objetos retornados, atualza-os manualmente com os novos dados
                lstScriptsAssignedGroupsVersion.ItemsSource = returned.AssignedAdminGroupsObj;
                lstScriptsAssignedGroupsVersion.Items.Refresh();
            }
            else if (treeScripts.SelectedItem is CScriptFolder)
            {
                editWindow = new dlgEditRightScripts(ObjectCopier.CloneObject(treeScripts.SelectedItem as CScriptFolder));
                // For a folder the group list is replaced only when the dialog returns true.
                if (editWindow.ShowDialog().Value)
                {
                    lstScriptsAssignedGroups.ItemsSource = editWindow.AssignedAdminGroupsObj;
                    lstScriptsAssignedGroups.Items.Refresh();
                }
            }
            // Update da arvore de scripts para fazer refresh as cores das pastas assim como do conteudo
            Initialize();
        }

        #endregion
        #endregion

        /// <summary>
        /// Index 1 selects Bash highlighting and any other index, -1 included, selects PowerShell.
        /// The save and browse handlers go by the combo box's Text being "SSH" instead, so the item
        /// order and texts must stay in step.
        /// </summary>
        private void cbx_ScriptType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Caso o index da Combobox seja 0 o Syntax Highlighting é o de PowerShell caso contrário é o de BASH
            if (cbx_ScriptType.SelectedIndex == 1)
            {
                var assembly = Assembly.GetExecutingAssembly();
                string resourceName = "RALVIDOR.Flowster.Administrator.Resources.BashScript.xshd";
                using (Stream s = assembly.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(s))
                {
                    XmlTextReader xshd = new XmlTextReader(reader);
                    txtScript.SyntaxHighlighting = HighlightingLoader.Load(xshd, ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance);
                    xshd.Close();
                }
            }
            else
            {
                var assembly = Assembly.GetExecutingAssembly();
                string resourceName = "RALVIDOR.Flowster.Administrator.Resources.PowerShell.xshd";
                using (Stream s = assembly.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(s))
                {
                    XmlTextReader xshd = new XmlTextReader(reader);
                    txtScript.SyntaxHighlighting = HighlightingLoader.Load(xshd, ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance);
                    xshd.Close();
                }
            }
        }
    }

    /// <summary>
    /// Merges several bound collections into one list for tree children, in the order the bindings
    /// supply them. Example: a subfolder list of 2 and a version list of 3 give 5 items with the
    /// folders first; values that are not IEnumerable, such as null, are skipped.
    /// </summary>
    public class ScriptFolderChildrenConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            List<object> children = new List<object>();
            foreach (object value in values)
            {
                IEnumerable items = value as IEnumerable;
                if (items != null)
                {
                    // Any IEnumerable is flattened, so a bound string would add its characters one
                    // by one.
                    children.AddRange(items.Cast<object>());
                }
            }
            return children;
        }

        /// <summary>
        /// No conversion back is supported; it returns null.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}

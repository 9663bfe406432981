/*
 * Drives the first page of the workflow upload dialog. The constructors fill the Windows and Linux
 * runtime-group lists and the category list from ServiceInterface, and the Loaded handler either
 * copies an existing WorkflowTimestamp into the form or defaults to an action workflow. Browsing
 * loads a workflow XAML file directly, or extracts a zip package to a random folder under the
 * application data directory and reads its XAML, log, screenshot, icon and text files. The
 * Workflow property is shared state: the radio handlers, the category handler and the zip import
 * write to it, so it must be assigned before the control loads. Choosing a snippet category forces
 * the action type, hides the type and runtime controls, and raises CategoryChangedEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.IO;
using System.Xml.Linq;
using RALVIDOR.Flowster.Administrator.Classes;
using Microsoft.Win32;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System.Windows.Input;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.Administrator.UserControls
{
    /// <summary>
    /// Interaction logic for UploadWorkflowStep1.xaml
    /// </summary>
    public partial class UploadWorkflowStep1
    {
        /// <summary>
        /// Chooses which category list GetCategoriesList returns (second argument true) in the
        /// constructors and in btnAddCateg_Click.
        /// </summary>
        public bool isImport { get; set; }
        /// <summary>
        /// When true, the Loaded handler locks the filename and browse controls and fills the form
        /// from Workflow instead of defaulting to an action.
        /// </summary>
        public bool existingWorkflow;
        List<WorkflowCategory> categories;
        /// <summary>
        /// Maps runtime-group display names to ids and is the ItemsSource of cbRuntimeGroup. The
        /// Loaded handler finds a combo index by walking this dictionary in the same order the
        /// combo shows it. -1 and -2 are the "Any" and "Chosen from Portal" entries.
        /// </summary>
        Dictionary<string, int> runtimes;
        /// <summary>
        /// Linux counterpart of runtimes, with one extra entry, -3 for "No linux Agent", always
        /// placed first.
        /// </summary>
        Dictionary<string, int> linuxRuntimes;
        /// <summary>
        /// Starts empty and is replaced by the deserialized contents of a .log file found in an
        /// imported zip package.
        /// </summary>
        public List<RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowLog> wfLogsObj = new List<AdministrationService.WorkflowLog>();

        /// <summary>
        /// Raised from cbCategory_SelectionChangd with true when a snippet category is chosen and
        /// false otherwise, but only while Workflow is set.
        /// </summary>
        public delegate void CategoryChangedDelegate(bool isSnippet);
        public event CategoryChangedDelegate CategoryChangedEvent;

        public UploadWorkflowStep1()
        {
            InitializeComponent();
            // Puts the default icon into imgIcon so the image is never blank before a workflow or
            // user icon replaces it.
            LoadDefaultIcon();
            this.DataContext = this;

            runtimes = new Dictionary<string, int>();
            // "Any" is offered only when the service reports it for Windows. Because of this, the
            // index of "Chosen from Portal" is 1 with it and 0 without it.
            if (ServiceInterface.EGWindowsContainsAny())
                runtimes.Add("Any", -1);
            runtimes.Add("Chosen from Portal", -2);

            linuxRuntimes = new Dictionary<string, int>();
            linuxRuntimes.Add("No linux Agent", -3);
            if (ServiceInterface.EGLinuxContainsAny())
                linuxRuntimes.Add("Any", -1);
            linuxRuntimes.Add("Chosen from Portal", -2);
            Dictionary<string, int> RuntimeGroups = RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.GetWindowsRuntimeGroups();
            Dictionary<string, int> LinuxRuntimeGroups = RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.GetLinuxRuntimeGroups();
            // Dictionary.Add throws ArgumentException if a service group name repeats a key
            // already added, such as "Any" or "Chosen from Portal".
            foreach (KeyValuePair<string, int> kvp in RuntimeGroups)
            {
                runtimes.Add(kvp.Key, kvp.Value);
            }
            foreach (KeyValuePair<string, int> kvp in LinuxRuntimeGroups)
            {
                linuxRuntimes.Add(kvp.Key, kvp.Value);
            }
            cbRuntimeGroup.ItemsSource = runtimes;
            cbLinuxRuntimeGroup.ItemsSource = linuxRuntimes;

            if (isImport)
                categories = ServiceInterface.GetCategoriesList(false, true);
            else
                categories = ServiceInterface.GetCategoriesList(false, false);

            cbCategory.ItemsSource = categories;

            // With no categories there is nothing to pick, so the combo is disabled.
            // btnAddCateg_Click re-enables it after a category is created.
            if (categories.Count == 0) {
                cbCategory.IsEnabled = false;
            }
            TranslateStep1();
        }
        TreeView wfTree;
        /// <summary>
        /// Builds the same lists as the parameterless constructor, and also keeps the workflow tree
        /// so btnAddCateg_Click can append a newly created category to it.
        /// </summary>
        public UploadWorkflowStep1(ref TreeView wfTree)
        {
            this.wfTree = wfTree;
            InitializeComponent();
            LoadDefaultIcon();
            this.DataContext = this;

            runtimes = new Dictionary<string, int>();
            if (ServiceInterface.EGWindowsContainsAny())
                runtimes.Add("Any", -1);
            runtimes.Add("Chosen from Portal", -2);
            linuxRuntimes = new Dictionary<string, int>();
            linuxRuntimes.Add("No linux Agent", -3);

            if (ServiceInterface.EGLinuxContainsAny())
                linuxRuntimes.Add("Any", -1);
            linuxRuntimes.Add("Chosen from Portal", -2);
            Dictionary<string, int> RuntimeGroups = RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.GetWindowsRuntimeGroups();
            Dictionary<string, int> LinuxRuntimeGroups = RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.GetLinuxRuntimeGroups();
            foreach (KeyValuePair<string, int> kvp in RuntimeGroups)
            {
                runtimes.Add(kvp.Key, kvp.Value);
            }
            foreach (KeyValuePair<string, int> kvp in LinuxRuntimeGroups)
            {
                linuxRuntimes.Add(kvp.Key, kvp.Value);
            }
            cbRuntimeGroup.ItemsSource = runtimes;
            cbLinuxRuntimeGroup.ItemsSource = linuxRuntimes;

            if (isImport)
                categories = ServiceInterface.GetCategoriesList(false, true);
            else
                categories = ServiceInterface.GetCategoriesList(false, false);

            cbCategory.ItemsSource = categories;

            if (categories.Count == 0) {
                cbCategory.IsEnabled = false;
            }
            TranslateStep1();
        }

        /// <summary>
        /// Fills every label, header and message from the LMC dictionary. The constructors run it
        /// after InitializeComponent, when the named controls exist.
        /// </summary>
        private void TranslateStep1()
        {
            grpGeneral.Header = LMC.Word["general_information", LMC.TranslateTypes.UpperFirstLetters];
            label1.Content = LMC.Word["filename", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label5.Content = LMC.Word["display_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label2.Content = LMC.Word["type", LMC.TranslateTypes.UpperFirstLetters] + ":";
            ui_textBlockNoApprovalRolesMsg.Text = LMC.Word["text_block_msg_1938", LMC.TranslateTypes.UpperFirstLetters];
            lblVersion.Content = LMC.Word["version", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label3.Content = LMC.Word["category", LMC.TranslateTypes.UpperFirstLetters] + ":";
            newCateg.Text = LMC.Word["new_category", LMC.TranslateTypes.UpperFirstLetters];
            label4.Content = LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            grpParameters.Header = LMC.Word["parameters", LMC.TranslateTypes.UpperFirstLetters];
            paramNameCol.Header = LMC.Word["parameter_name", LMC.TranslateTypes.UpperFirstLetters];
            paramTypeCol.Header = LMC.Word["type", LMC.TranslateTypes.UpperFirstLetters];
            paramDefaultValueCol.Header = LMC.Word["default_value", LMC.TranslateTypes.UpperFirstLetters];
            paramDescriptionCol.Header = LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters];
        }

        /// <summary>
        /// Selects the combo entry whose ID_Category equals id, counting positions in the same
        /// order as the list bound to cbCategory. If nothing matches, index ends at
        /// categories.Count. Example: ids 4, 7, 9 with id 9 give index 2.
        /// </summary>
        public void SelectCategotyID(int id)
        {
            int index = 0;
            foreach (WorkflowCategory cat in categories)
            {
                if (cat.ID_Category.Equals(id))
                {
                    break; ;
                }
                index++;
            }
            cbCategory.SelectedIndex = index;
        }

        /// <summary>
        /// Runs when the control loads. It applies the theme, then either fills the form from
        /// Workflow or checks the action radio. Finally it selects the runtime combos, falling back
        /// to the first entry when the stored id is not in the list.
        /// </summary>
        private void uploadWorkflowStep1_loaded(object sender, EventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            int indexrt = 0;
            int indexlrt = 0;
            if (existingWorkflow)
            {
                // An existing workflow keeps its file, so the filename box and browse button are
                // locked.
                txtFilename.IsEnabled = false;
                btnBrowse.IsEnabled = false;
                // Checking a radio fires its Checked handler, which writes Workflow.Type back and
                // sets the visibility of the parameters group.
                if (Workflow.Type == "action")
                    radAction.IsChecked = true;
                else
                    radApproval.IsChecked = true;
                
                // Category, display name and version come from successive parents of the
                // timestamp: Parent holds the version, Parent.Parent holds the display name, and
                // Parent.Parent.Parent holds the category.
                SelectCategotyID(Workflow.Parent.Parent.Parent.ID_Category);
                
                // Finds the position of the stored runtime-group id. Example: with "Any" present,
                // the items are Any(-1), Chosen from Portal(-2) and then the groups, so an id of
                // -2 stops the loop at index 1. An unmatched id leaves indexrt equal to
                // runtimes.Count.
                foreach (KeyValuePair<string, int> item in runtimes)
                {
                    if (item.Value.Equals(Workflow.IDRuntimeGroup))
                        break; ;
                    indexrt++;
                }
                foreach (KeyValuePair<string, int> item in linuxRuntimes)
                {
                    if (item.Value.Equals(Workflow.IDLinuxRuntimeGroup))
                        break; ;
                    indexlrt++;
                }

                txtFilename.Text = Workflow.Filename;
                txtDispName.Text = Workflow.Parent.Parent.DisplayName;
                txtDesc.Text = Workflow.Description;
                txtVersion.Text = Workflow.Parent.VersionName;
                // Icon is stored as raw image bytes and decoded through a memory stream. Without
                // icon bytes, the default icon from the constructor stays.
                if (Workflow.Icon != null)
                {
                    System.IO.MemoryStream imgMem = new System.IO.MemoryStream(Workflow.Icon);
                    BitmapImage bi = new BitmapImage();
                    bi.BeginInit();
                    bi.StreamSource = imgMem;
                    bi.EndInit();
                    imgIcon.Source = bi;
                }

                // The parameter list is rebuilt from the stored workflow source rather than from a
                // file on disk.
                lvParams.ItemsSource = ServiceInterface.GetParametersSource(Workflow.Source); 

            }
            else
            {
                // A new upload starts as an action, which also makes the parameters group visible
                // through radAction_Checked.
                radAction.IsChecked = true;
            }
            // An index equal to the count means the stored id was not found, so the first entry is
            // selected instead.
            if (indexrt >= runtimes.Count)
                cbRuntimeGroup.SelectedIndex = 0;
            else
                cbRuntimeGroup.SelectedIndex = indexrt;

            if (indexlrt >= linuxRuntimes.Count)
                cbLinuxRuntimeGroup.SelectedIndex = 0;
            else
                cbLinuxRuntimeGroup.SelectedIndex = indexlrt;
        }

        /// <summary>
        /// Keeps Workflow.Type in step with the radio choice. Action workflows show the parameters
        /// group, and Workflow must be non-null when this runs.
        /// </summary>
        public void radAction_Checked(object sender, EventArgs e)
        {
            Workflow.Type = "action";
            grpParameters.Visibility = System.Windows.Visibility.Visible;
        }
        /// <summary>
        /// Approval workflows hide parameters. When the service returns no roles, a message is
        /// shown so the user can see that approvers cannot be assigned.
        /// </summary>
        public void radApproval_Checked(object sender, EventArgs e)
        {
            Workflow.Type = "approval";
            grpParameters.Visibility = System.Windows.Visibility.Collapsed;
            var rolesLocal = ServiceInterface.GetRoles();
            if (rolesLocal.Count <= 0)
            {
                ui_textBlockNoApprovalRolesMsg.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                ui_textBlockNoApprovalRolesMsg.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Opens the category dialog. On OK it reloads categories from the service, selects the new
        /// one by name and enables the combo. If a tree was passed in, it also appends the category
        /// to the tree.
        /// </summary>
        private void btnAddCateg_Click(object sender, RoutedEventArgs e)
        {
            Dialogs.dlgCategory newCategory = new Dialogs.dlgCategory(-1, false);
            if (newCategory.ShowDialog().Value)
            {
                List<WorkflowCategory> workflowCategs = new List<WorkflowCategory>();
                if(isImport)
                    workflowCategs = ServiceInterface.GetCategoriesList(false, true);
                else
                    workflowCategs = ServiceInterface.GetCategoriesList(false, false);

                cbCategory.ItemsSource = workflowCategs;
                 
                // Matching is by name. With duplicate names the first match wins, and with no
                // match newCateg is null, leaving the combo unselected and the tree untouched.
                var newCateg = workflowCategs.FirstOrDefault(ct => ct.Name == newCategory.categResult.Name);
                cbCategory.SelectedItem = newCateg;
                cbCategory.IsEnabled = true;
                if (wfTree != null && newCateg != null)
                {
                    // The tree is rebuilt from its current category view models plus the new one,
                    // and a fresh ObservableCollection becomes its ItemsSource.
                    List<Classes.WorkflowCategoryViewModel> wfCategs = wfTree.Items.OfType<Classes.WorkflowCategoryViewModel>().ToList();
                    wfCategs.Add(new Classes.WorkflowCategoryViewModel(newCateg, false));
                    wfTree.ItemsSource = new ObservableCollection<Classes.WorkflowCategoryViewModel>(wfCategs);
                    wfTree.Items.Refresh();
                }

            }
        }

        /// <summary>
        /// Lets the user pick a workflow file. For .xaml it fills the filename, display name and
        /// parameters from the file. For .zip it extracts the package and imports whatever parts it
        /// contains. The extension tests are case-sensitive, so ".XAML" or ".ZIP" loads nothing.
        /// </summary>
        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {   
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Zip Files(*.zip*)|*.zip*|Workflow XAML files(*.xaml)|*.xaml|All Files(*.*)|*.*";
            dlg.Multiselect = false;
            dlg.Title = "Select Workflows";
            dlg.CheckPathExists = true;
            if (dlg.ShowDialog() == true)
            {
                if (Path.GetExtension(dlg.FileName) == ".xaml")
                {
                    txtFilename.Text = dlg.FileName;
                    txtDispName.Text = Path.GetFileNameWithoutExtension(txtFilename.Text);
                    XElement root = XElement.Load(txtFilename.Text);
                    lvParams.ItemsSource = ServiceInterface.GetParametersSource(root);
                }
                else if (Path.GetExtension(dlg.FileName) == ".zip")
                {
                    Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(dlg.FileName);
                    // The extraction folder name is random and stored in GlobalData, so other code
                    // can find the extracted files through WorkflowTemporaryPath.
                    GlobalData.Instance.WorkflowTemporaryPath = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), System.IO.Path.GetRandomFileName());
                    string extractRoot = Path.GetFullPath(GlobalData.Instance.WorkflowTemporaryPath);
                    // The trailing separator makes the prefix test below match only paths inside
                    // the folder, not a sibling folder whose name starts with the same text.
                    string extractPrefix = extractRoot.EndsWith(Path.DirectorySeparatorChar.ToString()) ? extractRoot : extractRoot + Path.DirectorySeparatorChar;
                    foreach (Ionic.Zip.ZipEntry entry in zip)
                    {
                        // Each entry's target is resolved to a full path. Entries that would land
                        // outside the extraction folder are skipped and not extracted.
                        string entryTarget = Path.GetFullPath(Path.Combine(extractRoot, entry.FileName));
                        if (!entryTarget.StartsWith(extractPrefix, StringComparison.OrdinalIgnoreCase))
                            continue;
                        entry.Extract(GlobalData.Instance.WorkflowTemporaryPath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                    }
                    var dir = new DirectoryInfo(GlobalData.Instance.WorkflowTemporaryPath);
                    // GetFiles lists only the top level of the folder, so files extracted into
                    // subfolders are not considered below.
                    var files = dir.GetFiles();
                    var logFile = files.FirstOrDefault(x => x.Extension == ".log");
                    if (logFile != null)
                    {
                        var content = File.ReadAllText(logFile.FullName);
                        // The log text is deserialized as a List of WorkflowLog. If the result is
                        // not that type, the as cast leaves wfLogsObj null.
                        wfLogsObj = ServiceInterface.Deserialize(content, typeof(List<WorkflowLog>)) as List<WorkflowLog>;
                    }
                    if (files.Any(x => x.Extension == ".xaml"))
                    {
                        var xamlFile = files.First(x => x.Extension == ".xaml");
                        // Setting the filename fires txtFilename_TextChanged, which derives the
                        // display name and may switch to an approval workflow.
                        txtFilename.Text = xamlFile.FullName;
                        txtDispName.Text = Path.GetFileNameWithoutExtension(xamlFile.FullName);
                        XElement root = XElement.Load(xamlFile.FullName);
                        lvParams.ItemsSource = ServiceInterface.GetParametersSource(root);
                    }
                    if (files.Any(x => x.Extension == ".bmp"))
                    {
                        // A .bmp whose path ends in "Screenshot.bmp" is the screenshot. Any other
                        // .bmp is taken as the icon.
                        var screenshot = files.FirstOrDefault(x => x.FullName.EndsWith("Screenshot.bmp"));
                        if (screenshot != null)
                        {
                            try
                            {
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    using (var file = screenshot.OpenRead())
                                    {
                                        file.CopyTo(ms);
                                        file.Close();
                                    }
                                    // The screenshot bytes go straight onto Workflow. A read
                                    // failure is swallowed, leaving the previous Screenshot value
                                    // in place.
                                    Workflow.Screenshot = ms.GetBuffer();
                                }
                            }
                            catch (Exception) { }
                        }
                        var icon = files.FirstOrDefault(x => x.Extension == ".bmp" && !x.FullName.EndsWith("Screenshot.bmp"));
                        if (icon != null)
                        {
                            Uri uri = new Uri(icon.FullName, UriKind.Absolute);

                            BitmapImage bi = new BitmapImage();
                            bi.BeginInit();
                            // OnLoad reads the whole image at EndInit, so the bitmap does not keep
                            // the extracted file open.
                            bi.CacheOption = BitmapCacheOption.OnLoad;
                            bi.UriSource = uri;
                            bi.EndInit();
                            imgIcon.Source = bi;
                        }
                    }
                    if (files.Any(x => x.Extension == ".txt"))
                    {
                        var txtFile = files.First(x => x.Extension == ".txt");
                        // The first .txt file is read as three lines: display name, description,
                        // version. Its name overrides the one taken from the XAML. A file with
                        // fewer than three lines throws IndexOutOfRangeException.
                        txtDispName.Text = File.ReadAllLines(txtFile.FullName)[0];
                        txtDesc.Text = File.ReadAllLines(txtFile.FullName)[1];
                        txtVersion.Text = File.ReadAllLines(txtFile.FullName)[2];
                    }
                }
                // Reapplies the snippet or non-snippet state for the current category, since the
                // type may have been changed by the filename handler.
                cbCategory_SelectionChangd(null, null);
            }
        }
        /// <summary>
        /// Shared with the rest of the upload flow. Type, IsSnippet and Screenshot are written
        /// here, so it must be set before Loaded runs.
        /// </summary>
        public WorkflowTimestamp Workflow { get; set; }
        /// <summary>
        /// Derives the display name from the file name without folder or extension. A name
        /// containing "Approv" (case-sensitive) switches to approval. Example:
        /// "C:\wf\OrderApproval.xaml" gives "OrderApproval", which checks radApproval.
        /// </summary>
        private void txtFilename_TextChanged(object sender, TextChangedEventArgs e)
        {
            txtDispName.Text = Path.GetFileNameWithoutExtension(txtFilename.Text);

            if (txtDispName.Text.Contains("Approv"))
                radApproval.IsChecked = true;
        }
        /// <summary>
        /// Pushes the combo's text into its bound source when focus leaves. It does nothing if the
        /// Text property has no binding.
        /// </summary>
        private void ComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            BindingExpression bindingExpression = ((Control)sender).GetBindingExpression(ComboBox.TextProperty);
            if (bindingExpression != null)
                bindingExpression.UpdateSource();
        }
        /// <summary>
        /// Same as ComboBox_LostFocus, for a text box's Text binding.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            BindingExpression bindingExpression = ((Control)sender).GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
                bindingExpression.UpdateSource();
        }
        /// <summary>
        /// Loads a user icon. Files over 200 * 1024 = 204800 bytes are rejected before decoding.
        /// Images that fail to decode, or are wider or taller than 256 pixels, are rejected
        /// afterwards. Each rejection shows a message and restores the default icon.
        /// </summary>
        private void btnSetIcon_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Filter = "Graphic Files(*.jpg, *.ico, *.png, *.bmp, *.gif)|*.jpg;*.ico;*.png;*.bmp;*.gif|Icon Files(*.ico)|*.ico|JPEG Files(*.jpg)|*.jpg|All Files(*.*)|*.*";
            dlg.Multiselect = false;
            dlg.Title = "Select Icon File";
            dlg.CheckPathExists = true;
            if (dlg.ShowDialog() == true)
            {
                FileInfo fi = new FileInfo(dlg.FileName);
                if (fi.Length > 200 * 1024)
                {
                    LoadDefaultIcon();
                    MessageBox.Show(LMC.Word["MG147", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["image_too_large", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                BitmapImage bi = new BitmapImage();
                try
                {
                    bi.BeginInit();
                    bi.UriSource = new Uri(dlg.FileName, UriKind.RelativeOrAbsolute);
                    bi.EndInit();
                }
                catch (Exception)
                {
                    MessageBox.Show(LMC.Word["MG309", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    LoadDefaultIcon();
                    return;
                }
                // The image is shown before the size check. An oversized image is immediately
                // replaced by LoadDefaultIcon below.
                imgIcon.Source = bi;
                if (bi.PixelWidth > 256 || bi.PixelHeight > 256)
                {
                    MessageBox.Show(LMC.Word["MG146", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    LoadDefaultIcon();
                    return;
                }
            }
        }
        /// <summary>
        /// Loads the default icon from the Administrator assembly's resources. A failure is logged
        /// and leaves imgIcon as it was, instead of throwing from the constructor.
        /// </summary>
        private void LoadDefaultIcon()
        {
            Uri defaultIconUri = new Uri("/Administrator;component/Images/Windows/default.ico", UriKind.RelativeOrAbsolute);
            try
            {
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = defaultIconUri;
                bi.EndInit();
                imgIcon.Source = bi;
            }
            catch (Exception ex)
            {
                RALVIDOR.Flowster.Administrator.Classes.Logging.LogException(ex, "LoadDefaultIcon Workflow");
            }
        }

        /// <summary>
        /// Also called directly with null arguments after browsing, so it reads only
        /// cbCategory.SelectedItem. With no selection or a non-snippet category, it takes the else
        /// branch.
        /// </summary>
        private void cbCategory_SelectionChangd(object sender, SelectionChangedEventArgs e)
        {
            WorkflowCategory selectedContentCategory = cbCategory.SelectedItem as WorkflowCategory;
            if (selectedContentCategory != null && selectedContentCategory.IsSnippetCategory)
            {
                // Workflow is updated and the event raised only when a workflow is set. The
                // controls are toggled either way.
                if (Workflow != null)
                {
                    // Snippets are always actions, so the type is forced before the type and
                    // runtime controls are hidden.
                    Workflow.Type = "action";
                    Workflow.IsSnippet = true;
                    CategoryChangedEvent?.Invoke(true);
                }
                
                grd_wfType.Visibility = Visibility.Collapsed;
                cbRuntimeGroup.Visibility = Visibility.Collapsed;
                cbLinuxRuntimeGroup.Visibility = Visibility.Collapsed;
                label2.Visibility = Visibility.Collapsed;
                lblRuntimeGroup.Visibility = Visibility.Collapsed;
                lblLinuxRuntimeGroup.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (Workflow != null)
                {
                    // Only IsSnippet is reset here; Type keeps whatever the radio buttons last
                    // set.
                    Workflow.IsSnippet = false;
                    CategoryChangedEvent?.Invoke(false);
                }
                grd_wfType.Visibility = Visibility.Visible;
                cbRuntimeGroup.Visibility = Visibility.Visible; 
                cbLinuxRuntimeGroup.Visibility = Visibility.Visible;
                label2.Visibility = Visibility.Visible;
                lblRuntimeGroup.Visibility = Visibility.Visible;
                lblLinuxRuntimeGroup.Visibility = Visibility.Visible;
            }       
        }
    }
}

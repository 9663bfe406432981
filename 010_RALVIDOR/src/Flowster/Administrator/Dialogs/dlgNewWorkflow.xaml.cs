/*
 * Collects the fields for a new workflow, checks them, and on save builds a WorkflowTimestamp.
 * That timestamp sits under a new WorkflowVersion, which sits under a new WorkflowDisplayName in
 * the chosen category. The constructor fills the Windows and Linux runtime-group combo boxes and
 * the category list from ServiceInterface, loads a default icon and sets translated labels.
 * Save_CanExecute gates the save command on the field rules, and Save_Executed builds the result
 * into newWfTimespamp and closes with DialogResult true. The caller should read that property only
 * after the dialog returns true. Choosing a snippet category hides the type, assignment and
 * runtime-group controls, and a category added here is also appended to the caller's TreeView.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

using RALVIDOR.Flowster.Administrator.Classes;

using Microsoft.Win32;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgnewworkflow.xaml
    /// </summary>
    public partial class dlgNewWorkflow
    {
        /// <summary>
        /// This is the same TreeView object the caller holds, so replacing its ItemsSource in
        /// btnAddCategory_Click changes the tree the caller shows.
        /// </summary>
        private TreeView wfTree;

        public dlgNewWorkflow(ref TreeView wfTree)
        {
            this.wfTree = wfTree;

            InitializeComponent();
            DataContext = this;

            // Holds label-to-ID pairs, and Save_Executed casts the selected value to int. The
            // negative entries go ahead of the real groups, and "Any" is added only when the
            // service reports that any exist.
            Dictionary<string, int> WindowsValues = new Dictionary<string, int>();

            if(ServiceInterface.EGWindowsContainsAny())
            {
                WindowsValues.Add("Any", -1);
            }

            WindowsValues.Add("Chosen from portal", -2);

            Dictionary<string, int> LinuxValues = new Dictionary<string, int>();
            LinuxValues.Add("No Linux Agent", -3);

            if(ServiceInterface.EGLinuxContainsAny())
            {
                LinuxValues.Add("Any", -1);
            }

            LinuxValues.Add("Chosen from portal", -2);

            Dictionary<string, int> windowsRuntimeGroups = ServiceInterface.GetWindowsRuntimeGroups();
            Dictionary<string, int> linuxRuntimeGroups = ServiceInterface.GetLinuxRuntimeGroups();

            // Dictionary.Add throws ArgumentException if a group's name equals a label already
            // added, such as "Any" or "Chosen from portal".
            foreach(KeyValuePair<string, int> pair in windowsRuntimeGroups)
            {
                WindowsValues.Add(pair.Key, pair.Value);
            }

            foreach(KeyValuePair<string, int> pair in linuxRuntimeGroups)
            {
                LinuxValues.Add(pair.Key, pair.Value);
            }

            cbRuntimeGroup.ItemsSource = WindowsValues;
            cbLinuxRuntimeGroup.ItemsSource = LinuxValues;

            // Passing -1 selects the category whose ID_Category is -1, if the service returns one.
            SelectCategotyID(-1);

            LoadDefaultIcon();

            txtName.Focus();

            //set titles from translation
            Title = LMC.Word["new_task", LMC.TranslateTypes.UpperFirstLetters];
            tabTasksDetails.Header = LMC.Word["task_details", LMC.TranslateTypes.OnlyFirst];
            lblTaskName.Content = LMC.Word["task_name", LMC.TranslateTypes.OnlyFirst] + ":";
            lblTaskDisplayName.Content = LMC.Word["task_display_name", LMC.TranslateTypes.OnlyFirst] + ":";
            lblTaskVersion.Content = LMC.Word["task_version", LMC.TranslateTypes.OnlyFirst] + ":";
            lblTaskCategory.Content = LMC.Word["task_category", LMC.TranslateTypes.OnlyFirst] + ":";
            lblTaskIcon.Content = LMC.Word["task_icon", LMC.TranslateTypes.OnlyFirst] + ":";
            lblTaskDescription.Content = LMC.Word["task_description", LMC.TranslateTypes.OnlyFirst] + ":";
            lblType.Content = LMC.Word["type", LMC.TranslateTypes.UpperFirstLetters] + ":";
            cncelBTN.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
            newCateg.Text = LMC.Word["new_category", LMC.TranslateTypes.UpperFirstLetters];
            tabAction.Header = LMC.Word["user_assignment", LMC.TranslateTypes.UpperFirstLetters];
        }

        public WorkflowTimestamp newWfTimespamp { get; set; }

        public List<WorkflowCategory> categories { get; set; }

        /// <summary>
        /// Reloads the categories from the service on every call and counts positions until the
        /// first category whose ID_Category equals id. For example, IDs [3, 7, 9] with id 7 stop
        /// the loop at index 1. If no ID matches, index ends equal to the list's count.
        /// </summary>
        public void SelectCategotyID(int id)
        {
            List<WorkflowCategory> categories = ServiceInterface.GetCategoriesList(false, false);
            cbCategory.ItemsSource = categories;

            int index = 0;

            foreach(WorkflowCategory category in categories)
            {
                if(category.ID_Category.Equals(id))
                {
                    break;
                }

                index++;
            }

            cbCategory.SelectedIndex = index;
        }

        /// <summary>
        /// Shows only the tab that matches the checked type radio button, since the Checked
        /// handlers may have been skipped while the window was loading.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            if((bool)rbAction.IsChecked)
            {
                tabAction.Visibility = Visibility.Visible;
                tabApproval.Visibility = Visibility.Collapsed;
            }
            else
            {
                tabApproval.Visibility = Visibility.Visible;
                tabAction.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// After dlgCategory returns true, reloads the categories and selects the one whose Name
        /// equals the new category's name: the first match, or null when none matches. A view model
        /// for that category is appended by copying the tree's current view models into a new
        /// ObservableCollection, which replaces ItemsSource.
        /// </summary>
        private void btnAddCategory_Click(object sender, RoutedEventArgs e)
        {
            dlgCategory dlg = new dlgCategory(-1, false);
            if(dlg.ShowDialog().Value)
            {
                List<WorkflowCategory> items = ServiceInterface.GetCategoriesList(false, false);
                cbCategory.ItemsSource = items;
                var homethings = items.FirstOrDefault( ct => ct.Name == dlg.categResult.Name);
                cbCategory.SelectedItem = homethings;

                List<WorkflowCategoryViewModel> temp = wfTree.Items.OfType<WorkflowCategoryViewModel>().ToList();

                temp.Add(new WorkflowCategoryViewModel(homethings, false));
                wfTree.ItemsSource = new ObservableCollection<WorkflowCategoryViewModel>(temp);

            }
        }

        /// <summary>
        /// Copies the name into the display name on every change, overwriting anything already
        /// typed in the display name box.
        /// </summary>
        private void txtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            txtDisplayName.Text = txtName.Text;
        }

        /// <summary>
        /// Pushes the current text into the bound source when focus leaves the control.
        /// </summary>
        private void ComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ((Control)sender).GetBindingExpression(ComboBox.TextProperty).UpdateSource();
        }

        /// <summary>
        /// Pushes the current text into the bound source when focus leaves the text box.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ((Control)sender).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        /// <summary>
        /// Runs only after Save_CanExecute has allowed it. The workflow source is the
        /// WorkflowTemplate resource formatted with the name and then parsed as XML, so
        /// XElement.Parse throws if the formatted text is not well-formed XML.
        /// </summary>
        private void Save_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            UserAssigments.GetSelectedItems();

            // Stays empty if neither radio button is checked; if both were checked, approval would
            // overwrite action.
            string type = string.Empty;

            if(rbAction.IsChecked.Value)
            {
                type = "action";
            }
            if(rbApproval.IsChecked.Value)
            {
                type = "approval";
            }

            string name = txtName.Text;
            string eStr = string.Format(Properties.Resources.WorkflowTemplate, name);

            // Re-encodes the icon currently shown as PNG bytes, whatever format it was loaded
            // from.
            MemoryStream ms = new MemoryStream();
            BitmapEncoder enc = new PngBitmapEncoder();

            enc.Frames.Add(BitmapFrame.Create((BitmapSource)imgIcon.Source as BitmapImage));

            enc.Save(ms);

            byte[] imageBuff = ms.ToArray();

            WorkflowDisplayName DisplayName = new WorkflowDisplayName()
            {
                DisplayName = txtDisplayName.Text,
                OrderIndex = 0,
                Parent = cbCategory.SelectedItem as WorkflowCategory
            };

            WorkflowVersion version = new WorkflowVersion()
            {
                VersionName = txtVersion.Text,
                Parent = DisplayName
            };

            // An empty runtime-group selection is stored as -1. IsSnippet comes from the selected
            // category, and Save_CanExecute requires category text before saving is enabled.
            newWfTimespamp = new WorkflowTimestamp()
            {
                Comment = "Workflow Created",
                Description = txtDescription.Text,
                Filename = name,
                IsDefault = false,
                Source = XElement.Parse(eStr),
                Timestamp = DateTime.Now,
                Type = type,
                IDRuntimeGroup = (cbRuntimeGroup.SelectedValue == null) ? -1 : (int)cbRuntimeGroup.SelectedValue,
                IDLinuxRuntimeGroup = (cbLinuxRuntimeGroup.SelectedValue == null) ? -1 : (int)cbLinuxRuntimeGroup.SelectedValue,
                UsersGroups = UserAssigments.GetSelectedItems(),
                RolesApproval = ui_uploadControl2R.SelectedRoles.ToList(),
                Parent = version,
                Icon = imageBuff,
                IsEnabled = true,
                IsSnippet = (cbCategory.SelectedItem as WorkflowCategory).IsSnippetCategory
            };

            // Makes ShowDialog return true to the caller, which then reads newWfTimespamp.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Enables saving only when every rule passes. The name must start with a letter or
        /// underscore and continue with letters, digits or underscores, where letters are ASCII or
        /// in the À–ſ range. Display name, version and category must be non-empty, and the
        /// description must have at least 5 characters. Approval needs at least one role, and
        /// neither version nor description may start with a space. For example, the description
        /// "test" has 4 characters and keeps the command disabled.
        /// </summary>
        private void Save_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            // Saving stays disabled while both radio states are unknown.
            if(rbAction.IsChecked == null && rbApproval.IsChecked == null)
            {
                return;
            }

            if(string.IsNullOrEmpty(txtName.Text) || (!Regex.IsMatch(txtName.Text, @"^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", RegexOptions.IgnoreCase)))
            {
                return;
            }

            if(string.IsNullOrEmpty(txtDisplayName.Text))
            {
                return;
            }

            if(string.IsNullOrEmpty(txtVersion.Text))
            {
                return;
            }

            if(string.IsNullOrEmpty(txtDescription.Text) || txtDescription.Text.Length<5)
            {
                return;
            }

            if(string.IsNullOrEmpty(cbCategory.Text))
            {
                return;
            }

            if(rbApproval.IsChecked.Value && ui_uploadControl2R.SelectedRoles.Count == 0)
            {
                return;
            }

            //za prazni prebroevi
            if(!TextValidationIsOK(txtVersion))
            {
                return;
            }
            if(!TextValidationIsOK(txtDescription))
            {
                return;
            }
            e.CanExecute = true;
        }

        /// <summary>
        /// Returns false only when the text starts with a space. For example, " 1.0" gives index 0
        /// and fails, while "1 .0" gives 1 and passes; empty text gives -1 and passes.
        /// </summary>
        private bool TextValidationIsOK(TextBox txtBox)
        {
            if(txtBox.Text.IndexOf(" ") == 0)
            {
                return false;
            }

            return true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Rejects files over 204800 bytes (200 × 1024) before loading them, and then rejects
        /// images wider or taller than 256 pixels. Each rejection shows a translated message and
        /// restores the default icon.
        /// </summary>
        private void btnSetIcon_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Graphic Files(*.jpg, *.ico, *.png, *.bmp, *.gif)|*.jpg;*.ico;*.png;*.bmp;*.gif|Icon Files(*.ico)|*.ico|JPEG Files(*.jpg)|*.jpg|All Files(*.*)|*.*";
            ofd.Multiselect = false;
            ofd.Title = "Select Icon File";
            ofd.CheckPathExists = true;

            if((bool)ofd.ShowDialog())
            {
                string fileName = ofd.FileName;

                FileInfo fInfo = new FileInfo(fileName);

                if(fInfo.Length > 204800)
                {
                    LoadDefaultIcon();
                    MessageBox.Show(LMC.Word["MG104", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["image_too_large", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                BitmapImage bmp = new BitmapImage();
                try
                {
                    bmp.BeginInit();
                    bmp.UriSource = new Uri(fileName, UriKind.RelativeOrAbsolute);
                    bmp.EndInit();
                }
                catch(Exception)
                {
                    MessageBox.Show(LMC.Word["MG105", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Hand);
                    LoadDefaultIcon();
                    return;
                }

                // The image is assigned before the dimension check, so an oversized image stays
                // the Source until LoadDefaultIcon replaces it below.
                imgIcon.Source = bmp;

                if(bmp.PixelWidth > 256 || bmp.PixelHeight > 256)
                {
                    MessageBox.Show(LMC.Word["MG106", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Hand);
                    LoadDefaultIcon();
                    return;
                }
            }
        }

        /// <summary>
        /// Loads the bundled default.ico from the Administrator assembly's resources. A failure is
        /// logged and leaves imgIcon.Source unchanged.
        /// </summary>
        private void LoadDefaultIcon()
        {
            Uri resourceUri = new Uri("/Administrator;component/Images/Windows/default.ico", UriKind.RelativeOrAbsolute);
            try
            {
                BitmapImage bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = resourceUri;
                bmp.EndInit();
                imgIcon.Source = bmp;
            }
            catch(Exception exc)
            {
                Logging.LogException(exc, "LoadDefaultIcon workflow");
            }
        }

        /// <summary>
        /// A snippet category hides the type choice, both assignment tabs and the runtime-group
        /// selectors, then returns. Any other category, or no selection, shows them again and picks
        /// the visible tab from rbAction.
        /// </summary>
        private void cbCategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var category = cbCategory.SelectedItem as WorkflowCategory;
            if(category != null)
            {
                if(category.IsSnippetCategory)
                {
                    tabAction.Visibility = Visibility.Collapsed;
                    tabApproval.Visibility = Visibility.Collapsed;

                    rbAction.Visibility = Visibility.Collapsed;
                    rbApproval.Visibility = Visibility.Collapsed;

                    cbRuntimeGroup.Visibility = Visibility.Collapsed;
                    cbLinuxRuntimeGroup.Visibility = Visibility.Collapsed;
                    lblType.Visibility = Visibility.Collapsed;
                    lblWindowsExecutionGroup.Visibility = Visibility.Collapsed;
                    lblLinuxExecutionGroup.Visibility = Visibility.Collapsed;

                    return;
                }
            }

            rbAction.Visibility = Visibility.Visible;
            rbApproval.Visibility = Visibility.Visible;

            if((bool)rbAction.IsChecked)
            {
                tabAction.Visibility = Visibility.Visible;
                tabApproval.Visibility = Visibility.Collapsed;
            }
            else
            {
                tabApproval.Visibility = Visibility.Visible;
                tabAction.Visibility = Visibility.Collapsed;
            }

            cbRuntimeGroup.Visibility = Visibility.Visible;
            cbLinuxRuntimeGroup.Visibility = Visibility.Visible;
            lblType.Visibility = Visibility.Visible;
            lblWindowsExecutionGroup.Visibility = Visibility.Visible;
            lblLinuxExecutionGroup.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// tabAction is null while the XAML is still loading, so a Checked event raised then is
        /// ignored and Window_Loaded sets the tabs instead.
        /// </summary>
        private void rbAction_Checked(object sender, RoutedEventArgs e)
        {
            if(tabAction != null)
            {
                tabAction.Visibility = Visibility.Visible;
                tabApproval.Visibility = Visibility.Collapsed;
            }
        }

        private void rbApproval_Checked(object sender, RoutedEventArgs e)
        {
            if(tabAction != null)
            {
                tabApproval.Visibility = Visibility.Visible;
                tabAction.Visibility = Visibility.Collapsed;
            }
        }
    }
}

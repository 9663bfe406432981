/*
 * A WPF dialog that gathers the fields for a new workflow and, on save, builds a
 * WorkflowTimestampDto whose Parent chain runs version, then display name, then the chosen
 * category. The caller reads that DTO from newWfTimespamp after ShowDialog returns true. The
 * static AnyWindowsExecutionAgents and WindowsRuntimesGroups must be set before the window is
 * constructed, because the constructor iterates WindowsRuntimesGroups; CheckExecutionAgents and
 * GetWindowsRuntimeGroups return matching values. On load, categories are taken from the caller's
 * tree. Adding a category refreshes both the combo box and that tree. Save stays disabled until
 * Save_CanExecute passes every check.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using MahApps.Metro.Controls;
using Microsoft.Win32;

namespace RALVIDOR.Flowster.Designer.Dialogs
{
    public partial class dlgNewWorkflow : MetroWindow
    {
        /// <summary>
        /// The caller's tree. Categories are read from its ItemsSource on load, and its ItemsSource
        /// is replaced when a category is added here, so the caller's tree shows the new node.
        /// </summary>
        private readonly System.Windows.Controls.TreeView wfTree;
        private readonly WfManagementService _wfManagementService;
        private readonly UsersService _usersService;
        /// <summary>
        /// Category id to select on load; null leaves the combo box unselected.
        /// </summary>
        private readonly int? _preselectCategory;

        /// <summary>
        /// When true, the runtime group list gets an extra leading entry with value -1.
        /// </summary>
        public static bool AnyWindowsExecutionAgents { get; set; }

        /// <summary>
        /// Maps a group's display name to its id. It must be non-null before construction, or the
        /// constructor's foreach throws.
        /// </summary>
        public static Dictionary<string, int> WindowsRuntimesGroups { get; set; }
        /// <summary>
        /// Result of Save_Executed; it stays null if the dialog is cancelled.
        /// </summary>
        public WorkflowTimestampDto newWfTimespamp { get; set; }

        /// <summary>
        /// Assigned only after a category is added, from the server's refreshed list.
        /// </summary>
        public List<WorkflowCategoryDto> categories { get; set; }

        private bool _isSuperAdmin;

        /// <summary>
        /// Category ids passed to GetCategoriesList when the list is reloaded after adding a
        /// category; the constructor replaces this initial empty list.
        /// </summary>
        private List<int> categoriesToShow = new List<int>();

        public dlgNewWorkflow(ref System.Windows.Controls.TreeView wfTree, WfManagementService wfManagementService, UsersService usersService, bool isSuperAdmin, List<int> catIds, int? preselectCategory)
        {
            _isSuperAdmin = isSuperAdmin;
            categoriesToShow = catIds;
            _wfManagementService = wfManagementService;
            _usersService = usersService;
            _preselectCategory = preselectCategory;
            this.wfTree = wfTree;
            InitializeComponent();

            // XAML bindings resolve against this window's own properties.
            DataContext = this;

            // Entry order is the optional "any" entry (-1), then "from portal" (-2), then the
            // agent groups with their real ids. Dictionary.Add throws if a group name equals one
            // of the phrase keys.
            var runtimeGroups = new Dictionary<string, int>();

            if (AnyWindowsExecutionAgents)
            {
                runtimeGroups.Add(LMC.Phrase["exec_groups_any"], -1);
            }

            runtimeGroups.Add(LMC.Phrase["exec_groups_from_portal"], -2);

            foreach (var group in WindowsRuntimesGroups)
            {
                runtimeGroups.Add(group.Key, group.Value);
            }

            cbRuntimeGroup.ItemsSource = runtimeGroups;

            // Gives imgIcon a source even if the user never picks a file, since Save_Executed
            // converts imgIcon.Source to bytes.
            LoadDefaultIcon();

            txtName.Focus();


            #region phrases

            Title = LMC.Phrase["new_task"];

            tabTasksDetails.Header = Models.LMC.Phrase["task_details"];

            lblTaskName.Content = $"{Models.LMC.Phrase["task_name"]}:";
            lblTaskDisplayName.Content = $"{Models.LMC.Phrase["task_display_name"]}:";

            lblTaskVersion.Content = $"{Models.LMC.Phrase["task_version"]}:";

            lblTaskCategory.Content = $"{Models.LMC.Phrase["task_category"]}:";

            lblTaskIcon.Content = $"{Models.LMC.Phrase["task_icon"]}:";

            lblTaskDescription.Content = $"{Models.LMC.Phrase["task_description"]}:";

            lblWindowsExecutionGroup.Content = $"{Models.LMC.Phrase["windows_execution_group"]}:";

            this.txtblkBrowseIcon.Text = Models.LMC.Phrase["browse_icon"];
            this.txtblkHyperlinkHover.Text = Models.LMC.Phrase["hyperlink_hover"];

            lblType.Content = $"{Models.LMC.Phrase["type"]}:";

            cncelBTN.Text = Models.LMC.Phrase["cancel"];
            newCateg.Text = Models.LMC.Phrase["new_category"];

            tabAction.Header = Models.LMC.Phrase["user_assignment"];

            // With the type radio buttons hidden, the workflow type depends only on their initial
            // checked state.
            rbAction.Visibility = System.Windows.Visibility.Collapsed;
            rbApproval.Visibility = System.Windows.Visibility.Collapsed;
            lblType.Visibility = System.Windows.Visibility.Collapsed;

            tabApproval.Visibility = System.Windows.Visibility.Collapsed;
            tabAction.Visibility = System.Windows.Visibility.Visible;

            #endregion phrases

            // Only super admins may create a category from this dialog.
            if (!_isSuperAdmin)
            {
                btnAddCategory.Visibility = System.Windows.Visibility.Collapsed;
            }
        }


        /// <summary>
        /// The returned value fits AnyWindowsExecutionAgents; await it before opening the dialog.
        /// </summary>
        public static async Task<bool> CheckExecutionAgents()
        {
            // Windows Execution Agent groups
            return await WorkflowHelper.EGWindowsContainsAny();
        }
        public static async Task<Dictionary<string, int>> GetWindowsRuntimeGroups()
        {
            return await WorkflowHelper.GetWindowsRuntimeGroups();
        }

        /// <summary>
        /// The tree roots are flattened so nested categories also appear in the combo box. If the
        /// preselected id is not found, FirstOrDefault returns null and the selection stays empty.
        /// </summary>
        private async void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            var catList = wfTree.ItemsSource.OfType<WorkflowCategoryViewModel>().ToList();
            var items = GetCategoryItems(catList);
            cbCategory.ItemsSource = items;

            if (_preselectCategory != null)
            {
                var parent = items.FirstOrDefault(ct => ct.IdCategory == _preselectCategory.Value);
                cbCategory.SelectedItem = parent;
            }

            DesignerThemeManager.ApplyTheme(this);
        }

        /// <summary>
        /// Walks the tree depth-first, each parent before its subcategories; roots A (children A1,
        /// A2) and B give A, A1, A2, B. Recursion stops at categories with an empty subcategory
        /// list.
        /// </summary>
        private List<WorkflowCategoryDto> GetCategoryItems(List<WorkflowCategoryViewModel> items)
        {
            var flatList = new List<WorkflowCategoryDto>();
            foreach (var item in items)
            {
                flatList.Add(item.Base);
                flatList.AddRange(GetCategoryItems(item.WorkflowSubCategoriesViewModel));
            }

            return flatList;
        }

        /// <summary>
        /// After a successful category dialog, categories are reloaded from the server and the new
        /// one is found by name; if names repeat, the first match is selected.
        /// </summary>
        private async void btnAddCategory_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var dlg = new dlgCategory(-1, _isSuperAdmin, false);
            var dialogResult = dlg.ShowDialog();

            if (dialogResult != null && (bool)dialogResult)
            {
                // exit with success
                categories = await WorkflowHelper.GetCategoriesList(false, _isSuperAdmin, categoriesToShow, false);
                // From here on, the combo box lists the server's result instead of the flattened
                // tree.
                cbCategory.ItemsSource = categories;

                var selectedCategory = categories.FirstOrDefault(ct => ct.Name == dlg.categResult.Name);
                cbCategory.SelectedItem = selectedCategory;

                // The new category is appended as a root node, and a fresh collection replaces the
                // tree's ItemsSource so the tree redraws.
                var updatedNode = wfTree.Items.OfType<WorkflowCategoryViewModel>().ToList();
                updatedNode.Add(new WorkflowCategoryViewModel(selectedCategory, false));

                wfTree.ItemsSource = new ObservableCollection<WorkflowCategoryViewModel>(updatedNode);
            }
        }

        /// <summary>
        /// The display name follows the name on every edit, overwriting any display name typed by
        /// hand.
        /// </summary>
        private void txtName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            txtDisplayName.Text = txtName.Text;
        }

        /// <summary>
        /// Pushes the typed text into the bound source when focus leaves, rather than waiting for
        /// the binding's default trigger.
        /// </summary>
        private void ComboBox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            ((System.Windows.Controls.Control)sender).GetBindingExpression(System.Windows.Controls.ComboBox.TextProperty).UpdateSource();
        }

        private void TextBox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            ((System.Windows.Controls.Control)sender).GetBindingExpression(System.Windows.Controls.TextBox.TextProperty).UpdateSource();
        }

        /// <summary>
        /// Builds the result DTO, splits the assignment selection into users and groups by runtime
        /// type, and maps each selected role to the AllRoles entry with the same Id. A role id
        /// missing from AllRoles yields a null entry.
        /// </summary>
        private void Save_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            //group user assignment
            var selectedItems = UserAssigments.GetSelectedItems();
            // If both buttons are checked, approval wins because it is assigned last; if neither
            // is checked, the type stays empty.
            string wfType = string.Empty;
            if (rbAction.IsChecked.Value) wfType = "action";
            if (rbApproval.IsChecked.Value) wfType = "approval";
            var name = txtName.Text;
            // The template receives the name as format argument {0}.
            string newWfStringSource = string.Format(Properties.Resources.WorkflowTemplate, name);

            var iconBytes = WpfHelpers.ImageSourceToBytes(imgIcon.Source);

            var displayname = new WorkflowDisplayNameDto()
            {
                DisplayName = this.txtDisplayName.Text,
                OrderIndex = 0,
                Parent = cbCategory.SelectedItem as WorkflowCategoryDto
            };

            var version = new RestApi.Infrastructure.Models.Workflow.WorkflowVersionDto()
            {
                VersionName = this.txtVersion.Text,
                Parent = displayname
            };

            newWfTimespamp = new WorkflowTimestampDto()
            {
                Comment = "Workflow Created",
                Description = txtDescription.Text,
                Filename = name,
                IsDefault = false,
                Source = newWfStringSource,
                Timestamp = DateTime.Now,
                Type = wfType,
                IdRuntimeGroup = cbRuntimeGroup.SelectedValue == null ? -1 : (int)cbRuntimeGroup.SelectedValue,
                IdLinuxRuntimeGroup = -1, // just default value for Linux now
                Users = selectedItems.Where(x => x is RestApi.Infrastructure.Models.Administration.GroupChildDto).Cast<RestApi.Infrastructure.Models.Administration.GroupChildDto>().ToList(),
                Groups = selectedItems.Where(x => x is RestApi.Infrastructure.Models.Administration.GroupContainerDto).Cast<RestApi.Infrastructure.Models.Administration.GroupContainerDto>().ToList(),
                RolesApproval = ui_uploadControl2R.SelectedRoles.Select(s => ui_uploadControl2R.AllRoles.FirstOrDefault(x => x.Id == s.Id)).ToList(),
                Parent = version,
                Icon = iconBytes,
                IsEnabled = true,
                IsSnippet = (cbCategory.SelectedItem as WorkflowCategoryDto).IsSnippetCategory
            };

            // Setting DialogResult closes the window and tells the caller that newWfTimespamp is
            // ready.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// CanExecute starts false and each failed check returns early, so it becomes true only
        /// when every check passes.
        /// </summary>
        private void Save_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            if (rbAction.IsChecked == null && rbApproval.IsChecked == null)
                return;
            // The name must start with a letter, underscore or a character from À to ſ
            // (U+00C0–U+017F), followed by those characters or digits. For example, "Invoice_2"
            // passes, while "2Invoice" and "my name" fail.
            if (string.IsNullOrEmpty(this.txtName.Text) || !Regex.IsMatch(this.txtName.Text, "^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", RegexOptions.IgnoreCase)) return; 

            if (string.IsNullOrEmpty(this.txtDisplayName.Text))
                return;

            if (string.IsNullOrEmpty(this.txtVersion.Text))
                return;

            // The description needs at least five characters: "abcd" fails and "abcde" passes.
            if (string.IsNullOrEmpty(this.txtDescription.Text) || this.txtDescription.Text.Length < 5)
                return;

            if (string.IsNullOrEmpty(this.cbCategory.Text))
                return;

            // An approval workflow needs at least one approval role.
            if (rbApproval.IsChecked.Value)
            {
                if (ui_uploadControl2R.SelectedRoles.Count == 0)
                {
                    return;
                }
            }

            // Neither the version nor the description may begin with a space.
            if (!TextValidationIsOK(txtVersion))
                return;

            if (!TextValidationIsOK(txtDescription))
                return;

            e.CanExecute = true;
        }

        /// <summary>
        /// Only a leading space is rejected; inner and trailing spaces, and a leading tab, all
        /// pass.
        /// </summary>
        private bool TextValidationIsOK(System.Windows.Controls.TextBox txtBox)
        {
            //space can't be the first char
            if (txtBox.Text.IndexOf(" ") == 0)
            {
                return false;
            }

            return true;
        }

        private void btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// The file is checked in order: size first, then decoding, then pixel size. Any failure
        /// shows a message and restores the default icon.
        /// </summary>
        private void btnSetIcon_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var dlg = new Microsoft.Win32.OpenFileDialog
            {
                Filter = "Graphic Files(*.jpg, *.ico, *.png, *.bmp, *.gif)|*.jpg;*.ico;*.png;*.bmp;*.gif|Icon Files(*.ico)|*.ico|JPEG Files(*.jpg)|*.jpg|All Files(*.*)|*.*",
                Multiselect = false,
                Title = "Select Icon File",
                CheckPathExists = true
            };

            if (dlg.ShowDialog() == true)
            {
                string icnFile = dlg.FileName;

                var icnInfo = new System.IO.FileInfo(icnFile);
                // 200 * 1024 = 204,800 bytes, so a 204,800-byte file passes and a 204,801-byte
                // file is rejected.
                if (icnInfo.Length > 200 * 1024)
                {
                    LoadDefaultIcon();
                    System.Windows.MessageBox.Show(LMC.Word["MG104", LMC.TranslateTypes.UpperFirstLetters], LMC.Phrase["image_too_large"], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    return;
                }

                var imgSrcIcon = new System.Windows.Media.Imaging.BitmapImage();
                // Decoding an unreadable image throws inside BeginInit/EndInit, and that exception
                // is caught here.
                try
                {
                    imgSrcIcon.BeginInit();
                    imgSrcIcon.UriSource = new Uri(icnFile, UriKind.RelativeOrAbsolute);
                    imgSrcIcon.EndInit();
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show(LMC.Word["MG105", LMC.TranslateTypes.UpperFirstLetters], LMC.Phrase["error"], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    LoadDefaultIcon();
                    return;
                }


                // The image is shown before the pixel check, so an oversized image only stays
                // until LoadDefaultIcon replaces it.
                imgIcon.Source = imgSrcIcon;
                // A 256×256 image passes; one 257 pixels wide or tall is rejected.
                if (imgSrcIcon.PixelWidth > 256 || imgSrcIcon.PixelHeight > 256)
                {
                    System.Windows.MessageBox.Show(LMC.Word["MG106", LMC.TranslateTypes.UpperFirstLetters], LMC.Phrase["error"], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    LoadDefaultIcon();
                    return;
                }
            }
        }


        private void LoadDefaultIcon()
        {
            // Relative pack URI to the icon resource in the Designer assembly.
            var imgSrc = new Uri("/Designer;component/Resources/Images/default.ico", UriKind.RelativeOrAbsolute);

            try
            {
                System.Windows.Media.Imaging.BitmapImage imgSrcIcon = new System.Windows.Media.Imaging.BitmapImage();
                imgSrcIcon.BeginInit();
                imgSrcIcon.UriSource = imgSrc;
                imgSrcIcon.EndInit();

                this.imgIcon.Source = imgSrcIcon;
            }
            catch (Exception ex)
            {
                // On failure imgIcon keeps its previous source, and the error goes through the
                // application's handler.
                App.ErrorHasOccurred(ex, "LoadDefaultIcon workflow");
            }
        }

        /// <summary>
        /// Snippet categories hide the runtime group and the user-assignment tab. A null selection
        /// takes the else branch and shows them. Save_Executed still reads the runtime group even
        /// while it is hidden.
        /// </summary>
        private void cbCategory_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var selectedCategory = cbCategory.SelectedItem as WorkflowCategoryDto;

            if (selectedCategory != null && selectedCategory.IsSnippetCategory)
            {
                cbRuntimeGroup.Visibility = System.Windows.Visibility.Collapsed;
                lblWindowsExecutionGroup.Visibility = System.Windows.Visibility.Collapsed;

                tabAction.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                cbRuntimeGroup.Visibility = System.Windows.Visibility.Visible;
                lblWindowsExecutionGroup.Visibility = System.Windows.Visibility.Visible;

                tabAction.Visibility = System.Windows.Visibility.Visible; 
            }
        }

        private void rbAction_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void rbApproval_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Replace wraps every occurrence of the selected text in the whole description, not only
        /// the selected span; selecting one "docs" in "docs and docs" wraps both.
        /// </summary>
        private void btn_CreateLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtDescription.SelectedText))
            {
                this.txtDescription.Text = this.txtDescription.Text.Replace(this.txtDescription.SelectedText, "<link>" + this.txtDescription.SelectedText + "</link>");
            }
        }
    }
}

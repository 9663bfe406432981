/*
 * Runs a dialog that creates a new workflow category or edits an existing one, taking a name, a
 * description and an icon. The new-category constructor records the parent id and the snippet
 * flag, and the edit constructor takes the category to change. Window_Loaded then fills the fields
 * or shows the default icon. SaveWorkflowCategory is called from Save_Executed. It validates the
 * input and asks the server whether the name exists; if it does, CheckNamesAndMerge walks the
 * categories visible to the user and may merge into a match instead of reporting a clash. It then
 * writes the fields and icon bytes into categResult, edits or creates the category, and closes
 * with a dialog result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using RALVIDOR.Flowster.Designer.Classes;
using System.IO;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using MahApps.Metro.Controls;
using System.Windows;

namespace RALVIDOR.Flowster.Designer.Dialogs
{
    public partial class dlgCategory : MetroWindow
    {
        #region Services and translation
        /// <summary>
        /// Shared by every instance of the dialog. PermissionsService is built on the same
        /// UsersService object that SaveWorkflowCategory uses to look up the user's groups.
        /// </summary>
        private static readonly WfManagementService _wfManagementService = new WfManagementService();
        private static readonly UsersService _usersService = new UsersService();
        private static readonly PermissionsService _permissionsService = new PermissionsService(_usersService);

        /// <summary>
        /// Copied into IsSnippetCategory of a new category. The edit constructor leaves it false,
        /// and it is not used when editing.
        /// </summary>
        private bool isSnippetCategory = false;
        /// <summary>
        /// In SaveWorkflowCategory this decides whether permission-mapped category ids are
        /// gathered, and it is also passed on to WorkflowHelper.CreateCategory.
        /// </summary>
        private readonly bool _isSuperAdmin;

        /// <summary>
        /// Sets the window and control captions from LMC phrase keys. Both constructors call it
        /// after InitializeComponent, so the named controls already exist.
        /// </summary>
        private void TranslateCategory()
        {
            this.Title = Models.LMC.Phrase["category"];
            label1.Content = Models.LMC.Phrase["name"] + ":";
            label2.Content = Models.LMC.Phrase["description"] + ":";
            btnCancelTXT.Text = Models.LMC.Phrase["cancel"];
            btnBrowseIconTXT.Text = Models.LMC.Phrase["browse_icon"];
        }
        #endregion

        //edit-existing or create new
        private bool bNewCateg = true;
        /// <summary>
        /// -1 means no parent. The value is written unchanged into ParentId of a new category.
        /// </summary>
        private int _parentID = -1;
        /// <summary>
        /// Public so it can be read after the dialog closes. In edit mode it is the category passed
        /// in, and after a successful create it holds the new IdCategory.
        /// </summary>
        public WorkflowCategoryDto categResult = new WorkflowCategoryDto();
        /// <summary>
        /// Set by CheckNamesAndMerge when the name matched a category with OrderIndex -1 and the
        /// two were merged. It lets a create that returns an id of zero or less still close as a
        /// success.
        /// </summary>
        public bool mergeDone = false;

        /// <summary>
        /// Create mode: bNewCateg keeps its default of true, so Window_Loaded shows the default
        /// icon and SaveWorkflowCategory takes the create path.
        /// </summary>
        public dlgCategory(int parentId, bool isSuperAdmin, bool isSnippetCategory = false)
        {
            InitializeComponent();
            _isSuperAdmin = isSuperAdmin;
            _parentID = parentId;
            this.isSnippetCategory = isSnippetCategory;
            txtName.Focus();

            TranslateCategory();
        }

        /// <summary>
        /// Edit mode: _parentID stays -1 and isSnippetCategory stays false, because those fields
        /// are only applied when bNewCateg is true.
        /// </summary>
        public dlgCategory(ref WorkflowCategoryDto categ, bool isSuperAdmin)
        {
            InitializeComponent();
            _isSuperAdmin = isSuperAdmin;
            bNewCateg = false;
            categResult = categ;

            txtName.Focus();

            TranslateCategory();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DesignerThemeManager.ApplyTheme(this);
            if (bNewCateg)
            {
                LoadDefaultIcon();
            }
            else
            {
                txtName.Text = categResult.Name;
                txtDesc.Text = categResult.Description;
                
                // The stored icon bytes are decoded through a MemoryStream. A null array or data
                // that cannot be decoded throws, the exception is reported through
                // App.ErrorHasOccurred, and the name and description already filled stay in place.
                byte[] icon = categResult.Icon;
                try
                {
                    MemoryStream ms = new MemoryStream(icon);

                    BitmapImage bmp = new BitmapImage();
                    bmp.BeginInit();
                    bmp.StreamSource = ms;
                    bmp.EndInit();
                    imgIcon.Source = bmp;
                }
                catch (Exception excpt)
                {
                    App.ErrorHasOccurred(excpt, "dlgCategory.Window_Loaded" + bNewCateg.ToString());
                }
            }
            txtName.Focus();
        }

        private void LoadDefaultIcon()
        {
            // Pack URI for an image compiled into the Designer assembly. The same image resets the
            // preview whenever btnSetIcon_Click rejects a chosen file.
            Uri filePath = new Uri(@"/Designer;component/Resources/Images/default.ico", UriKind.RelativeOrAbsolute);
            try
            {
                BitmapImage bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = filePath;
                bmp.EndInit();
                imgIcon.Source = bmp;
            }
            catch (Exception excpt)
            {
                App.ErrorHasOccurred(excpt, "dlgCategory.Window_Loaded" + bNewCateg.ToString());
            }
        }

        /// <summary>
        /// Validates in this order and stops at the first failure with a message box: empty name,
        /// name with disallowed characters, description shorter than five characters, then a
        /// leading space in the name or the description.
        /// </summary>
        private async void SaveWorkflowCategory()
        {
            if (string.IsNullOrEmpty(txtName.Text))
            {
                System.Windows.MessageBox.Show(Designer.Models.LMC.Word["MG33", Designer.Models.LMC.TranslateTypes.UpperFirstLetters], Models.LMC.Phrase["name"], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                return;
            }
            // Allows ASCII letters and digits, German umlauts and ß, hyphen, underscore and space.
            // For example, "Projekt-Übersicht 2" passes and "Sales/EU" is rejected. The * also
            // matches empty text, which the earlier check has already rejected.
            Regex nameRegex = new Regex("^[a-zA-Z0-9üöäÄÜÖß\\-_ ]*$");
            if (!nameRegex.IsMatch(txtName.Text))
            {
                System.Windows.MessageBox.Show(Models.LMC.Phrase["Category name cannot contain special characters."], Models.LMC.Phrase["name"], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                return;
            }

            // For example, "Test" (4 characters) is rejected and "Tests" (5) passes.
            // Save_CanExecute applies the same rule.
            if (string.IsNullOrEmpty(txtDesc.Text) || txtDesc.Text.Length < 5)
            {
                System.Windows.MessageBox.Show(Designer.Models.LMC.Word["MG34", Designer.Models.LMC.TranslateTypes.UpperFirstLetters], Models.LMC.Phrase["description"], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                return;
            }
            if (txtName.Text.IndexOf(" ") == 0)
            {
                MessageBox.Show(Models.LMC.Phrase["Empty space is not allowed in the beginning."], Models.LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (txtDesc.Text.IndexOf(" ") == 0)
            {
                MessageBox.Show(Models.LMC.Phrase["Empty space is not allowed in the beginning."], Models.LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            bool found = false;

            // The tree check runs only when the server returns a category for this name. Otherwise
            // found stays false and saving goes ahead.
            if (await _wfManagementService.GetCategoryByName(txtName.Text) != null){
                List<int> categoriesToShow = new List<int>();
                List<PermissionDto> permissionsForUser = new List<PermissionDto>();
                var permissions = await _permissionsService.GetPermisssions();
                var groups = await _usersService.GetGroupsForUser(GlobalData.Instance.LoggedInUser, GlobalData.Instance.LoggedInDomain, true);
                // A permission applies to the user when its IdGroup list contains the id of any of
                // the user's groups. For a non-super-admin, the categories mapped to those
                // permissions are collected; for a super admin, categoriesToShow stays empty when
                // it is passed to GetWorkflowsCategory.
                foreach (var p in permissions)
                {
                    if (groups.Any(x => p.IdGroup.Contains(x.Id)))
                    {
                        permissionsForUser.Add(p);
                        if(!_isSuperAdmin) categoriesToShow.AddRange(await _permissionsService.GetMappedCategoriesForPermission(p.Id));
                    }
                }
                List<WorkflowCategoryDto> categList = await WorkflowHelper.GetWorkflowsCategory(true, categoriesToShow);
                // CheckNamesAndMerge may merge instead of reporting a clash. In that case it sets
                // mergeDone and returns false, so saving continues.
                found = await CheckNamesAndMerge(categList);
            }
            
            if (found)
            {
                System.Windows.MessageBox.Show(Designer.Models.LMC.Word["MG35", Designer.Models.LMC.TranslateTypes.UpperFirstLetters], Models.LMC.Phrase["name"], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                return;
            }
           
            categResult.Name = txtName.Text;
            categResult.Description = txtDesc.Text;
            if (bNewCateg)
            {
                categResult.IsSnippetCategory = this.isSnippetCategory;

                // Both branches leave ParentId equal to _parentID, so a category without a parent
                // is stored with -1.
                if (_parentID != -1)
                {
                    categResult.ParentId = _parentID;
                }
                else
                {
                    categResult.ParentId = -1;
                }
            }
            // Whatever image is shown at save time, either the default icon or a file accepted by
            // btnSetIcon_Click, is turned into bytes by WpfHelpers.ImageSourceToBytes and stored
            // as the category icon.
            if (imgIcon != null && imgIcon.Source != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    categResult.Icon = WpfHelpers.ImageSourceToBytes(imgIcon.Source);
                }
            }
            // Edit path: no result check follows, and the dialog closes with true once
            // EditWorkflowCategory completes.
            if (!bNewCateg) //edit
            {
                await _wfManagementService.EditWorkflowCategory(categResult);
                this.DialogResult = true;
                Close();
                return;
            }
            //create new

            int newId = await WorkflowHelper.CreateCategory(categResult, _isSuperAdmin);
            // An id of zero or less from CreateCategory is treated as a failure unless a merge has
            // already taken place.
            categResult.IdCategory = newId;
            if (!mergeDone && newId <= 0)
            {
                System.Windows.MessageBox.Show(Designer.Models.LMC.Word["MG36", Designer.Models.LMC.TranslateTypes.UpperFirstLetters], Models.LMC.Phrase["error"], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                this.DialogResult = false;
                Close();
                return;
            }

            // Setting DialogResult throws InvalidOperationException when the window was not opened
            // with ShowDialog. The empty catch lets Close still run in that case.
            try
            {
                this.DialogResult = true;
            }
            catch
            {
            }

            Close();
        }

        /// <summary>
        /// Depth-first search of the category tree for a case-insensitive match with txtName. A
        /// match with OrderIndex -1 is merged with categResult and counts as no clash, and so does
        /// a match with categResult's own IdCategory; any other match returns true. Subcategories
        /// are searched only when the parent's name did not match, and a false from a subtree does
        /// not stop the scan of later siblings. For example, editing category 5 named "Test"
        /// (OrderIndex 0) with the text "test" finds the same id and returns false.
        /// </summary>
        public async Task<bool> CheckNamesAndMerge(List<WorkflowCategoryDto> categList)
        {
            bool found = false;

            foreach (WorkflowCategoryDto categ in categList)
            {
                if (string.Compare(categ.Name, txtName.Text, true) == 0)
                {
                    if (categ.OrderIndex == -1)
                    {
                        // Name and description are copied first, so the merge call receives the
                        // values just typed.
                        categResult.Name = txtName.Text;
                        categResult.Description = txtDesc.Text;
                        await _wfManagementService.MergeCategories(categResult, categ);
                        mergeDone = true;

                        return false;
                    }
                    if (categ.IdCategory == categResult.IdCategory)
                    {
                        return false;   // same category, name unchanged
                    }
                    found = true;
                    break;
                }
                if (categ.WorkflowSubCategories.Count > 0)
                {
                    if (await CheckNamesAndMerge(categ.WorkflowSubCategories))
                    {
                        return true;
                    }
                }
            }
            return found;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
        /// <summary>
        /// Rejects a file that is over 204800 bytes (200 KiB), fails to load as a bitmap, or is
        /// wider or taller than 256 pixels. Each rejection shows a message and puts the default
        /// icon back.
        /// </summary>
        private void btnSetIcon_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
            ofd.Filter = "Graphic Files(*.jpg, *.ico, *.png, *.bmp, *.gif)|*.jpg;*.ico;*.png;*.bmp;*.gif" +
                "|Icon Files(*.ico)|*.ico" +
                "|JPEG Files(*.jpg)|*.jpg" +
                "|All Files(*.*)|*.*";
            ofd.Multiselect = false;
            ofd.Title = "Select Icon File";
            ofd.CheckPathExists = true;

            if (ofd.ShowDialog().GetValueOrDefault())
            {
                string filePath = ofd.FileName;
                FileInfo fi = new FileInfo(filePath);
                // The file size is checked before any decoding is attempted.
                if (fi.Length > 204800)
                {
                    LoadDefaultIcon();
                    System.Windows.MessageBox.Show(
                        Designer.Models.LMC.Word["MG37", Designer.Models.LMC.TranslateTypes.UpperFirstLetters],
                        Models.LMC.Phrase["image_too_large"],
                        System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Error
                    );
                    return;
                }
                BitmapImage bmp = new BitmapImage();
                try
                {
                    bmp.BeginInit();
                    bmp.UriSource = new Uri(filePath, UriKind.RelativeOrAbsolute);
                    bmp.EndInit();
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show(Designer.Models.LMC.Word["MG38", Designer.Models.LMC.TranslateTypes.UpperFirstLetters], Models.LMC.Phrase["error"], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    LoadDefaultIcon();
                    return;
                }
                // The preview shows the image before the pixel-size check. A 300x200 picture is
                // then replaced by the default icon, while a 256x256 picture is kept.
                imgIcon.Source = bmp;
                if (bmp.PixelWidth > 256 || bmp.PixelHeight > 256)
                {
                    System.Windows.MessageBox.Show(Designer.Models.LMC.Word["MG39", Designer.Models.LMC.TranslateTypes.UpperFirstLetters], Models.LMC.Phrase["error"], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    LoadDefaultIcon();
                    return;
                }
            }
        }

        /// <summary>
        /// Pushes each keystroke into the bound source instead of waiting for the TextBox default
        /// of updating when focus is lost.
        /// </summary>
        private void txtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            txtName.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
        private void txtDesc_TextChanged(object sender, TextChangedEventArgs e)
        {
            txtDesc.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
        //ctrl + s
        private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SaveWorkflowCategory();
        }
        //check before executed
        private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Only the empty-name rule and the five-character description rule are checked here.
            // The character rule, the leading-space rules and the duplicate check run only when
            // saving.
            e.CanExecute = false;
            //must be filled out
            if (String.IsNullOrEmpty(txtName.Text))
                return;
            if (String.IsNullOrEmpty(txtDesc.Text) || txtDesc.Text.Length < 5)
                return;
            e.CanExecute = true;
        }


    }
}

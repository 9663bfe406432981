/*
 * Runs a dialog that either creates a workflow category under a given parent or edits an existing
 * one, covering its name, description and icon. The first constructor marks the dialog as new and
 * records the parent and the snippet flag. The second takes an existing category and switches to
 * edit mode, and Window_Loaded then fills the fields and the icon from it. Saving goes through
 * SaveWorkflowCategory, which validates the input and works out an order index. It then calls
 * CheckNamesAndMerge to catch name clashes or to reuse a matching category with index -1, encodes
 * the icon as PNG, and edits or creates through ServiceInterface; the mergeDone flag links those
 * last two steps.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using MahApps.Metro.Controls;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows.Input;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Linq;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgCategory.xaml
    /// </summary>
    public partial class dlgCategory : MetroWindow
    {
        /// <summary>
        /// True when built by the parent-id constructor; the edit constructor clears it, and
        /// Window_Loaded, SaveWorkflowCategory and CheckNamesAndMerge branch on it.
        /// </summary>
        private bool bNewCateg = true;
        /// <summary>
        /// Parent under which a new category is placed, and the parent whose children are scanned
        /// for the next order index; it stays -1 in edit mode and for top-level categories.
        /// </summary>
        private int _parentID = -1;
        private bool isSnippetCategory = false;
        /// <summary>
        /// Set by CheckNamesAndMerge when an existing same-named category with order index -1 was
        /// reused or merged; when set, SaveWorkflowCategory skips the error for a failed
        /// CreateCategory result.
        /// </summary>
        public bool mergeDone = false;
        /// <summary>
        /// Fills the window title, labels and button texts from LMC word lookups; both constructors
        /// call it after InitializeComponent so the controls exist.
        /// </summary>
        private void TranslateCategory()
        {
            Title = LMC.Word["category", LMC.TranslateTypes.UpperFirstLetters];
            label1.Content = LMC.Word["name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label2.Content = LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
            btnBrowseIconTXT.Text = LMC.Word["browse_icon", LMC.TranslateTypes.UpperFirstLetters];


        }
        /// <summary>
        /// The category being edited, or for a new one the object built up on save; it receives the
        /// name, description and icon, and after creation the ID returned by the service.
        /// </summary>
        public RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowCategory categResult = new RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowCategory();
        public dlgCategory(int parentId, bool isSnippetCategory = false)
        {
            InitializeComponent();
            _parentID = parentId;
            this.isSnippetCategory = isSnippetCategory;
            txtName.Focus();
            TranslateCategory();
        }

        public dlgCategory(ref RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowCategory categ)
        {
            InitializeComponent();
            bNewCateg = false;
            categResult = categ;
            txtName.Focus();


            TranslateCategory();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            // A new category starts with the default icon, while an edited one shows its stored
            // name, description and icon.
            if (bNewCateg == true)
            {
                LoadDefaultIcon();

            }
            else
            {
                txtName.Text = categResult.Name;
                txtDesc.Text = categResult.Description;
                byte[] dbIconData = categResult.Icon;
                // The stored icon bytes are decoded through a stream; if they are missing or not a
                // readable image, the exception is logged and imgIcon keeps its current source.
                try
                {
                    MemoryStream byteStream = new MemoryStream(dbIconData);

                    BitmapImage bitMap = new BitmapImage();
                    bitMap.BeginInit();
                    bitMap.StreamSource = byteStream;
                    bitMap.EndInit();

                    imgIcon.Source = bitMap;
                }
                catch (Exception ex)
                {
                    RALVIDOR.Flowster.Administrator.Classes.Logging.LogException(ex, "dlgCategory.Window_Loaded" + bNewCateg.ToString());

                }


            }
            txtName.Focus();
        }

        private void LoadDefaultIcon()
        {
            // Pack URI to an image resource in the Administrator assembly; load failures are only
            // logged, leaving imgIcon unchanged.
            Uri iconUri = new Uri("/Administrator;component/Images/Windows/default.ico", UriKind.RelativeOrAbsolute);
            try
            {
                BitmapImage b = new BitmapImage();
                b.BeginInit();
                b.UriSource = iconUri;
                b.EndInit();
                imgIcon.Source = b;
            }
            catch (Exception ex)
            {
                RALVIDOR.Flowster.Administrator.Classes.Logging.LogException(ex, "dlgCategory.Window_Loaded" + bNewCateg.ToString());

            }
        }

        private void SaveWorkflowCategory()
        {
            List<AdministrationService.Permission> permissions;
            // These first two checks match Save_CanExecute: the name must not be empty and the
            // description needs at least 5 characters, so "abcd" is rejected. Each failure shows a
            // message and leaves the dialog open.
            if (string.IsNullOrEmpty(txtName.Text))
            {
                MessageBox.Show(LMC.Word["MG33", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["name", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            if (string.IsNullOrEmpty(txtDesc.Text) || txtDesc.Text.Length < 5)
            {
                MessageBox.Show(LMC.Word["MG34", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // IndexOf(" ") == 0 only catches a leading space; spaces elsewhere, and other leading
            // whitespace characters, pass.
            if (txtName.Text.IndexOf(" ") == 0)
            {
                MessageBox.Show(LMC.Phrase["Empty space is not allowed in the beginning"], LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (txtDesc.Text.IndexOf(" ") == 0)
            {
                MessageBox.Show(LMC.Phrase["Empty space is not allowed in the beginning"], LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The category tree from GetWorkflowsCategory feeds the name check, while the flat
            // list from GetCategoriesList feeds the order index.
            var categories = ServiceInterface.GetWorkflowsCategory(true);
            // The order index stays 1 unless some category has a positive order index; then it
            // becomes the highest index among children of _parentID plus one, e.g. siblings with 2
            // and 5 give 6, and with no siblings it stays 1.
            int orderIndex = 1;
            List<AdministrationService.WorkflowCategory> categList = ServiceInterface.GetCategoriesList(false,false);
            if (categList.Any(c => c.OrderIndex > 0))
            {
                var temp = categList.Where(p => p.ParentID == _parentID);
                if (temp.Count() > 0)
                    orderIndex = temp.Select(c => c.OrderIndex).Max() + 1;
            }

            // True means a category with the same name, compared case-insensitively, already
            // exists and is in use, so nothing is saved; a false return may already have reused or
            // merged a matching category.
            if (CheckNamesAndMerge(categories, orderIndex))
            {
                MessageBox.Show(LMC.Word["MG35", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["name", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            categResult.Name = txtName.Text;
            categResult.Description = txtDesc.Text;
            // Only a new category gets the order index, the snippet flag and a parent, with -1
            // marking top level; an edited category keeps its own values.
            if (bNewCateg)
            {
                categResult.OrderIndex = orderIndex;
                categResult.IsSnippetCategory = isSnippetCategory;
                if (_parentID != -1) categResult.ParentID = _parentID;
                else
                    categResult.ParentID = -1;
            }
            // The image currently shown, whether default or chosen, is re-encoded as a
            // single-frame PNG and stored as the icon bytes.
            BitmapFrame bmp = BitmapFrame.Create(imgIcon.Source as BitmapImage);
            PngBitmapEncoder png = new PngBitmapEncoder();
            png.Frames.Add(bmp);
            MemoryStream ms = new MemoryStream();
            png.Save(ms);
            categResult.Icon = ms.GetBuffer();
            var loggedinUser = GlobalData.Instance.loggedinUser;
            var loggedinDomain = GlobalData.Instance.loggedinDomain;
            // Edit path: sends the changes and closes with a true result, without order index or
            // permission handling.
            if (bNewCateg == false)
            {
                ServiceInterface.EditWorkflowCategory(categResult);
                DialogResult = true;
                Close();
                return;


            }
            else
            {
                // Keeps the permission entries whose group ParsePermissionRecursive accepts for
                // the logged-in user and domain; the ID of the first one, or -1 if none, goes to
                // CreateCategory together with the super-admin flag.
                permissions = new List<AdministrationService.Permission>();
                var dbPermissions = ServiceInterface.GetPermisssionsAccess();
                foreach (var permission in dbPermissions)
                {
                    if (ServiceInterface.ParsePermissionRecursive(loggedinUser, loggedinDomain, permission.ID_Group))
                        permissions.Add(permission);
                }

                int id_permission = -1;

                var perObject = (from row in permissions select row).FirstOrDefault();
                if (perObject != null)
                    id_permission = perObject.ID;

                var isSuperAdmin = ServiceInterface.UserIsSuperAdmin();
                var categID = ServiceInterface.CreateCategory(categResult, id_permission, isSuperAdmin);
                categResult.ID_Category = categID;
                // A non-positive ID from CreateCategory counts as failure and closes the dialog
                // with false, unless a merge already happened, in which case the dialog still
                // closes as saved.
                if (!mergeDone)
                {
                    if (categID <= 0)
                    {
                        MessageBox.Show(LMC.Word["MG36", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                        DialogResult=false;
                        Close();
                        return;
                    }
                }
                
            }
            // Setting DialogResult throws InvalidOperationException when the window was not opened
            // with ShowDialog; the empty catch lets Close still run.
            try
            {
                DialogResult = true;
            }
            catch { }

            Close();
        }
        /// <summary>
        /// Walks the category tree depth first, comparing each name with txtName
        /// case-insensitively; count is the order index given to a reused category. A match with
        /// order index -1 is taken over instead of reported: for a new category SetCategoryIndex
        /// re-indexes it under its own parent, for an edited one MergeCategories joins the two, and
        /// false is returned. Any other match yields true unless it is the category being edited
        /// itself, and in both cases the scan of that level stops at the match.
        /// </summary>
        public bool CheckNamesAndMerge(List<RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowCategory> categList, int count)
        {
            bool found = false;
            foreach (var categ in categList)
            {
                if(string.Compare(categ.Name,txtName.Text,true)==0)
                {
                    if (categ.OrderIndex == -1)
                    {
                        if (bNewCateg)
                        {
                            ServiceInterface.SetCategoryIndex(categ.ID_Category, count, categ.ParentID);
                            mergeDone = true;
                        }
                        else
                        {
                            categResult.Name = txtName.Text;
                            categResult.Description = txtDesc.Text;
                            ServiceInterface.MergeCategories(categResult, categ);
                            mergeDone = true;
                        }
                        return false;                     
                    }
                    else
                    {
                        if(categ.ID_Category!=categResult.ID_Category)
                        {
                            found = true;
                        }
                        break;
                    }
                }
                // Descends into subcategories; only a clash found below is passed up as true,
                // while a merge below returns false and the scan of this level goes on.
                if (categ.WorkflowSubCategories.Count > 0)
                {
                    if(CheckNamesAndMerge(categ.WorkflowSubCategories,count))
                    {
                        return true;
                    }
                }
            }
            return found;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Lets the user pick an image file; files over 204800 bytes, files that fail to load and
        /// images wider or taller than 256 pixels are rejected with a message and the default icon
        /// is restored.
        /// </summary>
        private void btnSetIcon_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();
            fileDialog.Filter = "Graphic Files(*.jpg, *.ico, *.png, *.bmp, *.gif)|*.jpg;*.ico;*.png;*.bmp;*.gif" +
                                "|Icon Files(*.ico)|*.ico" +
                                "|JPEG Files(*.jpg)|*.jpg" +
                                "|All Files(*.*)|*.*";
            fileDialog.Multiselect = false;
            fileDialog.Title = "Select Icon File";
            fileDialog.CheckPathExists = true;
            bool? result = fileDialog.ShowDialog();
            if (result == true)
            {
                string strFileName = fileDialog.FileName;
                var fileInfo = new FileInfo(strFileName);
                if(fileInfo.Length> 204800)
                {
                    LoadDefaultIcon();
                    MessageBox.Show(LMC.Word["MG37", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["image_too_large", LMC.TranslateTypes.OnlyFirst], MessageBoxButton.OK,MessageBoxImage.Error);
                    return;
                }
                BitmapImage i = new BitmapImage();
                try
                {

                    i.BeginInit();
                    i.UriSource = new Uri(strFileName, UriKind.RelativeOrAbsolute);
                    i.EndInit();
                }
                catch (Exception)
                {
                    MessageBox.Show(LMC.Word["MG38", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    LoadDefaultIcon();
                    return;
                }

                // The image is shown before its size is checked and replaced by the default if too
                // large, e.g. 300x200 is rejected while 256x256 is kept.
                imgIcon.Source = i;
                if (i.PixelWidth > 256 || i.PixelHeight > 256)
                {
                    MessageBox.Show(LMC.Word["MG39", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    LoadDefaultIcon();
                    return;
                }
            }
        }

        /// <summary>
        /// Pushes the text to its binding source on every keystroke instead of waiting for the
        /// binding's own update trigger.
        /// </summary>
        private void txtName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            txtName.GetBindingExpression(System.Windows.Controls.TextBox.TextProperty).UpdateSource();
        }

        private void txtDesc_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            txtDesc.GetBindingExpression(System.Windows.Controls.TextBox.TextProperty).UpdateSource();
        }



        private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SaveWorkflowCategory();
        }

        /// <summary>
        /// Enables the save command only when the name is non-empty and the description has at
        /// least 5 characters; the leading-space and duplicate-name checks happen only in
        /// SaveWorkflowCategory.
        /// </summary>
        private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            if (string.IsNullOrEmpty(txtName.Text))
                return;
            if (string.IsNullOrEmpty(txtDesc.Text) || txtDesc.Text.Length < 5)
            {
                return;
            }
            e.CanExecute = true;
        }
    }
}

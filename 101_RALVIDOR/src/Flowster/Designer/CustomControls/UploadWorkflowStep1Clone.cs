/*
 * Provides the first page of a workflow clone wizard as a WPF control, filling name, display name,
 * description, version, icon, category, runtime group and parameter list from an existing
 * workflow. The constructor blocks until runtime groups are loaded from the server, so the runtime
 * list is complete before the Loaded handler runs. Callers set Workflow, existingWorkflow and
 * SetInitValues before the control loads, because the Loaded handler reads the workflow's parent
 * chain and the flattened category list. Changing the category switches the workflow between
 * snippet and regular and reports it through CategoryChangedEvent.
 */
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Dialogs;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using ParameterRow = System.Tuple<string, string, object, string>;
using Microsoft.Win32;
using static RALVIDOR.Flowster.Designer.Models.LMC;

namespace RALVIDOR.Flowster.Designer.CustomControls
{
    /// <summary>
    /// Interaction logic for UploadWorkflowStep1Clone.xaml
    /// </summary>
    public partial class  UploadWorkflowStep1Clone : UserControl
    {
        public bool existingWorkflow = false;
        /// <summary>
        /// Flat list in the same order as cbCategory's items, so a position found here is used
        /// directly as SelectedIndex.
        /// </summary>
        private List<WorkflowCategoryDto> categories = new List<WorkflowCategoryDto>();
        /// <summary>
        /// Display name to runtime group id; -1 and -2 are fixed entries and server groups follow.
        /// Add throws on a duplicate key, so a server group with a fixed entry's name stops
        /// loading.
        /// </summary>
        private Dictionary<string, int> runtimes;
        private WorkflowTimestampDto _wf;
        private bool _IsSuperAdmin = false;
        private List<int> _CategoriesToShow = new List<int>();

        public event CategoryChangedDelegate CategoryChangedEvent;
        public delegate void CategoryChangedDelegate(bool isSnippet);

        /// <summary>
        /// The value must not be null, since Type is written on it right away; assigning it also
        /// forces Type to "action" and shows the parameter group.
        /// </summary>
        public WorkflowTimestampDto Workflow //Designer workflow
        {
            get { return _wf; }
            set
            {
                _wf = value; ;
                _wf.Type = "action";
                //logic for showing params is only in here. So this code line it s the only one calling the method grpParameters.Visibility
                grpParameters.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Static, so every instance of this control shares the same service objects.
        /// </summary>
        private static readonly WfManagementService _wfManagementService = new WfManagementService();
        private static readonly UsersService _usersService = new UsersService();


        public UploadWorkflowStep1Clone()
        {
            this.InitializeComponent();

            LoadDefaultIcon();

            this.DataContext = this;

            runtimes = new Dictionary<string, int>();

            // Waits synchronously so runtimes is filled before the control can load and bind it.
            Task.Run(async () =>
            {
                await LoadApiInfo();
            }).Wait();

            TranslateStep1();
        }

        internal void SetInitValues(System.Windows.Controls.TreeView wfTree, bool isSuperAdmin, List<int> categoriesToShow)
        {
            _IsSuperAdmin = isSuperAdmin;
            _CategoriesToShow = categoriesToShow;
            // Only the tree's top-level ItemsSource is passed in; GetCategoryItems walks the
            // subcategories.
            categories = GetCategoryItems(wfTree.ItemsSource.OfType<WorkflowCategoryViewModel>().ToList());
            if (categories.Count == 0)
            {
                cbCategory.IsEnabled = false; //When there arent categories in backend, to prevent when save a workflow to throw exception
            }
        }
        /// <summary>
        /// Fills runtimes in display order: "Any" only when WorkflowHelper reports it, then "Chosen
        /// from Portal", then the server's groups.
        /// </summary>
        private async Task LoadApiInfo()
        {
            //Method needed to load data on window load.
            if (await WorkflowHelper.EGWindowsContainsAny())
            {
                runtimes.Add("Any", -1);
            }
            runtimes.Add("Chosen from Portal", -2);

            foreach (KeyValuePair<string, int> item in await _wfManagementService.GetWindowsRuntimeGroups())
                runtimes.Add(item.Key, item.Value);
        }
        /// <summary>
        /// Depth-first flattening with each parent before its children; categories A (children A1,
        /// A2) and B give [A, A1, A2, B].
        /// </summary>
        private List<WorkflowCategoryDto> GetCategoryItems(List<WorkflowCategoryViewModel> items)
        {
            //iterate inside the categories, just to get the list
            List<WorkflowCategoryDto> retList = new List<WorkflowCategoryDto>();
            foreach (WorkflowCategoryViewModel item in items)
            {
                retList.Add(item.Base);
                retList.AddRange(GetCategoryItems(item.WorkflowSubCategoriesViewModel));
            }
            return retList;
        }

        #region Translation Support

        private void TranslateStep1()
        {
            grpGeneral.Header = Phrase["general_information"];
            label1.Content = Phrase["filename"] + ":";
            label5.Content = Phrase["task_display_name"] + ":";
            label3.Content = Phrase["category"] + ":";
            //New Category is in a textblock:
            newCateg.Text = Phrase["new_category"];
            label4.Content = Phrase["description"] + ":";
            grpParameters.Header = Phrase["parameters"];
            paramNameCol.Header = Phrase["parameter_name"];
            paramTypeCol.Header = Phrase["type"];
            paramDefaultValueCol.Header = Phrase["default_value"];
            paramDescriptionCol.Header = Phrase["description"];
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Linear search for the position of id. If the id matches the third entry, i stops at 2;
        /// if nothing matches, i ends equal to categories.Count.
        /// </summary>
        public void SelectCategotyID(int id)
        {
            int i = 0;
            foreach (var item in categories)
            {
                if (item.IdCategory == id)
                {
                    break;
                }
                i++;
            }

            cbCategory.SelectedIndex = i;
        }
        //Equivalent with initialization of Controls in WPF page
        private async void uploadWorkflowStep1_loaded(object sender, EventArgs e)
        {
            DesignerThemeManager.ApplyTheme(this);

            int i = 0;
            if (existingWorkflow)
            {
                // The clone gets the source file name plus the translated "cloned" word and a
                // timestamp to the minute.
                txtFilename.Text = this.Workflow.Filename + "_" + Phrase["cloned"] + "_" + DateTime.Now.ToString("yyyyMMddhhmm");
                // Must come after setting txtFilename, because that fires txtFilename_TextChanged,
                // which would otherwise leave the display name as the file name without extension.
                txtDispName.Text = this.Workflow.Parent.Parent.DisplayName + "_" + Phrase["cloned"] + "_" + DateTime.Now.ToString("yyyyMMddhhmm");
                txtDesc.Text = this.Workflow.Description;
                txtVersion.Text = this.Workflow.Parent.VersionName;
                if (this.Workflow.Icon != null)
                {
                    // The icon is decoded from the stored bytes rather than a file.
                    var ms = new MemoryStream(this.Workflow.Icon);
                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    image.StreamSource = ms;
                    image.EndInit();
                    imgIcon.Source = image;
                }
                Application.Current.Dispatcher.Invoke(() =>
                {
                    cbRuntimeGroup.ItemsSource = runtimes;
                    cbCategory.ItemsSource = categories;
                });

                // The category id is three levels up the parent chain, the display name two and
                // the version one.
                SelectCategotyID(this.Workflow.Parent.Parent.Parent.IdCategory);

                // Finds the position of the workflow's runtime group id; with runtimes Any(-1),
                // Chosen from Portal(-2), G1(5) and IdRuntimeGroup 5, i ends at 2.
                foreach (KeyValuePair<string, int> item in runtimes)
                {
                    if (item.Value.Equals(Workflow.IdRuntimeGroup))
                    {
                        break;
                    }
                    i++;
                }

                // Parameters come from the workflow source and become tuples of name, type,
                // default value and description for the list columns.
                List<WorkflowParameterDto> parameters = WorkflowHelper.GetWorkflowParameters(Workflow.Source);
                lvParams.ItemsSource = parameters.Select(x => new ParameterRow(x.Name, x.Type, x.DefaultValue, x.Description));
                lvParams.Items.Refresh();
            }
            // No match leaves i equal to Count and falls back to the first entry; for a new
            // workflow i stays 0.
            if (i >= runtimes.Count)
            {
                cbRuntimeGroup.SelectedIndex = 0;
            }
            else
            {
                cbRuntimeGroup.SelectedIndex = i;
            }

            // Only super admins may create categories from this page.
            if (!_IsSuperAdmin)
            {
                btnAddCateg.Visibility = Visibility.Hidden;
            }
        }

        private async void btnAddCateg_Click(object sender, RoutedEventArgs e)
        {
            // The arguments are passed to dlgCategory unchanged, with -1 for the id and false for
            // the last flag.
            dlgCategory newCategory = new dlgCategory(-1, _IsSuperAdmin, false);
            newCategory.ShowDialog();
            if ((bool)newCategory.DialogResult)
            {
                // After the dialog succeeds the list is reloaded from the server rather than
                // appended to, and the new entry is found by name, taking the first match if names
                // repeat.
                List<WorkflowCategoryDto> retVal = await WorkflowHelper.GetCategoriesList(false, _IsSuperAdmin, _CategoriesToShow, false);
                cbCategory.ItemsSource = retVal;
                cbCategory.SelectedItem = retVal.FirstOrDefault(ct => ct.Name == newCategory.categResult.Name);
                // Re-enables the box that SetInitValues disables when no categories existed.
                cbCategory.IsEnabled = true;
            }
        }

        /// <summary>
        /// Pushes each keystroke to the binding and derives the display name, so "Report.xml" gives
        /// "Report".
        /// </summary>
        private void txtFilename_TextChanged(object sender, TextChangedEventArgs e)
        {
            ((TextBox)sender).GetBindingExpression(TextBox.TextProperty).UpdateSource();
            txtDispName.Text = Path.GetFileNameWithoutExtension(txtFilename.Text);
        }

        /// <summary>
        /// Commits the typed text to its binding when focus leaves the control.
        /// </summary>
        private void ComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ((ComboBox)sender).GetBindingExpression(ComboBox.TextProperty).UpdateSource();
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        private void btnSetIcon_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Graphic Files(*.jpg, *.ico, *.png, *.bmp, *.gif)|*.jpg;*.ico;*.png;*.bmp;*.gif|Icon Files(*.ico)|*.ico" +
                        "|JPEG Files(*.jpg)|*.jpg" +
                        "|All Files(*.*)|*.*";
            dlg.Multiselect = false;
            dlg.Title = "Select Icon File";
            dlg.CheckPathExists = true;

            if (dlg.ShowDialog().GetValueOrDefault())
            {
                string filename = dlg.FileName;
                FileInfo fileInfo = new FileInfo(filename);
                // 204800 bytes is 200 KB; the file size is checked before any decoding.
                if (fileInfo.Length > 204800)
                {
                    LoadDefaultIcon();
                    MessageBox.Show(Word["MG147", TranslateTypes.UpperFirstLetters], Phrase["image_too_large"], MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                BitmapImage bitmap = new BitmapImage();
                try
                {
                    bitmap.BeginInit();
                    // BitmapImage decodes here on EndInit, so a file that is not a readable image
                    // throws and is answered with an error message and the default icon.
                    bitmap.UriSource = new Uri(filename, UriKind.RelativeOrAbsolute);
                    bitmap.EndInit();
                }
                catch (Exception)
                {
                    MessageBox.Show(Word["MG309", TranslateTypes.UpperFirstLetters], Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                    LoadDefaultIcon();
                    return;
                }

                // The chosen image is shown first, then replaced by the default if either side
                // exceeds 256 pixels.
                imgIcon.Source = bitmap;
                if (bitmap.PixelWidth > 256 || bitmap.PixelHeight > 256)
                {
                    MessageBox.Show(Word["MG146", TranslateTypes.UpperFirstLetters], Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                    LoadDefaultIcon();
                    return;
                }
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// The icon is loaded from an application resource; failures are reported through
        /// App.ErrorHasOccurred instead of thrown, since the constructor calls this.
        /// </summary>
        private void LoadDefaultIcon()
        {
            Uri uri = new Uri("/Designer;component/Resources/Images/default.ico", UriKind.RelativeOrAbsolute);
            try { 
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = uri;
                bitmap.EndInit();
                imgIcon.Source = bitmap;
            }
            catch (Exception e)
            {
                App.ErrorHasOccurred(e, "LoadDefaultIcon Workflow");
            }
        }

        #endregion

        /// <summary>
        /// A snippet category marks the workflow as a snippet and hides the runtime group choice;
        /// any other selection, including none, reverses this. The event is invoked directly, so a
        /// subscriber must be attached before any selection change.
        /// </summary>
        private void cbCategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            WorkflowCategoryDto selCat = cbCategory.SelectedItem as WorkflowCategoryDto;
            if (selCat != null && selCat.IsSnippetCategory)
            {
                if (Workflow != null)
                {
                    Workflow.Type = "action";
                    Workflow.IsSnippet = true;
                }
                cbRuntimeGroup.Visibility = Visibility.Hidden;
                lblRuntimeGroup.Visibility = Visibility.Hidden;
                
                CategoryChangedEvent.Invoke(true);
            }
            else
            {
                if (Workflow != null)
                {
                    Workflow.IsSnippet = false;
                }
                cbRuntimeGroup.Visibility = Visibility.Visible;
                lblRuntimeGroup.Visibility = Visibility.Visible;

                CategoryChangedEvent.Invoke(false);
            }
            
        }

        /// <summary>
        /// Replace affects every occurrence of the selected text, so selecting "a" in "a b a" wraps
        /// both "a"s in link tags.
        /// </summary>
        private void btn_CreateLink_Click(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(txtDesc.SelectedText))
            {
                //Replace the selected text to convert the selection to hyperlink
                txtDesc.Text = txtDesc.Text.Replace(txtDesc.SelectedText, "<link>" + txtDesc.SelectedText + "</link>");
            }
        }
    }
}

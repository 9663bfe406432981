/*
 * A WPF step for uploading a workflow that, when existingWorkflow is set, fills its fields from
 * the existing Workflow as a clone with new time-stamped names. The constructor builds the
 * runtime-group lists for Windows and Linux and the category list. The Loaded handler then uses
 * those lists to choose the type, category and runtime selections. The radio and category handlers
 * write the chosen type and snippet flag back into Workflow. The category handler also raises
 * CategoryChangedEvent so that its subscribers can adapt to snippet categories.
 */
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace RALVIDOR.Flowster.Administrator.UserControls
{
    /// <summary>
    /// Interaction logic for UploadWorkflowStep1 - Clone.xaml
    /// </summary>
    public partial class UploadWorkflowStep1Clone : UserControl
    {
        /// <summary>
        /// When true, the Loaded handler copies type, category, runtime groups, names, icon and
        /// parameters from Workflow, so it and Workflow must be set before the control loads.
        /// </summary>
        public bool existingWorkflow = false;
        public delegate void CategoryChangedDelegate(bool isSnippet);

        /// <summary>
        /// Category list loaded once in the constructor; SelectCategotyID searches this list, not a
        /// list later refreshed by btnAddCateg_Click.
        /// </summary>
        private List<AdministrationService.WorkflowCategory> categories;
        public AdministrationService.WorkflowTimestamp Workflow { get; set; }
        public event CategoryChangedDelegate CategoryChangedEvent;
        
        /// <summary>
        /// Maps a display label to a runtime group id; negative ids are fixed entries (-1 "Any", -2
        /// "Chosen from Portal", and for Linux -3 "No linux Agent") placed ahead of the groups
        /// returned by ServiceInterface.
        /// </summary>
        private Dictionary<string, int> runtimes;
        private Dictionary<string, int> linuxRuntimes;

        public UploadWorkflowStep1Clone()
        {
            InitializeComponent();
            LoadDefaultIcon();
            this.DataContext = this;

            // "Any" is offered only when ServiceInterface reports that one applies; "Chosen from
            // Portal" is always added.
            runtimes = new Dictionary<string, int>();
            if (ServiceInterface.EGWindowsContainsAny())
            {
                runtimes.Add("Any", -1);
            }
            runtimes.Add("Chosen from Portal", -2);

            linuxRuntimes = new Dictionary<string, int>();
            linuxRuntimes.Add("No linux Agent", -3);
            if (ServiceInterface.EGLinuxContainsAny())
            {
                linuxRuntimes.Add("Any", -1);
            }
            linuxRuntimes.Add("Chosen from Portal", -2);

            var windowsRuntimeGroupsDictionary = ServiceInterface.GetWindowsRuntimeGroups();
            var linuxRuntimeGroupsDictionary = ServiceInterface.GetLinuxRuntimeGroups();

            // Server group names must differ from the fixed labels and from each other, because
            // Dictionary.Add throws on a duplicate key.
            foreach (var pair in windowsRuntimeGroupsDictionary)
            {
                runtimes.Add(pair.Key, pair.Value);
            }

            foreach (var pair in linuxRuntimeGroupsDictionary)
            {
                linuxRuntimes.Add(pair.Key, pair.Value);
            }

            cbRuntimeGroup.ItemsSource = runtimes;
            cbLinuxRuntimeGroup.ItemsSource = linuxRuntimes;
                        
            categories = ServiceInterface.GetCategoriesList(false);
            cbCategory.ItemsSource = categories;

            // With no categories the combo box stays disabled until btnAddCateg_Click creates one.
            if (categories.Count == 0)
            {
                cbCategory.IsEnabled = false;
            }

            TranslateStep1();
        }

        /// <summary>
        /// Replaces the captions of the XAML labels, headers and columns with localized words
        /// looked up by key, adding a colon after field labels.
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
        /// Finds the position of the category whose ID_Category matches id and selects that index.
        /// If nothing matches, i ends equal to categories.Count, one past the last item.
        /// </summary>
        public void SelectCategotyID(int id)
        {
            int i = 0;
            foreach (var category in categories)
            {
                if (category.ID_Category.Equals(id))
                {
                    break;
                }
                i += 1;
            }
            cbCategory.SelectedIndex = i;
        }

        #region Events handling
        /// <summary>
        /// Applies the theme, then sets the radio buttons and selections. Runtime selections are
        /// matched by the position of the workflow's group id in enumeration order. For a new
        /// workflow only the Action radio is set, so any handler that writes Workflow.Type still
        /// needs Workflow to be non-null.
        /// </summary>
        private void uploadWorkflowStep1_loaded(object sender, EventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            int indexRunTime = 0;
            int indexLinuxRunTime = 0;

                if (existingWorkflow)
                {
                    if (Workflow.Type == "action")
                    {
                        radAction.IsChecked = true;
                    }
                    else
                    {
                        radApproval.IsChecked = true;
                    }
                    // The category id is read three Parent levels up from the timestamp object;
                    // the display name comes from two levels up and the version name from one.
                    SelectCategotyID(Workflow.Parent.Parent.Parent.ID_Category);

                    //Iterate over existing runtime groups 
                    foreach (var cur in runtimes)
                    {
                        // Counts entries until the id matches. With no match, the count reaches
                        // runtimes.Count, and the check after the branch falls back to index 0;
                        // for example, with 4 entries and no match indexRunTime ends at 4.
                        if (cur.Value.Equals(Workflow.IDRuntimeGroup))
                        {
                            break;
                        }
                        indexRunTime += 1;
                    }

                       //Iterate over existing linux runtime groups 
                    foreach (var cur in linuxRuntimes)
                    {
                        if (cur.Value.Equals(Workflow.IDLinuxRuntimeGroup))
                        {
                            break;
                        }
                        indexLinuxRunTime += 1;
                    }

                    //Cloned Process should have a new name
                    txtFilename.Text = Workflow.Filename + "_" + LMC.Word["cloned", LMC.TranslateTypes.UpperFirstLetters] + "_" + DateTime.Now.ToString("yyyyMMddhhmm");
                    // Filename is set first because its TextChanged handler overwrites txtDispName
                    // with the file name; this line then replaces that value with the parent's
                    // display name plus the clone suffix. The "hh" format gives a 12-hour clock
                    // hour.
                    txtDispName.Text = Workflow.Parent.Parent.DisplayName + "_" + LMC.Word["cloned", LMC.TranslateTypes.UpperFirstLetters] + "_" + DateTime.Now.ToString("yyyyMMddhhmm");
                    txtDesc.Text = Workflow.Description;
                    txtVersion.Text = Workflow.Parent.VersionName;
                    if (Workflow.Icon != null)
                    {
                        // Stored icon bytes are decoded from memory; when Icon is null, the
                        // default icon loaded in the constructor stays.
                        var iconStream = new MemoryStream(Workflow.Icon);
                        BitmapImage image = new BitmapImage();
                        image.BeginInit();
                        image.StreamSource = iconStream;
                        image.EndInit();
                        imgIcon.Source = image;
                    }
                    // The parameter list is derived from the workflow's source through
                    // ServiceInterface rather than copied from a stored list.
                    lvParams.ItemsSource = ServiceInterface.GetParametersSource(Workflow.Source);

                }
                else
                {
                    radAction.IsChecked = true;
                }

            // An index equal to Count means no entry matched, or the workflow is new, so the first
            // entry is selected.
            if (indexRunTime >= runtimes.Count)
            {
                cbRuntimeGroup.SelectedIndex = 0;
            }
            else
            {
                cbRuntimeGroup.SelectedIndex = indexRunTime;
            }
            if (indexLinuxRunTime >= linuxRuntimes.Count)
            {
                cbLinuxRuntimeGroup.SelectedIndex = 0;
            }
            else
            {
                cbLinuxRuntimeGroup.SelectedIndex = indexLinuxRunTime;
            }
        }

        /// <summary>
        /// Marks the workflow as an action and shows the parameter grid; Workflow must be non-null
        /// when this runs.
        /// </summary>
        public void radAction_Checked(object sender, EventArgs e)
        {
            Workflow.Type = "action";
            grpParameters.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Approval workflows hide the parameter grid. The warning text is shown only when GetRoles
        /// returns no roles, and it is recomputed on each check.
        /// </summary>
        public void radApproval_Checked(object sender, EventArgs e)
        {
            Workflow.Type = "approval";
            grpParameters.Visibility = Visibility.Collapsed;

            // Display that no approval roles have been defined 
            if (ServiceInterface.GetRoles().Count > 0)
            {
                ui_textBlockNoApprovalRolesMsg.Visibility = Visibility.Collapsed;
            }
            else
            {
                ui_textBlockNoApprovalRolesMsg.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// After the dialog confirms, the categories are fetched again and the new one is selected
        /// by matching its name. The combo box is enabled in case it was disabled for an empty
        /// list.
        /// </summary>
        private void btnAddCateg_Click(object sender, RoutedEventArgs e)
        {
            var newCategory = new dlgCategory(-1);
            if (newCategory.ShowDialog().Value)
            {
                var categs = ServiceInterface.GetCategoriesList(false);
                cbCategory.ItemsSource = categs;
                cbCategory.SelectedItem = categs.FirstOrDefault(ct => ct.Name == newCategory.categResult.Name);
                cbCategory.IsEnabled = true;
                
            }
        }

        /// <summary>
        /// Pushes the filename into its bound source first, then derives the display name from it
        /// without the extension. A display name containing "Approv" (case-sensitive) switches the
        /// type to approval; no text switches it back to action.
        /// </summary>
        private void txtFilename_TextChanged(object sender, TextChangedEventArgs e)
        {
            var bindingExpr = ((TextBox)sender).GetBindingExpression(TextBox.TextProperty);
            bindingExpr.UpdateSource();
            txtDispName.Text = Path.GetFileNameWithoutExtension(txtFilename.Text);
            if (txtDispName.Text.Contains("Approv"))
            {
                radApproval.IsChecked = true;
            }
        }

        private void ComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Writes the combo box's current Text into its bound source when focus leaves the box.
            var bindingExpr = ((ComboBox)sender).GetBindingExpression(ComboBox.TextProperty);
            bindingExpr.UpdateSource();
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var bindingExpr = ((TextBox)sender).GetBindingExpression(TextBox.TextProperty);
            bindingExpr.UpdateSource();
        }

        #endregion

        #region Icon Handling
        /// <summary>
        /// Accepts a single image file and checks it in three stages. A file over 200 KB is
        /// rejected before decoding, then the image is decoded, then images wider or taller than
        /// 256 pixels are rejected. Each failure shows a localized message and restores the default
        /// icon.
        /// </summary>
        private void btnSetIcon_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog selectIcon = new OpenFileDialog();
            selectIcon.Filter = "Graphic Files(*.jpg, *.ico, *.png, *.bmp, *.gif)|*.jpg;*.ico;*.png;*.bmp;*.gif|Icon Files(*.ico)|*.ico|JPEG Files(*.jpg)|*.jpg|All Files(*.*)|*.*";
            selectIcon.Multiselect = false;
            selectIcon.Title = "Select Icon File";
            selectIcon.CheckPathExists = true;

            if (selectIcon.ShowDialog() == true)
            {
                string selectedFile = selectIcon.FileName;

                var info = new FileInfo(selectedFile);
                // 204800 bytes is 200 × 1024; for example, a 210,000-byte file is rejected here
                // without being opened as an image.
                if (info.Length > 204800) //200KB
                {

                    LoadDefaultIcon();
                    MessageBox.Show(LMC.Word["MG147", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["image_too_large", LMC.TranslateTypes.UpperFirstLetters],
                                    MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                BitmapImage image = new BitmapImage();
                try
                {
                    image.BeginInit();
                    // A file that cannot be decoded while the image is initialised lands in the
                    // catch block, which shows the error and restores the default icon.
                    image.UriSource = new Uri(selectedFile, UriKind.RelativeOrAbsolute);
                    image.EndInit();
                }
                catch (Exception)
                {
                    MessageBox.Show(LMC.Word["MG309", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters],
                                    MessageBoxButton.OK, MessageBoxImage.Hand);
                    LoadDefaultIcon();
                    return;
                }

                // The image is shown before its size check, so an oversized image briefly replaces
                // the icon until LoadDefaultIcon restores the default.
                imgIcon.Source = image;

                if (image.PixelWidth > 256 || image.PixelHeight > 256)
                {
                    MessageBox.Show(LMC.Word["MG146", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters],
                                    MessageBoxButton.OK, MessageBoxImage.Hand);
                    LoadDefaultIcon();
                    return;
                }
            }
        }

  /// <summary>
  /// Loads the packaged default icon from the Administrator assembly's resources; a failure is
  /// logged and the current icon is left unchanged.
  /// </summary>
  private void LoadDefaultIcon()
        {
            Uri resourceUri = new Uri(@"/Administrator;component/Images/Windows/default.ico", UriKind.RelativeOrAbsolute);
            try
            {
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.UriSource = resourceUri;
                image.EndInit();
                imgIcon.Source = image;
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "LoadDefaultIcon Workflow");
            }
        }
        #endregion

        /// <summary>
        /// A snippet category forces the type to action, sets IsSnippet, and hides the type and
        /// runtime-group controls. Any other category clears IsSnippet and shows them again. Both
        /// branches raise CategoryChangedEvent with the snippet flag.
        /// </summary>
        private void cbCategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedCategory = cbCategory.SelectedItem as AdministrationService.WorkflowCategory;
            if (selectedCategory != null && selectedCategory.IsSnippetCategory == true)
            {
                if (Workflow != null)
                {
                    // Only the snippet branch changes Type; leaving a snippet category keeps
                    // "action" until a radio button is checked.
                    Workflow.Type = "action";
                    Workflow.IsSnippet = true;
                }
                grd_wfType.Visibility = Visibility.Collapsed;
                cbRuntimeGroup.Visibility = Visibility.Collapsed;
                cbLinuxRuntimeGroup.Visibility = Visibility.Collapsed;
                label2.Visibility = Visibility.Collapsed;
                lblRuntimeGroup.Visibility = Visibility.Collapsed;
                lblLinuxRuntimeGroup.Visibility = Visibility.Collapsed;
                CategoryChangedEvent(true);


            }
            else
            {
                if (Workflow != null)
                {
                    Workflow.IsSnippet = false;
                }
                grd_wfType.Visibility = Visibility.Visible;
                cbRuntimeGroup.Visibility = Visibility.Visible;
                cbLinuxRuntimeGroup.Visibility = Visibility.Visible;
                label2.Visibility = Visibility.Visible;
                lblRuntimeGroup.Visibility = Visibility.Visible;
                lblLinuxRuntimeGroup.Visibility = Visibility.Visible;
                CategoryChangedEvent(false);
            }
        }

    }
}

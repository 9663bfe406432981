/*
 * A three-step WPF wizard that uploads a new workflow or edits an existing one. The constructors
 * set newWorkflow and selectedWorkflow. Window_Loaded fills the step controls and shows step 1.
 * Next and Previous move inital_step, and SetStep shows the matching user control and updates the
 * title and progress bar. Save_CanExecute validates the form and records the chosen type, and
 * Save_Executed calls CreateWorkflow, deletes the temporary workflow folder and closes with a true
 * DialogResult. For a new workflow, CreateWorkflow reads and, when needed, decrypts the chosen XML
 * file, builds the version, display name and category chain, and imports profile files from the
 * temporary folder; in every case it copies the form fields and a PNG-encoded icon.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.UserControls;
using MahApps.Metro.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public partial class dlgUploadEditWorkflow : MetroWindow
    {
        /// <summary>
        /// Assigned only in Save_CanExecute, so SetStep and CreateWorkflow read whatever "action"
        /// or "approval" value that handler last set.
        /// </summary>
        private string type;
        /// <summary>
        /// Current wizard step, moved by Next and Previous without bounds; SetStep has no case
        /// outside 1 to 3, so such values leave the view unchanged.
        /// </summary>
        public int inital_step = 1;
        public int total_steps = 3;

        private TreeView wfTree;
        public WorkflowTimestampViewModel selectedWorkflow { get; set; }
        public bool newWorkflow { get; set; }

        /// <summary>
        /// Sets the language from the service before reading any LMC.Word entry, so the window
        /// caption, description and button labels come out in that language.
        /// </summary>
        private void TranslateDialogUploadEdit()
        {
            //TRANSLATE========================================================================================
            LMC.LanguageType = ServiceInterface.GetLanguageType();
            txtWindowDescription.Text = LMC.Word["upload_edit_msg8573", LMC.TranslateTypes.UpperFirstLetters];
            prvText.Text = LMC.Word["previous", LMC.TranslateTypes.UpperFirstLetters];
            nextText.Text = LMC.Word["next", LMC.TranslateTypes.UpperFirstLetters];
            finishText.Text = LMC.Word["finish", LMC.TranslateTypes.UpperFirstLetters];
            cancelText.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }
        // NEW WORKFLOW
        public dlgUploadEditWorkflow(ref TreeView wfTree)
        {
            this.wfTree = wfTree;

            // A new upload starts from an empty timestamp so Window_Loaded can read
            // Base.UsersGroups and the icon control has a Workflow; CreateWorkflow later replaces
            // this object with one built from the file.
            selectedWorkflow = new WorkflowTimestampViewModel(new WorkflowTimestamp());
            newWorkflow = true;

            InitializeComponent();

            ui_uploadControl1.txtDispName.Focus();
            TranslateDialogUploadEdit();
        }

        // EDIT WORKFLOW
        public dlgUploadEditWorkflow(WorkflowTimestampViewModel existingWorkflow, ref TreeView wfTree)
        {
            this.wfTree = wfTree;

            selectedWorkflow = existingWorkflow;
            newWorkflow = false;

            InitializeComponent();

            // Tells the first step control that it is editing a stored workflow rather than
            // importing a new file.
            ui_uploadControl1.existingWorkflow = true;
            ui_uploadControl1.txtDispName.Focus();

            TranslateDialogUploadEdit();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            // Hands the same Base object to the step controls, so their edits and CreateWorkflow
            // work on one shared instance.
            ui_uploadControl1.Workflow = selectedWorkflow.Base;

            ui_uploadControl2.items = selectedWorkflow.Base.UsersGroups;
            
            // Approval roles are preloaded only when editing; a new workflow starts with the roles
            // control's own selection.
            if (!newWorkflow) ui_uploadControl2R.SelectedRoles = selectedWorkflow.Base.RolesApproval;
            
            SetStep(1);

            // start listener to check when user changes the category comboBox in step 1
            ui_uploadControl1.CategoryChangedEvent += Ui_uploadControl1_CategoryChangedEvent;
        }
         
        /// <summary>
        /// A snippet category turns the wizard into a single step: the title reads 1 / 1, progress
        /// is full and Next is disabled; any other category restores step 1 of 3 with Next enabled.
        /// </summary>
        private void Ui_uploadControl1_CategoryChangedEvent(bool isSnippet)
        {
            if (isSnippet)
            {
                Title = (!newWorkflow ? LMC.Word["edit", LMC.TranslateTypes.UpperFirstLetters] + " Workflow - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters] : LMC.Word["upload", LMC.TranslateTypes.UpperFirstLetters] + " Workflow - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters]) + 1 + " / 1 - " + LMC.Word["general_information", LMC.TranslateTypes.UpperFirstLetters];
                prgBar.Value = 100;
                btnNext.IsEnabled = false;
            }
            else
            {
                Title = (!newWorkflow ? LMC.Word["edit", LMC.TranslateTypes.UpperFirstLetters] + " Workflow - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters] : LMC.Word["upload", LMC.TranslateTypes.UpperFirstLetters] + " Workflow - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters]) + 1 + " / 3 - " + LMC.Word["general_information", LMC.TranslateTypes.UpperFirstLetters];
                prgBar.Value = 33;
                btnNext.IsEnabled = true;
            }
        }

        private void btnNext_Click(object sender, ExecutedRoutedEventArgs e)
        {
            inital_step++;
            SetStep(inital_step);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            inital_step--;
            SetStep(inital_step);
        }

        /// <summary>
        /// Runs CreateWorkflow again so edits made after the summary step are applied, then deletes
        /// the temporary folder and clears its path, which keeps a later CreateWorkflow from
        /// importing those profiles again.
        /// </summary>
        private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CreateWorkflow();

            if (Directory.Exists(GlobalData.Instance.WorkflowTemporaryPath))
            {
                Directory.Delete(GlobalData.Instance.WorkflowTemporaryPath, true);
                GlobalData.Instance.WorkflowTemporaryPath = string.Empty;
            }
             
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Picks the type from the radio buttons, with approval winning if both read as checked,
        /// then leaves CanExecute false on the first failing check.
        /// </summary>
        private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if ((bool)ui_uploadControl1.radAction.IsChecked)
            {
                type = "action";
            }
            if ((bool)ui_uploadControl1.radApproval.IsChecked)
            {
                type = "approval";
            }

            e.CanExecute = false;

            if (ui_uploadControl1.radAction.IsChecked == null
             && ui_uploadControl1.radApproval.IsChecked == null)
                return;

            if (string.IsNullOrEmpty(ui_uploadControl1.txtDispName.Text))
                return;

            if (string.IsNullOrEmpty(ui_uploadControl1.txtFilename.Text))
                return;

            if (string.IsNullOrEmpty(ui_uploadControl1.txtVersion.Text))
                return;

            // The description needs at least five characters: "Tests" passes, "Test" does not.
            if (string.IsNullOrEmpty(ui_uploadControl1.txtDesc.Text) || ui_uploadControl1.txtDesc.Text.Length < 5)
                return;

            if (string.IsNullOrEmpty(ui_uploadControl1.cbCategory.Text))
                return;

            // For approval workflows, on the Save command or while on step 2, the selected roles
            // are copied into the workflow and at least one is required; an empty selection keeps
            // the command disabled.
            if (type == "approval")
                if (((RoutedCommand)e.Command).Name == "Save" || inital_step == 2)
                {
                    selectedWorkflow.Base.RolesApproval = ui_uploadControl2R.SelectedRoles.ToList();
                    if (selectedWorkflow.Base.RolesApproval.Count == 0)
                    {
                        e.CanExecute = false;
                        return;
                    }
                }

            e.CanExecute = true;
        }

        /// <summary>
        /// Each title is built from the "edit" or "upload" word, " Workflow - ", the "step" word,
        /// the step number, " / 3 - " and the section word.
        /// </summary>
        public void SetStep(int step)
        {
            switch (step)
            {
                case 1:
                    Title = (!newWorkflow ? LMC.Word["edit", LMC.TranslateTypes.UpperFirstLetters] + " Workflow - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters] : LMC.Word["upload", LMC.TranslateTypes.UpperFirstLetters] + " Workflow - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters]) + step + " / 3 - " + LMC.Word["general_information", LMC.TranslateTypes.UpperFirstLetters];
                    prgBar.Value = 33;
                    // Step 1 has nothing before it, so Previous is disabled here and re-enabled on
                    // step 2.
                    btnPrev.IsEnabled = false;
                    ui_uploadControl1.Visibility = Visibility.Visible;
                    ui_uploadControl2.Visibility = Visibility.Collapsed;
                    ui_uploadControl2R.Visibility = Visibility.Collapsed;
                    ui_uploadControl4.Visibility = Visibility.Collapsed;
                    break;

                case 2:
                    prgBar.Value = 66;
                    btnPrev.IsEnabled = true;
                    btnNext.IsEnabled = true;
                    ui_uploadControl1.Visibility = Visibility.Collapsed;
                    
                        ui_uploadControl4.Visibility = Visibility.Collapsed;
                        
                        // Approval workflows choose approval roles on step 2; all other types get
                        // the users and groups assignment control.
                        if (type == "approval")
                        {
                            Title = (!newWorkflow ? LMC.Word["edit", LMC.TranslateTypes.UpperFirstLetters] + " Workflow - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters] : LMC.Word["upload", LMC.TranslateTypes.UpperFirstLetters] + " Workflow - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters]) + step + " / 3 - " + LMC.Word["approval_roles", LMC.TranslateTypes.UpperFirstLetters];
                           ui_uploadControl2.Visibility = Visibility.Collapsed;
                            ui_uploadControl2R.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            Title = (!newWorkflow ? LMC.Word["edit", LMC.TranslateTypes.UpperFirstLetters] + " Workflow - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters] : LMC.Word["upload", LMC.TranslateTypes.UpperFirstLetters] + " Workflow - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters]) + step + " / 3 - " + LMC.Word["user_role_assignment", LMC.TranslateTypes.UpperFirstLetters];
                            ui_uploadControl2.Visibility = Visibility.Visible;
                            ui_uploadControl2R.Visibility = Visibility.Collapsed;
                        }
                    break;

                case 3:
                    // Commits the selected users and groups and builds the workflow before the
                    // summary control reads it, so the summary reflects the current form.
                    selectedWorkflow.Base.UsersGroups = ui_uploadControl2.GetSelectedItems();
                    CreateWorkflow();
                    ui_uploadControl4.UpdateWorkflowFields(selectedWorkflow.Base);
                    Title = (!newWorkflow ? LMC.Word["edit", LMC.TranslateTypes.UpperFirstLetters] + " Workflow - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters] : LMC.Word["upload", LMC.TranslateTypes.UpperFirstLetters] + " Workflow - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters]) + step + " / 3 - " + LMC.Word["summary", LMC.TranslateTypes.UpperFirstLetters];
                    btnNext.IsEnabled = false;
                    prgBar.Value = 100;
                    ui_uploadControl1.Visibility = Visibility.Collapsed;
                    ui_uploadControl2.Visibility = Visibility.Collapsed;
                    ui_uploadControl2R.Visibility = Visibility.Collapsed;
                    ui_uploadControl4.Visibility = Visibility.Visible;
                    break;
            }
        }

        private void CreateWorkflow()
        {
            // Without a chosen file there is nothing to import or update, so the workflow is left
            // unchanged.
            if (string.IsNullOrEmpty(ui_uploadControl1.txtFilename.Text))
                return;

            if (newWorkflow)
            {
                // open xdocument
                StreamReader _TR = new StreamReader(@ui_uploadControl1.txtFilename.Text);
                // The file is loaded through XElement and reparsed into an XmlDocument with
                // whitespace kept, which the decryption call then works on.
                string _XIn = XElement.Load(_TR).ToString();

                XmlDocument document = new XmlDocument();
                document.PreserveWhitespace = true;
                document.LoadXml(_XIn);

                // Decrypts only when the document holds an EncryptedData element; the key comes
                // from the service, which resolves GlobalData.Instance.msb.
                if (document.GetElementsByTagName("EncryptedData")[0] != null && document.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                {
                    Decrypt.RijndaelSymetricKeyDecrypt(document, ServiceInterface.GetString(GlobalData.Instance.msb));
                }

                MemoryStream memoryStream = new MemoryStream();

                PngBitmapEncoder encoder = new PngBitmapEncoder();

                encoder.Frames.Add(BitmapFrame.Create(ui_uploadControl1.imgIcon.Source as BitmapImage));

                encoder.Save(memoryStream);
                byte[] encodedMap = memoryStream.GetBuffer();

                // Replaces selectedWorkflow, so the shared Base given to the controls in
                // Window_Loaded is no longer the one being saved; Source is read from the document
                // after any decryption.
                selectedWorkflow = new WorkflowTimestampViewModel(new WorkflowTimestamp
                {
                    Comment = "Workflow Imported",
                    IsDefault = false,
                    Source = XElement.Load(new XmlNodeReader(document)),
                    CleanedSource = ServiceInterface.GetAndEncryptCleanedSource(document.InnerXml),
                    Timestamp = DateTime.Now,
                    RolesApproval = ui_uploadControl2R.SelectedRoles,
                    Screenshot = this.ui_uploadControl1.Workflow.Screenshot,
                    Icon = encodedMap,
                    IsEnabled = true,
                    IsSnippet = this.ui_uploadControl1.Workflow.IsSnippet
                });

                // Builds the chain the rest of the code walks: timestamp, then WorkflowVersion,
                // then WorkflowDisplayName, then the selected category.
                selectedWorkflow.Base.Parent = new WorkflowVersion
                {
                    VersionName = ui_uploadControl1.txtVersion.Text,
                    Parent = new WorkflowDisplayName
                    {
                        DisplayName = ui_uploadControl1.txtDispName.Text,
                        OrderIndex = 0,
                        Parent = ui_uploadControl1.cbCategory.SelectedItem as WorkflowCategory
                    }
                };
            
                _TR.Close();

                // profiles
                if (GlobalData.Instance.WorkflowTemporaryPath != string.Empty)
                {
                    DirectoryInfo dir = new DirectoryInfo(GlobalData.Instance.WorkflowTemporaryPath);
                    FileInfo[] ff = dir.GetFiles();
                    foreach (FileInfo f in ff)
                    {
                        if (f.Extension == ".xml")
                        {
                            String profileName = f.FullName;
                            DateTime time = DateTime.Now;
                            // An underscore suffix is read as a DateTime.FromBinary value and
                            // stripped from the profile name. For "Default_123.xml",
                            // FromBinary(123) falls in year 1, before 1754, so the date becomes
                            // now and the name becomes "Default". A suffix that is not a number is
                            // caught, leaving the full name and the current time.
                            if (f.FullName.Contains('_'))
                            {
                                String tt = Path.GetFileNameWithoutExtension(profileName).Split('_').Last();
                                try
                                {
                                    time = DateTime.FromBinary(long.Parse(tt));
                                    if (time < new DateTime(1754, 1, 1)) time = DateTime.Now;
                                    profileName = profileName.Replace("_" + tt, "");
                                }
                                catch
                                {
                                }
                            }
                            String tr = File.ReadAllText(f.FullName);

                            ServiceInterface.SaveProfile(new WorkflowProfile
                            {
                                Name = Path.GetFileNameWithoutExtension(profileName),
                                WorkflowName = selectedWorkflow.Base.Parent.Parent.DisplayName,
                                WorkflowVersion = selectedWorkflow.Base.Parent.VersionName,
                                SerializedXML = tr,
                                Date = time,
                                Notes = LMC.Word["this_profile_was_imported_with_the_task", LMC.TranslateTypes.OnlyFirst]
                            }, selectedWorkflow.Base);
                        }
                    }
                }
            }

            // Runs for both new and edited workflows. It first writes the selected category's ID
            // into the category object currently attached, then replaces that object with the
            // selected one.
            selectedWorkflow.Base.Parent.Parent.Parent.ID_Category = (this.ui_uploadControl1.cbCategory.SelectedItem as WorkflowCategory).ID_Category;
            selectedWorkflow.Base.Parent.Parent.DisplayName = ui_uploadControl1.txtDispName.Text;
            selectedWorkflow.Base.Parent.VersionName = ui_uploadControl1.txtVersion.Text;
            selectedWorkflow.Base.Parent.Parent.Parent = ui_uploadControl1.cbCategory.SelectedItem as WorkflowCategory;

            // Both runtime group combos need a selection, since a null SelectedValue cannot be
            // unboxed to int.
            selectedWorkflow.Base.IDRuntimeGroup = (int)ui_uploadControl1.cbRuntimeGroup.SelectedValue;
            selectedWorkflow.Base.IDLinuxRuntimeGroup = (int)ui_uploadControl1.cbLinuxRuntimeGroup.SelectedValue;
            selectedWorkflow.Base.Type = type;
            selectedWorkflow.Base.UsersGroups = ui_uploadControl2.GetSelectedItems();
            selectedWorkflow.Base.Description = ui_uploadControl1.txtDesc.Text;
                // Keeps only the bare file name: "flows/Order.xml" is stored as "Order".
                selectedWorkflow.Base.Filename = Path.GetFileNameWithoutExtension(ui_uploadControl1.txtFilename.Text);
            selectedWorkflow.Base.IsSnippet = this.ui_uploadControl1.Workflow.IsSnippet;

            // The icon is encoded to PNG again for both paths, overwriting the icon set when a new
            // workflow was built.
            MemoryStream memoryStream1 = new MemoryStream();

            PngBitmapEncoder encoder1 = new PngBitmapEncoder();

            encoder1.Frames.Add(BitmapFrame.Create(ui_uploadControl1.imgIcon.Source as BitmapImage));

            encoder1.Save(memoryStream1);
            byte[] encodedMap1 = memoryStream1.GetBuffer();

            selectedWorkflow.Base.Icon = encodedMap1;
        }
    }        
}

/*
 * A three-step WPF wizard that copies a workflow's settings into a new WorkflowTimestamp. Step 1
 * (ui_uploadControl1) collects the name, file name, version, description, category, runtime
 * groups, type and icon. Step 2 shows either the approval-role picker (ui_uploadControl2R) or the
 * user/group picker (ui_uploadControl2), depending on the type, and step 3 shows a summary in
 * ui_uploadControl4. The navigation buttons change inital_step and call SetStep, which shows one
 * panel at a time and updates the title and progress bar. CloneWorkflow writes the form into
 * selectedWorkflow and copies it into ClonedWorkflow; it runs when step 2 is entered and again on
 * Save. The shared type field is set only in Save_CanExecute and is read by SetStep and
 * CloneWorkflow.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.UserControls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgCloneWorkflow.xaml
    /// </summary>
    public partial class dlgCloneWorkflow : MetroWindow
    {
        /// <summary>
        /// Edited in place by the wizard. Its Parent chain holds the version name (Parent), the
        /// display name (Parent.Parent) and the category (Parent.Parent.Parent).
        /// </summary>
        public WorkflowTimestamp selectedWorkflow { get; set; }
        /// <summary>
        /// Set only at the end of a successful CloneWorkflow, as an ObjectCopier copy of
        /// selectedWorkflow.
        /// </summary>
        public WorkflowTimestamp ClonedWorkflow { get; set; }

        /// <summary>
        /// True when the dialog was opened without a workflow; only an existing workflow gets its
        /// approval roles preloaded.
        /// </summary>
        public bool newWorkflow { get; set; }

        /// <summary>
        /// Filled by CloneWorkflow with every profile it copies and saves, in the order it saves
        /// them.
        /// </summary>
        public List<WorkflowProfile> ClonedProfiles = new List<WorkflowProfile>();

        /// <summary>
        /// Holds "action" or "approval", written from the radio buttons in Save_CanExecute. It
        /// stays null until that handler runs with one of them checked.
        /// </summary>
        private string type;

        /// <summary>
        /// Current wizard step, from 1 to 3. The buttons change it before calling SetStep, and
        /// SetStep moves it back when step 2 cannot be entered.
        /// </summary>
        public int inital_step = 1;
        public int total_steps = 3;


        /// <summary>
        /// Starts from an empty WorkflowTimestamp, so the form opens blank.
        /// </summary>
        public dlgCloneWorkflow()
        {
            this.selectedWorkflow = new WorkflowTimestamp();
            this.newWorkflow = true;
            this.InitializeComponent();
            this.ui_uploadControl1.txtDispName.Focus();
        }

        /// <summary>
        /// Marks the upload control as editing an existing workflow before the window loads.
        /// </summary>
        public dlgCloneWorkflow(RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowTimestamp existingWorkflow)
        {
            this.selectedWorkflow = existingWorkflow;
            this.newWorkflow = false;
            this.InitializeComponent();
            this.ui_uploadControl1.existingWorkflow = true;
            this.ui_uploadControl1.txtDispName.Focus();

        }

        /// <summary>
        /// Binds each panel to selectedWorkflow and opens step 1, then listens for category changes
        /// from the first panel.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            
            ui_uploadControl1.Workflow = this.selectedWorkflow;
            ui_uploadControl2.items = this.selectedWorkflow.UsersGroups;
            if (!this.newWorkflow)
            {
                ui_uploadControl2R.SelectedRoles = this.selectedWorkflow.RolesApproval;
            }
            SetStep(1);
            ui_uploadControl1.CategoryChangedEvent += Ui_uploadControl1_CategoryChangedEvent;

        }

        /// <summary>
        /// A snippet category shrinks the wizard to a single step: the title shows 1 / 1, the bar
        /// is full and Next is disabled. Any other category restores the 1 / 3 title at 33%.
        /// </summary>
        private void Ui_uploadControl1_CategoryChangedEvent(bool isSnippet)
        {
            if (isSnippet)
            {
                this.Title = LMC.Word["clone_task", LMC.TranslateTypes.UpperFirstLetters] + " - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters] + " " + 1 + " / 1 - " + LMC.Word["general_information", LMC.TranslateTypes.UpperFirstLetters];
                this.prgBar.Value = 100;
                btnNext.IsEnabled = false;
            }
            else
            {
                this.Title = LMC.Word["clone_task", LMC.TranslateTypes.UpperFirstLetters] + " - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters] + " " + 1 + " / 3 - " + LMC.Word["general_information", LMC.TranslateTypes.UpperFirstLetters];
                this.prgBar.Value = 33;
                btnNext.IsEnabled = true;
            }
        }

        /// <summary>
        /// Increments and then shows the step. If cloning fails on the way to step 2, SetStep
        /// decrements again, so the counter goes 1 → 2 → 1.
        /// </summary>
        private void btnNext_Click(object sender, ExecutedRoutedEventArgs e)
        {
                this.inital_step++;
                this.SetStep(inital_step);
        }

        /// <summary>
        /// Closes with DialogResult false and leaves selectedWorkflow as it was last edited.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Goes back one step with no check; moving from 2 to 1 re-shows the first panel.
        /// </summary>
        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            this.inital_step--;
            this.SetStep(this.inital_step);
        }

        /// <summary>
        /// Runs the clone again so the latest edits are captured. On success it deletes the
        /// temporary workflow folder and its contents, clears the stored path and closes with
        /// DialogResult true; on failure the dialog stays open.
        /// </summary>
        private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (this.CloneWorkflow())
            {
                if (Directory.Exists(GlobalData.Instance.WorkflowTemporaryPath))
                {
                    Directory.Delete(GlobalData.Instance.WorkflowTemporaryPath, true);
                    GlobalData.Instance.WorkflowTemporaryPath = string.Empty;

                }

                this.DialogResult = true;
                this.Close();
            }
        }

        /// <summary>
        /// Records the workflow type, then enables the command only when every step-1 field is
        /// filled. The description needs at least 5 characters, so "abcd" keeps it disabled.
        /// </summary>
        private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // If neither radio button is checked, type keeps whatever value it had before.
            if (this.ui_uploadControl1.radAction.IsChecked.Value) type = "action";
            if (this.ui_uploadControl1.radApproval.IsChecked.Value) type = "approval";

            e.CanExecute = false;
            if (!this.ui_uploadControl1.radAction.IsChecked.HasValue && !this.ui_uploadControl1.radApproval.IsChecked.HasValue) return;
            if (String.IsNullOrEmpty(this.ui_uploadControl1.txtDispName.Text)) return;            
            if (String.IsNullOrEmpty(this.ui_uploadControl1.txtFilename.Text)) return;
            if (String.IsNullOrEmpty(this.ui_uploadControl1.txtVersion.Text)) return;
            if (String.IsNullOrEmpty(this.ui_uploadControl1.txtDesc.Text) || this.ui_uploadControl1.txtDesc.Text.Length < 5) return;
            if (String.IsNullOrEmpty(ui_uploadControl1.cbCategory.Text)) return;
            // For approval workflows, roles are checked when the command is Save or the wizard is
            // on step 2. The selected roles are copied into selectedWorkflow, and an empty list
            // disables the command.
            if (type == "approval")
            {
                if (((System.Windows.Input.RoutedCommand)e.Command).Name == "Save" || inital_step == 2)
                {
                    selectedWorkflow.RolesApproval = ui_uploadControl2R.SelectedRoles.ToList();
                    if (selectedWorkflow.RolesApproval.Count == 0)
                    {
                        e.CanExecute = false;
                        return;
                    }
                }
            }
            e.CanExecute = true;
        }


        /// <summary>
        /// Each case sets the title, the progress bar, the button states and which single panel is
        /// visible; values outside 1 to 3 change nothing.
        /// </summary>
        public void SetStep(int step)
        {
            switch (step)
            {
                case 1:
                    this.Title = LMC.Word["clone_task", LMC.TranslateTypes.UpperFirstLetters] + " - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters] + " " + step + " / 3 - " + LMC.Word["general_information", LMC.TranslateTypes.UpperFirstLetters];
                    this.prgBar.Value = 33;
                    this.btnPrev.IsEnabled = false;
                    
                    this.ui_uploadControl1.Visibility = Visibility.Visible;
                    this.ui_uploadControl2.Visibility = Visibility.Collapsed;
                    this.ui_uploadControl2R.Visibility = Visibility.Collapsed;
                    this.ui_uploadControl4.Visibility = Visibility.Collapsed;

                    
                    break;
                case 2:
                    // Step-1 data is committed by cloning before step 2 is shown. On failure the
                    // step counter is rolled back and the panels stay as they were.
                    if (!this.CloneWorkflow())
                    {
                        this.inital_step--;
                        break;
                    }
                    else
                    {
                        this.prgBar.Value = 66;
                        this.btnPrev.IsEnabled = true;
                        this.btnNext.IsEnabled = true;


                        this.ui_uploadControl1.Visibility = Visibility.Collapsed;
                        this.ui_uploadControl4.Visibility = Visibility.Collapsed;

                        // The type decides whether step 2 picks approval roles or assigns users
                        // and groups.
                        if (type == "approval")
                        {
                            this.Title = LMC.Word["clone_task", LMC.TranslateTypes.UpperFirstLetters] + " - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters] + " " + step + " / 3 - " + LMC.Word["approval_roles", LMC.TranslateTypes.UpperFirstLetters];
                            this.ui_uploadControl2.Visibility = Visibility.Collapsed;
                            this.ui_uploadControl2R.Visibility = Visibility.Visible;
                            break;
                        }
                        else
                        {
                            this.Title = LMC.Word["clone_task", LMC.TranslateTypes.UpperFirstLetters] + " - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters] + " " + step + " / 3 - " + LMC.Word["user_role_assignment", LMC.TranslateTypes.UpperFirstLetters];
                            this.ui_uploadControl2.Visibility = Visibility.Visible;
                            this.ui_uploadControl2R.Visibility = Visibility.Collapsed;
                            break;
                        }
                    }
                    
                case 3:
                    // Reads the chosen users and groups into the workflow before the summary panel
                    // is filled from it.
                    this.selectedWorkflow.UsersGroups = this.ui_uploadControl2.GetSelectedItems();
                    this.ui_uploadControl4.UpdateWorkflowFields(this.selectedWorkflow);

                    this.Title = LMC.Word["clone_task", LMC.TranslateTypes.UpperFirstLetters] + " - " + LMC.Word["step", LMC.TranslateTypes.UpperFirstLetters] + " " + step + " / 3 - " + LMC.Word["summary", LMC.TranslateTypes.UpperFirstLetters];
                    this.btnNext.IsEnabled = false;
                    this.prgBar.Value = 100;

                    this.ui_uploadControl1.Visibility = Visibility.Collapsed;
                    this.ui_uploadControl2.Visibility = Visibility.Collapsed;
                    this.ui_uploadControl2R.Visibility = Visibility.Collapsed;
                    this.ui_uploadControl4.Visibility = Visibility.Visible;

                    break;
            }
            return;
        }

        /// <summary>
        /// Returns false, leaving selectedWorkflow untouched, when the file name is empty or
        /// invalid. Otherwise it writes every form value into selectedWorkflow and returns true.
        /// </summary>
        private bool CloneWorkflow()
        {
            if (String.IsNullOrEmpty(this.ui_uploadControl1.txtFilename.Text)) return false;
            // The pattern allows word characters, hyphens, dots and spaces, but spaces are
            // rejected separately. So "my-flow.xaml" passes, while "my flow" shows the error
            // message.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("^[\\w\\-. ]+$");
            if (this.ui_uploadControl1.txtFilename.Text.Contains(" ") || !r.IsMatch(this.ui_uploadControl1.txtFilename.Text))
            {
                System.Windows.MessageBox.Show(LMC.Word["MG317", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            this.selectedWorkflow.Parent.Parent.Parent.ID_Category = (this.ui_uploadControl1.cbCategory.SelectedItem as WorkflowCategory).ID_Category;

            // Profiles are copied only when the display name or version differs from the stored
            // one. They are looked up under the old name and version before those values are
            // overwritten.
            if (selectedWorkflow.Parent.Parent.DisplayName != this.ui_uploadControl1.txtDispName.Text || selectedWorkflow.Parent.VersionName != ui_uploadControl1.txtVersion.Text)
            {
                //Riprendo i profili di quel workflow
                foreach (WorkflowProfile wp in ServiceInterface.GetProfilesForWorkflow(selectedWorkflow.Parent.Parent.DisplayName, selectedWorkflow.Parent.VersionName))
                {
                     // The listed profile is given the XML loaded by its ID before it is copied.
                     wp.SerializedXML = ServiceInterface.GetProfileById(wp.ID).SerializedXML;
                    WorkflowProfile newWp = ObjectCopier.CloneObject<AdministrationService.WorkflowProfile>(wp);
                    // A profile "Default" cloned for workflow "Invoice" at version "2" becomes
                    // "Default_Invoice_v2".
                    newWp.Name = newWp.Name + "_" + this.ui_uploadControl1.txtDispName.Text + "_v" + this.ui_uploadControl1.txtVersion.Text;
                    newWp.WorkflowName = this.ui_uploadControl1.txtDispName.Text;
                    newWp.WorkflowVersion = this.ui_uploadControl1.txtVersion.Text;
                    this.ClonedProfiles.Add(newWp);

                    ServiceInterface.SaveProfile(newWp, this.selectedWorkflow);
                    
                    // scriverli
                }

                // Storing the new version and name means a second call with the same form values
                // finds no difference and copies no profiles again.
                selectedWorkflow.Parent.VersionName = ui_uploadControl1.txtVersion.Text;
                selectedWorkflow.Parent.Parent.DisplayName = ui_uploadControl1.txtDispName.Text;


            }

            // The selected category object replaces the parent, after its ID was also written onto
            // the old parent above.
            this.selectedWorkflow.Parent.Parent.Parent = this.ui_uploadControl1.cbCategory.SelectedItem as WorkflowCategory;
            // The runtime-group selections are cast directly to int from SelectedValue.
            this.selectedWorkflow.IDRuntimeGroup = (int)this.ui_uploadControl1.cbRuntimeGroup.SelectedValue;
            this.selectedWorkflow.IDLinuxRuntimeGroup = (int)this.ui_uploadControl1.cbLinuxRuntimeGroup.SelectedValue;
            this.selectedWorkflow.Type = type;
            this.selectedWorkflow.UsersGroups = this.ui_uploadControl2.GetSelectedItems();
            this.selectedWorkflow.Description = this.ui_uploadControl1.txtDesc.Text;
            // The extension is dropped, so "flow.xaml" is stored as "flow".
            this.selectedWorkflow.Filename = System.IO.Path.GetFileNameWithoutExtension(this.ui_uploadControl1.txtFilename.Text);
            string source = this.selectedWorkflow.Source?.ToString();
            MemoryStream memoryStream = new MemoryStream();

            // The icon shown in the form is re-encoded as PNG into memory and stored as bytes on
            // the workflow.
            PngBitmapEncoder pngBitmapEncoder = new PngBitmapEncoder()
            {
                Frames = {
                        BitmapFrame.Create (ui_uploadControl1.imgIcon.Source as BitmapImage)
                    }
            };

            pngBitmapEncoder.Save((Stream)memoryStream);
            byte[] buffer = memoryStream.GetBuffer();
            this.selectedWorkflow.Icon = buffer;
            // Each clone is stamped with the local time.
            this.selectedWorkflow.Timestamp = DateTime.Now;

            // The copy is taken last, so it contains every field written above.
            this.ClonedWorkflow = ObjectCopier.CloneObject<AdministrationService.WorkflowTimestamp>(this.selectedWorkflow);

            return true;
        }
    }
}

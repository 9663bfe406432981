/*
 * Runs a three-step wizard that turns a workflow into a clone. Step one edits general information,
 * step two assigns users and groups, and step three shows a summary. Moving from step one to step
 * two and pressing Save both call CloneWorkflow. It validates the filename, writes the form values
 * into selectedWorkflow, saves renamed profile copies when the name or version changed, and builds
 * ClonedWorkflow from the result. The inital_step counter tracks the visible step, and SetStep
 * rolls it back when cloning fails. A snippet category shortens the wizard to its first step only.
 */
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.CustomControls;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Properties;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace RALVIDOR.Flowster.Designer.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgCloneWorkflow.xaml
    /// </summary>
    public partial class dlgCloneWorkflow
    {
        /// <summary>
        /// Workflow the wizard edits. CloneWorkflow and step three of SetStep overwrite its fields
        /// directly, and on load it is handed to the first upload control as its Workflow.
        /// </summary>
        public WorkflowTimestampDto selectedWorkflow { get; set; }
        /// <summary>
        /// Assigned only when CloneWorkflow succeeds, so it stays null until step two is first
        /// reached or Save succeeds.
        /// </summary>
        public WorkflowTimestampDto ClonedWorkflow { get; set; }
        /// <summary>
        /// True for the parameterless constructor and false when an existing workflow is passed.
        /// Only the false case preloads approval roles on load.
        /// </summary>
        public bool newWorkflow { get; set; }
        /// <summary>
        /// Gathers every profile copy created by CloneWorkflow. Entries build up across calls
        /// because this class does not clear the list.
        /// </summary>
        public List<WorkflowProfileDto> ClonedProfiles = new List<WorkflowProfileDto>();
        /// <summary>
        /// Current wizard step, from 1 to 3. Next and Previous change it before calling SetStep,
        /// and SetStep decrements it again when step two cannot be entered.
        /// </summary>
        public int inital_step = 1;
        public int total_steps = 3;
        /// <summary>
        /// Static, so one service instance is shared by all dialog instances.
        /// </summary>
        private static readonly WfManagementService _wfManagementService = new WfManagementService();

        /// <summary>
        /// Starts from an empty workflow, and no tree or category setup is passed to the first
        /// control.
        /// </summary>
        public dlgCloneWorkflow()
        {
            selectedWorkflow = new WorkflowTimestampDto();
            newWorkflow = true;
            InitializeComponent();
            ui_uploadControl1.txtDispName.Focus();
        }

        /// <summary>
        /// Clones the given workflow. The tree, admin flag and category list configure the first
        /// control, which is also told that it is editing an existing workflow.
        /// </summary>
        public dlgCloneWorkflow(ref TreeView wfTree, bool isSuperAdmin, List<int> categoriesToShow, WorkflowTimestampDto existingWorkflow)
        {
            selectedWorkflow = existingWorkflow;
            newWorkflow = false;
            InitializeComponent();
            ui_uploadControl1.SetInitValues(wfTree, isSuperAdmin, categoriesToShow);
            ui_uploadControl1.existingWorkflow = true;
            ui_uploadControl1.txtDispName.Focus();
        }

        /// <summary>
        /// The theme is applied first. Then the workflow's current users and groups are merged into
        /// one list of their shared base type, which becomes the second control's item list.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DesignerThemeManager.ApplyTheme(this);

            ui_uploadControl1.Workflow = selectedWorkflow;

            var userGroups = new List<GroupUserBaseDto>();

            selectedWorkflow.Users.ForEach(x => userGroups.Add(x));
            selectedWorkflow.Groups.ForEach(x => userGroups.Add(x));
            ui_uploadControl2.items = userGroups;

            if (!newWorkflow)
            {
                // Only an existing workflow carries approval roles over, each converted to an
                // ApprovalRoleModel from its id and name.
                ui_uploadControl2R.SelectedRoles = selectedWorkflow.RolesApproval.Select(x => new ApprovalRoleModel(x.Id, x.Name)).ToList();

            }
            // The category handler is attached after SetStep(1), so the initial title and progress
            // come from the three-step layout.
            SetStep(1);
            ui_uploadControl1.CategoryChangedEvent += Ui_uploadControl1_CategoryChangedEvent;
        }

        /// <summary>
        /// Raised by the first control when the category changes. A snippet makes the wizard one
        /// step long: the title reads step 1 / 1, progress is full and Next is disabled. Any other
        /// category restores the 1 / 3 layout at 33 percent with Next enabled.
        /// </summary>
        private void Ui_uploadControl1_CategoryChangedEvent(bool isSnippet)
        {
            if (isSnippet)
            {
                Title = LMC.Phrase["clone_task"] + " - " + LMC.Phrase["step"] + " " + 1.ToString() + " / " + 1 + " - " + LMC.Phrase["general_information"];
                prgBar.Value = 100;
                btnNext.IsEnabled = false;
            }
            else
            {
                Title = LMC.Phrase["clone_task"] + " - " + LMC.Phrase["step"] + " " + 1.ToString() + " / " + 3 + " - " + LMC.Phrase["general_information"];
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
            // No lower bound is checked here. btnPrev is disabled on step one, which keeps the
            // counter from dropping below 1.
            inital_step--;
            SetStep(inital_step);
        }
        /// <summary>
        /// Runs the full clone again so edits made after step one are applied. On success the
        /// temporary workflow folder is deleted recursively and its path cleared, so later code
        /// does not point at the removed folder.
        /// </summary>
        private async void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (await CloneWorkflow())
            {
                if (Directory.Exists(GlobalData.Instance.WorkflowTemporaryPath))
                {
                    Directory.Delete(GlobalData.Instance.WorkflowTemporaryPath, true);
                    GlobalData.Instance.WorkflowTemporaryPath = String.Empty;
                }
                DialogResult = true;
                Close();
            }
        }
        /// <summary>
        /// Enables Save only when display name, filename, version and category are filled and the
        /// description has at least 5 characters. For example, a description of "abcd" keeps Save
        /// disabled.
        /// </summary>
        private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            if (string.IsNullOrEmpty(ui_uploadControl1.txtDispName.Text))
                return;
            if (string.IsNullOrEmpty(ui_uploadControl1.txtFilename.Text))
                return;
            if (string.IsNullOrEmpty(ui_uploadControl1.txtVersion.Text))
                return;
            if (string.IsNullOrEmpty(ui_uploadControl1.txtDesc.Text) || ui_uploadControl1.txtDesc.Text.Length < 5)
                return;
            if (string.IsNullOrEmpty(ui_uploadControl1.cbCategory.Text))
                return;
            e.CanExecute = true;
        }

        /// <summary>
        /// Shows the panel for the given step and sets the title, progress and buttons. Values
        /// outside 1 to 3 change nothing. Because it is async void, callers carry on before step
        /// two's clone finishes.
        /// </summary>
        public async void SetStep(int step)
        {
            switch (step)
            {
                // General_information step
                case 1:
                    Title = LMC.Phrase["clone_task"] + " - " + LMC.Phrase["step"] + " " + step.ToString() + " / " + 3 + " - " + LMC.Phrase["general_information"];
                    prgBar.Value = 33;
                    btnPrev.IsEnabled = false;
                    ui_uploadControl1.Visibility = Visibility.Visible;
                    ui_uploadControl2.Visibility = Visibility.Hidden;
                    ui_uploadControl2R.Visibility = Visibility.Hidden;
                    ui_uploadControl4.Visibility = Visibility.Hidden;

                    break;
                // User_Roles_Assigment
                case 2:

                    // Entering step two requires a successful clone. On failure the panels stay on
                    // step one and the counter is decremented to match.
                    if (await CloneWorkflow())
                    {
                        prgBar.Value = 66;
                        btnPrev.IsEnabled = true;
                        btnNext.IsEnabled = true;
                        ui_uploadControl1.Visibility = Visibility.Hidden;
                        ui_uploadControl4.Visibility = Visibility.Hidden;
                        Title = LMC.Phrase["clone_task"] + " - " + LMC.Phrase["step"] + " " + step.ToString() + " / " + 3 + " - " + LMC.Phrase["user_role_assignment"];
                        ui_uploadControl2.Visibility = Visibility.Visible;
                        ui_uploadControl2R.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        inital_step--;
                    }
                    break;
                case 3:
                    // The users and groups picked in step two are split by concrete type before
                    // the summary control reads the workflow: GroupChildDto items become users and
                    // GroupContainerDto items become groups.
                    var userGroups = ui_uploadControl2.GetSelectedItems();
                    selectedWorkflow.Users = userGroups.Where(x => x is GroupChildDto).Cast<GroupChildDto>().ToList();
                    selectedWorkflow.Groups = userGroups.Where(x => x is GroupContainerDto).Cast<GroupContainerDto>().ToList();
                    ui_uploadControl4.UpdateWorkflowFields(selectedWorkflow);

                    Title = LMC.Phrase["clone_task"] + " - " + LMC.Phrase["step"] + " " + step.ToString() + " / " + 3 + " - " + LMC.Phrase["summary"];
                    btnNext.IsEnabled = false;
                    prgBar.Value = 100;
                    ui_uploadControl1.Visibility = Visibility.Hidden;
                    ui_uploadControl2.Visibility = Visibility.Hidden;
                    ui_uploadControl2R.Visibility = Visibility.Hidden;
                    ui_uploadControl4.Visibility = Visibility.Visible;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns false without touching the workflow when the filename is empty or invalid.
        /// Otherwise it updates selectedWorkflow from the form, saves profile copies if needed,
        /// sets ClonedWorkflow and returns true.
        /// </summary>
        private async Task<bool> CloneWorkflow()
        {
            if (String.IsNullOrEmpty(ui_uploadControl1.txtFilename.Text))
                return false;

            // The pattern allows word characters, hyphens, dots and spaces, but spaces are
            // rejected separately. So "my_flow.xml" passes and "my flow.xml" shows the error.
            Regex r = new Regex(@"^[\w\-. ]+$");
            if (ui_uploadControl1.txtFilename.Text.Contains(" ") || !r.IsMatch(ui_uploadControl1.txtFilename.Text))
            {
                MessageBox.Show(LMC.Word["MG317", LMC.TranslateTypes.UpperFirstLetters], LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            // The category id is written onto the current category object before that whole object
            // is replaced by the selected category further down.
            selectedWorkflow.Parent.Parent.Parent.IdCategory = (ui_uploadControl1.cbCategory.SelectedItem as WorkflowCategoryDto).IdCategory;
            
            // Profiles are copied only when the display name or version differs from the form. The
            // new values are written back at the end of this block, so a later call with unchanged
            // fields skips the copy.
            if (selectedWorkflow.Parent.Parent.DisplayName != ui_uploadControl1.txtDispName.Text || selectedWorkflow.Parent.VersionName != ui_uploadControl1.txtVersion.Text)
            {
                // Change name and version
                List<WorkflowProfileDto> profiles = await _wfManagementService.GetProfilesForWorkflow(selectedWorkflow.Parent.Parent.DisplayName, selectedWorkflow.Parent.VersionName, true);
                foreach (WorkflowProfileDto p in profiles)
                {
                    // Each copy keeps the source profile's content but is renamed with the
                    // translated "cloned" word and the current time, and it points at the new
                    // workflow name and version. Copies are saved and logged one at a time, so a
                    // failure part way through leaves the earlier copies saved.
                    WorkflowProfileDto pc = new WorkflowProfileDto();
                    pc.Name = p.Name + "_" + LMC.Phrase["cloned"] + "_" + DateTime.Now.ToString("yyyyMMddhhmm");
                    pc.WorkflowName = ui_uploadControl1.txtDispName.Text;
                    pc.WorkflowVersion = ui_uploadControl1.txtVersion.Text;
                    pc.CustomGUI = p.CustomGUI;
                    pc.Date = p.Date;
                    pc.Notes = p.Notes;
                    pc.SerializedXML = p.SerializedXML;
                    pc.TriggerDependencyOnNext = p.TriggerDependencyOnNext;
                    pc.TriggerDependencyOnNextPerGroup = p.TriggerDependencyOnNextPerGroup;
                    pc.Id = p.Id;
                    ClonedProfiles.Add(pc);
                    await _wfManagementService.SaveProfile(pc);
                    // The log entry uses the original display-name id, which is zeroed only after
                    // the loop.
                    await _wfManagementService.AddWorkflowHistoryLog(selectedWorkflow.Parent.Parent.IdWorkflowDisplayName,
                                                                selectedWorkflow.Id,
                                                                GlobalData.Instance.LoggedInDomain + "\\" + GlobalData.Instance.LoggedInUser,
                                                                "Created workflow profile named '" + pc.Name + "'.");
                }
                selectedWorkflow.Parent.VersionName = ui_uploadControl1.txtVersion.Text;
                selectedWorkflow.Parent.Parent.DisplayName = ui_uploadControl1.txtDispName.Text;
                // The display-name id is zeroed whenever the name or version differs from the
                // source.
                selectedWorkflow.Parent.Parent.IdWorkflowDisplayName = 0;
            }
            selectedWorkflow.Parent.Parent.Parent = ui_uploadControl1.cbCategory.SelectedItem as WorkflowCategoryDto;
            
            selectedWorkflow.IdRuntimeGroup = (int)ui_uploadControl1.cbRuntimeGroup.SelectedValue;
            selectedWorkflow.Type = "action";
            var userGroups = ui_uploadControl2.GetSelectedItems();
            selectedWorkflow.Users = userGroups.Where(x => x is GroupChildDto).Cast<GroupChildDto>().ToList();
            selectedWorkflow.Groups = userGroups.Where(x => x is GroupContainerDto).Cast<GroupContainerDto>().ToList();
            selectedWorkflow.Description = ui_uploadControl1.txtDesc.Text;
            // Only the name without its extension is stored, so "my_flow.xml" becomes "my_flow".
            selectedWorkflow.Filename = Path.GetFileNameWithoutExtension(ui_uploadControl1.txtFilename.Text);
            // The icon shown in the first control is re-encoded as PNG and stored as the memory
            // stream's bytes.
            MemoryStream strmImg = new MemoryStream();
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create((BitmapSource)ui_uploadControl1.imgIcon.Source as BitmapImage));
            encoder.Save(strmImg);
            Byte[] imageBytes = strmImg.GetBuffer();
            selectedWorkflow.Icon = imageBytes;
            selectedWorkflow.Timestamp = DateTime.Now;
            // The screenshot is fetched from the service by the workflow's id rather than taken
            // from the form.
            var screenshot = await _wfManagementService.GetWorkflowTimestampScreenshot(selectedWorkflow.Id);
            selectedWorkflow.Screenshot = screenshot;
            // Built from selectedWorkflow after all the edits above, so it carries the form's
            // filename, description, category, users, groups, icon and screenshot along with the
            // remaining settings.
            ClonedWorkflow = new WorkflowTimestampDto()
            {
                Filename = selectedWorkflow.Filename,
                CheckoutUsers = selectedWorkflow.CheckoutUsers,
                TriggerDependencyOnNextPerGroup = selectedWorkflow.TriggerDependencyOnNextPerGroup,
                TriggerDependencyOnNext = selectedWorkflow.TriggerDependencyOnNext,
                CleanedSource = selectedWorkflow.CleanedSource,
                Comment = selectedWorkflow.Comment,
                CustomGUI = selectedWorkflow.CustomGUI,
                Description = selectedWorkflow.Description,
                Groups = selectedWorkflow.Groups,
                Icon = selectedWorkflow.Icon,
                IdLinuxRuntimeGroup = selectedWorkflow.IdLinuxRuntimeGroup,
                IdRuntimeGroup =selectedWorkflow.IdRuntimeGroup,
                IsAutostart = selectedWorkflow.IsAutostart,
                IsDefault = selectedWorkflow.IsDefault,
                IsEnabled = selectedWorkflow.IsEnabled,
                IsExclusiveMode = selectedWorkflow.IsExclusiveMode,
                IsReadOnly = selectedWorkflow.IsReadOnly,
                IsScheduleDisabled = selectedWorkflow.IsScheduleDisabled,
                IsSnippet = selectedWorkflow.IsSnippet,
                IsTestModeEnabled = selectedWorkflow.IsTestModeEnabled,
                Parent = selectedWorkflow.Parent,
                PersistableValue = selectedWorkflow.PersistableValue,
                RolesApproval = selectedWorkflow.RolesApproval,
                ScheduleMode = selectedWorkflow.ScheduleMode,
                Screenshot = selectedWorkflow.Screenshot,
                Source = selectedWorkflow.Source,
                SourceTestMode = selectedWorkflow.SourceTestMode,
                Timestamp = selectedWorkflow.Timestamp,
                TriggerDependencyOnEmpty = selectedWorkflow.TriggerDependencyOnEmpty,
                Type = selectedWorkflow.Type,
                Users = selectedWorkflow.Users,
                FallbackDefaultConfig = selectedWorkflow.FallbackDefaultConfig,
                IsCommentVisible = selectedWorkflow.IsCommentVisible,
                IsFallbackVisible = selectedWorkflow.IsFallbackVisible,
                IsViewAllUsersVisible = selectedWorkflow.IsViewAllUsersVisible,
                ViewAllUsersDefaultConfig = selectedWorkflow.ViewAllUsersDefaultConfig,
                GuiWidth=selectedWorkflow.GuiWidth
            };
            return true;
        }
    }
}

/*
 * Builds a dialog that saves the current parameter configuration of a workflow timestamp as a
 * named profile, either as a new profile or by overwriting one picked from a list, and that also
 * shows and deletes existing profiles. The constructor takes the timestamp and localizes the
 * texts, then the Loaded handler applies the theme and lists the profiles that ServiceInterface
 * returns for the workflow's display name and version. Saving fetches parameters, groups and
 * settings through ServiceInterface, blanks password values, packs everything into a string-keyed
 * dictionary, serializes it and sends it back to the service. Selecting a profile deserializes its
 * stored data to show its parameters.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgSaveProfile.xaml
    /// </summary>
    public partial class dlgSaveProfile : MetroWindow
    {
        /// <summary>
        /// Replaced by the constructor argument; Parent.VersionName and Parent.Parent.DisplayName
        /// identify the workflow whose profiles are listed and saved, so both parents must be set
        /// before Loaded runs.
        /// </summary>
        public WorkflowTimestamp workflow = new WorkflowTimestamp();

        /// <summary>
        /// Focus goes to the name box, which sits on the new-profile tab, and all static texts are
        /// translated before the window is shown.
        /// </summary>
        public dlgSaveProfile(WorkflowTimestamp sentWF)
        {
            InitializeComponent();
            workflow = sentWF;
            txtbName.Focus();

            TranslateSaveProfile();
        }

        /// <summary>
        /// Each text comes from LMC.Word with UpperFirstLetters, and field labels get a trailing
        /// colon; lblTitle is overwritten again in MetroWindow_Loaded with an untranslated string
        /// that contains the workflow name.
        /// </summary>
        private void TranslateSaveProfile()
        {
            Title = LMC.Word["save_task_profile", LMC.TranslateTypes.UpperFirstLetters];

            //set screen texts
            lblTitle.Content = LMC.Word["workflow_name_save_current_parameters_configuration", LMC.TranslateTypes.UpperFirstLetters];
            tabItemNew.Header = LMC.Word["new", LMC.TranslateTypes.UpperFirstLetters];

            lblName.Content = LMC.Word["name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblNotes.Content = LMC.Word["notes", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblWfName.Content = LMC.Word["task_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnSaveTXT.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];

            tabItemUpdate.Header = LMC.Word["update_existing", LMC.TranslateTypes.UpperFirstLetters];

            btnDelProfileTXT.Text = LMC.Word["delete_profile", LMC.TranslateTypes.UpperFirstLetters];

            colName.Header = LMC.Word["name", LMC.TranslateTypes.UpperFirstLetters];
            colTaskName.Header = LMC.Word["task_name", LMC.TranslateTypes.UpperFirstLetters];
            colLastModified.Header = LMC.Word["last_modified", LMC.TranslateTypes.UpperFirstLetters];

            tabItemNotes.Header = LMC.Word["notes", LMC.TranslateTypes.UpperFirstLetters];

            tabItemParameters.Header = LMC.Word["parameters", LMC.TranslateTypes.UpperFirstLetters];

            colParamName.Header = LMC.Word["parameter_name", LMC.TranslateTypes.UpperFirstLetters];
            colDisplayName.Header = LMC.Word["display_name", LMC.TranslateTypes.UpperFirstLetters];
            colType.Header = LMC.Word["type", LMC.TranslateTypes.UpperFirstLetters];
            colRequired.Header = LMC.Word["required", LMC.TranslateTypes.UpperFirstLetters];
        }

        /// <summary>
        /// Runs after the constructor, so the field workflow already holds the passed timestamp;
        /// the profile list fetched here is the same query that btnDelete_Click reruns to refresh
        /// it.
        /// </summary>
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            
            //set window titles
            lblTitle.Content = workflow.Parent.Parent.DisplayName + " - Save current parameters configuration";
            txtbWfName.Text = workflow.Parent.Parent.DisplayName;

            List<WorkflowProfile> profiles = ServiceInterface.GetProfilesForWorkflow(workflow.Parent.Parent.DisplayName, workflow.Parent.VersionName);
            lstvprofiles.ItemsSource = profiles;
        }

        /// <summary>
        /// Tab index 0 creates a new profile from the typed name and notes, and index 1 overwrites
        /// the profile selected in the list; any other index does nothing.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (tabControlSave.SelectedIndex == 0)
            {
                // Only an exactly empty name is rejected, so a name of spaces passes.
                if (txtbName.Text == string.Empty)
                {
                    MessageBox.Show(LMC.Word["MG117", LMC.TranslateTypes.UpperFirstLetters],"Info");
                    return;
                }

                //Create new profile
                WorkflowProfile sentProfile = new WorkflowProfile();
                sentProfile.Name = txtbName.Text;
                sentProfile.Notes = txtbNotes.Text;
                sentProfile.WorkflowName = workflow.Parent.Parent.DisplayName;
                sentProfile.WorkflowVersion = workflow.Parent.VersionName;
                
                sentProfile.Date = DateTime.Now;
                sentProfile.TriggerDependencyOnNext = workflow.TriggerDependencyOnNext;
                sentProfile.TriggerDependencyOnNextPerGroup = workflow.TriggerDependencyOnNextPerGroup;

                // Parameters, groups and custom GUI are read by ID_Timestamp, so the profile
                // reflects the stored state rather than anything edited in this dialog.
                List<WorkflowParameter_DTO> parameters = ServiceInterface.GetParametersFromDB(workflow.ID_Timestamp);
                List<WorkflowParameterGroup> groups = ServiceInterface.GetParameterGroups(workflow.ID_Timestamp);
                string customGUI = ServiceInterface.GetCustomGUI(workflow.ID_Timestamp);
                
                // For each parameter, test values are rebuilt from its DependsOn keys, and only
                // values that exist and have a non-blank TestValue are kept; for example three
                // keys where one returns null and one an empty string leave a single test value.
                foreach (var param in parameters)
                {
                    param.ParameterTestValues = new List<ParameterTestValue>();

                    foreach (var testValue in param.DependsOn)
                    {
                        ParameterTestValue tValue = ServiceInterface.GetTestValue(testValue.Key);
                        if (tValue != null && !string.IsNullOrWhiteSpace(tValue.TestValue))
                        {
                            param.ParameterTestValues.Add(tValue);
                        }
                    }

                    if (param.ID_WF_Parameter_Group != null)
                    {
                        // FirstOrDefault leaves ParameterGroup null when no fetched group has a
                        // matching ID.
                        param.ParameterGroup = groups.FirstOrDefault(x => x.ID == param.ID_WF_Parameter_Group);
                    }

                    // Password defaults are cleared so the serialized profile holds no password
                    // value.
                    if (param.ControlTypeID == CustomControlType.PasswordBox)
                    {
                        param.DefaultValue = string.Empty;
                    }

                    // A VMPicker parameter needs at least one DataSource entry, and the first
                    // entry must be a WF_Parameter_VMPicker_DataSource_DTO; otherwise First or the
                    // cast throws.
                    if (param.ControlTypeID == CustomControlType.VMPicker)
                    {
                        ((WF_Parameter_VMPicker_DataSource_DTO)param.DataSource.First()).Pass = string.Empty;
                    }
                }

                // These keys form the stored profile layout; lstvprofiles_SelectionChanged later
                // reads back the "Parameters" entry as a List of WorkflowParameter_DTO.
                Dictionary<string, object> dict = new Dictionary<string, object>()
                {
                    { "Parameters", parameters },
                    { "CustomGUI", customGUI },
                    { "ParameterGroups", groups },
                    { "TriggerDependencyOnNext", sentProfile.TriggerDependencyOnNext },
                    { "TriggerDependencyOnNextPerGroup", sentProfile.TriggerDependencyOnNextPerGroup }
                };

                // TriggerDependencyOnEmpty is read from a fresh copy of the timestamp fetched from
                // the service, not from the field workflow.
                var triggerOnEmpty = ServiceInterface.GetWorkflowTimestamp(workflow.ID_Timestamp);
                dict.Add("TriggerOnEmpty", triggerOnEmpty.TriggerDependencyOnEmpty);

                // Local JavaScript variables and the custom GUI width are added under their own
                // keys after the initial entries.
                var localVariables = ServiceInterface.GetJSVariablesForWorkflow(workflow.ID_Timestamp);
                int CustomGUIWidth = ServiceInterface.CustomGUIWidth(workflow.ID_Timestamp);

                dict.Add("LocalVariables", localVariables);
                dict.Add("CustomGUIWidth", CustomGUIWidth);

                string serializedXML = ServiceInterface.Serialize(dict);
                // The serialized text passes through ApplyDTO before it is stored in the profile.
                sentProfile.SerializedXML = serializedXML.ApplyDTO();

                sentProfile.CustomGUI = customGUI;

                // The dialog closes only after SaveProfile returns, so an exception there leaves
                // it open.
                ServiceInterface.SaveProfile(sentProfile, workflow);
                this.Close();
            }

            // Overwriting reuses the selected profile's ID, Name and Notes, so the name and notes
            // boxes on the new tab are ignored here.
            if (tabControlSave.SelectedIndex == 1)
            {
                if (lstvprofiles.SelectedItem != null)
                {
                    WorkflowProfile sentProfile = new WorkflowProfile();
                    sentProfile.ID = ((WorkflowProfile)lstvprofiles.SelectedItem).ID;
                    sentProfile.Name = ((WorkflowProfile)lstvprofiles.SelectedItem).Name;
                    sentProfile.Notes = ((WorkflowProfile)lstvprofiles.SelectedItem).Notes;
                    sentProfile.WorkflowName = workflow.Parent.Parent.DisplayName;
                    sentProfile.WorkflowVersion = workflow.Parent.VersionName;
                    sentProfile.Date = DateTime.Now;
                    sentProfile.TriggerDependencyOnNext = workflow.TriggerDependencyOnNext;
                    sentProfile.TriggerDependencyOnNextPerGroup = workflow.TriggerDependencyOnNextPerGroup;

                    List<WorkflowParameter_DTO> parameters = ServiceInterface.GetParametersFromDB(workflow.ID_Timestamp);
                    List<WorkflowParameterGroup> groups = ServiceInterface.GetParameterGroups(workflow.ID_Timestamp);
                    // The custom GUI comes from the workflow object passed in, while the
                    // new-profile branch asks the service for it.
                    string customGUI = workflow.CustomGUI;

                    foreach (var param in parameters)
                    {
                        param.ParameterTestValues = new List<ParameterTestValue>();

                        foreach (var testValue in param.DependsOn)
                        {
                            ParameterTestValue tValue = ServiceInterface.GetTestValue(testValue.Key);
                            if (tValue != null && !string.IsNullOrWhiteSpace(tValue.TestValue))
                            {
                                param.ParameterTestValues.Add(tValue);
                            }
                        }

                        if (param.ID_WF_Parameter_Group != null)
                        {
                            param.ParameterGroup = groups.FirstOrDefault(x => x.ID == param.ID_WF_Parameter_Group);
                        }

                        if (param.ControlTypeID == CustomControlType.PasswordBox)
                        {
                            param.DefaultValue = string.Empty;
                        }

                        if (param.ControlTypeID == CustomControlType.VMPicker)
                        {
                            ((WF_Parameter_VMPicker_DataSource_DTO)param.DataSource.First()).Pass = string.Empty;
                        }
                    }



                    // The dictionary holds only the first five keys; TriggerOnEmpty,
                    // LocalVariables and CustomGUIWidth are not added in this branch.
                    Dictionary<string, object> dict = new Dictionary<string, object>()
                {
                    { "Parameters", parameters },
                    { "CustomGUI", customGUI },
                    { "ParameterGroups", groups },
                    { "TriggerDependencyOnNext", sentProfile.TriggerDependencyOnNext },
                    { "TriggerDependencyOnNextPerGroup", sentProfile.TriggerDependencyOnNextPerGroup }
                };

                    string serializedXML = ServiceInterface.Serialize(dict);

                    sentProfile.CustomGUI = customGUI;
                    // The serialized text is stored as returned by Serialize, without ApplyDTO.
                    sentProfile.SerializedXML = serializedXML;

                    ServiceInterface.UpdateProfile(sentProfile, workflow);
                    this.Close();
                }
                else
                {
                    // Shown when the update tab is active but no profile is selected.
                    MessageBox.Show(LMC.Word["MG118", LMC.TranslateTypes.UpperFirstLetters],"Info");
                }
            }
        }

        /// <summary>
        /// Acts only when exactly one profile is selected; it shows that profile's notes and loads
        /// its full stored data by ID through GetProfileById.
        /// </summary>
        private void lstvprofiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lstvprofiles.SelectedItem != null && lstvprofiles.SelectedItems.Count == 1)
            {
                txtSelNotes.Text = ((WorkflowProfile)lstvprofiles.SelectedItem).Notes;
                var deserializedXML = ServiceInterface.Deserialize(ServiceInterface.GetProfileById(((WorkflowProfile)lstvprofiles.SelectedItem).ID).SerializedXML, typeof(Dictionary<string, object>)) as Dictionary<string, object>;
                
                // A dictionary result means the profile uses the keyed layout, so its "Parameters"
                // entry is shown.
                if (deserializedXML != null)
                {
                    lstvpparams.ItemsSource = (List<WorkflowParameter_DTO>)deserializedXML["Parameters"];
                }
                else
                {
                    // When the data does not deserialize to a dictionary, it is read again as a
                    // bare parameter list, which calls GetProfileById a second time.
                    var oldDeserializedXML = (List<WorkflowParameter_DTO>)ServiceInterface.Deserialize(ServiceInterface.GetProfileById(((WorkflowProfile)lstvprofiles.SelectedItem).ID).SerializedXML, typeof(List<WorkflowParameter_DTO>));
                    lstvpparams.ItemsSource = oldDeserializedXML;
                }
            }
        }

        /// <summary>
        /// With exactly one profile selected it is deleted without confirmation, while any other
        /// count asks first; with zero selected the question still appears, the loop deletes
        /// nothing and the list is reloaded.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (lstvprofiles.SelectedItems.Count == 1)
            {
                if (lstvprofiles.SelectedItem != null)
                {
                    ServiceInterface.DeleteProfile(((WorkflowProfile)lstvprofiles.SelectedItem), workflow);
                    // The list is reloaded from the service after deleting, so removed profiles
                    // disappear from the view.
                    List<WorkflowProfile> profiles = ServiceInterface.GetProfilesForWorkflow(workflow.Parent.Parent.DisplayName, workflow.Parent.VersionName);
                    lstvprofiles.ItemsSource = profiles;
                }
                else
                {
                    MessageBox.Show(LMC.Word["MG119", LMC.TranslateTypes.UpperFirstLetters],"Info");
                }
            }
            else
            {
                var dialogRes = MessageBox.Show(LMC.Phrase["Are you sure you want to delete the selected profiles?"], LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (dialogRes == MessageBoxResult.Yes)
                {
                    // ItemsSource is replaced only after the loop, so SelectedItems does not
                    // change while it is being iterated.
                    foreach (WorkflowProfile item in lstvprofiles.SelectedItems)
                    {
                        ServiceInterface.DeleteProfile(item, workflow);
                    }
                    List<WorkflowProfile> profiles = ServiceInterface.GetProfilesForWorkflow(workflow.Parent.Parent.DisplayName, workflow.Parent.VersionName);
                    lstvprofiles.ItemsSource = profiles;
                }
            }
        }
    }
}

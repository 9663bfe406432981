/*
 * A WPF dialog that lists the stored parameter profiles for one workflow timestamp and lets the
 * user preview, load, import, export, delete or reset them through ServiceInterface calls. The
 * constructor keeps the workflow and sets translated labels, and the Loaded handler applies the
 * theme and marks the current-version filter item as selected. The three filter handlers fill
 * lstvprofiles. Picking a single row deserializes that profile into parametersToLoad, which the
 * load button hands to dlgProfilePicker when the all-workflows filter is active. Delete re-reads
 * the filter items so the refreshed list matches the active filter.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using Microsoft.Win32;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgLoadProfile.xaml
    /// </summary>
    public partial class dlgLoadProfile : MetroWindow
    {
        /// <summary>
        /// The constructor replaces this instance. Its Parent.Parent.DisplayName and
        /// Parent.VersionName are the name and version arguments to every GetProfilesForWorkflow
        /// call, and ID_Timestamp identifies it for loading and resetting.
        /// </summary>
        public WorkflowTimestamp workflow = new WorkflowTimestamp();
        /// <summary>
        /// Holds the parameters of the last single profile previewed. It stays empty until a row is
        /// picked, and it can become null if the last fallback deserialization returns nothing.
        /// </summary>
        List<WorkflowParameter_DTO> parametersToLoad = new List<WorkflowParameter_DTO>();
        public dlgLoadProfile(WorkflowTimestamp sentWF)
        {
            InitializeComponent();
            workflow = sentWF;
            // Must follow InitializeComponent, because it writes to named controls that exist only
            // after the XAML is loaded.
            TranslateProfiles();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {

            AdministratorThemeManager.ApplyTheme(this);

            // Loaded runs after the constructor, so this English title replaces the translated one
            // set in TranslateProfiles.
            lblTitle.Content = workflow.Parent.Parent.DisplayName + " - Load parameters configuration";
            cbi_currentVersion.IsSelected = true;
        }

        private void TranslateProfiles()
        {
            this.Title = LMC.Word["load_task_profile", LMC.TranslateTypes.UpperFirstLetters];
            lblTitle.Content = LMC.Word["workflowname_load_parameters_configuration", LMC.TranslateTypes.UpperFirstLetters];

            grpAvailableProfiles.Header = LMC.Word["available_profiles", LMC.TranslateTypes.UpperFirstLetters];
            cbi_all.Content = LMC.Phrase["All Workflows"];
            cbi_currentVersion.Content = LMC.Phrase["Current Version"];
            cbi_allVersions.Content = LMC.Phrase["All Versions"];

            colName.Header = LMC.Word["name",LMC.TranslateTypes.UpperFirstLetters];
            colLastModified.Header = LMC.Word["last_modified",LMC.TranslateTypes.UpperFirstLetters];
            colTask.Header = LMC.Word["task_name",LMC.TranslateTypes.UpperFirstLetters];
            colTaskVersion.Header = LMC.Word["task_version",LMC.TranslateTypes.UpperFirstLetters];

            btnImportProfile.Text = LMC.Word["import_profile", LMC.TranslateTypes.UpperFirstLetters];
            btnExportProfile.Text = LMC.Word["export_profile", LMC.TranslateTypes.UpperFirstLetters];
            btnDeleteProfile.Text = LMC.Word["delete_profile", LMC.TranslateTypes.UpperFirstLetters];
            btnLoadSelectedProfile.Text = LMC.Word["load_selected_profile", LMC.TranslateTypes.UpperFirstLetters];

            tabItemNotes.Header = LMC.Word["notes",LMC.TranslateTypes.UpperFirstLetters];
            tabItemParameters.Header = LMC.Word["parameters",LMC.TranslateTypes.UpperFirstLetters];
            btnCancelTXT.Text = LMC.Word["cancel",LMC.TranslateTypes.UpperFirstLetters];
            btnProfileReset.Content = LMC.Word["reset_configuration", LMC.TranslateTypes.UpperFirstLetters];
        }


        private void lstvprofiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Multi-selection is skipped, so the notes and parameter preview keep showing the
            // previously picked single profile.
            if ((lstvprofiles.SelectedItem != null) && (lstvprofiles.SelectedItems.Count == 1))
            {
                txtSelNotes.Text = ((WorkflowProfile)lstvprofiles.SelectedItem).Notes;
                // First attempt reads the stored XML as a dictionary. The `as` cast yields null
                // for any other shape, which sends control to the fallbacks below. A dictionary
                // without a "Parameters" entry makes the indexer throw KeyNotFoundException.
                Dictionary<string, object> dC = ServiceInterface.Deserialize(ServiceInterface.GetProfileById(((WorkflowProfile)lstvprofiles.SelectedItem).ID).SerializedXML, typeof(Dictionary<string, object>)) as Dictionary<string, object>;
                if (dC != null)
                {
                    lstvpparams.ItemsSource = (List<WorkflowParameter_DTO>)dC["Parameters"];
                    parametersToLoad = (List<WorkflowParameter_DTO>)dC["Parameters"];
                }
                else
                {
                    // Second attempt uses the profile-specific deserializer. Each attempt fetches
                    // the profile by ID again, so one selection can cost up to three service
                    // calls.
                    List<WorkflowParameter_DTO> wfp_list = ServiceInterface.DeserializeProfile(ServiceInterface.GetProfileById(((WorkflowProfile)lstvprofiles.SelectedItem).ID).SerializedXML);
                    
                    if ((wfp_list == null) || (wfp_list.Count == 0))
                    {
                        // Last attempt reads the XML as a plain parameter list. If this also
                        // fails, the cast yields null, the preview shows nothing and
                        // parametersToLoad becomes null.
                        List<WorkflowParameter_DTO> wfp = (List<WorkflowParameter_DTO>)ServiceInterface.Deserialize(ServiceInterface.GetProfileById(((WorkflowProfile)lstvprofiles.SelectedItem).ID).SerializedXML, typeof(List<WorkflowParameter_DTO>));
                        lstvpparams.ItemsSource = wfp;
                        parametersToLoad = wfp;
                    }
                    else
                    {
                        lstvpparams.ItemsSource = wfp_list;
                        parametersToLoad = wfp_list;
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnLoad_Click(object sender, RoutedEventArgs e)
        {
            // With a workflow-specific filter, the selected profile is applied server-side by its
            // ID to this workflow timestamp.
            if (!cbi_all.IsSelected)
            {
                if (lstvprofiles.SelectedItem != null)
                {
                    if(ServiceInterface.LoadProfileByIdForWorkflow(((WorkflowProfile)lstvprofiles.SelectedItem).ID, workflow.ID_Timestamp))
                    {
                        MessageBox.Show(LMC.Word["MG96", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters]);
                    }
                    // The dialog closes whether or not the load reported success; only success
                    // shows the confirmation message.
                    this.Close();
                }
                else 
                {
                    MessageBox.Show(LMC.Word["MG97", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters]);
                }
            }
            else
            {
                // With the all-workflows filter, the previewed parameters go to the picker
                // instead. After the picker is closed, setting DialogResult closes this dialog
                // with a true result.
                dlgProfilePicker dp = new dlgProfilePicker(workflow, parametersToLoad);
                dp.ShowDialog();
                this.DialogResult = true;
            }
        }

        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            

            OpenFileDialog op = new OpenFileDialog();
            op.DefaultExt = ".xml";
            op.Filter = "XML documents (.xml)|*.xml";

            Nullable<bool> result = op.ShowDialog();
            if (result == true)
            {
                string filename = op.FileName;
                DateTime dt = DateTime.Now;
                // The underscore check runs on the full path, so a folder name can trigger it. For
                // example, "C:\my_dir\123.xml" splits to "123", FromBinary(123) is before 1754 and
                // falls back to now, and Replace finds no "_123", so the name stays "123".
                if (filename.Contains('_'))
                {
                    // A trailing number after the last underscore is read as a DateTime binary
                    // value. For example, "Nightly_638000000000000000.xml" gives that date, and
                    // the profile is named "Nightly".
                    string dateString = System.IO.Path.GetFileNameWithoutExtension(filename).Split('_').Last();

                    try
                    {
                        // A non-numeric suffix, as in "My_profile.xml", throws here. The empty
                        // catch then keeps dt as now and leaves the name "My_profile" unchanged.
                        dt = DateTime.FromBinary(Int64.Parse(dateString));
                        // Any decoded date earlier than 1 January 1754 is replaced by the current
                        // time.
                        if (dt < new DateTime(1754, 1, 1))
                            dt = DateTime.Now;
                        filename = filename.Replace("_" + dateString, "");
                    }
                    catch
                    {
                    }
                               
                }

                // Content is read from the chosen path, not from filename, which may have had the
                // date suffix removed.
                string text = System.IO.File.ReadAllText(op.FileName);
                // The imported profile is always attached to this workflow's name and version and
                // copies its two trigger-dependency flags, whatever workflow the XML came from.
                ServiceInterface.SaveProfile(new WorkflowProfile
                {
                    Name = System.IO.Path.GetFileNameWithoutExtension(filename),
                    WorkflowName = workflow.Parent.Parent.DisplayName,
                    WorkflowVersion = workflow.Parent.VersionName,                    
                    SerializedXML = text,
                    Date= dt,
                    Notes="This Profile was imported",
                    TriggerDependencyOnNext = workflow.TriggerDependencyOnNext,
                    TriggerDependencyOnNextPerGroup = workflow.TriggerDependencyOnNextPerGroup
                },workflow);
                MessageBox.Show(LMC.Word["MG98", LMC.TranslateTypes.UpperFirstLetters]);
                // Refreshes with the current-version query regardless of which filter item is
                // selected.
                List<WorkflowProfile> tempWfl = ServiceInterface.GetProfilesForWorkflow(workflow.Parent.Parent.DisplayName, workflow.Parent.VersionName);
                lstvprofiles.ItemsSource = tempWfl;
                
            }
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            if (lstvprofiles.SelectedItem != null)
            {
                Microsoft.Win32.SaveFileDialog op = new Microsoft.Win32.SaveFileDialog();
                // The suggested file name is the profile name without a date suffix, so importing
                // that file later stamps it with the import time.
                op.FileName = ((WorkflowProfile)lstvprofiles.SelectedItem).Name;
                op.DefaultExt = ".xml";
                op.Filter = "XML documents (.xml)|*.xml";

                Nullable<bool> result = op.ShowDialog();
                if (result == true)
                {
                    try
                    {
                        // The XML is fetched fresh by ID rather than taken from the list row,
                        // whose SerializedXML may not be populated.
                        System.IO.File.WriteAllText(op.FileName, ServiceInterface.GetProfileById(((WorkflowProfile)lstvprofiles.SelectedItem).ID).SerializedXML);
                        MessageBox.Show(LMC.Word["MG99", LMC.TranslateTypes.UpperFirstLetters]);

                    }
                    catch (Exception ex)
                    {
                        // Any write or service failure is logged and reported, and the dialog
                        // stays open.
                        Logging.LogException(ex, "Error exporting profile");
                        MessageBox.Show(LMC.Word["MG100", LMC.TranslateTypes.UpperFirstLetters]);
                    }
                }
            }
            else
            {
                MessageBox.Show(LMC.Word["MG101", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters]);
            }

        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // The single-row path asks for one confirmation. Any other count, including zero
            // selected rows, takes the plural branch below.
            if(lstvprofiles.SelectedItems.Count == 1)
            {
                if (lstvprofiles.SelectedItem != null)
                {
                    MessageBoxResult messageFocus = MessageBox.Show(LMC.Word["MG102", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo,MessageBoxImage.Question);
                    if (messageFocus == MessageBoxResult.Yes)
                    {
                        ServiceInterface.DeleteProfile(((WorkflowProfile)lstvprofiles.SelectedItem), workflow);
                        List<WorkflowProfile> wfp;
                        if (cbi_all.IsSelected)
                        {
                            wfp = ServiceInterface.GetAllProfiles();
                            lstvprofiles.ItemsSource = wfp;
                        }
                        else if (cbi_allVersions.IsSelected)
                        {
                            wfp = ServiceInterface.GetProfilesForWorkflow(workflow.Parent.Parent.DisplayName,null);
                            lstvprofiles.ItemsSource = wfp;
                        }
                        else
                        {
                            List<WorkflowProfile> tempWfl = ServiceInterface.GetProfilesForWorkflow(workflow.Parent.Parent.DisplayName, workflow.Parent.VersionName);
                            lstvprofiles.ItemsSource = tempWfl;
                        }
                    }
                }
                else
                {
                    // This branch is reached only when the count is one but SelectedItem is null.
                    MessageBox.Show(LMC.Word["MG103", LMC.TranslateTypes.UpperFirstLetters], "Info");
                }
            }
            else
            {
                // With nothing selected this still asks for confirmation, deletes nothing, and
                // then refreshes the list.
                MessageBoxResult messageFocus = MessageBox.Show(LMC.Phrase["Are you sure you want to delete the selected profiles?"], LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (messageFocus == MessageBoxResult.Yes)
                {
                    foreach (var item in lstvprofiles.SelectedItems)
                    {
                        ServiceInterface.DeleteProfile(((WorkflowProfile)item), workflow);
                    }
                    // The refresh mirrors the filter handlers below, so the list keeps showing the
                    // same scope after deletion.
                    if (cbi_all.IsSelected)
                    {
                        var wfp = ServiceInterface.GetAllProfiles();
                        lstvprofiles.ItemsSource = wfp;
                    }
                    else if (cbi_allVersions.IsSelected)
                    {
                        var wfp = ServiceInterface.GetProfilesForWorkflow(workflow.Parent.Parent.DisplayName, null);
                        lstvprofiles.ItemsSource = wfp;
                    }
                    else
                    {
                        List<WorkflowProfile> tempWfl = ServiceInterface.GetProfilesForWorkflow(workflow.Parent.Parent.DisplayName, workflow.Parent.VersionName);
                        lstvprofiles.ItemsSource = tempWfl;
                    }
                }
            }
        }

        private void cbi_currentVersion_Selected(object sender, RoutedEventArgs e)
        {
            // Lists only profiles saved for this workflow name and its current version.
            List<WorkflowProfile> wfp = ServiceInterface.GetProfilesForWorkflow(workflow.Parent.Parent.DisplayName, workflow.Parent.VersionName);
            lstvprofiles.ItemsSource = wfp;
        }

        private void cbi_allVersions_Selected(object sender, RoutedEventArgs e)
        {
            // A null version asks for profiles of this workflow name across every version.
            List<WorkflowProfile> wfp = ServiceInterface.GetProfilesForWorkflow(workflow.Parent.Parent.DisplayName, null);
            lstvprofiles.ItemsSource = wfp;
        }

        private void cbi_all_Selected(object sender, RoutedEventArgs e)
        {
            // Lists profiles regardless of workflow, which is what makes the load button use
            // dlgProfilePicker instead of loading by ID.
            List<WorkflowProfile> wfp = ServiceInterface.GetAllProfiles();
            lstvprofiles.ItemsSource = wfp;
        }

        private void btnProfileReset_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult messageFocus = MessageBox.Show(LMC.Phrase["Are you sure you want to reset the parameters profile configuration?"], LMC.Word["question",LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (messageFocus == MessageBoxResult.Yes)
            {
                // Resets the profile configuration of this workflow timestamp. Only a true result
                // shows the confirmation, and a false result gives no feedback.
                if (ServiceInterface.ResetProfileByTiD(workflow.ID_Timestamp))
                {
                    MessageBox.Show(LMC.Phrase["The profile has been reset"], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            
        }
    }
}

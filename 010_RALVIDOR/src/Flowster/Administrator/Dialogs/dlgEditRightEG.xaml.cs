/*
 * Lets the administrator choose which runtime groups are assigned to a security group. On load it
 * lists the runtime groups available to the logged-in user and preselects those whose IDs appear
 * in the list given to the constructor. Save sends the selected groups to the service and also
 * writes them onto the passed GroupContainer, so the caller's object shows the change without
 * reloading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditRightEG.xaml
    /// </summary>
    public partial class dlgEditRightEG
    {
        /// <summary>
        /// The group being edited; its AssignedRuntimeGroups is replaced on save.
        /// </summary>
        public GroupContainer selectedSecurityGroup { get; set; }
        /// <summary>
        /// Used only to preselect list items on load; it is not changed by the dialog.
        /// </summary>
        public List<Runtime_Group_DTO> preselectedRuntimeGroups { get; set; }

        public dlgEditRightEG(GroupContainer wf, List<Runtime_Group_DTO> whatToSelect)
        {
            InitializeComponent();
            selectedSecurityGroup = wf;
            preselectedRuntimeGroups = whatToSelect;
            Title = LMC.Word["edit_rights", LMC.TranslateTypes.UpperFirstLetters];
            lblDescription.Content = LMC.Word["edit_rights_msgU8972", LMC.TranslateTypes.UpperFirstLetters];
            btnSaveTXT.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        public void window_editWFright_loaded(object sender, EventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            // Only groups returned for the logged-in user can be shown. A preselected group
            // missing from this list cannot be selected, so saving drops it from the assignment.
            var allWF = ServiceInterface.GetRuntimeGroupsForUser(GlobalData.Instance.loggedinUser);
            lstAssignedGroups.ItemsSource = allWF;
            foreach (var listItem in preselectedRuntimeGroups)
            {
                foreach (var lvItem in lstAssignedGroups.Items)
                {
                    // Matching is by ID, so DTOs from the caller match the separate objects loaded
                    // from the service.
                    if (preselectedRuntimeGroups.Any(x => x.ID == ((Runtime_Group_DTO)lvItem).ID))
                    {
                        lstAssignedGroups.SelectedItems.Add(lvItem);
                    }
                }
            }
        }

        public void btn_Save_Click(object sender, RoutedEventArgs e)
        {
            System.Collections.IList selectedElemList = lstAssignedGroups.SelectedItems;
            var selectedElems = new List<Runtime_Group_DTO>();
            foreach (var o in selectedElemList)
            {
                // Each item comes from the list bound to Runtime_Group_DTO objects, so the cast
                // yields a group for every selected row.
                var workflowInfo = o as Runtime_Group_DTO;
                selectedElems.Add(workflowInfo);
            }

            // The service is updated first. If this call throws, the local GroupContainer keeps
            // its old groups and the dialog stays open.
            ServiceInterface.EditExecutionGroupsForSecurityGroup(selectedSecurityGroup.ID, selectedElems);
            selectedSecurityGroup.AssignedRuntimeGroups = selectedElems;
            DialogResult = true;
            Close();
        }
    }
}

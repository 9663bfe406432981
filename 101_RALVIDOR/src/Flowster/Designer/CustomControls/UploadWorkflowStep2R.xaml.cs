/*
 * Lets the user move approval roles between an available list and a selected list. On load, the
 * control fetches all roles from the workflow management service. It fills the available list with
 * every role whose Id is not already in SelectedRoles, so a host can preset selections before
 * loading. Each button handler edits the two plain lists and then calls InitializeRoles, which
 * rebinds both list boxes to fresh copies.
 */
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Designer.CustomControls
{
    /// <summary>
    /// Interaction logic for UploadWorkflowStep2R.xaml
    /// </summary>
    public partial class UploadWorkflowStep2R : UserControl
    {
        public List<ApprovalRoleModel> SelectedRoles { get; set; }
        public List<ApprovalRoleModel> AvailableRoles { get; set; }
        public List<ApprovalRoleDto> AllRoles { get; internal set; }

        private static readonly WfManagementService _wfManagementService = new WfManagementService();

        public UploadWorkflowStep2R()
        {
            // Created before Loaded runs so that the filter there has a list to check. A host may
            // replace it with preselected roles before the control loads.
            SelectedRoles = new List<ApprovalRoleModel>();
            InitializeComponent();
            this.DataContext = this;
            // Runs after InitializeComponent because the named controls it sets exist only once
            // the XAML has loaded.
            TranslateUploadWFStep2();
        }

        private void TranslateUploadWFStep2()
        {
            groupBox1.Header = LMC.Phrase["role_assignment"];
            label1.Content = LMC.Phrase["available_roles"] + ":";
            label2.Content = LMC.Phrase["selected_roles"] + ":";
            btnAddSelected.Text = LMC.Phrase["add_selected"];
            btnAddAll.Text = LMC.Phrase["add_all"];
            btnRemoveSelected.Text = LMC.Phrase["remove_selected"];
            btnRemoveAll.Text = LMC.Phrase["remove_all"];
        }

        private void btnRemSel_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in lbxSelRoles.SelectedItems)
            {
                if (item == null) return;

                var role = item as ApprovalRoleModel;

                // Matches by Id rather than by reference, and the removed role goes back to the
                // available list as a new model built from its Id and Name.
                var existing = SelectedRoles.FirstOrDefault(r => r.Id == role.Id);
                if (existing != null)
                {
                    SelectedRoles.Remove(existing);
                    AvailableRoles.Add(new ApprovalRoleModel(role.Id, role.Name));
                }
            }
            InitializeRoles();
        }

        private void btnAddSel_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in lbxAvRoles.SelectedItems)
            {
                if (item == null) return;

                var role = item as ApprovalRoleModel;

                if (!SelectedRoles.Any(r => r.Id == role.Id))
                {
                    // Unlike removal, the same instance moves across; the Id check keeps a role
                    // from being selected twice.
                    SelectedRoles.Add(role);
                    AvailableRoles.Remove(role);
                }
            }
            InitializeRoles();
        }

        private void btnRemSelAll_Click(object sender, RoutedEventArgs e)
        {
            SelectedRoles = new List<ApprovalRoleModel>();
            // Rebuilds from AllRoles, so both bulk buttons depend on Loaded having fetched it
            // first.
            AvailableRoles = AllRoles.Select(x => new ApprovalRoleModel(x.Id, x.Name)).ToList();
            InitializeRoles();
        }

        private void btnAddSelAll_Click(object sender, RoutedEventArgs e)
        {
            AvailableRoles = new List<ApprovalRoleModel>();
            SelectedRoles = AllRoles.Select(x => new ApprovalRoleModel(x.Id, x.Name)).ToList();
            InitializeRoles();
        }

        private async void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            AllRoles = await _wfManagementService.GetApprovalRoles();
            AvailableRoles = AllRoles.Select(x => new ApprovalRoleModel(x.Id, x.Name)).ToList();
            // Example: with AllRoles Ids 1, 2, 3 and SelectedRoles holding Id 2, the available
            // list ends as Ids 1 and 3.
            AvailableRoles = AvailableRoles.Where(av => SelectedRoles.Any(sr => sr.Id == av.Id) == false).ToList();
            InitializeRoles();

            DesignerThemeManager.ApplyTheme(this);
        }

        private void InitializeRoles()
        {
            // Each call builds new ObservableCollection copies, which is how changes to the plain
            // lists reach the list boxes.
            lbxAvRoles.ItemsSource = new ObservableCollection<ApprovalRoleModel>(AvailableRoles);
            lbxSelRoles.ItemsSource = new ObservableCollection<ApprovalRoleModel>(SelectedRoles);
        }
    }
}

/*
 * Shows a read-only summary of a workflow chosen earlier in the upload flow. UpdateWorkflowFields
 * copies the workflow's type, description and filename into text boxes. It then fills either an
 * approval-role list, or a parameter list plus a combined user/group list. The constructor
 * translates the fixed labels once, and UserControl_Loaded applies the designer theme. Which lower
 * section is visible depends only on whether Type equals "approval", and while Source is null only
 * the three text boxes change.
 */
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using TranslateTypes = RALVIDOR.Flowster.Designer.Models.LMC.TranslateTypes;

namespace RALVIDOR.Flowster.Designer.CustomControls
{
    /// <summary>
    /// Interaction logic for UploadWorkflowStep4.xaml
    /// </summary>
    public partial class UploadWorkflowStep4
    {
        /// <summary>
        /// Static, so one WfManagementService is created when the class is first used and shared by
        /// every instance of this control.
        /// </summary>
        static readonly WfManagementService _wfManagementService = new WfManagementService();
        /// <summary>
        /// Holds the workflow passed to the most recent UpdateWorkflowFields call.
        /// </summary>
        private WorkflowTimestampDto selectedWorkflow;

        public UploadWorkflowStep4()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this control itself.
            DataContext = this;

            TranslateWFStep4();
        }

        //Workaround for translation of labels
        private void TranslateWFStep4()
        {
            groupBox1.Header = LMC.Word["summary", RALVIDOR.Flowster.Designer.Models.LMC.TranslateTypes.UpperFirstLetters];
            // Labels get a colon after the translated word; the column headers set below do not.
            label1.Content = LMC.Word["filename", TranslateTypes.UpperFirstLetters] + ":";
            label2.Content = LMC.Word["type", TranslateTypes.UpperFirstLetters] + ":";
            label3.Content = LMC.Word["description", TranslateTypes.UpperFirstLetters] + ":";
            label4.Content = LMC.Word["parameters", TranslateTypes.UpperFirstLetters] + ":";
            label5_approval.Content = LMC.Word["assigned_approval_roles", TranslateTypes.UpperFirstLetters] + ":";
            parameterNameCol.Header = LMC.Word["parameter_name", TranslateTypes.UpperFirstLetters];
            parameterTypeCol.Header = LMC.Word["type", TranslateTypes.UpperFirstLetters];
            parameterDefaultValueCol.Header = LMC.Word["default_value", TranslateTypes.UpperFirstLetters];
        }

        internal void UpdateWorkflowFields(WorkflowTimestampDto Workflow)
        {
            selectedWorkflow = Workflow;

            txtType.Text = selectedWorkflow.Type;
            txtDesc.Text = selectedWorkflow.Description;
            txtFilename.Text = selectedWorkflow.Filename;

            // With a null Source the lists and visibilities are left as they were, either from the
            // XAML or from an earlier call.
            if (selectedWorkflow.Source != null)
            {
                if (selectedWorkflow.Type == "approval")
                {
                    // The Select is deferred, so ApprovalRoleModel objects are built when the list
                    // box enumerates the roles.
                    this.lbxApprovalRoles.ItemsSource = Workflow.RolesApproval.Select(x => new ApprovalRoleModel(x.Id, x.Name));

                    // Approval workflows show their roles and hide the parameter list and the
                    // user/group grid, and the else branch does the reverse, so each call with a
                    // Source sets all six visibilities.
                    this.label4.Visibility = System.Windows.Visibility.Collapsed;
                    this.lvParameters.Visibility = System.Windows.Visibility.Collapsed;

                    this.label5_action.Visibility = System.Windows.Visibility.Collapsed;
                    this.label5_approval.Visibility = System.Windows.Visibility.Visible;
                    this.grid5_action.Visibility = System.Windows.Visibility.Collapsed;
                    this.grid5_approval.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {   // load params from the workflow source
                    List<WorkflowParameterDto> parameters = Classes.WorkflowHelper.GetWorkflowParameters(selectedWorkflow.Source);

                    // Each parameter is projected into an anonymous object with ParameterName,
                    // Type, DefaultValue and Description.
                    this.lvParameters.ItemsSource = parameters
                        .Select(x => new { ParameterName = x.Name, Type = x.Type, DefaultValue = x.DefaultValue, Description = x.Description });

                    // Users are added before groups, so in the list box all users come first, each
                    // group keeping its original order.
                    List<GroupUserBaseDto> userGroups = new List<GroupUserBaseDto>();
                    selectedWorkflow.Users.ForEach(x => userGroups.Add(x));
                    selectedWorkflow.Groups.ForEach(x => userGroups.Add(x));

                    this.lbxUsers.ItemsSource = userGroups;

                    this.label4.Visibility = System.Windows.Visibility.Visible;
                    this.lvParameters.Visibility = System.Windows.Visibility.Visible;

                    this.label5_action.Visibility = System.Windows.Visibility.Visible;
                    this.label5_approval.Visibility = System.Windows.Visibility.Collapsed;
                    this.grid5_action.Visibility = System.Windows.Visibility.Visible;
                    this.grid5_approval.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded event, so the theme is applied again if the control is loaded
            // again.
            Classes.DesignerThemeManager.ApplyTheme(this);
        }
    }
}

/*
 * Lets an administrator copy parameter settings from a supplied profile onto the parameters of one
 * workflow. When the window loads, it reads that workflow's parameters from the database and wraps
 * each one in a ProfilePickerRow, which is shown as a row in the grid. All rows share the same
 * list of profile parameters to choose from. On OK, each row that has a chosen profile parameter
 * of the same Type gets that parameter's settings copied onto it and is saved. A confirmation
 * message follows.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public partial class dlgProfilePicker
    {
        private WorkflowTimestamp selectedWf;
        
        /// <summary>
        /// Rows bound to the grid, one per workflow parameter, filled in Window_Loaded and read
        /// back in btnOK_Click.
        /// </summary>
        private List<ProfilePickerRow> dataSource = new List<ProfilePickerRow>();
        
        private List<WorkflowParameter_DTO> profileParameters;

        /// <summary>
        /// Kept as a field so btnOK_Click can check display names across every parameter of the
        /// workflow.
        /// </summary>
        private List<WorkflowParameter_DTO> workflowParameters = new List<WorkflowParameter_DTO>();

        public dlgProfilePicker( WorkflowTimestamp workflow, List<WorkflowParameter_DTO> parametersToLoad )
        {
            InitializeComponent();
            this.selectedWf = workflow;
            this.profileParameters = parametersToLoad;

            this.Title = LMC.Word["pick_parameters", LMC.TranslateTypes.UpperFirstLetters];
            this.colTaskParameters.Header = LMC.Word["task_parameters", LMC.TranslateTypes.UpperFirstLetters];
            this.colAvConfigurations.Header = LMC.Word["available_configurations_from_profile", LMC.TranslateTypes.UpperFirstLetters];
            this.btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void Window_Loaded( object sender, RoutedEventArgs e )
        {
            AdministratorThemeManager.ApplyTheme( this );
            // Replaces the empty list from the initializer. If the window is never loaded,
            // btnOK_Click finds no rows and saves nothing.
            workflowParameters = ServiceInterface.GetParametersFromDB( selectedWf.ID_Timestamp );
            foreach( WorkflowParameter_DTO param in workflowParameters )
            {
                ProfilePickerRow row = new ProfilePickerRow();
                row.workflowParameterName = param;
                // Every row gets the same list reference, so each row offers the full set of
                // profile parameters.
                row.profileParams = profileParameters;
                dataSource.Add( row );
            }
            
            this.dgPicker.ItemsSource = dataSource;
        }

        private void btnOK_Click( object sender, RoutedEventArgs e )
        {
            foreach( ProfilePickerRow row in dataSource )
            {
                // Rows with no chosen profile parameter are left unchanged and not saved.
                if( row.selectedParameter != null )
                {
                    WorkflowParameter_DTO castedParam = (WorkflowParameter_DTO) row.selectedParameter;
                    // A chosen parameter whose Type differs is skipped without any message. Name
                    // is never copied, so the workflow parameter keeps its own identity.
                    if( row.workflowParameterName.Type == castedParam.Type )
                    {
                        row.workflowParameterName.Config = castedParam.Config;
                        row.workflowParameterName.ControlTypeID = castedParam.ControlTypeID;
                        row.workflowParameterName.CustomValue = castedParam.CustomValue;
                        row.workflowParameterName.DataSource = castedParam.DataSource;
                        row.workflowParameterName.DataSourceType = castedParam.DataSourceType;
                        row.workflowParameterName.DefaultValue = castedParam.DefaultValue;
                        row.workflowParameterName.Description = castedParam.Description;
                        // DisplayName is copied only if no other parameter of this workflow (one
                        // with a different Name) already uses it. Example: if "B" already shows as
                        // "Server", then choosing a profile parameter displayed as "Server" for
                        // row "A" copies everything except the display name.
                        if( !workflowParameters.Where( x => x.Name != row.workflowParameterName.Name ).Any( x => x.DisplayName.Equals( castedParam.DisplayName ) ) )
                        {
                            row.workflowParameterName.DisplayName = castedParam.DisplayName;
                        }
                        row.workflowParameterName.IsOptional = castedParam.IsOptional;
                        row.workflowParameterName.IsPassword = castedParam.IsPassword;
                        row.workflowParameterName.Value = castedParam.Value;
                        
                        // Saved per row, so each accepted row is written separately.
                        ServiceInterface.SaveParameter( row.workflowParameterName );
                    }
                }
            }
            // Shown after the loop, even when no row was changed.
            MessageBox.Show( LMC.Word["MG110", LMC.TranslateTypes.UpperFirstLetters], "Info" );
            this.Close();
        }
    }

    public class ProfilePickerRow
    {
        public WorkflowParameter_DTO workflowParameterName { get; set; }

        public List<WorkflowParameter_DTO> profileParams { get; set; }

        public object selectedParameter { get; set; }
    }
}

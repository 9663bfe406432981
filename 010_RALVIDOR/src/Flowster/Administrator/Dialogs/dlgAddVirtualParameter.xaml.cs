/*
 * Builds a new virtual workflow parameter, or edits the name, display name and description of an
 * existing one. The constructor used picks the mode: the workflow-ID one leaves bEditMode false
 * with the type picker shown, and the other stores the given DTO and hides the picker. The button
 * and the Save command both run Button_Click, which refuses a display name already used by a
 * parameter of the same workflow in the database. The result is left in the public parameter field
 * with DialogResult true. Save_CanExecute enables saving only when both names match their
 * patterns.
 */
using System;
using System.Linq;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgAddVirtualParameter.xaml
    /// </summary>
    public partial class dlgAddVirtualParameter
    {
        /// <summary>
        /// this method translates texts and dynamic texts on GUI 
        /// </summary>
        private void TranslateAddVirtualParameter()
        {
            Title = LMC.Word["add_virtual_parameter", LMC.TranslateTypes.UpperFirstLetters];
            lblParamName.Content = LMC.Word["parameter_name", LMC.TranslateTypes.OnlyFirst];
            lblParamDisplayName.Content = LMC.Word["parameter_display_name", LMC.TranslateTypes.OnlyFirst]+":";
            lblDescription.Content = LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters]+":";
            btnCancel.Content = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        /// <summary>
        /// The caller reads this after DialogResult is true. Create mode replaces it with a new
        /// DTO, while edit mode changes the object passed to the constructor.
        /// </summary>
        public WorkflowParameter_DTO parameter = new WorkflowParameter_DTO();

        /// <summary>
        /// Stays -1 in edit mode, which reads the workflow from parameter.WFID instead.
        /// </summary>
        private int workflowID = -1;
        public dlgAddVirtualParameter(int wfID)
        {
            workflowID = wfID;
            InitializeComponent();
            txtParamName.Focus();
            TranslateAddVirtualParameter();
        }

        public bool bEditMode; 

        public dlgAddVirtualParameter(WorkflowParameter_DTO paramToEdit, bool editMode)
        {
            bEditMode = editMode;
            parameter = paramToEdit;
            InitializeComponent();
            txtParamName.Focus();
            // The type cannot be changed on an existing parameter, and the edit path of
            // Button_Click never reads paramType.
            lblParamType.Visibility = System.Windows.Visibility.Collapsed;
            paramType.Visibility = System.Windows.Visibility.Collapsed;
            TranslateAddVirtualParameter();
        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!bEditMode)
            {
                // In create mode a type must be chosen before anything is built.
                if (paramType.Type == null)
                {
                    System.Windows.MessageBox.Show(LMC.Phrase["Please choose the parameter type!"]);
                    return;
                }

                // New virtual parameters are always optional, not passwords, with an empty
                // default. Type holds the full name of the chosen type.
                var newVirtualParameter = new WorkflowParameter_DTO
                {
                       DefaultValue= "",
                       Description=txtParamDescription.Text,
                       IsOptional=true,
                       IsPassword=false,
                       Type = paramType.Type.FullName,
                       WFID =workflowID,
                       Name =txtParamName.Text,
                };
                var paramerList = ServiceInterface.GetParametersFromDB(workflowID);

                // Only the display name is checked for duplicates, ignoring case. "Customer Id" is
                // refused if "customer id" exists in this workflow.
                if (paramerList.Any(p => p.DisplayName.ToLower().Equals(txtParamDisplayName.Text.ToLower())))
                {
                    System.Windows.MessageBox.Show(LMC.Word["MG25", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters]);
                    return;
                }
                newVirtualParameter.DisplayName = txtParamDisplayName.Text;
                newVirtualParameter.ControlTypeID = CustomControlType.TextBox;
                // No service call stores the parameter here; the caller takes it from the
                // parameter field.
                parameter = newVirtualParameter;
                DialogResult = true;
                Close();
                return;
            }           
            parameter.Name = txtParamName.Text;
            // Uses the DTO's own WFID because workflowID is only set in create mode.
            var parameterList = ServiceInterface.GetParametersFromDB(parameter.WFID);
            if (parameterList.Any(p => p.DisplayName.ToLower().Equals(txtParamDisplayName.Text.ToLower())) )
            {
                System.Windows.MessageBox.Show(LMC.Word["MG25", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters]);
                return;
            }
            parameter.DisplayName = txtParamDisplayName.Text;
            parameter.Description = txtParamDescription.Text;
            DialogResult = true;
            Close();
        }

        private void MetroWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            // The type picker gets its editing context on load, after the controls exist.
            paramType.Context = new System.Activities.Presentation.EditingContext();
            // Edit-mode texts and title are filled here and not in the constructor. This replaces
            // the add title set during construction.
            if (bEditMode)
            {
                Title = LMC.Word["edit_virtual_parameter", LMC.TranslateTypes.UpperFirstLetters];
                txtParamName.Text = parameter.Name;
                txtParamDisplayName.Text = parameter.DisplayName;
                txtParamDescription.Text = parameter.Description;
            }
        }

        private void Save_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The Save command reuses the button handler, which reads neither sender nor args, so
            // null is passed for both.
            Button_Click(null, null);
        }

        // indicate if save is possible 
        private void Save_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Starts disabled and is enabled only if both checks below pass.
            e.CanExecute = false;
            // A name must start with a letter, an underscore or a character from À to ſ, then
            // continue with those or digits, with no spaces: "order_2" passes, while "2order" and
            // "order id" fail. The display name follows the same rule but also allows spaces, so
            // "Order Id" passes.
            if (string.IsNullOrEmpty(txtParamName.Text)
                || !System.Text.RegularExpressions.Regex.IsMatch(txtParamName.Text, "^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                return;
            if (string.IsNullOrEmpty(txtParamDisplayName.Text)
                || !System.Text.RegularExpressions.Regex.IsMatch(txtParamDisplayName.Text, "^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9 ]*)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                return;
            e.CanExecute = true;
        }

        /// <summary>
        /// Pushes the text box's Text to its binding source when focus leaves the box, instead of
        /// waiting for the binding's own update trigger.
        /// </summary>
        private void txtParamName_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            ((System.Windows.Controls.Control)sender).GetBindingExpression(System.Windows.Controls.TextBox.TextProperty).UpdateSource();
        }

        private void ButtonCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}

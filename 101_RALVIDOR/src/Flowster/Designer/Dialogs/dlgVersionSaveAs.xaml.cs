/*
 * Shows a dialog for choosing which version of a workflow to save into, together with a check-in
 * comment. Window_Loaded lists the versions of the given display name and preselects the one whose
 * id was passed in. The add button creates a further version on the server through dlgVersion and
 * selects it. Save closes with a true dialog result once a version is selected and the comment
 * passes the leading-space check. Save_CanExecute keeps the save command disabled until a comment
 * and a version are both present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.Win32;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using MahApps.Metro.Controls;

namespace RALVIDOR.Flowster.Designer.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgVersionSaveAs.xaml
    /// </summary>
    public partial class dlgVersionSaveAs : MetroWindow
    {
        private TreeView WfTree;
        private readonly WfManagementService _wfManagementService;
        /// <summary>
        /// The workflow display name whose versions are listed. It is set once, in the constructor.
        /// </summary>
        private WorkflowDisplayNameDto _parentDisplayName { get; }
        /// <summary>
        /// Id of the version that is preselected in cbVersion when the window loads.
        /// </summary>
        private int _parentVersionId { get; set; }
        /// <summary>
        /// Set from _parentDisplayName in Window_Loaded, and used as Parent for versions created in
        /// this dialog.
        /// </summary>
        private WorkflowDisplayNameDto displayName;

        private void TranslateTaskReceived()
        {
            Title = LMC.Phrase["new_workflow"];
            lblTaskName.Content = LMC.Phrase["task_name"] + ":";
            lblVersion.Content = LMC.Phrase["task_version"] + ":";
            lblNewVersiion.Text = LMC.Phrase["new_version"];
            lblCheckinComment.Content = LMC.Phrase["check_in_comment"] + ":";
            btnSaveTXT.Text = LMC.Phrase["save"];
        }
        public dlgVersionSaveAs(WfManagementService wfManagementService, WorkflowDisplayNameDto parentDisplayName, int parentVersion, ref TreeView wfTree)
        {
            _wfManagementService = wfManagementService;
            WfTree = wfTree;
            _parentDisplayName = parentDisplayName;
            _parentVersionId = parentVersion;
            InitializeComponent();
            txtComment.Focus();
            TranslateTaskReceived();
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DesignerThemeManager.ApplyTheme(this);
            displayName = _parentDisplayName;
            List<WorkflowVersionDto> wfVersions = displayName.WorkflowVersions;

            foreach (WorkflowVersionDto version in wfVersions)
            {
                cbVersion.Items.Add(version);
            }
            txtWfName.Text = displayName.DisplayName;

            try
            {
                // FirstOrDefault gives null when no listed version has the given id. That leaves
                // the combo box without a selection, which keeps the save command disabled.
                WorkflowVersionDto selectedVersion = wfVersions.FirstOrDefault(v => _parentVersionId == v.IdWorkflowVersion);
                cbVersion.SelectedItem = selectedVersion;
            }
            catch (Exception excpt)
            {
                App.ErrorHasOccurred(excpt, "dlgVersionSaveAs.Window_Loaded");
            }
        }

        /// <summary>
        /// Rejects only text whose first character is a space. For example, " fix" fails, while
        /// "fix bug" and empty text pass.
        /// </summary>
        private bool TextValidationIsOK(TextBox txtBox)
        {
            if (txtBox.Text.IndexOf(" ") == 0)
            {
                MessageBox.Show(LMC.Phrase["Empty space is not allowed in the beginning."], LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The version is created on the server as soon as dlgVersion is confirmed, before Save or
        /// Cancel. Its returned id is stored on the DTO, which is then added to cbVersion and
        /// selected.
        /// </summary>
        private async void btnAddVersion_Click(object sender, RoutedEventArgs e)
        {
            dlgVersion versionDialog = new dlgVersion();
            if (versionDialog.ShowDialog().GetValueOrDefault())
            {
                WorkflowVersionDto newVersion = new WorkflowVersionDto();
                newVersion.VersionName = versionDialog.version;
                newVersion.Parent = displayName;
                var resultId = await _wfManagementService.CreateWorkflowVersion(newVersion);
                newVersion.IdWorkflowVersion = resultId;
                cbVersion.Items.Add(newVersion);
                cbVersion.SelectedItem = newVersion;
            }
        }


        /// <summary>
        /// Does not itself require a non-empty comment. Save_CanExecute lets the save command run
        /// only when a comment is present.
        /// </summary>
        private async void Save()
        {
            if (cbVersion.SelectedValue != null)
            {
                if (TextValidationIsOK(txtComment))
                {
                    DialogResult = true;
                    Close();
                }
            }
            else
            {
                MessageBox.Show(LMC.Word["MG124", LMC.TranslateTypes.UpperFirstLetters], "Information", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Pushes each keystroke into the bound source, so the binding does not wait until the
        /// comment box loses focus.
        /// </summary>
        private void txtComment_TextChanged(object sender, TextChangedEventArgs e)
        {
            txtComment.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Save();
        }

        private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            //must be filled out
            if (String.IsNullOrEmpty(txtComment.Text))
                return;
            if (cbVersion.SelectedValue == null)
                return;
            e.CanExecute = true;
        }
    }
}

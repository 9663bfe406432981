/*
 * Dialog that moves a workflow timestamp to a version of its workflow display name and saves it
 * with a check-in comment. The two-argument constructor keeps the timestamp and the caller's tree
 * view. On load, the combo box is filled with the display name's versions from the service, and
 * the timestamp's current version is preselected. The add button can create a new version through
 * dlgVersion and the service. Saving is enabled only with a comment and a selected version; it
 * writes the timestamp back through the service and updates the tree view before closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MahApps.Metro.Controls;
using System.Windows.Documents;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.UserControls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgVersionSaveAs.xaml
    /// </summary>
    public partial class dlgVersionSaveAs : MetroWindow
    {
        /// <summary>
        /// Must be set before Loaded, because Window_Loaded dereferences its Parent chain; the
        /// parameterless constructor leaves it null.
        /// </summary>
        public WorkflowTimestamp workflowReceived;

        private TreeView WfTree;

        public dlgVersionSaveAs()
        {
            InitializeComponent();

            txtComment.Focus();


            // Only the parameterless constructor applies the localized captions; the workflow
            // constructor does not call TranslateTaskReceived.
            TranslateTaskReceived();
        }

        private void TranslateTaskReceived()
        {
            this.Title = LMC.Word["task_received", LMC.TranslateTypes.UpperFirstLetters];
            lblTaskName.Content = LMC.Word["task_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblVersion.Content = LMC.Word["version", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblNewVersiion.Text = LMC.Word["new_version", LMC.TranslateTypes.UpperFirstLetters];
            lblCheckinComment.Content = LMC.Word["check_in_comment", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnSaveTXT.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];
        }

        /// <summary>
        /// The tree view arrives by ref, but only the reference is stored; Save later refreshes it
        /// or adds a version to it.
        /// </summary>
        public dlgVersionSaveAs(WorkflowTimestamp workflow, ref TreeView wfTree)
        {
            WfTree = wfTree;

            workflowReceived = workflow;

            InitializeComponent();

            txtComment.Focus();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            // Going up two levels, from timestamp to version to display name, gives every version
            // of the same display name.
            List<WorkflowVersion> versions = ServiceInterface.GetWorkflowDisplayName(workflowReceived.Parent.Parent.ID_WorkflowDisplayName).WorkflowVersions;

            foreach(WorkflowVersion v in versions)
            {
                cbVersion.Items.Add(v);
            }

            txtWfName.Text = workflowReceived.Filename;

            try
            {
                // First throws when no listed version matches the timestamp's current version; the
                // exception is only logged, and the combo box is left with no selection.
                WorkflowVersion tmpVersion = versions.First(v => workflowReceived.Parent.ID_WorkflowVersion.Equals(v.ID_WorkflowVersion));
                cbVersion.SelectedItem =  tmpVersion;
            }
            catch (Exception ex)
            {
             Logging.LogException(ex,"dlgVersionSaveAs.Window_Loaded");   
            }


        }

        private bool TextValidationIsOK(TextBox txtBox)
        {
            if (txtBox.Text.IndexOf(" ") == 0)
            {
                MessageBox.Show(LMC.Phrase["Empty space is not allowed in the beginning"], LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            return true;
        }

        private void btnAddVersion_Click(object sender, RoutedEventArgs e)
        {
            dlgVersion dlg = new dlgVersion();

            if (dlg.ShowDialog() == true)
            {

                WorkflowVersion WfVersion = new WorkflowVersion()
                {
                    VersionName = dlg.version,
                    Parent = workflowReceived.Parent.Parent
                };

                // The version is created on the server at once, even if this dialog is later
                // cancelled; the returned ID is copied so that the tree comparison in Save can
                // match it.
                int newVersionID = ServiceInterface.CreateVersion(WfVersion);
                WfVersion.ID_WorkflowVersion = newVersionID;

                cbVersion.Items.Add(WfVersion);
                cbVersion.SelectedItem = WfVersion;

            }
        }

        private void Save()
        {
            if (cbVersion.SelectedValue != null)
            {
                // Parent is replaced before the comment is validated, so a rejected comment still
                // leaves the new version assigned in memory.
                workflowReceived.Parent = (WorkflowVersion)cbVersion.SelectedValue;

                if (TextValidationIsOK(txtComment))
                {
                    workflowReceived.Comment = txtComment.Text.ToString();
                    ServiceInterface.EditWorkflowTimestamp(workflowReceived);

                    // The display name's view model is looked up among the tree's top-level
                    // category items to decide how the tree has to change.
                    WorkflowDisplayNameViewModel _wfDisplayNameViewModel = WorkflowHelper.FindDisplayName(workflowReceived.Parent.Parent.ID_WorkflowDisplayName, WfTree.Items.OfType<WorkflowCategoryViewModel>().ToList());
                    if (_wfDisplayNameViewModel == null) // case; a new wfVersion has been created that doesn't exist in the view yet
                    {
                        WfTree.Items.Refresh();
                    }
                    else if (!_wfDisplayNameViewModel.WorkflowVersionsViewModel.Any(x => x.Base.ID_WorkflowVersion == ((WorkflowVersion)cbVersion.SelectedItem).ID_WorkflowVersion))
                    {
                        //add a new version where the display name already exists in the view
                        _wfDisplayNameViewModel.AddVersion((WorkflowVersion)cbVersion.SelectedItem);
                        WfTree.Items.Refresh();
                    }


                    this.DialogResult = true;
                    this.Close();
                }
            }
            else
            {
                MessageBox.Show(LMC.Word["MG124", LMC.TranslateTypes.UpperFirstLetters], "Information", MessageBoxButton.OK, MessageBoxImage.Information);
            }

        }

        /// <summary>
        /// Cancel still copies the typed comment into the timestamp, so the caller sees it even
        /// though DialogResult is false.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            //keephold comment
            workflowReceived.Comment = txtComment.Text.ToString();

            this.DialogResult = false;
            this.Close();
        }

        private void txtComment_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Pushes the text to the bound source on every keystroke.
            txtComment.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Save();
        }

        private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Starts disabled and is enabled only when the comment is non-empty and a version is
            // selected; a comment starting with a space passes here and is rejected later in Save.
            e.CanExecute = false;
            if (String.IsNullOrEmpty(txtComment.Text))
                return;
            if (cbVersion.SelectedValue == null)
                return;

            e.CanExecute = true;
        }
    }
}

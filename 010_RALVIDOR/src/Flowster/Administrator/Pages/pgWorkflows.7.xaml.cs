/*
 * Handles the context-menu actions for workflow versions and timestamps in the workflow tree.
 * These actions delete or rename a version, move a timestamp to another category, check a
 * timestamp out for editing or read-only use, edit its definition, and export it as a zip archive.
 * Most handlers read the tree's selected item and run guard checks that stop with a message box.
 * Changes go through ServiceInterface, and the handler then patches or refreshes the tree nodes in
 * place rather than reloading the whole tree. The export code writes temporary files next to the
 * chosen zip path, packs them into the zip, and then deletes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Security.Principal;
using System.Security.AccessControl;
using Microsoft.Win32;
using System.Xml.Linq;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using Ionic.Zip;
using RALVIDOR.Flowster.Administrator.ExecutionController;
using RALVIDOR.Flowster.Administrator.Dialogs;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    public partial class pgWorkflows : Page
    {
        /// <summary>
        /// Deletes the selected version on the server and removes it from the tree. The guards run
        /// in a fixed order, each showing a message and returning: snippet warning, checkout,
        /// scheduled timestamps, webservices, approvals, then the final confirmation. Nothing is
        /// deleted until every guard passes.
        /// </summary>
        private void ui_menuVersionDeleteClick(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem == null) return;

            if (W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowVersionViewModel))
            {
                WorkflowVersionViewModel selectedTimestamp = (WorkflowVersionViewModel)W_treeWorkflows.SelectedItem;
                WorkflowVersion version = selectedTimestamp.Base;

                // Parent.Parent reaches the category above the version's display name. Versions in
                // a snippet category get an extra warning, because other workflows may reference
                // them.
                if (selectedTimestamp.Base.Parent.Parent.IsSnippetCategory)
                {
                    if (MessageBox.Show(LMC.Phrase["Deleting the Workflow Snippets will affect all the workflows that use it. Do you wish to continue?"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes)
                    {
                        return;
                    }
                }

                // A non-empty string means some timestamp of this version is checked out. The
                // string itself is shown as part of the error.
                string checkout = selectedTimestamp.HasCheckout();

                if (!string.IsNullOrEmpty(checkout))
                {
                    MessageBox.Show(checkout + Environment.NewLine + LMC.Word["MG286", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // Both schedule lists are fetched fresh from the service. The check below then
                // sees the current schedules, not what the tree shows.
                var repetitiveScheduled = ServiceInterfaceController.GetRepetitiveTimestampsScheduledAll();
                var timestampsScheduled = ServiceInterfaceController.GetTimestampsScheduled();

                if (ServiceInterface.WorkflowVersionHasScheduled(selectedTimestamp, repetitiveScheduled, timestampsScheduled))
                {
                    MessageBox.Show(LMC.Phrase["Version cannot be deleted as it contains scheduled timestamps."]);
                    return;
                }

                List<WebserviceInstance> webservices = ServiceInterface.GetWebservices();
                if (ServiceInterface.WorkflowVersionHasWebservice(selectedTimestamp, webservices))
                {
                    MessageBox.Show(string.Format(LMC.Word["MG287", LMC.TranslateTypes.UpperFirstLetters], version.VersionName), LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                if (ServiceInterface.WorkflowVersionHasApproval(selectedTimestamp))
                {
                    MessageBox.Show(string.Format(LMC.Word["MG288", LMC.TranslateTypes.UpperFirstLetters], version.VersionName), LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // The second argument reports whether the version still has timestamps under it,
                // so the confirmation can tell the user so.
                if (GetConfirmationDelete("version: " + version.VersionName, selectedTimestamp.WorkflowTimestampsViewModel.Any()))
                {
                    ServiceInterface.DeleteWorkflowVersion(version);

                    // After the server delete, the tree is patched locally. The display-name node
                    // is looked up again by ID across all category nodes, and the version node is
                    // detached from it.
                    WorkflowDisplayNameViewModel res = WorkflowHelper.FindDisplayName(version.Parent.ID_WorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                    res.WorkflowVersionsViewModel.Remove(selectedTimestamp);

                    // A display name left with no versions is removed from its category, so the
                    // tree shows no empty display-name nodes.
                    if (!res.WorkflowVersionsViewModel.Any())
                    {
                        WorkflowCategoryViewModel ws = WorkflowHelper.FindCategory(version.Parent.Parent.ID_Category, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                        ws.WorkflowDisplayNamesViewModel.Remove(res);
                    }

                    W_treeWorkflows.Items.Refresh();
                }
            }
        }

        /// <summary>
        /// Renames the selected version through dlgEditVersion and updates the tree to match.
        /// SaveTree runs before the dialog opens. After OK, the code checks whether the new name
        /// clashes with a sibling version.
        /// </summary>
        public void ui_menuVersionEditClick(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem == null) return;

            if (W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowVersionViewModel))
            {
                SaveTree();

                WorkflowVersionViewModel selectedTimestamp = (WorkflowVersionViewModel)W_treeWorkflows.SelectedItem;

                dlgEditVersion dlg = new dlgEditVersion(selectedTimestamp.Base);
                dlg.ShowDialog();

                if (dlg.DialogResult.HasValue && dlg.DialogResult.Value)
                {
                    WorkflowDisplayNameViewModel res = WorkflowHelper.FindDisplayName(selectedTimestamp.Base.Parent.ID_WorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                    // A sibling under the same display name with the same name but a different ID
                    // counts as a clash. For example, renaming version "2.0" to the existing "1.0"
                    // finds the "1.0" node.
                    WorkflowVersionViewModel found = res.WorkflowVersionsViewModel.FirstOrDefault(x => x.Base.VersionName == dlg.versionToEdit.VersionName && (x.Base.ID_WorkflowVersion != dlg.versionToEdit.ID_WorkflowVersion));

                    // On a clash, the two nodes are merged in the tree. This version's timestamps
                    // move under the existing node, and this node is removed.
                    if (found != null)
                    {
                        found.WorkflowTimestampsViewModel.AddRange(selectedTimestamp.WorkflowTimestampsViewModel);
                        res.WorkflowVersionsViewModel.Remove(selectedTimestamp);
                        W_treeWorkflows.Items.Refresh();
                    }
                    else
                    {
                        // With no clash, the node is renamed in place. The new name is also copied
                        // onto each timestamp's Parent object, so their version references show
                        // the same name.
                        selectedTimestamp.Base.VersionName = dlg.versionToEdit.VersionName;
                        foreach (var timestampInVersion in selectedTimestamp.WorkflowTimestampsViewModel)
                        {
                            if (timestampInVersion.Base.Parent != null)
                            {
                                timestampInVersion.Base.Parent.VersionName = dlg.versionToEdit.VersionName;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the category-assignment dialog for the selected timestamp. Only a
        /// WorkflowTimestampViewModel passes the "as" cast; anything else returns at once.
        /// </summary>
        public void ui_menuTimestampAssignCategory_Click(object sender, RoutedEventArgs e)
        {
            WorkflowTimestampViewModel selectedTimestamp = W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel;

            if (selectedTimestamp == null) return;

            string checkout = selectedTimestamp.CheckoutString;

            if (!string.IsNullOrEmpty(checkout))
            {
                MessageBox.Show(checkout + Environment.NewLine + LMC.Word["MG286", LMC.TranslateTypes.UpperFirstLetters], "Error", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // The tree is passed by ref so the dialog can rearrange its nodes directly.
            dlgAssignToCategory frm = new dlgAssignToCategory(selectedTimestamp, ref W_treeWorkflows);

            frm.ShowDialog();
            // The timestamp is reselected by its ID whatever the dialog result, because the dialog
            // may have moved the node.
            SelectWorkflowOrFirst(new int?(selectedTimestamp.Base.ID_Timestamp), null, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
        }

        /// <summary>
        /// Checks the selected timestamp out for editing. The checkout state is first read fresh
        /// from the server, so a checkout taken by another user since the tree loaded is still
        /// detected.
        /// </summary>
        public void ui_menuCheckoutClick(object sender, RoutedEventArgs e)
        {
            string tempPath = System.IO.Path.GetTempPath();

            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }

            // CheckFilePermissions only triggers an error message showing the temp path. The
            // method carries on after it.
            if (!CheckFilePermissions(tempPath))
            {
                MessageBox.Show(LMC.Word["MG291", LMC.TranslateTypes.UpperFirstLetters] + tempPath, LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }

            WorkflowTimestampViewModel selectedTimestamp = W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel;
            // A new view model is built from the server's current timestamp. Its CheckoutString
            // reflects live checkout users rather than the cached tree node.
            WorkflowTimestampViewModel currentWorkflow = new WorkflowTimestampViewModel(ServiceInterface.GetWorkflowTimestamp(selectedTimestamp.Base.ID_Timestamp));
            string checkoutString = currentWorkflow.CheckoutString;

            if (!string.IsNullOrEmpty(checkoutString))
            {
                // If others hold the checkout, the user may take it over. Each user's checkout
                // flag is cleared and the checkout is then taken. The IDs come from the tree
                // node's CheckoutUsers list.
                if (MessageBox.Show(LMC.Word["MG289", LMC.TranslateTypes.UpperFirstLetters] + Environment.NewLine + checkoutString + Environment.NewLine + LMC.Word["MG290", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    foreach (WorkflowTimestampCheckout user in selectedTimestamp.Base.CheckoutUsers)
                    {
                        ServiceInterface.RemoveCheckoutFlag(user.ID);
                    }

                    // The false argument asks for an editable checkout. The read-only handler
                    // below passes true.
                    ServiceInterface.CheckoutWorkflowTimestamp(m_SelectedWorkflow, false);
                }
            }
            else
            {

                if (m_SelectedWorkflow.IsSnippet)
                {

                    if (MessageBox.Show(LMC.Phrase["Editing the Workflow Snippet will affect all the workflows that use it. Do you wish to continue?"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    {
                        ServiceInterface.CheckoutWorkflowTimestamp(m_SelectedWorkflow, false);
                    }

                }
                else
                {
                    ServiceInterface.CheckoutWorkflowTimestamp(m_SelectedWorkflow, false);
                }

            }

            // The timestamp is fetched again after the checkout. Its checkout string and user list
            // are copied onto the tree node, so the node shows the new state without a full
            // reload.
            currentWorkflow = new WorkflowTimestampViewModel(ServiceInterface.GetWorkflowTimestamp(selectedTimestamp.Base.ID_Timestamp));

                selectedTimestamp.CheckoutString = currentWorkflow.CheckoutString;
                selectedTimestamp.Base.CheckoutUsers = currentWorkflow.Base.CheckoutUsers;
                W_treeWorkflows.Items.Refresh();

            // The context-menu closing handler is called directly with null arguments, which runs
            // its cleanup as if the menu had closed.
            StackPanel_ContextMenuClosing(null,null);
        }

        private bool CheckFilePermissions(string fileName)
        {
            string accountName = System.Security.Principal.WindowsIdentity.GetCurrent().Name.ToLower();
            string[] rules = AllowedAccounts(fileName);
            int administrators = rules.Count(a => a.ToLower().Contains("administrators"));

            return (!(rules.Count(a => a.ToLower().Contains(accountName)) > 1 || administrators > 1));
        }

        private string[] AllowedAccounts(string filePath)
        {
            var result = new List<string>();
            var fileInfo = new FileInfo(filePath);
            var collectionRules = fileInfo.GetAccessControl().GetAccessRules(true, true, typeof(System.Security.Principal.NTAccount));

            foreach (FileSystemAccessRule currentRule in collectionRules)
            {
                result.Add(currentRule.IdentityReference.Value);
            }

            return result.ToArray();
        }

        public void ui_menuCheckoutReadOnlyClick(object sender, RoutedEventArgs e)
        {
            ServiceInterface.CheckoutWorkflowTimestamp(m_SelectedWorkflow, true);
            StackPanel_ContextMenuClosing(null, null);
        }

        /// <summary>
        /// Exports the selected timestamp to a zip the user picks. Temporary files are written into
        /// the zip's folder: the XAML source, an optional icon and screenshot, a Profiles folder
        /// and a log file. These are zipped, then deleted. A failure while writing the files or the
        /// logs is logged and ends the export.
        /// </summary>
        public void ui_menuExportClick(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog { Title = "Export Workflow: " + m_SelectedWorkflow.Filename, FileName = m_SelectedWorkflow.Filename, Filter = "Workflow files (*.zip)|*.zip" };

            if (saveFileDialog.ShowDialog() == false)
            {
                return;
            }

            string wfProfileFolder = string.Empty;
            string outputZipFile;

            // Temporary names come from the workflow's Filename, not the zip name. For example,
            // Filename "Invoice" gives "Invoice.xaml", "Invoice.bmp", "InvoiceScreenshot.bmp" and
            // "Invoice_Logs.log" beside the zip.
            string tempWorkflow = Path.Combine(Path.GetDirectoryName(saveFileDialog.FileName), m_SelectedWorkflow.Filename + ".xaml");
            string tempImage = Path.Combine(Path.GetDirectoryName(saveFileDialog.FileName), m_SelectedWorkflow.Filename + ".bmp");

            if (m_SelectedWorkflow.Icon != null)
            {
                File.WriteAllBytes(tempImage, m_SelectedWorkflow.Icon);
            }

            string tempScreenshot = Path.Combine(Path.GetDirectoryName(saveFileDialog.FileName), m_SelectedWorkflow.Filename + "Screenshot.bmp");

            if (m_SelectedWorkflow.Screenshot != null)
            {
                File.WriteAllBytes(tempScreenshot, m_SelectedWorkflow.Screenshot);
            }

            try
            {
                StreamWriter writer = new StreamWriter(tempWorkflow, false);
                // The source is read from the server rather than from m_SelectedWorkflow, so the
                // export holds the stored definition.
                WorkflowTimestamp wts = ServiceInterface.GetWorkflowTimestamp(m_SelectedWorkflow.ID_Timestamp);
                wts.Source.Save(writer);
                writer.Close();

                var wfProfileFolder2 = Path.Combine(Path.GetDirectoryName(saveFileDialog.FileName), "Profiles");
                wfProfileFolder = wfProfileFolder2;
                Directory.CreateDirectory(wfProfileFolder2);


                foreach (var profile in ServiceInterface.GetProfilesForWorkflow(m_SelectedWorkflow.Parent.Parent.DisplayName, m_SelectedWorkflow.Parent.VersionName))
                {
                    // Each profile file is named from the profile name plus DateTime.ToBinary, a
                    // 64-bit integer. Two profiles with the same name but different dates
                    // therefore get separate files.
                    var file = Path.Combine(wfProfileFolder2, profile.Name + "_" + profile.Date.ToBinary() + ".xml");
                    File.WriteAllText(file, ServiceInterface.GetProfileById(profile.ID).SerializedXML);
                }

                // Details.txt holds three lines in order: display name, description, version name.
                File.WriteAllLines(Path.Combine(wfProfileFolder2, "Details.txt"), new[] { m_SelectedWorkflow.Parent.Parent.DisplayName, m_SelectedWorkflow.Description, m_SelectedWorkflow.Parent.VersionName });

            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "pgWorkflows.ui_menuExportClick writing files");
                return;
            }

            //write logs into file
            try
            {
                var ser = ServiceInterface.Serialize(ServiceInterface.GetLogsForTimestamp(m_SelectedWorkflow.ID_Timestamp));
                File.WriteAllText(Path.Combine(Path.GetDirectoryName(saveFileDialog.FileName), m_SelectedWorkflow.Filename + "_Logs.log"), ser);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "pgWorkflows.ui_menuExportClick writing wf logs");
                return;
            }

            // SaveFileDialog returns a full path. Path.Combine returns its second argument
            // unchanged when that argument is rooted, so this is simply the chosen file path.
            outputZipFile = Path.Combine(Path.GetDirectoryName(saveFileDialog.FileName), saveFileDialog.FileName);

            try
            {
                // Any existing file at the target is removed first, so the saved archive holds
                // only this export's entries.
                if (File.Exists(outputZipFile))
                {
                    File.Delete(outputZipFile);
                }

                ZipFile zip = new ZipFile(outputZipFile);
                // Each entry goes at the archive root (the "" path). AddDirectory with "" also
                // puts the Profiles folder's contents at the root, not inside a Profiles
                // subfolder.
                zip.AddFile(Path.Combine(Path.GetDirectoryName(saveFileDialog.FileName), m_SelectedWorkflow.Filename + ".xaml"), "");
                zip.AddFile(Path.Combine(Path.GetDirectoryName(saveFileDialog.FileName), m_SelectedWorkflow.Filename + "_Logs.log"), "");
                zip.AddDirectory(wfProfileFolder, "");

                if (m_SelectedWorkflow.Icon != null)
                {
                    zip.AddFile(tempImage, "");
                }

                if (m_SelectedWorkflow.Screenshot != null)
                {
                    zip.AddFile(tempScreenshot, "");
                }

                zip.Save();
                zip.Dispose();

                // Once the zip is saved, the temporary files and the Profiles folder are removed,
                // leaving only the zip beside the user's other files.
                File.Delete(tempWorkflow);
                File.Delete(tempImage);
                File.Delete(Path.Combine(Path.GetDirectoryName(saveFileDialog.FileName), m_SelectedWorkflow.Filename + "_Logs.log"));
                if (m_SelectedWorkflow.Screenshot != null)
                {
                    File.Delete(tempScreenshot);
                }
                Directory.Delete(wfProfileFolder, true);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "pgWorkflows.ui_menuExportClick");

                if (File.Exists(outputZipFile))
                {
                    File.Delete(outputZipFile);
                }

                File.Delete(tempWorkflow);
                Directory.Delete(wfProfileFolder, true);
                File.Delete(tempImage);
                if (m_SelectedWorkflow.Screenshot != null)
                {
                    File.Delete(tempScreenshot);
                }
                File.Delete(Path.Combine(Path.GetDirectoryName(saveFileDialog.FileName), m_SelectedWorkflow.Filename + "_Logs.log"));
            }
        }

        /// <summary>
        /// Builds the same zip layout as ui_menuExportClick, but without any dialog. The caller
        /// supplies the target path (a full path, since outputZipFile is built with Path.Combine)
        /// and the timestamp. Errors are logged and the method returns normally, so the caller gets
        /// no signal of failure.
        /// </summary>
        public void exportIndividualWfinZip(string filePathName, WorkflowTimestamp selectedWf)
        {
            string wfProfileFolder = string.Empty;
            string outputZipFile;

            string tempWorkflow = Path.Combine(Path.GetDirectoryName(filePathName), selectedWf.Filename + ".xaml");
            string tempImage = Path.Combine(Path.GetDirectoryName(filePathName), selectedWf.Filename + ".bmp");

            if (selectedWf.Icon != null)
            {
                File.WriteAllBytes(tempImage, selectedWf.Icon);
            }

            string tempScreenshot = Path.Combine(Path.GetDirectoryName(filePathName), selectedWf.Filename + "Screenshot.bmp");

            if (selectedWf.Screenshot != null)
            {
                File.WriteAllBytes(tempScreenshot, selectedWf.Screenshot);
            }

            try
            {
                StreamWriter writer = new StreamWriter(tempWorkflow, false);
                // Overwrites the passed object's Source with the server copy. The caller's
                // WorkflowTimestamp therefore holds the stored definition after this call.
                selectedWf.Source = ServiceInterface.GetWorkflowTimestamp(selectedWf.ID_Timestamp).Source;
                selectedWf.Source.Save(writer);
                writer.Close();
                
                var wfProfileFolder2 = Path.Combine(Path.GetDirectoryName(filePathName), "Profiles");
                wfProfileFolder = wfProfileFolder2;
                Directory.CreateDirectory(wfProfileFolder2);
                
                foreach (var profile in ServiceInterface.GetProfilesForWorkflow(selectedWf.Parent.Parent.DisplayName, selectedWf.Parent.VersionName))
                {
                    var file = Path.Combine(wfProfileFolder2, profile.Name + "_" + profile.Date.ToBinary() + ".xml");
                    File.WriteAllText(file, ServiceInterface.GetProfileById(profile.ID).SerializedXML);
                }

                File.WriteAllLines(Path.Combine(wfProfileFolder2, "Details.txt"), new[] { selectedWf.Parent.Parent.DisplayName, selectedWf.Description, selectedWf.Parent.VersionName });

            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "pgWorkflows.ui_menuExportClick writing files");
                return;
            }

            //write logs into file
            try
            {
                var ser = ServiceInterface.Serialize(ServiceInterface.GetLogsForTimestamp(selectedWf.ID_Timestamp));
                File.WriteAllText(Path.Combine(Path.GetDirectoryName(filePathName), selectedWf.Filename + "_Logs.log"), ser);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "pgWorkflows.ui_menuExportClick writing wf logs");
                return;
            }

            outputZipFile = Path.Combine(Path.GetDirectoryName(filePathName), filePathName);

            try
            {
                if (File.Exists(outputZipFile))
                {
                    File.Delete(outputZipFile);
                }

                ZipFile zip = new ZipFile(outputZipFile);
                zip.AddFile(Path.Combine(Path.GetDirectoryName(filePathName), selectedWf.Filename + ".xaml"), "");
                zip.AddFile(Path.Combine(Path.GetDirectoryName(filePathName), selectedWf.Filename + "_Logs.log"), "");
                zip.AddDirectory(wfProfileFolder, "");

                if (selectedWf.Icon != null)
                {
                    zip.AddFile(tempImage, "");
                }

                if (selectedWf.Screenshot != null)
                {
                    zip.AddFile(tempScreenshot, "");
                }

                zip.Save();
                zip.Dispose();

                File.Delete(tempWorkflow);
                Directory.Delete(wfProfileFolder, true);
                // Here the icon file is deleted only when an icon was written, in both the success
                // and the failure paths.
                if (selectedWf.Icon != null)
                {
                    File.Delete(tempImage);
                }
                if (selectedWf.Screenshot != null)
                {
                    File.Delete(tempScreenshot);
                }
                
                File.Delete(Path.Combine(Path.GetDirectoryName(filePathName), selectedWf.Filename + "_Logs.log"));
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "pgWorkflows.ui_menuExportClick");

                if (File.Exists(outputZipFile))
                {
                    File.Delete(outputZipFile);
                }

                File.Delete(tempWorkflow);
                Directory.Delete(wfProfileFolder, true);
                if (selectedWf.Icon != null)
                {
                    File.Delete(tempImage);
                }
                if (selectedWf.Screenshot != null)
                {
                    File.Delete(tempScreenshot);
                }

                File.Delete(Path.Combine(Path.GetDirectoryName(filePathName), selectedWf.Filename + "_Logs.log"));
            }
        }

        /// <summary>
        /// Edits the selected timestamp's definition through dlgUploadEditWorkflow. A checked-out
        /// timestamp is refused before the dialog opens. After OK, a license check can block the
        /// save, otherwise the edit is sent to the server and the tree node is updated.
        /// </summary>
        private void ui_menuTimestampEdit_Click(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem == null) return;

            string checkout = (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).CheckoutString;

            if (!string.IsNullOrEmpty(checkout))
            {
                MessageBox.Show(checkout + Environment.NewLine + LMC.Word["MG279", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            if (W_treeWorkflows.SelectedItem is WorkflowTimestampViewModel)
            {
                WorkflowTimestampViewModel selectedTimestamp = W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel;

                // The full source is loaded from the server into the tree node before the dialog
                // opens. Tree nodes may not carry the workflow source.
                var wts = ServiceInterface.GetWorkflowTimestamp(selectedTimestamp.Base.ID_Timestamp);
                selectedTimestamp.Base.Source = wts.Source;

                dlgUploadEditWorkflow frm = new dlgUploadEditWorkflow(selectedTimestamp, ref W_treeWorkflows);

                if (frm.ShowDialog().Value)
                {
                    // The license limit is checked only when a snippet leaves the snippet
                    // category. Such a move turns it into an ordinary workflow that counts toward
                    // MaxWorkflows. If the limit is reached, the edit is dropped and the method
                    // returns before the reselect below.
                    if (!ServiceInterface.CheckWorkflowLimit() && selectedTimestamp.Base.IsSnippet && !frm.selectedWorkflow.Base.Parent.Parent.Parent.IsSnippetCategory)
                    {
                        MessageBox.Show(string.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }

                    // The tree node is refreshed by timestamp ID only when the server reports the
                    // edit succeeded.
                    if (ServiceInterface.EditWorkflowTimestamp(frm.selectedWorkflow.Base))
                    {
                        WorkflowHelper.UpdateTreeViewWorkflow(frm.selectedWorkflow.Base.ID_Timestamp, ref W_treeWorkflows);
                    }
                }
                // The edited timestamp is reselected after both OK and Cancel. The dialog's view
                // model is passed so the selection can use it directly.
                SelectWorkflowOrFirst(new int?(frm.selectedWorkflow.Base.ID_Timestamp), frm.selectedWorkflow, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }
        }
    }
}

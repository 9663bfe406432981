/*
 * Handles the context-menu actions on category nodes of the workflow tree: moving a category among
 * its siblings, creating a workflow, importing one workflow, and bulk-importing a folder. The move
 * handlers swap OrderIndex values between the selected category and its neighbour, send the moved
 * category's index to ServiceInterface.SetCategoryIndex, re-sort the view and reselect. Create and
 * import check the workflow licence limit before their dialog and again after it, skipping the
 * check for snippet categories. Bulk import runs bw_DoWork on a BackgroundWorker, which passes the
 * folder to DirSearch and shows a summary; bw_RunWorkerCompleted then raises OnWorkflowReceived
 * for each ID in the shared newImportedTimestampsIds list.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using Ionic.Zip;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgWorkflows.xaml
    /// </summary>
    public partial class pgWorkflows : Page
    {
        #region Private methods

        /// <summary>
        /// Moves the selected category one place down by swapping OrderIndex with the sibling at
        /// OrderIndex + 1; for example, a category at 2 trades places with the one at 3. When no
        /// sibling has the higher index, nothing is persisted or swapped, but the refresh and
        /// reselect below still run.
        /// </summary>
        public void ui_menuCategoryMoveDown_Click(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowCategoryViewModel))
            {
                // The expand handler is called directly with null sender and args, so it must not
                // rely on either.
                W_treeWorkflows_TreeViewItemExpanded(null, null);

                WorkflowCategory categ = (W_treeWorkflows.SelectedItem as WorkflowCategoryViewModel).Base;

                int newOrderIndex = categ.OrderIndex + 1;

                // A ParentID of -1 marks a top-level category, whose siblings live in items;
                // nested categories are reordered inside their parent's
                // WorkflowSubCategoriesViewModel.
                if (categ.ParentID == -1) // top categ
                {
                    WorkflowCategoryViewModel catNew = items.FirstOrDefault(x => x.Base.OrderIndex == newOrderIndex);
                    WorkflowCategoryViewModel catCurrent = items.FirstOrDefault(x => x.Base.OrderIndex == categ.OrderIndex);
                    if (catNew != null && catCurrent != null)
                    {
                        // Only the moved category's ID, new index and parent go to the service;
                        // the neighbour's swapped index is set on the local model in the next
                        // line.
                        ServiceInterface.SetCategoryIndex(categ.ID_Category, newOrderIndex, categ.ParentID);
                        catNew.Base.OrderIndex = categ.OrderIndex;
                        catCurrent.Base.OrderIndex = newOrderIndex;
                        // The tree gets a fresh sorted collection built from items, while items
                        // itself keeps its original order.
                        W_treeWorkflows.ItemsSource = new ObservableCollection<WorkflowCategoryViewModel>(items.OrderBy(x => x.Base.OrderIndex));
                    }
                }
                else
                {
                    // The parent is searched from the tree's top-level items and used without a
                    // null check, so it must be reachable from there.
                    WorkflowCategoryViewModel catParent = WorkflowHelper.FindCategory(categ.ParentID, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                    WorkflowCategoryViewModel catNew = catParent.WorkflowSubCategoriesViewModel.FirstOrDefault(x => x.Base.OrderIndex == newOrderIndex);
                    WorkflowCategoryViewModel catCurrent = catParent.WorkflowSubCategoriesViewModel.FirstOrDefault(x => x.Base.OrderIndex == categ.OrderIndex);
                    if (catNew != null && catCurrent != null)
                    {
                        ServiceInterface.SetCategoryIndex(categ.ID_Category, newOrderIndex, categ.ParentID);
                        catNew.Base.OrderIndex = categ.OrderIndex;
                        catCurrent.Base.OrderIndex = newOrderIndex;
                        // The subcategory list is replaced with a sorted copy so that the swapped
                        // indexes show up in the tree's order.
                        catParent.WorkflowSubCategoriesViewModel = catParent.WorkflowSubCategoriesViewModel.OrderBy(x => x.Base.OrderIndex).ToList();
                    }
                }
                W_treeWorkflows.Items.Refresh();
                // Reselection is by ID, so the moved category stays selected after the refresh
                // rebuilds the items.
                SelectWorkflowOrFirst(categ.ID_Category, categ, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList()); // must select first, so preview area refreshes...
            }
        }

        /// <summary>
        /// Mirror of the move-down handler with OrderIndex - 1. For the first sibling no category
        /// has the lower index, so the swap is skipped.
        /// </summary>
        public void ui_menuCategoryMoveUp_Click(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowCategoryViewModel))
            {
                W_treeWorkflows_TreeViewItemExpanded(null, null);

                WorkflowCategory categ = (W_treeWorkflows.SelectedItem as WorkflowCategoryViewModel).Base;

                int newOrderIndex = categ.OrderIndex - 1;

                if (categ.ParentID == -1) // top categ
                {
                    WorkflowCategoryViewModel catNew = items.FirstOrDefault(x => x.Base.OrderIndex == newOrderIndex);
                    WorkflowCategoryViewModel catCurrent = items.FirstOrDefault(x => x.Base.OrderIndex == categ.OrderIndex);
                    if (catNew != null && catCurrent != null)
                    {
                        ServiceInterface.SetCategoryIndex(categ.ID_Category, newOrderIndex, categ.ParentID);
                        catNew.Base.OrderIndex = categ.OrderIndex;
                        catCurrent.Base.OrderIndex = newOrderIndex;
                        W_treeWorkflows.ItemsSource = new ObservableCollection<WorkflowCategoryViewModel>(items.OrderBy(x => x.Base.OrderIndex));
                    }
                }
                else
                {
                    WorkflowCategoryViewModel catParent = WorkflowHelper.FindCategory(categ.ParentID, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                    WorkflowCategoryViewModel catNew = catParent.WorkflowSubCategoriesViewModel.FirstOrDefault(x => x.Base.OrderIndex == newOrderIndex);
                    WorkflowCategoryViewModel catCurrent = catParent.WorkflowSubCategoriesViewModel.FirstOrDefault(x => x.Base.OrderIndex == categ.OrderIndex);
                    if (catNew != null && catCurrent != null)
                    {
                        ServiceInterface.SetCategoryIndex(categ.ID_Category, newOrderIndex, categ.ParentID);
                        catNew.Base.OrderIndex = categ.OrderIndex;
                        catCurrent.Base.OrderIndex = newOrderIndex;
                        catParent.WorkflowSubCategoriesViewModel = catParent.WorkflowSubCategoriesViewModel.OrderBy(x => x.Base.OrderIndex).ToList();
                    }
                }
                W_treeWorkflows.Items.Refresh();
                SelectWorkflowOrFirst(categ.ID_Category, categ, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList()); // must select first, so preview area refreshes...
            }
        }

        public void ui_menuCategoryNewWorkflow_Click(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowCategoryViewModel))
            {
                WorkflowCategory categ = (W_treeWorkflows.SelectedItem as WorkflowCategoryViewModel).Base;

                // Snippet categories are exempt from the licence limit; the warning fills the
                // licence's MaxWorkflows into MG282.
                if (!ServiceInterface.CheckWorkflowLimit() && !categ.IsSnippetCategory)
                {
                    MessageBox.Show(string.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // The dialog receives the tree and a preselected category, so the user may still
                // choose a different category in it.
                dlgNewWorkflow dlg = new dlgNewWorkflow(ref W_treeWorkflows);
                dlg.SelectCategotyID(categ.ID_Category);
                dlg.ShowDialog();
                if (dlg.newWfTimespamp != null)
                {
                    // The limit is checked again because the category may have changed in the
                    // dialog; the snippet flag is read from the third Parent above the new
                    // timestamp.
                    if (!ServiceInterface.CheckWorkflowLimit() && !dlg.newWfTimespamp.Parent.Parent.Parent.IsSnippetCategory)
                    {
                        MessageBox.Show(string.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }

                    // The designer is started in CheckOut mode only when the service returns an ID
                    // above -1.
                    int id = ServiceInterface.CreateWorkflowTimestamp(dlg.newWfTimespamp, false);
                    // start the designer..
                    if (id > -1)
                        DesignerCommunication.Instance().StartDesigner(id, Common.Communication.CommandLineArguments.CheckOut, true, dlg.newWfTimespamp.IsSnippet);
                }
            }
        }

        public void ui_menuCategoryImportWorkflow_Click(object sender, RoutedEventArgs e)
        {

            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowCategoryViewModel))
            {
                WorkflowCategory categ = (W_treeWorkflows.SelectedItem as WorkflowCategoryViewModel).Base;

                if (!ServiceInterface.CheckWorkflowLimit() && !categ.IsSnippetCategory)
                {
                    MessageBox.Show(string.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // The upload control is preselected with the clicked category, but the final
                // category comes from selectedWorkflow after the dialog closes.
                dlgUploadEditWorkflow dlg = new dlgUploadEditWorkflow(ref W_treeWorkflows);
                dlg.ui_uploadControl1.SelectCategotyID(categ.ID_Category);
                dlg.ShowDialog();
                if (dlg.DialogResult == true)
                {
                    // As in the create handler, the limit is rechecked against the category of the
                    // chosen workflow, three Parent steps up.
                    if (!ServiceInterface.CheckWorkflowLimit() && !dlg.selectedWorkflow.Base.Parent.Parent.Parent.IsSnippetCategory)
                    {
                        MessageBox.Show(string.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    //insert the workflow and timestamp..
                    using (var bgw = new BackgroundWorker())
                    {
                        bgw.DoWork += (a, b) =>
                        {
                            // DoWork runs on a worker thread, so the progress ring on the main
                            // window is switched through the Dispatcher.
                            App.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                ((wndMain)App.mainView).progressRing.IsActive = true;
                            }));
                            int timestampID = ServiceInterface.CreateWorkflowTimestamp(dlg.selectedWorkflow.Base, false);
                            // get profile into the cache..
                            if (timestampID != -1)
                                ServiceInterface.LoadProfileForWorkflow(timestampID);

                            if (timestampID > -1)
                            {
                                DesignerCommunication.Instance().OnWorkflowReceived(new workflowReceivedEventArg(timestampID, true, false, -1, true));
                            }
                        };

                        // Turns the progress ring off once the insert finishes, whether or not it
                        // succeeded.
                        bgw.RunWorkerCompleted += (a, b) =>
                        {
                            App.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                ((wndMain)App.mainView).progressRing.IsActive = false;
                            }));
                        };

                        bgw.RunWorkerAsync();
                    }
                }
            }
        }

        // Import all workflows from a directory
        public void ui_menuCategoryImportWorkflows_Click(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowCategoryViewModel))
            {
                // A WinForms folder browser is used for the folder choice, with the new-folder
                // button hidden.
                System.Windows.Forms.FolderBrowserDialog openFileDialog = new System.Windows.Forms.FolderBrowserDialog();
                openFileDialog.ShowNewFolderButton = false;
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    WorkflowCategoryViewModel cat = W_treeWorkflows.SelectedItem as WorkflowCategoryViewModel;

                    // The limit is checked here only once, before any workflow in the folder is
                    // imported.
                    if (!ServiceInterface.CheckWorkflowLimit() && !cat.Base.IsSnippetCategory)
                    {
                        MessageBox.Show(string.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }

                    // The completion handler removes this entry using the same phrase key, so both
                    // keys must match.
                    wndMain.backgroundTasks.Add(LMC.Phrase["Import workflows"]);
                    BackgroundWorker bgw = new BackgroundWorker();
                    bgw.DoWork += new DoWorkEventHandler(bw_DoWork);
                    bgw.RunWorkerCompleted += bw_RunWorkerCompleted;
                    // bw_DoWork unpacks index 0 as the folder path and index 1 as the target
                    // category.
                    bgw.RunWorkerAsync(new object[] { openFileDialog.SelectedPath, cat });
                }
            }
        }

        /// <summary>
        /// Runs after bw_DoWork has finished and raises OnWorkflowReceived for each collected
        /// timestamp ID. importingTimestamps is true while the loop runs. On an exception the
        /// remaining IDs are skipped and the error is logged. The flag is cleared on both paths
        /// before the last inserted workflow is selected and the progress and task indicators are
        /// cleared.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // now fully import the new workflows
            importingTimestamps = true;
            try
            {
                foreach (var item in newImportedTimestampsIds)
                {
                    DesignerCommunication.Instance().OnWorkflowReceived(new workflowReceivedEventArg(item, true, true, -1, false));
                }
            }
            catch (Exception ex)
            {
                importingTimestamps = false;
                Logging.LogException(ex, "importing workflows");
            }
            importingTimestamps = false;
            // Selection is by LastInsertedWF with no category, falling back to the first item.
            SelectWorkflowOrFirst(LastInsertedWF, null, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            ((wndMain)App.Current.MainWindow).progressRing.IsActive = false;
            wndMain.backgroundTasks.Remove(LMC.Phrase["Import workflows"]);
        }

        /// <summary>
        /// Worker body for the bulk import. It resets the shared state, walks the folder through
        /// DirSearch, then builds and shows the result summary on the UI thread.
        /// </summary>
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            messageShown = false;
            lastDispName = "";

            object[] a = e.Argument as object[];
            string path = a[0] as string;
            WorkflowCategoryViewModel cat = a[1] as WorkflowCategoryViewModel;
            // A null category shows MG272 and returns before any counters or lists are reset and
            // before DirSearch runs.
            if (cat == null)
            {
                MessageBox.Show(LMC.Word["MG272", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            string failedTaks = "";

            // failedLogs and newImportedTimestampsIds are recreated for each run, so results from
            // an earlier import are not counted again.
            failedLogs = new List<WorkflowLog>();

            int totalCount = 0;
            int importedCount = 0;
            newImportedTimestampsIds = new List<int>();
            string linkedSnippetsWarning = "";
            // The counters and the two message strings are passed by ref, so their values after
            // DirSearch returns feed the summary below.
            DirSearch(path, cat.Base, ref failedTaks, ref importedCount, ref totalCount, ref linkedSnippetsWarning);

            if (!string.IsNullOrWhiteSpace(failedTaks))
            {
                // The "Failed" header is added only when at least one failed entry was collected.
                failedTaks = "\n\n Failed: \n\n" + failedTaks;
            }

            // Dispatcher.Invoke is synchronous, so the worker and RunWorkerCompleted wait until
            // the modal summary dialog is closed.
            App.Current.Dispatcher.Invoke(new Action(() =>
            {
                // MG283 receives the imported count, the total and the failed list; for example, 8
                // and 10 report 8 of 10 workflows imported.
                string msg = string.Format(LMC.Word["MG283", LMC.TranslateTypes.UpperFirstLetters], importedCount, totalCount, failedTaks);

                if (failedLogs.Any())
                {
                    msg += Environment.NewLine + Environment.NewLine + "Import Logs failed for the following users: " + Environment.NewLine;
                    // Users are listed as Domain\sAmAccountName and deduplicated, so three failed
                    // logs for one user produce a single line.
                    var uniqueFailedLogs = failedLogs.Select(x => x.Domain + "\\" + x.sAmAccountName).Distinct();
                    if (uniqueFailedLogs != null && uniqueFailedLogs.Any())
                    {
                        msg += string.Join(Environment.NewLine, uniqueFailedLogs);
                    }
                }

                // The snippet warning is appended only when at least one imported workflow was
                // linked to snippets.
                if (!string.IsNullOrWhiteSpace(linkedSnippetsWarning))
                {
                    linkedSnippetsWarning = Environment.NewLine + Environment.NewLine + "Warning: " + 
                        "The following workflows are linked to snippet workflows. After import, select the affected timestamps and go to 'Broken Links To Snippets' tab to recover the broken links. \n\n" +
                        linkedSnippetsWarning;
                    msg += linkedSnippetsWarning;
                }

                // The combined message is shown in a CustomMessageBox titled "Import Result",
                // rather than a MessageBox, because it can run to many lines.
                CustomMessageBox dlg = new CustomMessageBox(msg, "Import Result");
                dlg.ShowDialog();
            }));
        }

        #endregion Private methods
    }
}

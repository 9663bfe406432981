/*
 * Deletes the workflow tree item the user picked, both on the administration service and in the
 * page's tree view. When more than one timestamp is in selectedItems, one Yes/No prompt covers all
 * of them and each is then checked and deleted in turn. Otherwise the single SelectedItem of
 * W_treeWorkflows is handled according to its type: timestamp, version, display name or category.
 * Before any delete, the webservice list and both schedule lists are fetched once. Scheduling,
 * webservice use, approval use and checkout are then tested, and any hit blocks the delete. After
 * a delete, the matching view model is removed and parents left empty are pruned upward before the
 * tree is refreshed.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using RALVIDOR.Flowster.Administrator.ExecutionController;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgWorkflows.xaml
    /// </summary>
    public partial class pgWorkflows : Page
    {
        /// <summary>
        /// Click handler for the delete button. It takes the multiselect path only when
        /// selectedItems holds two or more entries. With zero or one entry it works on
        /// W_treeWorkflows.SelectedItem instead, so a single selection is handled by the type-based
        /// branches further down.
        /// </summary>
        public void W_btnDelWorkflow_Click(object sender, RoutedEventArgs e)
        {
            if (selectedItems.Count > 1)
            {
                // A single confirmation lists every selected item as "filename timestamp", joined
                // by commas. Answering No returns before anything is fetched or deleted. No
                // further confirmation is asked per item, so Yes commits to trying all of them.
                MessageBoxResult res = System.Windows.MessageBox.Show(LMC.Phrase["The following multiselected timestamps will be deleted: "] +
                    string.Join(",", selectedItems.Select(x => x.Base.Filename + " " + x.Base.Timestamp)) + LMC.Phrase[". Do you wish to continue?"],
                    LMC.Phrase["Info"], MessageBoxButton.YesNo, MessageBoxImage.Asterisk);

                if (res == MessageBoxResult.No)
                    return;

                // The progress ring is switched on before the service calls that follow.
                App.mainView.progressRing.IsActive = true;

                // The webservice list and the repetitive and one-off schedule lists are loaded
                // once, before the loop. Every per-timestamp check then reuses this same snapshot
                // instead of querying the service again for each item.
                List<WebserviceInstance> Webservices = ServiceInterface.GetWebservices();
                List<WorkflowSchedule> repetitiveSchedules = ServiceInterfaceController.GetRepetitiveTimestampsScheduledAll();
                List<WorkflowStartParameters> schedules = ServiceInterfaceController.GetTimestampsScheduled();

                // Each selected timestamp is handled on its own. A blocking check, a failed delete
                // or an exception only skips that item through continue, and the loop carries on
                // with the next one.
                foreach (WorkflowTimestampViewModel workflow in selectedItems)
                {
                    try
                    {
                        if (workflow != null)
                        {
                            WorkflowTimestamp timestamp = workflow.Base;

                            // A scheduled timestamp is skipped without any message. This differs
                            // from the webservice, approval and checkout checks below, which each
                            // show a warning before skipping.
                            if (ServiceInterface.WorkflowTimestampIsScheduled(timestamp.ID_Timestamp, repetitiveSchedules, schedules))
                                continue;

                            // The warning text names the timestamp and the display name. The
                            // display name is reached through Parent.Parent, the timestamp's
                            // version and then that version's display name. The reason itself
                            // comes from a localized message key.
                            if (ServiceInterface.WorkflowTimestampIsWebservice(timestamp.ID_Timestamp, Webservices))
                            {
                                System.Windows.MessageBox.Show(LMC.Word["timestamp", LMC.TranslateTypes.UpperFirstLetters] + ":" + timestamp.Timestamp + " " +
                                    LMC.Word["from", LMC.TranslateTypes.UpperFirstLetters] + " " + timestamp.Parent.Parent.DisplayName +
                                    LMC.Word["MG292", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);

                                continue;
                            }

                            // Same message layout as the webservice case, but built from a
                            // different localized key, for timestamps that are referenced by an
                            // approval.
                            if (ServiceInterface.IsTimestampUsedInApproval(timestamp.ID_Timestamp))
                            {
                                System.Windows.MessageBox.Show(LMC.Word["timestamp", LMC.TranslateTypes.UpperFirstLetters] + ":" + timestamp.Timestamp + " " +
                                    LMC.Word["from", LMC.TranslateTypes.UpperFirstLetters] + " " + timestamp.Parent.Parent.DisplayName +
                                    LMC.Word["MG293", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters],
                                    MessageBoxButton.OK, MessageBoxImage.Warning);

                                continue;
                            }

                            // A non-empty CheckoutString means the timestamp is checked out. That
                            // text is shown together with a localized line, and the item is
                            // skipped.
                            string sError = workflow.CheckoutString;

                            if (!string.IsNullOrEmpty(sError))
                            {
                                System.Windows.MessageBox.Show(sError + Environment.NewLine + LMC.Word["MG279", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                                continue;
                            }

                            // The tree is only changed when DeleteWorkflowTimestamp returns true.
                            // On false, the node stays visible and the loop moves on without any
                            // message.
                            if (ServiceInterface.DeleteWorkflowTimestamp(timestamp.ID_Timestamp))
                            {
                                // timestamp.Parent is a base model, not a tree node. So the
                                // version and timestamp view models are looked up by ID, starting
                                // from the root categories that are currently in the tree.
                                WorkflowVersionViewModel Version = WorkflowHelper.FindVersion(timestamp.Parent.ID_WorkflowVersion, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                                WorkflowTimestampViewModel Timestamp = WorkflowHelper.FindWorkflow(timestamp.ID_Timestamp, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

                                Version.WorkflowTimestampsViewModel.Remove(Timestamp);

                                // The tree is pruned upward. If the version held only this
                                // timestamp, it is now empty and is removed from its display name.
                                // If that display name then has no versions left, it is removed
                                // from its category. The category itself is never removed on this
                                // path.
                                if (!Version.WorkflowTimestampsViewModel.Any())
                                {
                                    WorkflowDisplayNameViewModel Display = WorkflowHelper.FindDisplayName(timestamp.Parent.Parent.ID_WorkflowDisplayName,
                                        W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

                                    Display.WorkflowVersionsViewModel.Remove(Version);

                                    if (!Display.WorkflowVersionsViewModel.Any())
                                    {
                                        WorkflowCategoryViewModel Category = WorkflowHelper.FindCategory(timestamp.Parent.Parent.Parent.ID_Category,
                                            W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

                                        Category.WorkflowDisplayNamesViewModel.Remove(Display);
                                    }
                                }

                                // The tree is refreshed after each successful delete, so removed
                                // nodes disappear one by one as the loop runs.
                                W_treeWorkflows.Items.Refresh();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged under this handler's name, and the loop
                        // continues with the remaining selected timestamps.
                        RALVIDOR.Flowster.Administrator.Classes.Logging.LogException(ex, "pgWorkflows.W_btnDelWorkflow_Click");
                        continue;
                    }
                    finally
                    {
                        // This finally block runs at the end of every loop iteration, not just
                        // once after the loop.
                        App.mainView.progressRing.IsActive = false;
                    }
                }
            }
            else
            {
                // With nothing selected, the method returns before the progress ring is turned on
                // or any service call is made.
                if (W_treeWorkflows.SelectedItem == null)
                    return;

                App.mainView.progressRing.IsActive = true;

                // The same one-time snapshot of webservices and schedules as in the multiselect
                // path. Here it is read by whichever type branch applies.
                List<WebserviceInstance> Webservices = ServiceInterface.GetWebservices();
                List<WorkflowSchedule> repetitiveSchedules = ServiceInterfaceController.GetRepetitiveTimestampsScheduledAll();
                List<WorkflowStartParameters> schedules = ServiceInterfaceController.GetTimestampsScheduled();

                try
                {
                    // The branches below dispatch on the runtime type of the selected tree node.
                    // Each type has its own checks, confirmation and pruning.
                    if (W_treeWorkflows.SelectedItem is WorkflowTimestampViewModel)
                    {
                        WorkflowTimestamp timestamp = (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base;

                        // The eligibility checks and the messages read the page field
                        // m_SelectedWorkflow. The deletion and the view model lookups, by
                        // contrast, use the Base of the selected tree node. As in the multiselect
                        // path, a scheduled timestamp returns without a message.
                        if (ServiceInterface.WorkflowTimestampIsScheduled(m_SelectedWorkflow.ID_Timestamp, repetitiveSchedules, schedules))
                            return;

                        if (ServiceInterface.WorkflowTimestampIsWebservice(m_SelectedWorkflow.ID_Timestamp, Webservices))
                        {
                            System.Windows.MessageBox.Show(LMC.Word["timestamp", LMC.TranslateTypes.UpperFirstLetters] + ":" + m_SelectedWorkflow.Timestamp + " " +
                                LMC.Word["from", LMC.TranslateTypes.UpperFirstLetters] + " " + m_SelectedWorkflow.Parent.Parent.DisplayName +
                                LMC.Word["MG292", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters],
                                MessageBoxButton.OK, MessageBoxImage.Warning);

                            return;
                        }

                        if (ServiceInterface.IsTimestampUsedInApproval(m_SelectedWorkflow.ID_Timestamp))
                        {
                            System.Windows.MessageBox.Show(LMC.Word["timestamp", LMC.TranslateTypes.UpperFirstLetters] + ":" + m_SelectedWorkflow.Timestamp + " " +
                                LMC.Word["from", LMC.TranslateTypes.UpperFirstLetters] + " " + m_SelectedWorkflow.Parent.Parent.DisplayName +
                                LMC.Word["MG293", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters],
                                MessageBoxButton.OK, MessageBoxImage.Warning);

                            return;
                        }

                        // The checkout text is read from the selected node's view model. Any
                        // non-empty value blocks the delete.
                        string sError = ((WorkflowTimestampViewModel)(W_treeWorkflows.SelectedItem)).CheckoutString;

                        if (!string.IsNullOrEmpty(sError))
                        {
                            System.Windows.MessageBox.Show(sError + Environment.NewLine + LMC.Word["MG279", LMC.TranslateTypes.UpperFirstLetters],
                                LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);

                            return;
                        }
                        else if (GetConfirmationDelete("timestamp: " + m_SelectedWorkflow.Timestamp, false))
                        {
                            // As in the multiselect path, the tree is only updated when the
                            // service reports success.
                            if (ServiceInterface.DeleteWorkflowTimestamp(timestamp.ID_Timestamp))
                            {
                                WorkflowVersionViewModel Version = WorkflowHelper.FindVersion(timestamp.Parent.ID_WorkflowVersion, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                                WorkflowTimestampViewModel Timestamp = WorkflowHelper.FindWorkflow(timestamp.ID_Timestamp, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

                                Version.WorkflowTimestampsViewModel.Remove(Timestamp);

                                if (!Version.WorkflowTimestampsViewModel.Any())
                                {
                                    // The display name lookup here uses the ID taken from
                                    // m_SelectedWorkflow, not from timestamp.
                                    WorkflowDisplayNameViewModel Display = WorkflowHelper.FindDisplayName(m_SelectedWorkflow.Parent.Parent.ID_WorkflowDisplayName,
                                        W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

                                    Display.WorkflowVersionsViewModel.Remove(Version);

                                    if (!Display.WorkflowVersionsViewModel.Any())
                                    {
                                        WorkflowCategoryViewModel Category = WorkflowHelper.FindCategory(m_SelectedWorkflow.Parent.Parent.Parent.ID_Category,
                                            W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

                                        Category.WorkflowDisplayNamesViewModel.Remove(Display);
                                    }
                                }

                                W_treeWorkflows.Items.Refresh();
                            }
                        }
                    }
                    else if (W_treeWorkflows.SelectedItem is WorkflowVersionViewModel)
                    {
                        // The view model is kept alongside its Base. The scheduling, webservice
                        // and approval checks take the view model, while the messages and the
                        // delete use the base version.
                        WorkflowVersionViewModel WorkflowVersionVM = W_treeWorkflows.SelectedItem as WorkflowVersionViewModel;
                        WorkflowVersion Version = WorkflowVersionVM.Base;

                        // These version checks take the version's view model. This message is a
                        // plain localized phrase shown without a title, unlike the other warnings.
                        if (ServiceInterface.WorkflowVersionHasScheduled(WorkflowVersionVM, repetitiveSchedules, schedules))
                        {
                            System.Windows.MessageBox.Show(LMC.Phrase["Version cannot be deleted as it contains scheduled timestamps."]);
                            return;
                        }

                        if (ServiceInterface.WorkflowVersionHasWebservice(WorkflowVersionVM, Webservices))
                        {
                            // string.Format inserts the version name into the localized template
                            // before it is shown.
                            System.Windows.MessageBox.Show(string.Format(LMC.Word["MG287", LMC.TranslateTypes.UpperFirstLetters],
                                Version.VersionName), LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK,
                                MessageBoxImage.Warning);

                            return;
                        }

                        if (ServiceInterface.WorkflowVersionHasApproval(WorkflowVersionVM))
                        {
                            System.Windows.MessageBox.Show(string.Format(LMC.Word["MG288", LMC.TranslateTypes.UpperFirstLetters],
                                Version.VersionName), LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters],
                                MessageBoxButton.OK, MessageBoxImage.Warning);

                            return;
                        }

                        // HasCheckout returns text describing a checkout, and empty means none. A
                        // non-empty result blocks the delete.
                        string sError = ((WorkflowVersionViewModel)(W_treeWorkflows.SelectedItem)).HasCheckout();

                        if (!string.IsNullOrEmpty(sError))
                        {
                            System.Windows.MessageBox.Show(sError + Environment.NewLine + LMC.Word["MG279", LMC.TranslateTypes.UpperFirstLetters],
                                LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);

                            return;
                        }
                        else if (GetConfirmationDelete("version: " + Version.VersionName, ((WorkflowVersionViewModel)(W_treeWorkflows.SelectedItem)).WorkflowTimestampsViewModel.Any()))
                        {
                            // The result of DeleteWorkflowVersion is not tested. The node is
                            // removed from the tree as soon as the call returns without throwing.
                            ServiceInterface.DeleteWorkflowVersion(Version);

                            // The display name is found through Version.Parent. If removing this
                            // version leaves it empty, the display name is removed from its
                            // category as well, found through Version.Parent.Parent.
                            WorkflowDisplayNameViewModel Display = WorkflowHelper.FindDisplayName(Version.Parent.ID_WorkflowDisplayName,
                                W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

                            Display.WorkflowVersionsViewModel.Remove(WorkflowVersionVM);

                            if (!Display.WorkflowVersionsViewModel.Any())
                            {
                                WorkflowCategoryViewModel Category = WorkflowHelper.FindCategory(Version.Parent.Parent.ID_Category,
                                    W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

                                Category.WorkflowDisplayNamesViewModel.Remove(Display);
                            }

                            W_treeWorkflows.Items.Refresh();
                        }
                    }
                    else if (W_treeWorkflows.SelectedItem is WorkflowDisplayNameViewModel)
                    {
                        // Same pattern as the version branch, one level higher: checks run against
                        // the view model, and the delete and messages use the base display name.
                        WorkflowDisplayNameViewModel WorkflowDisplayNameVM = W_treeWorkflows.SelectedItem as WorkflowDisplayNameViewModel;
                        WorkflowDisplayName Display = WorkflowDisplayNameVM.Base;

                        if (ServiceInterface.WorkflowDisplaNameHasScheduled(WorkflowDisplayNameVM, repetitiveSchedules, schedules))
                        {
                            System.Windows.MessageBox.Show(LMC.Phrase["Display Name cannot be deleted because it contains scheduled timestamps!"]);
                            return;
                        }

                        if (ServiceInterface.WorkflowDisplaNameHasWebservice(WorkflowDisplayNameVM, Webservices))
                        {
                            System.Windows.MessageBox.Show(string.Format(LMC.Word["MG284", LMC.TranslateTypes.UpperFirstLetters],
                                Display.DisplayName), LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK,
                                MessageBoxImage.Warning);

                            return;
                        }

                        if (ServiceInterface.WorkflowDisplaNameHasApproval(WorkflowDisplayNameVM))
                        {
                            System.Windows.MessageBox.Show(string.Format(LMC.Word["MG285", LMC.TranslateTypes.UpperFirstLetters], 
                                Display.DisplayName), LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters],
                                MessageBoxButton.OK, MessageBoxImage.Warning);

                            return;
                        }

                        string sError = ((WorkflowDisplayNameViewModel)(W_treeWorkflows.SelectedItem)).HasCheckout();

                        if (!string.IsNullOrEmpty(sError))
                        {
                            System.Windows.MessageBox.Show(sError + Environment.NewLine + LMC.Word["MG279", LMC.TranslateTypes.UpperFirstLetters],
                                LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);

                            return;
                        }
                        else if (GetConfirmationDelete("display name: " + Display.DisplayName, WorkflowDisplayNameVM.WorkflowVersionsViewModel.Any()))
                        {
                            // The display name is deleted by its ID. No return value is tested
                            // before the tree is changed.
                            ServiceInterface.DeleteWorkflowDisplayName(Display.ID_WorkflowDisplayName);

                            WorkflowCategoryViewModel Category = WorkflowHelper.FindCategory(Display.Parent.ID_Category,
                                W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

                            // Only the display name node is removed. The category stays in the
                            // tree even if it is now empty.
                            Category.WorkflowDisplayNamesViewModel.Remove(WorkflowDisplayNameVM);

                            W_treeWorkflows.Items.Refresh();
                        }
                    }
                    else if (W_treeWorkflows.SelectedItem is WorkflowCategoryViewModel)
                    {
                        // A category cannot be deleted while designers_Openned reports open
                        // designer windows. A warning is shown and the method returns.
                        if (DesignerCommunication.designers_Openned())
                        {
                            System.Windows.MessageBox.Show(LMC.Word["MG294", LMC.TranslateTypes.UpperFirstLetters],
                                LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK);
                            return;
                        }

                        WorkflowCategoryViewModel categVM = (WorkflowCategoryViewModel)W_treeWorkflows.SelectedItem;
                        WorkflowCategory Category = categVM.Base;
                        // hasScheduled, hasCheckout, hasWebservice and hasApproval are this page's
                        // own helpers, called with the category view model.
                        if (hasScheduled(categVM))
                        {
                            System.Windows.MessageBox.Show(LMC.Phrase["Category cannot be deleted as it contains scheduled timestamps."]);
                            return;
                        }
                        if (hasCheckout(categVM))
                        {
                            // The checkout text shown is the page's messageCheckout field,
                            // followed by a localized line.
                            System.Windows.MessageBox.Show(messageCheckout + Environment.NewLine + LMC.Word["MG279", LMC.TranslateTypes.UpperFirstLetters],
                                LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);

                            return;
                        }
                        else if (hasWebservice(categVM))
                        {
                            System.Windows.MessageBox.Show(LMC.Word["category", LMC.TranslateTypes.UpperFirstLetters] + ": " + Category.Name +
                                LMC.Word["MG280", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters],
                                MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                        else if (hasApproval(categVM))
                        {
                            System.Windows.MessageBox.Show(LMC.Word["category", LMC.TranslateTypes.UpperFirstLetters] + ": " + Category.Name +
                                LMC.Word["MG281", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters],
                                MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                        else if (GetConfirmationDelete("category: " + Category.Name, categVM.WorkflowDisplayNamesViewModel.Any()))
                        {
                            ServiceInterface.DeleteWorkflowCategory(Category.ID_Category);

                            // A ParentID of -1 marks a root category, which lives in the page's
                            // items collection. The OrderIndex of later siblings is shifted down
                            // so the indexes stay contiguous. For example, with roots at 0, 1, 2
                            // and 3, deleting the one at 1 turns 2 and 3 into 1 and 2.
                            if (categVM.Base.ParentID == -1)
                            {
                                if (items.Remove(categVM))
                                {
                                    foreach (var item in items.Where(x => x.Base.OrderIndex > categVM.Base.OrderIndex))
                                    {
                                        item.Base.OrderIndex -= 1;
                                    }
                                }
                                // The bound root collection is replaced with a new
                                // ObservableCollection sorted by OrderIndex. The tree therefore
                                // shows the renumbered order.
                                W_treeWorkflows.ItemsSource = new ObservableCollection<WorkflowCategoryViewModel>(items.OrderBy(x => x.Base.OrderIndex));
                            }
                            else
                            {
                                // A subcategory is removed from its parent's
                                // WorkflowSubCategoriesViewModel, and its later siblings are
                                // renumbered the same way. That collection is not re-sorted or
                                // replaced.
                                WorkflowCategoryViewModel parent = WorkflowHelper.FindCategory(categVM.Base.ParentID,
                                    W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

                                if (parent.WorkflowSubCategoriesViewModel.Remove(categVM))
                                {
                                    foreach (var item in parent.WorkflowSubCategoriesViewModel.Where(x => x.Base.OrderIndex > categVM.Base.OrderIndex))
                                    {
                                        item.Base.OrderIndex -= 1;
                                    }
                                }
                            }

                            W_treeWorkflows.Items.Refresh();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the single-item path is logged under this handler's name.
                    // The finally block below then clears the progress ring whether the delete
                    // succeeded, was blocked or failed.
                    RALVIDOR.Flowster.Administrator.Classes.Logging.LogException(ex, "pgWorkflows.W_btnDelWorkflow_Click");
                }
                finally
                {
                    App.mainView.progressRing.IsActive = false;
                }
            }
        }
    }
}

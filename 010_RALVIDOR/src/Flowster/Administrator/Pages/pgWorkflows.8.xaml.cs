/*
 * Deletes a workflow timestamp from the tree and moves timestamps between categories by drag and
 * drop. Deletion runs a chain of guards (snippet warning, webservice use, approval use, checkout,
 * repetitive and one-time schedules), then deletes on the service and prunes emptied tree nodes.
 * Dragging starts in MouseMove once the pointer is more than 10 units from the point saved in
 * MouseLeftButtonDown. DragOver shows Move only over a category TextBlock. Drop checks the license
 * limit and checkouts, then hands off to DropCat, which finds the target category recursively,
 * saves the move and relocates the node. The handlers share m_SelectedWorkflow, _lastMouseDown,
 * draggedItem and items.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.ExecutionController;
using Itenso.Windows.Controls.ListViewLayout;
using Microsoft.Win32;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Toolbox;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    public partial class pgWorkflows : Page
    {
        /// <summary>
        /// Every guard below shows a message and returns early, so the delete service call is
        /// reached only after all of them pass. The extra confirmation applies only to a timestamp
        /// that is both a snippet and the default one.
        /// </summary>
        private void ui_menuTimestampDeleteClick(object sender, RoutedEventArgs e)
        {
            if (m_SelectedWorkflow.IsSnippet && m_SelectedWorkflow.IsDefault)
            {
                if (MessageBox.Show
                    (
                    LMC.Phrase["Deleting the Workflow Snippet will affect all the workflows that use it. Do you wish to continue?"],
                    LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters],
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Warning
                    )
                    != System.Windows.MessageBoxResult.Yes)
                {
                    return;
                }
            }

            //Retrieve the webservices for validating if this workflow is used by a webservice
            List<WebserviceInstance> ws = ServiceInterface.GetWebservices();
            // The full webservice list is fetched once and passed in, so the check is made against
            // every registered webservice.
            if (ServiceInterface.WorkflowTimestampIsWebservice(m_SelectedWorkflow.ID_Timestamp, ws))
            {
                MessageBox.Show(
                    LMC.Word["timestamp", LMC.TranslateTypes.UpperFirstLetters] + ": " + m_SelectedWorkflow.Timestamp + " " + LMC.Word["from", LMC.TranslateTypes.UpperFirstLetters] + " " + m_SelectedWorkflow.Parent.Parent.DisplayName + LMC.Word["MG292", LMC.TranslateTypes.UpperFirstLetters],
                    LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters],
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
                return;
            }

            //Validate if this workflow is used in an approval process
            if (ServiceInterface.IsTimestampUsedInApproval(m_SelectedWorkflow.ID_Timestamp))
            {
                MessageBox.Show(
                    LMC.Word["timestamp", LMC.TranslateTypes.UpperFirstLetters] + ": " + m_SelectedWorkflow.Timestamp + " " + LMC.Word["from", LMC.TranslateTypes.UpperFirstLetters] + " " + m_SelectedWorkflow.Parent.Parent.DisplayName + LMC.Word["MG293", LMC.TranslateTypes.UpperFirstLetters],
                    LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters],
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
                return;
            }

            // A non-empty CheckoutString marks the timestamp as checked out, and that blocks
            // deletion.
            WorkflowTimestampViewModel selectedItem = W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel;
            var wfResult = selectedItem.CheckoutString;

            if (!string.IsNullOrEmpty(wfResult))
            {
                MessageBox.Show(wfResult + Environment.NewLine + LMC.Word["MG286", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            List<WorkflowSchedule> listRepTimestamps = ServiceInterfaceController.GetRepetitiveTimestampsScheduledAll();

            // Any repetitive schedule whose IdWF equals this timestamp's ID blocks deletion,
            // whatever its next run time.
            WorkflowSchedule ws4del = listRepTimestamps.FirstOrDefault(a => a.IdWF == m_SelectedWorkflow.ID_Timestamp);

            if (ws4del != null)
            {
                MessageBox.Show((string)new Translate("The timestamp {0} is scheduled (repetitive) and cannot be deleted. Please stop all repetitive workflows", new string[] { m_SelectedWorkflow.Timestamp.ToString() }),
                LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters],
                MessageBoxButton.OK,
                MessageBoxImage.Error);
                return;
            }


            WorkflowStartParameters ws4del2;
            ws4del2 = ServiceInterfaceController.GetTimestampsScheduled().FirstOrDefault(a => a.WorkflowID == m_SelectedWorkflow.ID_Timestamp);

            // One-time schedules block deletion only while their ScheduleTime is still ahead of
            // DateTime.Now. A schedule whose time has already passed is ignored, and deletion goes
            // on.
            if (ws4del2 != null && ws4del2.ScheduleTime != null && ws4del2.ScheduleTime > DateTime.Now)
            {
                MessageBox.Show((string)new Translate("The timestamp {0} is scheduled (non - repetitive) and cannot be deleted. Please stop all (non - repetitive) workflows", new string[] { m_SelectedWorkflow.Timestamp.ToString() }),
                LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters],
                MessageBoxButton.OK,
                MessageBoxImage.Error);
                return;
            }

            if (GetConfirmationDelete("timestamp: " + m_SelectedWorkflow.Timestamp, false))
            {
                if (ServiceInterface.DeleteWorkflowTimestamp(m_SelectedWorkflow.ID_Timestamp))
                {
                    // After the server deletes the record, the tree is updated in place instead of
                    // reloaded. The timestamp leaves its version, an emptied version leaves its
                    // display name, and an emptied display name leaves its category.
                    var version = WorkflowHelper.FindVersion(m_SelectedWorkflow.Parent.ID_WorkflowVersion, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                    var workflow = WorkflowHelper.FindWorkflow(m_SelectedWorkflow.ID_Timestamp, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                    version.WorkflowTimestampsViewModel.Remove(workflow);
                    if (!version.WorkflowTimestampsViewModel.Any())
                    {
                        var displayname = WorkflowHelper.FindDisplayName(m_SelectedWorkflow.Parent.Parent.ID_WorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                        if (displayname != null)
                        {
                            displayname.WorkflowVersionsViewModel.Remove(version);
                        }
                        if (displayname != null && !displayname.WorkflowVersionsViewModel.Any())
                        {
                            WorkflowHelper.FindCategory(m_SelectedWorkflow.Parent.Parent.Parent.ID_Category, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList()).WorkflowDisplayNamesViewModel.Remove(displayname);
                        }
                    }
                    // Refresh makes the TreeView redraw the collections that were just changed.
                    W_treeWorkflows.Items.Refresh();
                }
            }
        }

        /// <summary>
        /// Focusing a TreeViewItem selects it, so the selection follows the right-clicked item.
        /// Handled stops the event bubbling to ancestor TreeViewItems, which would otherwise take
        /// focus in turn.
        /// </summary>
        private void TreeViewItem_MouseRightButtonDown(object sender, MouseEventArgs e)
        {
            var item = sender as TreeViewItem;
            if (item != null)
            {
                item.Focus();
                e.Handled = true;
            }
        }

        private void W_treeWorkflows_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The press point, relative to the tree, is the reference for the drag threshold and
            // for hit-testing what was pressed.
            _lastMouseDown = e.GetPosition(W_treeWorkflows);
        }

        private void W_treeWorkflows_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed &&
                    contextMenuClosed)
                {
                    Point currentPosition = e.GetPosition(Application.Current.MainWindow);

                    // A drag starts when either axis moves more than 10. For example, 12
                    // horizontally and 3 vertically is enough, but 6 and 6 is not.
                    if ((Math.Abs(currentPosition.X - _lastMouseDown.X) > 10.0) ||
                        (Math.Abs(currentPosition.Y - _lastMouseDown.Y) > 10.0))
                    {
                        // The hit test uses the original press point, not the current one. A drag
                        // begins only if the press landed on a TextBlock, Image or Border inside
                        // the tree.
                        var element = VisualTreeHelper.HitTest(W_treeWorkflows, _lastMouseDown);

                        if (element != null && element.VisualHit is FrameworkElement)
                        {
                            if (element.VisualHit is TextBlock ||
                                element.VisualHit is Image ||
                                element.VisualHit is Border)
                            {
                                // Only an item whose exact type is WorkflowTimestampViewModel is
                                // dragged. Categories, versions and display names never start a
                                // drag.
                                draggedItem = W_treeWorkflows.SelectedItem;
                                if (draggedItem != null &&
                                    draggedItem.GetType() == typeof(WorkflowTimestampViewModel))
                                {
                                    // DoDragDrop runs the whole drag operation, including the
                                    // DragOver and Drop handlers below, before it returns.
                                    DragDrop.DoDragDrop(W_treeWorkflows, W_treeWorkflows.SelectedValue, DragDropEffects.Move);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void W_treeWorkflows_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                Point currentPosition = e.GetPosition(W_treeWorkflows);

                if ((Math.Abs(currentPosition.X - _lastMouseDown.X) > 10.0) ||
                    (Math.Abs(currentPosition.Y - _lastMouseDown.Y) > 10.0))
                {
                    object element = W_treeWorkflows.InputHitTest(currentPosition);

                    // Effects starts at None, so any element other than a matching category
                    // TextBlock shows the no-drop cursor.
                    e.Effects = DragDropEffects.None;

                    if (element.GetType() == typeof(TextBlock))
                    {
                        TextBlock db = (TextBlock)element;
                        // The search runs over every top-level category in items and stops at the
                        // first branch whose subtree contains the hovered Tag.
                        foreach (var item in items)
                        {

                            if (IterateCat(item, db))
                            {
                                e.Effects = DragDropEffects.Move;
                                break;
                            }

                        }
                    }
                }
                // Handled is set on every path that doesn't throw, so the TreeView's default drag
                // handling doesn't override the chosen effect.
                e.Handled = true;
            }
            catch (Exception ee)
            {

            }
        }

        /// <summary>
        /// Depth-first search for a category whose ID equals the TextBlock's Tag. For example, with
        /// category 1 holding 4, which holds 9, Tag 9 checks 1, then 4, then matches 9. The Tag is
        /// unboxed directly to int, so a TextBlock with any other Tag throws, and DragOver's catch
        /// leaves Effects at None.
        /// </summary>
        public bool IterateCat(WorkflowCategoryViewModel categ, TextBlock aa)
        {
            if (categ.Base.ID_Category == (int)aa.Tag)
            {
                return true;
            }
            if (categ.WorkflowSubCategoriesViewModel.Count > 0)
            {
                foreach (var item1 in categ.WorkflowSubCategoriesViewModel)
                {
                    if (IterateCat(item1, aa)) return true;
                }
            }
            return false;
        }

        private void W_treeWorkflows_Drop(object sender, DragEventArgs e)
        {
            try
            {
                // Effects and Handled are set before any checks, so every early return still
                // reports that nothing moved.
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                object element = W_treeWorkflows.InputHitTest(e.GetPosition(W_treeWorkflows));
                if (element.GetType() == typeof(TextBlock))
                {
                    TextBlock db = (TextBlock)element;


                    // The as-cast yields null for a TextBlock whose Tag isn't an int, such as a
                    // timestamp's label, and the drop is then ignored.
                    int? textBlockID = db.Tag as int?;

                    if (textBlockID == null)
                    {
                        return;
                    }

                    var catTarget = WorkflowHelper.FindCategory((int)textBlockID, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

                    // Moving a snippet into a non-snippet category adds a counted workflow, so it
                    // is refused when CheckWorkflowLimit returns false. The message shows the
                    // license's MaxWorkflows.
                    if (catTarget != null &&
                        m_SelectedWorkflow.IsSnippet &&
                        !catTarget.Base.IsSnippetCategory &&
                        !ServiceInterface.CheckWorkflowLimit())
                    {
                        MessageBox.Show(String.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows),
                       LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }

                    // Any checked-out timestamp under any top-level category aborts the whole
                    // drop, not only one in the source or target branch.
                    foreach (var item in items)
                    {
                        var wfResault = hasCheckoutTimestamp(item);
                        if (wfResault != "")
                        {
                            MessageBox.Show(wfResault, LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }

                    }
                    DropCat(items.ToList(), textBlockID);
                }
            }
            catch (Exception exp)
            {

            }
        }

        /// <summary>
        /// Recursively finds the category with the dropped ID. At that category it refuses the move
        /// if the category has a checkout, asks for confirmation, re-parents the display name,
        /// saves, and moves the tree node. A recursive call doesn't report back a match, so the
        /// caller's loop keeps scanning its remaining siblings.
        /// </summary>
        public void DropCat(List<WorkflowCategoryViewModel> items, int? textBlockID)
        {
            foreach (var mi in items)
            {
                if (mi.Base.ID_Category == textBlockID)
                {
                    if (hasCheckout(mi))
                    {
                        MessageBox.Show(LMC.Word["MG279", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK,
                                               MessageBoxImage.Warning);

                        break;
                    }

                    if (MessageBox.Show(string.Format(LMC.Word["MG295", LMC.TranslateTypes.UpperFirstLetters], m_SelectedWorkflow.Parent.Parent.DisplayName, mi.Base.Name),
                        LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        // The old category ID is kept before re-parenting, because
                        // MoveWfInTreeViewWorkflow needs it to find the node's current place.
                        var oldIDCategory = m_SelectedWorkflow.Parent.Parent.Parent.ID_Category;
                        m_SelectedWorkflow.Parent.Parent.Parent = mi.Base;
                        // The snippet flag is set when moving into a snippet category but is not
                        // cleared when moving out of one.
                        if (mi.Base.IsSnippetCategory)
                        {
                            m_SelectedWorkflow.IsSnippet = true;
                        }
                        // Source is reloaded from the service so the edit saves the stored
                        // workflow definition together with the new category.
                        m_SelectedWorkflow.Source = ServiceInterface.GetWorkflowTimestamp(m_SelectedWorkflow.ID_Timestamp).Source;
                        if (ServiceInterface.EditWorkflowTimestamp(m_SelectedWorkflow))
                        {
                            // The tree node moves only after the server edit succeeds. A failed
                            // edit leaves the tree unchanged, and the break below ends the loop
                            // either way.
                            WorkflowHelper.MoveWfInTreeViewWorkflow(oldIDCategory, m_SelectedWorkflow.ID_Timestamp, ref W_treeWorkflows);
                            break;
                        }
                    }
                    break;
                }
                else if (mi.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    DropCat(mi.WorkflowSubCategoriesViewModel, textBlockID);
                }
            }
        }
    }
}

/*
 * Adjusts the workflow page for the kind of workflow selected, keeps the default timestamp in line
 * with active votes, opens the rights and role dialogs, and manages the workflow tree's expand
 * state. The tree has four levels: categories (which may nest subcategories), display names,
 * versions and timestamps. Children are fetched on a background worker the first time a node is
 * expanded. Expand and collapse events save the tree state through saveExpandedWorkflows unless
 * lockedMapping is set. Every programmatic Items.Refresh is wrapped in lockedMapping = true/false
 * so that the Expanded and Collapsed events it raises do not save intermediate state. The state
 * file is read back by loadExpandedWorkflows into the objectStatesLoad field.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using Ionic.Zip;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices.Protocols;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Serialization;
using WorkflowTimestamp = RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowTimestamp;
using WorkflowVersion = RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowVersion;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgWorkflows.xaml
    /// </summary>
    public partial class pgWorkflows : Page
    {
        /// <summary>
        /// Shows, hides, enables or disables the page's controls for m_SelectedWorkflow, which must
        /// already be set. There are three cases: approval workflows, snippets and all other
        /// workflows.
        /// </summary>
        private void DisableUI_Approval()
        {
            // The type check comes first and is a case-sensitive match on "approval", so an
            // approval workflow takes this branch even if IsSnippet is also true.
            if (m_SelectedWorkflow.Type == "approval")
            {
                //wf type group
                uiLblGroup.Visibility = Visibility.Visible;
                // Approval workflows keep their runtime group fields and use the role assignment
                // tab instead of the users tab.
                uiTbxRuntimeGroup.Visibility = Visibility.Visible;
                uiLinuxLblGroup.Visibility = Visibility.Visible;
                uiLinuxTbxRuntimeGroup.Visibility = Visibility.Visible;
                //users tab
                user_tab.Visibility = Visibility.Collapsed;
                //role2 tab
                RoleAssign_tab.Visibility = Visibility.Visible;


                // Only the two copy buttons stay usable. The profile, parameter, schedule,
                // autostart, exclusive-mode and test-mode buttons are disabled here and most of
                // them are also collapsed below.
                btnEditParam.IsEnabled = false;
                btnMakeDefault.IsEnabled = false;
                btnLoadProfile.IsEnabled = false;
                btnSaveProfile.IsEnabled = false;
                btnToogleExclusiveMode.IsEnabled = false;
                btnToogleAutostart.IsEnabled = false;
                btnScheduleDisabled.IsEnabled = false;
                btn_copy.IsEnabled = true;
                btn_copyWFId.IsEnabled = true;
                btnTestModeConfigure.IsEnabled = false;
                btnTestModeToogle.IsEnabled = false;
                uiChkIsTestModeEnabled.IsEnabled = false;


                // The test-mode, autostart, schedule, default and exclusive-mode controls and
                // their status checkboxes are removed from the layout entirely, along with the
                // schedule combo and the snippet tab.
                btnTestModeConfigure.Visibility = Visibility.Collapsed;
                btnTestModeToogle.Visibility = Visibility.Collapsed;
                uiChkIsTestModeEnabled.Visibility = Visibility.Collapsed;
                btnToogleAutostart.Visibility = Visibility.Collapsed;
                uiChkISAutoStart.Visibility = Visibility.Collapsed;
                btnScheduleDisabled.Visibility = Visibility.Collapsed;
                uiChkISScheduleDisabled.Visibility = Visibility.Collapsed;
                btnMakeDefault.Visibility = Visibility.Collapsed;
                uiChkISDefault.Visibility = Visibility.Collapsed;
                btnToogleExclusiveMode.Visibility = Visibility.Collapsed;
                uiChkIsExclusiveMode.Visibility = Visibility.Collapsed;
                comboScheduleMode.Visibility = Visibility.Collapsed;
                wfSnippet_tab.Visibility = Visibility.Collapsed;


            }
            else
            {
                // Snippets have no runtime group, users tab or role tab, but keep the default
                // controls so a snippet can be marked as the reusable one.
                if (m_SelectedWorkflow.IsSnippet)
                {
                    //wf type group
                    uiLblGroup.Visibility = Visibility.Collapsed;
                    uiTbxRuntimeGroup.Visibility = Visibility.Collapsed;
                    uiLinuxLblGroup.Visibility = Visibility.Collapsed;
                    uiLinuxTbxRuntimeGroup.Visibility = Visibility.Collapsed;
                    WrapPanelButtons.Visibility = Visibility.Visible;
                    user_tab.Visibility = Visibility.Collapsed;
                    RoleAssign_tab.Visibility = Visibility.Collapsed;

                    // As with approvals, only the copy buttons stay enabled for snippets.
                    btnEditParam.IsEnabled = false;
                    btnLoadProfile.IsEnabled = false;
                    btnSaveProfile.IsEnabled = false;
                    btnToogleExclusiveMode.IsEnabled = false;
                    btnToogleAutostart.IsEnabled = false;
                    btnScheduleDisabled.IsEnabled = false;
                    btn_copy.IsEnabled = true;
                    btn_copyWFId.IsEnabled = true;
                    btnTestModeConfigure.IsEnabled = false;
                    btnTestModeToogle.IsEnabled = false;
                    uiChkIsTestModeEnabled.IsEnabled = false;

                    // Disable buttons
                    btnTestModeConfigure.Visibility = Visibility.Collapsed;
                    btnTestModeToogle.Visibility = Visibility.Collapsed;
                    uiChkIsTestModeEnabled.Visibility = Visibility.Collapsed;
                    btnToogleAutostart.Visibility = Visibility.Collapsed;
                    uiChkISAutoStart.Visibility = Visibility.Collapsed;
                    btnScheduleDisabled.Visibility = Visibility.Collapsed;
                    uiChkISScheduleDisabled.Visibility = Visibility.Collapsed;
                    // The default checkbox stays visible for snippets while the other status
                    // checkboxes are collapsed.
                    uiChkISDefault.Visibility = Visibility.Visible;
                    btnToogleExclusiveMode.Visibility = Visibility.Collapsed;
                    uiChkIsExclusiveMode.Visibility = Visibility.Collapsed;
                    comboScheduleMode.Visibility = Visibility.Collapsed;
                    toggleActivePanel.Visibility = Visibility.Visible; ;

                    //only reusable snippets can set as default
                   btnMakeDefault.Visibility = Visibility.Visible;
                    
                    // The snippet tab is shown only for a snippet that is already the default.
                    if (m_SelectedWorkflow.IsDefault)
                    {
                        wfSnippet_tab.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    // Enable buttons
                    uiLblGroup.Visibility = Visibility.Visible;
                    // Regular workflows: every toolbar control and status checkbox becomes
                    // visible, the users tab replaces the role assignment tab, and the editing
                    // buttons are re-enabled.
                    uiTbxRuntimeGroup.Visibility = Visibility.Visible;
                    uiLinuxLblGroup.Visibility = Visibility.Visible;
                    uiLinuxTbxRuntimeGroup.Visibility = Visibility.Visible;
                    WrapPanelButtons.Visibility = Visibility.Visible;
                    btnToogleAutostart.Visibility = Visibility.Visible;
                    uiChkISAutoStart.Visibility = Visibility.Visible;
                    btnScheduleDisabled.Visibility = Visibility.Visible;
                    uiChkISScheduleDisabled.Visibility = Visibility.Visible;
                    btnMakeDefault.Visibility = Visibility.Visible;
                    uiChkISDefault.Visibility = Visibility.Visible;
                    btnTestModeConfigure.IsEnabled = true;
                    btnTestModeToogle.IsEnabled = true;
                    // The test-mode checkbox stays visible but disabled, so it only displays the
                    // state. Test mode is changed through btnTestModeToogle.
                    uiChkIsTestModeEnabled.IsEnabled = false;


                    btnTestModeConfigure.Visibility = Visibility.Visible;
                    btnTestModeToogle.Visibility = Visibility.Visible;
                    uiChkIsTestModeEnabled.Visibility = Visibility.Visible;
                    btnToogleExclusiveMode.Visibility = Visibility.Visible;
                    uiChkIsExclusiveMode.Visibility = Visibility.Visible;
                    user_tab.Visibility = Visibility.Visible;
                    RoleAssign_tab.Visibility = Visibility.Collapsed;



                    // The upload control is pointed at the selected workflow only in the regular
                    // case.
                    this.ui_uploadControl3.Workflow = m_SelectedWorkflow;

                    btnLoadProfile.IsEnabled = true;
                    btnSaveProfile.IsEnabled = true;
                    btnEditParam.IsEnabled = true;
                    btnToogleExclusiveMode.IsEnabled = true;
                    btnToogleAutostart.IsEnabled = true;
                    btnScheduleDisabled.IsEnabled = true;
                    btn_copy.IsEnabled = true;
                    btn_copyWFId.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Toggles whether the selected timestamp is the default. Setting a default is gated by
        /// active votes; removing it is not. Selections other than a timestamp node are ignored.
        /// </summary>
        private void btnMakeDefault_Click(object sender, RoutedEventArgs e)
        {
            // check selected item
            if (W_treeWorkflows.SelectedItem == null)
                return;

            // if this is a timestamp, change default at approvals
            if (W_treeWorkflows.SelectedItem is WorkflowTimestampViewModel)
            {
                // Source is reloaded from the service before the default is changed, rather than
                // taken from the tree's cached copy.
                WorkflowTimestamp timestamp = (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base;
                timestamp.Source = ServiceInterface.GetWorkflowTimestamp(timestamp.ID_Timestamp).Source;

                // A timestamp that any user has checked out cannot change its default state; the
                // user gets an info message and nothing is sent to the service.
                if (timestamp.CheckoutUsers.Count > 0)
                {
                    MessageBox.Show(LMC.Word["MG268", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                // Resolves the display-name view model two parents up (timestamp, version, display
                // name) from the top-level categories. Its versions are used below to clear the
                // default flag on sibling timestamps.
                var displayName = WorkflowHelper.FindDisplayName((W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base.Parent.Parent.ID_WorkflowDisplayName, (W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>()).ToList());

                // Not yet default: the current user's vote is recorded first, and the timestamp
                // becomes default only once the vote count reaches the configured threshold.
                if (timestamp.IsDefault == false)
                {

                    // add active vote
                    ServiceInterface.InsertActiveVote(timestamp.ID_Timestamp, GlobalData.Instance.loggedinUser, DateTime.Now);

                    // set is default if required
                    int requiredVotes;
                    // If the setting does not parse, requiredVotes stays 0 and the first vote
                    // always promotes the timestamp. Example: with a threshold of 2, the first
                    // vote leaves the count at 1 and nothing changes; the second vote reaches 2
                    // and the timestamp is promoted.
                    int.TryParse(ServiceInterface.GetSettingValue(SETTING.RequiredActiveVotesCount), out requiredVotes);
                    if (ServiceInterface.GetActiveVotesCount(timestamp.ID_Timestamp) >= requiredVotes)
                    {
                        // IsDefault is false here, so the toggle requests true. The votes are
                        // cleared afterwards so the next promotion starts counting from zero.
                        ServiceInterface.ChangeDefaultWorkflowTimestamp(timestamp, !timestamp.IsDefault);
                        ServiceInterface.ClearActiveVotes(timestamp.ID_Timestamp);
                        // Mirrors the service change in the tree: every timestamp of every version
                        // under this display name loses its flag, then only the selected one is
                        // marked default.
                        foreach (var version in displayName.WorkflowVersionsViewModel)
                        {
                            foreach (var ts in WorkflowHelper.FindVersion(version.Base.ID_WorkflowVersion, (W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>()).ToList()).WorkflowTimestampsViewModel)
                            {
                                ts.Base.IsDefault = false;
                            }
                        }
                        timestamp.IsDefault = true;
                        W_treeWorkflows.Items.Refresh();
                    }

                    // if the user voted, disable the active button
                    if (ServiceInterface.UserHasVote(timestamp.ID_Timestamp, GlobalData.Instance.loggedinUser) && ServiceInterface.GetActiveVotesCount(m_SelectedWorkflow.ID_Timestamp) < requiredVotes)
                    {
                        // The button stays disabled while this user has voted and the threshold is
                        // not yet met. The count is read for m_SelectedWorkflow.ID_Timestamp, not
                        // for the tree's timestamp. Once the timestamp is promoted the votes are
                        // cleared, so the button is enabled again.
                        btnMakeDefault.IsEnabled = false;
                    }
                    else
                    {
                        btnMakeDefault.IsEnabled = true;
                    }

                }
                else
                {
                    // Already default: outstanding votes are cleared and the default is removed
                    // directly, without voting.
                    ServiceInterface.ClearActiveVotes(timestamp.ID_Timestamp);
                    ServiceInterface.ChangeDefaultWorkflowTimestamp(timestamp, !timestamp.IsDefault);
                    // Clears the local flag on every timestamp under the display name, including
                    // the selected one. The tree is then left with no default timestamp for this
                    // display name.
                    foreach (var version in displayName.WorkflowVersionsViewModel)
                    {
                        foreach (var ts in WorkflowHelper.FindVersion(version.Base.ID_WorkflowVersion, (W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>()).ToList()).WorkflowTimestampsViewModel)
                        {
                            ts.Base.IsDefault = false;
                        }
                    }
                    W_treeWorkflows.Items.Refresh();
                }
            }
        }


        /// <summary>
        /// Opens the rights editor modally for the selected timestamp. The dialog's result is not
        /// read, and nothing happens for other node types.
        /// </summary>
        private void btnEditRights_Click(object sender, RoutedEventArgs e)
        {
            // check selected item
            if (W_treeWorkflows.SelectedItem == null)
                return;

            if (W_treeWorkflows.SelectedItem is WorkflowTimestampViewModel)
            {
                WorkflowTimestamp timestamp = (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base;

                dlgEditRightWF form = new dlgEditRightWF(timestamp);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Edits the role assignment for the selected workflow's timestamp.
        /// </summary>
        private void btnEditRole_Click(object sender, RoutedEventArgs e)
        {
            if (m_SelectedWorkflow != null)
            {
                dlgEditRoleAssigment f = new dlgEditRoleAssigment(m_SelectedWorkflow.ID_Timestamp);
                f.ShowDialog();
                // Only an OK result copies the chosen roles into RolesApproval and refreshes the
                // approval list; cancelling leaves both unchanged.
                if (f.DialogResult == true)
                {
                    m_SelectedWorkflow.RolesApproval = f.ui_editRoleAssigment.SelectedRoles;
                    lstApprovals.Items.Refresh();
                }
            }
        }

        private void btnEditApproval_Click(object sender, RoutedEventArgs e)
        {
            WorkflowTimestampViewModel m_WorkflowTs = new WorkflowTimestampViewModel(m_SelectedWorkflow);
        }

        /// <summary>
        /// Handles the routed Expanded event for every tree node. Children with a blank name (or a
        /// blank filename for timestamps) are removed, and the real children are then loaded on a
        /// background worker. Because no blank child remains afterwards, later expansions do not
        /// reload.
        /// </summary>
        private void W_treeWorkflows_TreeViewItemExpanded(object sender, RoutedEventArgs e)
        {
            // Get the expanded item
            if (isUpdating == false && e != null)
            {
                // OriginalSource is the TreeViewItem that actually expanded; its DataContext tells
                // which level (category, display name or version) it belongs to.
                var treeViewItem = e.OriginalSource as TreeViewItem;
                if (treeViewItem != null)
                {
                    var category = treeViewItem.DataContext as WorkflowCategoryViewModel;
                    if (category != null)
                    {
                        // Blank children are removed on the UI thread before the worker starts, so
                        // they are gone even while the real children are still loading.
                        if (category.WorkflowDisplayNamesViewModel.Any(x => string.IsNullOrWhiteSpace(x.Base.DisplayName)))
                        {
                            category.WorkflowDisplayNamesViewModel.RemoveAll(x => string.IsNullOrWhiteSpace(x.Base.DisplayName));
                            using (BackgroundWorker oWorker = new BackgroundWorker())
                            {
                                oWorker.DoWork += delegate (object s, DoWorkEventArgs ee)
                                {
                                    // The worker thread must go through the dispatcher for all UI
                                    // work. Here it shows the busy indicator, clears the selection
                                    // and refreshes under lockedMapping before ExpandCategory runs
                                    // off the UI thread.
                                    Application.Current.Dispatcher.Invoke((Action)(() => { this.xcedBusy.IsActive = true; UnselectTreeview(); this.lockedMapping = true; this.W_treeWorkflows.Items.Refresh(); this.lockedMapping = false; }));
                                    ExpandCategory(category);
                                };
                                oWorker.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee)
                                {
                                    // After loading, the selection is cleared and the tree
                                    // refreshed again under lockedMapping to show the new
                                    // children; then the busy indicator is hidden.
                                    Application.Current.Dispatcher.Invoke((Action)(() => { UnselectTreeview(); this.lockedMapping = true; this.W_treeWorkflows.Items.Refresh(); this.lockedMapping = false; this.xcedBusy.IsActive = false; }));
                                };
                                oWorker.RunWorkerAsync();
                            }
                        }
                    }
                    else
                    {
                        // For display names the same pattern applies, with a blank VersionName
                        // marking the entries to remove before ExpandDisplayName loads the
                        // versions.
                        var displayName = treeViewItem.DataContext as WorkflowDisplayNameViewModel;
                        if (displayName != null)
                        {
                            if (displayName.WorkflowVersionsViewModel.Any(x => string.IsNullOrWhiteSpace(x.Base.VersionName)))
                            {
                                displayName.WorkflowVersionsViewModel.RemoveAll(x => string.IsNullOrWhiteSpace(x.Base.VersionName));
                                using (BackgroundWorker oWorker = new BackgroundWorker())
                                {
                                    oWorker.DoWork += delegate (object s, DoWorkEventArgs ee)
                                    {
                                        Application.Current.Dispatcher.Invoke((Action)(() => { this.xcedBusy.IsActive = true; }));
                                        ExpandDisplayName(displayName);
                                    };
                                    oWorker.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee)
                                    {
                                        Application.Current.Dispatcher.Invoke((Action)(() => { UnselectTreeview(); this.lockedMapping = true; this.W_treeWorkflows.Items.Refresh(); this.lockedMapping = false; this.xcedBusy.IsActive = false; }));
                                    };
                                    oWorker.RunWorkerAsync();
                                }
                            }
                        }
                        else
                        {
                            // For versions, a blank Filename marks the timestamp entries to remove
                            // before ExpandVersion loads the timestamps.
                            var version = treeViewItem.DataContext as WorkflowVersionViewModel;
                            if (version != null)
                            {
                                if (version.WorkflowTimestampsViewModel.Any(x => string.IsNullOrWhiteSpace(x.Base.Filename)))
                                {
                                    version.WorkflowTimestampsViewModel.RemoveAll(x => string.IsNullOrWhiteSpace(x.Base.Filename));
                                    using (BackgroundWorker oWorker = new BackgroundWorker())
                                    {
                                        oWorker.DoWork += delegate (object s, DoWorkEventArgs ee)
                                        {
                                            Application.Current.Dispatcher.Invoke((Action)(() => { this.xcedBusy.IsActive = true; }));
                                            this.ExpandVersion(version);
                                        };
                                        oWorker.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee)
                                        {
                                            Application.Current.Dispatcher.Invoke((Action)(() => { UnselectTreeview(); this.lockedMapping = true; this.W_treeWorkflows.Items.Refresh(); this.lockedMapping = false; this.xcedBusy.IsActive = false; }));
                                        };
                                        oWorker.RunWorkerAsync();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Runs for every expansion, not only for lazy loads. It is skipped while lockedMapping
            // is set, so expansions raised by a guarded Refresh are not saved.
            if (this.lockedMapping == false)
                this.saveExpandedWorkflows(W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList(), true);
        }

        /// <summary>
        /// Worker handler that refreshes the tree on the UI thread with lockedMapping set, so the
        /// refresh does not trigger a state save.
        /// </summary>
        private void m_oWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Application.Current.Dispatcher.Invoke((Action)(() => { this.lockedMapping = true; this.W_treeWorkflows.Items.Refresh(); this.lockedMapping = false; }));
        }

        /// <summary>
        /// Collapsing a node saves the expand state of the top-level categories unless a guarded
        /// refresh is in progress.
        /// </summary>
        private void W_treeWorkflows_TreeViewItemCollapsed(object sender, RoutedEventArgs e)
        {
            if (this.lockedMapping == false)
                this.saveExpandedWorkflows(W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList(), true);
        }

        public void saveExpandedWorkflows(List<WorkflowCategoryViewModel> items, bool save)
        {
        }

        /// <summary>
        /// Reports a file as locked when it cannot be opened for reading with FileShare.None,
        /// meaning some other handle has it open. Only IOException counts as locked; other
        /// exceptions from Open propagate to the caller.
        /// </summary>
        protected virtual bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;
            try
            {
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                // The probe stream is always closed, so the check itself leaves no handle open.
                if (stream != null)
                    stream.Close();
            }

            return false;
        }

        /// <summary>
        /// Restores expanded and selected flags from FlowsterTreeState.xml in the roaming
        /// application data folder. Nodes are matched by ID at each level; timestamps are not
        /// restored. If the file does not exist, nothing is applied at any level.
        /// </summary>
        private void loadExpandedWorkflows(List<WorkflowCategoryViewModel> items, bool loadFile = true)
        {
            string filePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterTreeState.xml");
            if (System.IO.File.Exists(filePath))
            {
                // Only the outermost call reads the file, and only when no other handle holds it.
                // Recursive calls pass loadFile = false and reuse the objectStatesLoad list
                // already in the field.
                if (loadFile == true && IsFileLocked(new FileInfo(filePath)) == false)
                {
                    try
                    {
                        XmlSerializer serialFile = new XmlSerializer(typeof(List<ObjectExpandedState>));
                        FileStream fStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                        // If deserialization throws, the exception is logged and objectStatesLoad
                        // keeps whatever it held before, which is then applied below.
                        objectStatesLoad = (List<ObjectExpandedState>)serialFile.Deserialize(fStream);
                        fStream.Close();
                    }
                    catch (Exception ex)
                    {
                        Logging.LogException(ex, "pgWorkflows.loadExpandedWorkflows");
                    }
                }
                foreach (var item in items)
                {
                    // Each category, including nested subcategories in the recursive calls, is
                    // looked up by ID_Category in the same flat list. Categories without a saved
                    // entry keep their current flags.
                    ObjectExpandedState oCat = objectStatesLoad.FirstOrDefault(x => x.ID == item.Base.ID_Category);
                    if (oCat != null)
                    {
                        item.IsNodeExpanded = oCat.IsExpanded;
                        item.IsSelected = oCat.IsSelected;
                        foreach (var disp in item.WorkflowDisplayNamesViewModel)
                        {
                            // Display names are matched by ID only inside their category's saved
                            // entry, and versions only inside their display name's entry.
                            WorkflowDisplayNameContainer oDispContainer = oCat.Category_DN_List.FirstOrDefault(x => x.ID == disp.Base.ID_WorkflowDisplayName);
                            if (oDispContainer != null)
                            {
                                disp.IsNodeExpanded = oDispContainer.IsExpanded;
                                disp.IsSelected = oDispContainer.IsSelected;
                                foreach (var vers in disp.WorkflowVersionsViewModel)
                                {
                                    WorkflowVersionContainer oVersContainer = oDispContainer.DN_VS_List.FirstOrDefault(x => x.ID == vers.Base.ID_WorkflowVersion);
                                    if (oVersContainer != null)
                                    {
                                        vers.IsNodeExpanded = oVersContainer.IsExpanded;
                                        vers.IsSelected = oVersContainer.IsSelected;
                                    }
                                }
                            }
                        }
                    }
                    // Subcategories are processed recursively with the same loaded states.
                    if (item.WorkflowSubCategoriesViewModel.Count > 0)
                    {
                        loadExpandedWorkflows(item.WorkflowSubCategoriesViewModel, false);
                    }
                }
            }
        }

        /// <summary>
        /// Applies one expanded flag per level to the whole tree, then saves the resulting state of
        /// the top-level categories.
        /// </summary>
        private void SetExpandedTree(bool category, bool workflow, bool version, ItemCollection items)
        {
            SetExpandTreeRecursively(category, workflow, version, items);

            saveExpandedWorkflows(W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList(), true);
        }

        /// <summary>
        /// Items is dynamic so that the top-level ItemCollection and a subcategory list can both be
        /// passed. Every item must be a WorkflowCategoryViewModel, or the cast throws.
        /// Subcategories receive the same three flags at every depth.
        /// </summary>
        private void SetExpandTreeRecursively(bool category, bool workflow, bool version, dynamic items)
        {
            foreach (var item in items)
            {
                WorkflowCategoryViewModel cat = (WorkflowCategoryViewModel)item;
                cat.IsNodeExpanded = category;
                foreach (var disp in cat.WorkflowDisplayNamesViewModel)
                {
                    disp.IsNodeExpanded = workflow;
                    foreach (var vers in disp.WorkflowVersionsViewModel)
                    {
                        vers.IsNodeExpanded = version;
                    }
                }
                if (cat.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    SetExpandTreeRecursively(category, workflow, version, cat.WorkflowSubCategoriesViewModel);
                }
            }
        }

        /// <summary>
        /// Closes whichever of the collapse and expand split-button dropdowns is open before the
        /// tree is changed.
        /// </summary>
        private void CloseContextFromButton()
        {
            if (ui_collapse_SptBtn.IsOpen)
                ui_collapse_SptBtn.IsOpen = false;
            if (ui_expand_SptBtn.IsOpen)
                ui_expand_SptBtn.IsOpen = false;
        }

        /// <summary>
        /// Collapses everything: categories, display names and versions.
        /// </summary>
        private void btnWfCollapse_Click(object sender, RoutedEventArgs e)
        {
            CloseContextFromButton();
            SetExpandedTree(false, false, false, W_treeWorkflows.Items);
        }
        /// <summary>
        /// Expands categories only. Example: (true, false, false) opens each category but closes
        /// its display names and versions.
        /// </summary>
        private void btnWfExpand_Click(object sender, RoutedEventArgs e)
        {
            CloseContextFromButton();
            SetExpandedTree(true, false, false, W_treeWorkflows.Items);
        }
        /// <summary>
        /// Expands categories and display names; versions are collapsed.
        /// </summary>
        private void btnDisplayNameExpand_Click(object sender, RoutedEventArgs e)
        {
            CloseContextFromButton();
            SetExpandedTree(true, true, false, W_treeWorkflows.Items);
        }
        /// <summary>
        /// Performs the same call as btnWfExpand_Click: categories stay open while display names
        /// and versions close.
        /// </summary>
        private void btnDisplayNameCollapse_Click(object sender, RoutedEventArgs e)
        {
            CloseContextFromButton();
            SetExpandedTree(true, false, false, W_treeWorkflows.Items);
        }
        /// <summary>
        /// Expands every level down to versions, so the timestamps become visible.
        /// </summary>
        private void btnVersionExpand_Click(object sender, RoutedEventArgs e)
        {
            CloseContextFromButton();
            SetExpandedTree(true, true, true, W_treeWorkflows.Items);            
        }
    }
}

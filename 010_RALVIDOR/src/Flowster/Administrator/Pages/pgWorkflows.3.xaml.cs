/*
 * Loads a workflow category tree in the background and keeps the details pane, ribbon and buttons
 * in step with whatever node is selected in it. InitializeWorkflows starts a BackgroundWorker:
 * bgw_DoWorkInitialize builds the items collection, and bgw_RunWorkerCompletedInitialize binds it
 * to W_treeWorkflows on the dispatcher. Selecting a timestamp node starts a second worker.
 * bgw_DoWork fetches snippet links, schedule mode, runtime group names, parameters, scripts and
 * vote data into fields, and bgw_RunWorkerCompleted then copies those fields into controls.
 * Selecting a category, display name or version instead disables timestamp-only controls and sets
 * edit/delete state from read-only flags. The Expand helpers fetch child nodes from
 * ServiceInterface and add them while the shared isUpdating flag is raised.
 */
using System.Collections.ObjectModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.ComponentModel.DataAnnotations;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using Microsoft.Win32;
using System.ServiceModel;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgWorkflows.xaml
    /// </summary>
    public partial class pgWorkflows : System.Windows.Controls.Page
    {
        /// <summary>
        /// Runs on the worker thread and only fills the items field, which
        /// bgw_RunWorkerCompletedInitialize reads later. Any exception is swallowed; the only
        /// reaction is switching the progress ring off through the dispatcher.
        /// </summary>
        private void bgw_DoWorkInitialize(object sender, DoWorkEventArgs e)
        {
            try
            {
                items = new ObservableCollection<WorkflowCategoryViewModel>(GetWorkflowsTree());

                // First and Last throw on an empty sequence, so the guard is needed. With a single
                // category, both flags are cleared on that same item, so it can move neither up
                // nor down.
                if (items.Any())
                {
                    items.First().CanBeMovedUp = false;
                    items.Last().CanBeMovedDown = false;
                }
            }
            catch (Exception) { Application.Current.Dispatcher.Invoke(() => { App.mainView.progressRing.IsActive=false; }, DispatcherPriority.Background); }
        }

        /// <summary>
        /// Runs after bgw_DoWorkInitialize finishes. Control access is marshalled to the UI thread
        /// at Background priority, because ItemsSource and the ribbon belong to that thread.
        /// </summary>
        private void bgw_RunWorkerCompletedInitialize(object sender, RunWorkerCompletedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                W_treeWorkflows.ItemsSource = items;
                lockedMapping = true;
                lockedMapping = false;

                // Only the top-level categories' IsSelected is checked. A selected child node
                // therefore does not keep the context ribbons visible.
                if (!items.Any(x => x.IsSelected)) { App.mainView.HideAllContextRibbon(); }

                App.mainView.progressRing.IsActive = false;
            }, DispatcherPriority.Background);
        }

        /// <summary>
        /// Asks the service for the category's display names by category name and sorts them by
        /// DisplayName. It then keeps the first entry of each DisplayName and wraps each in a view
        /// model. For example, names B, A, A become A, B.
        /// </summary>
        private static void ExpandCategory(WorkflowCategoryViewModel category)
        {
            // This empty list is replaced by the query result on the next line.
            var disps = new List<WorkflowDisplayNameViewModel>();
            disps = ServiceInterface.GetDisplayNamesForCategName(category.Base.Name).OrderBy(x => x.DisplayName).ToList().DistinctBy(x => x.DisplayName).Select(x => new WorkflowDisplayNameViewModel(x)).ToList();

            // The static isUpdating flag is raised only around the insertion and lowered right
            // after it. The flag is shared by all three Expand helpers.
            isUpdating = true;
            AddSubDisps(category, disps);
            isUpdating = false;
        }

        /// <summary>
        /// Finds the owning category through Base.Parent.ID_Category, searching only the tree's
        /// current top-level items. Versions are fetched by category name plus display name, with
        /// duplicates by ID_WorkflowVersion removed. The category, not the display name node, is
        /// passed to AddSubVers.
        /// </summary>
        private void ExpandDisplayName(WorkflowDisplayNameViewModel displayName)
        {
            var category = WorkflowHelper.FindCategory(displayName.Base.Parent.ID_Category, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            var versions = ServiceInterface.GetVersionsForDisp(category.Base.Name, displayName.Base.DisplayName).ToList().DistinctBy(x => x.ID_WorkflowVersion).Select(x => new WorkflowVersionViewModel(x)).ToList();

            isUpdating = true;
            AddSubVers(category, versions);
            isUpdating = false;
        }

        /// <summary>
        /// Climbs two Parent levels to reach the category. The timestamp query is keyed by category
        /// name and the parent display name with a false flag; the version's own ID is not part of
        /// it. Duplicates by ID_Timestamp are dropped.
        /// </summary>
        private void ExpandVersion(WorkflowVersionViewModel version)
        {
            var category = WorkflowHelper.FindCategory(version.Base.Parent.Parent.ID_Category, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            var timestamps = ServiceInterface.GetWorkflowsTimestampsFiltered(category.Base.Name, version.Base.Parent.DisplayName, false).DistinctBy(x => x.ID_Timestamp).ToList();

            isUpdating = true;
            AddSubTimestamp(category, timestamps);
            isUpdating = false;
        }

        /// <summary>
        /// The progress ring is switched on here on the calling thread. It is switched off in the
        /// completion handler or in the DoWork failure path.
        /// </summary>
        public void InitializeWorkflows()
        {
            try
            {
                App.mainView.progressRing.IsActive = true;

                // RunWorkerAsync returns at once, so the using block ends while the work is still
                // queued or running.
                using (var bgwInitialize = new System.ComponentModel.BackgroundWorker())
                {
                    bgwInitialize.DoWork += bgw_DoWorkInitialize;
                    bgwInitialize.RunWorkerCompleted += bgw_RunWorkerCompletedInitialize;
                    bgwInitialize.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                // Only failures while setting up or starting the worker reach this handler. Errors
                // inside DoWork are caught there.
                Logging.LogException(ex,"pgWorkflows.InitializeWorkflows");
            }
        }

        /// <summary>
        /// Shows the checkout panels only when there is at least one checkout user. Users and
        /// machine names are joined with ", " in the same order, so the n-th entries of both lists
        /// belong together. The time shown comes from the first user only and is formatted with the
        /// invariant culture.
        /// </summary>
        private void DisabledUI_Checkout()
        {
            if (m_SelectedWorkflow.CheckoutUsers != null && m_SelectedWorkflow.CheckoutUsers.Any())
            {
                ui_stack_checkout_labels.Visibility = System.Windows.Visibility.Visible;
                ui_stack_checkout_textboxes.Visibility = System.Windows.Visibility.Visible;
                ui_CheckoutBy.Text = string.Join(", ", m_SelectedWorkflow.CheckoutUsers.Select(x => x.User.DisplayName));
                ui_CheckoutServer.Text = string.Join(", ", m_SelectedWorkflow.CheckoutUsers.Select(x => x.MachineName));
                ui_CheckoutTimestamp.Text = m_SelectedWorkflow.CheckoutUsers.First().Time.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                ui_stack_checkout_labels.Visibility = System.Windows.Visibility.Collapsed;
                ui_stack_checkout_textboxes.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Toggles the six detail tabs together. The two snippet tabs are handled through
        /// Visibility in other places.
        /// </summary>
        public void SetTabsEnabled(bool enabled)
        {
            paramsTab.IsEnabled = enabled;
            user_tab.IsEnabled = enabled;
            approval_tab.IsEnabled = enabled;
            RoleAssign_tab.IsEnabled = enabled;
            scripts_tab.IsEnabled = enabled;
            preview_tab.IsEnabled = enabled;
        }

        /// <summary>
        /// Copies the fields that bgw_DoWork filled into controls on the UI thread, so it depends
        /// on DoWork having written them first. The linked-snippets tab is only ever made visible
        /// here; it is hidden again when the selection changes.
        /// </summary>
        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (isSnippetTabVisible)
                {
                    wfLinkedSnippets_tab.Visibility = System.Windows.Visibility.Visible;
                }

                DisableUI_Approval();
                DisabledUI_Checkout();

                uiTbxRuntimeGroup.Text = uiTbxRuntimeGroupText;
                uiLinuxTbxRuntimeGroup.Text = uiLinuxTbxRuntimeGroupText;

                W_lstParams.ItemsSource = parameters;
                lstSelectedScripts.ItemsSource = scripts;

                // With no parameters, the parameter and profile buttons are disabled. They are not
                // re-enabled here when parameters exist.
                if (parameters.Count() == 0)
                {
                    btnEditParam.IsEnabled = false;
                    btnSaveProfile.IsEnabled = false;
                    btnLoadProfile.IsEnabled = false;
                }

                App.mainView.progressRing.IsActive = false;
            }, DispatcherPriority.Background);
        }

        /// <summary>
        /// isSnippetTabVisible is reset first so that a value from the previous selection does not
        /// carry over. When Source is not loaded on the selected timestamp, the full timestamp is
        /// fetched just to scan its source for broken snippet links.
        /// </summary>
        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            isSnippetTabVisible = false;
            try
            {
                if (m_SelectedWorkflow.Source == null)
                {
                    var timestampWithSource = ServiceInterface.GetWorkflowTimestamp(m_SelectedWorkflow.ID_Timestamp);
                    if (HasBrokenLinksToSnippets(timestampWithSource.Source.ToString()))
                    {
                        isSnippetTabVisible = true;
                    }
                }
                else
                {
                    if (HasBrokenLinksToSnippets(m_SelectedWorkflow.Source.ToString()))
                    {
                        isSnippetTabVisible = true;
                    }
                }

                schedMode = ServiceInterface.GetScheduleMode(m_SelectedWorkflow.ID_Timestamp);

                Application.Current.Dispatcher.Invoke(() =>
                {
                    // The schedule modes map as follows: -1, 0 and 3 select index 0, 1 selects
                    // index 1, and 2 selects index 2. Any other value leaves the combo unchanged.
                    // This Invoke passes no priority and blocks the worker until it runs.
                    if (schedMode == -1 || schedMode == 3 || schedMode == 0)
                    {
                        comboScheduleMode.SelectedIndex = 0;
                    }
                    else
                        if (schedMode == 1)
                    {
                        comboScheduleMode.SelectedIndex = 1;
                    }
                    else
                        if (schedMode == 2)
                    {
                        comboScheduleMode.SelectedIndex = 2;
                    }
                });
                uiTbxRuntimeGroupText = ServiceInterface.GetRuntimeGroupNameForID(m_SelectedWorkflow.IDRuntimeGroup);
                uiLinuxTbxRuntimeGroupText = ServiceInterface.GetRuntimeGroupNameForID(m_SelectedWorkflow.IDLinuxRuntimeGroup);

                parameters = ServiceInterface.GetParametersFromDB(m_SelectedWorkflow.ID_Timestamp);
                scripts = ServiceInterface.GetAllScriptsForTimestamp(m_SelectedWorkflow.ID_Timestamp);

                // If the setting is missing or not an integer, TryParse leaves res at 0. In that
                // case the count comparison cannot be true, so the button ends up enabled.
                var res = 0;
                int.TryParse(ServiceInterface.GetSettingValue(SETTING.RequiredActiveVotesCount), out res);

                // Disables Make Default only when the logged-in user has voted and the active vote
                // count is still below the required count. For example, with 2 required and 1
                // active vote the button is disabled; with 2 active votes it is enabled.
                if (ServiceInterface.UserHasVote(m_SelectedWorkflow.ID_Timestamp, GlobalData.Instance.loggedinUser) && (ServiceInterface.GetActiveVotesCount(m_SelectedWorkflow.ID_Timestamp) < res))
                {
                    Application.Current.Dispatcher.Invoke(() => { btnMakeDefault.IsEnabled = false; }, DispatcherPriority.Background);
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() => { btnMakeDefault.IsEnabled = true; }, DispatcherPriority.Background);
                }

                var userNames = ServiceInterface.GetVotersForTimestamp(m_SelectedWorkflow.ID_Timestamp);
                Application.Current.Dispatcher.Invoke(() => { txt_CurrentVoters.Text = userNames; }, DispatcherPriority.Background);
            }
            catch (Exception) { Application.Current.Dispatcher.Invoke(() => { App.mainView.progressRing.IsActive = false; }, DispatcherPriority.Background); }
        }

        /// <summary>
        /// While Ctrl is held and something is already selected, only m_SelectedWorkflow is
        /// updated, and only for a timestamp node. The method then returns and leaves the rest of
        /// the UI unchanged.
        /// </summary>
        private void W_treeWorkflows_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (selectedItems.Count >= 1 && (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)))
            {
                if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem is WorkflowTimestampViewModel)
                {
                    m_SelectedWorkflow = (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base;
                }
                return;
            }

            // While importingTimestamps is set, the selection change updates nothing.
            if (!importingTimestamps)
            {
                // These three ribbon labels are re-enabled on every selection. Only read-only
                // snippet categories turn them off again further down.
                App.mainView.lblRemoveCategory.IsEnabled = true;
                App.mainView.lblEditCategory.IsEnabled = true;
                App.mainView.lblAssignTimestampRights.IsEnabled = true;

                wfSnippet_tab.Visibility = Visibility.Collapsed;
                wfLinkedSnippets_tab.Visibility = Visibility.Collapsed;

                WrapPanelButtons.Visibility = System.Windows.Visibility.Hidden;

                SetTabsEnabled(true);

                // Replaced with a blank instance so that non-timestamp selections do not keep the
                // previous timestamp. The Type and IsSnippet checks at the end then read this
                // blank object.
                m_SelectedWorkflow = new WorkflowTimestamp();
                ui_tabWorkflowDetails.SelectedIndex = 0;
                if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem is WorkflowTimestampViewModel)
                {
                    var selWF = W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel;
                    // A read-only timestamp gets the Workflow ribbon only if it is a snippet;
                    // otherwise it gets no ribbon. Edit and delete are disabled. Both branches
                    // load the details through the same worker pair.
                    if (selWF.Base.IsReadOnly)
                    {
                        if (selWF.Base.IsSnippet)
                        {
                            App.mainView.SetRibbonContext(wndMain.RibbonType.Workflow);
                        }
                        else
                        {
                            App.mainView.SetRibbonContext(wndMain.RibbonType.None);
                        }

                        W_btnEditWorkflow.IsEnabled = false;
                        W_btnDelWorkflow.IsEnabled = false;
                        App.mainView.progressRing.IsActive = true;
                        m_SelectedWorkflow = (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base;
                        
                        using (var bgw_Select = new System.ComponentModel.BackgroundWorker())
                        {
                            bgw_Select.DoWork += bgw_DoWork;
                            bgw_Select.RunWorkerCompleted += bgw_RunWorkerCompleted;
                            bgw_Select.RunWorkerAsync();
                        }
                        ui_tabWorkflowDetails.IsEnabled = true;
                    }
                    else
                    {
                        W_btnEditWorkflow.IsEnabled = true;
                        W_btnDelWorkflow.IsEnabled = true;
                        App.mainView.SetRibbonContext(wndMain.RibbonType.Workflow);
                        App.mainView.progressRing.IsActive = true;
                        m_SelectedWorkflow = (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base;
                        using (var bgw_Select = new System.ComponentModel.BackgroundWorker())
                        {
                            bgw_Select.DoWork += bgw_DoWork;
                            bgw_Select.RunWorkerCompleted += bgw_RunWorkerCompleted;
                            bgw_Select.RunWorkerAsync();
                        }
                        ui_tabWorkflowDetails.IsEnabled = true;
                    }
                }
                else
                    if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem is WorkflowVersionViewModel)
                {
                    DisableButtonsNonTimestamp();
                    SetTabsEnabled(false);
                    App.mainView.SetRibbonContext(wndMain.RibbonType.None);

                    var ver = W_treeWorkflows.SelectedItem as WorkflowVersionViewModel;

                    // If any timestamp under the version is read-only, the runtime group texts and
                    // the parameter list are cleared, the details tab is disabled and edit/delete
                    // are turned off.
                    if (ver.WorkflowTimestampsViewModel.Any(a => a.Base.IsReadOnly))
                    {
                        uiTbxRuntimeGroup.Text = string.Empty;
                        uiLinuxTbxRuntimeGroup.Text = string.Empty;
                        W_lstParams.ItemsSource = new List<WorkflowParameter_DTO>();

                        W_btnEditWorkflow.IsEnabled = false;
                        W_btnDelWorkflow.IsEnabled = false;
                        ui_tabWorkflowDetails.IsEnabled = false;
                        App.mainView.SetRibbonContext(wndMain.RibbonType.None);
                    }
                    else
                    {
                        W_btnEditWorkflow.IsEnabled = true;
                        W_btnDelWorkflow.IsEnabled = true;
                    }
                }

                // The node view model types are distinct, so at most one of these type checks
                // matches a given selection.
                if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem is WorkflowCategoryViewModel)
                {
                    DisableButtonsNonTimestamp();
                    SetTabsEnabled(false);

                    var selCat = W_treeWorkflows.SelectedItem as WorkflowCategoryViewModel;

                    ctx_menu_importWf.Visibility = System.Windows.Visibility.Visible;

                    // A read-only snippet category still gets the Category ribbon, but remove,
                    // edit and assign-rights are disabled. A read-only non-snippet category gets
                    // no ribbon. Snippet categories never get assign-rights, even when editable.
                    if (selCat.Base.IsReadOnly)
                    {
                        if (selCat.Base.IsSnippetCategory)
                        {
                            App.mainView.SetRibbonContext(wndMain.RibbonType.Category);


                            
                            App.mainView.lblRemoveCategory.IsEnabled = false;
                            App.mainView.lblEditCategory.IsEnabled = false;
                            App.mainView.lblAssignTimestampRights.IsEnabled = false;
                        }
                        else
                        {
                            App.mainView.SetRibbonContext(wndMain.RibbonType.None);
                        }

                        W_btnEditWorkflow.IsEnabled = false;
                        W_btnDelWorkflow.IsEnabled = false;
                    }
                    else
                    {
                        App.mainView.SetRibbonContext(wndMain.RibbonType.Category);
                        W_btnEditWorkflow.IsEnabled = true;
                        W_btnDelWorkflow.IsEnabled = true;
                        if (selCat.Base.IsSnippetCategory)
                        {
                            App.mainView.lblAssignTimestampRights.IsEnabled = false;
                        }
                    }
                }

                if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem is WorkflowDisplayNameViewModel)
                {
                    DisableButtonsNonTimestamp();
                    SetTabsEnabled(false);

                    App.mainView.SetRibbonContext(wndMain.RibbonType.None);

                    var disp = W_treeWorkflows.SelectedItem as WorkflowDisplayNameViewModel;

                    // The display name is locked if any timestamp under any of its versions is
                    // read-only. Only child nodes already in the view model are checked.
                    if (disp.WorkflowVersionsViewModel.SelectMany(a => a.WorkflowTimestampsViewModel).Any(a => a.Base.IsReadOnly))
                    {
                        App.mainView.SetRibbonContext(wndMain.RibbonType.None);

                        W_btnEditWorkflow.IsEnabled = false;
                        W_btnDelWorkflow.IsEnabled = false;
                    }
                    else
                    {
                        W_btnEditWorkflow.IsEnabled = true;
                        W_btnDelWorkflow.IsEnabled = true;
                    }
                }

                // When schedules are disabled, the mode combo is collapsed and the method returns
                // early.
                if (uiChkISScheduleDisabled.IsChecked.HasValue)
                {
                    if (uiChkISScheduleDisabled.IsChecked.Value == true)
                    {
                        comboScheduleMode.Visibility = Visibility.Collapsed;
                        return;
                    }
                }

                // The combo is shown only for timestamps that are neither approval type nor
                // snippets. In other cases its visibility stays as it was.
                if (m_SelectedWorkflow.Type != "approval" && m_SelectedWorkflow.IsSnippet == false)
                {
                    comboScheduleMode.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Turns off the controls that act on a single timestamp. Of these, only btnMakeDefault is
        /// set again in this code, by bgw_DoWork after a timestamp is selected.
        /// </summary>
        private void DisableButtonsNonTimestamp()
        {
            btnEditParam.IsEnabled = false;
            btnMakeDefault.IsEnabled = false;
            btnLoadProfile.IsEnabled = false;
            btnSaveProfile.IsEnabled = false;
            btnToogleExclusiveMode.IsEnabled = false;
            btnToogleAutostart.IsEnabled = false;
            btnScheduleDisabled.IsEnabled = false;
            btnTestModeConfigure.IsEnabled = false;
            btnTestModeToogle.IsEnabled = false;
            uiChkIsTestModeEnabled.IsEnabled = false;
            btn_copy.IsEnabled = false;
            btn_copyWFId.IsEnabled = false;
            btnAddVirtualParameter.IsEnabled = false;
            btnEditVirtualParameter.IsEnabled = false;
            btnDeleteVirtualParameter.IsEnabled = false;
        }
    }
}

/*
 * Shows one server-side page of workflow execution records in a sortable list, with local
 * per-column filtering from header context menus, page buttons, a chart view, stopping of running
 * workflows and report generation. On each reload, RefreshStatistics or RefreshReportingPage asks
 * ServiceInterface.GetWfStatistics for the current page using the filter controls. Clear then
 * empties the collections and filter queue, and each returned row goes through AddExecutedWorkflow
 * into oclvwExecutedWF. Rows that match filterQueueExecutedWf also go into
 * visible_oclvwExecutedWF, and the four column context menus are rebuilt. Sorting is set both on
 * the service (DashboardSortColumn) and on the local collection view. The shared paging counters
 * (iCursor, iCurrentDisplayedPage, iPageCount, iDisplayedPages, iInterval) decide which page is
 * fetched and which page buttons RefreshDisplay draws.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Dialogs;
using Itenso.Windows.Controls.ListViewLayout;
using System.Windows.Controls.DataVisualization.Charting;
using System.Net.NetworkInformation;
using RALVIDOR.Flowster.Administrator.Classes;
using Microsoft.Reporting.WinForms;
using RALVIDOR.Flowster.Administrator.Reports;
using System.Diagnostics;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgReporting.xaml
    /// </summary>
    public partial class pgReporting : Page
    {
        /// <summary>
        /// Selects running-task mode when true, as set by the boolean constructor. In that mode the
        /// group box header uses "running_tasks", and LoadReportingData presets the status filter
        /// to "Started" and hides the filter panel, refresh button and grid/chart toggle.
        /// </summary>
        private bool showRunningWorkflows = false;
        public pgReporting()
        {
            InitializeComponent();
            // The page is its own DataContext, so bindings in the XAML resolve against members of
            // this class.
            this.DataContext = this;
            // Translates with the field's default of false, so this constructor always shows the
            // executed-task header.
            TranslateReporting(showRunningWorkflows);
        }

        /// <summary>
        /// Sets every visible caption through LMC.Word, which takes a key plus a capitalization
        /// mode, or LMC.Phrase, which takes an English phrase. Only the group box header depends on
        /// showRunning. A few controls are assigned twice with the same key, and the later
        /// assignment wins with the same text.
        /// </summary>
        private void TranslateReporting(bool showRunning)
        {
            chkShowApproval.Content = LMC.Word["show_approval_tasks", LMC.TranslateTypes.UpperFirstLetters];
            lblTo.Content = LMC.Word["to", LMC.TranslateTypes.UpperFirstLetters] + ":";
            userFilterLabel.Content = LMC.Word["user", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnApply.Text = LMC.Word["apply", LMC.TranslateTypes.UpperFirstLetters];
            btnGenReport.Text = LMC.Word["generate_report", LMC.TranslateTypes.UpperFirstLetters];

            // RefreshReportingPage repeats this choice, adding a page suffix when rows exist. The
            // two places must use the same keys so the header does not change wording after the
            // first load.
            if (!showRunning)
            {
                ui_groupboxExecutedWF.Header = LMC.Word["executed_tasks", LMC.TranslateTypes.UpperFirstLetters];
            }
            else
            {
                ui_groupboxExecutedWF.Header = LMC.Word["running_tasks", LMC.TranslateTypes.UpperFirstLetters];
            }

            clmnHdrDuration.Content = LMC.Word["duration", LMC.TranslateTypes.UpperFirstLetters];
            detailsCol.Header = LMC.Word["details", LMC.TranslateTypes.UpperFirstLetters];

            lblFrom.Content = LMC.Word["from", LMC.TranslateTypes.UpperFirstLetters] + ":";
            userFilterLabel.Content = LMC.Word["user", LMC.TranslateTypes.UpperFirstLetters] + ":";

            clmnHdrExecWFName.Content = LMC.Word["task_name", LMC.TranslateTypes.UpperFirstLetters];
            colVersion.Header = LMC.Word["version", LMC.TranslateTypes.UpperFirstLetters];
            colTimestamp.Header = LMC.Word["timestamp", LMC.TranslateTypes.UpperFirstLetters];

            clmnHdrExecExecBy.Content = LMC.Word["exec_by", LMC.TranslateTypes.UpperFirstLetters];
            mnuItemExecWFExecByClearFilter.Header = LMC.Word["clear_filter", LMC.TranslateTypes.UpperFirstLetters];

            clmnHdrExecAt.Content = LMC.Word["exec_at", LMC.TranslateTypes.UpperFirstLetters];
            mnuItemExecWFExecAtClearFilter.Header = LMC.Word["clear_filter", LMC.TranslateTypes.UpperFirstLetters];

            clmnHdrDuration.Content = LMC.Word["duration", LMC.TranslateTypes.UpperFirstLetters];
            mnuItemExecWFDurationClearFilter.Header = LMC.Word["clear_filter", LMC.TranslateTypes.UpperFirstLetters];

            colStatus.Header = LMC.Word["status", LMC.TranslateTypes.UpperFirstLetters];
            detailsCol.Header = LMC.Word["details", LMC.TranslateTypes.UpperFirstLetters];
            colExecStatus.Header = LMC.Word["execution_status", LMC.TranslateTypes.UpperFirstLetters];
            txtStopSelected.Text = LMC.Word["stop_selected", LMC.TranslateTypes.UpperFirstLetters];

            // These labels use Phrase lookups keyed by English text, unlike the Word lookups
            // above, which are keyed by identifiers.
            userApprovalLabel.Content = LMC.Phrase["Approved by user"] + ":";
            userApproval.ToolTip = LMC.Word["hint_user", LMC.TranslateTypes.UpperFirstLetters];
            inargFilterLabel.Content = LMC.Phrase["InArgument value"] + ":";
            trackingFilterLabel.Content = LMC.Phrase["Tracking"] + ":";
        }

        /// <summary>
        /// The mode flag is stored before TranslateReporting runs, so the initial header matches
        /// the mode. LoadReportingData reads the flag again later when it decides whether to hide
        /// the filter controls.
        /// </summary>
        public pgReporting(bool showOnlyRunning)
        {
            InitializeComponent();
            this.DataContext = this;
            showRunningWorkflows = showOnlyRunning;
            TranslateReporting(showRunningWorkflows);
        }

        /// <summary>
        /// When true, the next Page_Loaded skips its load once and resets the flag, so a reload
        /// already done by ReloadWorkflowsData is not repeated.
        /// </summary>
        bool _reportingReloaded;
        /// <summary>
        /// Loads data right away. Passing true tells the page that a Page_Loaded is expected to
        /// follow and should not load a second time. The flag is set only after the load finishes.
        /// </summary>
        public void ReloadWorkflowsData(bool reportingReloaded = false)
        {
            LoadReportingData();
            _reportingReloaded = reportingReloaded;
        }

        /// <summary>
        /// Full initial load. It refills the status choices, resets sorting to newest first, binds
        /// the full collection, fetches the first data and paging counts, sizes the columns, and,
        /// in running mode, switches to the Started filter and hides the filter UI.
        /// </summary>
        private void LoadReportingData()
        {
            //populate the workflow status Filter combobox
            wfStatusFilter.Items.Clear();
            // The entries are plain English strings. The selected string is passed as the status
            // filter to GetWfStatistics and compared with "Started" in btnRefreshStatistics_Click,
            // and index 8 ("Started") is relied on in running mode below.
            wfStatusFilter.Items.Add("Any");
            wfStatusFilter.Items.Add("Completed");
            wfStatusFilter.Items.Add("Aborted");
            wfStatusFilter.Items.Add("Terminated");
            wfStatusFilter.Items.Add("Error");
            wfStatusFilter.Items.Add("Denied");
            wfStatusFilter.Items.Add("Expired");
            wfStatusFilter.Items.Add("Exception");
            wfStatusFilter.Items.Add("Started");
            // Index 0 is "Any", so a fresh load starts unfiltered by status.
            wfStatusFilter.SelectedIndex = 0;

            //workaround because textblock
            ResourceDictionary headerTemplates = new ResourceDictionary();
            headerTemplates.Source = new Uri("pack://application:,,,/Administrator;component/Resources/DashboardHeaderTemplates.xaml");

            // Default sort is ExecAt descending, both on the server side (DESCExecAt) and locally
            // through Sort, so fetched pages and their on-screen order agree.
            ListSortDirection direction = System.ComponentModel.ListSortDirection.Descending;
            GridViewColumnHeader clickedHeader = clmnHdrExecAt;
            ServiceInterface.DashboardSortColumn = ReportingSortColumn.DESCExecAt;

            // Sort works on the view of whatever collection lvwExecutedWF is bound to at this
            // moment. ItemsSource is assigned only a few lines later.
            Sort("ExecAt", direction, lvwExecutedWF);

            // Recording ExecAt as the last sorted header makes the next click on that header
            // toggle to ascending. The filter handlers also use it to pick arrow-plus-filter
            // header templates.
            _lastExecutedHeaderClicked = clickedHeader;
            _lastExecutedDirection = direction;

            // Binds the unfiltered collection. RefreshStatistics(true) then fills it and computes
            // the page count and page buttons.
            lvwExecutedWF.ItemsSource = oclvwExecutedWF;
            RefreshStatistics(true);

            (App.mainView as Window).SizeChanged += mainView_SizeChanged;
            mainView_SizeChanged(null, null);

            // Running mode: choose "Started" (index 8) and check the approval box, then run the
            // same refresh as the Refresh button, which also shows the stop button for "Started".
            // The filter panel, refresh button and chart toggle are then hidden, so the user
            // cannot change these settings.
            if (showRunningWorkflows == true)
            {
                wfStatusFilter.SelectedIndex = 8;
                chkShowApproval.IsChecked = true;
                // Called directly with null sender and args; btnRefreshStatistics_Click reads
                // neither.
                btnRefreshStatistics_Click(null, null);
                wrapPanelFilters.Visibility = Visibility.Collapsed;
                btnRefreshStatistics.Visibility = Visibility.Collapsed;
                ui_GridChart_toogle.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The theme is applied on every load. The data reload is skipped only once after
        /// ReloadWorkflowsData(true) and runs on every other load.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            if (_reportingReloaded)
            {
                _reportingReloaded = false;
                return;
            }
            LoadReportingData();
        }

        /// <summary>
        /// Sets every column to its RangeColumn maximum width when the main window is maximized and
        /// to its minimum width otherwise, then refreshes the layout manager. The one exception is
        /// a column whose header string is "Status": it is shrunk to its minimum when not maximized
        /// and otherwise keeps its current width.
        /// </summary>
        private void mainView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            GridView view = (lvwExecutedWF.View as GridView);
            // The layout manager is built on each resize but used only when the list has a
            // GridView.
            ListViewLayoutManager manager = new ListViewLayoutManager(lvwExecutedWF);
            if (view != null)
            {
                var isMaximized = ((Window)App.mainView).WindowState == WindowState.Maximized;
                foreach (GridViewColumn column in view.Columns)
                {
                    // The header's string form is compared with the literal "Status", so only a
                    // column whose header prints exactly that takes the special branch.
                    if (column.Header.ToString() != "Status")
                    {
                        column.Width = isMaximized ? RangeColumn.GetMaxWidth(column) : RangeColumn.GetMinWidth(column);
                    }
                    else
                    {
                        if (!isMaximized)
                        {
                            column.Width = RangeColumn.GetMinWidth(column);
                        }
                    }
                }
                // Re-applies the layout manager's column rules after the widths were changed.
                manager.Refresh();
            }
        }

        /// <summary>
        /// Reloads the current page from the service and recomputes the paging. Example: with 95
        /// records and 30 per page, 95/30 = 3 with remainder 5, so iPageCount = 4, iDisplayedPages
        /// stays 4, and iInterval = 600/7 = 85. With 50 records there are 2 pages, so
        /// iDisplayedPages becomes 2 and iInterval = 600/5 = 120. With 0 records no page buttons
        /// are drawn.
        /// </summary>
        public void RefreshStatistics(bool refreshRequired)
        {
            // Empties both collections, the filter queue and the menus. RefreshReportingPage
            // clears again before it adds the new rows.
            this.Clear(Tables.ExecutedWF);
            // Fetches the page given by iCurrentDisplayedPage, which this method does not reset.
            // Only btnRefreshStatistics_Click and the page buttons change it.
            this.RefreshReportingPage(refreshRequired);

            iDisplayedPages = 4;  //Resetting iDisplayedPages here to 4, in case there were less than 4 existing pages before the new data refresh

            // Total record count from the service, used only for the page arithmetic below.
            iRecCount = ServiceInterface.GetReportingCount();
            iPageCount = iRecCount / iRecPerPage;

            // Integer division drops a partial last page, so any remainder adds one more page.
            if (iRecCount % iRecPerPage > 0)
            {
                iPageCount++;
            }

            // Fewer pages than button slots means only that many numbered buttons are drawn.
            if (iPageCount < iDisplayedPages)
            {
                iDisplayedPages = iPageCount;
            }

            // Horizontal step in pixels between page buttons. The three extra slots leave room for
            // the navigation buttons drawn by RefreshDisplay.
            iInterval = Convert.ToInt32(600 / (iDisplayedPages + 3));

            //draw links
            iCursor = 0;
            // iCursor is set to 0 just above, so the buttons restart at page 1 even when
            // iCurrentDisplayedPage points at a later page.
            RefreshDisplay();
        }

        /// <summary>
        /// Adds one service row to the full collection and, if it passes every active column
        /// filter, to the visible collection, then rebuilds all four column menus.
        /// RefreshReportingPage calls this once per row right after Clear has emptied the filter
        /// queue, so during a reload every row lands in both collections.
        /// </summary>
        public void AddExecutedWorkflow(string guid, string name, string version, string timestamp, string execBy, DateTime execAt, TimeSpan duration, string status, string details, string dbaseEntryID, int timestampId, bool hasPersistence = false)
        {
            // Splitting on spaces keeps only the last word of the status. Example: "X Y" becomes
            // "Y", and a single word such as "Completed" is unchanged.
            string[] statusParts = status.Split(' ');          // will separate last state from possible Persistence marker
            // String.Split on a non-null string returns at least one element, so this branch and
            // the non-null check below always pass for such input.
            if (statusParts.Count() > 0)
            {
                string lastPart = statusParts.LastOrDefault();
                if (lastPart != null)
                {
                    // here in any case last state is being set, done because of persistence handling
                    status = lastPart;
                }
            }

            // Bullet is derived the same way as status. Because status now has no spaces, both
            // hold the same word. DbaseEntryID receives whatever the caller passes, which
            // RefreshReportingPage sets to the GUID.
            ExecutedWorkflow newExeWorkflow = new ExecutedWorkflow { Workflow = name, Version = version, Timestamp = timestamp, ExecBy = execBy, ExecAt = execAt, Duration = duration, Status = status, Details = details, DbaseEntryID = dbaseEntryID, Bullet = (status.Split(' ')).Last(), Guid = guid, TimestampId = timestampId, Persisted = hasPersistence };
            oclvwExecutedWF.Add(newExeWorkflow);

            if (ExecutedWorkflowFulfillsFilter(newExeWorkflow) == true)
            {
                visible_oclvwExecutedWF.Add(newExeWorkflow);
            }
            // Rebuilding on every add makes the menu work grow with the number of rows already
            // loaded.
            BuildExecutedWfFilterContextMenus();
        }

        //check if a new ExecutedWorkflow Object that is added to the observable collection matches the current active filters
        private bool ExecutedWorkflowFulfillsFilter(ExecutedWorkflow addedWorkflow)
        {
            // Starts true and is only ever set to false, so the result is the AND of all terms. An
            // empty queue accepts everything.
            bool addToVisibleObservableCollection = true;
            foreach (ExecutedWfFilter filterTerm in filterQueueExecutedWf)
            {
                // String columns compare with String.CompareTo, a culture-sensitive comparison
                // where 0 means equal. ExecAt and Duration unbox the filter value, which comes
                // from a menu item Header holding a DateTime or TimeSpan, and require exact
                // equality.
                switch (filterTerm.column)
                {
                    case ExecutedWfColumns.WorkflowName:
                        if (addedWorkflow.Workflow.CompareTo(filterTerm.filterValue as string) != 0)
                        {
                            addToVisibleObservableCollection = false;
                        }
                        break;
                    case ExecutedWfColumns.ExecBy:
                        if (addedWorkflow.ExecBy.CompareTo(filterTerm.filterValue as string) != 0)
                        {
                            addToVisibleObservableCollection = false;
                        }
                        break;
                    case ExecutedWfColumns.ExecAt:
                        if (addedWorkflow.ExecAt.CompareTo((DateTime)filterTerm.filterValue) != 0)
                        {
                            addToVisibleObservableCollection = false;
                        }
                        break;
                    case ExecutedWfColumns.Duration:
                        if (addedWorkflow.Duration.CompareTo((TimeSpan)filterTerm.filterValue) != 0)
                        {
                            addToVisibleObservableCollection = false;
                        }
                        break;
                    default:
                        break;
                }
            }
            return addToVisibleObservableCollection;
        }

        //(re)load filter context menus for Exec Workflow table
        private void BuildExecutedWfFilterContextMenus()
        {
            // Every menu starts from just its "Clear Filter" item and a separator before values
            // are added.
            ClearExecutedWfContextMenus();

            //determine which observable list needs to be searched for menuitem entries:
            //if there are filter terms in the filter queue, the visible observable collection needs to be queried, so that menu items only list visible workflows
            //if there are no filter terms in the filter queue, the hidden observable collection needs to be queried, as the visible observable collecion might be empty and leave the context menues without new items
            ObservableCollection<ExecutedWorkflow> sourceObservableCollection;

            //fill context menus
            foreach (ExecutedWorkflow execWorkflow in this.oclvwExecutedWF)
            {
                //check if the workflow parameters fulfill the filter terms before all those preceding the current loop index
                for (int i = 0; i < this.filterQueueExecutedWf.Count; i++)
                {
                    // Compares the row against terms 0 to i−1 only. A row that fails any earlier
                    // term contributes nothing to the menu of term i.
                    bool precedingFilterTerms = true;
                    for (int j = 0; j < i; j++)
                    {
                        // Same comparison rules as ExecutedWorkflowFulfillsFilter, applied to the
                        // terms before position i.
                        switch (this.filterQueueExecutedWf[j].column)
                        {
                            case ExecutedWfColumns.WorkflowName:
                                if (!(execWorkflow.Workflow.CompareTo((this.filterQueueExecutedWf[j].filterValue as string)) == 0))
                                {
                                    precedingFilterTerms = false;
                                }
                                break;
                            case ExecutedWfColumns.ExecBy:
                                if (!(execWorkflow.ExecBy.CompareTo((this.filterQueueExecutedWf[j].filterValue as string)) == 0))
                                {
                                    precedingFilterTerms = false;
                                }
                                break;
                            case ExecutedWfColumns.ExecAt:
                                if (!(execWorkflow.ExecAt.CompareTo((DateTime)(this.filterQueueExecutedWf[j].filterValue)) == 0))
                                {
                                    precedingFilterTerms = false;
                                }
                                break;
                            case ExecutedWfColumns.Duration:
                                if (!(execWorkflow.Duration.CompareTo((TimeSpan)(this.filterQueueExecutedWf[j].filterValue)) == 0))
                                {
                                    precedingFilterTerms = false;
                                }
                                break;
                            default:
                                break;
                        }
                    }

                    if (precedingFilterTerms == true)
                    {
                        // Adds the row's value for column i to that column's menu. String values
                        // already present as a header are not added again; the "Clear Filter" item
                        // is also compared, and separators are skipped by the MenuItem check.
                        switch (this.filterQueueExecutedWf[i].column)
                        {
                            case ExecutedWfColumns.WorkflowName:
                                bool contextMenuItemMatch1 = false;
                                for (int j = 0; j < this.ctxtMnuExecutedWfWFName.Items.Count; j++)
                                {
                                    if (this.ctxtMnuExecutedWfWFName.Items[j] is MenuItem)
                                    {
                                        if (((this.ctxtMnuExecutedWfWFName.Items[j] as MenuItem).Header as string).CompareTo(execWorkflow.Workflow) == 0)
                                        {
                                            contextMenuItemMatch1 = true;
                                            break;
                                        }
                                    }
                                }
                                if (contextMenuItemMatch1 == false)
                                {
                                    // Each new value item calls the matching filter handler, which
                                    // reads the clicked value back from Header.
                                    MenuItem newWfNameFilter = new MenuItem();
                                    newWfNameFilter.Header = execWorkflow.Workflow;
                                    newWfNameFilter.Click += new RoutedEventHandler(execWf_WfnameFilter);
                                    this.ctxtMnuExecutedWfWFName.Items.Add(newWfNameFilter);
                                }
                                break;
                            case ExecutedWfColumns.ExecBy:
                                bool contextMenuItemMatch2 = false;
                                for (int j = 0; j < this.ctxtMnuExecutedWfExecBy.Items.Count; j++)
                                {
                                    if (this.ctxtMnuExecutedWfExecBy.Items[j] is MenuItem)
                                    {
                                        if (((this.ctxtMnuExecutedWfExecBy.Items[j] as MenuItem).Header as string).CompareTo(execWorkflow.ExecBy) == 0)
                                        {
                                            contextMenuItemMatch2 = true;
                                            break;
                                        }
                                    }
                                }
                                if (contextMenuItemMatch2 == false)
                                {
                                    MenuItem newExecByFilter = new MenuItem();
                                    newExecByFilter.Header = execWorkflow.ExecBy;
                                    newExecByFilter.Click += new RoutedEventHandler(execWF_ExecByFilter);
                                    this.ctxtMnuExecutedWfExecBy.Items.Add(newExecByFilter);
                                }
                                break;
                            case ExecutedWfColumns.ExecAt:
                                bool contextMenuItemMatch3 = false;
                                for (int j = 0; j < this.ctxtMnuExecutedWfExecAt.Items.Count; j++)
                                {
                                    DateTime execAt;
                                    if (this.ctxtMnuExecutedWfExecAt.Items[j] is MenuItem)
                                    {
                                        // Only headers that read as strings and parse as a
                                        // DateTime can match here.
                                        if (DateTime.TryParse(((this.ctxtMnuExecutedWfExecAt.Items[j] as MenuItem).Header as string), out execAt))
                                        {
                                            if (execAt.CompareTo(execWorkflow.ExecAt) == 0)
                                            {
                                                contextMenuItemMatch3 = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (contextMenuItemMatch3 == false)
                                {
                                    MenuItem newExecAtFilter = new MenuItem();
                                    // The header stores the DateTime itself, which
                                    // execWF_ExecAtFilter later passes on as the filter value and
                                    // ExecutedWorkflowFulfillsFilter unboxes.
                                    newExecAtFilter.Header = execWorkflow.ExecAt;
                                    newExecAtFilter.Click += new RoutedEventHandler(execWF_ExecAtFilter);
                                    this.ctxtMnuExecutedWfExecAt.Items.Add(newExecAtFilter);
                                }
                                break;
                            case ExecutedWfColumns.Duration:
                                bool contextMenuItemMatch4 = false;
                                for (int j = 0; j < this.ctxtMnuExecutedWfDuration.Items.Count; j++)
                                {
                                    TimeSpan duration;
                                    if (this.ctxtMnuExecutedWfDuration.Items[j] is MenuItem)
                                    {
                                        // Only headers that read as strings and parse as a
                                        // TimeSpan can match here.
                                        if (TimeSpan.TryParse(((this.ctxtMnuExecutedWfDuration.Items[j] as MenuItem).Header as string), out duration))
                                        {
                                            if (duration.CompareTo(execWorkflow.Duration) == 0)
                                            {
                                                contextMenuItemMatch4 = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (contextMenuItemMatch4 == false)
                                {
                                    MenuItem newExecDurationFilter = new MenuItem();
                                    // The header stores the TimeSpan itself, which
                                    // ExecutedWorkflowFulfillsFilter unboxes as a filter value.
                                    newExecDurationFilter.Header = execWorkflow.Duration;
                                    newExecDurationFilter.Click += new RoutedEventHandler(execWF_DurationFilter);
                                    this.ctxtMnuExecutedWfDuration.Items.Add(newExecDurationFilter);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            // With no filters, the full collection is used. The visible collection may be stale or
            // empty then, because mnuItemExecWFClearFilter_Click binds the full collection without
            // refilling it.
            if (this.filterQueueExecutedWf.Count == 0)
            {
                sourceObservableCollection = this.oclvwExecutedWF;
            }
            else
            {
                sourceObservableCollection = this.visible_oclvwExecutedWF;
            }

            // Walks every value of ExecutedWfColumns. Values other than the four handled columns
            // fall through to default.
            Array existingEnumValues = Enum.GetValues(typeof(ExecutedWfColumns));
            foreach (ExecutedWorkflow execWorkflow in sourceObservableCollection)
            {
                foreach (int i in existingEnumValues)
                {
                    // Despite its name, this becomes true when the column already has a filter
                    // term. Such columns were handled by the first pass, so the switch below runs
                    // only for columns without a term.
                    bool unfilteredColumn = false;
                    foreach (ExecutedWfFilter filterTerm in this.filterQueueExecutedWf)
                    {
                        if ((int)filterTerm.column == i)
                        {
                            unfilteredColumn = true;
                            break;
                        }
                    }

                    if (unfilteredColumn == false)
                    {
                        switch ((ExecutedWfColumns)i)
                        {
                            case ExecutedWfColumns.WorkflowName:
                                bool contextMenuItemMatch1 = false;
                                for (int j = 0; j < this.ctxtMnuExecutedWfWFName.Items.Count; j++)
                                {
                                    if (this.ctxtMnuExecutedWfWFName.Items[j] is MenuItem)
                                    {
                                        if (((this.ctxtMnuExecutedWfWFName.Items[j] as MenuItem).Header as string).CompareTo(execWorkflow.Workflow) == 0)
                                        {
                                            contextMenuItemMatch1 = true;
                                            break;
                                        }
                                    }
                                }
                                if (contextMenuItemMatch1 == false)
                                {
                                    MenuItem newWfNameFilter = new MenuItem();
                                    newWfNameFilter.Header = execWorkflow.Workflow;
                                    newWfNameFilter.Click += new RoutedEventHandler(execWf_WfnameFilter);
                                    this.ctxtMnuExecutedWfWFName.Items.Add(newWfNameFilter);
                                }
                                break;
                            case ExecutedWfColumns.ExecBy:
                                bool contextMenuItemMatch2 = false;
                                for (int j = 0; j < this.ctxtMnuExecutedWfExecBy.Items.Count; j++)
                                {
                                    if (this.ctxtMnuExecutedWfExecBy.Items[j] is MenuItem)
                                    {
                                        if (((this.ctxtMnuExecutedWfExecBy.Items[j] as MenuItem).Header as string).CompareTo(execWorkflow.ExecBy) == 0)
                                        {
                                            contextMenuItemMatch2 = true;
                                            break;
                                        }
                                    }
                                }
                                if (contextMenuItemMatch2 == false)
                                {
                                    MenuItem newExecByFilter = new MenuItem();
                                    newExecByFilter.Header = execWorkflow.ExecBy;
                                    newExecByFilter.Click += new RoutedEventHandler(execWF_ExecByFilter);
                                    this.ctxtMnuExecutedWfExecBy.Items.Add(newExecByFilter);
                                }
                                break;
                            case ExecutedWfColumns.ExecAt:
                                bool contextMenuItemMatch3 = false;
                                for (int j = 0; j < this.ctxtMnuExecutedWfExecAt.Items.Count; j++)
                                {
                                    DateTime execAt;
                                    if (this.ctxtMnuExecutedWfExecAt.Items[j] is MenuItem)
                                    {
                                        if (DateTime.TryParse(((this.ctxtMnuExecutedWfExecAt.Items[j] as MenuItem).Header as string), out execAt))
                                        {
                                            if (execAt.CompareTo(execWorkflow.ExecAt) == 0)
                                            {
                                                contextMenuItemMatch3 = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (contextMenuItemMatch3 == false)
                                {
                                    MenuItem newExecAtFilter = new MenuItem();
                                    newExecAtFilter.Header = execWorkflow.ExecAt;
                                    newExecAtFilter.Click += new RoutedEventHandler(execWF_ExecAtFilter);
                                    this.ctxtMnuExecutedWfExecAt.Items.Add(newExecAtFilter);
                                }
                                break;
                            case ExecutedWfColumns.Duration:
                                bool contextMenuItemMatch4 = false;
                                for (int j = 0; j < this.ctxtMnuExecutedWfDuration.Items.Count; j++)
                                {
                                    TimeSpan duration;
                                    if (this.ctxtMnuExecutedWfDuration.Items[j] is MenuItem)
                                    {
                                        if (TimeSpan.TryParse(((this.ctxtMnuExecutedWfDuration.Items[j] as MenuItem).Header as string), out duration))
                                        {
                                            if (duration.CompareTo(execWorkflow.Duration) == 0)
                                            {
                                                contextMenuItemMatch4 = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (contextMenuItemMatch4 == false)
                                {
                                    MenuItem newExecDurationFilter = new MenuItem();
                                    newExecDurationFilter.Header = execWorkflow.Duration;
                                    newExecDurationFilter.Click += new RoutedEventHandler(execWF_DurationFilter);
                                    this.ctxtMnuExecutedWfDuration.Items.Add(newExecDurationFilter);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

        }

        // clears all context menus except the "clear active filter" menu item in the first place and its following separator then both get (re)added
        // to the end of the context menus if filters got applied etc.
        void ClearExecutedWfContextMenus()
        {
            // For each column, empties its menu and re-adds a "Clear Filter" item followed by a
            // separator. The item's Name is what mnuItemExecWFClearFilter_Click compares to tell
            // which column's filter to drop, so the names here and there must match exactly.
            Array enumValues = Enum.GetValues(typeof(ExecutedWfColumns));
            foreach (int i in enumValues)
            {
                switch ((ExecutedWfColumns)i)
                {
                    case ExecutedWfColumns.WorkflowName:
                        // Items.Clear also removes any items declared for this menu in the XAML,
                        // including items whose headers TranslateReporting set.
                        this.ctxtMnuExecutedWfWFName.Items.Clear();
                        MenuItem clearFilterSource1 = new MenuItem();
                        clearFilterSource1.Name = "mnuItemExecWFWfNameClearFilter";
                        clearFilterSource1.Header = "Clear Filter";
                        clearFilterSource1.Click += new RoutedEventHandler(mnuItemExecWFClearFilter_Click);
                        this.ctxtMnuExecutedWfWFName.Items.Add(clearFilterSource1);
                        this.ctxtMnuExecutedWfWFName.Items.Add(new Separator());
                        break;
                    case ExecutedWfColumns.ExecBy:
                        this.ctxtMnuExecutedWfExecBy.Items.Clear();
                        MenuItem clearFilterSource2 = new MenuItem();
                        clearFilterSource2.Name = "mnuItemExecWFExecByClearFilter";
                        clearFilterSource2.Header = "Clear Filter";
                        clearFilterSource2.Click += new RoutedEventHandler(mnuItemExecWFClearFilter_Click);
                        this.ctxtMnuExecutedWfExecBy.Items.Add(clearFilterSource2);
                        this.ctxtMnuExecutedWfExecBy.Items.Add(new Separator());
                        break;
                    case ExecutedWfColumns.ExecAt:
                        this.ctxtMnuExecutedWfExecAt.Items.Clear();
                        MenuItem clearFilterSource3 = new MenuItem();
                        clearFilterSource3.Name = "mnuItemExecWFExecAtClearFilter";
                        clearFilterSource3.Header = "Clear Filter";
                        clearFilterSource3.Click += new RoutedEventHandler(mnuItemExecWFClearFilter_Click);
                        this.ctxtMnuExecutedWfExecAt.Items.Add(clearFilterSource3);
                        this.ctxtMnuExecutedWfExecAt.Items.Add(new Separator());
                        break;
                    case ExecutedWfColumns.Duration:
                        this.ctxtMnuExecutedWfDuration.Items.Clear();
                        MenuItem clearFilterSource4 = new MenuItem();
                        clearFilterSource4.Name = "mnuItemExecWFDurationClearFilter";
                        clearFilterSource4.Header = "Clear Filter";
                        clearFilterSource4.Click += new RoutedEventHandler(mnuItemExecWFClearFilter_Click);
                        this.ctxtMnuExecutedWfDuration.Items.Add(clearFilterSource4);
                        this.ctxtMnuExecutedWfDuration.Items.Add(new Separator());
                        break;
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Applies the clicked workflow name as that column's filter, rebuilds the visible rows and
        /// menus, and marks the column header as filtered.
        /// </summary>
        private void execWf_WfnameFilter(object sender, RoutedEventArgs e)
        {
            bool existing_WF_NameFilter = false;
            for (int i = 0; i < this.filterQueueExecutedWf.Count; i++)
            {
                // If a name term already exists, the new term is inserted at the same index and
                // the old one, now at i+1, is removed. The term keeps its position in the queue,
                // which the menu cascade in BuildExecutedWfFilterContextMenus depends on. The
                // queue therefore never holds two terms for one column.
                if ((int)this.filterQueueExecutedWf[i].column == (int)ExecutedWfColumns.WorkflowName)
                {
                    ExecutedWfFilter wfNameFilter = new ExecutedWfFilter(ExecutedWfColumns.WorkflowName, (sender as MenuItem).Header);
                    this.filterQueueExecutedWf.Insert(i, wfNameFilter);
                    this.filterQueueExecutedWf.RemoveAt(i + 1);
                    existing_WF_NameFilter = true;
                    break;
                }
            }
            if (existing_WF_NameFilter == false)
            {
                ExecutedWfFilter wfNameFilter = new ExecutedWfFilter(ExecutedWfColumns.WorkflowName, (sender as MenuItem).Header);
                this.filterQueueExecutedWf.Add(wfNameFilter);
            }
            // The visible set is recomputed from the full page, not narrowed from the previous
            // visible set, so replacing a term can widen the result again.
            visible_oclvwExecutedWF.Clear();
            foreach (ExecutedWorkflow execWorkflow in oclvwExecutedWF)
            {
                if (ExecutedWorkflowFulfillsFilter(execWorkflow) == true)
                {
                    visible_oclvwExecutedWF.Add(execWorkflow);
                }
            }
            // From here on the list shows the filtered collection until every filter is cleared.
            this.lvwExecutedWF.ItemsSource = visible_oclvwExecutedWF;
            BuildExecutedWfFilterContextMenus();

            // Loading the dictionary on each call makes the template lookups below find their
            // keys.
            rd.Source = new Uri("pack://application:,,,/Administrator;component/Resources/DashboardHeaderTemplates.xaml");
            // An unsorted, unfiltered column has no template and gets the plain filtered marker. A
            // column that is the current sort column gets the arrow-plus-filter variant matching
            // _lastExecutedDirection. A column with a template that is not the sort column already
            // shows a filter marker and is left as it is.
            if (this.clmnHdrExecWFName.Column.HeaderTemplate == null)
            {
                this.clmnHdrExecWFName.Column.HeaderTemplate = (rd["HeaderTemplateFiltered"] as DataTemplate);
            }
            else
            {
                if (_lastExecutedHeaderClicked == clmnHdrExecWFName)
                {
                    if (_lastExecutedDirection == ListSortDirection.Ascending)
                    {
                        this.clmnHdrExecWFName.Column.HeaderTemplate = (rd["HeaderTemplateArrowUpFiltered"] as DataTemplate);
                    }
                    else
                    {
                        this.clmnHdrExecWFName.Column.HeaderTemplate = (rd["HeaderTemplateArrowDownFiltered"] as DataTemplate);
                    }
                }
            }
        }

        /// <summary>
        /// Same replace-or-append, recompute, rebuild and header-marking steps as the name filter,
        /// for the ExecBy column and its header.
        /// </summary>
        private void execWF_ExecByFilter(object sender, RoutedEventArgs e)
        {
            bool existing_WF_ExecByFilter = false;
            for (int i = 0; i < this.filterQueueExecutedWf.Count; i++)
            {
                if (this.filterQueueExecutedWf[i].column == ExecutedWfColumns.ExecBy)
                {
                    ExecutedWfFilter wfNameFilter = new ExecutedWfFilter(ExecutedWfColumns.ExecBy, (sender as MenuItem).Header);
                    this.filterQueueExecutedWf.Insert(i, wfNameFilter);
                    this.filterQueueExecutedWf.RemoveAt(i + 1);
                    existing_WF_ExecByFilter = true;
                    break;
                }
            }
            if (existing_WF_ExecByFilter == false)
            {
                ExecutedWfFilter wfNameFilter = new ExecutedWfFilter(ExecutedWfColumns.ExecBy, (sender as MenuItem).Header);
                this.filterQueueExecutedWf.Add(wfNameFilter);
            }
            visible_oclvwExecutedWF.Clear();
            foreach (ExecutedWorkflow execWorkflow in oclvwExecutedWF)
            {
                if (ExecutedWorkflowFulfillsFilter(execWorkflow) == true)
                {
                    visible_oclvwExecutedWF.Add(execWorkflow);
                }
            }
            this.lvwExecutedWF.ItemsSource = visible_oclvwExecutedWF;
            BuildExecutedWfFilterContextMenus();

            rd.Source = new Uri("pack://application:,,,/Administrator;component/Resources/DashboardHeaderTemplates.xaml");
            if (this.clmnHdrExecExecBy.Column.HeaderTemplate == null)
            {
                this.clmnHdrExecExecBy.Column.HeaderTemplate = (rd["HeaderTemplateFiltered"] as DataTemplate);
            }
            else
            {
                if (_lastExecutedHeaderClicked == clmnHdrExecExecBy)
                {
                    if (_lastExecutedDirection == ListSortDirection.Ascending)
                    {
                        this.clmnHdrExecExecBy.Column.HeaderTemplate = (rd["HeaderTemplateArrowUpFiltered"] as DataTemplate);
                    }
                    else
                    {
                        this.clmnHdrExecExecBy.Column.HeaderTemplate = (rd["HeaderTemplateArrowDownFiltered"] as DataTemplate);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps for ExecAt. The menu item Header is a DateTime, and it becomes the filter
        /// value that ExecutedWorkflowFulfillsFilter unboxes.
        /// </summary>
        private void execWF_ExecAtFilter(object sender, RoutedEventArgs e)
        {
            bool existing_WF_ExecAtFilter = false;
            for (int i = 0; i < this.filterQueueExecutedWf.Count; i++)
            {
                if (this.filterQueueExecutedWf[i].column == ExecutedWfColumns.ExecAt)
                {
                    ExecutedWfFilter execAtFilter = new ExecutedWfFilter(ExecutedWfColumns.ExecAt, (sender as MenuItem).Header);
                    this.filterQueueExecutedWf.Insert(i, execAtFilter);
                    this.filterQueueExecutedWf.RemoveAt(i + 1);
                    existing_WF_ExecAtFilter = true;
                    break;
                }
            }
            if (existing_WF_ExecAtFilter == false)
            {
                ExecutedWfFilter execAtFilter = new ExecutedWfFilter(ExecutedWfColumns.ExecAt, (sender as MenuItem).Header);
                this.filterQueueExecutedWf.Add(execAtFilter);
            }
            visible_oclvwExecutedWF.Clear();
            foreach (ExecutedWorkflow execWorkflow in oclvwExecutedWF)
            {
                if (ExecutedWorkflowFulfillsFilter(execWorkflow) == true)
                {
                    visible_oclvwExecutedWF.Add(execWorkflow);
                }
            }
            this.lvwExecutedWF.ItemsSource = visible_oclvwExecutedWF;
            BuildExecutedWfFilterContextMenus();

            rd.Source = new Uri("pack://application:,,,/Administrator;component/Resources/DashboardHeaderTemplates.xaml");
            if (this.clmnHdrExecAt.Column.HeaderTemplate == null)
            {
                this.clmnHdrExecAt.Column.HeaderTemplate = (rd["HeaderTemplateFiltered"] as DataTemplate);
            }
            else
            {
                if (_lastExecutedHeaderClicked == clmnHdrExecAt)
                {
                    if (_lastExecutedDirection == ListSortDirection.Ascending)
                    {
                        this.clmnHdrExecAt.Column.HeaderTemplate = (rd["HeaderTemplateArrowUpFiltered"] as DataTemplate);
                    }
                    else
                    {
                        this.clmnHdrExecAt.Column.HeaderTemplate = (rd["HeaderTemplateArrowDownFiltered"] as DataTemplate);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps for Duration. The menu item Header is a TimeSpan, and it becomes the filter
        /// value.
        /// </summary>
        private void execWF_DurationFilter(object sender, RoutedEventArgs e)
        {
            bool existing_WF_DurationFilter = false;
            for (int i = 0; i < this.filterQueueExecutedWf.Count; i++)
            {
                if (this.filterQueueExecutedWf[i].column == ExecutedWfColumns.Duration)
                {
                    ExecutedWfFilter durationFilter = new ExecutedWfFilter(ExecutedWfColumns.Duration, (sender as MenuItem).Header);
                    this.filterQueueExecutedWf.Insert(i, durationFilter);
                    this.filterQueueExecutedWf.RemoveAt(i + 1);
                    existing_WF_DurationFilter = true;
                    break;
                }
            }
            if (existing_WF_DurationFilter == false)
            {
                ExecutedWfFilter durationFilter = new ExecutedWfFilter(ExecutedWfColumns.Duration, (sender as MenuItem).Header);
                this.filterQueueExecutedWf.Add(durationFilter);
            }
            visible_oclvwExecutedWF.Clear();
            foreach (ExecutedWorkflow execWorkflow in oclvwExecutedWF)
            {
                if (ExecutedWorkflowFulfillsFilter(execWorkflow) == true)
                {
                    visible_oclvwExecutedWF.Add(execWorkflow);
                }
            }
            this.lvwExecutedWF.ItemsSource = visible_oclvwExecutedWF;
            BuildExecutedWfFilterContextMenus();

            rd.Source = new Uri("pack://application:,,,/Administrator;component/Resources/DashboardHeaderTemplates.xaml");
            if (this.clmnHdrDuration.Column.HeaderTemplate == null)
            {
                this.clmnHdrDuration.Column.HeaderTemplate = (rd["HeaderTemplateFiltered"] as DataTemplate);
            }
            else
            {
                if (_lastExecutedHeaderClicked == clmnHdrDuration)
                {
                    if (_lastExecutedDirection == ListSortDirection.Ascending)
                    {
                        this.clmnHdrDuration.Column.HeaderTemplate = (rd["HeaderTemplateArrowUpFiltered"] as DataTemplate);
                    }
                    else
                    {
                        this.clmnHdrDuration.Column.HeaderTemplate = (rd["HeaderTemplateArrowDownFiltered"] as DataTemplate);
                    }
                }
            }
        }

        // we can differentiate which context menu has sent this click event, we use the "name" property of the MenuItem to find it back
        private void mnuItemExecWFClearFilter_Click(object sender, RoutedEventArgs e)
        {
            // The Name values are those given in ClearExecutedWfContextMenus. A clicked item with
            // any other name changes no term, but the rows are still re-evaluated below.
            if ((sender as MenuItem).Name.CompareTo("mnuItemExecWFWfNameClearFilter") == 0)
            {
                // Removes the column's term. The sort column goes back to a plain arrow for the
                // current direction and any other column to no template. rd has already been
                // loaded by the filter handler that added the term.
                for (int i = 0; i < this.filterQueueExecutedWf.Count; i++)
                {
                    if (this.filterQueueExecutedWf[i].column == ExecutedWfColumns.WorkflowName)
                    {
                        this.filterQueueExecutedWf.RemoveAt(i);
                        if (_lastExecutedHeaderClicked == clmnHdrExecWFName)
                        {
                            if (_lastExecutedDirection == ListSortDirection.Ascending)
                            {
                                this.clmnHdrExecWFName.Column.HeaderTemplate = (rd["HeaderTemplateArrowUp"] as DataTemplate);
                            }
                            else
                            {
                                this.clmnHdrExecWFName.Column.HeaderTemplate = (rd["HeaderTemplateArrowDown"] as DataTemplate);
                            }
                        }
                        else
                        {
                            this.clmnHdrExecWFName.Column.HeaderTemplate = null;
                        }
                    }
                }
            }
            else if ((sender as MenuItem).Name.CompareTo("mnuItemExecWFExecByClearFilter") == 0)
            {
                for (int i = 0; i < this.filterQueueExecutedWf.Count; i++)
                {
                    if (this.filterQueueExecutedWf[i].column == ExecutedWfColumns.ExecBy)
                    {
                        this.filterQueueExecutedWf.RemoveAt(i);
                        if (_lastExecutedHeaderClicked == clmnHdrExecExecBy)
                        {
                            if (_lastExecutedDirection == ListSortDirection.Ascending)
                            {
                                this.clmnHdrExecExecBy.Column.HeaderTemplate = (rd["HeaderTemplateArrowUp"] as DataTemplate);
                            }
                            else
                            {
                                this.clmnHdrExecExecBy.Column.HeaderTemplate = (rd["HeaderTemplateArrowDown"] as DataTemplate);
                            }
                        }
                        else
                        {
                            this.clmnHdrExecExecBy.Column.HeaderTemplate = null;
                        }
                    }
                }
            }
            else if ((sender as MenuItem).Name.CompareTo("mnuItemExecWFExecAtClearFilter") == 0)
            {
                for (int i = 0; i < this.filterQueueExecutedWf.Count; i++)
                {
                    if (this.filterQueueExecutedWf[i].column == ExecutedWfColumns.ExecAt)
                    {
                        this.filterQueueExecutedWf.RemoveAt(i);
                        if (_lastExecutedHeaderClicked == clmnHdrExecAt)
                        {
                            if (_lastExecutedDirection == ListSortDirection.Ascending)
                            {
                                this.clmnHdrExecAt.Column.HeaderTemplate = (rd["HeaderTemplateArrowUp"] as DataTemplate);
                            }
                            else
                            {
                                this.clmnHdrExecAt.Column.HeaderTemplate = (rd["HeaderTemplateArrowDown"] as DataTemplate);
                            }
                        }
                        else
                        {
                            this.clmnHdrExecAt.Column.HeaderTemplate = null;
                        }
                    }
                }
            }
            else if ((sender as MenuItem).Name.CompareTo("mnuItemExecWFDurationClearFilter") == 0)
            {
                for (int i = 0; i < this.filterQueueExecutedWf.Count; i++)
                {
                    if (this.filterQueueExecutedWf[i].column == ExecutedWfColumns.Duration)
                    {
                        this.filterQueueExecutedWf.RemoveAt(i);
                        if (_lastExecutedHeaderClicked == clmnHdrDuration)
                        {
                            if (_lastExecutedDirection == ListSortDirection.Ascending)
                            {
                                this.clmnHdrDuration.Column.HeaderTemplate = (rd["HeaderTemplateArrowUp"] as DataTemplate);
                            }
                            else
                            {
                                this.clmnHdrDuration.Column.HeaderTemplate = (rd["HeaderTemplateArrowDown"] as DataTemplate);
                            }
                        }
                        else
                        {
                            this.clmnHdrDuration.Column.HeaderTemplate = null;
                        }
                    }
                }
            }

            // With no terms left, the full collection is bound directly and the visible collection
            // is left untouched.
            if (this.filterQueueExecutedWf.Count == 0)
            {
                this.lvwExecutedWF.ItemsSource = this.oclvwExecutedWF;
                BuildExecutedWfFilterContextMenus();
            }
            else
            {
                // With other terms still active, the visible rows are recomputed from the full
                // page against the remaining terms.
                visible_oclvwExecutedWF.Clear();
                foreach (ExecutedWorkflow execWorkflow in oclvwExecutedWF)
                {
                    if (ExecutedWorkflowFulfillsFilter(execWorkflow) == true)
                    {
                        visible_oclvwExecutedWF.Add(execWorkflow);
                    }
                }
                this.lvwExecutedWF.ItemsSource = visible_oclvwExecutedWF;
                BuildExecutedWfFilterContextMenus();
            }
        }

        /// <summary>
        /// True when any term in the queue targets the given column. Used to choose filtered or
        /// plain header templates.
        /// </summary>
        bool IsFiltered(ExecutedWfColumns column)
        {
            foreach (ExecutedWfFilter filter in this.filterQueueExecutedWf)
            {
                if (filter.column == column)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps one of the four sortable headers to its column. Any other header counts as
        /// unfiltered.
        /// </summary>
        bool IsExecutedWFColumnFiltered(GridViewColumnHeader colHdr)
        {
            if (colHdr == clmnHdrExecAt)
            {
                return IsFiltered(ExecutedWfColumns.ExecAt);
            }
            else if (colHdr == clmnHdrExecExecBy)
            {
                return IsFiltered(ExecutedWfColumns.ExecBy);
            }
            else if (colHdr == clmnHdrExecWFName)
            {
                return IsFiltered(ExecutedWfColumns.WorkflowName);
            }
            else if (colHdr == clmnHdrDuration)
            {
                return IsFiltered(ExecutedWfColumns.Duration);
            }

            return false;
        }

        /// <summary>
        /// Every row of the current service page, in arrival order. Bound to the list whenever no
        /// column filter is active, and read by report generation.
        /// </summary>
        ObservableCollection<ExecutedWorkflow> oclvwExecutedWF = new ObservableCollection<ExecutedWorkflow>();
        /// <summary>
        /// Subset of the full collection matching all filter terms. Bound to the list while at
        /// least one term exists.
        /// </summary>
        ObservableCollection<ExecutedWorkflow> visible_oclvwExecutedWF = new ObservableCollection<ExecutedWorkflow>();
        /// <summary>
        /// Only ExecutedWF is handled by Clear. The other values reach no case there.
        /// </summary>
        public enum Tables { ExecutedWF, ScheduledWF, TopExecWF, TopActiveUsers };

        /// <summary>
        /// Ordered list of column filters with at most one per column. Order matters because each
        /// term's menu is built from rows passing the terms before it.
        /// </summary>
        List<ExecutedWfFilter> filterQueueExecutedWf = new List<ExecutedWfFilter>();
        /// <summary>
        /// Header last used for sorting and its direction. The header and filter handlers use them
        /// to choose arrow templates and to toggle the direction on a repeated click.
        /// </summary>
        GridViewColumnHeader _lastExecutedHeaderClicked;
        ListSortDirection _lastExecutedDirection;
        /// <summary>
        /// Shared template dictionary. It is empty until a header-click or filter handler assigns
        /// its Source, and lookups before that yield null.
        /// </summary>
        ResourceDictionary rd = new ResourceDictionary();

        /// <summary>
        /// For ExecutedWF, empties both collections and the filter queue, rebinds the full
        /// collection and resets the menus to their "Clear Filter" items. Every server reload
        /// therefore drops the local column filters.
        /// </summary>
        public void Clear(Tables table)
        {
            switch (table)
            {
                case Tables.ExecutedWF:
                    oclvwExecutedWF.Clear();
                    this.visible_oclvwExecutedWF.Clear();
                    this.filterQueueExecutedWf.Clear();
                    lvwExecutedWF.ItemsSource = oclvwExecutedWF;
                    ClearExecutedWfContextMenus();
                    break;
            }
        }

        private void DetailsHyperlink_Click(object sender, RoutedEventArgs e)
        {
            // The hyperlink's Tag is expected to hold the execution GUID, which the tracking
            // dialog is opened with.
            string guid = ((System.Windows.Documents.Hyperlink)sender).Tag.ToString();

            // The tracking dialog is shown non-modally. Any exception while building or showing it
            // is logged with the GUID and not rethrown.
            try
            {
                dlgTrackingDataPaged dlgTrackingData = new dlgTrackingDataPaged(guid);
                dlgTrackingData.Show();
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "Administrator: DetailsHyperlink_Click : " + guid);
            }
        }


        /// <summary>
        /// Approval-user id sent to GetWfStatistics. It stays -1 unless btnRefreshStatistics_Click
        /// resolves a user name containing a backslash.
        /// </summary>
        int approvalUserFilter = -1;
        /// <summary>
        /// Page size used both for the service page request and for the page-count arithmetic in
        /// RefreshStatistics.
        /// </summary>
        int iRecPerPage = 30;
        int iDisplayedPages = 4;       //Number of consecutive pages displayed. Not static as pages aren't always 4

        /// <summary>
        /// Name-column header click. A new column starts ascending and a repeated click toggles the
        /// direction. The service sort key is set, the current page is re-fetched and sorted
        /// locally, and the header templates of this and the previously sorted column are updated.
        /// </summary>
        private void clmnHdrExecWFName_Click(object sender, RoutedEventArgs e)
        {
            //workaround
            rd.Source = new Uri("pack://application:,,,/Administrator;component/Resources/DashboardHeaderTemplates.xaml");
            GridViewColumnHeader column = (e.OriginalSource as GridViewColumnHeader);

            // Padding headers fill the space after the last column and are ignored.
            if (column != null && column.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
                if (column != _lastExecutedHeaderClicked)
                {
                    direction = System.ComponentModel.ListSortDirection.Ascending;
                }
                else
                {
                    if (_lastExecutedDirection == ListSortDirection.Ascending)
                    {
                        direction = System.ComponentModel.ListSortDirection.Descending;
                    }
                    else
                    {
                        direction = System.ComponentModel.ListSortDirection.Ascending;
                    }
                }

                if (direction == System.ComponentModel.ListSortDirection.Ascending)
                {
                    ServiceInterface.DashboardSortColumn = ReportingSortColumn.ASCName;
                }
                else
                {
                    ServiceInterface.DashboardSortColumn = ReportingSortColumn.DESCName;
                }

                // RefreshReportingPage runs Clear, so the filter queue and column menus are reset
                // before the IsFiltered checks below, and the full collection is bound when Sort
                // runs.
                this.RefreshReportingPage(false);
                Sort("Workflow", direction, lvwExecutedWF);

                if (direction == ListSortDirection.Ascending)
                {
                    if (IsFiltered(ExecutedWfColumns.WorkflowName) == true)
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowUpFiltered"] as DataTemplate);
                    }
                    else
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowUp"] as DataTemplate);
                    }
                }
                else
                {
                    if (IsFiltered(ExecutedWfColumns.WorkflowName) == true)
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowDownFiltered"] as DataTemplate);
                    }
                    else
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowDown"] as DataTemplate);
                    }
                }
                // The previously sorted header loses its arrow. It keeps a filter marker only if
                // its column is still filtered.
                if (_lastExecutedHeaderClicked != null && _lastExecutedHeaderClicked != column)
                {
                    if (IsExecutedWFColumnFiltered(_lastExecutedHeaderClicked) == true)
                    {
                        _lastExecutedHeaderClicked.Column.HeaderTemplate = (rd["HeaderTemplateFiltered"] as DataTemplate);
                    }
                    else
                    {
                        _lastExecutedHeaderClicked.Column.HeaderTemplate = null;
                    }
                }

                _lastExecutedHeaderClicked = column;
                _lastExecutedDirection = direction;
            }

        }

        /// <summary>
        /// Same toggle, fetch, sort and template steps as the name header, using the ExecBy sort
        /// keys and the ExecBy property.
        /// </summary>
        private void clmnHdrExecExecBy_Click(object sender, RoutedEventArgs e)
        {
            //workaround
            rd.Source = new Uri("pack://application:,,,/Administrator;component/Resources/DashboardHeaderTemplates.xaml");
            GridViewColumnHeader column = (e.OriginalSource as GridViewColumnHeader);

            if (column != null && column.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
                if (column != _lastExecutedHeaderClicked)
                {
                    direction = System.ComponentModel.ListSortDirection.Ascending;
                }
                else
                {
                    if (_lastExecutedDirection == ListSortDirection.Ascending)
                    {
                        direction = System.ComponentModel.ListSortDirection.Descending;
                    }
                    else
                    {
                        direction = System.ComponentModel.ListSortDirection.Ascending;
                    }
                }

                if (direction == System.ComponentModel.ListSortDirection.Ascending)
                {
                    ServiceInterface.DashboardSortColumn = ReportingSortColumn.ASCExecBy;
                }
                else
                {
                    ServiceInterface.DashboardSortColumn = ReportingSortColumn.DESCExecBy;

                }

                this.RefreshReportingPage(false);
                Sort("ExecBy", direction, lvwExecutedWF);

                if (direction == ListSortDirection.Ascending)
                {
                    if (IsFiltered(ExecutedWfColumns.ExecBy) == true)
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowUpFiltered"] as DataTemplate);
                    }
                    else
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowUp"] as DataTemplate);
                    }
                }
                else
                {
                    if (IsFiltered(ExecutedWfColumns.ExecBy) == true)
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowDownFiltered"] as DataTemplate);
                    }
                    else
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowDown"] as DataTemplate);
                    }
                }
                if (_lastExecutedHeaderClicked != null && _lastExecutedHeaderClicked != column)
                {
                    if (IsExecutedWFColumnFiltered(_lastExecutedHeaderClicked) == true)
                    {
                        _lastExecutedHeaderClicked.Column.HeaderTemplate = (rd["HeaderTemplateFiltered"] as DataTemplate);
                    }
                    else
                    {
                        _lastExecutedHeaderClicked.Column.HeaderTemplate = null;
                    }
                }

                _lastExecutedHeaderClicked = column;
                _lastExecutedDirection = direction;
            }

        }

        /// <summary>
        /// Same steps for the ExecAt header. Sort gives ExecAt a custom comparer in addition to the
        /// sort description.
        /// </summary>
        private void clmnHdrExecAt_Click(object sender, RoutedEventArgs e)
        {
            //workaround
            rd.Source = new Uri("pack://application:,,,/Administrator;component/Resources/DashboardHeaderTemplates.xaml");
            GridViewColumnHeader column = (e.OriginalSource as GridViewColumnHeader);

            if (column != null && column.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
                if (column != _lastExecutedHeaderClicked)
                {
                    direction = System.ComponentModel.ListSortDirection.Ascending;
                }
                else
                {
                    if (_lastExecutedDirection == ListSortDirection.Ascending)
                    {
                        direction = System.ComponentModel.ListSortDirection.Descending;
                    }
                    else
                    {
                        direction = System.ComponentModel.ListSortDirection.Ascending;
                    }
                }

                if (direction == System.ComponentModel.ListSortDirection.Ascending)
                {
                    ServiceInterface.DashboardSortColumn = ReportingSortColumn.ASCExecAt;
                }
                else
                {
                    ServiceInterface.DashboardSortColumn = ReportingSortColumn.DESCExecAt;
                }

                this.RefreshReportingPage(false);
                Sort("ExecAt", direction, lvwExecutedWF);

                if (direction == ListSortDirection.Ascending)
                {
                    if (IsFiltered(ExecutedWfColumns.ExecAt) == true)
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowUpFiltered"] as DataTemplate);
                    }
                    else
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowUp"] as DataTemplate);
                    }
                }
                else
                {
                    if (IsFiltered(ExecutedWfColumns.ExecAt) == true)
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowDownFiltered"] as DataTemplate);
                    }
                    else
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowDown"] as DataTemplate);
                    }
                }
                if (_lastExecutedHeaderClicked != null && _lastExecutedHeaderClicked != column)
                {
                    if (IsExecutedWFColumnFiltered(_lastExecutedHeaderClicked) == true)
                    {
                        _lastExecutedHeaderClicked.Column.HeaderTemplate = (rd["HeaderTemplateFiltered"] as DataTemplate);
                    }
                    else
                    {
                        _lastExecutedHeaderClicked.Column.HeaderTemplate = null;
                    }
                }
                _lastExecutedHeaderClicked = column;
                _lastExecutedDirection = direction;
            }
        }


        /// <summary>
        /// Same steps for the Duration header, using the Duration sort keys and property.
        /// </summary>
        private void clmnHdrDuration_Click(object sender, RoutedEventArgs e)
        {
            //workaround
            rd.Source = new Uri("pack://application:,,,/Administrator;component/Resources/DashboardHeaderTemplates.xaml");
            GridViewColumnHeader column = (e.OriginalSource as GridViewColumnHeader);

            if (column != null && column.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
                if (column != _lastExecutedHeaderClicked)
                {
                    direction = System.ComponentModel.ListSortDirection.Ascending;
                }
                else
                {
                    if (_lastExecutedDirection == ListSortDirection.Ascending)
                    {
                        direction = System.ComponentModel.ListSortDirection.Descending;
                    }
                    else
                    {
                        direction = System.ComponentModel.ListSortDirection.Ascending;
                    }
                }

                if (direction == System.ComponentModel.ListSortDirection.Ascending)
                {
                    ServiceInterface.DashboardSortColumn = ReportingSortColumn.ASCDuration;
                }
                else
                {

                    ServiceInterface.DashboardSortColumn = ReportingSortColumn.DESCDuration;
                }

                this.RefreshReportingPage(false);
                Sort("Duration", direction, lvwExecutedWF);

                if (direction == ListSortDirection.Ascending)
                {
                    if (IsFiltered(ExecutedWfColumns.Duration) == true)
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowUpFiltered"] as DataTemplate);
                    }
                    else
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowUp"] as DataTemplate);
                    }
                }
                else
                {
                    if (IsFiltered(ExecutedWfColumns.Duration) == true)
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowDownFiltered"] as DataTemplate);
                    }
                    else
                    {
                        column.Column.HeaderTemplate = (rd["HeaderTemplateArrowDown"] as DataTemplate);
                    }
                }
                if (_lastExecutedHeaderClicked != null && _lastExecutedHeaderClicked != column)
                {
                    if (IsExecutedWFColumnFiltered(_lastExecutedHeaderClicked) == true)
                    {
                        _lastExecutedHeaderClicked.Column.HeaderTemplate = (rd["HeaderTemplateFiltered"] as DataTemplate);
                    }
                    else
                    {
                        _lastExecutedHeaderClicked.Column.HeaderTemplate = null;
                    }
                }

                _lastExecutedHeaderClicked = column;
                _lastExecutedDirection = direction;
            }
        }

        /// <summary>
        /// Sorts the default view of the collection currently bound to the list. The view belongs
        /// to that collection, so switching between the full and visible collections switches
        /// views.
        /// </summary>
        private void Sort(string property, ListSortDirection direction, ListView source)
        {
            //Ugly Workaround
            ListCollectionView dv = (ListCollectionView)CollectionViewSource.GetDefaultView(source.ItemsSource);

            // A null view, as for an unbound list, leaves sorting unchanged.
            if (dv != null)
            {
                // ExecAt also installs DTComparer as the view's CustomSort before the sort
                // description is set. Other properties only set a single SortDescription.
                if (property == "ExecAt")
                {
                    dv.CustomSort = new DTComparer();
                }
                // Clearing first keeps exactly one active sort description, for the chosen
                // property.
                dv.SortDescriptions.Clear();

                SortDescription sortDescription = new SortDescription(property, direction);
                dv.SortDescriptions.Add(sortDescription);
                dv.Refresh();
            }
        }

        /// <summary>
        /// Page-navigation buttons created by RefreshDisplay, kept so the next redraw can remove
        /// them from grdPaging.
        /// </summary>
        List<Button> lstLinks = new List<Button>();
        int iCurrentDisplayedPage = 0;   //A 0 based index of the current displayed pages
        /// <summary>
        /// Total pages, computed in RefreshStatistics as the record count divided by page size,
        /// rounded up.
        /// </summary>
        int iPageCount = 0;
        /// <summary>
        /// Zero-based offset of the first numbered button. Button i shows page iCursor+i+1.
        /// </summary>
        int iCursor = 0;    //Indicates which sequence to display 
        /// <summary>
        /// Pixel step between buttons, derived in RefreshStatistics from 600 and iDisplayedPages.
        /// </summary>
        int iInterval = 0;
        /// <summary>
        /// Total record count last reported by the service.
        /// </summary>
        int iRecCount = 0;

        private void chkShowApproval_Checked(object sender, RoutedEventArgs e)
        {
            // Toggling the approval checkbox re-fetches and recounts, since it changes which
            // records the service returns.
            RefreshStatistics(true);
        }

        private void chkShowApproval_Unchecked(object sender, RoutedEventArgs e)
        {
            RefreshStatistics(true);
        }

        /// <summary>
        /// Redraws the paging buttons. It removes the old ones, then adds iDisplayedPages numbered
        /// buttons, adds "&gt;&gt;" and "Last" when pages exist beyond the shown block, and adds
        /// "&lt;&lt;" and "First" when the block does not start at page 1. Example with iCursor 0,
        /// 4 buttons, iInterval 85 and 10 pages: buttons "1".."4" sit at left margins 170, 255, 340
        /// and 425, "&gt;&gt;" at 510, "Last" at 610, and there is no "&lt;&lt;".
        /// </summary>
        public void RefreshDisplay()
        {
            foreach (Button b in lstLinks)
            {
                this.grdPaging.Children.Remove(b);
            }
            lstLinks.Clear();

            for (int i = 0; i < iDisplayedPages; i++)
            {
                Button link = new Button();
                string content = (i + iCursor + 1).ToString();
                link.Content = content;
                this.grdPaging.Children.Add(link);
                lstLinks.Add(link);
                // Buttons are positioned by left margin inside the grid, starting two intervals
                // in, which leaves room for "<<" at one interval.
                link.Margin = new Thickness((2 + i) * iInterval, 5, 0, 0);
                // Width grows with the digit count: 15 px for "7" and 22 px for "10".
                link.Width = content.Length * 7 + 8;
                link.Height = 23;
                link.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                link.Click += new RoutedEventHandler(bt_Click);
            }
            // More pages remain after the shown block. Example: cursor 0 with 4 buttons and 10
            // pages gives 4 < 10.
            if (iCursor + iDisplayedPages < iPageCount)
            {
                Button next = new Button();
                next.Content = ">>";
                this.grdPaging.Children.Add(next);
                lstLinks.Add(next);
                next.Margin = new Thickness((iDisplayedPages + 2) * iInterval, 5, 0, 0);
                next.Width = 25;
                next.Height = 23;
                next.Click += new RoutedEventHandler(btNext_Click);

                Button last = new Button();
                last.Content = "Last";
                this.grdPaging.Children.Add(last);
                lstLinks.Add(last);
                last.Margin = new Thickness((iDisplayedPages + 2) * iInterval + 100, 5, 0, 0);
                last.Width = 50;
                last.Height = 23;
                last.Click += new RoutedEventHandler(last_Click);
            }

            // "First" sits 100 px left of "<<". With iInterval below 100 its left margin is
            // negative, for example 85 − 100 = −15.
            if (iCursor > 0)
            {
                Button prev = new Button();
                prev.Content = "<<";
                this.grdPaging.Children.Add(prev);
                lstLinks.Add(prev);
                prev.Margin = new Thickness(iInterval, 5, 0, 0);
                prev.Width = 25;
                prev.Height = 23;
                prev.Click += new RoutedEventHandler(btPrev_Click);

                Button first = new Button();
                first.Content = "First";
                this.grdPaging.Children.Add(first);
                lstLinks.Add(first);
                first.Margin = new Thickness(iInterval - 100, 5, 0, 0);
                first.Width = 50;
                first.Height = 23;
                first.Click += new RoutedEventHandler(first_Click);
            }
        }

        /// <summary>
        /// Fetches the page iCurrentDisplayedPage (zero-based) of iRecPerPage rows with every
        /// filter control's current value, then replaces the local rows. refreshRequired is passed
        /// to the service unchanged. Paging counts are not recalculated here; only
        /// RefreshStatistics does that.
        /// </summary>
        private void RefreshReportingPage(bool refreshRequired)
        {
            int recPerPage = iRecPerPage;
            int currentDisplayedPage = iCurrentDisplayedPage;

            List<WorkflowReporting> wfReporting = ServiceInterface.GetWfStatistics(
                recPerPage,
                currentDisplayedPage,
                chkShowApproval.IsChecked == true ? true : false,
                chkShowApprovalActivity.IsChecked == true ? true : false,
                refreshRequired,
                workflowStartFilter.Value,
                workflowEndFilter.Value,
                userFilter.Text,
                wfNameFilter.Text,
                wfStatusFilter.SelectedValue.ToString(),
                trackingFilter.Text,
                approvalUserFilter,
                inargFilter.Text);
            // Clear empties the filter queue too, so every fetched row passes
            // ExecutedWorkflowFulfillsFilter and lands in both collections.
            this.Clear(Tables.ExecutedWF);

            foreach (WorkflowReporting wfReportingSingle in wfReporting)
            {
                string Details = "No Tracking Data";
                // A non-empty GUID alone is enough to label a row as having tracking data.
                if (wfReportingSingle.HasTrackingData == true || string.IsNullOrEmpty(wfReportingSingle.GUID) == false)
                    Details = "Tracking Data";

                // The GUID is passed twice: once as the row's Guid and once as its DbaseEntryID,
                // which btnStopSelected_Click sends to StopRunning.
                AddExecutedWorkflow(wfReportingSingle.GUID, wfReportingSingle.Name, wfReportingSingle.Version, wfReportingSingle.Timestamp, wfReportingSingle.User, wfReportingSingle.ExecTime, wfReportingSingle.ExecDuration, wfReportingSingle.ExecStatus, Details, wfReportingSingle.GUID, wfReportingSingle.ID_WF_Timestamp, wfReportingSingle.Persisted);
            }

            // An empty page shows the plain header. Otherwise the header gets a one-based page
            // suffix: index 2 shows "Page 3".
            if (oclvwExecutedWF.Count == 0)
            {
                if (!showRunningWorkflows)
                {
                    ui_groupboxExecutedWF.Header = LMC.Word["executed_tasks", LMC.TranslateTypes.UpperFirstLetters];  
                }
                else 
                {
                    ui_groupboxExecutedWF.Header = LMC.Word["running_tasks", LMC.TranslateTypes.UpperFirstLetters];
                }
            }
            else
            {
                if (!showRunningWorkflows)
                {
                    ui_groupboxExecutedWF.Header = LMC.Word["executed_tasks", LMC.TranslateTypes.UpperFirstLetters] + " - "
                                              + LMC.Phrase["Page"] + " " + (iCurrentDisplayedPage + 1).ToString();
                }
                else
                {
                    ui_groupboxExecutedWF.Header = LMC.Word["running_tasks", LMC.TranslateTypes.UpperFirstLetters] 
                        + " - " + LMC.Phrase["Page"] + " " + (iCurrentDisplayedPage + 1).ToString();
                }
            }
        }

        /// <summary>
        /// The exact-type check means only a Button sender, not a subclass, resets to the first
        /// block and page 1, re-fetches and redraws.
        /// </summary>
        private void first_Click(object sender, RoutedEventArgs e)
        {
            if (sender.GetType() == typeof(Button))
            {
                iCursor = 0;
                iCurrentDisplayedPage = 0;
                RefreshReportingPage(false);
                RefreshDisplay();
            }
        }

        private void last_Click(object sender, RoutedEventArgs e)
        {
            if (sender.GetType() == typeof(Button))
            {
                // Puts the last page at the end of the block. Example: 10 pages with 4 buttons
                // gives cursor 6, so buttons 7..10 are shown and page index 9 (page 10) is
                // fetched.
                iCursor = iPageCount - iDisplayedPages;
                iCurrentDisplayedPage = iPageCount - 1;
                RefreshReportingPage(false);
                RefreshDisplay();
            }
        }

        /// <summary>
        /// The button's text is its one-based page number. Page "3" sets index 2 and re-fetches.
        /// The buttons are not redrawn, because the block does not move.
        /// </summary>
        private void bt_Click(object sender, RoutedEventArgs e)
        {
            if (sender.GetType() == typeof(Button))
            {
                Button bt = (Button)sender;
                iCurrentDisplayedPage = Convert.ToInt32(bt.Content) - 1;
                RefreshReportingPage(false);
            }
        }

        /// <summary>
        /// Moves the block forward without changing the fetched page, clamped so the block ends on
        /// the last page. Example: 10 pages, 4 buttons, cursor 4: 8 &gt; 6, so the cursor becomes 6
        /// and buttons 7..10 are shown.
        /// </summary>
        private void btNext_Click(object sender, RoutedEventArgs e)
        {
            iCursor += iDisplayedPages;
            if (iCursor > iPageCount - iDisplayedPages)
            {
                iCursor = iPageCount - iDisplayedPages;
            }
            RefreshDisplay();
        }

        /// <summary>
        /// Moves the block back by one block width, never below 0. Example: cursor 6 becomes 2,
        /// showing buttons 3..6.
        /// </summary>
        private void btPrev_Click(object sender, RoutedEventArgs e)
        {
            iCursor -= iDisplayedPages;
            if (iCursor < 0)
            {
                iCursor = 0;
            }
            RefreshDisplay();
        }

        /// <summary>
        /// Applies the filter controls. It resets to page 1 when a date, name or user filter is
        /// set; other filters keep the current page index. It then resolves the approval user,
        /// re-fetches with recounting, refreshes the chart if shown, and shows the stop button only
        /// for the "Started" status.
        /// </summary>
        private void btnRefreshStatistics_Click(object sender, RoutedEventArgs e)
        {
            // Only these four inputs trigger the reset to page 1. A status, tracking or
            // in-argument change alone keeps the current page index.
            if (workflowStartFilter.Value.HasValue || workflowEndFilter.Value.HasValue || wfNameFilter.Text != "" || userFilter.Text != "")
            {
                iCurrentDisplayedPage = 0;
            }
            // Only text containing a backslash is sent to GetGroupChildIdForUser. Any other text,
            // or blank input, clears the approval filter to -1.
            if (!string.IsNullOrWhiteSpace(userApproval.Text) && userApproval.Text.Contains("\\"))
            {
                approvalUserFilter = ServiceInterface.GetGroupChildIdForUser(userApproval.Text);
            }
            else
            {
                approvalUserFilter = -1;
            }
            this.RefreshStatistics(true);

            // The chart is refreshed only while it is visible and uses only the date range. The
            // grid's other filters do not apply to it.
            if (this.ChartView.Visibility == System.Windows.Visibility.Visible)
            {
                //Fills the chart with data                
                Dictionary<DateTime, int> wd = ServiceInterface.GetExecutedWFChart(workflowStartFilter.Value, workflowEndFilter.Value);
                (mcChart.Series[0] as LineSeries).ItemsSource = wd;
            }

            //We can only stop a WF if StartedWF was chosen
            if (wfStatusFilter.SelectedValue.ToString() == "Started")
            {
                btnStopSelected.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                btnStopSelected.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void clear_workflowEndFilter_click(object sender, RoutedEventArgs e)
        {
            // Clearing a date bound takes effect on the next refresh, not immediately.
            workflowEndFilter.Value = null;
        }

        private void clear_workflowStartFilter_click(object sender, RoutedEventArgs e)
        {
            workflowStartFilter.Value = null;
        }

        private void workflowEndFilter_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        private void workflowStartFilter_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        /// <summary>
        /// Switches between the grid and the chart. Showing the chart hides the non-date filters,
        /// the report button and the stop button, then loads daily counts for the date range into
        /// the first series, which must be a LineSeries. Showing the grid restores those controls
        /// except the stop button, which reappears only after a refresh with "Started".
        /// </summary>
        private void ui_GridChart_toogle_Click(object sender, RoutedEventArgs e)
        {//Grid/Chart toogle - switch between a chart or the grid to display the executed workflows
            if (this.ChartView.Visibility == System.Windows.Visibility.Collapsed)
            {
                this.ChartView.Visibility = System.Windows.Visibility.Visible;
                this.GridView.Visibility = System.Windows.Visibility.Collapsed;
                this.wfNameFilter.Visibility = System.Windows.Visibility.Collapsed;
                this.userFilter.Visibility = System.Windows.Visibility.Collapsed;
                this.wfStatusFilter.Visibility = System.Windows.Visibility.Collapsed;
                this.btn_StatusDefinition.Visibility = System.Windows.Visibility.Collapsed;
                this.wfNameFilterLabel.Visibility = System.Windows.Visibility.Collapsed;
                this.userFilterLabel.Visibility = System.Windows.Visibility.Collapsed;
                this.wfStatusFilterLabel.Visibility = System.Windows.Visibility.Collapsed;
                this.chkShowApproval.Visibility = System.Windows.Visibility.Collapsed;
                this.btnGenerateReport.Visibility = System.Windows.Visibility.Collapsed;
                this.btnStopSelected.Visibility = System.Windows.Visibility.Collapsed;

                //Fills the chart with data                
                Dictionary<DateTime, int> wd = ServiceInterface.GetExecutedWFChart(workflowStartFilter.Value, workflowEndFilter.Value);
                (mcChart.Series[0] as LineSeries).ItemsSource = wd;
            }
            else
            {
                this.ChartView.Visibility = System.Windows.Visibility.Collapsed;
                this.GridView.Visibility = System.Windows.Visibility.Visible;
                this.wfNameFilter.Visibility = System.Windows.Visibility.Visible;
                this.userFilter.Visibility = System.Windows.Visibility.Visible;
                this.wfStatusFilter.Visibility = System.Windows.Visibility.Visible;
                this.btn_StatusDefinition.Visibility = System.Windows.Visibility.Visible;
                this.wfNameFilterLabel.Visibility = System.Windows.Visibility.Visible;
                this.userFilterLabel.Visibility = System.Windows.Visibility.Visible;
                this.wfStatusFilterLabel.Visibility = System.Windows.Visibility.Visible;
                this.chkShowApproval.Visibility = System.Windows.Visibility.Visible;
                this.btnGenerateReport.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void btn_StatusDefinition_Click(object sender, RoutedEventArgs e)
        {
            // Fixed English explanations of the status filter values, shown in an information box.
            MessageBox.Show(string.Concat("Completed:\n",
                            "Workflows that Executed Successfully\n\n",
                            "Aborted:\n",
                            "Workflows that were Stopped by the User or by Workflow Design after Execution Started\n\n",
                            "Expired:\n",
                            "Workflows submitted for Approval that haven't been Approved or Denied in the configured amount of time\n\n",
                            "Denied:\n",
                            "Workflows submitted for Approval and Denied by a member of the configured Approval Role\n\n",
                            "Exception:\n",
                            "Workflows that Failed after Execution Started because of an Exception in the Workflow Execution (Exception thrown by an Activity)\n\n",
                            "Error:\n",
                            "Workflows that Failed before Execution Started (ex: because of missing Activity Libraries)\n\n",
                            "Terminated:\n",
                            "Workflows that Failed after Execution Started because of an Error in the Execution Agent\n\n",
                            "Started:\n",
                            "Workflows that are currently running\n"),
                            "Status",
                            MessageBoxButton.OK,
                            MessageBoxImage.Asterisk);
        }

        private void btnStopSelected_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is stopped without a selection, and no confirmation is shown.
            if (this.lvwExecutedWF.SelectedItems.Count == 0)
            {
                return;
            }

            // Confirmation and result texts come from LMC.Word keys. The stop calls run only after
            // a Yes.
            if (MessageBox.Show(LMC.Word["MG197", LMC.TranslateTypes.UpperFirstLetters],
                                LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters],
                                MessageBoxButton.YesNo,
                                MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                foreach (var item in this.lvwExecutedWF.SelectedItems)
                {
                    // Each selected row's DbaseEntryID, filled with the GUID in
                    // RefreshReportingPage, is sent to StopRunning one at a time.
                    ServiceInterfaceController.StopRunning((item as ExecutedWorkflow).DbaseEntryID);
                }

                MessageBox.Show(LMC.Word["MG198", LMC.TranslateTypes.UpperFirstLetters],
                                "Info",
                                MessageBoxButton.OK,
                                MessageBoxImage.Asterisk);

                // The list is refreshed as if Refresh had been clicked, so stopped workflows
                // reflect their new status and the counts are recomputed.
                btnRefreshStatistics_Click(null, null);
            }
        }

        private void btnRefreshRunning_Click(object sender, RoutedEventArgs e)
        {
            // Re-fetches the current page only. The record count and page buttons stay as they
            // were.
            RefreshReportingPage(true);
        }

        private void btnResume_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext is its row, and the row's Guid selects the durable
            // instances offered in the dialog.
            var workflow = ((Button)e.Source).DataContext as ExecutedWorkflow;
            var dialog = new dlgLoadSavedState(ServiceInterface.getDurableInstances(workflow.Guid), workflow);
            dialog.ShowDialog();
            if (dialog.DialogResult == true)
            {
                // After a confirmed dialog, the UI thread pauses one second before the page is
                // re-fetched and the paging buttons are redrawn.
                System.Threading.Thread.Sleep(1000);
                this.RefreshReportingPage(true);
                this.RefreshDisplay();
            }
        }

        private void chkShowApprovalActivity_Checked(object sender, RoutedEventArgs e)
        {
            // While the approval-activity option is checked, the approval checkbox is disabled.
            // Both handlers re-fetch the current page with refreshRequired true, without
            // recounting pages.
            this.chkShowApproval.IsEnabled = false;
            this.RefreshReportingPage(true);
        }

        private void chkShowApprovalActivity_Unchecked(object sender, RoutedEventArgs e)
        {
            this.chkShowApproval.IsEnabled = true;
            this.RefreshReportingPage(true);
        }

        private void btnViewPersistanceDetails_Click(object sender, RoutedEventArgs e)
        {
            // Opens the modal persistence dialog for the row behind the clicked button, identified
            // by its Guid.
            var dialog = new dlgPersistanceDetailsView((((Button)e.Source).DataContext as ExecutedWorkflow).Guid);
            dialog.ShowDialog();
        }

        private void btnGenerateReport_Click(object sender, RoutedEventArgs e)
        {

            // The worker fetches each row's input arguments off the UI thread, then opens the
            // report on the UI thread. The shared task list and progress ring are touched only
            // through the dispatcher.
            using (var analyzerBackgroundWorker = new BackgroundWorker())
            {
                analyzerBackgroundWorker.DoWork +=
                    new DoWorkEventHandler((object innerSender, DoWorkEventArgs ea) =>
                     {
                         Application.Current.Dispatcher.Invoke(new Action(() =>
                         {
                             // The same phrase is used to add and later remove the entry from
                             // backgroundTasks, so both lookups must give the same string.
                             wndMain.backgroundTasks.Add(LMC.Phrase["Generate report"]);
                         }));

                         // Iterates the full page, ignoring column filters. Each row's Inarguments
                         // becomes "key=value" pairs joined by ";": parameters a=1 and b=2 give
                         // "a=1;b=2".
                         foreach (var item in this.oclvwExecutedWF)
                         {
                             try
                             {
                                 // Asks for the first page of reporting data with size 1 for this
                                 // row's Guid, and uses only its parameter list.
                                 var item_Output = ServiceInterface.GetReportingDataPaged(item.Guid, 0, 1);
                                 item.Inarguments = string.Join(";", item_Output.lstParams.Select(x => x.Key + "=" + x.Value).ToArray());
                             }
                             catch (Exception) {}
                         }

                     });

                // Runs after all rows are processed, even when some fetches failed, which leaves
                // those rows' Inarguments unchanged.
                analyzerBackgroundWorker.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler((object innerSender, RunWorkerCompletedEventArgs ea) =>
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            App.mainView.progressRing.IsActive = false;
                            wndMain.backgroundTasks.Remove(LMC.Phrase["Generate report"]);

                            // The report receives a list copy of the collection as it stands after
                            // the argument fetch.
                            var rep = new ReportExecutionHost(this.oclvwExecutedWF.ToList());
                            rep.ShowDialog();
                        }));
                    });

                analyzerBackgroundWorker.RunWorkerAsync();
            }

        }
    }
}

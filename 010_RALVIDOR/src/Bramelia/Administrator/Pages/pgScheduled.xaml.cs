/*
 * Shows scheduled workflow runs in a paged grid, lets the user filter them by task name and user,
 * stop the selected runs or all of them, print a report, and open the editor that fits the
 * selected schedule. Every reload fetches the full list from ServiceInterfaceController, filters
 * it in memory, wraps it in a new PaginatedObservableCollection and makes that the DataContext, so
 * the grid and the page label follow the new object. The paging handlers share cls, pages and
 * pagecount, and pages is recomputed each time cls is replaced. The page size is set in the
 * constructor, before Page_Loaded builds the first collection.
 */
using RALVIDOR.Flowster.Administrator.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgScheduled.xaml
    /// </summary>
    public partial class pgScheduled : Page
    {
        /// <summary>
        /// The collection currently bound as DataContext; every reload replaces it rather than
        /// changing it in place.
        /// </summary>
        PaginatedObservableCollection<ExecutionController.WorkflowStartParameters> cls;
        /// <summary>
        /// Total page count, kept at 1 or more so the label never reads "of 0" and OnLastClicked
        /// never picks page -1.
        /// </summary>
        double pages = 1;
        /// <summary>
        /// Rows per page. The constructor overwrites the 30 before any collection uses it.
        /// </summary>
        int pagecount = 30;
        string lblInfo;

        List<ExecutionController.WorkflowStartParameters> scheduledWfs;

        /// <summary>
        /// Called before Page_Loaded, so pagecount is already final when the first collection is
        /// built.
        /// </summary>
        public pgScheduled()
        {
            InitializeComponent();
            TranslateScheduled();

            string s = System.IO.Path.GetTempPath();
            if (!System.IO.Directory.Exists(s))
                System.IO.Directory.CreateDirectory(s);

            // Scales the row count to screen height in integer arithmetic. For example, 1080 * 17
            // = 18360, and 18360 / 720 = 25 rows. A 720-pixel screen gives 17 rows.
            pagecount = ((int)System.Windows.SystemParameters.PrimaryScreenHeight) * 17 / 720;
        }

        private void TranslateScheduled()
        {
            lblTaskDisplayName.Content = LMC.Word["task_display_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblUser.Content = LMC.Word["user", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnGenerateReport.Content = LMC.Word["generate_report", LMC.TranslateTypes.UpperFirstLetters];
            btnRefresh.Content = LMC.Word["refresh", LMC.TranslateTypes.UpperFirstLetters];
            btnScheduleRecurrent.Content = LMC.Word["edit_scheduled_task", LMC.TranslateTypes.UpperFirstLetters];
            btnStopSelected.Content = LMC.Word["stop_selected_tasks", LMC.TranslateTypes.UpperFirstLetters];
            btnStopTasks.Content = LMC.Word["stop_all_tasks", LMC.TranslateTypes.UpperFirstLetters];

            colTaskDisplayName.Header = LMC.Word["task_display_name", LMC.TranslateTypes.UpperFirstLetters];
            colSubmittedBy.Header = LMC.Word["submitted_by", LMC.TranslateTypes.UpperFirstLetters];
            colSubmittedTime.Header = LMC.Word["submitted_time", LMC.TranslateTypes.UpperFirstLetters];
            colStartTime.Header = LMC.Word["start_time", LMC.TranslateTypes.UpperFirstLetters];
            colComments.Header = LMC.Word["comments", LMC.TranslateTypes.UpperFirstLetters];
            colOccurence.Header = LMC.Word["occurrence", LMC.TranslateTypes.UpperFirstLetters];
        }


        #region "Page Events"

        /// <summary>
        /// The first load shows every scheduled run. The filter boxes only take effect through
        /// their handlers or Refresh.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            scheduledWfs = ServiceInterfaceController.GetTimestampsScheduled();

            cls = new PaginatedObservableCollection<ExecutionController.WorkflowStartParameters>(scheduledWfs);
            cls.PageSize = pagecount;



            // Rounds up so a partial last page counts. For example, 51 runs at 25 per page gives
            // 2.04, which becomes 3 pages.
            pages = (Math.Ceiling((float)scheduledWfs.Count / (float)pagecount));
            // An empty list gives 0 pages, so the count is forced to 1 to keep "Page 1 of 1" and
            // the Next/Last checks valid.
            if (pages == 0)
                pages = 1;

            // CurrentPage is zero-based, so 1 is added for display.
            lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;

            cls.LabelText = lblInfo;


            this.DataContext = cls;
        }

        private void OnNextClicked(object sender, RoutedEventArgs e)
        {
            // With pages at 3 this allows moves only from pages 0 and 1, so the last index reached
            // is 2.
            if (cls.CurrentPage < pages - 1)
            {
                cls.CurrentPage++;
                lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;

                cls.LabelText = lblInfo;
            }

        }

        private void OnPreviousClicked(object sender, RoutedEventArgs e)
        {
            if (cls.CurrentPage > 0)
            {
                cls.CurrentPage--;
                lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;

                cls.LabelText = lblInfo;
            }
        }

        /// <summary>
        /// Stops only the rows selected in the grid. It does nothing when nothing is selected.
        /// </summary>
        private void ButtonStop_Click(object sender, RoutedEventArgs e)
        {
            if (dgScheduled.SelectedItems.Count == 0) return;

            if (MessageBox.Show(LMC.Word["MG199", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                foreach (ExecutionController.WorkflowStartParameters task in dgScheduled.SelectedItems)
                {
                    // The run is identified by its Guid text parsed as an int. int.Parse throws
                    // FormatException on text that is not an integer, and that would end the loop
                    // with the later runs not stopped.
                    ServiceInterfaceController.StopScheduled(int.Parse(task.Guid));
                }

                // Reuses the filter handler to refetch the list, keeping both filter texts and
                // going back to page 0.
                user_TextChanged(null, null);
            }
        }

        private void OnFirstClicked(object sender, RoutedEventArgs e)
        {
            cls.CurrentPage = 0;
            lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;

            cls.LabelText = lblInfo;
        }

        private void OnLastClicked(object sender, RoutedEventArgs e)
        {
            // Goes straight to the last index with no check. That stays valid because pages is
            // never below 1.
            cls.CurrentPage = (int)pages - 1;
            lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;

            cls.LabelText = lblInfo;
        }

        /// <summary>
        /// Runs on each keystroke in the name box. Both boxes always apply together, and each
        /// comparison is a case-insensitive substring match on the lowered text.
        /// </summary>
        private void filter_TextChanged(object sender, TextChangedEventArgs e)
        {
            scheduledWfs = ServiceInterfaceController.GetTimestampsScheduled()
                .Where(x =>
                {
                    return x.WorkflowDisplayName.ToLower().Contains(filter.Text.ToLower());
                })
                .Where(x =>
                {
                    return x.Group_ChildDisplayName.ToLower().Contains(user.Text.ToLower());
                })
                .ToList();

            cls = new PaginatedObservableCollection<ExecutionController.WorkflowStartParameters>(scheduledWfs);
            pages = (Math.Ceiling((float)scheduledWfs.Count / (float)pagecount));
            if (pages == 0)
                pages = 1;

            // A new filter result can hold fewer pages than before, so the view goes back to the
            // first page.
            cls.CurrentPage = 0;
            cls.PageSize = pagecount;


            lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;

            cls.LabelText = lblInfo;

            this.DataContext = cls;

        }

        /// <summary>
        /// The same work as filter_TextChanged for the user box. ButtonStop_Click and
        /// ButtonStopAll_Click also call it with null arguments to reload.
        /// </summary>
        private void user_TextChanged(object sender, TextChangedEventArgs e)
        {
            scheduledWfs = ServiceInterfaceController.GetTimestampsScheduled()
             .Where(x =>
             {
                 return x.WorkflowDisplayName.ToLower().Contains(filter.Text.ToLower());
             })
             .Where(x =>
             {
                 return x.Group_ChildDisplayName.ToLower().Contains(user.Text.ToLower());
             })
             .ToList();

            cls = new PaginatedObservableCollection<ExecutionController.WorkflowStartParameters>(scheduledWfs);
            pages = (Math.Ceiling((float)scheduledWfs.Count / (float)pagecount));

            if (pages == 0)
                pages = 1;

            cls.CurrentPage = 0;
            cls.PageSize = pagecount;


            lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;

            cls.LabelText = lblInfo;

            this.DataContext = cls;
        }

        /// <summary>
        /// Uses its own local list, fetched without the filters, so it stops every scheduled run
        /// even when the grid shows only part of them.
        /// </summary>
        private void ButtonStopAll_Click(object sender, RoutedEventArgs e)
        {
            List<ExecutionController.WorkflowStartParameters> scheduledWfs = ServiceInterfaceController.GetTimestampsScheduled();
            if (scheduledWfs.Count == 0) return;

            if (MessageBox.Show(LMC.Word["MG200", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                foreach (ExecutionController.WorkflowStartParameters task in scheduledWfs)
                {
                    ServiceInterfaceController.StopScheduled(int.Parse(task.Guid));
                }

                // Reloads through the filter handler so the grid drops the stopped runs.
                user_TextChanged(null, null);
            }
        }

        #endregion

        /// <summary>
        /// The report gets the same filtered list the grid shows, across all pages, and ShowDialog
        /// blocks until the report window closes.
        /// </summary>
        private void btnGenerateReport_Click(object sender, RoutedEventArgs e)
        {
            Reports.ReportScheduledHost frmReportScheduledHost = new Reports.ReportScheduledHost(ServiceInterfaceController.GetTimestampsScheduled()
                 .Where(x => { return x.WorkflowDisplayName.ToLower().Contains(filter.Text.ToLower()); })
                 .Where(x => { return x.Group_ChildDisplayName.ToLower().Contains(user.Text.ToLower()); })
                 .ToList());
            frmReportScheduledHost.ShowDialog();
        }

        /// <summary>
        /// Reloads with the current filters like the text handlers, but it does not set
        /// CurrentPage, so the label uses whatever page the new collection starts on.
        /// </summary>
        private void btnGenerateRefresh_Click(object sender, RoutedEventArgs e)
        {

            scheduledWfs = ServiceInterfaceController.GetTimestampsScheduled()
                .Where(x =>
                {
                    return x.WorkflowDisplayName.ToLower().Contains(filter.Text.ToLower());
                })
                .Where(x =>
                {
                    return x.Group_ChildDisplayName.ToLower().Contains(user.Text.ToLower());
                })
                .ToList();


            cls = new PaginatedObservableCollection<ExecutionController.WorkflowStartParameters>(scheduledWfs);
            cls.PageSize = pagecount;


            pages = (Math.Ceiling((float)scheduledWfs.Count / (float)pagecount));
            if (pages == 0)
                pages = 1;

            lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;

            cls.LabelText = lblInfo;


            this.DataContext = cls;

        }

        /// <summary>
        /// Only a run whose ScheduledRepetitiveType is not the empty string opens the repetitive
        /// editor. A null value also takes that branch.
        /// </summary>
        private void btnScheduleRecurrent_Click(object sender, RoutedEventArgs e)
        {
            ExecutionController.WorkflowStartParameters paramet = dgScheduled.SelectedValue as ExecutionController.WorkflowStartParameters;

            if (paramet != null)
            {
                int schedID = paramet.WFSchedulerID;
                int wfid = paramet.WorkflowID;
                if (paramet.ScheduledRepetitiveType != "")
                {
                    // The scheduler id, turned into a string, is passed both to the constructor
                    // and as WorkflowId.
                    Dialogs.dlgRepetitiveScheduler dialog = new Dialogs.dlgRepetitiveScheduler(schedID + "");
                    dialog.WorkflowId = schedID + "";
                    dialog.ShowDialog();
                }
                else
                {
                    MessageBox.Show(LMC.Phrase["Please select a repetitive workflow"], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
                }

                // Refreshes after the dialog closes, and also after the info message, so any
                // change to the schedule shows up in the grid.
                btnGenerateRefresh_Click(null, null);
            }
            else
            {
                MessageBox.Show(LMC.Word["MG201", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Swaps which edit button is visible to match the kind of schedule selected. When the
        /// selection becomes empty, the buttons keep their last state.
        /// </summary>
        private void dgScheduled_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ExecutionController.WorkflowStartParameters paramet = dgScheduled.SelectedValue as ExecutionController.WorkflowStartParameters;

            if (paramet != null)
            {
                if (paramet.ScheduledRepetitiveType == "")
                {
                    btnScheduleNonRecurrent.Visibility = Visibility.Visible;
                    btnScheduleRecurrent.Visibility = Visibility.Hidden;
                }
                else
                {
                    btnScheduleNonRecurrent.Visibility = Visibility.Hidden;
                    btnScheduleRecurrent.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Opens the parameter viewer only for a selected run that is not repetitive, and it does
        /// nothing otherwise. Unlike the recurrent editor, it does not refresh afterward.
        /// </summary>
        private void btnScheduleNonRecurrent_Click(object sender, RoutedEventArgs e)
        {
            ExecutionController.WorkflowStartParameters paramet = dgScheduled.SelectedValue as ExecutionController.WorkflowStartParameters;

            if (paramet != null)
            {
                if (paramet.ScheduledRepetitiveType == "")
                {
                    Dialogs.dlgViewParameters dlg = new Dialogs.dlgViewParameters();
                    dlg.SchedulerId = (int)paramet.WFSchedulerID;
                    dlg.ShowDialog();
                }
            }
        }
    }
}

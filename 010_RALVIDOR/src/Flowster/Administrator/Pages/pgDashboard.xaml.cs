/*
 * Fills a dashboard page with four charts, each paired with a list view that shows the same data,
 * using statistics from ServiceInterface and the licence in GlobalData. Page_Loaded applies the
 * theme and binds each observable collection to its chart (DataContext) and its list
 * (ItemsSource). It then calls RefreshStatistics to fill the top-task and top-user tables, and
 * builds the completed percentage and the remaining-versus-consumed figures. Because chart and
 * list share one collection instance, later Clear and Add calls update both views. Toggle buttons
 * swap which view is visible, and the export button renders the Container element to an image
 * file; the remaining types are plain row and helper classes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections;
using System.Windows.Input;
using RALVIDOR.Flowster.Administrator.Classes;
using static System.String;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgDashboard.xaml
    /// </summary>
    public partial class pgDashboard : Page
    {

        /// <summary>
        /// Clear acts only on TopExecWF and TopActiveUsers; passing ExecutedWF or ScheduledWF does
        /// nothing.
        /// </summary>
        public enum Tables { ExecutedWF, ScheduledWF, TopExecWF, TopActiveUsers }
        /// <summary>
        /// Each collection is created once and never replaced, so the chart and the list bound to
        /// it both follow every Clear and Add.
        /// </summary>
        ObservableCollection<TopExecWF> oclvwTopExecutedWF = new ObservableCollection<TopExecWF>();
        ObservableCollection<TopActiveUser> oclvwTopActiveUsers = new ObservableCollection<TopActiveUser>();
        /// <summary>
        /// Holds at most one row: the "Completed" share as a whole-number percentage of all
        /// statuses.
        /// </summary>
        ObservableCollection<CompletedVsFailedWF> oclvwCompletedFailed = new ObservableCollection<CompletedVsFailedWF>();
        /// <summary>
        /// Reuses the CompletedVsFailedWF row type to hold exactly two rows, remaining workflows
        /// and then consumed workflows.
        /// </summary>
        ObservableCollection<CompletedVsFailedWF> oclvwRemainingTasks = new ObservableCollection<CompletedVsFailedWF>();
        /// <summary>
        /// Hooks right-click on each of the four charts to clear its selection, then sets every
        /// caption and header from LMC.Word by key.
        /// </summary>
        public pgDashboard()
        {
            InitializeComponent();
            pieWf.MouseRightButtonUp += UnselectMetroChart;
            pieUsers.MouseRightButtonUp += UnselectMetroChart;
            doughnutRemaining.MouseRightButtonUp += UnselectMetroChart;
            gaugeCompletedFailed.MouseRightButtonUp += UnselectMetroChart;

            CaptureScreen.Content = LMC.Word["export_image", LMC.TranslateTypes.UpperFirstLetters];
            lblTopTasks.Content = LMC.Word["top_tasks", LMC.TranslateTypes.UpperFirstLetters];
            lblTopExecutedTasks.Content = LMC.Word["top_executed_tasks", LMC.TranslateTypes.UpperFirstLetters];
            ui_GridPieWf.ToolTip = LMC.Word["toggle_between_chart_and_grid_views", LMC.TranslateTypes.UpperFirstLetters];
            lblRank.Header = LMC.Word["rank", LMC.TranslateTypes.UpperFirstLetters];
            lblTaskName.Header = LMC.Word["task_name", LMC.TranslateTypes.UpperFirstLetters];
            lblCount.Header = LMC.Word["count", LMC.TranslateTypes.UpperFirstLetters];
            lblTopUsersPerExecutedTasks.Content = LMC.Word["top_users_per_executed_tasks", LMC.TranslateTypes.UpperFirstLetters];
            lblTopUsers.Content = LMC.Word["top_users", LMC.TranslateTypes.UpperFirstLetters];
            lblCompletedTasks.Content = LMC.Word["completed_tasks", LMC.TranslateTypes.UpperFirstLetters];
            lblCompletedTaskPer.Content = LMC.Word["the_completed_tasks_percentage", LMC.TranslateTypes.UpperFirstLetters];
            lblRemainingTasks.Content = LMC.Word["remaining_tasks", LMC.TranslateTypes.OnlyFirst];
            lblRemTasksDescription.Content = LMC.Word["remaining_tasks_which_can_be_created_imported_in_flowster_studio", LMC.TranslateTypes.UpperFirstLetters];
            ui_GridPieRemainingTasks.ToolTip = LMC.Word["toggle_between_chart__and_grid_views", LMC.TranslateTypes.UpperFirstLetters];
        }
        /// <summary>
        /// Empties both top tables first, so repeated calls never stack rows. Entries are ranked in
        /// the order the dictionaries enumerate, since nothing here sorts them. The first five
        /// become ranks "1" to "5", and any further entries are summed into one row ranked "6". For
        /// example, eight tasks whose last three counts are 3, 2 and 1 give five ranked rows plus
        /// an "Other" row with count 6.
        /// </summary>
        public void RefreshStatistics(bool refreshRequired)
        {
            Clear(Tables.TopActiveUsers);
            Clear(Tables.TopExecWF);

            Dictionary<string, int> topActiveUsers = new Dictionary<string, int>(), topCreatedWF = new Dictionary<string, int>();
            // Both dictionaries go in by ref, so GetTopStat may fill them or replace them. Note
            // the order: task counts come first, user counts second.
            ServiceInterface.GetTopStat(ref topCreatedWF, ref topActiveUsers);

            var count = topCreatedWF.Count;
            for (int i = 0; (i < 5) && (i < count); ++i)
                AddTopExecWorkflow((i + 1).ToString(), topCreatedWF.ElementAt(i).Key, topCreatedWF.ElementAt(i).Value);
            // The sum runs over indexes 5 to count-1, so the grand total across all rows still
            // matches the source data.
            if (count > 5)
            {
                var otherTasks = 0;
                for (int j = 5; j < count; ++j)
                    otherTasks += topCreatedWF.ElementAt(j).Value;
                AddTopExecWorkflow("6", "Other", otherTasks);
            }

            count = topActiveUsers.Count;
            for (int i = 0; (i < 5) && (i < count); ++i)
                AddTopActiveUsers((i + 1).ToString(), topActiveUsers.ElementAt(i).Key, topActiveUsers.ElementAt(i).Value);
            if (count > 5)
            {
                var otherUsers = 0;
                for (int i = 5; i < count; ++i)
                    otherUsers += topActiveUsers.ElementAt(i).Value;
                AddTopActiveUsers("6", "Other", otherUsers);
            }
        }
        /// <summary>
        /// Appending to the ObservableCollection raises change notifications, so the bound pie and
        /// list show the new row without rebinding.
        /// </summary>
        public void AddTopExecWorkflow(string rank, string name, int count)
        {
            oclvwTopExecutedWF.Add(new TopExecWF { Rank = rank, Workflow = name, Count = count });
        }
        public void AddTopActiveUsers(string rank, string name, int count)
        {
            oclvwTopActiveUsers.Add(new TopActiveUser { Rank = rank, User = name, Count = count });
        }
        /// <summary>
        /// Reassigns ItemsSource to the same, now empty, collection; the chart bindings set in
        /// Page_Loaded are left as they are.
        /// </summary>
        public void Clear(Tables table)
        {
            switch (table)
            {
                case Tables.TopExecWF:
                    oclvwTopExecutedWF.Clear();
                    lvwTopExecutedWF.ItemsSource = oclvwTopExecutedWF;
                    break;
                case Tables.TopActiveUsers:
                    oclvwTopActiveUsers.Clear();
                    lvwTopActiveUsers.ItemsSource = oclvwTopActiveUsers;
                    break;
            }
        }
        /// <summary>
        /// The cast holds because the constructor attaches this handler only to the four MetroChart
        /// controls. A right-click then drops any selected slice or segment.
        /// </summary>
        private void UnselectMetroChart(object sender, MouseButtonEventArgs e)
        {
            De.TorstenMandelkow.MetroChart.ChartBase metroChart = (De.TorstenMandelkow.MetroChart.ChartBase)sender;
            if (metroChart.SelectedItem != null)
                metroChart.SelectedItem = null;
        }

        /// <summary>
        /// Runs in order: theme, bindings, top statistics, completed percentage, then licence
        /// figures. The bindings are set before RefreshStatistics fills the collections, so the
        /// views pick up the rows as they are added.
        /// </summary>
        public void Page_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            pieWf.DataContext = oclvwTopExecutedWF;
            pieUsers.DataContext = oclvwTopActiveUsers;

            lvwTopExecutedWF.ItemsSource = oclvwTopExecutedWF;
            lvwTopActiveUsers.ItemsSource = oclvwTopActiveUsers;

            RefreshStatistics(true);

            var successfulVsFailedCount = ServiceInterface.GetSuccessfulVsFailedCount();
            var total = 0;
            oclvwCompletedFailed.Clear();

            // The first pass sums every status, not just Completed and failed, to give the
            // denominator for the percentage.
            foreach (var workflowStatus in successfulVsFailedCount)
            {
                total = total + workflowStatus.Value;
            }

            // Only the "Completed" entry becomes a row. Integer arithmetic truncates before the
            // value is stored in the double Count, so 2 completed out of 3 gives 200 / 3 = 66. The
            // zero check avoids a DivideByZeroException when the service returns no runs.
            foreach (var workflowStatus in successfulVsFailedCount)
            {
                if (workflowStatus.Key == "Completed")
                {
                    var completedFailedItem = new CompletedVsFailedWF();
                    completedFailedItem.Status = workflowStatus.Key;

                    if (total == 0)
                        completedFailedItem.Count = 0;
                    else
                        completedFailedItem.Count = workflowStatus.Value * 100 / total;

                    oclvwCompletedFailed.Add(completedFailedItem);
                }
            }

            gaugeCompletedFailed.DataContext = oclvwCompletedFailed;
            lvwCompletedFailed.ItemsSource = oclvwCompletedFailed;


            var consumedWorkflows = 0;
            var remainingWorkflows = 0;

            consumedWorkflows = ServiceInterface.GetDisplayNameCount();
            // Remaining is the licence limit minus consumed, clamped at zero, and it is zero when
            // the licence is unregistered. With MaxWorkflows 10, consumed 4 gives 6, and consumed
            // 12 gives 0.
            if (GlobalData.Instance.License.IsRegistered)
            {
                int licenceTasks = GlobalData.Instance.License.MaxWorkflows;
                remainingWorkflows = licenceTasks > consumedWorkflows ? licenceTasks - consumedWorkflows : 0;
            }
            else
                remainingWorkflows = 0;

            var remainingWorkflowsItem = new CompletedVsFailedWF();
            remainingWorkflowsItem.Status = "Remaining Workflows";
            remainingWorkflowsItem.Count = remainingWorkflows;

            var consumedWorkflowsItem = new CompletedVsFailedWF();
            consumedWorkflowsItem.Status = "Consumed Workflows";
            consumedWorkflowsItem.Count = consumedWorkflows;

            oclvwRemainingTasks.Clear();
            oclvwRemainingTasks.Add(remainingWorkflowsItem);
            oclvwRemainingTasks.Add(consumedWorkflowsItem);
            doughnutRemaining.DataContext = oclvwRemainingTasks;
            lvwRemainingTasks.ItemsSource = oclvwRemainingTasks;

            // Shows the licence limit beside the doughnut, or "0" for an unregistered licence,
            // matching the remaining value above.
            if (GlobalData.Instance.License.IsRegistered)
                lblTotal.Content = GlobalData.Instance.License.MaxWorkflows.ToString();     // licence limit
            else
                lblTotal.Content = "0";
        }

        /// <summary>
        /// Checks only for Hidden. A list in any other state, Visible or Collapsed, is hidden on
        /// the first click and the pie is shown. The next click reverses that.
        /// </summary>
        private void ui_GridPie_toogle_Click(object sender, RoutedEventArgs e)
        {
            if (lvwTopExecutedWF.Visibility == Visibility.Hidden)
            {
                lvwTopExecutedWF.Visibility = Visibility.Visible;
                pieWf.Visibility = Visibility.Hidden;
            }
            else
            {
                lvwTopExecutedWF.Visibility = Visibility.Hidden;
                pieWf.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Same swap as the top-tasks toggle, applied to the top-users list and its pie.
        /// </summary>
        private void ui_GridPieUsers_toogle_Click(object sender, RoutedEventArgs e)
        {
            if (lvwTopActiveUsers.Visibility == Visibility.Hidden)
            {
                lvwTopActiveUsers.Visibility = Visibility.Visible;
                pieUsers.Visibility = Visibility.Hidden;
            }
            else
            {
                lvwTopActiveUsers.Visibility = Visibility.Hidden;
                pieUsers.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Same swap, applied to the completed list and its gauge.
        /// </summary>
        private void ui_GridPieCompletedFailed_Click(object sender, RoutedEventArgs e)
        {
            if (lvwCompletedFailed.Visibility == Visibility.Hidden)
            {
                lvwCompletedFailed.Visibility = Visibility.Visible;
                gaugeCompletedFailed.Visibility = Visibility.Hidden;
            }
            else
            {
                lvwCompletedFailed.Visibility = Visibility.Hidden;
                gaugeCompletedFailed.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Same swap, applied to the remaining-tasks list and its doughnut.
        /// </summary>
        private void ui_GridPieRemainingTasks_Click(object sender, RoutedEventArgs e)
        {
            if (lvwRemainingTasks.Visibility == Visibility.Hidden)
            {
                lvwRemainingTasks.Visibility = Visibility.Visible;
                doughnutRemaining.Visibility = Visibility.Hidden;
            }
            else
            {
                lvwRemainingTasks.Visibility = Visibility.Hidden;
                doughnutRemaining.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Nothing is written unless the dialog returns true. The Container is rendered at 96 DPI,
        /// with its actual size truncated to whole pixels.
        /// </summary>
        private void CaptureScreen_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.Filter = "Image Files(*.PNG;*.JPG;*.GIF;*.BMP)|*.PNG;*.JPG;*.GIF;*.BMP";

            if (dialog.ShowDialog() == true)
            {
                RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap((int)Container.ActualWidth, (int)Container.ActualHeight, 96, 96, PixelFormats.Default);
                renderTargetBitmap.Render(Container);
                // BMP is the default, so an extension not matched below, such as .jpeg, still
                // saves BMP data under the chosen name.
                BitmapEncoder encoder = new BmpBitmapEncoder();
                // ToLower lets ".PNG" and ".png" select the same encoder.
                var ext = dialog.FileName.Substring(dialog.FileName.LastIndexOf('.')).ToLower();
                switch (ext)
                {
                    case ".jpg":
                        encoder = new JpegBitmapEncoder();
                        break;
                    case ".bmp":
                        encoder = new BmpBitmapEncoder();
                        break;
                    case ".gif":
                        encoder = new GifBitmapEncoder();
                        break;
                    case ".png":
                        encoder = new PngBitmapEncoder();
                        break;
                }
                encoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));
                // FileMode.Create overwrites an existing file of that name, and the using block
                // closes the stream even if Save throws.
                using (FileStream fileStream = System.IO.File.Open(dialog.FileName, FileMode.Create))
                {
                    encoder.Save(fileStream);
                }
            }
        }
    }

    /// <summary>
    /// Orders ExecutedWorkflow objects by ExecAt, earliest first. Any other object type fails the
    /// cast with InvalidCastException.
    /// </summary>
    public class DTComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            ExecutedWorkflow a = (ExecutedWorkflow)x;
            ExecutedWorkflow b = (ExecutedWorkflow)y;

            return a.ExecAt.CompareTo(b.ExecAt);
        }
    }

    /// <summary>
    /// Plain data row for one workflow execution. In this file only ExecAt is read, by DTComparer.
    /// </summary>
    public class ExecutedWorkflow
    {
        public ExecutedWorkflow()
        {
        }
        public string Guid
        {
            get;
            set;
        }
        public string Workflow
        {
            get;
            set;
        }
        public string Version
        {
            get;
            set;
        }
        public string Timestamp
        {
            get;
            set;
        }
        public string ExecBy
        {
            get;
            set;
        }

        /// <summary>
        /// Sort key used by DTComparer.
        /// </summary>
        public DateTime ExecAt
        {
            get;
            set;
        }
        public TimeSpan Duration
        {
            get;
            set;
        }
        public string Status
        {
            get;
            set;
        }
        public string Details
        {
            get;
            set;
        }
        public string DbaseEntryID
        {
            get;
            set;
        }
        public string Bullet
        {
            get;
            set; 
        }
        public string Inarguments
        {
            get;
            set;
        }
        public int TimestampId
        {
            get;
            set;
        }

        public bool Persisted
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Pairs a column with a filter value of any type; being a struct, it is copied on assignment.
    /// </summary>
    public struct ExecutedWfFilter
    {
        public ExecutedWfColumns column;
        public object filterValue;
        public ExecutedWfFilter(ExecutedWfColumns col, object val)
        {
            column = col;
            filterValue = val;
        }
    }


    /// <summary>
    /// Row for the top-executed chart and list. Rank is a string, which is how the summed bucket
    /// gets rank "6".
    /// </summary>
    public class TopExecWF
    {
        public TopExecWF()
        {
        }
        public string Rank
        {
            get;
            set;
        }
        public string Workflow
        {
            get;
            set;
        }
        public int Count
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Row for the top-users chart and list, built the same way as TopExecWF.
    /// </summary>
    public class TopActiveUser
    {
        public TopActiveUser()
        {
        }
        public string Rank
        {
            get;
            set;
        }
        public string User
        {
            get;
            set;
        }
        public int Count
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Shared row type for the completed gauge and the remaining-tasks doughnut. Count holds a
    /// truncated percentage in the first and a workflow count in the second.
    /// </summary>
    public class CompletedVsFailedWF
    {
        public CompletedVsFailedWF()
        {
        }
        public string Status
        {
            get;
            set;
        }
        public double Count
        {
            get;
            set;
        }
    }
}

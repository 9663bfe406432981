/*
 * Edits the repeating run schedule of one scheduled workflow on six tabs: minutely, hourly, daily,
 * weekly, monthly and yearly. The workflow is identified by the numeric string in _workflowId. The
 * constructor sets all captions, then InitiateWFS reads the stored schedule from
 * ServiceInterfaceController and selects and fills the tab that matches its SchedulerType. On
 * Loaded, the view-by-all and fallback flags are read from the service, their change handlers are
 * attached and the schedule is loaded again. btnSave_Click checks the repeat count of the selected
 * tab, turns its fields into strings and sends them through the matching Schedule…Update call. The
 * two checkboxes write to the service as soon as they change, not on save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.ExecutionController;
using MahApps.Metro;
using System.Globalization;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgRepetitiveScheduler.xaml
    /// </summary>
    public partial class dlgRepetitiveScheduler
    {
        List<WorkflowSchedule> scheduledWFs = new List<WorkflowSchedule>();

        /// <summary>
        /// Workflow id kept as text. Every service call parses it with int.Parse, Int32.Parse or
        /// Convert.ToInt32, so it must hold an integer string before InitiateWFS, Loaded, a save or
        /// a checkbox change runs, or that call throws.
        /// </summary>
        private string _workflowId;

        /// <summary>
        /// The order of steps matters. InitializeComponent creates the named controls that
        /// TranslateTaskSchedulerRep and InitiateWFS write to, and the id is stored before
        /// InitiateWFS parses it.
        /// </summary>
        public dlgRepetitiveScheduler(string wfId = "")
        {
            InitializeComponent();
            TranslateTaskSchedulerRep();
            _workflowId = wfId;
            InitiateWFS();
        }

        /// <summary>
        /// Setting the id after construction does not refill the form by itself. MetroWindow_Loaded
        /// reads both flags and calls InitiateWFS with whatever value is current then, and each
        /// save and checkbox change sends that same value.
        /// </summary>
        public string WorkflowId
        {
            get
            {
                return _workflowId;
            }
            set
            {
                _workflowId = value;
            }
        }

        /// <summary>
        /// Sets every caption from the LMC lookups: Word with a key plus UpperFirstLetters, or
        /// Phrase with English text. Several controls are assigned more than once, for example
        /// tabItemDaily.Header near the top and again in the Phrase block. The statements run in
        /// order, so the last assignment is the text that shows.
        /// </summary>
        private void TranslateTaskSchedulerRep()
        {
            Title = LMC.Word["task_scheduler_repetitive", LMC.TranslateTypes.UpperFirstLetters];
            tabItemDaily.Header = LMC.Word["daily", LMC.TranslateTypes.UpperFirstLetters];
            lblRepeatEachDaily.Content = LMC.Word["repeat_each", LMC.TranslateTypes.UpperFirstLetters];
            lblRepeatEachDaylbl.Content = LMC.Word["days", LMC.TranslateTypes.UpperFirstLetters];
            lblStartTimeDay.Content = LMC.Word["start_time", LMC.TranslateTypes.UpperFirstLetters];
            lblStopDaily.Content = LMC.Word["stop", LMC.TranslateTypes.UpperFirstLetters];
            uiRbtnStopAfterDaily.Content = LMC.Word["after", LMC.TranslateTypes.UpperFirstLetters];
            uiRbtnOnDateDaily.Content = LMC.Word["on_date", LMC.TranslateTypes.UpperFirstLetters];
            uiRbtnNeverDaily.Content = LMC.Word["never", LMC.TranslateTypes.UpperFirstLetters];
            lblAfterDaily.Content = LMC.Word["after", LMC.TranslateTypes.UpperFirstLetters];
            lblOnDateDaily.Content = LMC.Word["on", LMC.TranslateTypes.UpperFirstLetters];

            tabItemWeekly.Header = LMC.Word["weekly", LMC.TranslateTypes.UpperFirstLetters];
            lblRepeatEachWeekly.Content = LMC.Word["repeat_each", LMC.TranslateTypes.UpperFirstLetters];
            lblRepeatEachWeeklbl.Content = LMC.Word["weeks", LMC.TranslateTypes.UpperFirstLetters];
            lblStartTimeWeek.Content = LMC.Word["start_time", LMC.TranslateTypes.UpperFirstLetters];
            lblStopWeekly.Content = LMC.Word["stop", LMC.TranslateTypes.UpperFirstLetters];
            uiRbtnStopAfterWeekly.Content = LMC.Word["after", LMC.TranslateTypes.UpperFirstLetters];
            uiRbtnOnDateWeekly.Content = LMC.Word["on_date", LMC.TranslateTypes.UpperFirstLetters];
            uiRbtnNeverWeekly.Content = LMC.Word["never", LMC.TranslateTypes.UpperFirstLetters];

            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
            btnSaveTXT.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];

            lblAfterMinute.Content = LMC.Word["after", LMC.TranslateTypes.UpperFirstLetters];
            lblStopMinute.Content = LMC.Word["stop", LMC.TranslateTypes.UpperFirstLetters];

            lblRepeatEachMonthly.Content = LMC.Word["repeat_each", LMC.TranslateTypes.UpperFirstLetters];
            lblRepeatEachMonthlbl.Content = LMC.Word["months", LMC.TranslateTypes.UpperFirstLetters];
            lblStartTimeMonth.Content = LMC.Word["start_time", LMC.TranslateTypes.UpperFirstLetters];
            lblStopMonthly.Content = LMC.Word["stop", LMC.TranslateTypes.UpperFirstLetters];
            uiRbtnStopAfterMonthly.Content = LMC.Word["after", LMC.TranslateTypes.UpperFirstLetters];
            uiRbtnOnDateMonthly.Content = LMC.Word["on_date", LMC.TranslateTypes.UpperFirstLetters];
            uiRbtnNeverMonthly.Content = LMC.Word["never", LMC.TranslateTypes.UpperFirstLetters];

            lblRepeatEachYearly.Content = LMC.Word["repeat_each", LMC.TranslateTypes.UpperFirstLetters];
            lblRepeatEachYearlbl.Content = LMC.Word["years", LMC.TranslateTypes.UpperFirstLetters];
            lblStartTimeYear.Content = LMC.Word["start_time", LMC.TranslateTypes.UpperFirstLetters];
            lblStopYearly.Content = LMC.Word["stop", LMC.TranslateTypes.UpperFirstLetters];

            uiRbtnStopAfterYear.Content = LMC.Word["after", LMC.TranslateTypes.UpperFirstLetters];
            uiRbtnOnDateYear.Content = LMC.Word["on_date", LMC.TranslateTypes.UpperFirstLetters];
            uiRbtnNeverYear.Content = LMC.Word["never", LMC.TranslateTypes.UpperFirstLetters];

            // Only the caption is set here; the checked state comes from the service in
            // MetroWindow_Loaded.
            chkViewByAll.Content = LMC.Phrase["View by all users"];

            btnViewParameters.Content = LMC.Phrase["View Workflow Parameters"];

            // This block gives all six tab headers their final text and overrides the Word-based
            // headers set above for the daily and weekly tabs.
            tabItemMinutely.Header = LMC.Phrase["Minutely"];
            tabItemHourly.Header = LMC.Phrase["Hourly"];
            tabItemDaily.Header = LMC.Phrase["Daily"];
            tabItemWeekly.Header = LMC.Phrase["Weekly"];
            tabItemMonthly.Header = LMC.Phrase["Monthly"];
            tabItemYearly.Header = LMC.Phrase["Yearly"];

            lblRepeatEachMinutelbl.Content = LMC.Phrase["Minute(s)"];
            uiRbtnStopAfterMinute.Content = LMC.Phrase["After"];
            uiRbtnOnDateMinute.Content = LMC.Phrase["On"];
            uiRbtnNeverMinute.Content = LMC.Phrase["Never"];
            lblRepeatEacMinute.Content = LMC.Word["repeat_each", LMC.TranslateTypes.UpperFirstLetters];
            lblStartTimeMinute.Content = LMC.Phrase["Start Time"];

            lblRepeatEacHour.Content = LMC.Word["repeat_each", LMC.TranslateTypes.UpperFirstLetters];
            lblRepeatEachHourlbl.Content = LMC.Phrase["Hour(s)"];
            lblStartTimeHour.Content = LMC.Phrase["Start Time"];
            uiRbtnStopAfterHour.Content = LMC.Phrase["After"];
            uiRbtnOnDateHour.Content = LMC.Phrase["On Date"];
            uiRbtnNeverHourly.Content = LMC.Phrase["Never"];

            lblRepeatEachDaily.Content = LMC.Word["repeat_each", LMC.TranslateTypes.UpperFirstLetters];
            lblRepeatEachDaylbl.Content = LMC.Phrase["Day(s)"];
            lblStartTimeDay.Content = LMC.Phrase["Start Time"];
            uiRbtnStopAfterDaily.Content = LMC.Phrase["After"];
            uiRbtnOnDateDaily.Content = LMC.Phrase["On Date"];
            uiRbtnNeverDaily.Content = LMC.Phrase["Never"];

            lblRepeatEachWeekly.Content = LMC.Word["repeat_each", LMC.TranslateTypes.UpperFirstLetters];
            lblRepeatEachWeeklbl.Content = LMC.Phrase["Week(s)"];
            lblStartTimeWeek.Content = LMC.Phrase["Start Time"];
            uiRbtnStopAfterWeekly.Content = LMC.Phrase["After"];
            uiRbtnOnDateWeekly.Content = LMC.Phrase["On Date"];
            uiRbtnNeverWeekly.Content = LMC.Phrase["Never"];
            lblAfterWeeklyDays.Content = LMC.Phrase["Days"];
            // The seven day captions match the RepeatDay…Week flags that InitiateWFS loads and the
            // check… strings that the weekly save sends, Monday first.
            uiChkM.Content = LMC.Phrase["M"];
            uiChkT.Content = LMC.Phrase["T"];
            uiChkW.Content = LMC.Phrase["W"];
            uiChkTh.Content = LMC.Phrase["Th"];
            uiChkF.Content = LMC.Phrase["F"];
            uiChkSa.Content = LMC.Phrase["Sa"];
            uiChkSu.Content = LMC.Phrase["Su"];

            lblRepeatEachMonthly.Content = LMC.Word["repeat_each", LMC.TranslateTypes.UpperFirstLetters];
            lblRepeatEachMonthlbl.Content = LMC.Phrase["Month(s)"];
            lblStartTimeMonth.Content = LMC.Phrase["Start Time"];
            uiRbtnStopAfterMonthly.Content = LMC.Phrase["After"];
            uiRbtnOnDateMonthly.Content = LMC.Phrase["On Date"];
            uiRbtnNeverMonthly.Content = LMC.Phrase["Never"];

            lblRepeatEachYearly.Content = LMC.Word["repeat_each", LMC.TranslateTypes.UpperFirstLetters];
            lblRepeatEachYearlbl.Content = LMC.Phrase["Year(s)"];
            lblStartTimeYear.Content = LMC.Phrase["Start Time"];
            uiRbtnStopAfterYear.Content = LMC.Phrase["After"];
            uiRbtnOnDateYear.Content = LMC.Phrase["On Date"];
            uiRbtnNeverYear.Content = LMC.Phrase["Never"];
        }

        /// <summary>
        /// Fills the form from the stored schedule of this workflow. Each start picker first gets
        /// the current time, so a tab the user never opens still has a start value. If a schedule
        /// is found, SchedulerType picks the tab: 4→0 minutely, 5→1 hourly, 0→2 daily, 1→3 weekly,
        /// 2→4 monthly, 3→5 yearly. These are the same indices btnSave_Click branches on, so a
        /// loaded schedule saves back through its own branch. Any other type keeps the defaults and
        /// leaves the tab selection unchanged.
        /// </summary>
        private void InitiateWFS()
        {
            // Gets all repetitive schedules and keeps the first whose IdWorkflowScheduled equals
            // the parsed id. The result is null when none matches, and then only the defaults set
            // below apply. The id is parsed inside the lambda, once for each schedule compared.
            WorkflowSchedule curwfs = ServiceInterfaceController.GetRepetitiveTimestampsScheduledAll().FirstOrDefault(a => a.IdWorkflowScheduled == int.Parse(_workflowId));

            // With the Custom format, the pickers display through the FormatString assigned below
            // rather than a built-in pattern.
            startTimeDayValue.Format = Xceed.Wpf.Toolkit.DateTimeFormat.Custom;
            startTimeMonthValue.Format = Xceed.Wpf.Toolkit.DateTimeFormat.Custom;
            startTimeYearValue.Format = Xceed.Wpf.Toolkit.DateTimeFormat.Custom;
            startTimeWeekValue.Format = Xceed.Wpf.Toolkit.DateTimeFormat.Custom;
            startTimeMinuteValue.Format = Xceed.Wpf.Toolkit.DateTimeFormat.Custom;
            startTimeHourValue.Format = Xceed.Wpf.Toolkit.DateTimeFormat.Custom;

            // Each tab gets the current local time as its default start. A stored start time
            // replaces it only on the tab that matches the loaded type.
            startTimeDayValue.Value = DateTime.Now;
            startTimeMonthValue.Value = DateTime.Now;
            startTimeYearValue.Value = DateTime.Now;
            startTimeWeekValue.Value = DateTime.Now;
            startTimeMinuteValue.Value = DateTime.Now;
            startTimeHourValue.Value = DateTime.Now;

            // This is the same day/month/year, 24-hour pattern the save path uses with the
            // invariant culture, so what the user sees lines up with the text sent to the service.
            startTimeDayValue.FormatString = "dd/MM/yyyy HH:mm";
            startTimeMonthValue.FormatString = "dd/MM/yyyy HH:mm";
            startTimeYearValue.FormatString = "dd/MM/yyyy HH:mm";
            startTimeWeekValue.FormatString = "dd/MM/yyyy HH:mm";
            startTimeMinuteValue.FormatString = "dd/MM/yyyy HH:mm";
            startTimeHourValue.FormatString = "dd/MM/yyyy HH:mm";

            if (curwfs != null)
            {
                // Daily schedule, tab index 2.
                if (curwfs.SchedulerType == 0)
                {
                    tabControlSave.SelectedIndex = 2;
                    txtbNameDaily.Text = curwfs.RepeatEachDaily + "";
                    startTimeDayValue.Value = curwfs.StartTimeDaily;
                    // Never ends up true only when StopNeverDaily holds true; both null and false
                    // give false. The check at the end of this branch can still switch it on.
                    uiRbtnNeverDaily.IsChecked = curwfs.StopNeverDaily.HasValue && curwfs.StopNeverDaily.Value ? curwfs.StopNeverDaily : false;
                    // The selected stop option comes from which stored value is present: a count
                    // means "after" and an end date means "on date". Each option's input is shown
                    // only when that option is selected.
                    uiRbtnStopAfterDaily.IsChecked = curwfs.StopAfterDaily != null;
                    txtStopAfterDaily.Visibility = uiRbtnStopAfterDaily.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed;
                    uiRbtnOnDateDaily.IsChecked = curwfs.StopDaily != null;
                    dtPickerOnDateDaily.Visibility = uiRbtnOnDateDaily.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed;
                    dtPickerOnDateDaily.Value = curwfs.StopDaily;
                    // Shows the count as plain text, or an empty box when no count is stored.
                    txtStopAfterDaily.Text = "" + (curwfs.StopAfterDaily.HasValue ? curwfs.StopAfterDaily + "" : "");
                    // If neither a count nor an end date is stored, the schedule has no end, so
                    // Never is checked even when the stored never flag is false or null.
                    if (curwfs.StopAfterDaily == null && curwfs.StopDaily == null)
                        uiRbtnNeverDaily.IsChecked = true;
                }
                else if (curwfs.SchedulerType == 1)
                {
                    // Weekly schedule, tab index 3. The stop-after count lives in the Text of
                    // dtPickerWeekly and the end date in dtPickerOnDateWeekP, the same controls
                    // the weekly save reads.
                    tabControlSave.SelectedIndex = 3;
                    txtbNameWeekly.Text = curwfs.RepeatEachWeek + "";
                    startTimeWeekValue.Value = curwfs.StartWeek;
                    uiRbtnNeverWeekly.IsChecked = curwfs.Stop_neverWeek.HasValue && curwfs.Stop_neverWeek.Value ? curwfs.Stop_neverWeek : false;
                    uiRbtnStopAfterWeekly.IsChecked = curwfs.Stop_AfterWeek != null;
                    uiRbtnStopAfterWeekly.IsChecked = curwfs.Stop_AfterWeek != null;
                    dtPickerWeekly.Visibility = uiRbtnStopAfterWeekly.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed;
                    uiRbtnOnDateWeekly.IsChecked = curwfs.Stop_onWeek != null;
                    dtPickerOnDateWeekP.Visibility = uiRbtnOnDateWeekly.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed;
                    dtPickerOnDateWeekP.Value = curwfs.Stop_onWeek;

                    dtPickerWeekly.Text = "" + (curwfs.Stop_AfterWeek.HasValue ? curwfs.Stop_AfterWeek + "" : "");
                    // Each weekday checkbox takes its stored flag directly, Monday through Sunday.
                    uiChkM.IsChecked = curwfs.RepeatDayMWeek;
                    uiChkT.IsChecked = curwfs.RepeatDayTWeek;
                    uiChkW.IsChecked = curwfs.RepeatDayWWeek;
                    uiChkTh.IsChecked = curwfs.RepeatDayThWeek;
                    uiChkF.IsChecked = curwfs.RepeatDayFrWeek;
                    uiChkSa.IsChecked = curwfs.RepeatDaySaWeek;
                    uiChkSu.IsChecked = curwfs.RepeatDaySuWeek;
                    // As on the daily tab, when no stop value is stored the schedule is shown as
                    // never stopping.
                    if (curwfs.Stop_AfterWeek == null && curwfs.Stop_onWeek == null)
                        uiRbtnNeverWeekly.IsChecked = true;

                }
                else if (curwfs.SchedulerType == 2)
                {
                    // Monthly schedule, tab index 4. The stop-after count goes into the Text of
                    // dtPickerMonthly, which the monthly save reads back.
                    tabControlSave.SelectedIndex = 4;
                    txtbNameMonthly.Text = curwfs.RepeatEachMonth + "";
                    startTimeMonthValue.Value = curwfs.StartMonth;
                    uiRbtnNeverMonthly.IsChecked = curwfs.StopNeverMonth.HasValue && curwfs.StopNeverMonth.Value ? curwfs.StopNeverMonth : false;
                    uiRbtnStopAfterMonthly.IsChecked = curwfs.StopAfterMonth != null;
                    dtPickerMonthly.Visibility = uiRbtnStopAfterMonthly.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed;
                    uiRbtnOnDateMonthly.IsChecked = curwfs.StopOnMonth != null;
                    dtPickerOnDateMonthly.Visibility = uiRbtnOnDateMonthly.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed;
                    dtPickerOnDateMonthly.Value = curwfs.StopOnMonth;
                    dtPickerMonthly.Text = "" + (curwfs.StopAfterMonth.HasValue ? curwfs.StopAfterMonth + "" : "");

                    // No count and no end date stored means Never is selected.
                    if (curwfs.StopAfterMonth == null && curwfs.StopOnMonth == null)
                        uiRbtnNeverMonthly.IsChecked = true;
                }
                else if (curwfs.SchedulerType == 3)
                {
                    // Yearly schedule, tab index 5. The count goes into the Text of dtPickerYear
                    // and the end date into dtPickerOnDateYear.
                    tabControlSave.SelectedIndex = 5;

                    txtbNameYearly.Text = curwfs.RepeatEachYearly + "";
                    startTimeYearValue.Value = curwfs.StartTimeYearly;
                    uiRbtnNeverYear.IsChecked = curwfs.StopNeverYearly.HasValue && curwfs.StopNeverYearly.Value ? curwfs.StopNeverYearly : false;
                    uiRbtnStopAfterYear.IsChecked = curwfs.StopAfterYearly != null;
                    dtPickerYear.Visibility = uiRbtnStopAfterYear.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed;
                    uiRbtnOnDateYear.IsChecked = curwfs.StopOnYearly != null;
                    dtPickerOnDateYear.Visibility = uiRbtnOnDateYear.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed;
                    dtPickerOnDateYear.Value = curwfs.StopOnYearly;
                    dtPickerYear.Text = "" + (curwfs.StopAfterYearly.HasValue ? curwfs.StopAfterYearly + "" : "");
                    // No count and no end date stored means Never is selected.
                    if (curwfs.StopAfterYearly == null && curwfs.StopOnYearly == null)
                        uiRbtnNeverYear.IsChecked = true;

                }
                else if (curwfs.SchedulerType == 4)
                {
                    // Minutely schedule. Type 4 maps to tab index 0 because the minutely tab comes
                    // first.
                    tabControlSave.SelectedIndex = 0;
                    txtbNameMinute.Text = curwfs.RepeatEachMinute + "";
                    startTimeMinuteValue.Value = curwfs.StartMinute;
                    uiRbtnNeverMinute.IsChecked = curwfs.StopNeverMinute.HasValue && curwfs.StopNeverMinute.Value ? curwfs.StopNeverMinute : false;
                    uiRbtnStopAfterMinute.IsChecked = curwfs.StopAfterMinute != null;
                    dtPickerOnDateMinute.Visibility = uiRbtnStopAfterMinute.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed;
                    uiRbtnOnDateMinute.IsChecked = curwfs.StopOnMinute != null;
                    dtPickerOnDateMinute.Visibility = uiRbtnOnDateMinute.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed;
                    dtPickerOnDateMinute.Value = curwfs.StopOnMinute;
                    // The end date is also written as the picker's Text, in the default string
                    // form of the DateTime, or as empty text when no date is stored.
                    dtPickerOnDateMinute.Text = curwfs.StopOnMinute.HasValue ? curwfs.StopOnMinute.Value + "" : "";
                    txtStopAfterMinute.Text = "" + (curwfs.StopAfterMinute.HasValue ? curwfs.StopAfterMinute + "" : "");
                    // No count and no end date stored means Never is selected.
                    if (curwfs.StopAfterMinute == null && curwfs.StopOnMinute == null)
                        uiRbtnNeverMinute.IsChecked = true;
                }
                else if (curwfs.SchedulerType == 5)
                {
                    // Hourly schedule. Type 5 maps to tab index 1.
                    tabControlSave.SelectedIndex = 1;
                    txtbNameHour.Text = curwfs.RepeatEachHour + "";
                    startTimeHourValue.Value = curwfs.StartHour;
                    uiRbtnNeverHourly.IsChecked = curwfs.StopNeverHour.HasValue && curwfs.StopNeverHour.Value ? curwfs.StopNeverHour : false;
                    uiRbtnStopAfterHour.IsChecked = curwfs.StopAfterHour != null;
                    dtPickerOnDateHour.Visibility = uiRbtnStopAfterHour.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed;
                    uiRbtnOnDateHour.IsChecked = curwfs.StopOnHour != null;
                    dtPickerOnDateHour.Visibility = uiRbtnOnDateHour.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed;
                    dtPickerOnDateHour.Value = curwfs.StopOnHour;
                    txtStopAfterHour.Text = "" + (curwfs.StopAfterHour.HasValue ? curwfs.StopAfterHour + "" : "");
                    dtPickerOnDateHour.Text = curwfs.StopOnHour.HasValue ? curwfs.StopOnHour.Value + "" : "";
                    // No count and no end date stored means Never is selected.
                    if (curwfs.StopAfterHour == null && curwfs.StopOnHour == null)
                        uiRbtnNeverHourly.IsChecked = true;
                }

            }
        }

        /// <summary>
        /// Each flag is read from the service and written to its checkbox before its
        /// Checked/Unchecked handlers are attached. Without that order, the first assignment would
        /// fire a handler that writes the same value back to the service and shows a message box.
        /// InitiateWFS then runs a second time, after the constructor's call, using the current
        /// WorkflowId.
        /// </summary>
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The theme is applied once the window has loaded.
            AdministratorThemeManager.ApplyTheme(this);

            // Reads whether the scheduled workflow is visible to all users. Loading also parses
            // the id, so a non-numeric id fails here.
            bool viewUser = ServiceInterfaceController.GetScheduledWFUser(Int32.Parse(_workflowId));
            chkViewByAll.IsChecked = viewUser;
            chkViewByAll.Unchecked += chkViewByAll_Unchecked;
            chkViewByAll.Checked += chkViewByAll_Checked;

            // Fallback flag for the same scheduled workflow; it is shown unchanged and only
            // written back when the user toggles it.
            bool fball = ServiceInterfaceController.GetScheduledFallback(Int32.Parse(_workflowId));
            chkFallback.IsChecked = fball;
            chkFallback.Checked += new RoutedEventHandler(chkFallback_Checked);
            chkFallback.Unchecked += new RoutedEventHandler(chkFallback_Unchecked);

            InitiateWFS();
        }

        private void StartTimeDay_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        private void afterDaily_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        private void OnDaily_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        private void OnDateDaily_click(object sender, RoutedEventArgs e)
        {

        }

        private void clear_StartTimeWeek_click(object sender, RoutedEventArgs e)
        {

        }

        private void OnDateWeekly_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        private void clear_StartTimeDaily(object sender, RoutedEventArgs e)
        {

        }

        private void StrtTimeWeek_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        private void AfterWeekly_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        private void clear_workflowStartFilter_click(object sender, RoutedEventArgs e)
        {

        }

        private void startTimeMonth_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        private void OnDateWeekly_click(object sender, RoutedEventArgs e)
        {

        }

        private void AfterMonthly_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        private void OnDateMonthly_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        private void StartTimeYear_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        private void AfterYear_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        private void OnDateYear_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        /// <summary>
        /// Saves only the selected tab; edits on the other tabs are ignored. Each branch first
        /// rejects a repeat count that is not a positive integer, then builds string arguments. The
        /// start time is formatted as dd/MM/yyyy HH:mm with the invariant culture and the Never
        /// state becomes text. The stop count is sent only when "After" is selected and the end
        /// date only when "On date" is selected and a date is set; otherwise each is "".
        /// DialogResult is set to true after the service call, and also when the tab index matches
        /// no branch.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (tabControlSave.SelectedIndex == 2)
            {
                try
                {
                    // Convert.ToInt32 throws FormatException for text like "abc" and
                    // OverflowException past the int range. Both reach the catch, which shows the
                    // same message that "0" or "-3" gets here, then returns without saving or
                    // closing.
                    if (Convert.ToInt32(txtbNameDaily.Text) <= 0)
                    {
                        MessageBox.Show(LMC.Phrase["Please select a valid value, bigger than 0"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show(LMC.Phrase["Please select a valid value, bigger than 0"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }

                // The count is sent as the text typed, not as the parsed number. For example, " 5
                // " has passed the check above but is passed on with its spaces.
                var Repeatvalue = txtbNameDaily.Text;
                // For example, 21:05 on day 5 of month 3 becomes "05/03/", then the four-digit
                // year, then " 21:05". The invariant culture keeps "/" and ":" as literal
                // separators whatever the regional settings are.
                var startTime = startTimeDayValue.Value.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
                // A set bool? turns into "True" or "False"; that text is what the service
                // receives.
                var stopNeverDaily = uiRbtnNeverDaily.IsChecked.ToString();
                // The count is passed as raw text with no check, so it may be empty or non-numeric
                // even when "After" is selected.
                var stopAfter = (uiRbtnStopAfterDaily.IsChecked.HasValue && uiRbtnStopAfterDaily.IsChecked.Value) ? txtStopAfterDaily.Text : "";
                // Two conditions apply: the option must be selected and the picker must hold a
                // date. If either fails, "" is sent.
                var stopOn = (uiRbtnOnDateDaily.IsChecked.HasValue && uiRbtnOnDateDaily.IsChecked.Value) ? (dtPickerOnDateDaily.Value == null ? "" : dtPickerOnDateDaily.Value.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture)) : "";

                // The id is sent in its original string form, after the five schedule arguments.
                ServiceInterfaceController.ScheduleDailyUpdate(Repeatvalue, startTime, stopNeverDaily, stopAfter, stopOn, _workflowId);
            }
            else if (tabControlSave.SelectedIndex == 3)
            {
                try
                {
                    // Same positive-integer check as the daily branch, applied to the weekly
                    // repeat count.
                    if (Convert.ToInt32(txtbNameWeekly.Text) <= 0)
                    {
                        MessageBox.Show(LMC.Phrase["Please select a valid value, bigger than 0"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show(LMC.Phrase["Please select a valid value, bigger than 0"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }

                // Weekly save: the same fields as the daily branch, plus seven weekday flags.
                var Repeatvalue = txtbNameWeekly.Text;
                var startTime = startTimeWeekValue.Value.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
                var stopNeverWeekly = uiRbtnNeverWeekly.IsChecked.ToString();
                // The weekly stop count is read from the Text of dtPickerWeekly, where InitiateWFS
                // wrote it.
                var stopAfter = (uiRbtnStopAfterWeekly.IsChecked.HasValue && uiRbtnStopAfterWeekly.IsChecked.Value) ? dtPickerWeekly.Text : "";
                var stopOn = (uiRbtnOnDateWeekly.IsChecked.HasValue && uiRbtnOnDateWeekly.IsChecked.Value) ? (dtPickerOnDateWeekP.Value == null ? "" : dtPickerOnDateWeekP.Value.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture)) : "";
                // Each weekday becomes "True" or "False". They are passed Monday to Sunday,
                // between the stop-on date and the id.
                var checkM = uiChkM.IsChecked.ToString();
                var checkT = uiChkT.IsChecked.ToString();
                var checkW = uiChkW.IsChecked.ToString();
                var checkTh = uiChkTh.IsChecked.ToString();
                var checkF = uiChkF.IsChecked.ToString();
                var checkSa = uiChkSa.IsChecked.ToString();
                var checkSu = uiChkSu.IsChecked.ToString();

                // Thirteen arguments. Their order must match what ScheduleWeeklyUpdate expects,
                // because every one of them is a string.
                ServiceInterfaceController.ScheduleWeeklyUpdate(Repeatvalue, startTime, stopNeverWeekly, stopAfter, stopOn, checkM, checkT, checkW, checkTh, checkF, checkSa, checkSu, _workflowId);
            }
            else if (tabControlSave.SelectedIndex == 4)
            {
                try
                {
                    // Same positive-integer check, on the monthly repeat count.
                    if (Convert.ToInt32(txtbNameMonthly.Text) <= 0)
                    {
                        MessageBox.Show(LMC.Phrase["Please select a valid value, bigger than 0"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show(LMC.Phrase["Please select a valid value, bigger than 0"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }

                // Monthly save: the stop count comes from the Text of dtPickerMonthly and the end
                // date from dtPickerOnDateMonthly.
                var Repeatvalue = txtbNameMonthly.Text;
                var startTime = startTimeMonthValue.Value.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
                var stopNeverMonthly = uiRbtnNeverMonthly.IsChecked.ToString();
                var stopAfter = (uiRbtnStopAfterMonthly.IsChecked.HasValue && uiRbtnStopAfterMonthly.IsChecked.Value) ? dtPickerMonthly.Text : "";
                var stopOn = (uiRbtnOnDateMonthly.IsChecked.HasValue && uiRbtnOnDateMonthly.IsChecked.Value) ? (dtPickerOnDateMonthly.Value == null ? "" : dtPickerOnDateMonthly.Value.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture)) : "";

                ServiceInterfaceController.ScheduleMonthlyUpdate(Repeatvalue, startTime, stopNeverMonthly, stopAfter, stopOn, _workflowId);
            }
            else if (tabControlSave.SelectedIndex == 5)
            {
                try
                {
                    // Same positive-integer check, on the yearly repeat count.
                    if (Convert.ToInt32(txtbNameYearly.Text) <= 0)
                    {
                        MessageBox.Show(LMC.Phrase["Please select a valid value, bigger than 0"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show(LMC.Phrase["Please select a valid value, bigger than 0"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }

                // Yearly save: the stop count comes from the Text of dtPickerYear and the end date
                // from dtPickerOnDateYear.
                var Repeatvalue = txtbNameYearly.Text;
                var startTime = startTimeYearValue.Value.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
                var stopNeverYearly = uiRbtnNeverYear.IsChecked.ToString();
                var stopAfter = (uiRbtnStopAfterYear.IsChecked.HasValue && uiRbtnStopAfterYear.IsChecked.Value) ? dtPickerYear.Text : "";
                var stopOn = (uiRbtnOnDateYear.IsChecked.HasValue && uiRbtnOnDateYear.IsChecked.Value) ? (dtPickerOnDateYear.Value == null ? "" : dtPickerOnDateYear.Value.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture)) : "";

                ServiceInterfaceController.ScheduleYearlyUpdate(Repeatvalue, startTime, stopNeverYearly, stopAfter, stopOn, _workflowId);
            }
            else if (tabControlSave.SelectedIndex == 0)
            {
                try
                {
                    // Same positive-integer check, on the minute interval.
                    if (Convert.ToInt32(txtbNameMinute.Text) <= 0)
                    {
                        MessageBox.Show(LMC.Phrase["Please select a valid value, bigger than 0"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show(LMC.Phrase["Please select a valid value, bigger than 0"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }

                // Minutely save, tab index 0: the stop count comes from txtStopAfterMinute and the
                // end date from dtPickerOnDateMinute.
                var Repeatvalue = txtbNameMinute.Text;
                var startTime = startTimeMinuteValue.Value.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
                var stopNeverMinutely = uiRbtnNeverMinute.IsChecked.ToString();
                var stopAfter = (uiRbtnStopAfterMinute.IsChecked.HasValue && uiRbtnStopAfterMinute.IsChecked.Value) ? txtStopAfterMinute.Text :"";
                var stopOn = (uiRbtnOnDateMinute.IsChecked.HasValue && uiRbtnOnDateMinute.IsChecked.Value) ? (dtPickerOnDateMinute.Value == null ? "" : dtPickerOnDateMinute.Value.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture)) : "";

                ServiceInterfaceController.ScheduleMinutelyUpdate(Repeatvalue, startTime, stopNeverMinutely, stopAfter, stopOn, _workflowId);
            }
            else if (tabControlSave.SelectedIndex == 1)
            {
                try
                {
                    // Same positive-integer check, on the hour interval.
                    if (Convert.ToInt32(txtbNameHour.Text) <= 0)
                    {
                        MessageBox.Show(LMC.Phrase["Please select a valid value, bigger than 0"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show(LMC.Phrase["Please select a valid value, bigger than 0"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }

                // Hourly save, tab index 1: the stop count comes from txtStopAfterHour and the end
                // date from dtPickerOnDateHour.
                var Repeatvalue = txtbNameHour.Text;
                var startTime = startTimeHourValue.Value.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
                var stopNeverHourly = uiRbtnNeverHourly.IsChecked.ToString();
                var stopAfter = (uiRbtnStopAfterHour.IsChecked.HasValue && uiRbtnStopAfterHour.IsChecked.Value) ? txtStopAfterHour.Text : "";
                var stopOn = (uiRbtnOnDateHour.IsChecked.HasValue && uiRbtnOnDateHour.IsChecked.Value) ? (dtPickerOnDateHour.Value == null ? "" : dtPickerOnDateHour.Value.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture)) : "";

                ServiceInterfaceController.ScheduleHourlyUpdate(Repeatvalue, startTime, stopNeverHourly, stopAfter, stopOn, _workflowId);
            }

            // Setting DialogResult closes a window opened with ShowDialog and returns true to the
            // caller. It runs after a branch has called the service, and the service call's result
            // does not change it.
            DialogResult = true;
        }

        /// <summary>
        /// Checked/Unchecked handler for the daily "After" option. When selected, it shows the
        /// count label and box and hides the end-date pair, so the two stop inputs are never
        /// visible together. When cleared, it hides its own pair.
        /// </summary>
        private void stopAfterDaily(object sender, RoutedEventArgs e)
        {
            if (uiRbtnStopAfterDaily.IsChecked.HasValue && uiRbtnStopAfterDaily.IsChecked.Value)
            {
                lblAfterDaily.Visibility = Visibility.Visible;
                txtStopAfterDaily.Visibility = Visibility.Visible;
                lblOnDateDaily.Visibility = Visibility.Collapsed;
                dtPickerOnDateDaily.Visibility = Visibility.Collapsed;
            }
            else
            {
                lblAfterDaily.Visibility = Visibility.Collapsed;
                txtStopAfterDaily.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Mirror of stopAfterDaily for "On date". Selecting it shows the end-date pair and hides
        /// the count pair; clearing it hides the end-date pair.
        /// </summary>
        private void stopOnDateCheck(object sender, RoutedEventArgs e)
        {
            if (uiRbtnOnDateDaily.IsChecked.HasValue && uiRbtnOnDateDaily.IsChecked.Value)
            {
                lblAfterDaily.Visibility = Visibility.Collapsed;
                txtStopAfterDaily.Visibility = Visibility.Collapsed;
                lblOnDateDaily.Visibility = Visibility.Visible;
                dtPickerOnDateDaily.Visibility = Visibility.Visible;
            }
            else
            {
                lblOnDateDaily.Visibility = Visibility.Collapsed;
                dtPickerOnDateDaily.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Selecting Never hides all four stop inputs. The null checks let this run before all four
        /// elements exist, which can happen if the radio's Checked event fires during
        /// InitializeComponent.
        /// </summary>
        private void stopNeverDailyCheck(object sender, RoutedEventArgs e)
        {
            if ((lblAfterDaily != null) && (txtStopAfterDaily != null) && (lblOnDateDaily != null) && (dtPickerOnDateDaily != null))
            {
                lblAfterDaily.Visibility = Visibility.Collapsed;
                txtStopAfterDaily.Visibility = Visibility.Collapsed;
                lblOnDateDaily.Visibility = Visibility.Collapsed;
                dtPickerOnDateDaily.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// When the weekly "After" option is selected, this shows the count label and box and hides
        /// the end-date pair.
        /// </summary>
        private void stopAfterWeeklyChecked(object sender, RoutedEventArgs e)
        {
            if (uiRbtnStopAfterWeekly.IsChecked.HasValue && uiRbtnStopAfterWeekly.IsChecked.Value)
            {
                lblAfterWeekly.Visibility = Visibility.Visible;
                dtPickerWeekly.Visibility = Visibility.Visible;
                lblOnDateWeek.Visibility = Visibility.Collapsed;
                dtPickerOnDateWeekP.Visibility = Visibility.Collapsed;
            }
            else
            {
                lblOnDateWeek.Visibility = Visibility.Collapsed;
                dtPickerOnDateWeekP.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// When the weekly "On date" option is selected, this shows the end-date pair and hides the
        /// count pair; when cleared, it hides the end-date pair.
        /// </summary>
        private void onDateWeeklyChecked(object sender, RoutedEventArgs e)
        {
            if (uiRbtnOnDateWeekly.IsChecked.HasValue && uiRbtnOnDateWeekly.IsChecked.Value)
            {
                lblAfterWeekly.Visibility = Visibility.Collapsed;
                dtPickerWeekly.Visibility = Visibility.Collapsed;
                lblOnDateWeek.Visibility = Visibility.Visible;
                dtPickerOnDateWeekP.Visibility = Visibility.Visible;
            }
            else
            {
                lblOnDateWeek.Visibility = Visibility.Collapsed;
                dtPickerOnDateWeekP.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Weekly Never hides every stop input. The null checks let it run while the XAML is still
        /// creating these elements.
        /// </summary>
        private void neverWeeklyChecked(object sender, RoutedEventArgs e)
        {
            if ((lblAfterWeekly != null) && (dtPickerWeekly != null) && (lblOnDateWeek != null) && (dtPickerOnDateWeekP != null))
            {
                lblAfterWeekly.Visibility = Visibility.Collapsed;
                dtPickerWeekly.Visibility = Visibility.Collapsed;
                lblOnDateWeek.Visibility = Visibility.Collapsed;
                dtPickerOnDateWeekP.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// When the monthly "After" option is selected, this shows the count pair and hides the
        /// end-date pair.
        /// </summary>
        private void stopAfterMonthlyChecked(object sender, RoutedEventArgs e)
        {
            if (uiRbtnStopAfterMonthly.IsChecked.HasValue && uiRbtnStopAfterMonthly.IsChecked.Value)
            {
                lblAfterMonthly.Visibility = Visibility.Visible;
                dtPickerMonthly.Visibility = Visibility.Visible;
                lblOnDateMonthly.Visibility = Visibility.Collapsed;
                dtPickerOnDateMonthly.Visibility = Visibility.Collapsed;
            }
            else
            {
                lblOnDateMonthly.Visibility = Visibility.Collapsed;
                dtPickerOnDateMonthly.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// When the monthly "On date" option is selected, this shows the end-date pair and hides
        /// the count pair; when cleared, it hides the end-date pair.
        /// </summary>
        private void onDateMonthlyChecked(object sender, RoutedEventArgs e)
        {
            if (uiRbtnOnDateMonthly.IsChecked.HasValue && uiRbtnOnDateMonthly.IsChecked.Value)
            {
                lblAfterMonthly.Visibility = Visibility.Collapsed;
                dtPickerMonthly.Visibility = Visibility.Collapsed;
                lblOnDateMonthly.Visibility = Visibility.Visible;
                dtPickerOnDateMonthly.Visibility = Visibility.Visible;
            }
            else
            {
                lblOnDateMonthly.Visibility = Visibility.Collapsed;
                dtPickerOnDateMonthly.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Monthly Never hides every stop input, guarded against elements that do not exist yet
        /// during loading.
        /// </summary>
        private void neverMonthlyChecked(object sender, RoutedEventArgs e)
        {
            if ((lblAfterMonthly != null) && (dtPickerMonthly != null) && (lblOnDateMonthly != null) && (dtPickerOnDateMonthly != null))
            {
                lblAfterMonthly.Visibility = Visibility.Collapsed;
                dtPickerMonthly.Visibility = Visibility.Collapsed;
                lblOnDateMonthly.Visibility = Visibility.Collapsed;
                dtPickerOnDateMonthly.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// When the yearly "After" option is selected, this shows the count pair and hides the
        /// end-date pair.
        /// </summary>
        private void stopAfterYearChecked(object sender, RoutedEventArgs e)
        {
            if (uiRbtnStopAfterYear.IsChecked.HasValue && uiRbtnStopAfterYear.IsChecked.Value)
            {
                lblAfterYear.Visibility = Visibility.Visible;
                dtPickerYear.Visibility = Visibility.Visible;
                lblOnDateYear.Visibility = Visibility.Collapsed;
                dtPickerOnDateYear.Visibility = Visibility.Collapsed;
            }
            else
            {
                lblOnDateYear.Visibility = Visibility.Collapsed;
                dtPickerOnDateYear.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// When the yearly "On date" option is selected, this shows the end-date pair and hides the
        /// count pair; when cleared, it hides the end-date pair.
        /// </summary>
        private void onDateYearChecked(object sender, RoutedEventArgs e)
        {
            if (uiRbtnOnDateYear.IsChecked.HasValue && uiRbtnOnDateYear.IsChecked.Value)
            {
                lblAfterYear.Visibility = Visibility.Collapsed;
                dtPickerYear.Visibility = Visibility.Collapsed;
                lblOnDateYear.Visibility = Visibility.Visible;
                dtPickerOnDateYear.Visibility = Visibility.Visible;
            }
            else
            {
                lblOnDateYear.Visibility = Visibility.Collapsed;
                dtPickerOnDateYear.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Yearly Never hides every stop input, guarded against elements that do not exist yet
        /// during loading.
        /// </summary>
        private void neverYearChecked(object sender, RoutedEventArgs e)
        {
            if ((lblAfterYear != null) && (dtPickerYear != null) && (lblOnDateYear != null) && (dtPickerOnDateYear != null))
            {
                lblAfterYear.Visibility = Visibility.Collapsed;
                dtPickerYear.Visibility = Visibility.Collapsed;
                lblOnDateYear.Visibility = Visibility.Collapsed;
                dtPickerOnDateYear.Visibility = Visibility.Collapsed;
            }
        }

        private void StartTimeHour_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        /// <summary>
        /// Hourly "After" handler. When selected, it shows the count pair and hides the end-date
        /// pair; when cleared, it hides the count pair.
        /// </summary>
        private void stopAfterHour(object sender, RoutedEventArgs e)
        {
            if (uiRbtnStopAfterHour.IsChecked.HasValue && uiRbtnStopAfterHour.IsChecked.Value)
            {
                lblAfterHour.Visibility = Visibility.Visible;
                txtStopAfterHour.Visibility = Visibility.Visible;
                lblOnDateHour.Visibility = Visibility.Collapsed;
                dtPickerOnDateHour.Visibility = Visibility.Collapsed;
            }
            else
            {
                lblAfterHour.Visibility = Visibility.Collapsed;
                txtStopAfterHour.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Hourly "On date" handler. When selected, it shows the end-date pair and hides the count
        /// pair; when cleared, it hides the end-date pair.
        /// </summary>
        private void stopOnDateHourCheck(object sender, RoutedEventArgs e)
        {
            if (uiRbtnOnDateHour.IsChecked.HasValue && uiRbtnOnDateHour.IsChecked.Value)
            {
                lblAfterHour.Visibility = Visibility.Collapsed;
                txtStopAfterHour.Visibility = Visibility.Collapsed;
                lblOnDateHour.Visibility = Visibility.Visible;
                dtPickerOnDateHour.Visibility = Visibility.Visible;
            }
            else
            {
                lblOnDateHour.Visibility = Visibility.Collapsed;
                dtPickerOnDateHour.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Hourly Never hides all four stop inputs. The null checks cover a Checked event raised
        /// before every element is created.
        /// </summary>
        private void stopNeverHourlyCheck(object sender, RoutedEventArgs e)
        {
            if ((lblAfterHour != null) && (txtStopAfterHour != null) && (lblOnDateHour != null) && (dtPickerOnDateHour != null))
            {
                lblAfterHour.Visibility = Visibility.Collapsed;
                txtStopAfterHour.Visibility = Visibility.Collapsed;
                lblOnDateHour.Visibility = Visibility.Collapsed;
                dtPickerOnDateHour.Visibility = Visibility.Collapsed;
            }
        }

        private void OnHour_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        private void startTimeMinuteValue_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        /// <summary>
        /// Minutely Never hides all four stop inputs. The null checks cover a Checked event raised
        /// before every element is created.
        /// </summary>
        private void stopNeverMinuteCheck(object sender, RoutedEventArgs e)
        {
            if ((lblAfterMinute != null) && (txtStopAfterMinute != null) && (lblOnDateMinute != null) && (dtPickerOnDateMinute != null))
            {
                lblAfterMinute.Visibility = Visibility.Collapsed;
                txtStopAfterMinute.Visibility = Visibility.Collapsed;
                lblOnDateMinute.Visibility = Visibility.Collapsed;
                dtPickerOnDateMinute.Visibility = Visibility.Collapsed;
            }
        }

        private void OnMinute_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

        /// <summary>
        /// Minutely "After" handler. When selected, it shows the count pair and hides the end-date
        /// pair; when cleared, it hides the count pair.
        /// </summary>
        private void stopAfterMinute(object sender, RoutedEventArgs e)
        {
            if (uiRbtnStopAfterMinute.IsChecked.HasValue && uiRbtnStopAfterMinute.IsChecked.Value)
            {
                lblAfterMinute.Visibility = Visibility.Visible;
                txtStopAfterMinute.Visibility = Visibility.Visible;
                lblOnDateMinute.Visibility = Visibility.Collapsed;
                dtPickerOnDateMinute.Visibility = Visibility.Collapsed;
            }
            else
            {
                lblAfterMinute.Visibility = Visibility.Collapsed;
                txtStopAfterMinute.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Minutely "On date" handler. When selected, it shows the end-date pair and hides the
        /// count pair; when cleared, it hides the end-date pair.
        /// </summary>
        private void stopOnDateMinuteCheck(object sender, RoutedEventArgs e)
        {
            if (uiRbtnOnDateMinute.IsChecked.HasValue && uiRbtnOnDateMinute.IsChecked.Value)
            {
                lblAfterMinute.Visibility = Visibility.Collapsed;
                txtStopAfterMinute.Visibility = Visibility.Collapsed;
                lblOnDateMinute.Visibility = Visibility.Visible;
                dtPickerOnDateMinute.Visibility = Visibility.Visible;
            }
            else
            {
                lblOnDateMinute.Visibility = Visibility.Collapsed;
                dtPickerOnDateMinute.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Writes the view-by-all setting to the service as soon as the box is checked, independent
        /// of Save. The value sent is !IsChecked ?? true: the lifted ! turns true into false, so a
        /// checked box sends false. The message appears only when the service call returns true.
        /// </summary>
        private void chkViewByAll_Checked(object sender, RoutedEventArgs e)
        {
            int wfId = Int32.Parse(_workflowId);
            if (ServiceInterfaceController.SetScheduledWFUser(wfId, !chkViewByAll.IsChecked ?? true))
                MessageBox.Show("All the users will have rights on the scheduled workflow", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Same call on unchecking: !false gives true, so true is sent. An indeterminate null would
        /// also become true through ?? true. The owner-only message appears only when the service
        /// returns true.
        /// </summary>
        private void chkViewByAll_Unchecked(object sender, RoutedEventArgs e)
        {
            int wfId = Int32.Parse(_workflowId);
            if (ServiceInterfaceController.SetScheduledWFUser(wfId, !chkViewByAll.IsChecked ?? true))
                MessageBox.Show("Only the owner user will have rights on the scheduled workflow", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Writes the fallback flag immediately as IsChecked ?? false, so a checked box sends true.
        /// The confirmation appears only when the service reports success.
        /// </summary>
        private void chkFallback_Checked(object sender, RoutedEventArgs e)
        {
            int wfId = Int32.Parse(_workflowId);
            if (ServiceInterfaceController.SetScheduledFallback(wfId, chkFallback.IsChecked ?? false))
            {
                MessageBox.Show("Fallback enabled.", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        /// <summary>
        /// On unchecking, IsChecked is false, so false is sent. As with checking, the message
        /// depends on the service returning true.
        /// </summary>
        private void chkFallback_Unchecked(object sender, RoutedEventArgs e)
        {
            int wfId = Int32.Parse(_workflowId);
            if (ServiceInterfaceController.SetScheduledFallback(wfId, chkFallback.IsChecked ?? false))
            {
                MessageBox.Show("Fallback disabled.", "Info", MessageBoxButton.OK, MessageBoxImage.Information);

            }
        }

        /// <summary>
        /// Opens the parameter viewer modally with the id converted to an int as SchedulerId. This
        /// dialog waits until that window closes.
        /// </summary>
        private void clickParams(object sender, RoutedEventArgs e)
        {
            new dlgViewParameters() { SchedulerId = Convert.ToInt32(_workflowId) }.ShowDialog();
        }

    }
}

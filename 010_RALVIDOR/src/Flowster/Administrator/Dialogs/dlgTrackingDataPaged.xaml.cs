/*
 * Shows a workflow run's tracking log in a dialog. The raw log is loaded from the service page by
 * page into a filterable grid, a visual tree is built once from the full log, and an approval tab
 * lists who has voted. Window_Loaded fetches the first page together with the run's details and
 * parameters. Each navigation handler refetches a page and rebuilds the grid's collection, keeping
 * currentPage and repData in step. Live tracking reuses the last-page handler on a 20-second
 * DispatcherTimer, and the approval tab reruns TimerApproval_Tick, which rebuilds its rows from
 * approval logs.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.ExecutionController;
using RALVIDOR.Flowster.Administrator.Reports;
using RALVIDOR.Flowster.Administrator.UserControls;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public partial class dlgTrackingDataPaged : MetroWindow
    {
        /// <summary>
        /// Workflow GUID given to the constructor; every service call in this dialog is keyed by
        /// it.
        /// </summary>
        private string sWfGUID = String.Empty;
        /// <summary>
        /// Last reporting data fetched. It is static, so all instances of this dialog read and
        /// replace the same object. btnNext and btnLast read its PageCount from the previous fetch.
        /// </summary>
        private static ReportingData repData = new ReportingData();
        /// <summary>
        /// Grid rows for the page on display. Each page load builds a new collection instead of
        /// clearing this one, then assigns it to dgTrackData.
        /// </summary>
        private ObservableCollection<TrackingWrapperData> mainCol = new ObservableCollection<TrackingWrapperData>();
        /// <summary>
        /// Zero-based index of the page on display; the page label shows it plus one.
        /// </summary>
        private int currentPage = 0;
        /// <summary>
        /// Drives live tracking: its Tick reloads the last page. Its interval is set in
        /// Window_Loaded, and it runs only after chkLiveTracking starts it.
        /// </summary>
        private DispatcherTimer dispatcherTimer = new DispatcherTimer();
        /// <summary>
        /// Timer whose Tick handler is TimerApproval_Tick, wired when the approval tab is selected.
        /// </summary>
        private System.Windows.Forms.Timer timerApproval = new System.Windows.Forms.Timer();
        /// <summary>
        /// Set once the visual tab has been handled, so the full log is fetched and parsed at most
        /// once per dialog.
        /// </summary>
        private bool visualTrackingLoaded = false;

        public dlgTrackingDataPaged(string sWorkflowGUID)
        {
            // InitializeComponent must run first, because it creates the labels and headers that
            // TranslateTrackingData writes to.
            InitializeComponent();
            sWfGUID = sWorkflowGUID;
            this.TranslateTrackingData();
        }

        private void TranslateTrackingData()
        {
            // Each text comes from LMC.Word with UpperFirstLetters. Field labels get a trailing
            // colon, and column headers do not.
            this.Title = LMC.Word["task_tracking_data", LMC.TranslateTypes.UpperFirstLetters];
            this.label7.Content = LMC.Word["label", LMC.TranslateTypes.UpperFirstLetters];

            this.label7.Content = LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            this.label1.Content = LMC.Word["started_by", LMC.TranslateTypes.UpperFirstLetters] + ":";
            this.label2.Content = LMC.Word["started_at", LMC.TranslateTypes.UpperFirstLetters] + ":";
            this.label3.Content = LMC.Word["finished_at", LMC.TranslateTypes.UpperFirstLetters] + ":";
            this.label4.Content = LMC.Word["overall_status", LMC.TranslateTypes.UpperFirstLetters] + ":";
            this.label5.Content = LMC.Word["approval_status", LMC.TranslateTypes.UpperFirstLetters] + ":";
            this.label10.Content = LMC.Word["comments", LMC.TranslateTypes.UpperFirstLetters] + ":";
            this.label6.Content = LMC.Word["parameters", LMC.TranslateTypes.UpperFirstLetters] + ":";
            this.columnNameOfParameters.Header = LMC.Word["name", LMC.TranslateTypes.UpperFirstLetters];
            this.columnValueOfParameters.Header = LMC.Word["value", LMC.TranslateTypes.UpperFirstLetters];
            this.headerUser.Header = LMC.Word["user", LMC.TranslateTypes.UpperFirstLetters];
            this.headerComments.Header = LMC.Word["comments", LMC.TranslateTypes.UpperFirstLetters];
            this.headerStatus.Header = LMC.Word["status", LMC.TranslateTypes.UpperFirstLetters];
            this.headerApprovalType.Header = LMC.Word["approval_type", LMC.TranslateTypes.UpperFirstLetters];
            this.headerDenyComment.Header = LMC.Word["deny_comment", LMC.TranslateTypes.UpperFirstLetters];
            this.headerIsSequential.Header = LMC.Word["is_sequential", LMC.TranslateTypes.UpperFirstLetters];
            this.headerVoted.Header = LMC.Word["voted", LMC.TranslateTypes.UpperFirstLetters];
            this.headerNumberOfDays.Header = LMC.Word["number_of_days", LMC.TranslateTypes.UpperFirstLetters];
            this.headerDenyAction.Header = LMC.Word["deny_action", LMC.TranslateTypes.UpperFirstLetters];
            this.headerLogTimestamp.Header = LMC.Word["timestamp", LMC.TranslateTypes.UpperFirstLetters];

            this.tabItemApproval.Header = LMC.Word["approval", LMC.TranslateTypes.UpperFirstLetters];
        }

        /// <summary>
        /// Returns false only when the first parameter whose Name equals p exactly (case-sensitive)
        /// is flagged IsPassword. A name missing from the list counts as safe, so its value is
        /// shown.
        /// </summary>
        private bool ParameterIsSafe(string p, List<WorkflowParameter_DTO> paramsList)
        {
            var passwordPars = paramsList.FirstOrDefault(ps => ps.Name == p);
            if (passwordPars != null && passwordPars.IsPassword)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a tree of sequences from the whole log text. Each CRLF-separated line is split on
        /// single spaces into date, timestamp, middle words and status. A line of exactly three
        /// tokens whose last token is "started" turns sequence mode on, and one ending in
        /// "completed" turns it off. Lines in sequence mode become nodes, and the other lines feed
        /// Header or top-level footer entries.
        /// </summary>
        private TrackdataExpander.TOCData ParseTrackData(string content)
        {
            string[] tableContent = content.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            bool insideSeq = false;
            var tocData = new TrackdataExpander.TOCData();
            tocData.Sequences = new ObservableCollection<TrackdataExpander.Sequence>();
            for (int i = 0; i < tableContent.Length; i++)
            {
                var value = tableContent[i];
                var content2 = value.Split(new char[] { ' ' });
                // The "started" line is itself parsed as a node with an empty diagram type,
                // because insideSeq is already true below. The "completed" line falls through to
                // the header and footer branches instead.
                if (content2.Count() == 3 && content2[2].ToLower() == "started")
                {
                    insideSeq = true;
                }
                else if (content2.Count() == 3 && content2[2].ToLower() == "completed")
                {
                    insideSeq = false;
                }
                if (insideSeq && content2.Count() >= 3)
                {
                    // For "05/03/2021 10:15:02 Sequence Executing" the tokens give date
                    // "05/03/2021", timestamp "10:15:02", status "executing" and diagramType
                    // "Sequence ". Each middle token keeps a trailing space.
                    var count = content2.Count();
                    var status = content2[count - 1].ToLower();
                    var date = content2[0];

                    var Timestamp = content2[1];
                    var diagramTypeCount = count - 3;
                    string diagramType = string.Empty;
                    for (int j = 0; j < diagramTypeCount; j++)
                    {
                        diagramType = diagramType + content2[2 + j];
                        diagramType = diagramType + " ";
                    }

                    DateTime resultPar = DateTime.Now;
                    // The date must match dd/MM/yyyy exactly. Anything else, such as a wrapped
                    // message line, becomes a Console node holding the whole line with an empty
                    // status.
                    bool isDate = DateTime.TryParseExact(date, new string[] { "dd/MM/yyyy" }, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out resultPar);
                    var seq = new TrackdataExpander.Sequence();
                    if (isDate)
                    {
                        seq.DisplayDate = date;
                        seq.DisplayTimestamp = Timestamp;
                        seq.Status = status;
                        // Names containing dynamicactivity are shown as Workflow. When the first
                        // word after the timestamp contains exception, that single word replaces
                        // both the name and the diagram type.
                        seq.Name = diagramType.ToLower().Contains("dynamicactivity") ? "Workflow" : diagramType;
                        seq.Msg = status;
                        seq.DiagramType = diagramType.ToLower();
                        if (content2[2].ToLower().Contains("exception"))
                        {
                            seq.Name = content2[2];
                            seq.DiagramType = content2[2].ToLower();
                        }
                    }
                    else
                    {
                        seq.Name = "Console";
                        seq.Msg = value;
                        seq.Status = "";
                        seq.DiagramType = "";
                    }
                    // check to which node this should be assigned
                    var node = tocData.Sequences.LastOrDefault();
                    // Walks down the last child at each level to reach the most recently added
                    // node.
                    while (node != null && node.Elements != null && node.Elements.LastOrDefault() != null)
                    {
                        node = node.Elements.LastOrDefault();
                    }
                    // If that node is still executing, a new executing entry nests under it. Any
                    // other status closes the node instead and copies the entry's date and time as
                    // its end; the closing entry itself is not added.
                    if (node != null && node.Status.Contains("executing"))
                    {
                        if (node.Elements == null)
                        {
                            node.Elements = new ObservableCollection<TrackdataExpander.Sequence>();
                        }
                        if (seq.Status.Contains("executing"))
                        {
                            node.Elements.Add(seq);
                        }
                        else
                        {
                            node.Status = "closed";
                            node.DisplayEndDate = seq.DisplayDate;
                            node.DisplayEndTimestamp = seq.DisplayTimestamp;
                        }
                    }
                    else if (node != null && !node.Status.ToLower().Contains("footer") && !node.Status.ToLower().Contains("header"))
                    {
                        // The deepest node is no longer executing, so the search restarts at the
                        // last top-level node and descends only through executing children, for
                        // example when an inner step has closed but its parent still runs. The
                        // entry is added there unless its status contains closed, in which case
                        // that node is closed.
                        node = tocData.Sequences.LastOrDefault();
                        while (node != null && node.Elements != null && node.Elements.LastOrDefault(a => a.Status.Contains("executing")) != null)
                        {
                            node = node.Elements.LastOrDefault(a => a.Status.Contains("executing"));
                        }
                        if (node != null)
                        {
                            if (node.Elements == null)
                            {
                                node.Elements = new ObservableCollection<TrackdataExpander.Sequence>();
                            }
                            if (!seq.Status.Contains("closed"))
                            {
                                node.Elements.Add(seq);
                            }
                            else
                            {
                                node.Status = "closed";
                                node.DisplayEndDate = seq.DisplayDate;
                                node.DisplayEndTimestamp = seq.DisplayTimestamp;
                            }
                        }
                    }
                    else
                    {
                        // Reached for the first node, or when the latest top-level entry is a
                        // header or footer, so the entry starts a new top-level node.
                        tocData.Sequences.Add(seq);
                    }

                }
                else if (tocData.Header == null && content2.Count() > 3)
                {
                    // Outside sequence mode, the first line with more than three tokens becomes
                    // the header, its words rejoined with trailing spaces.
                    string line = string.Empty;
                    foreach (var word in content2)
                    {
                        line = line + word;
                        line = line + " ";
                    }
                    tocData.Header = line;
                }
                else if (tocData.Footer == null)
                {
                    // Nothing in this method sets Footer, so every later line outside sequence
                    // mode comes here and may add a top-level entry whose status is footer.
                    var count = content2.Count();
                    if (count > 3)
                    {
                        var date = content2[0];

                        var Timestamp = content2[1];
                        var diagramTypeCount = count - 3;
                        string diagramType = string.Empty;
                        for (int j = 0; j < diagramTypeCount; j++)
                        {
                            diagramType = diagramType + content2[2 + j];
                            diagramType = diagramType + " ";
                        }

                        DateTime resultPar = DateTime.Now;
                        bool isDate = DateTime.TryParseExact(date, new string[] { "dd/MM/yyyy" }, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out resultPar);

                        if (isDate)
                        {
                            // Lines whose middle words contain workflow console become footer
                            // entries named by those words.
                            if (diagramType.ToLower().Contains("workflow console"))
                            {
                                tocData.Sequences.Add(new TrackdataExpander.Sequence
                                {
                                    Name = diagramType,
                                    DisplayDate = date,
                                    DisplayTimestamp = Timestamp,
                                    Status = "footer"
                                });
                            }
                            else if (diagramType.Contains(":") && diagramType.Split(':')[0].ToLower().Contains("result") && diagramType.Split(':').Count() > 1)
                            {
                                // For a line like "05/03/2021 10:15:02 Result: OK", the text
                                // before the first colon of diagramType becomes the name. Msg is
                                // the fourth part of the whole line split on colons. The
                                // timestamp's two colons come first, so the parts are "05/03/2021
                                // 10", "15", "02 Result" and " OK", giving " OK".
                                tocData.Sequences.Add(new TrackdataExpander.Sequence
                                {
                                    Name = diagramType.Remove(diagramType.IndexOf(':')),
                                    DisplayDate = date,
                                    DisplayTimestamp = Timestamp,
                                    Status = "footer",
                                    Msg = tableContent[i].Split(':')[3]
                                });
                            }
                        }
                    }
                    else
                    {
                        // Lines of three tokens or fewer use the culture-dependent TryParse on
                        // their first token. Those not starting with a date become Console footer
                        // entries, and empty lines are skipped.
                        var date = content2[0];
                        DateTime resultPar = DateTime.Now;
                        bool isDate = DateTime.TryParse(date, out resultPar);

                        if (!isDate && tableContent[i] != "")
                        {
                            tocData.Sequences.Add(new TrackdataExpander.Sequence
                            {
                                Name = "Console",
                                Status = "footer",
                                Msg = tableContent[i]
                            });
                        }
                    }
                }
            }
            return tocData;
        }

        /// <summary>
        /// Every page handler follows one pattern: fetch with GetReportingDataPaged (always passing
        /// 10000 as the third argument), wrap each line in a TrackingWrapperData, swap ItemsSource
        /// to the new collection and rewrite the label. PageCount acts as the last zero-based page
        /// index. With PageCount 2, pages 0 to 2 exist and the label reads "Page 1 of 3".
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing on the first page, so currentPage never drops below zero.
            if (currentPage > 0)
            {
                currentPage--;
                repData = ServiceInterface.GetReportingDataPaged(sWfGUID, currentPage, 10000);
                mainCol = new ObservableCollection<TrackingWrapperData>();

                foreach (string track in repData.lTrackingData)
                {
                    mainCol.Add(new TrackingWrapperData { Value = track });
                }
                dgTrackData.ItemsSource = mainCol;
                textBlock1.Text = "Page " + (currentPage + 1).ToString() + " of " + (repData.PageCount + 1).ToString();
            }
        }

        private void btnLast_Click(object sender, RoutedEventArgs e)
        {
            // Uses PageCount from the previous fetch, so a page added since then is reached on the
            // next call. currentPage is then taken from the new response.
            repData = ServiceInterface.GetReportingDataPaged(sWfGUID, repData.PageCount, 10000);
            currentPage = repData.PageCount;
            mainCol = new ObservableCollection<TrackingWrapperData>();

            foreach (string track in repData.lTrackingData)
            {
                mainCol.Add(new TrackingWrapperData { Value = track });
            }
            dgTrackData.ItemsSource = mainCol;
            textBlock1.Text = "Page " + (currentPage + 1).ToString() + " of " + (repData.PageCount + 1).ToString();
        }

        private void btnFirst_Click(object sender, RoutedEventArgs e)
        {
            // Resets to page 0 from any page.
            currentPage = 0;
            repData = ServiceInterface.GetReportingDataPaged(sWfGUID, 0, 10000);
            mainCol = new ObservableCollection<TrackingWrapperData>();

            foreach (string track in repData.lTrackingData)
            {
                mainCol.Add(new TrackingWrapperData { Value = track });
            }
            dgTrackData.ItemsSource = mainCol;
            textBlock1.Text = "Page " + (currentPage + 1).ToString() + " of " + (repData.PageCount + 1).ToString();
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the last index known from the previous fetch.
            if (currentPage < repData.PageCount)
            {
                currentPage++;
                repData = ServiceInterface.GetReportingDataPaged(sWfGUID, currentPage, 10000);
                mainCol = new ObservableCollection<TrackingWrapperData>();

                foreach (string track in repData.lTrackingData)
                {
                    mainCol.Add(new TrackingWrapperData { Value = track });
                }
                dgTrackData.ItemsSource = mainCol;
                textBlock1.Text = "Page " + (currentPage + 1).ToString() + " of " + (repData.PageCount + 1).ToString();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The theme is applied before any data is loaded.
            AdministratorThemeManager.ApplyTheme(this);

            // Initial load of page 0. currentPage is still 0 here, so the label reads "Page 1 of
            // ...".
            repData = ServiceInterface.GetReportingDataPaged(sWfGUID, 0, 10000);
            mainCol = new ObservableCollection<TrackingWrapperData>();

            foreach (string track in repData.lTrackingData)
            {
                mainCol.Add(new TrackingWrapperData { Value = track });
            }
            dgTrackData.ItemsSource = mainCol;
            textBlock1.Text = "Page " + (currentPage + 1).ToString() + " of " + (repData.PageCount + 1).ToString();
            btnNext.Click += btnNext_Click;
            btnBack.Click += btnBack_Click;
            btnLast.Click += btnLast_Click;
            btnFirst.Click += btnFirst_Click;
            // The timer is set to 20 seconds but not started here; CheckBox_Checked starts it.
            dispatcherTimer.Tick += dispatcherTimer_Tick;
            dispatcherTimer.Interval = new TimeSpan(0, 0, 20);

            // The detail fields are filled from the page-0 response.
            lblName.Content = "Details for Workflow: " + repData.sName + " (" + repData.sTaskTimestamp + ")";
            txtComments.Text = repData.sComments;
            txtDescription.Text = repData.sDescription;
            txtTrackData.Text = repData.sTrackingData;
            txtStartedBy.Text = repData.sStartedBy;
            txtStartedAt.Text = repData.sStartedAt;
            txtFinishedAt.Text = repData.sFinishedAt;
            txtOverallStatus.Text = repData.sOverallStatus;
            txtApprovalStatus.Text = repData.sApprovalStatus;

            // A log of 500000 characters or more hides the visual tab and selects the basic tab.
            // tabControl_SelectionChanged applies the same limit when the visual tab is opened.
            if (repData.sTrackingData.Length >= 500000)
            {
                tabItemVisual.Visibility = Visibility.Collapsed;
                tabItemBasic.IsSelected = true;
                MessageBox.Show(RALVIDOR.Flowster.Administrator.Classes.LMC.Word["MG122", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            // The parameter list is read from the database for the workflow ID mapped from the
            // GUID, and it supplies the IsPassword flags.
            var parameterslog = ServiceInterface.GetParametersFromDB(ServiceInterface.GetWfIDForGuid(sWfGUID));
            Dictionary<string, string> paramDictTemp = new Dictionary<string, string>();
            foreach (var pair in repData.lstParams)
            {
                // Values of password parameters are shown as the text Encrypted.
                if (ParameterIsSafe(pair.Key, parameterslog))
                    paramDictTemp.Add(pair.Key, pair.Value);
                else
                    paramDictTemp.Add(pair.Key, "Encrypted");
            }

            // Virtual log parameters are added only under names not already present, so on a
            // duplicate name the value from repData.lstParams is kept.
            var parameterslogNames = ServiceInterface.GetLogVirtualParameters(sWfGUID);
            foreach (var pair in parameterslogNames)
            {
                if (!paramDictTemp.ContainsKey(pair.Name))
                    paramDictTemp.Add(pair.Name, pair.Value);
            }

            // The dictionary is bound directly, so each list item is a KeyValuePair of name and
            // value.
            lbxParameters.ItemsSource = paramDictTemp;
        }

        private void ui_buttonOk_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fetches the full, unpaged report data on a BackgroundWorker and opens ReportTrackingHost
        /// with it. This local repData is separate from the static field.
        /// </summary>
        private void ui_buttonReports_Click(object sender, RoutedEventArgs e)
        {
            ReportingData repData = new ReportingData();
            using (BackgroundWorker bgWorker = new BackgroundWorker())
            {
                bgWorker.DoWork += (a, b) =>
                {
                    // backgroundTasks is changed through the dispatcher because DoWork runs on a
                    // worker thread.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        wndMain.backgroundTasks.Add(LMC.Phrase["Generate report"]);
                    }));
                    repData = ServiceInterface.GetReportingData(sWfGUID);
                };

                // On completion, the progress ring is stopped, the phrase added in DoWork is
                // removed, and the report window opens non-modally.
                bgWorker.RunWorkerCompleted += delegate (object a, RunWorkerCompletedEventArgs b)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        App.mainView.progressRing.IsActive = false;
                        wndMain.backgroundTasks.Remove(LMC.Phrase["Generate report"]);
                        ReportTrackingHost dialog = new ReportTrackingHost(repData, sWfGUID);
                        dialog.Show();
                    }));
                };
                bgWorker.RunWorkerAsync();
            }
        }

        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            // Stopping both timers halts further page reloads and approval queries once the dialog
            // closes.
            dispatcherTimer.Stop();
            this.timerApproval.Stop();
        }

        /// <summary>
        /// Starting live tracking loads the last page at once, without waiting for the first
        /// 20-second tick.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (chkLiveTracking.IsChecked == true)
            {
                dispatcherTimer.Start();
                btnLast_Click(null, null);
                if (dgTrackData.Items.Count > 0)
                {
                    if (chkAutoScroll.IsChecked == true)
                    {
                        // The grid's first visual child is expected to be a Decorator holding the
                        // ScrollViewer. If the template differs, the casts yield null and
                        // scrolling is skipped.
                        Decorator border = VisualTreeHelper.GetChild(dgTrackData, 0) as Decorator;
                        if (border != null)
                        {
                            ScrollViewer scroll = border.Child as ScrollViewer;
                            if (scroll != null) scroll.ScrollToEnd();
                        }
                    }
                }
            }
            else
            {
                dispatcherTimer.Stop();
            }
        }

        /// <summary>
        /// Each tick reloads the last page. Because a new collection is assigned, its default view
        /// has no filter until txtFilter changes again.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            btnLast_Click(null, null);

            if (dgTrackData.Items.Count > 0)
            {
                if (chkAutoScroll.IsChecked == true)
                {
                    Decorator border = VisualTreeHelper.GetChild(dgTrackData, 0) as Decorator;
                    if (border != null)
                    {
                        ScrollViewer scroll = border.Child as ScrollViewer;
                        if (scroll != null) scroll.ScrollToEnd();
                    }
                }
            }
        }

        /// <summary>
        /// Same body as CheckBox_Checked. It branches on the checkbox's current state, so after an
        /// uncheck it takes the else path and stops the timer.
        /// </summary>
        private void chkLiveTracking_Unchecked(object sender, RoutedEventArgs e)
        {
            if (chkLiveTracking.IsChecked == true)
            {
                dispatcherTimer.Start();
                btnLast_Click(null, null);

                if (dgTrackData.Items.Count > 0)
                {
                    if (chkAutoScroll.IsChecked == true)
                    {
                        Decorator border = VisualTreeHelper.GetChild(dgTrackData, 0) as Decorator;
                        if (border != null)
                        {
                            ScrollViewer scroll = border.Child as ScrollViewer;
                            if (scroll != null) scroll.ScrollToEnd();
                        }
                    }
                }
            }
            else
            {
                dispatcherTimer.Stop();
            }
        }

        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event that also bubbles up from selectors inside the
            // tabs, such as the grid. For those, AddedItems holds no TabItem and nothing happens.
            TabItem tabItem = e.AddedItems.Count > 0 ? e.AddedItems[0] as TabItem : null;

            if (tabItem != null)
            {
                if (tabItem.Name == "tabItemBasic")
                {
                    // Refresh re-applies any filter to the rows on display.
                    dgTrackData.Items.Refresh();
                }
                else if (tabItem.Name == "tabItemVisual" && !visualTrackingLoaded)
                {
                    // The visual tab needs the whole log, so it calls GetReportingData rather than
                    // fetching a single page.
                    var repDataTemp = ServiceInterface.GetReportingData(sWfGUID);
                    if (repDataTemp.sTrackingData.Length < 500000)
                    {
                        var tocData = ParseTrackData(repDataTemp.sTrackingData);
                        this.expanderTrack.TocData = tocData;
                    }
                    else
                    {
                        tabItemVisual.Visibility = Visibility.Collapsed;
                        tabItemBasic.IsSelected = true;
                        MessageBox.Show(RALVIDOR.Flowster.Administrator.Classes.LMC.Word["MG122", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    // Set on both paths, so an oversized log is fetched only once and never
                    // retried.
                    visualTrackingLoaded = true;
                }
                else if (tabItem.Name == "tabItemApproval")
                {
                    // The interval is 10000 milliseconds. The handler is wired and then called
                    // once right away so the tab fills immediately.
                    timerApproval.Interval = 10000;
                    timerApproval.Tick += TimerApproval_Tick;
                    TimerApproval_Tick(null, null);
                }
            }
        }

        /// <summary>
        /// Builds approval rows for this workflow. While its status is exactly Started, pending
        /// approvals for the logged-in user are looked up in two groups, approvals with activity
        /// and approvals with values. If neither produces rows, all non-pending logs for the
        /// workflow are listed instead. Any exception is swallowed, leaving the previous rows
        /// bound.
        /// </summary>
        private void TimerApproval_Tick(object sender, EventArgs e)
        {
            try
            {
                var items = new List<object>();
                if (ServiceInterface.GetWorkflowStatus(this.sWfGUID) == "Started")
                {
                    var userId = ServiceInterfaceController.GetUserForSamAccount(GlobalData.Instance.loggedinUser, GlobalData.Instance.loggedinDomain);
                    var approvalTimestamps = ServiceInterfaceController.GetTimestampsApprovalWithValues(userId);
                    var approvalTimestampsWActivity = ServiceInterfaceController.GetTimestampsApprovalFromActivity(userId);

                    if (approvalTimestampsWActivity != null)
                    {
                        // Both groups of the result, keyed true and false, are merged, and only
                        // the first entry with this workflow GUID is used.
                        var approvalWithActivityFound = approvalTimestampsWActivity[true]
                            .Union(approvalTimestampsWActivity[false])
                            .FirstOrDefault(a => a.WF_Guid == sWfGUID);

                        if (approvalWithActivityFound != null)
                        {
                            string container = approvalWithActivityFound.ActivityDisplayName ?? "";
                            var usersToShow = ServiceInterfaceController.GetActivityUsers(approvalWithActivityFound.ID).ToList();
                            var approvalLogs = ServiceInterfaceController.GetApprovalLogs(approvalWithActivityFound.ID);
                            // The submitter's newest log supplies DenyAction, IsSequential and
                            // NumberOfDays for users who have no log yet.
                            var approvalLogSubmittedBy = approvalLogs.Where(x => x.GroupChildId == approvalWithActivityFound.ID_Group_Child_SubmittedBy).OrderByDescending(a => a.Timestamp).FirstOrDefault();

                            string submitterSequential = "";
                            string submitterNumOfDays = "";
                            string submitterDenyAction = "";
                            if (approvalLogSubmittedBy != null)
                            {
                                // A DenyAction of true maps to Continue execution, and false or
                                // null maps to Stop Execution.
                                submitterDenyAction = (approvalLogSubmittedBy.DenyAction.HasValue && approvalLogSubmittedBy.DenyAction.Value) ? "Continue execution" : "Stop Execution";
                                submitterSequential = approvalLogSubmittedBy.IsSequential ? "Yes" : "No";
                                submitterNumOfDays = approvalLogSubmittedBy.NumberOfDays.ToString();
                            }

                            foreach (var userActivity in usersToShow)
                            {
                                // Each user's newest log fills the row. Without a log the status
                                // is pending, and Voted and Result are blank. Result maps approved
                                // to Yes, denied to No and anything else to blank.
                                var approvalLog = approvalLogs.Where(x => x.GroupChildId == userActivity.ID).OrderByDescending(a => a.Timestamp).FirstOrDefault();
                                var statusTemp = approvalLog != null ? approvalLog.Status : "pending";
                                // Anonymous objects, so the grid columns bind to these property
                                // names; renaming a property empties its column.
                                items.Add(new
                                {
                                    ApprovalType = "Approve with activity",
                                    DenyAction = approvalLog != null ? ((approvalLog.DenyAction.HasValue && approvalLog.DenyAction.Value) ? "Continue execution" : "Stop Execution") : submitterDenyAction,
                                    DenyComment = approvalLog != null ? approvalLog.DenyComment : "",
                                    IsSequential = approvalLog != null ? (approvalLog.IsSequential ? "Yes" : "No") : submitterSequential,
                                    NumberOfDays = approvalLog != null ? approvalLog.NumberOfDays.ToString() : submitterNumOfDays,
                                    Result = statusTemp == "approved" ? "Yes" : (statusTemp == "denied" ? "No" : ""),
                                    Status = statusTemp,
                                    User = userActivity.Identifier,
                                    Voted = statusTemp == "pending" ? "" : (approvalLog != null ? approvalLog.Timestamp.ToString() : ""),
                                    Groups = ServiceInterface.GetRoleNameById(approvalWithActivityFound.ID_Role.Value),
                                    Container = container
                                });
                            }
                        }
                    }

                    if (approvalTimestamps != null)
                    {
                        // Same lookup for approvals with values. These elements are tuples, and
                        // Item1 carries the approval.
                        var approvalWithValuesFound = approvalTimestamps[true]
                            .Union(approvalTimestamps[false])
                            .FirstOrDefault(a => a.Item1.WF_Guid == sWfGUID);

                        if (approvalWithValuesFound != null)
                        {
                            string container = approvalWithValuesFound.Item1.ActivityDisplayName ?? "";
                            var usersToShow = ServiceInterfaceController.GetUsersForApprovalWithValues(approvalWithValuesFound.Item1.ID).ToList();
                            var approvalLogs = ServiceInterfaceController.GetApprovalLogs(approvalWithValuesFound.Item1.ID);
                            var approvalLogSubmittedBy = approvalLogs.Where(x => x.GroupChildId == approvalWithValuesFound.Item1.ID_Group_Child_SubmittedBy).OrderByDescending(a => a.Timestamp).FirstOrDefault();

                            string submitterSequential = "";
                            string submitterNumOfDays = "";
                            string submitterDenyAction = "";
                            if (approvalLogSubmittedBy != null)
                            {
                                submitterDenyAction = (approvalLogSubmittedBy.DenyAction.HasValue && approvalLogSubmittedBy.DenyAction.Value) ? "Continue execution" : "Stop Execution";
                                submitterSequential = approvalLogSubmittedBy.IsSequential ? "Yes" : "No";
                                submitterNumOfDays = approvalLogSubmittedBy.NumberOfDays.ToString();
                            }

                            foreach (var userActivity in usersToShow)
                            {
                                // Users here are resolved to an ID through CreateOrGetUser. That
                                // ID is matched to logs by GroupChildId, and getChildForID
                                // supplies the shown Identifier.
                                int gcid = ServiceInterface.CreateOrGetUser(userActivity);
                                var gc = ServiceInterface.getChildForID(gcid);

                                var approvalLog = approvalLogs.Where(x => x.GroupChildId == gcid).OrderByDescending(a => a.Timestamp).FirstOrDefault();
                                var statusTemp = approvalLog != null ? approvalLog.Status : "pending";
                                items.Add(new
                                {
                                    ApprovalType = "Approve with Values",
                                    DenyAction = approvalLog != null ? ((approvalLog.DenyAction.HasValue && approvalLog.DenyAction.Value) ? "Continue execution" : "Stop Execution") : submitterDenyAction,
                                    DenyComment = approvalLog != null ? approvalLog.DenyComment : "",
                                    IsSequential = approvalLog != null ? (approvalLog.IsSequential ? "Yes" : "No") : submitterSequential,
                                    NumberOfDays = approvalLog != null ? approvalLog.NumberOfDays.ToString() : submitterNumOfDays,
                                    Result = statusTemp == "approved" ? "Yes" : (statusTemp == "denied" ? "No" : ""),
                                    Status = statusTemp,
                                    User = gc.Identifier,
                                    Voted = statusTemp == "pending" ? "" : (approvalLog != null ? approvalLog.Timestamp.ToString() : ""),
                                    Container = container
                                });
                            }
                        }
                    }
                }

                // Fallback when the workflow is not Started or no pending approval for it was
                // found.
                if (!items.Any())
                {
                    var approvalLogs = ServiceInterfaceController.GetApprovalLogsByWFGuid(sWfGUID, GlobalData.Instance.tenantId);
                    string submitterSequential = "";
                    string submitterNumOfDays = "";
                    string submitterDenyAction = "";

                    // Pending logs are left out, so every row here carries a vote with its
                    // Timestamp.
                    foreach (var approvalLog in approvalLogs.Where(x => x.Status != "pending"))
                    {
                        String container = "";

                        // Types 3 and 4, labelled below as Approve with Values and Approve with
                        // activity, take their container name from the approval detail. Other
                        // types show as Classic Approval with no container.
                        if (approvalLog.ApprovalType == 3 || approvalLog.ApprovalType == 4)
                        {
                            var approvalDetail = ServiceInterface.GetActivity_Approval_Detail(approvalLog.ApprovalDetailId);
                            container = approvalDetail != null ? approvalDetail.ActivityDisplayName : "";
                        }

                        // In this list each row's deny action, sequential flag and days come from
                        // its own log.
                        submitterDenyAction = (approvalLog.DenyAction.HasValue && approvalLog.DenyAction.Value) ? "Continue execution" : "Stop Execution";
                        submitterSequential = approvalLog.IsSequential ? "Yes" : "No";
                        submitterNumOfDays = approvalLog.NumberOfDays.ToString();

                        var gc = ServiceInterface.getChildForID(approvalLog.GroupChildId);

                        var statusTemp = approvalLog.Status;
                        items.Add(new
                        {
                            ApprovalType = approvalLog.ApprovalType == 3 ? "Approve with Values" :
                                approvalLog.ApprovalType == 4 ? "Approve with activity" : "Classic Approval",
                            DenyAction = submitterDenyAction,
                            DenyComment = approvalLog.DenyComment ?? "",
                            IsSequential = submitterSequential,
                            NumberOfDays = submitterNumOfDays,
                            Result = statusTemp == "approved" ? "Yes" : (statusTemp == "denied" ? "No" : ""),
                            Status = statusTemp,
                            User = gc.Identifier,
                            Voted = approvalLog.Timestamp.ToString(),
                            Container = container
                        });
                    }
                }

                // Each run replaces the approval grid's source with the rows built above.
                this.approvalLogDataSource.ItemsSource = items;
            }
            catch
            { }
        }

        private void txtFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The filter is cleared and reassigned so the default view re-runs FilterWorkflowsList
            // over the current page with the new text.
            ICollectionView view = CollectionViewSource.GetDefaultView(dgTrackData.ItemsSource);
            view.Filter = null;
            view.Filter = FilterWorkflowsList;
        }

        /// <summary>
        /// Rows that are not TrackingWrapperData are hidden, and a blank or whitespace filter shows
        /// every row. Otherwise the match is a case-insensitive substring test, so "ERR" matches a
        /// line containing "error".
        /// </summary>
        private bool FilterWorkflowsList(object obj)
        {
            TrackingWrapperData track = obj as TrackingWrapperData;
            if (track == null)
            {
                return false;
            }

            string filter = txtFilter.Text;
            if (filter.Trim().Length == 0)
            {
                return true;
            }

            if (track.Value.ToLower().Contains(filter.ToLower()))
            {
                return true;
            }
            return false;
        }

    }

}

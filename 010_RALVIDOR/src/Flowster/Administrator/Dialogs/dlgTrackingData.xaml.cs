/*
 * A WPF dialog that shows the tracking details of one workflow run, identified by the GUID given
 * to the constructor. When the window loads it fetches the run's reporting data from
 * ServiceInterface and fills the text fields. It parses the tracking log into a tree of sequences
 * for the visual expander, and it masks password parameters. A 20-second DispatcherTimer then
 * polls the same data: it refreshes the fields and appends only newly arrived log text. The OK
 * button and the Closing handler both stop the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Windows.Threading;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Holds one string in Value; nothing in this dialog reads or writes it.
    /// </summary>
    public class TrackingWrapperData
    {
        public string Value { get; set; }

        public TrackingWrapperData()
        {

        }
    }

    public partial class dlgTrackingData : MahApps.Metro.Controls.MetroWindow
    {
        private DispatcherTimer tmr1;
        /// <summary>
        /// Static, so all open instances of this dialog share it; each Window_Loaded replaces it,
        /// and tmr_Tick compares new log text against it.
        /// </summary>
        private static ReportingData repData = new ReportingData();
        /// <summary>
        /// GUID of the workflow run; every service call in this dialog is keyed on it.
        /// </summary>
        private string sWfGUID = string.Empty;

        /// <summary>
        /// The constructor only builds the UI and sets captions; data loading is deferred to
        /// Window_Loaded.
        /// </summary>
        public dlgTrackingData(string sWorkflowGUID)
        {
            InitializeComponent();
            sWfGUID = sWorkflowGUID;

            TranslateTrackingData();
        }

        /// <summary>
        /// Sets the window title, label captions and parameter column headers from LMC.Word lookups
        /// with first letters uppercased; most labels get a trailing colon.
        /// </summary>
        private void TranslateTrackingData()
        {
            this.Title = RALVIDOR.Flowster.Administrator.Classes.LMC.Word["task_tracking_data", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters];
            label7.Content = RALVIDOR.Flowster.Administrator.Classes.LMC.Word["label", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters];
            label7.Content = RALVIDOR.Flowster.Administrator.Classes.LMC.Word["description", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            label1.Content = RALVIDOR.Flowster.Administrator.Classes.LMC.Word["started_by", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            label2.Content = RALVIDOR.Flowster.Administrator.Classes.LMC.Word["started_at", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            label3.Content = RALVIDOR.Flowster.Administrator.Classes.LMC.Word["finished_at", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            label4.Content = RALVIDOR.Flowster.Administrator.Classes.LMC.Word["overall_status", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            label5.Content = RALVIDOR.Flowster.Administrator.Classes.LMC.Word["approval_status", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            label10.Content = RALVIDOR.Flowster.Administrator.Classes.LMC.Word["comments", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            label6.Content = RALVIDOR.Flowster.Administrator.Classes.LMC.Word["parameters", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            columnNameOfParameters.Header = RALVIDOR.Flowster.Administrator.Classes.LMC.Word["name", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters];
            columnValueOfParameters.Header = RALVIDOR.Flowster.Administrator.Classes.LMC.Word["value", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters];
        }

        /// <summary>
        /// Returns false only when a parameter with exactly this name exists in paramsList and is
        /// flagged IsPassword; names not found in the list count as safe.
        /// </summary>
        private bool ParameterIsSafe(string p, List<WorkflowParameter_DTO> paramsList)
        {
            WorkflowParameter_DTO param = paramsList.FirstOrDefault(ps => ps.Name == p);

            if (param != null && param.IsPassword)
                return false;

            return true;
        }

        /// <summary>
        /// Turns the raw tracking log into TOCData. Lines are split on CRLF, then each line on
        /// single spaces. Lines between a three-token "... started" line and a three-token "...
        /// completed" line become Sequence items nested by executing state. Outside that block, the
        /// first line with more than three tokens becomes the header text, and later lines may
        /// become footer entries.
        /// </summary>
        private UserControls.TrackdataExpander.TOCData ParseTrackData(string content)
        {
            string[] lines = content.Split(new string[] { "\r\n" }, StringSplitOptions.None);

            bool bWasStarted = false;

            UserControls.TrackdataExpander.TOCData data = new UserControls.TrackdataExpander.TOCData();
            data.Sequences = new ObservableCollection<UserControls.TrackdataExpander.Sequence>();

            foreach (string s in lines)
            {
                string[] splitLine = s.Split(new char[] { ' ' });

                // Lines of exactly three tokens whose third token is "started" or "completed" open
                // or close the block; the "completed" line itself is then handled by the
                // header/footer branches.
                if (splitLine.Count() == 3 && splitLine[2].ToLower() == "started")
                {
                    bWasStarted = true;
                }
                if (splitLine.Count() == 3 && splitLine[2].ToLower() == "completed")
                {
                    bWasStarted = false;
                }

                if (bWasStarted && splitLine.Count() >= 3)
                {
                    // Token layout is date, time, name words..., status; e.g. "<date> <time> Send
                    // Mail Executing" has 5 tokens, so count is 2, name becomes "Send Mail " with
                    // a trailing space, and status is "executing".
                    int iLastIndex = splitLine.Count();
                    string sFifthElement = splitLine[iLastIndex - 1].ToLower();

                    string date = splitLine[0];
                    string timestamp = splitLine[1];

                    int count = iLastIndex - 3;

                    string name = string.Empty;
                    for (int i = 0; i < count; i++)
                    {
                        name += splitLine[2 + i];
                        name += " ";
                    }

                    DateTime dt = DateTime.Now;
                    // Only a first token in dd/MM/yyyy form marks a structured entry; any other
                    // line inside the block becomes a Console item carrying the whole raw line and
                    // an empty status.
                    bool localookupsuccess = DateTime.TryParseExact(date, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out dt);

                    UserControls.TrackdataExpander.Sequence item = new UserControls.TrackdataExpander.Sequence();
                    if (localookupsuccess)
                    {
                        item.DisplayDate = date;
                        item.DisplayTimestamp = timestamp;
                        item.Status = sFifthElement;
                        item.Name = name.ToLower().Contains("dynamicactivity") ? "Workflow" : name;
                        item.Msg = sFifthElement;
                        item.DiagramType = name.ToLower();

                        // For exception entries the third token alone is used as the name instead
                        // of the joined name words.
                        if (splitLine[2].ToLower().Contains("exception"))
                        {
                            item.Name = splitLine[2];
                            item.DiagramType = splitLine[2].ToLower();
                        }
                    }
                    else
                    {
                        item.Name = "Console";
                        item.Msg = s;
                        item.Status = "";
                        item.DiagramType = "";
                    }

                    // Descends to the most recently added node at any depth by repeatedly taking
                    // the last child.
                    var xx = data.Sequences.LastOrDefault();

                    while (xx != null && xx.Elements != null && xx.Elements.LastOrDefault() != null)
                        xx = xx.Elements.LastOrDefault();

                    // If that deepest node is still executing, a new executing item nests under
                    // it. A non-executing item closes that node instead: the status becomes
                    // "closed" and the end date and time are copied from the item, and the item
                    // itself is not stored. The match is case-sensitive, which works because
                    // parsed statuses are lowercased.
                    if (xx != null && xx.Status.Contains("executing"))
                    {
                        if (xx.Elements == null)
                            xx.Elements = new ObservableCollection<UserControls.TrackdataExpander.Sequence>();

                        if (!item.Status.Contains("executing"))
                        {
                            xx.Status = "closed";
                            xx.DisplayEndDate = item.DisplayDate;
                            xx.DisplayEndTimestamp = item.DisplayTimestamp;
                        }
                        else
                        {
                            xx.Elements.Add(item);
                        }
                    }
                    else if (xx != null && !xx.Status.ToLower().Contains("footer") && !xx.Status.ToLower().Contains("header"))
                    {
                        xx = data.Sequences.LastOrDefault();

                        while (xx != null && xx.Elements != null && xx.Elements.LastOrDefault(a => a.Status.Contains("executing")) != null)
                            xx = xx.Elements.LastOrDefault(a => a.Status.Contains("executing"));

                        if (xx != null)
                        {
                            if (xx.Elements == null)
                                xx.Elements = new ObservableCollection<UserControls.TrackdataExpander.Sequence>();

                            if (!item.Status.Contains("closed"))
                            {
                                xx.Elements.Add(item);
                            }
                            else
                            {
                                xx.Status = "closed";
                                xx.DisplayEndDate = item.DisplayDate;
                                xx.DisplayEndTimestamp = item.DisplayTimestamp;
                            }
                        }
                    }
                    else
                    {
                        // This is reached when the tree is empty or the last top-level node is a
                        // header or footer entry; the item then starts a new top-level sequence.
                        data.Sequences.Add(item);
                    }
                }
                else if (data.Header == null && splitLine.Count() > 3)
                {
                    string header = string.Empty;

                    // The header keeps every token, each followed by a space, so it ends with a
                    // trailing space.
                    foreach (string str in splitLine)
                    {
                        header += str;
                        header += " ";
                    }

                    data.Header = header;
                }
                else if (data.Footer == null)
                {
                    int num = splitLine.Count();

                    if (num > 3)
                    {
                        string date = splitLine[0];
                        string timestamp = splitLine[1];

                        int count = num - 3;

                        string name = string.Empty;
                        for (int i = 0; i < count; i++)
                        {
                            name += splitLine[2 + i];
                            name += " ";
                        }

                        DateTime dt = DateTime.Now;
                        // This uses the same date/time/name token layout as inside the block;
                        // footer entries are created only when the first token parses as
                        // dd/MM/yyyy.
                        bool localookupsuccess = DateTime.TryParseExact(date, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out dt);

                        if (localookupsuccess)
                        {
                            if (name.ToLower().Contains("workflow console"))
                            {
                                data.Sequences.Add(new UserControls.TrackdataExpander.Sequence() { Name = name, DisplayDate = date, DisplayTimestamp = timestamp, Status = "footer" });
                            }
                            else if (name.Contains(":") && name.Split(new char[] { ':' })[0].ToLower().Contains("result"))
                            {
                                if (name.Split(new char[] { ':' }).Count() > 1)
                                {
                                    data.Sequences.Add(new UserControls.TrackdataExpander.Sequence()
                                    {
                                        Name = name.Remove(name.IndexOf(':')),
                                        DisplayDate = date,
                                        DisplayTimestamp = timestamp,
                                        Status = "footer",
                                        Msg = s.Split(new char[] { ':' })[3]
                                    });
                                }

                            }
                        }
                    }
                    else
                    {
                        // A short line (three tokens or fewer) whose first token is not a date is
                        // kept as a Console footer line; empty lines are skipped. Split always
                        // returns at least one element, so index 0 exists.
                        string str = splitLine[0];

                        DateTime dtLast = DateTime.Now;

                        if (!DateTime.TryParse(str, out dtLast))
                        {
                            if (s != "")
                                data.Sequences.Add(new UserControls.TrackdataExpander.Sequence() { Name = "Console", Status = "footer", Msg = s });
                        }
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Applies the theme, loads the reporting data once and fills every field. Then it builds
        /// the visual tree and the masked parameter list, and starts polling.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            RALVIDOR.Flowster.Administrator.Classes.AdministratorThemeManager.ApplyTheme(this);

            repData = RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.GetReportingData(sWfGUID);
            lblName.Content = string.Format("Details for Workflow: {0} ({1})", repData.sName, repData.sTaskTimestamp);
            txtComments.Text = repData.sComments;
            txtDescription.Text = repData.sDescription;
            txtTrackData.Text = repData.sTrackingData;
            txtStartedBy.Text = repData.sStartedBy;
            txtStartedAt.Text = repData.sStartedAt;
            txtFinishedAt.Text = repData.sFinishedAt;
            txtOverallStatus.Text = repData.sOverallStatus;
            txtApprovalStatus.Text = repData.sApprovalStatus;

            // Logs of 500000 characters or more are not parsed. The visual tab is hidden, the
            // basic text tab is selected, and an informational message is shown instead.
            if (repData.sTrackingData.Length < 500000)
            {
                UserControls.TrackdataExpander.TOCData data = ParseTrackData(repData.sTrackingData);
                expanderTrack.TocData = data;
            }
            else
            {
                tabItemVisual.Visibility = Visibility.Collapsed;
                tabItemBasic.IsSelected = true;
                MessageBox.Show(RALVIDOR.Flowster.Administrator.Classes.LMC.Word["MG122", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            // Parameter definitions come from the database by workflow id. They are needed to tell
            // which reported parameters are passwords.
            int wfid = ServiceInterface.GetWfIDForGuid(sWfGUID);

            List<WorkflowParameter_DTO> paramsList = ServiceInterface.GetParametersFromDB(wfid);

            Dictionary<string, string> newParamsDict = new Dictionary<string, string>();
            // Password parameters keep their key but show the literal "Encrypted" in place of
            // their value.
            foreach (KeyValuePair<string, string> kvp in repData.lstParams)
            {
                if (ParameterIsSafe(kvp.Key, paramsList))
                    newParamsDict.Add(kvp.Key, kvp.Value);
                else
                    newParamsDict.Add(kvp.Key, "Encrypted");
            }

            lbxParameters.ItemsSource = newParamsDict;

            // Polling every 20 seconds on the UI dispatcher, so tmr_Tick can update controls
            // directly. The timer is created here, not in the constructor.
            tmr1 = new DispatcherTimer();
            tmr1.Tick += tmr_Tick;
            tmr1.Interval = new TimeSpan(0, 0, 20);
            tmr1.Start();
        }

        /// <summary>
        /// Refetches the reporting data and overwrites all text fields from it. The tracking text
        /// box is not replaced; only text added since the last tick is appended to it. The parsed
        /// visual tree is not rebuilt on ticks.
        /// </summary>
        private void tmr_Tick(object sender, EventArgs e)
        {
            ReportingData newRepData = RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.GetReportingData(sWfGUID);

            string sDiffTracking = "";

            // New text is detected by a change in length. It is extracted by removing every
            // occurrence of the stored log from the new log, which yields the appended tail when
            // the new log starts with the old one.
            if (newRepData.sTrackingData.Length != repData.sTrackingData.Length)
            {
                if (repData.sTrackingData.Length > 0)
                {
                    sDiffTracking = newRepData.sTrackingData.Replace(repData.sTrackingData, "");
                }
                // The stored log is updated so the next tick compares against the latest text.
                repData.sTrackingData = newRepData.sTrackingData;
            }

            lblName.Content = string.Format("Details for Workflow: {0} ({1})", newRepData.sName, newRepData.sTaskTimestamp);
            txtComments.Text = newRepData.sComments;
            txtDescription.Text = newRepData.sDescription;
            txtTrackData.AppendText(sDiffTracking);
            txtStartedBy.Text = newRepData.sStartedBy;
            txtStartedAt.Text = newRepData.sStartedAt;
            txtFinishedAt.Text = newRepData.sFinishedAt;
            txtOverallStatus.Text = newRepData.sOverallStatus;
            txtApprovalStatus.Text = newRepData.sApprovalStatus;

            int wfid = ServiceInterface.GetWfIDForGuid(sWfGUID);

            List<WorkflowParameter_DTO> paramsList = ServiceInterface.GetParametersFromDB(wfid);

            // Repeats the password masking from Window_Loaded with a freshly fetched parameter
            // list.
            Dictionary<string, string> newParamsDict = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> kvp in repData.lstParams)
            {
                if (ParameterIsSafe(kvp.Key, paramsList))
                    newParamsDict.Add(kvp.Key, kvp.Value);
                else
                    newParamsDict.Add(kvp.Key, "Encrypted");
            }

            lbxParameters.ItemsSource = newParamsDict;
        }

        /// <summary>
        /// The timer is stopped before closing so that no tick runs against a closed window.
        /// </summary>
        private void ui_buttonOk_Click(object sender, RoutedEventArgs e)
        {
            if (tmr1.IsEnabled)
                tmr1.Stop();

            this.Close();
        }

        /// <summary>
        /// Opens the tracking report modally with freshly fetched reporting data, not the copy held
        /// in repData.
        /// </summary>
        private void ui_buttonReports_Click(object sender, RoutedEventArgs e)
        {
            RALVIDOR.Flowster.Administrator.Reports.ReportTrackingHost trackingHost = new RALVIDOR.Flowster.Administrator.Reports.ReportTrackingHost(RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.GetReportingData(sWfGUID), sWfGUID);
            trackingHost.ShowDialog();
        }

        /// <summary>
        /// Stops the polling when the window is closed by any means other than the OK button.
        /// </summary>
        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (tmr1.IsEnabled)
                tmr1.Stop();
        }
    }
}

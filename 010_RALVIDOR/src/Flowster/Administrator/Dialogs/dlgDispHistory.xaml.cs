/*
 * Dialog that shows the change history of one workflow, named by the id and display name passed
 * in, as a paged grid with a text filter on user or action. The list from
 * ServiceInterface.GetWfHistory is wrapped in a PaginatedObservableCollection that becomes the
 * DataContext. The navigation handlers move its zero-based CurrentPage and rewrite a "Page x of y"
 * label from the page total kept in pages. Selecting an entry linked to a workflow timestamp
 * reveals a button that opens a popup with that timestamp's file details, parameters and profiles.
 * Picking a profile there loads its saved parameters.
 */
using RALVIDOR.Flowster.Administrator;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public partial class dlgDispHistory : MetroWindow
    {
        /// <summary>
        /// Workflow id, -1 until the constructor sets it.
        /// </summary>
        private int idDisp = -1;
        private string displayName = "";
        private PaginatedObservableCollection<WfChangesHistoryLog_DTO> cls;
        /// <summary>
        /// Page total, kept at least 1 so the label and the Last button stay valid; a double
        /// because it comes from Math.Ceiling.
        /// </summary>
        double pages = 1;
        int pagecount = 30;
        string lblInfo;
        private List<WfChangesHistoryLog_DTO> scheduledWfs;
        public dlgDispHistory(int idDisplayName, string dispName)
        {
            InitializeComponent();
            idDisp = idDisplayName;
            displayName = dispName;
            // Rows per page scale with screen height at 17 rows per 720 pixels, using integer
            // division; a 1080-pixel screen gives 1080*17/720 = 25.
            pagecount = ((int)System.Windows.SystemParameters.PrimaryScreenHeight * 17) / 720;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            Title = LMC.Phrase["Workflow History"];
            lblTitle.Content = LMC.Phrase["History for"] + displayName;
            lblUser.Content = LMC.Phrase["Filter user/action"] + ":";
            colUser.Header = LMC.Phrase["User"];
            colTimestamp.Header = LMC.Phrase["Date"];
            colAction.Header = LMC.Phrase["Action"];
            scheduledWfs = ServiceInterface.GetWfHistory(idDisp);
            cls = new PaginatedObservableCollection<WfChangesHistoryLog_DTO>(scheduledWfs);
            cls.PageSize = pagecount;
            // With 61 entries and 25 rows per page, this gives ceiling(2.44) = 3 pages; an empty
            // list gives 0, which is raised to 1.
            pages = Math.Ceiling(((float)scheduledWfs.Count) / ((float)pagecount));
            if (pages == 0)
            {
                pages = 1;
            }
            // CurrentPage is zero-based, so one is added for display.
            lblInfo = LMC.Phrase["Page"] + " " + (cls.CurrentPage + 1) + " " + LMC.Phrase["of"] + " " + pages;
            cls.LabelText = lblInfo;
            DataContext = cls;
        }

        private void user_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Each keystroke refetches the full history from the service and keeps entries whose
            // AdminUser or Operation contains the text, ignoring case. A new collection then
            // replaces the DataContext and starts at page 0.
            scheduledWfs = ServiceInterface.GetWfHistory(idDisp).Where(x => x.AdminUser.ToLower().Contains(user.Text.ToLower()) || x.Operation.ToLower().Contains(user.Text.ToLower())).ToList();
            cls = new PaginatedObservableCollection<WfChangesHistoryLog_DTO>(scheduledWfs);
            pages = Math.Ceiling(((float)scheduledWfs.Count) / ((float)pagecount));
            if (pages == 0)
            {
                pages = 1;
            }
            cls.CurrentPage = 0;
            cls.PageSize = pagecount;
            lblInfo = LMC.Phrase["Page"] + " " + (cls.CurrentPage + 1) + " " + LMC.Phrase["of"] + " " + pages;
            cls.LabelText = lblInfo;
            this.DataContext = cls;
        }

        private void OnFirstClicked(object sender, RoutedEventArgs e)
        {
            cls.CurrentPage = 0;
            lblInfo = LMC.Phrase["Page"] + " " + (cls.CurrentPage + 1) + " " + LMC.Phrase["of"] + " " + pages;
            cls.LabelText = lblInfo;
        }

        private void OnPreviousClicked(object sender, RoutedEventArgs e)
        {
            if (cls.CurrentPage > 0)
            {
                cls.CurrentPage -= 1;
                lblInfo = LMC.Phrase["Page"] + " " + (cls.CurrentPage + 1) + " " + LMC.Phrase["of"] + " " + pages;
                cls.LabelText = lblInfo;
            }
        }

        private void OnNextClicked(object sender, RoutedEventArgs e)
        {
            // Bounded by pages - 1, so the page never moves past the last one.
            if (cls.CurrentPage < pages - 1)
            {
                cls.CurrentPage += 1;
                lblInfo = LMC.Phrase["Page"] + " " + (cls.CurrentPage + 1) + " " + LMC.Phrase["of"] + " " + pages;
                cls.LabelText = lblInfo;
            }
        }

        private void OnLastClicked(object sender, RoutedEventArgs e)
        {
            // Because pages is at least 1, this index is never negative; with no entries it stays
            // on page 0.
            cls.CurrentPage = (int)pages - 1;
            lblInfo = LMC.Phrase["Page"] + " " + (cls.CurrentPage + 1) + " " + LMC.Phrase["of"] + " " + pages;
            cls.LabelText = lblInfo;
        }

        private void ButtonShow_Click(object sender, RoutedEventArgs e)
        {
            // dgHistory_SelectionChanged collapses this button for entries without a timestamp id,
            // so .Value is read for a selected entry that has one.
            WorkflowTimestamp timestamp = ServiceInterface.GetWorkflowTimestamp((dgHistory.SelectedItem as WfChangesHistoryLog_DTO).ID_WF_Timestamp.Value);
            // A null timestamp is reported as deleted and the popup is not opened.
            if (timestamp == null)
            {
                MessageBox.Show(LMC.Phrase["The requested Workflow timestamp was deleted."]);
                return;
            }
            // Profiles are looked up by the workflow's display name and version name, reached
            // through the timestamp's Parent chain.
            List<WorkflowProfile> profiles = ServiceInterface.GetProfilesForWorkflow(timestamp.Parent.Parent.DisplayName, timestamp.Parent.VersionName);

            lblFilename.Content = LMC.Phrase["Filename"] + ": " + timestamp.Filename;
            lblDescription.Content = LMC.Phrase["Description"] + ": " + timestamp.Description;
            lblVersion.Content = LMC.Phrase["Version"] + ": " + timestamp.Parent.VersionName;
            lblTimestampId.Content = LMC.Phrase["Workflow timestamp Id"] + ": " + timestamp.ID_Timestamp;
            List<WorkflowParameter_DTO> parameters = ServiceInterface.GetParametersFromDB(timestamp.ID_Timestamp);
            
            lstvpparams.DataContext = parameters;
            lstvprofiles.DataContext = profiles;
            
            
            // The popup opens only after all labels and lists are filled; Button_Click closes it.
            pup.IsOpen = true;
        }

       

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            pup.IsOpen = false;
        }

        private void lstvprofiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.lstvprofiles.SelectedItem != null)
            {
                this.txtNotes.Text = ((WorkflowProfile)this.lstvprofiles.SelectedItem).Notes;
                WorkflowProfile profile = ServiceInterface.GetProfileById(((WorkflowProfile)this.lstvprofiles.SelectedItem).ID);

                // A profile's SerializedXML is tried in three forms: a dictionary whose
                // "Parameters" entry holds the list, then DeserializeProfile if that yields null,
                // then a plain parameter list if DeserializeProfile gives null or an empty list.
                Dictionary<string, object> ProfileSerialized = ServiceInterface.Deserialize(profile.SerializedXML, typeof(Dictionary<string, object>)) as Dictionary<string, object>;

                if (ProfileSerialized != null)
                {
                    var paramsDict = (List<WorkflowParameter_DTO>)ProfileSerialized["Parameters"];
                    this.lstvpparamsprofiles.DataContext = paramsDict;
                }
                else
                {
                    List<WorkflowParameter_DTO> pdict = ServiceInterface.DeserializeProfile(profile.SerializedXML);

                    if (pdict == null || pdict.Count == 0)
                    {
                        var old = (List<WorkflowParameter_DTO>)ServiceInterface.Deserialize(profile.SerializedXML, typeof(List<WorkflowParameter_DTO>));
                        this.lstvpparamsprofiles.DataContext = old;
                    }
                    else
                        this.lstvpparamsprofiles.DataContext = pdict;

                   
                }
            }
        }

        private void dgHistory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The show button is visible only while a selected row has a timestamp id; clearing
            // the selection hides it.
            if (dgHistory.SelectedItem != null)
            {
                if ((dgHistory.SelectedItem as WfChangesHistoryLog_DTO).ID_WF_Timestamp.HasValue)
                    btnShowSelected.Visibility = System.Windows.Visibility.Visible;
                else
                    btnShowSelected.Visibility = System.Windows.Visibility.Collapsed;
            }
            else btnShowSelected.Visibility = System.Windows.Visibility.Collapsed;
             

        }
    }
}

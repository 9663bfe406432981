/*
 * Shows a paged, filterable list of administrator sessions fetched from the administration
 * service. Each load, refresh or filter change fetches the session list, may narrow it by username
 * text and start/end dates, wraps the result in a new PaginatedObservableCollection and makes that
 * collection the page's DataContext. The fields cls, pages, pagecount and scheduledWfs are shared
 * by all handlers. Every rebuild recomputes pages from the list count and pagecount. The
 * navigation handlers then move cls.CurrentPage and rewrite the "Page X of Y" text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using Xceed.Wpf.Toolkit;



namespace RALVIDOR.Flowster.Administrator.Pages
{
    public partial class pgSessions : Page
    {
        /// <summary>
        /// Collection currently bound as DataContext. It is replaced, not updated, on every reload
        /// or filter change, so the navigation handlers act on the latest one.
        /// </summary>
        private PaginatedObservableCollection<Sessions_DTO> cls;
        /// <summary>
        /// Page count as a double from Math.Ceiling. It is kept at least 1 so the label never reads
        /// "of 0".
        /// </summary>
        private double pages = 1;
        private string lblInfo;
        /// <summary>
        /// Rows per page. The default of 30 is replaced in the constructor before any data is
        /// loaded.
        /// </summary>
        private int pagecount = 30;
        /// <summary>
        /// Latest fetched or filtered session list, and the source of both cls and the page count.
        /// </summary>
        private List<RALVIDOR.Flowster.Administrator.AdministrationService.Sessions_DTO> scheduledWfs;

        public pgSessions()
        {
            InitializeComponent();
            TranslateSessions();
            // Scales rows per page with screen height using integer arithmetic. For a 1080-pixel
            // screen, 1080 * 17 = 18360, and 18360 / 720 = 25.
            pagecount = ((int)System.Windows.SystemParameters.PrimaryScreenHeight * 17) / 720;
        }

        private void TranslateSessions()
        {
            lblUserFilter.Content = LMC.Word["user_filter", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblStartDateFilter.Content = LMC.Word["start_date_filter", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblEndDateFilter.Content = LMC.Word["end_date_filter", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnRefresh.Content = LMC.Word["refresh", LMC.TranslateTypes.UpperFirstLetters];

            lblUsername.Header = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters];
            lblMachine.Header = LMC.Word["machine", LMC.TranslateTypes.UpperFirstLetters];
            lblEndDateCol.Header = LMC.Word["end_date", LMC.TranslateTypes.UpperFirstLetters];
            lblStatus.Header = LMC.Word["status", LMC.TranslateTypes.UpperFirstLetters];
            lblLastActive.Header = LMC.Word["last_active", LMC.TranslateTypes.UpperFirstLetters];
        }

        void Page_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            scheduledWfs = ServiceInterface.GetAdminSessions();

            cls = new PaginatedObservableCollection<Sessions_DTO>(scheduledWfs);
            cls.PageSize = pagecount;
            // Rounds up so a partial last page counts as a page. For 61 sessions at 25 per page,
            // 61 / 25 = 2.44, which becomes 3.
            pages = Math.Ceiling((float)scheduledWfs.Count / (float)pagecount);

            // An empty list gives 0 pages, which is raised to 1 so the label reads "Page 1 of 1".
            if (pages == 0)
                pages = 1;
            // CurrentPage is zero-based, so one is added for display.
            lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;
            cls.LabelText = lblInfo;
            // Assigning DataContext points the page's bindings, including LabelText, at the new
            // collection.
            this.DataContext = cls;
        }

        private void OnNextClicked(object sender, RoutedEventArgs e)
        {
            // Advances only while a later page exists. With 3 pages, the index stops at 2.
            if (cls.CurrentPage < pages - 1)
            {
                cls.CurrentPage = cls.CurrentPage + 1;
                lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;
                cls.LabelText = lblInfo;
            }
        }

        private void OnPreviousClicked(object sender, RoutedEventArgs e)
        {
            cls.CurrentPage = cls.CurrentPage - 1;
            lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;
            cls.LabelText = lblInfo;
        }


        private void filter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Each filter pass fetches a fresh list from the service rather than narrowing the
            // previous result.
            List<Sessions_DTO> SearchEntries = ServiceInterface.GetAdminSessions();
            // The username match ignores case because both sides are lowercased, and empty filter
            // text matches every username. Date bounds are inclusive: StartDate must be on or
            // after the start value, and EndDate on or before the end value.
            if (StartFilter.Value.HasValue == true && EndFilter.Value.HasValue == true)
            {
                scheduledWfs = (from t in SearchEntries
                                where (t.StartDate >= StartFilter.Value
                                && t.EndDate <= EndFilter.Value)
                                && t.Username.ToLower().Contains(filter.Text.ToLower())
                                select t).ToList();
            }
            else if (StartFilter.Value.HasValue == true)
            {
                scheduledWfs = (from t in SearchEntries
                                where t.StartDate >= StartFilter.Value &&
                                t.Username.ToLower().Contains(filter.Text.ToLower())
                                select t).ToList();
            }
            else if (EndFilter.Value.HasValue == true)
            {
                scheduledWfs = (from t in SearchEntries
                                where t.EndDate <= EndFilter.Value &&
                                t.Username.ToLower().Contains(filter.Text.ToLower())
                                select t).ToList();
            }
            // With neither date set, only the username text narrows the list.
            if (StartFilter.Value.HasValue == false && EndFilter.Value.HasValue == false)
            {
                scheduledWfs = (from t in SearchEntries
                                where t.Username.ToLower().Contains(filter.Text.ToLower())
                                select t).ToList();
            }


            cls = new PaginatedObservableCollection<Sessions_DTO>(scheduledWfs);
            pages = Math.Ceiling((float)scheduledWfs.Count / (float)pagecount);

            if (pages == 0)
                pages = 1;

            // A new filter result always starts on the first page.
            cls.CurrentPage = 0;
            cls.PageSize = pagecount;

            lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;
            cls.LabelText = lblInfo;
            this.DataContext = cls;
        }

        private void OnFirstClicked(object sender, RoutedEventArgs e)
        {
            cls.CurrentPage = 0;
            lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;
            cls.LabelText = lblInfo;
        }

        private void OnLastClicked(object sender, RoutedEventArgs e)
        {
            // pages is at least 1, so the last index is never below 0.
            cls.CurrentPage = (int)pages - 1;
            lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;
            cls.LabelText = lblInfo;
        }

        private void btnGenerateRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Reports activity for the current session before reloading the list.
            ServiceInterface.UpdateLastActive(GlobalData.Instance.sessionID);
            // Reloads the full list without the username or date filters, even if the filter
            // controls still hold values.
            scheduledWfs = ServiceInterface.GetAdminSessions();
            cls = new PaginatedObservableCollection<Sessions_DTO>(scheduledWfs);
            cls.PageSize = pagecount;
            pages = Math.Ceiling((float)scheduledWfs.Count / (float)pagecount);

            if (pages == 0)
                pages = 1;

            lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;
            cls.LabelText = lblInfo;
            this.DataContext = cls;
        }

        /// <summary>
        /// Applies the same filtering as filter_TextChanged, run when either date picker changes.
        /// </summary>
        private void Filter_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            List<Sessions_DTO> SearchEntries = ServiceInterface.GetAdminSessions();
            if (StartFilter.Value.HasValue == true && EndFilter.Value.HasValue == true)
            {
                scheduledWfs = (from t in SearchEntries
                                where (t.StartDate >= StartFilter.Value
                                && t.EndDate <= EndFilter.Value)
                                && t.Username.ToLower().Contains(filter.Text.ToLower())
                                select t).ToList();
            }
            else if (StartFilter.Value.HasValue == true)
            {
                scheduledWfs = (from t in SearchEntries
                                where t.StartDate >= StartFilter.Value &&
                                t.Username.ToLower().Contains(filter.Text.ToLower())
                                select t).ToList();
            }
            else if (EndFilter.Value.HasValue == true)
            {
                scheduledWfs = (from t in SearchEntries
                                where t.EndDate <= EndFilter.Value &&
                                t.Username.ToLower().Contains(filter.Text.ToLower())
                                select t).ToList();
            }
            else
            {
                scheduledWfs = (from t in SearchEntries
                                where t.Username.ToLower().Contains(filter.Text.ToLower())
                                select t).ToList();
            }




            cls = new PaginatedObservableCollection<Sessions_DTO>(scheduledWfs);
            pages = Math.Ceiling((float)scheduledWfs.Count / (float)pagecount);

            if (pages == 0)
                pages = 1;

            cls.CurrentPage = 0;
            cls.PageSize = pagecount;

            lblInfo = "Page " + (cls.CurrentPage + 1) + " of " + pages;
            cls.LabelText = lblInfo;
            this.DataContext = cls;
        }

        private void clear_StartFilter_click(object sender, RoutedEventArgs e)
        {
            // Clears the start bound. The next filter pass treats it as unset.
            StartFilter.Value = null;
        }

        private void clear_EndFilter_click(object sender, RoutedEventArgs e)
        {
            // Clears the end bound, so later filter passes check only the start date and username.
            EndFilter.Value = null;
        }
    }
}

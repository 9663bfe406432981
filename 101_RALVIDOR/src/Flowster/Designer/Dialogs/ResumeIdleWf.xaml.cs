/*
 * Approves and resumes a workflow that is idle at a bookmark. It resumes either an in-process
 * WorkflowApplication or, when none is given, a remote workflow through WfManagementService by its
 * GUID. The constructor turns the selected parameter names into editable Name/Value pairs bound to
 * the window. Approve serializes either those values or a full vote object and resumes the
 * bookmark. For approval-with-values bookmarks it also resumes the companion "…Resumed" bookmark
 * afterwards. DialogResult reports whether the resume succeeded.
 */
#pragma warning disable 1591

namespace RALVIDOR.Flowster.Designer.Dialogs
{
    #region Using Directives

    using RALVIDOR.Flowster.Designer.CustomControls;
    using System;
    using System.Activities;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Dynamic;
    using System.Linq;
    using System.Runtime.Remoting;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using MahApps.Metro.Controls;

    #endregion

    /// <summary>
    /// Interaction logic for ResumeIdleWf.xaml
    /// </summary>
    public partial class ResumeIdleWf : MetroWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Null means the workflow is not hosted here, and every resume goes through the service
        /// using _workflowGuid.
        /// </summary>
        private readonly WorkflowApplication _workflowApplication;

        private readonly string _currentBookmark;

        readonly Services.WfManagementService _wfManagementService;

        private readonly string _workflowGuid;

        #region PropertyChanged eventhandler

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName = "")
        {
            if (PropertyChanged == null) return;
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion pty chged


        private bool _IsLoading = false;
        public bool IsLoading
        {
            get
            {
                return _IsLoading;
            }
            set
            {
                _IsLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>
        /// Backing storage for HasParams; only the public property raises PropertyChanged.
        /// </summary>
        private bool _HasParams
        {
            get;
            set;
        }

        public bool HasParams
        {
            get
            {
                return _HasParams;
            }
            set
            {
                _HasParams = value;
                OnPropertyChanged(nameof(HasParams));
            }
        }


        /// <summary>
        /// One editable resume value; only Value raises change notifications, since Name is fixed
        /// at construction in this dialog.
        /// </summary>
        public class ArgumentDependency : INotifyPropertyChanged
        {
            private string _Value = "";
            public ArgumentDependency(string name, string value = "")
            {
                this.Name = name;
                this.Value = value;
            }
            public event PropertyChangedEventHandler PropertyChanged;

            public void OnPropertyChanged(string propertyName = "")
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }


            public string Name { get; set; }
            public string Value { get { return _Value; } set { _Value = value; OnPropertyChanged(nameof(Value)); } }
        }

        public List<ArgumentDependency> Parameters { get; set; } = new List<ArgumentDependency>();

        internal ResumeIdleWf(WorkflowApplication workflowApplication, Services.WfManagementService wfManagementService, string currentBookmark, RestApi.Infrastructure.Models.Workflow.ParametersObject selectedParams = null, string workflowGuid = null)
        {
            this._wfManagementService = wfManagementService;
            _workflowGuid = workflowGuid;
            this._workflowApplication = workflowApplication;
            this._currentBookmark = currentBookmark;

            // An entry with a parenthesised suffix is kept only if the suffix is T, e.g.
            // "Amount(T)" splits to "Amount" and "T)", becoming a parameter named "Amount", while
            // "Amount(F)" is skipped; entries without "(" are always kept.
            if (selectedParams?.SelectedParameters != null)
            {
                foreach (string selected in selectedParams.SelectedParameters)
                {
                    if (selected.Contains('('))
                    {
                        string[] parts = selected.Split('(');

                        if (parts.Last().Replace("(", "").Replace(")", "") == "T")
                        {
                            this.Parameters.Add(new ArgumentDependency(parts.First(), ""));
                        }
                    }
                    else
                    {
                        this.Parameters.Add(new ArgumentDependency(selected, ""));
                    }
                }
            }


            this.DataContext = this;

            this.InitializeComponent();

        }

        private async void btn_approve_Click(object sender, RoutedEventArgs e)
        {
            var vote = new RestApi.Infrastructure.ViewModels.ActivityVoteDetails()
            {
                Approved = true,
                User = $"{Classes.GlobalData.Instance.LoggedInDomain}\\{Classes.GlobalData.Instance.LoggedInUser}"
,
                ResumeWf = true
            };
            if (Parameters?.Any() == true)
            {
                // Dictionary.Add throws if two parameters share a name.
                vote.ResumeValues = new Dictionary<string, object>();
                this.Parameters.ToList().ForEach(x =>
                {
                    ((Dictionary<string, object>)vote.ResumeValues).Add(x.Name, x.Value);
                });

                // Waiting bookmarks receive only the name/value dictionary, while other bookmarks
                // receive the whole vote object including ResumeValues.
                if (_currentBookmark.StartsWith("RALVIDORWaitingBookmark"))
                {
                    byte[] bookmarkParameters = RALVIDOR.Helpers.Serialization.SerializeObject(
                        (Dictionary<string, object>)vote.ResumeValues, false);

                    if (this._workflowApplication == null)
                    {
                        var resumeSuccess = await this._wfManagementService.ResumeIdleWorkflow(this._workflowGuid, bookmarkParameters);
                        this.DialogResult = resumeSuccess;
                        return;
                    }

                    var result = this._workflowApplication.ResumeBookmark(this._currentBookmark, bookmarkParameters);
                    DialogResult = result == BookmarkResumptionResult.Success;
                }
                else
                {

                    byte[] bookmarkParameters = RALVIDOR.Helpers.Serialization.SerializeObject(vote, false);

                    if (this._workflowApplication == null)
                    {
                        var resumeSuccess = await this._wfManagementService.ResumeIdleWorkflow(this._workflowGuid, bookmarkParameters);
                        // Setting DialogResult closes the dialog, but this method keeps running
                        // the polling below.
                        this.DialogResult = resumeSuccess;

                        // Polls for the companion bookmark: one initial fetch plus up to three
                        // more, waiting 10 seconds after each miss, so at most about 30 seconds of
                        // waiting.
                        string bookmark = await this._wfManagementService.GetPendingWorkflowBookmark(_workflowGuid);
                        int tries = 3;
                        while (!bookmark.Contains("RALVIDORActivityApprovalWithValuesBookmarkResumed") && tries > 0)
                        {
                            bookmark = await this._wfManagementService.GetPendingWorkflowBookmark(_workflowGuid);
                            tries--;
                            if (!bookmark.Contains("RALVIDORActivityApprovalWithValuesBookmarkResumed"))
                            {
                                await Task.Delay(10000);
                            }

                        }

                        if (bookmark.Contains("RALVIDORActivityApprovalWithValuesBookmarkResumed"))
                        {
                            // Resumes the companion bookmark with no payload; its result is not
                            // used for DialogResult.
                            var x = await this._wfManagementService.ResumeIdleWorkflow(this._workflowGuid, null);
                        }
                        return;
                    }

                    // The callback runs after the approval bookmark resume completes. It resumes
                    // the companion bookmark, whose name is built by replacing every occurrence of
                    // "RALVIDORActivityApprovalWithValuesBookmark" with the "...Resumed" form,
                    // passing null. The dialog result reflects only the first resume.
                    IAsyncResult asyncResult = this._workflowApplication.BeginResumeBookmark(this._currentBookmark, bookmarkParameters, (x) =>
                    {
                        this._workflowApplication.ResumeBookmark(this._currentBookmark.Replace("RALVIDORActivityApprovalWithValuesBookmark", "RALVIDORActivityApprovalWithValuesBookmarkResumed"), null);
                    }, null);
                    // Blocks until the first resume finishes, so DialogResult is set from its
                    // outcome.
                    var result = this._workflowApplication.EndResumeBookmark(asyncResult);
                    DialogResult = result == BookmarkResumptionResult.Success;
                }

            }
            else
            {
                // Without parameters the bookmark is resumed with a null payload and no vote is
                // sent.
                if (this._workflowApplication == null)
                {
                    var resumeSuccess = await this._wfManagementService.ResumeIdleWorkflow(this._workflowGuid, null);
                    this.DialogResult = resumeSuccess;
                    return;
                }

                var result = this._workflowApplication.ResumeBookmark(this._currentBookmark, null);
                DialogResult = result == BookmarkResumptionResult.Success;
            }
        }




        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The loaded handler only applies the designer theme.
            Classes.DesignerThemeManager.ApplyTheme(this);
            return;
        }
    }
}

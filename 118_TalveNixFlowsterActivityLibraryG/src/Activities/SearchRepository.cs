/*
 * Defines a workflow activity that searches GitHub repositories and returns the results as a JSON
 * string. The constructor fills the sort drop-down from the sort enum. Execute checks the inputs,
 * creates a bookmark and hands the search to a bookmark thread. That thread runs the blocking
 * search, writes either the JSON or an error text into the output through the bookmark, and then
 * resumes the bookmark so the workflow can continue.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using TalveNix.Flowster.ActivityLibrary.GitHub.Classes;
using RALVIDOR.Flowster.ActivityLibrary.GitHub.Designers;
using TalveNix.Flowster.ActivityLibrary.GitHub.Helpers;
using Newtonsoft.Json;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Activities
{
    [Designer(typeof(GetRepositoryDesigner))]
    [CustomDescription("Search GitHub repositories.")]
    [ShowInToolbox(true)]
    [DisplayName("Search Repository")]
    [ActivityTreePath("Flowster Solutions/DevOps/GitHub")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    public class SearchRepository : RALVIDORActivityBase
    {
        public SearchRepository()
        {
            // Lets the workflow go idle, which the bookmark created in Execute depends on.
            _CanInduceIdle = true;
            // Each name in the sort enum becomes a drop-down choice, so SortCriteria holds a
            // member name such as "Stars".
            DynamicValuesEditor.LoadValues(Enum.GetNames(typeof(GitHubSearchRepositorySortCriteria)));
            SortCriteria = GitHubSearchRepositorySortCriteria.BestMatch.ToString();
        }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("GitHub Connection")]
        [Description("Enter the GitHub AccessToken for the connection to GitHub.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> GitHubAccessTokenInput { get; set; }

        [Category("Parameters")]
        [DisplayName("Search")]
        [Description("Search Criteria")]
        [Browsable(true)]
        [ShowDropDown(false)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Search { get; set; }

        /// <summary>
        /// A plain string fixed at design time rather than an argument evaluated per run; Execute
        /// parses it back into the enum.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Sort by")]
        [Description("Select sort criteria.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(DynamicValuesEditor), typeof(PropertyValueEditor))]
        public string SortCriteria { get; set; }

        [Category("Parameters")]
        [DisplayName("Order Ascending")]
        [Description("Choose the sort direction.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<bool> Order { get; set; }
        
        [Category("Read-Only Output")]
        [DisplayName("Search JSON Result")]
        [Description("Outputs json string for the searched repositories. ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ResponseJsonResult { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool order = Order.Get(context);
                    string searchString = Search.Get(context);

                    // Missing search text or a missing connection ends the activity with no output
                    // and no bookmark, so the workflow does not wait.
                    if (string.IsNullOrWhiteSpace(Search.Get(context)) || GitHubAccessTokenInput.Get(context) == null)
                    {
                        return;
                    }
                    object gitHubConnectionToken = GitHubAccessTokenInput.Get(context);
                    GitHubAccessToken gitHubAccessToken = gitHubConnectionToken as GitHubAccessToken;
                    
                    // A connection object that is not a GitHubAccessToken leads to the same silent
                    // return.
                    if (gitHubAccessToken == null)
                    {
                        return;
                    }

                    // The bookmark is created before the thread starts, so the thread's later
                    // value, tracking and resume calls all target it.
                    string bookmarkId = CreateBookmark(context);

                    // The parse result is ignored: an unknown name leaves sort at the enum
                    // default, BestMatch, so "Newest" would search by best match.
                    Enum.TryParse(SortCriteria, out GitHubSearchRepositorySortCriteria sort);

                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                    {
                        try
                        {
                            using (var restGitHubClient = new RestGitHubClient(gitHubAccessToken))
                            {
                                // Result blocks this thread until the search finishes; a failed
                                // task surfaces as an AggregateException, which the catch below
                                // handles.
                                var result = restGitHubClient.SearchRepositories(searchString, sort, order).Result;

                                // A null result leaves the output unset, but the finally block
                                // still resumes the bookmark.
                                if (result == null)
                                {
                                    return;
                                }

                                string resultJson = JsonConvert.SerializeObject(result);

                                BookmarkSetValue(bookmarkId, ResponseJsonResult, resultJson);
                                BookmarkTrackDataWithTitle(bookmarkId, "Response", resultJson);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The output then holds text beginning with "Error -> " instead of
                            // JSON, so consumers cannot assume it parses.
                            BookmarkSetValue(bookmarkId, ResponseJsonResult, $"Error -> {ex}");
                            BookmarkThrowException(bookmarkId, ex);
                        }
                        finally
                        {
                            // Resuming in finally releases the idle workflow after success, a null
                            // result and failure alike.
                            ResumeBookmark(bookmarkId);
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Failures before the thread starts, such as argument evaluation, are reported
                    // through the base class with the label "Execute".
                    ThrowException(context, ex, "Execute");
                }
            }
            else
            {
                // A disabled activity performs no search and sets no output; it only records a
                // tracking entry when TrackOutputs is Yes.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    TrackData("SearchRepository", "Mandatory parameters were null or empty.", context);
            }
        }
    }
}

/*
 * A workflow activity that runs a GitHub code search and returns the results as JSON, performing
 * the search inside a bookmark callback rather than directly in Execute. Execute reads and checks
 * the inputs, creates a bookmark and hands a callback to BookmarkThread. The callback calls the
 * client and stores the output and tracking through helpers keyed by the bookmark id. It then
 * resumes the bookmark on every path.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using TalveNix.Flowster.ActivityLibrary.GitHub.Classes;
using RALVIDOR.Flowster.ActivityLibrary.GitHub.Designers;
using TalveNix.Flowster.ActivityLibrary.GitHub.Helpers;
using Newtonsoft.Json;
using Octokit;

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Activities
{
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName(@"Search Code")]
    [CustomDescription("Search for Code at GitHub.")]
    [ActivityTreePath("Flowster Solutions/DevOps/GitHub")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetRepositoryDesigner))]
    public class SearchCode : RALVIDORActivityBase
    {
        public SearchCode()
        {
            // Marks the activity as able to go idle, which it does while the bookmark created in
            // Execute is pending.
            _CanInduceIdle = true;

            new NewtonsoftLoader();
            // Fills the drop-down with every GitHubSearchCodeSortCriteria name, and the next line
            // preselects BestMatch, so a new activity starts with a parsable value.
            DynamicValuesEditor.LoadValues(Enum.GetNames(typeof(GitHubSearchCodeSortCriteria)));
            SortCriteria = GitHubSearchCodeSortCriteria.BestMatch.ToString();
        }
        [RequiredArgument]
        [Category(@"Parameters")]
        [DisplayName(@"GitHub Connection")]
        [Description(@"Enter the GitHub AccessToken for the connection to GitHub.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> GitHubAccessTokenInput { get; set; }

        [Category(@"Parameters")]
        [DisplayName(@"Search")]
        [Description(@"Search Value")]
        [Browsable(true)]
        [ShowDropDown(false)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Search { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so it is fixed at design time and parsed back
        /// into the enum in Execute.
        /// </summary>
        [RequiredArgument]
        [Category(@"Parameters")]
        [DisplayName(@"Sort by")]
        [Description(@"Select sort criteria.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(DynamicValuesEditor), typeof(PropertyValueEditor))]
        public String SortCriteria { get; set; }

        [Category(@"Parameters")]
        [DisplayName(@"Order Ascending")]
        [Description(@"Choose the sort direction.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Boolean> Order { get; set; }

        [Category(@"Read-Only Output")]
        [DisplayName(@"Search JSON Result")]
        [Description("Outputs json string for searched code. ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> ResponseJsonResult { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            try
            {
                // All inputs are read here, while the context is valid, and the callback below
                // captures them.
                var order = Order.Get(context);
                var searchString = Search.Get(context);
                var unknown = GitHubAccessTokenInput.Get(context);

                // If SortCriteria is not an enum name, TryParse leaves sort at the enum's zero
                // value and the search still runs with it.
                var enumParverOut = Enum.TryParse(SortCriteria, out GitHubSearchCodeSortCriteria sort);

                // A blank search or a connection that is not a GitHubAccessToken ends the activity
                // with no output, no tracking and no bookmark.
                if (string.IsNullOrWhiteSpace(searchString) || !(unknown is GitHubAccessToken gitHubAccessToken)) return;

                var bookmarkId = CreateBookmark(context);
                BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                {
                    try
                    {
                        using (var gitHubClient = new RestGitHubClient(gitHubAccessToken))
                        {
                            // .Result blocks until the search finishes; a failure then surfaces as
                            // an AggregateException in the catch below.
                            var result = gitHubClient.SearchCode(searchString, sort, order).Result;

                            // A null result leaves the output unset, yet the finally block still
                            // resumes the bookmark.
                            if (result == null) return;

                            var output = JsonConvert.SerializeObject(result);

                            BookmarkSetValue(bookmarkId, ResponseJsonResult, output);
                            BookmarkTrackDataWithTitle(bookmarkId, "Response", output);

                        }
                    }
                    catch (Exception ex)
                    {
                        // On failure the output carries the full exception text before the error
                        // is passed to the bookmark error handler.
                        BookmarkSetValue(bookmarkId, ResponseJsonResult, $"Error -> {ex}");
                        BookmarkThrowException(bookmarkId, ex);
                    }
                    finally
                    {
                        // Runs after success, a null result or an error alike, so the pending
                        // bookmark is always resumed.
                        ResumeBookmark(bookmarkId);
                    }
                });
            }
            catch (Exception ex)
            {
                ThrowException(context, ex, nameof(Execute));
            }
        }

    }
}

/*
 * A workflow activity that searches the labels of one GitHub repository and returns the matches as
 * JSON. Execute validates the repository name, search text and connection, then fetches the
 * repository to obtain its numeric id. It passes that id, the search text, the sort criteria and
 * the direction to the client's label search. The id comes from round-tripping the repository
 * object through JSON into the nested RepoResult type. Errors go to a private ThrowException that
 * tracks the message and rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using TalveNix.Flowster.ActivityLibrary.GitHub.Classes;
using RALVIDOR.Flowster.ActivityLibrary.GitHub.Designers;
using TalveNix.Flowster.ActivityLibrary.GitHub.Helpers;
using Newtonsoft.Json;

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Activities
{
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName(@"Search Labels")]
    [CustomDescription("Gets the contents of a file or directory as JSON string.")]
    [ActivityTreePath("Flowster Solutions/DevOps/GitHub")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetRepositoryDesigner))]
    public class SearchLabels : RALVIDORActivityBase
    {
        /// <summary>
        /// Bound as object; Execute goes on only when the value is a GitHubAccessToken.
        /// </summary>
        [RequiredArgument]
        [Category(@"Parameters")]
        [DisplayName(@"GitHub Connection")]
        [Description(@"Enter the GitHub AccessToken for the connection to GitHub.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> GitHubAccessTokenInput { get; set; }

        [Category(@"Parameters")]
        [DisplayName(@"Repository Name")]
        [Description(@"Enter the Name of Repository.")]
        [Browsable(true)]
        [ShowDropDown(false)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> RepositoryName { get; set; }

        [Category(@"Parameters")]
        [DisplayName(@"Repository Owner")]
        [Description(@"Enter the name of the repository owner. Optional -> leave empty if the user is the same one that's used for the connection.")]
        [Browsable(true)]
        [ShowDropDown(false)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> RepositoryOwner { get; set; }

        /// <summary>
        /// Not marked required, but Execute ends with the 'Mandatory parameters' message when it is
        /// blank.
        /// </summary>
        [Category(@"Parameters")]
        [DisplayName(@"Search Label")]
        [Description(@"Enter the Label Name you search for.")]
        [Browsable(true)]
        [ShowDropDown(false)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Search { get; set; }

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
        [Description("Outputs json string for the searched Labels. ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> ResponseJsonResult { get; set; }

        public SearchLabels()
        {
            new NewtonsoftLoader();
            _CanInduceIdle = true;
            // Loads the label sort names into the editor, and the next line preselects BestMatch,
            // so a new activity starts with a parsable value.
            DynamicValuesEditor.LoadValues(Enum.GetNames(typeof(GitHubSearchLabelsSortCriteria)));
            SortCriteria = GitHubSearchLabelsSortCriteria.BestMatch.ToString();
        }
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            try
            {
                // All three values must be present; a non-null token of the wrong type fails the
                // type test below and also ends at the 'Mandatory parameters' message.
                if (!String.IsNullOrWhiteSpace(RepositoryName.Get(context)) &&
                    !String.IsNullOrWhiteSpace(Search.Get(context))
                    && GitHubAccessTokenInput.Get(context) != null)
                {
                    if (GitHubAccessTokenInput.Get(context) is GitHubAccessToken accessToken)
                    {
                        using (var gitHubClient = new RestGitHubClient(accessToken))
                        {
                            // The repository object is serialized and read back as RepoResult,
                            // keeping only its Id. Newtonsoft matches names without regard to
                            // case, so JSON with "id": 42 gives 42. If no id is present, Id stays
                            // 0.
                            var id = JsonConvert.DeserializeObject<RepoResult>(
                                JsonConvert.SerializeObject(
                                    gitHubClient.GetRepository(RepositoryName.Get(context),
                                        RepositoryOwner.Get(context)))).Id;

                            var search = Search.Get(context);
                            var order = Order.Get(context);
                            // An unknown SortCriteria name leaves sort at the enum's zero value;
                            // the search runs anyway.
                            var enumParverOut = Enum.TryParse(SortCriteria, out GitHubSearchLabelsSortCriteria sort);

                            // .Result blocks on the label search; a fault arrives as an
                            // AggregateException, whose inner exception the error handler below
                            // reports.
                            var output = JsonConvert.SerializeObject(gitHubClient.SearchLabels(id, search, sort, order)
                                .Result);
                            ResponseJsonResult.Set(context, output);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("SearchLabels", "Result  -> " + Environment.NewLine + output, context);
                            }
                            return;
                        }
                    }
                }
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("SearchLabels", "Mandatory parameters were null or empty.", context);
                }
            }
            catch (Exception ex)
            {
                // Calls the two-argument overload defined below rather than the base handler with
                // a method name.
                ThrowException(context, ex);
            }
        }

        /// <summary>
        /// Target type for the JSON round trip; Int64 holds the repository id without narrowing.
        /// </summary>
        public class RepoResult
        {
            public Int64 Id { get; set; }
        }

        /// <summary>
        /// Builds the message from the exception and, when present, its direct inner exception
        /// only. For example, an AggregateException from .Result yields its own message plus the
        /// inner fault's message.
        /// </summary>
        private void ThrowException(NativeActivityContext context, Exception ex)
        {
            var sb = new StringBuilder();
            sb.AppendLine("An error has occurred -> '" + ex.Message + "'");
            if (ex.InnerException != null)
            {
                sb.AppendLine("Additional info -> '" + ex.InnerException.Message + "'");
            }

            // The error is tracked whatever TrackOutputs or StopOnError say, always under the
            // title Error.
            TrackData("Error", sb.ToString(), context);
            if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
            {
                // The new exception carries only the built text. When StopOnError is not Yes, the
                // activity completes with ResponseJsonResult unset.
                throw new Exception(sb.ToString());
            }

        }
    }
}

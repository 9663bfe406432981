/*
 * A workflow activity that fetches one GitHub repository through RestGitHubClient and returns it
 * as a JSON string. Execute runs only when Enabled is Yes and checks the name and connection
 * inputs. It then calls the client once, writes the serialized result to RepositoryJsonResult and
 * tracks it when TrackOutputs is Yes. Invalid inputs produce a tracked message instead of an
 * output, and exceptions go to the base class ThrowException.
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

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Activities
{
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName(@"Get Repository")]
    [CustomDescription("Get the properties of a GitHub repository as json.")]
    [ActivityTreePath("Flowster Solutions/DevOps/GitHub")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetRepositoryDesigner))]
    public class GetRepository : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object so any workflow value can be bound; Execute uses it only when the value
        /// is a GitHubAccessToken.
        /// </summary>
        [RequiredArgument]
        [Category(@"Parameters")]
        [DisplayName(@"GitHub Connection")]
        [Description(@"Enter the GitHub AccessToken for the connection to GitHub.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> GitHubAccessTokenInput { get; set; }

        [RequiredArgument]
        [Category(@"Parameters")]
        [DisplayName(@"Repository Name")]
        [Description(@"Enter the name of the repository.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> RepositoryName { get; set; }

        /// <summary>
        /// Not required and not checked in Execute; its value, empty or not, is handed to the
        /// client unchanged.
        /// </summary>
        [Category(@"Parameters")]
        [DisplayName(@"Repository Owner")]
        [Description(@"Enter the name of the repository owner. Optional -> leave empty if the user is the same one that's used for the connection.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> RepositoryOwner { get; set; }

        [Category(@"Read-Only Output")]
        [DisplayName(@"Repository JSON Result")]
        [Description("Outputs the json for the queried repository.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> RepositoryJsonResult { get; set; }


        public GetRepository()
        {
            // The instance is discarded, so whatever this line is for happens inside the
            // NewtonsoftLoader constructor.
            new NewtonsoftLoader();
        }


        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string, so it is compared with the enum name; any other value ends the
            // activity without output or tracking.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            try
            {
                if (!String.IsNullOrWhiteSpace(RepositoryName.Get(context)) &&
                    GitHubAccessTokenInput.Get(context) != null)
                {
                    // A non-null token of another type fails this test and drops to the 'Mandatory
                    // parameters' message below, the same as a blank name does.
                    if (GitHubAccessTokenInput.Get(context) is GitHubAccessToken accessToken)
                    {
                        using (var gitHubClient = new RestGitHubClient(accessToken))
                        {
                            // Whatever the client returns is serialized with default Newtonsoft
                            // settings, so the output mirrors that object's public properties.
                            var output = JsonConvert.SerializeObject(gitHubClient.GetRepository(RepositoryName.Get(context), RepositoryOwner.Get(context)));
                            RepositoryJsonResult.Set(context, output);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("GetRepository", "Result  -> " + Environment.NewLine + output, context);
                            }
                            // Returning here skips the fallback tracking below, which is reached
                            // only when validation failed.
                            return;
                        }
                    }
                }
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("GetRepository", "Mandatory parameters were null or empty.", context);
                }
            }
            catch (Exception ex)
            {
                // Passing nameof(Execute) lets the base handler name the failing method; client
                // and serialization errors both land here.
                ThrowException(context, ex, nameof(Execute));
            }
        }
    }
}

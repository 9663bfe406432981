/*
 * A workflow activity that looks up one release of a GitHub repository by release name and returns
 * both the release as JSON and its download URL. Execute checks Enabled and validates the
 * repository name and connection. It then makes two client calls with the same repository, release
 * and owner values. Both outputs are assigned only after both calls succeed, and both are tracked
 * when TrackOutputs is Yes. Invalid input leads to a tracked message, and exceptions go to the
 * base class ThrowException.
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
    [DisplayName(@"Get Single Release")]
    [CustomDescription("Get a release of a GitHub repository as json.")]
    [ActivityTreePath("Flowster Solutions/DevOps/GitHub")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetRepositoryDesigner))]
    public class GetSingleRelease : RALVIDORActivityBase
    {
        /// <summary>
        /// Bound as object; only a GitHubAccessToken value lets Execute reach the client.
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
        /// Optional; passed to both client calls as given, including null or empty.
        /// </summary>
        [Category(@"Parameters")]
        [DisplayName(@"Repository Owner")]
        [Description(@"Enter the name of the repository owner. Optional -> leave empty if the user is the same one that's used for the connection.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> RepositoryOwner { get; set; }

        /// <summary>
        /// Marked required for the designer, but Execute does not test it; its value reaches the
        /// client as given.
        /// </summary>
        [RequiredArgument]
        [Category(@"Parameters")]
        [DisplayName(@"Release Name")]
        [Description(@"Enter the name of the release.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ReleaseName { get; set; }

        /// <summary>
        /// Receives the JSON from the first client call.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Repository JSON Result")]
        [Description("Outputs the json for the latest release.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> ReleaseJsonResult { get; set; }

        /// <summary>
        /// Receives the plain string from the second client call, not JSON.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("DownloadURL")]
        [Description("Outputs the download url for the latest release.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> DownloadURL { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the Yes name ends the activity silently.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            try
            {
                if (!String.IsNullOrWhiteSpace(RepositoryName.Get(context)) &&
                    GitHubAccessTokenInput.Get(context) != null)
                {
                    // A non-null token of another type falls through to the 'Mandatory parameters'
                    // message, as a blank repository name does.
                    if (GitHubAccessTokenInput.Get(context) is GitHubAccessToken accessToken)
                    {
                        using (var gitHubClient = new RestGitHubClient(accessToken))
                        {
                            // Argument order here is name, release, then owner, unlike the
                            // two-argument repository call.
                            var output = JsonConvert.SerializeObject(gitHubClient.GetSingleRelease(RepositoryName.Get(context),ReleaseName.Get(context), RepositoryOwner.Get(context)));

                            // The client is called a second time with the same arguments for
                            // the release's download URL.
                            var downloadOut = gitHubClient.GetSingleReleaseDownloadUrl(RepositoryName.Get(context), ReleaseName.Get(context), RepositoryOwner.Get(context));

                            // Both outputs are set only here, after both calls; if either call
                            // throws, neither output is assigned and control goes to the catch.
                            ReleaseJsonResult.Set(context, output);
                            DownloadURL.Set(context, downloadOut);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                // Two separate tracking entries are written, one per output, both
                                // under the same title.
                                TrackData("GetSingleRelease", "Result latest release -> " + Environment.NewLine + output, context);
                                TrackData("GetSingleRelease", "Result  download url -> " + Environment.NewLine + downloadOut, context);
                            }
                            return;
                        }
                    }
                }
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("GetSingleRelease", "Mandatory parameters were null or empty.", context);
                }
            }
            catch (Exception ex)
            {
                // Failures from either client call and serialization errors are reported through
                // the base handler with the method name.
                ThrowException(context, ex, nameof(Execute));
            }
        }
    }
}

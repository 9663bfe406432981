/*
 * Workflow activity that looks up the latest release of a GitHub repository and outputs it as JSON
 * together with a download URL. Execute needs only a repository name and a connection. With a REST
 * client it makes two separate calls, GetLatestRelease and GetLatestReleaseDownloadUrl, both with
 * the same name and owner. The release is serialized with Json.NET, both outputs are set, and each
 * one is tracked as its own entry when TrackOutputs reads "Yes". An exception from either call
 * goes to the inherited ThrowException, and then this activity sets neither output.
 */
using Newtonsoft.Json;
using RALVIDOR.Flowster.ActivityLibrary.GitHub.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using TalveNix.Flowster.ActivityLibrary.GitHub.Classes;
using TalveNix.Flowster.ActivityLibrary.GitHub.Helpers;
using TalveNix.Flowster.ActivityLibrary.GitHub.Interfaces;
using IGitHubClient = TalveNix.Flowster.ActivityLibrary.GitHub.Interfaces.IGitHubClient;
using Octokit;
using System;
using System.Activities;
using System.ComponentModel;

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Latest Release")]
    [CustomDescription("Get the latest release of a GitHub repository as json.")]
    [ActivityTreePathAttribute("Flowster Solutions/DevOps/GitHub")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(GetRepositoryDesigner))]    
    public class GetLatestRelease : RALVIDORActivityBase
    {
        #region Parameters

        /// <summary>
        /// Typed as Object; only a GitHubAccessToken value leads to the lookup, and any other
        /// non-null value is tracked as missing input.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("GitHub Connection")]
        [Description("Enter the GitHub AccessToken for the connection to GitHub.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> GitHubAccessTokenInput { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Repository Name")]
        [Description("Enter the name of the repository.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> RepositoryName { get; set; }

        /// <summary>
        /// Not validated; passed unchanged, null included, to both client calls.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Repository Owner")]
        [Description("Enter the name of the repository owner. Optional -> leave empty if the user is the same one that's used for the connection.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> RepositoryOwner { get; set; }
        #endregion Parameters

        #region Outputs

        [Category("Read-Only Output")]
        [DisplayName("Repository JSON Result")]
        [Description("Outputs the json for the latest release.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> RepositoryJsonResult { get; set; }

        /// <summary>
        /// Filled from a second client call, not read from the serialized release.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("DownloadURL")]
        [Description("Outputs the download url for the latest release.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> DownloadURL { get; set; }


        #endregion Outputs

        public GetLatestRelease()
            : base()
        {
        }

        protected override void Execute(NativeActivityContext context)
        {
            if(Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {                    
                    // Only the name and connection are checked; the owner may be null or empty.
                    if (!String.IsNullOrWhiteSpace(RepositoryName.Get(context)) && 
                        GitHubAccessTokenInput.Get(context) != null)
                    {
                        if (GitHubAccessTokenInput.Get(context) is GitHubAccessToken connection)
                        {
                            using (IGitHubClient client = new RestGitHubClient(connection))
                            {
                                // The returned release is serialized as it is; a null release
                                // becomes the text null under Json.NET's defaults.
                                string latestRepo = JsonConvert.SerializeObject( client.GetLatestRelease(RepositoryName.Get(context),
                                            RepositoryOwner.Get(context)));

                                // A second request; if it throws, the release already fetched is
                                // dropped, because the outputs are set only after both calls
                                // return.
                                var url = client.GetLatestReleaseDownloadUrl(RepositoryName.Get(context),
                                            RepositoryOwner.Get(context));

                                // Both outputs are set together after both calls succeed, so this
                                // activity never sets one without the other.
                                RepositoryJsonResult.Set(context, latestRepo);
                                DownloadURL.Set(context, url);

                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // Two tracking entries, one for each output, each with its
                                    // value on a new line.
                                    TrackData("GetLatestRelease", "Result latest release -> " + Environment.NewLine + latestRepo, context);
                                    TrackData("GetLatestRelease", "Result  download url -> " + Environment.NewLine + url, context);
                                }
                            }
                        }
                        else
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("GetLatestRelease", "Mandatory parameters were null or empty.", context);
                            }
                        }
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("GetLatestRelease", "Mandatory parameters were null or empty.", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors from either client call or from serialization end here, tagged with
                    // the method name.
                    ThrowException(context, ex, "Execute");
                }
            }
        }
    }
}

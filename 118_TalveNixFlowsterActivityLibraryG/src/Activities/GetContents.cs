/*
 * Workflow activity that fetches the contents at a path in a GitHub repository and returns them as
 * a JSON string. Execute checks the inputs and asks a REST client for the repository contents at
 * that path. It then picks what to serialize: the Content of a single entry that has one, or else
 * the whole result. The string goes to ContentJsonResult and, when TrackOutputs reads "Yes", into
 * tracking. Exceptions go to the inherited ThrowException.
 */
using RALVIDOR.Flowster.ActivityLibrary.GitHub.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using TalveNix.Flowster.ActivityLibrary.GitHub.Classes;
using TalveNix.Flowster.ActivityLibrary.GitHub.Helpers;
using TalveNix.Flowster.ActivityLibrary.GitHub.Interfaces;
using IGitHubClient = TalveNix.Flowster.ActivityLibrary.GitHub.Interfaces.IGitHubClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Octokit;
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Contents")]
    [CustomDescription("Gets the contents of a file or directory as JSON string.")]
    [ActivityTreePathAttribute("Flowster Solutions/DevOps/GitHub")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(GetRepositoryDesigner))]
    public class GetContents : RALVIDORActivityBase
    {
        #region Parameters

        /// <summary>
        /// Typed as Object; Execute proceeds only when the value is a GitHubAccessToken and
        /// otherwise tracks the missing-parameter message.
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
        /// Whitespace-only paths count as missing and stop the request.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Enter the path of the file or directory you want to get.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// Not validated; passed unchanged, null included, to GetRepositoryContents.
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

        /// <summary>
        /// Holds JSON in either case: a quoted JSON string for the text of a single entry, or the
        /// serialized result otherwise.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Content JSON Result")]
        [Description("Outputs the json string for the queried contents.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> ContentJsonResult { get; set; }

        #endregion Outputs

        public GetContents()
            : base()
        {
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Whitespace-only text counts as missing; the owner is the only parameter not
                    // checked.
                    if (!String.IsNullOrWhiteSpace(RepositoryName.Get(context)) &&
                        !String.IsNullOrWhiteSpace(RepositoryName.Get(context)) &&
                        !String.IsNullOrWhiteSpace(Path.Get(context)) &&
                        GitHubAccessTokenInput.Get(context) != null)
                    {
                        if (GitHubAccessTokenInput.Get(context) is GitHubAccessToken connection)
                        {
                            using (IGitHubClient client = new RestGitHubClient(connection))
                            {
                                // The returned collection is what Count and FirstOrDefault are
                                // applied to below.
                                var result = client.GetRepositoryContents(
                                    RepositoryName.Get(context),
                                    Path.Get(context),
                                    RepositoryOwner.Get(context));

                                var json = string.Empty;

                                // An entry whose Content is the text abc is serialized alone and
                                // yields the JSON string "abc" with its quotes and any escapes.
                                // Zero entries, several entries, or one entry without Content all
                                // take the else branch.
                                if (result != null && result.Count == 1 && result.FirstOrDefault() != null && result.FirstOrDefault().Content != null)
                                {
                                    json = JsonConvert.SerializeObject(result.FirstOrDefault().Content);
                                }
                                else
                                {
                                    // Serializes the whole collection, for example every entry of
                                    // a listing; a null result becomes the text null under
                                    // Json.NET's default settings.
                                    json = JsonConvert.SerializeObject(result);
                                }

                                // Set before tracking, so the output is in place even when
                                // tracking is off.
                                ContentJsonResult.Set(context, json);

                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    TrackData("GetContents", "Result  -> " + Environment.NewLine + json, context);
                                }
                            }
                        }
                        else
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("GetContents", "Mandatory parameters were null or empty.", context);
                            }
                        }
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("GetContents", "Mandatory parameters were null or empty.", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures from reading arguments, the client call or serialization end here,
                    // tagged with the method name.
                    ThrowException(context, ex, "Execute");
                }
            }
        }
    }
}

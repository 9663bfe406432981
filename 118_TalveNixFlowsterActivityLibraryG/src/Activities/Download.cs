/*
 * Workflow activity that copies a file or a directory at a content path in a GitHub repository to
 * a local download path and reports whether that worked. Execute does anything only when the
 * inherited Enabled setting reads "Yes". It then checks that the repository name, content path,
 * download path and connection are present. It builds a REST client from the connection, calls
 * DownloadContent and writes the returned boolean to DownloadSuccess. Tracking messages are sent
 * only when TrackOutputs reads "Yes", and any exception is passed to the inherited ThrowException.
 */
using RALVIDOR.Flowster.ActivityLibrary.GitHub.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using TalveNix.Flowster.ActivityLibrary.GitHub.Classes;
using TalveNix.Flowster.ActivityLibrary.GitHub.Helpers;
using TalveNix.Flowster.ActivityLibrary.GitHub.Interfaces;
using System;
using System.Activities;
using System.ComponentModel;

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Download")]
    [CustomDescriptionAttribute("Downloads a file/directory from GitHub into a local folder.")]
    [ActivityTreePathAttribute("Flowster Solutions/DevOps/GitHub")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(GetRepositoryDesigner))]
    public class Download : RALVIDORActivityBase
    {
        #region Parameters

        /// <summary>
        /// Typed as Object so any workflow value can be bound here; Execute uses it only when it is
        /// a GitHubAccessToken and otherwise just tracks the missing-parameter message.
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
        /// Not validated; the value is passed unchanged, null included, to DownloadContent.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Repository Owner")]
        [Description("Enter the name of the repository owner. Optional -> leave empty if the user is the same one that's used for the connection.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> RepositoryOwner { get; set; }

        [Category("Parameters")]
        [DisplayName("Content Path")]
        [Description("Enter the path of the content you want to download. Can either be a file or a directory.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ContentPath { get; set; }

        [Category("Parameters")]
        [DisplayName("Download Path")]
        [Description("Enter the download target path")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DownloadPath { get; set; }

        #endregion Parameters

        #region Outputs

        /// <summary>
        /// Written only on the path where DownloadContent returned; when validation fails or an
        /// exception is raised, this activity does not set it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean if the download of all files/directories were successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> DownloadSuccess { get; set; }

        #endregion Outputs

        public Download() : base()
        {
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the enum name "Yes", so any other text, null
            // included, makes the whole activity a no-op.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Whitespace-only text counts as missing, so a ContentPath of "  " skips the
                    // download; RepositoryOwner is the only input left out of this check.
                    if (!String.IsNullOrWhiteSpace(RepositoryName.Get(context)) &&
                        !String.IsNullOrWhiteSpace(ContentPath.Get(context)) &&
                        !String.IsNullOrWhiteSpace(DownloadPath.Get(context)) &&
                        GitHubAccessTokenInput.Get(context) != null)
                    {
                        // A non-null value of another type lands in the else branch and is
                        // reported with the same message as missing input.
                        if (GitHubAccessTokenInput.Get(context) is GitHubAccessToken connection)
                        {
                            // The using block disposes the client after the single call, also when
                            // DownloadContent throws.
                            using (IGitHubClient client = new RestGitHubClient(connection))
                            {
                                var result = false;

                                result = client.DownloadContent(RepositoryName.Get(context),
                                    ContentPath.Get(context),
                                    DownloadPath.Get(context),
                                    RepositoryOwner.Get(context));

                                DownloadSuccess.Set(context, result);

                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The boolean goes through ToString, so the tracked text ends
                                    // in "True" or "False".
                                    TrackData("Download", "Result  -> " + Environment.NewLine + result.ToString(), context);
                                }
                            }
                        }
                        else
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Download", "Mandatory parameters were null or empty.", context);
                            }
                        }
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Download", "Mandatory parameters were null or empty.", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures while reading arguments, building the client or downloading all end
                    // here, tagged with the method name.
                    ThrowException(context, ex, "Execute");
                }
            }
        }
    }
}

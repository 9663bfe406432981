/*
 * Decrypts a GitHub personal access token, checks it against GitHub and, on success, passes the
 * token object on as the connection that the other GitHub activities use. The token comes from the
 * bound PersonalAccessTokenBinding argument or from the designer-entered PersonalAccessToken, and
 * both go through the same TripleDES decryption. Execute builds a RestGitHubClient for a single
 * TestConnection call and disposes it, so only the GitHubAccessToken leaves the activity, not the
 * client. Outcomes are reported through TrackData, and exceptions go through ThrowException, which
 * rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.GitHub.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using TalveNix.Flowster.ActivityLibrary.GitHub.Classes;
using TalveNix.Flowster.ActivityLibrary.GitHub.Helpers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using TalveNix.Flowster.ActivityLibrary.GitHub.Interfaces;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Helpers.Cryptography;
using Globals = TalveNix.Flowster.ActivityLibrary.GitHub.Classes.Globals;

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Activities
{
    /// <summary>
    /// Its only product is GitHubConnectionOutput; when the token test fails, that output is left
    /// unset rather than set to null, and no exception is raised.
    /// </summary>
    [Designer(typeof(ConnectToGitHubDesigner))]
    [DisplayName("Connect")]
    [CustomDescription("Connect to GitHub and create the GitHub-Connection which is needed for all other GitHub-activities.")]
    [ActivityTreePath("Flowster Solutions/DevOps/GitHub")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [ShowInToolbox(true)]
    public class ConnectToGithub : RALVIDORActivityBase
    {
        /// <summary>
        /// The personal access token for the connection to github
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("PersonalAccessToken")]
        [Description("Enter the personal access token for the connection to GitHub.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string PersonalAccessToken { get; set; }

        /// <summary>
        /// The connection to the github server encrpyted String
        /// </summary>
        [Description("Bind to a variable containing the encrypted personal access token for the connection. (This parameter is used only when the user wants to send an encripted token from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("PersonalAccessToken Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PersonalAccessTokenBinding
        {
            // Read at run time through Get(context); whenever this value is not null, Execute uses
            // it instead of PersonalAccessToken.
            get;
            set;
        }

        /// <summary>
        /// The output github connection
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("GitHub Connection")]
        [Description("Outputs the GitHub Connection which is needed for.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> GitHubConnectionOutput
        {
            // Receives a GitHubAccessToken on success, typed as object so it can be bound to the
            // GitHub Connection inputs of the other activities, which cast it back with as.
            set;
            get;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectToGithub" /> class.
        /// </summary>
        public ConnectToGithub()
        {
        }

        /// <summary>
        /// When implemented in a deriving class, this method is used to initiate execution of activity work.
        /// </summary>
        /// <param name="context">The context.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string against the Yes value; any other value skips the
            // whole activity and leaves the output untouched.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Proceeds when either source holds a non-blank token; e.g. binding null and
                    // property filled runs the property path, while both blank leads to the
                    // tracked missing-parameter message.
                    if (!string.IsNullOrWhiteSpace(PersonalAccessTokenBinding.Get(context)) || !string.IsNullOrWhiteSpace(PersonalAccessToken))
                    {
                        var gitHubAccessToken = new GitHubAccessToken();

                        // The bound value takes precedence whenever it is not null; otherwise the
                        // designer property is used.
                        if (PersonalAccessTokenBinding.Get(context) != null)
                        {
                            // Both branches decrypt with the same key taken from Globals, so the
                            // designer property is also expected to hold an encrypted token.
                            gitHubAccessToken.PersonalAccessToken = Decrypt.TripleDES(PersonalAccessTokenBinding.Get(context), Globals.GetString(Globals.lsb));
                        }
                        else
                        {
                            gitHubAccessToken.PersonalAccessToken = Decrypt.TripleDES(PersonalAccessToken, Globals.GetString(Globals.lsb));
                        }


                        // The client exists only for the connection test and is disposed before
                        // Execute returns, which is why the token object is exported rather than
                        // the client.
                        using (IGitHubClient client = new RestGitHubClient(gitHubAccessToken))
                        {
                            // A false result is only tracked, not thrown, so downstream activities
                            // have to cope with an unset connection.
                            if (client.TestConnection())
                            {
                                // Set only after a successful test.
                                GitHubConnectionOutput.Set(context, gitHubAccessToken);
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    TrackData("ConnectToGithub", "Successfully connected to GitHub.", context);
                            }
                            else
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    TrackData("ConnectToGithub", "Could not connect to GitHub! Please check your parameters and GitHub permissions!", context);
                            }
                        }
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("ConnectToGithub", "Mandatory parameters were null or empty.", context);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from reading arguments, decrypting or testing the connection
                    // ends up here.
                    ThrowException(context, ex);
                }
            }
        }

        /// <summary>
        /// Records the error text under the Error tracking key and, only when StopOnError is Yes,
        /// throws a new Exception carrying the same text; otherwise the workflow continues past
        /// this activity.
        /// </summary>
        private void ThrowException(NativeActivityContext context, Exception ex)
        {
            var metadataString = new StringBuilder();
            metadataString.AppendLine("An error has occurred -> '" + ex.Message + "'");
            // Only one level of inner exception is included; an outer message A wrapping B gives
            // two lines, and deeper causes are not listed.
            if (ex.InnerException != null)
            {
                metadataString.AppendLine("Additional info -> '" + ex.InnerException.Message + "'");
            }

            // This tracking call is not gated by TrackOutputs, unlike the success and failure
            // messages in Execute.
            TrackData("Error", metadataString.ToString(), context);
            if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                throw new Exception(metadataString.ToString());
        }
    }
}

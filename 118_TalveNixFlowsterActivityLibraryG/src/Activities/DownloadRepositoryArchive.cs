/*
 * Workflow activity that downloads the archive of a GitHub repository into a target directory
 * without keeping Execute busy during the transfer. Execute validates the inputs, copies the
 * argument values into locals, creates a bookmark and hands a thread body to BookmarkThread; the
 * activity then waits on that bookmark. The thread body calls DownloadArchive. In its finally
 * block it stores the outcome in Success through the bookmark and resumes it, so the workflow goes
 * on whether the download returned or threw. Errors on that thread go through the bookmark
 * helpers, not through the context-based TrackData and ThrowException.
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
using System.Runtime.InteropServices;
using System.Threading;

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Download Repository Archive")]
    [CustomDescription("Downloads the archive of a github repository to a specified directory.")]
    [ActivityTreePathAttribute("Flowster Solutions/DevOps/GitHub")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(GetRepositoryDesigner))]
    public class DownloadRepositoryArchive : RALVIDORActivityBase
    {
        #region Parameters

        /// <summary>
        /// Typed as Object; only a GitHubAccessToken value leads to a download, and any other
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

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Target Directory")]
        [Description("Enter the target download directory.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TargetDirectory { get; set; }

        /// <summary>
        /// Optional; Execute turns a null owner into an empty string before passing it on.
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
        /// Set from the worker thread through BookmarkSetValue; it holds false when DownloadArchive
        /// threw before returning.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a bool with the success of the download procedure.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        #endregion Outputs

        public DownloadRepositoryArchive()
            : base()
        {
            // The instance is created and discarded at once, so any effect comes from its
            // constructor having run before the activity executes.
            new NewtonsoftLoader();
            // Marks the activity as able to go idle, which Windows Workflow requires of an
            // activity that creates a bookmark, as Execute does.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Whitespace-only text counts as missing; the owner is not checked here.
                    if (!String.IsNullOrWhiteSpace(RepositoryName.Get(context)) &&
                        !String.IsNullOrWhiteSpace(RepositoryName.Get(context)) &&
                        !String.IsNullOrWhiteSpace(TargetDirectory.Get(context)) &&
                        GitHubAccessTokenInput.Get(context) != null)
                    {
                        if (GitHubAccessTokenInput.Get(context) is GitHubAccessToken connection)
                        {
                            // Argument values are read here, during Execute, because a
                            // NativeActivityContext must not be used after Execute returns; the
                            // thread body captures these locals instead of the context.
                            var name = RepositoryName.Get(context);
                            var target = TargetDirectory.Get(context);
                            // With the coalesce, DownloadArchive never receives a null owner: an
                            // unset owner arrives as "".
                            var owner = RepositoryOwner.Get(context) ?? string.Empty;

                            // The bookmark id ties the later set-value, tracking, exception and
                            // resume calls back to this execution.
                            var bookmarkId = CreateBookmark(context);

                            // Captured and written by the thread body; it stays false if
                            // DownloadArchive throws, and that false is what the finally block
                            // stores.
                            var result = false;
                            // Execute returns right after this hand-off, and the activity stays
                            // pending until ResumeBookmark is called for this id.
                            BookmarkThread(context.WorkflowInstanceId,
                                           bookmarkId,
                                           new ThreadStart(() =>
                                           {
                                               try
                                               {
                                                   using (IGitHubClient client = new RestGitHubClient(connection))
                                                   {
                                                       result = client.DownloadArchive(name, target, owner);
                                                   }
                                               }
                                               catch (Exception ex)
                                               {
                                                   if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                                   {
                                                       BookmarkTrackDataWithTitle(bookmarkId, "An error occured during DownloadRepositoryArchive", ex.ToString());
                                                   }

                                                   // The finally block still runs after this, so
                                                   // Success is set to false and the bookmark is
                                                   // resumed even on failure.
                                                   BookmarkThrowException(bookmarkId, ex);
                                               }
                                               finally
                                               {
                                                   // Runs on success and on failure, so the bookmark is
                                                   // resumed in both cases and the workflow is not left
                                                   // waiting on it.
                                                   BookmarkSetValue(bookmarkId, Success, result);

                                                   ResumeBookmark(bookmarkId);
                                               }
                                           }));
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
                    // Only errors raised before the hand-off reach this handler; failures inside
                    // the thread body are handled by the bookmark calls above.
                    ThrowException(context, ex, "Execute");
                }
            }
        }
    }
}

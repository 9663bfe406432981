/*
 * Lists every group in Azure AD as ID/display-name pairs. Execute validates the token on the
 * workflow thread, then creates a bookmark and lets BookmarkThread run the service call in the
 * background. The lambda publishes GroupsList, tracks one record per group and resumes the
 * bookmark in finally, so the workflow continues whether the call succeeded or not.
 */
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Group List")]
    [CustomDescription("Lists the groups in Azure Active Directory")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/Group Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateDesigner))]
    public class GroupList : RALVIDORActivityBase
    {
        #region Arguments
        #region Inputs
        /// <summary>
        /// Cast to AzureADConnectionToken in Execute; a value of another type fails the null check
        /// and is only reported through tracking.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }
        #endregion Inputs

        #region Outputs
        /// <summary>
        /// Keys are group IDs and values are display names, taken directly from GetAllGroups.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Groups List")]
        [Description("Outputs a List of KeyValuePair<string, string> with the resulting group ids as Keys and displayNames as Values.")]
        [ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> GroupsList { get; set; }
        #endregion Outputs
        #endregion Arguments

        public GroupList()
        {
            // The bookmark in Execute makes the workflow wait, so the activity must be able to
            // induce idle.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Only the Enabled flag is checked here; a missing or wrong token is handled at the
            // null check below.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get connection token
                    var azureADConnectionToken = ConnectionToken.Get(context) as AzureADConnectionToken;

                    if (azureADConnectionToken != null)
                    {
                        // Resumed in the lambda's finally block.
                        var bookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                IAzureADGroupService azureADGroupService = new AzureADGroupService(azureADConnectionToken);
                                // Task.Result blocks the background thread until all groups are
                                // fetched; a failure raises an exception into the catch below.
                                var results = azureADGroupService.GetAllGroups().Result;
                                // ALWAYS SET OUTPUT
                                BookmarkSetValue(bookmarkId, GroupsList, results);
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The success message is tracked first, followed by one record
                                    // per group.
                                    BookmarkTrackData(bookmarkId, $"{GetType().Name} did execute successfully!");
                                    // The buffer is cleared after each group so every record holds
                                    // one pair, for example "ID: 123\nDisplayName: Sales".
                                    var tmp1 = "";
                                    foreach (var group in results)
                                    {
                                        tmp1 += $"ID: " + group.Key + "\n";
                                        tmp1 += $"DisplayName: " + group.Value;
                                        BookmarkTrackData(bookmarkId, tmp1 ?? "");
                                        tmp1 = "";
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Tracking includes the full exception text when TrackOutputs is
                                // "Yes".
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) BookmarkTrackData(bookmarkId, $"{GetType().Name} did not execute successfully. Exception -> '{ex}'");
                                BookmarkSetValue(bookmarkId, GroupsList, new List<string>());
                            }
                            finally
                            {
                                // Runs on both paths so the waiting workflow is always resumed.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) TrackData("Error", GetType().Name + " could not be executed. Please check your input parameters and token!", context);
                }
                catch (Exception ex)
                {
                    // Handles only errors raised on the workflow thread before the background work
                    // starts.
                    ThrowException(context, ex, nameof(Execute));
                }
            }
        }
    }
}

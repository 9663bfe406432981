/*
 * Removes a comma-separated list of users, given by UPN, from one Azure AD group. Execute checks
 * the inputs, splits the member list and creates a bookmark. A background lambda resolves the
 * group ID if needed, then for each member looks up the user ID and calls RemoveMemberFromGroup,
 * recording a bool per attempt. Success is published as the AND of those bools, and the bookmark
 * is resumed in finally.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Group Members Remove")]
    [CustomDescription("Removes members from a group in Azure Active Directory")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/Group Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteDesigner))]
    public class GroupMembersRemove : RALVIDORActivityBase
    {
        #region Arguments
        #region Inputs
        /// <summary>
        /// Not part of the guard in Execute; it is cast and null-checked after the guard passes.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// Used only to look up the ID when Group ID is blank.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Group Display Name")]
        [Description("Enter the display name for the new security group. Optional if you use the group id.")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupDisplayName { get; set; }

        /// <summary>
        /// Takes priority over the display name when both are given.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Group ID")]
        [Description("Enter the id of the group. Optional if you use the group display name.")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupID { get; set; }

        /// <summary>
        /// Split on commas and trimmed in Execute; a blank value stops the activity at the guard.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Members")]
        [Description("Enter the group members' UPNs. Comma seperated for multiple entries.")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Members { get; set; }
        #endregion Inputs

        #region Outputs
        /// <summary>
        /// True only when every attempted removal returned true; a failure before any removal sets
        /// it false.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; } 
        #endregion Outputs
        #endregion Arguments

        public GroupMembersRemove()
        {
            // Needed because Execute suspends the workflow on a bookmark until the background work
            // finishes.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // `|` binds tighter than `&&`, so this is Enabled && (name non-blank | id non-blank)
            // && members non-blank. If any part is false, nothing runs and no output is set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(GroupDisplayName.Get(context)) | !string.IsNullOrWhiteSpace(GroupID.Get(context)) && !string.IsNullOrWhiteSpace(Members.Get(context)))
            {
                try
                {
                    //Get inputs
                    var azureADConnectionToken = ConnectionToken.Get(context) as AzureADConnectionToken;
                    var members = Members.Get(context)?.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)?.Select(p => p.Trim()); //Converting comma seperated values to list
                    if (azureADConnectionToken != null)
                    {
                        // bookmark 
                        string groupName = GroupDisplayName.Get(context);
                        // The inputs are copied into locals so the lambda uses only these values,
                        // not the context.
                        string groupId = GroupID.Get(context);
                        // Resumed in the lambda's finally block.
                        var bookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                // Operation
                                IAzureADGroupService azureADGroupService = new AzureADGroupService(azureADConnectionToken);
                                IAzureADUserService azureADUserService = new AzureADUserService(azureADConnectionToken);

                                // The name is resolved only when the ID is blank, so an explicit
                                // ID wins. This is the reverse of Group Get, where the name wins.
                                if (!string.IsNullOrWhiteSpace(groupName) && string.IsNullOrWhiteSpace(groupId))
                                {
                                    groupId = azureADGroupService.GetGroupIdByName(groupName).Result;
                                }
                                
                                // Holds one entry per member attempt: true or false from the
                                // service, or false when an exception is caught.
                                var results = new List<bool>();
                                // If no ID is found, no removals run and the list stays empty.
                                if (groupId != null)
                                {
                                    // members is a deferred LINQ query, so both Count() and the
                                    // foreach enumerate the split array separately.
                                    if (members?.Count() > 0)
                                    {
                                        foreach (var member in members)
                                        {
                                            // The per-member try keeps one failing user from
                                            // stopping the removal of the rest.
                                            try
                                            {
                                                // Each UPN is turned into a user ID first, because
                                                // the removal call takes the ID.
                                                var userId = azureADUserService.GetUserId(member).Result;
                                                var isSuccessful = azureADGroupService.RemoveMemberFromGroup(groupId, userId).Result;
                                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & isSuccessful) BookmarkTrackData(bookmarkId, $"{GetType().Name} successfully removed owner '{member}' from the group!");
                                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & !isSuccessful) BookmarkTrackData(bookmarkId, $"{GetType().Name} could NOT remove owner '{member}' from the group! Please check if the user exists and is a member of the group!");
                                                results.Add(isSuccessful);
                                            }
                                            catch (Exception ex)
                                            {
                                                results.Add(false);
                                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                                {
                                                    BookmarkTrackData(bookmarkId, $"{GetType().Name} -> Member '{member}' could not be removed! | Exception -> {ex.Message}");
                                                }
                                            }
                                        }
                                    }
                                }

                                // List.TrueForAll returns true for an empty list. So when no
                                // member was processed, such as when the group ID is null, the
                                // success message is tracked and Success is true. Example: [true,
                                // false] gives false.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) if (results.TrueForAll(p => p is true)) BookmarkTrackData(bookmarkId, $"{GetType().Name} did execute successfully!");
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) if (!results.TrueForAll(p => p is true)) BookmarkTrackData(bookmarkId, $"{GetType().Name} did NOT execute successfully! Some members could not be removed!");
                                BookmarkSetValue(bookmarkId, Success, results.TrueForAll(p => p is true));
                            }
                            catch (Exception ex)
                            {
                                // Reached when something outside the per-member loop throws, such
                                // as the group-name lookup; Success is forced to false.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) BookmarkTrackData(bookmarkId, $"{GetType().Name} did not execute successfully. Exception -> '{ex}'");
                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Always resumes the bookmark so the workflow continues after
                                // success or failure.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) TrackData("Error", GetType().Name + " could not be executed. Please check your input parameters and token!", context);
                }
                catch (Exception ex)
                {
                    // Catches only exceptions from the workflow-thread part, such as reading
                    // arguments or creating the bookmark.
                    ThrowException(context, ex, nameof(Execute));
                }
            }
        }
    }
}

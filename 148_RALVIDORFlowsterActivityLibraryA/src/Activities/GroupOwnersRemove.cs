/*
 * Defines a workflow activity that removes a comma-separated set of users as owners of an Azure AD
 * group and reports whether every removal succeeded. Execute validates the inputs, splits the
 * owner list and creates a bookmark. The remaining work runs on a thread started by
 * BookmarkThread. That thread resolves the group id from the name if needed, then for each owner
 * looks up the user id and calls RemoveOwnerFromGroup, collecting one bool per attempt.
 * TrackOutputs controls the tracking messages and StopOnError controls whether a failure raises an
 * exception through the bookmark. Success is true only when every collected result is true, and
 * the bookmark is always resumed at the end.
 */
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Group Owners Remove")]
    [CustomDescriptionAttribute("Removes owners from a group in Azure Active Directory")]
    [ActivityTreePathAttribute("Flowster Solutions/Azure Active Directory/Group Management")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(DeleteDesigner))]
    public class GroupOwnersRemove : RALVIDORActivityBase
    {
        #region Arguments
        /// <summary>
        /// Only an AzureADConnectionToken is accepted at runtime; any other value leads to the
        /// error branch.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        [Category("Parameters")]
        [DisplayName("Group Display Name")]
        [Description("Enter the display name for the new security group. Optional if you use the group id.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupDisplayName { get; set; }

        /// <summary>
        /// If an id is given, it is used directly and the display name is not looked up.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Group ID")]
        [Description("Enter the id of the group. Optional if you use the group display name.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupID { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Owners")]
        [Description("Enter the group owners' UPNs. Comma seperated for multiple entries.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Owners { get; set; }

        /// <summary>
        /// Reports whether all attempted removals returned true.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }
        #endregion

        public GroupOwnersRemove()
        {
            // Needed because the workflow waits on a bookmark while the removal thread runs.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Because | binds tighter than &&, this reads Enabled && (name given | id given) &&
            // owners given. Failing any part skips the activity entirely.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(GroupDisplayName.Get(context)) | !string.IsNullOrWhiteSpace(GroupID.Get(context)) && !string.IsNullOrWhiteSpace(Owners.Get(context)))
            {
                try
                {
                    if (ConnectionToken.Get(context) is AzureADConnectionToken authToken)
                    {
                        // RemoveEmptyEntries drops only zero-length pieces before trimming. The
                        // Select is deferred, so the owner string is split once but the projection
                        // runs again on each enumeration.
                        var owners = Owners.Get(context)?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)?.Select(p => p.Trim());
                        var groupName = GroupDisplayName.Get(context);
                        var groupId = GroupID.Get(context);
                        var bookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                        {
                            try
                            {
                                IAzureADGroupService adGroupService = new AzureADGroupService(authToken);
                                IAzureADUserService adUserService = new AzureADUserService(authToken);

                                // The name is resolved only when no id was supplied.
                                if (!string.IsNullOrWhiteSpace(groupName) && string.IsNullOrWhiteSpace(groupId))
                                {
                                    groupId = adGroupService.GetGroupIdByName(groupName).Result;
                                }

                                // Holds one entry per attempted owner. An owner skipped by a break
                                // adds nothing.
                                List<bool> results = new List<bool>();
                                // If no id was resolved, no removals are tried and results stays
                                // empty. TrueForAll on an empty list returns true, so Success then
                                // comes out true.
                                if (groupId != null)
                                {
                                    if (owners?.Count() > 0)
                                    {
                                        foreach (var owner in owners)
                                        {
                                            try
                                            {
                                                // Each owner string is turned into a user id before
                                                // removal. A failure in either call is handled per
                                                // owner by the catch below.
                                                var ownerId = adUserService.GetUserId(owner).Result;
                                                bool result = adGroupService.RemoveOwnerFromGroup(groupId, ownerId).Result;

                                                // Example with tracking and StopOnError both Yes and
                                                // result false: the first branch is skipped, the
                                                // else-if raises the exception and breaks. The
                                                // failure message below is therefore never written
                                                // and false is not added to results.
                                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result == true)
                                                {
                                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " successfully removed owner '" + owner + "' from the group!");
                                                }
                                                else if (StopOnError == YesNoEditor.YesNo.Yes.ToString() && result != true)
                                                {
                                                    // Raised through the bookmark with an empty message,
                                                    // then the loop ends and the remaining owners are
                                                    // not processed.
                                                    Exception exc = new Exception("");
                                                    BookmarkThrowException(bookmarkId, exc);
                                                    break;
                                                }

                                                // Reached for a failed removal only when StopOnError
                                                // is not Yes, since that path breaks out of the loop
                                                // first.
                                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result != true)
                                                {
                                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " could NOT remove owner '" + owner + "' from the group! Please check if the user exists and is an owner of the group!");
                                                }

                                                results.Add(result);
                                            }
                                            catch (Exception exc)
                                            {
                                                // A thrown exception counts as a failed removal.
                                                // InnerException is logged because .Result wraps the
                                                // real error in an AggregateException.
                                                results.Add(false);
                                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                                {
                                                    BookmarkTrackData(bookmarkId, $"{this.GetType().Name} -> Owner '{owner}' could not be removed! | Exception -> {exc.InnerException}");
                                                }

                                                // Unlike the false-result path, this exception
                                                // carries the owner in its message.
                                                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                                                {
                                                    Exception exce = new Exception(this.GetType().Name + " -> Owner '" + owner + "' could not be removed!");
                                                    BookmarkThrowException(bookmarkId, exce);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                // When tracking is on, the overall outcome is only logged. The
                                // exception branch below runs only when tracking is off.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    if (results.TrueForAll(p => p))
                                    {
                                        BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully!");
                                    }
                                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        if (!results.TrueForAll(p => p))
                                        {
                                            BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully! Some owners could not be removed!");
                                        }
                                    }
                                }
                                else if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // With tracking off and StopOnError on, any false result
                                    // raises an exception with an empty message.
                                    if (!results.TrueForAll(p => p))
                                    {
                                        Exception exc = new Exception("");
                                        BookmarkThrowException(bookmarkId, exc);
                                    }
                                }

                                // Set after the tracking and exception checks, so Success is
                                // written even when an exception was raised through the bookmark
                                // above.
                                BookmarkSetValue(bookmarkId, Success, results.TrueForAll(p => p));
                            }
                            catch (Exception exc)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, $"{this.GetType().Name} did not execute successfully. Exception -> '{exc}'");
                                }

                                // Any unexpected failure sets Success to false before raising, so
                                // the output is defined even on error.
                                BookmarkSetValue(bookmarkId, Success, false);
                                BookmarkThrowException(bookmarkId, exc);
                            }
                            finally
                            {
                                // Runs on every path so the waiting workflow is always resumed.
                                ResumeBookmark(bookmarkId);
                            }
                        }));
                    }
                    else
                    {
                        // The token check fails without a bookmark, so tracking and any exception
                        // use the workflow context directly.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", this.GetType().Name + " could not be executed. Please check your input parameters and token!", context);
                        }
                        if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        {
                            Exception exc = new Exception(this.GetType().Name + " could not be executed. Please check your input parameters and token!");
                            ThrowException(context, exc, "Execute");
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Catches failures on the workflow thread, such as reading arguments or
                    // creating the bookmark, not those raised inside the background thread.
                    ThrowException(context, exc, "Execute");
                }
            }
        }
    }
}

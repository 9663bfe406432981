/*
 * Defines a workflow activity that reads the owners of an Azure AD group and returns them as a
 * list of key/value lists. Execute checks the Enabled flag and that a group name or id was given,
 * then accepts the token only if it is an AzureADConnectionToken. It creates a bookmark and passes
 * the directory work to BookmarkThread, so the calls run on a separate thread while the workflow
 * waits. That thread resolves the group id, fetches the owners, writes tracking entries when
 * TrackOutputs is Yes, stores the list through BookmarkSetValue and resumes the bookmark.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Group Owners List")]
    [CustomDescriptionAttribute("Lists the owners of a group in Azure Active Directory")]
    [ActivityTreePathAttribute("Flowster Solutions/Azure Active Directory/Group Management")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(CreateDesigner))]
    public class GroupOwnersList : RALVIDORActivityBase
    {
        #region Arguments
        /// <summary>
        /// Typed as object so any value can be bound, but Execute uses it only when it is an
        /// AzureADConnectionToken; any other value goes to the error branch.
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
        [Description("Enter the display name of the group. Optional if GroupId is used.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupDisplayName { get; set; }

        /// <summary>
        /// When both the id and the display name are filled in, the id is used and the name is
        /// ignored.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Group ID")]
        [Description("Enter the id of the group. Optional if Display Name is used.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupID { get; set; }

        /// <summary>
        /// Each inner list holds one owner's properties as key/value pairs, which the tracking loop
        /// prints as "key: value" lines.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Owners List")]
        [Description("Outputs a List of List<KeyValuePair<string, string>> with the resulting owners.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<List<KeyValuePair<string, string>>>> OwnersList { get; set; }
        #endregion

        public GroupOwnersList()
        {
            // Set because Execute creates a bookmark, and the workflow may go idle while that
            // bookmark is pending.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // The | operator binds tighter than &&, so this reads Enabled && (name given | id
            // given). If the activity is disabled or both identifiers are blank, nothing runs and
            // OwnersList is left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(GroupDisplayName.Get(context)) | !string.IsNullOrWhiteSpace(GroupID.Get(context)))
            {
                try
                {
                    if (ConnectionToken.Get(context) is AzureADConnectionToken authToken)
                    {
                        var groupName = GroupDisplayName.Get(context);
                        var groupId = GroupID.Get(context);
                        // The bookmark is created on the workflow thread before the work starts,
                        // and its id is what the background thread uses for every later call.
                        var bookmarkId = CreateBookmark(context);

                        // Starts empty rather than null, so if a directory call throws, the
                        // tracking loop in finally simply has nothing to print.
                        List<List<KeyValuePair<string, string>>> result = new List<List<KeyValuePair<string, string>>>();

                        // The lambda captures result and groupId as variables, so its assignments
                        // replace the values declared above.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                        {
                            try
                            {
                                IAzureADGroupService adGroupService = new AzureADGroupService(authToken);

                                if (!string.IsNullOrWhiteSpace(groupId))
                                {
                                    // .Result blocks until the task finishes. A failure surfaces
                                    // as an AggregateException, which the catch below receives.
                                    result = adGroupService.GetOwnersOfGroup(groupId).Result;
                                }
                                else if (!string.IsNullOrWhiteSpace(groupName))
                                {
                                    // Without an id, the name is first resolved to an id, which
                                    // costs two directory calls instead of one.
                                    groupId = adGroupService.GetGroupIdByName(groupName).Result;
                                    result = adGroupService.GetOwnersOfGroup(groupId).Result;
                                }
                                else
                                {
                                    result = null;
                                }

                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    if (result?.Any() == true)
                                    {
                                        BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully!");
                                    }
                                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        if (result?.Any() != true)
                                        {
                                            BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully or there where no owners to this group.");
                                        }
                                    }
                                }

                                // Reached only when no call threw. On an exception, OwnersList is
                                // never assigned.
                                BookmarkSetValue(bookmarkId, OwnersList, result);
                            }
                            catch (Exception exc)
                            {
                                // The exception is tracked but not rethrown, so the workflow
                                // carries on after a failed lookup.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, $"{this.GetType().Name} did not execute successfully. Exception -> '{exc}'");
                                }
                            }
                            finally
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    var ownersList = "";
                                    // Writes one tracking entry per owner. For example, an owner
                                    // with pairs (k1,v1) and (k2,v2) produces "k1: v1\nk2: v2\n",
                                    // and the text is then cleared for the next owner.
                                    foreach (var item in result)
                                    {
                                        foreach (var innerItem in item)
                                        {
                                            ownersList = ownersList + innerItem.Key + ": " + innerItem.Value + "\n";
                                        }
                                        BookmarkTrackData(bookmarkId, ownersList ?? "");
                                        ownersList = "";
                                    }
                                }

                                // Placed in finally so the waiting workflow is resumed whether the
                                // lookup succeeded or threw.
                                ResumeBookmark(bookmarkId);
                            }
                        }));
                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only a tracking entry is written here; no exception is raised and no
                        // output is set.
                        TrackData("Error", this.GetType().Name + " could not be executed. Please check your input parameters and token!", context);
                    }
                }
                catch (Exception exc)
                {
                    ThrowException(context, exc, "Execute");
                }
            }
        }
    }
}

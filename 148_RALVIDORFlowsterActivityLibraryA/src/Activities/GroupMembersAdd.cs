/*
 * Runs as a workflow activity that adds one or more users, given as comma-separated UPNs, to an
 * Azure AD group and reports overall success as a bool. Execute runs only when it is enabled, a
 * group name or id is given and Members is non-blank. It parses the member list and captures the
 * arguments, then hands a lambda to BookmarkThread under a new bookmark. For each member, the
 * lambda resolves the user id and calls AddMemberToGroup, recording true or false. Success is true
 * only when every recorded result is true. The bookmark is resumed in a finally block whatever the
 * outcome.
 */
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// The GroupMembersAdd activity.
    /// </summary>
    [DisplayName("Group Members Add")]
    [CustomDescription("Adds members to a group in Azure Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/Group Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateDesigner))]
    public class GroupMembersAdd : RALVIDORActivityBase
    {
        #region Properties
        /// <summary>
        /// Gets or sets the AzureAD connection token.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// Gets or sets the group display name.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Group Display Name")]
        [Description("Enter the display name of the group. Optional if GroupId is used.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupDisplayName { get; set; }

        /// <summary>
        /// Gets or sets the group id.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Group ID")]
        [Description("Enter the id of the group. Optional if Display Name is used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupID { get; set; }

        /// <summary>
        /// Gets or sets the group members.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Members")]
        [Description("Enter the group members' UPNs. Comma separated for multiple entries.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Members { get; set; }

        /// <summary>
        /// Gets or sets the task result.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public GroupMembersAdd()
        {
            // Execute creates a bookmark and waits for it, and Workflow Foundation requires such
            // an activity to be able to go idle, so this flag is set to true.
            _CanInduceIdle = true;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Activity Execution Method.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //Only if activity should be executed 
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && (!string.IsNullOrWhiteSpace(GroupDisplayName.Get(context)) | !string.IsNullOrWhiteSpace(GroupID.Get(context))) && !string.IsNullOrWhiteSpace(Members.Get(context)))
            {
                // This catch sees only failures in the synchronous part of Execute. Exceptions
                // inside the lambda are handled by the lambda's own catch blocks.
                try
                {
                    AzureADConnectionToken local_AzureADConnectionToken = ConnectionToken.Get(context) as AzureADConnectionToken;
                    if (local_AzureADConnectionToken != null)
                    {
                        IEnumerable<string> local_Members = Members.Get(context)?.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)?.Select(p => p.Trim());
                        // Read now because the context cannot be used once the lambda runs after
                        // Execute returns.
                        string local_GroupName = GroupDisplayName.Get(context);
                        string local_GroupId = GroupID.Get(context);
                        //Bookmark creation
                        string local_BookmarkName = CreateBookmark(context);

                        //Execution Code (Async so the execution doesn't slow the activity pane down)
                        BookmarkThread(context.WorkflowInstanceId, local_BookmarkName, () =>
                        {
                            try
                            {
                                IAzureADGroupService service = new AzureADGroupService(local_AzureADConnectionToken);
                                // Needed to turn each UPN into the user id that AddMemberToGroup
                                // expects.
                                IAzureADUserService user_service = new AzureADUserService(local_AzureADConnectionToken);

                                // The name is looked up only when no id was given, so an explicit
                                // id takes precedence.
                                if (!string.IsNullOrWhiteSpace(local_GroupName) && string.IsNullOrWhiteSpace(local_GroupId))
                                    local_GroupId = service.GetGroupIdByName(local_GroupName).Result;
                                // Holds one entry per attempted member. If the group id stays null
                                // or no members are attempted, it stays empty, and TrueForAll on
                                // an empty list returns true.
                                List<bool> local_results = new List<bool>();
                                if (local_GroupId != null)
                                {
                                    // With the null-conditional, a null sequence compares as null,
                                    // which is not greater than 0, so the loop is skipped.
                                    if (local_Members?.Count() > 0)
                                    {
                                        foreach (string member in local_Members)
                                        {
                                            // Each member has its own try, so one failed member is
                                            // logged and recorded as false while the remaining
                                            // members are still processed.
                                            try
                                            {
                                                // .Result wraps a failure in an AggregateException,
                                                // while GetAwaiter().GetResult() on the next line
                                                // rethrows the original exception, so the messages
                                                // logged below differ between the two calls.
                                                string local_member_id = user_service.GetUserId(member).Result;
                                                bool result = service.AddMemberToGroup(local_GroupId, local_member_id).GetAwaiter().GetResult();
                                                // When only an id was given, the log shows the
                                                // placeholder in place of the group name.
                                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & result)
                                                    BookmarkTrackData(local_BookmarkName, GetType().Name + $" successfully added member '{member}' to the group '{local_GroupName ?? "No group name given!"}'!");
                                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & !result)
                                                    BookmarkTrackData(local_BookmarkName, GetType().Name + $" could NOT add member '{member}' to the group '{local_GroupName ?? "No group name given!"}'! Please check if the user exists and is not already a member of the group!");
                                                // A false result, for example an existing membership
                                                // or an unknown user per the log text, makes the
                                                // overall Success false.
                                                local_results.Add(result);
                                            }
                                            catch (Exception x)
                                            {
                                                // Records a thrown exception as a failure so that
                                                // the final Success reflects it.
                                                local_results.Add(false);
                                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                                    BookmarkTrackData(local_BookmarkName, GetType().Name + $" -> Member '{member}' could not be added! | Exception -> " + x.Message);
                                            }
                                        }
                                    }
                                }
                                // The two checks are complementary, so exactly one summary line is
                                // logged. For example, members "a,b" with results [true, false]
                                // log the "did NOT execute successfully" line and set Success to
                                // false.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    if (local_results.TrueForAll(p => p))
                                        BookmarkTrackData(local_BookmarkName, this.GetType().Name + " did execute successfully!");
                                    if (!local_results.TrueForAll(p => p))
                                        BookmarkTrackData(local_BookmarkName, GetType().Name + " did NOT execute successfully! Some members could not be added! Please see the log for more information!");
                                }
                                //Setting the outarguments
                                BookmarkSetValue(local_BookmarkName, Success, local_results.TrueForAll(p => p));
                            }
                            catch (Exception e)
                            {
                                // Reached for failures outside the per-member loop, such as
                                // service creation or the group name lookup. Success is then
                                // false.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    BookmarkTrackData(local_BookmarkName, $"{this.GetType().Name} did not execute successfully. Exception -> '{e}'");
                                //Setting the outarguments
                                BookmarkSetValue(local_BookmarkName, Success, false);
                            }
                            //Resuming the main bookmark thread
                            finally
                            {
                                // Resumes the waiting workflow after Success has been set on
                                // either path.
                                ResumeBookmark(local_BookmarkName);
                            }
                        });
                    }
                    else
                    {
                        // A missing token or one of the wrong type only produces an error log, and
                        // only when tracking is on. Success is not set.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData(LogItemTypes.Error.ToString(), GetType().Name + " could not be executed. Please check your input parameters and token!", context);
                    }
                }
                catch (Exception x)
                {
                    //Error handling
                    ThrowException(context, x, nameof(Execute));
                }
            }

        }
        #endregion

    }
}

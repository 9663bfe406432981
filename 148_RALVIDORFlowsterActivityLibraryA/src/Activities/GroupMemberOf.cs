/*
 * Runs as a workflow activity that finds the groups an Azure AD group is a member of and returns
 * them as a list of key/value lists. Execute checks the Enabled flag and that a group name or id
 * was given, then reads every argument on the workflow thread. It creates a bookmark and hands a
 * lambda to BookmarkThread. The lambda resolves the group id from the name when needed, queries
 * the assigned groups, logs each group's DisplayName and Id when TrackOutputs is on, and sets
 * GroupsList. It then resumes the bookmark in a finally block, so the workflow continues on
 * success or failure.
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
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// The GroupMemberOf activity.
    /// </summary>
    [DisplayName("Group Member Of")]
    [CustomDescription("Lists all groups a group is member in in Azure Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/Group Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateDesigner))]
    public class GroupMemberOf : RALVIDORActivityBase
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
        [Description("Enter the id of the group. Optional if Display Name is used.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupID { get; set; }
        
        /// <summary>
        /// Gets or sets the task result.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Groups List")]
        [Description("Outputs a List of List<KeyValuePair<string, string>> with the resulting groups.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<List<KeyValuePair<string, string>>>> GroupsList { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public GroupMemberOf()
        {
            // Execute creates a bookmark and waits for it to be resumed, and a Workflow Foundation
            // activity that creates bookmarks must be able to go idle, so this flag is set to true
            // here.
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
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // At least one of name or id must be non-blank. If both are blank, nothing runs,
                // nothing is logged and GroupsList is left unset.
                if (!string.IsNullOrWhiteSpace(GroupDisplayName.Get(context)) || !string.IsNullOrWhiteSpace(GroupID.Get(context)))
                {
                    try
                    {
                        // The "as" cast gives null both for a missing token and for an object of
                        // another type, and both cases go to the else branch below.
                        AzureADConnectionToken local_AzureADConnectionToken = ConnectionToken.Get(context) as AzureADConnectionToken;
                        if (local_AzureADConnectionToken != null)
                        {
                            // The arguments are read here, while the context is valid. The lambda
                            // runs after Execute has returned, and a NativeActivityContext cannot
                            // be used then, so the lambda works only on these captured locals.
                            string local_GroupName = GroupDisplayName.Get(context);
                            string local_GroupId = GroupID.Get(context);
                            //Bookmark creation
                            string local_BookmarkName = CreateBookmark(context);

                            //Execution Code (Async so the execution doesn't slow the activity pane down)
                            BookmarkThread(context.WorkflowInstanceId, local_BookmarkName, () =>
                            {
                                // Any exception in this block, including the AggregateException
                                // that .Result raises for a failed service task, is caught below
                                // and turned into an empty output list.
                                try
                                {
                                    // Starts as an empty list, so GroupsList is empty rather than
                                    // null when no group id can be resolved.
                                    List<List<KeyValuePair<string, string>>> local_Result = new List<List<KeyValuePair<string, string>>>();
                                    IAzureADGroupService service = new AzureADGroupService(local_AzureADConnectionToken);
                                    IAzureADUserService user_service = new AzureADUserService(local_AzureADConnectionToken);

                                    // The name is used only when no id was given. If both are set,
                                    // the id wins and the name is not looked up.
                                    if (!string.IsNullOrWhiteSpace(local_GroupName) && string.IsNullOrWhiteSpace(local_GroupId))
                                        local_GroupId = service.GetGroupIdByName(local_GroupName).Result;

                                    // If the name lookup yields null, no query is made and
                                    // local_Result stays the empty list from above.
                                    if (local_GroupId != null)
                                        local_Result = service.GetAssignedGroups(local_GroupId).Result;

                                    // With tracking on, exactly one summary line is written:
                                    // success when at least one group came back, otherwise the
                                    // combined "failed or not a member of any group" message.
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && local_Result != null && local_Result.Any())
                                        BookmarkTrackData(local_BookmarkName, this.GetType().Name + " did execute successfully!");
                                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        if (local_Result == null || !local_Result.Any())
                                            BookmarkTrackData(local_BookmarkName, this.GetType().Name + $" did NOT execute successfully or this group is not member of any other group.");
                                    }
                                    // Writes a second log entry that lists only the DisplayName
                                    // and Id pairs of each group, with a blank line after each
                                    // group. For example, a group with pairs DisplayName=Sales,
                                    // Id=42 and Mail=m gives "DisplayName: Sales\nId: 42\n\n".
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        #region log output
                                        StringBuilder sb = new StringBuilder();
                                        // If local_Result were null here, the foreach would throw,
                                        // and the catch below would set an empty list instead.
                                        foreach (var group in local_Result)
                                        {
                                            foreach (KeyValuePair<string, string> item in group)
                                            {
                                                if (item.Key == "DisplayName" || item.Key == "Id")
                                                    sb.Append($"{item.Key}: {item.Value}\n");
                                            }
                                            sb.Append("\n");
                                        }
                                        BookmarkTrackData(local_BookmarkName, sb.ToString());
                                        #endregion
                                    }
                                    //Setting the outarguments
                                    BookmarkSetValue(local_BookmarkName, GroupsList, local_Result);
                                }
                                catch (Exception e)
                                {
                                    // Logs the full exception text, stack included, and not just
                                    // the message.
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        BookmarkTrackData(local_BookmarkName, $"{this.GetType().Name} did not execute successfully. Exception -> '{e}'");
                                    //Setting the outarguments
                                    BookmarkSetValue(local_BookmarkName, GroupsList, new List<List<KeyValuePair<string, string>>>());
                                }
                                //Resuming the main bookmark thread
                                finally
                                {
                                    // Runs after either path, so the workflow waiting on the
                                    // bookmark continues once GroupsList has been set.
                                    ResumeBookmark(local_BookmarkName);
                                }
                            });
                        }
                        else
                        {
                            // When the token is missing or of the wrong type, only an error log is
                            // written, and only if tracking is on. No bookmark is created and
                            // GroupsList is not set.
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
        }
        #endregion

    }
}

/*
 * Runs as a workflow activity that lists the UPNs of the members of an Azure AD group. Execute
 * requires the Enabled flag and a group name or id, captures the arguments and token, then creates
 * a bookmark and hands a lambda to BookmarkThread. The lambda resolves the group id from the name
 * if needed and fetches the member UPNs. It sets MembersList and, when tracking is on, logs them
 * one per line. An unresolved group or any other failure yields an empty MembersList. The bookmark
 * is resumed in a finally block in every case.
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

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// The GroupMembersList activity.
    /// </summary>
    [DisplayName("Group Members List")]
    [CustomDescription("Lists the members of a group in Azure Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/Group Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateDesigner))]
    public class GroupMembersList : RALVIDORActivityBase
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
        [Description("Enter the display name of the group. Optional if GroupID is used.")]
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
        /// Gets or sets the task result.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Members List")]
        [Description("Outputs a List of List<string> with the resulting group members UPNs.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> MembersList { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public GroupMembersList()
        {
            // Execute creates a bookmark and waits on it, so the activity must be able to go idle
            // in Workflow Foundation.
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
                // If both name and id are blank, the activity does nothing: no bookmark, no log
                // and no output.
                if (!string.IsNullOrWhiteSpace(GroupDisplayName.Get(context)) || !string.IsNullOrWhiteSpace(GroupID.Get(context)))
                {
                    try
                    {
                        // The "as" cast turns both a missing token and a wrong type into null,
                        // which is handled by the else branch.
                        AzureADConnectionToken local_AzureADConnectionToken = ConnectionToken.Get(context) as AzureADConnectionToken;
                        if (local_AzureADConnectionToken != null)
                        {
                            // Captured before the lambda because the context cannot be used once
                            // Execute has returned.
                            string local_GroupName = GroupDisplayName.Get(context);
                            string local_GroupId = GroupID.Get(context);
                            //Bookmark creation
                            string local_BookmarkName = CreateBookmark(context);

                            //Execution Code (Async so the execution doesn't slow the activity pane down)
                            BookmarkThread(context.WorkflowInstanceId, local_BookmarkName, () =>
                            {
                                // Failures here, including the AggregateException from .Result and
                                // the exception thrown below for a missing group, all end in the
                                // catch, which sets an empty list.
                                try
                                {
                                    IAzureADGroupService service = new AzureADGroupService(local_AzureADConnectionToken);

                                    // The id takes precedence. The name is looked up only when no
                                    // id was supplied.
                                    if (!string.IsNullOrWhiteSpace(local_GroupName) && string.IsNullOrWhiteSpace(local_GroupId))
                                        local_GroupId = service.GetGroupIdByName(local_GroupName).Result;
                                    if (local_GroupId != null)
                                    {
                                        // The output is set before logging, so a failure while
                                        // logging would lead the catch to overwrite it with an
                                        // empty list.
                                        List<string> result = service.GetMembersUPNOfGroup(local_GroupId).Result;
                                        //Setting the outarguments
                                        BookmarkSetValue(local_BookmarkName, MembersList, result);
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        {
                                            BookmarkTrackData(local_BookmarkName, this.GetType().Name + " did execute successfully!");
                                            string local_List = "";
                                            foreach (string i in result)
                                            {
                                                local_List = local_List + i + "\n";
                                            }
                                            if (string.IsNullOrEmpty(local_List))
                                                local_List = "none";
                                            BookmarkTrackData(local_BookmarkName, local_List);
                                        }
                                    }
                                    else
                                    {
                                        // Thrown so that the catch logs it and sets an empty list.
                                        // At this point the id is null, so the message shows an
                                        // empty id.
                                        throw new Exception($"Group with name: '{local_GroupName ?? string.Empty}' or id: '{local_GroupId ?? string.Empty}' could not be found.");
                                    }
                                }
                                catch (Exception e)
                                {
                                    // Logs the whole exception, including the stack trace, not
                                    // only its message.
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        BookmarkTrackData(local_BookmarkName, $"{this.GetType().Name} did not execute successfully. Exception -> '{e}'");
                                    //Setting the outarguments
                                    BookmarkSetValue(local_BookmarkName, MembersList, new List<string>());
                                }
                                //Resuming the main bookmark thread
                                finally
                                {
                                    // Resumes the waiting workflow after MembersList has been set
                                    // on either path.
                                    ResumeBookmark(local_BookmarkName);
                                }
                            });
                        }
                        else
                        {
                            // With no usable token, only an error is logged, and only if tracking
                            // is on. MembersList is not set.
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

/*
 * Sends an approval or rejection vote for another workflow to the Flowster REST API and reports
 * whether the API accepted it. Execute builds a UserVoteDetailsVMByGuid from the approver, the
 * workflow GUID, the vote and an optional comment. It posts the model through the
 * FlowsterRestAPISession passed in Connection and blocks until the boolean reply arrives. The
 * reply goes to Success and, when TrackOutputs is Yes, into track data. Errors are tracked and
 * rethrown only when StopOnError is Yes, in which case Success is left unset.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities;
using System.Collections.Generic;
using RALVIDOR.Helpers;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

using RALVIDOR.Flowster.ActivityLibrary.Workflow.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Classes.FlowsterRestAPI;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities.Flowster_v5
{
    /// <summary>
    /// The constructor sets Approval to "yes", so an activity dropped in unchanged votes to
    /// approve.
    /// </summary>
    [DisplayName("Approve Flowster Workflow")]
    [CustomDescription("This activity allows you to respond to an approval request created with the Approval with Values activity.")]
    
    [ActivityTreePath("Flowster Solutions/Flowster Activities")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(ApprovalDesigner))]
    public sealed class ApproveWorkflow : RALVIDORActivityBase
    {
        HashSet<string> _usingVariables;

        /// <summary>
        /// Initializes a new instance of the ApproveWorkflow class
        /// </summary>
        public ApproveWorkflow()
        {
            //Set default values
            this.Approval = "yes";
        }

        /// <summary>
        /// Execute casts this value to FlowsterRestAPISession; any other object type throws
        /// InvalidCastException, and null fails on the Invoke call, both ending in the catch block.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Connection")]
        [Description("Flowster Connection. The Output from Connect To Flowster RestAPI activity should be used as Input for this parameter.")]

        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// List of authorizer user id's.
        /// </summary>
        [DefaultValue(null)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Approval User")]
        [Description("Authorizer specified as domain\\samaccountname. Currently only AD Users are supported! The GroupChildId of the user must be specified for all other users. You can determine this from the GroubChild table in the database.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApprovalUser { get; set; }

        /// <summary>
        /// WorkflowGuid of the workflow to be voted.
        /// </summary>
        [DefaultValue(null)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Workflow GUID")]
        [Description("Enter the workflow guid of the workflow to be approved. You can retrieve this via the instanceID activity in the approval workflow.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> WFGuid { get; set; }

        /// <summary>
        /// Value of the vote.
        /// </summary>
        [DefaultValue(null)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Approval")]
        [Description("Enter the workflow guid of the workflow to be approved. You can retrieve this via the instanceID activity in the approval workflow.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Approval { get; set; }
    

        /// <summary>
        /// Optional comment for the vote
        /// </summary>
        [DefaultValue(null)]
        [Category("Parameters")]
        [DisplayName("Comment")]
        [Description("Optional comment if the request is rejected.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Comment { get; set; }
               
        /// <summary>
        /// Set only after the API call returns; when an exception is raised first, this argument is
        /// not written.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Successfully")]
        [Description("Returns true, if the action was successfully executed")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        /// <summary>
        /// Executes the specified context
        /// </summary>
        /// <param name="context">The context</param>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, nothing is sent and Success is not written.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Starts as false and is replaced by the API's reply before it is used.
                    bool success = false;

                    UserVoteDetailsVMByGuid userVoteDetailsVMByGuid = new UserVoteDetailsVMByGuid();
                    // The approver text is passed through unchanged; no lookup or conversion is
                    // done here.
                    userVoteDetailsVMByGuid.IdGroupChild = this.ApprovalUser.Get(context);
                    userVoteDetailsVMByGuid.WFGuid = this.WFGuid.Get(context);

                    // The comparison is exact and case-sensitive: "yes" votes yes, while "Yes",
                    // "YES", "approve", an empty string or null all vote no.
                    if(this.Approval.Get(context) == "yes")
                    {
                        userVoteDetailsVMByGuid.Vote = VoteTypeEnum.yes;
                    }
                    else
                    {
                        userVoteDetailsVMByGuid.Vote = VoteTypeEnum.no;
                    }

                    // A null comment leaves the model's comment at its default instead of
                    // assigning null explicitly.
                    if (this.Comment.Get(context) != null)
                    {
                        userVoteDetailsVMByGuid.comment = this.Comment.Get(context);
                    }

                    string jsonData = JsonConvert.SerializeObject(userVoteDetailsVMByGuid);

                    // Result blocks the workflow thread until the request finishes. A failed
                    // request surfaces as an AggregateException whose own message is generic, so
                    // the catch below appends the inner exception text that holds the real cause.
                    success = ((FlowsterRestAPISession)Connection.Get(context)).Invoke<bool>("api/approval/approveByApi", FlowsterRestAPISession.MethodEnum.POST, userVoteDetailsVMByGuid, 1).Result;
                    // The API's boolean is stored as is, so false means the call succeeded
                    // technically but the vote was not accepted.
                    this.Success.Set(context, success);

                    // Tracking the outcome is optional; Success is set whether or not it is
                    // tracked.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (success)
                            this.TrackData("", "Successful", context);
                        else
                            this.TrackData("", "Unsuccessful!", context);
                    }
                }
                catch (Exception e )
                {
                    // This is the general exeption 
                    String errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    // This is to let the user know when an InnerException is found
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        // Appending the inner exception matters most here, because exceptions from
                        // the blocked Result call carry the real error inside.
                        errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    // Writes the error message to Track Data
                    TrackData("", errorMessage, context);

                    // Determines whether activityflow continues or stops when an exception occurs
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the combined message text, not the
                        // original exception object.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}

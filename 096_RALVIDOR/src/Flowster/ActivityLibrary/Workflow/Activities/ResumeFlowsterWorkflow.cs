/*
 * Sends a resume request for one workflow instance to the api/Tasks/ResumeWorkflowInstance
 * endpoint, using the session object passed in through Connection. Execute runs only when Enabled
 * is Yes. It checks the GUID, posts a Body holding the GUID and the optional resume value, and
 * blocks until the call returns. A non-blank response sets Output to true and, when TrackOutputs
 * is Yes, tracks that response. Any exception sets Output to false and tracks a formatted error,
 * and it is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Classes.FlowsterRestAPI;
using RALVIDOR.Flowster.Common;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.DesignPool;
using Newtonsoft.Json;
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Net.Sockets;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("Resume Flowster Workflow")]
    [CustomDescription("Resume the specified workflow using the Flowster RestAPI")]
    [ActivityTreePath("Flowster Solutions/Flowster Activities")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.StartFlowsterWorkflowDesigner))]
    public sealed class ResumeFlowsterWorkflow : RALVIDORActivityBase
    {
        public ResumeFlowsterWorkflow()
        {
            // The default timeout is a literal 1. It reaches Invoke cast to int.
            Timeout = (InArgument<uint>)1;
        }
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Flowster Connection. The Output from Connect To Flowster RestAPI activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> Connection
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Workflow GUID")]
        [Description("Enter the GUID for the workflow timestamp that you want to stop, or bind this parameter to the 'Output Guid' from the 'Start Flowster Workflow' activity. This parameter takes precedence over the 'Scheduled Workflow ID' parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> WorkflowGUID
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("ResumeValue")]
        [Description("Optional value which will be send to the workflow.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ResumeValue
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Timeout")]
        [Description("Specify the number of minutes to wait for the operation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<uint> Timeout
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True if the operation succeeded, otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output
        {
            get;
            set;
        }


        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than Yes, nothing runs and Output is left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null, empty or whitespace GUID fails here, before any network call, and
                    // goes to the catch below with Output set to false.
                    if (string.IsNullOrWhiteSpace(WorkflowGUID.Get(context)))
                    {
                        throw new Exception("Please specify a valid 'Workflow GUID'");
                    }
                    // The bound object must be a FlowsterRestAPISession, or the cast throws. A
                    // null connection casts fine but then fails with a NullReferenceException at
                    // Invoke. Both cases land in the same catch.
                    FlowsterRestAPISession conn = (FlowsterRestAPISession)Connection.Get(context);
                    // .Result blocks on the task. If the task faults, the exception surfaces as an
                    // AggregateException whose InnerException holds the real cause, and the catch
                    // adds that cause as additional info. An unbound ResumeValue is sent as null.
                    var response = conn.Invoke<string>("api/Tasks/ResumeWorkflowInstance",
                        FlowsterRestAPISession.MethodEnum.POST, new Body { WfGuid = WorkflowGUID.Get(context), ResumeValue = ResumeValue.Get(context)}, (int)Timeout.Get(context)).Result;

                    // A blank or null response counts as a failure even when no exception was
                    // raised.
                    if (string.IsNullOrWhiteSpace(response))
                    {
                        throw new Exception("The RestAPI did not respond in the allocated time. Please check in Execution Logs the current status of the workflow.");
                    }

                    Output.Set(context, true);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("ResponseMessage", response, context);
                    }
                }
                catch (Exception ex)
                {
                    // For example, a message "X" with an inner exception gives "An error has
                    // occurred. The error is "X"" plus a second line with the inner exception's
                    // full ToString text.
                    Output.Set(context, false);
                    string errorText = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorText = errorText + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is tracked under an empty key, whatever StopOnError is set to.
                    TrackData("", errorText, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The rethrown exception only carries the text, so the original exception
                        // object and its stack trace are not attached.
                        throw new Exception(errorText);
                    }
                }
            }
        }

        /// <summary>
        /// The request payload for the resume call holds just the two values read in Execute.
        /// </summary>
        private class Body
        {
            public string WfGuid
            {
                get;
                set;
            }

            public string ResumeValue
            {
                get;
                set;
            }
        }
    }
}

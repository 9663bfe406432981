/*
 * Builds a WorkflowDataVM from the activity's arguments and posts it to api/WFOperations/StartTask
 * through the FlowsterRestAPISession passed in Connection. It then exposes the returned workflow
 * GUID, and the scheduled workflow ID when present, as outputs. The workflow is chosen by
 * precedence: workflowID first, then wfID, then wfDisplayName with an optional wfCategory. When
 * none of these is given, the run fails. The agent value is forwarded only if it parses as an IP
 * address or resolves to at least one IPv4 address. Call failures are rewritten into a single
 * message, and the outer handler sets Output to false, tracks the error and rethrows only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Web;
using RALVIDOR.Flowster.Common.Utils;
using RALVIDOR.Flowster.Common.DesignPool;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using Newtonsoft.Json;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Classes.FlowsterRestAPI;
using System.Net.Http;
using System.Net.Http.Headers;
using RALVIDOR.Flowster.Common;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("Start Flowster Workflow")]
    [CustomDescription("Starts the specified workflow using the Flowster RestAPI")]
    [ActivityTreePath("Flowster Solutions/Flowster Activities")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.StartFlowsterWorkflowDesigner))]
    public sealed class StartFlowsterWorkflowV5 : RALVIDORActivityBase
    {
        public StartFlowsterWorkflowV5()
        {
            // The collection starts empty rather than null, so both the designer editor and the
            // run-time parameter step have a collection to work with.
            this.parametersCollection = new ObservableCollection<NameObjectValuePair>();
            // Fallback is stored as the text of the enum value. Execute compares it as a string to
            // turn it into a bool.
            Fallback = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            // The default timeout is a literal 1, passed to Invoke as int.
            Timeout = (InArgument<uint>)1;
        }
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Parameters collection")]
        [Description("Specify the parameters you want to send with the request. Arguments/Variables of type\u00A0Array ( e.g. String[] , Int32[] ), Collection<T> ( e.g. Collection<String>), List<T> ( e.g. List<KeyValuePair<String,String>>) MUST be initialized before they can be used as binding. E.g. If a parameter of type Collection<String> is bound to a workflow parameter, it MUST be initialized either by setting value New Collection(Of String) in the Default Value column in the Designer - Arguments area or by using Assign ( or other initializing activities ) activity to assign New Collection(Of String) value to the argument/variable.")]
        [Browsable(true)]
        [Editor(typeof(NamedObjectValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public ObservableCollection<NameObjectValuePair> parametersCollection
        {
            get;
            set;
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
        [DisplayName("Comments")]
        [Description("Specify a comment")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> comments
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Workflow Timestamp ID")]
        [Description("Enter the ID for the workflow timestamp that you want to start. This parameter takes precedence over the 'Workflow Display Name' and 'Workflow Category' parameters. The Workflow Timestamp ID can be copied from the Flowster Administrator by selecting the desired timestamp")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int?> wfID
        {
            get;
            set;
        }

        /// <summary>
        /// This has the highest precedence of the selectors. When it has a value, wfID,
        /// wfDisplayName and wfCategory are not sent.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Workflow ID")]
        [Description("Enter the ID for the workflow that you want to start. This parameter takes precedence over the 'Workflow Timestamp ID', 'Workflow Display Name' and 'Workflow Category' parameters. The ID can be copied from the Flowster Administrator by selecting the desired timestamp")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int?> workflowID
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Workflow Display Name")]
        [Description("Enter the display name for the active workflow that you want to start. If more timestamps exist with the given display name then try narrowing down the results using the 'Workflow Category' filter, otherwise the first one will be retrieved. It can be copied from the Flowster Administrator by selecting the desired timestamp")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> wfDisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// The category is only read when wfDisplayName is non-blank. A category on its own still
        /// ends in the "Please specify" exception.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Workflow Category")]
        [Description("Filter the workflows by the category name. The timestamp must be a direct child of this category. NOTE: If this parameter is set, then a valid Display Name is needed as well")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> wfCategory
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Execution Agent")]
        [Description("Enter the IP address or Computer Name for the Execution Agent that will execute the workflow")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> agent
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Linux Execution Group")]
        [Description("Enter the name of the Linux Execution Group containing the Linux Agent that will execute the workflow ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> linuxAgent
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("StartedBy")]
        [Description("Enter the username with domain for the user that starts the flowster workflow. If left empty the specified 'Username' will be used. (example: \"domain\\\\user\")")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> startedBy
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Schedule Time")]
        [Description("Specify the schedule time if you want the workflow to be scheduled. Accepted format is: dd-mm-yyyy HH-MM (E.g. 31-03-2015 12-06)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> scheduleTime
        {
            get;
            set;
        }

        /// <summary>
        /// This is a plain string fixed at design time, not a bound argument. It becomes true only
        /// when it equals the text of TrueFalse.True.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Fallback")]
        [Description("Please select this option if you want the workflow to be executed even in case of system failure.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Fallback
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
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<uint> Timeout
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True if the workflow was started, otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output Guid")]
        [Description("Outputs the Workflow Guid")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputGuid
        {
            get;
            set;
        }

        /// <summary>
        /// This is assigned only when the response carries a ScheduledWfID. Otherwise the argument
        /// is left unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output ScheduledWfID")]
        [Description("Outputs the scheduled Workflow's ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputScheduledWfID
        {
            get;
            set;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than Yes, no request is sent and none of the outputs
            // are set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Create OBJ to send to REST API
                    // Render the OBJ
                    FlowsterRestAPISession conn = (FlowsterRestAPISession)Connection.Get(context);
                    WorkflowDataVM workflowData = new WorkflowDataVM();
                    

                    // Null comments are sent as an empty string. The same null-to-empty rule
                    // applies to ScheduleTime and LinuxExecutionGroup below.
                    workflowData.Comments = comments.Get(context) ?? "";

                    // Exactly one selector is sent. For example, workflowID = 12 and wfID = 7
                    // gives WorkflowId = 12 with TimestampId never assigned. wfID = 7 with
                    // workflowID unset gives TimestampId = 7.
                    if (workflowID.Get(context).HasValue && workflowID.Get(context).HasValue)
                    {
                        workflowData.WorkflowId = workflowID.Get(context).Value;
                    }
                    else if (wfID.Get(context).HasValue && wfID.Get(context).HasValue)
                    {
                        workflowData.TimestampId = wfID.Get(context).Value;
                    }
                    else if (!string.IsNullOrWhiteSpace(wfDisplayName.Get(context)))
                    {
                        workflowData.WfDisplayName = wfDisplayName.Get(context);
                        if (!string.IsNullOrWhiteSpace(wfCategory.Get(context)))
                        {
                            workflowData.WfCategory = wfCategory.Get(context);
                        }
                    }
                    else
                    {
                        throw new Exception("Please specify a valid Workflow ID, Workflow Timestamp ID or Workflow Display Name");
                    }

                    // When startedBy is blank, StartedBy is left unassigned.
                    if (!string.IsNullOrWhiteSpace(startedBy.Get(context)))
                    { 
                        workflowData.StartedBy = startedBy.Get(context);
                    }

                    IPAddress ip;
                    string agentIPAddress = null;
                    try
                    {
                        if (IPAddress.TryParse(agent.Get(context), out ip))
                        {
                            agentIPAddress = agent.Get(context);
                        }
                        else if (Dns.GetHostAddresses(agent.Get(context)) is IPAddress[] namedIPs)
                        {
                            if (namedIPs.FirstOrDefault(x => x.AddressFamily == AddressFamily.InterNetwork) != null)
                            {
                                agentIPAddress = agent.Get(context);
                            }
                        }
                    }
                    catch { /*do nothing*/ }

                    workflowData.ExecutionAgent = agentIPAddress;
                    workflowData.ScheduledFallback = Fallback == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
                    workflowData.ScheduleTime = scheduleTime.Get(context) ?? "";
                    workflowData.LinuxExecutionGroup = linuxAgent.Get(context) ?? "";

 
                    // A new dictionary is built on every run, so parameters from an earlier
                    // execution are never carried over.
                    workflowData.Parameters = new Dictionary<string, object>();
                    // The pairs returned by the base class helper, not the raw designer
                    // collection, are what get sent.
                    var parameters = base.OverwriteObjectAttribute(context, parametersCollection);
                    if (parameters.Any())
                    {
                        foreach (NameObjectValuePair nov in parameters)
                        {
                            // Dictionary.Add throws on a duplicate name. The outer catch handles
                            // that, and Output becomes false without any request being sent.
                            workflowData.Parameters.Add(nov.Name, nov.Value);

                        }
                    }

                   
                    try
                    {
                        // .Result blocks until the call completes. A faulted task surfaces as an
                        // AggregateException, and its InnerException is what the catch below
                        // inspects.
                        var response = conn.Invoke<TaskInfo>("api/WFOperations/StartTask",
                        FlowsterRestAPISession.MethodEnum.POST, workflowData, (int)Timeout.Get(context)).Result;

                        // If the response is null, this line throws and the catch below reports it
                        // with the generic message.
                        OutputGuid.Set(context, response.WorkflowGuid);

                        if(response.ScheduledWfID != null)
                        {
                            // ScheduledWfID is nullable, so its value is copied out only when
                            // present.
                            OutputScheduledWfID.Set(context, response.ScheduledWfID.Value);
                        }

                        // Output becomes true only after the returned values have been assigned.
                        Output.Set(context, true);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // The message is tracked whenever TrackOutputs is Yes. The GUID and
                            // scheduled ID are tracked only when present.
                            TrackData("ResponseMessage", response.Message, context);

                            if (!string.IsNullOrWhiteSpace(response.WorkflowGuid))
                            {
                                TrackData("Guid", response.WorkflowGuid, context);
                            }

                            if (response.ScheduledWfID != null)
                            {
                                TrackData("ScheduledWfID", response.ScheduledWfID.Value.ToString(), context);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The inner exception's message is tried as a JSON error body. If it
                        // deserializes to a non-null ErrorClassModel, its summary becomes the new
                        // message. Otherwise the generic message below is used.
                        if (ex.InnerException?.Message is string err)
                        {
                            ErrorClassModel err1 = null;
                            try
                            {
                                // Text that is not valid JSON throws here. That exception is
                                // swallowed on purpose so control falls through to the generic
                                // message.
                                err1 = JsonConvert.DeserializeObject<ErrorClassModel>(err);
                            }
                            catch
                            {

                            }
                            if (err1 != null)
                            {
                                throw new Exception(err1.Summarry);
                            }
                        }
                        // The generic message adds the inner exception's full ToString text when
                        // there is one, or ex.Message otherwise. The outer catch then receives
                        // this exception, which has no inner exception.
                        throw new Exception("An error has occured or the RestAPI did not respond in the allocated time, thus the workflow GUID was not returned successfully. Please check in Execution Logs the current status of the triggered workflow. \n Error Message:\n" +
                            (string.IsNullOrWhiteSpace(ex?.InnerException?.ToString()) ? ex.Message : ex.InnerException.ToString()));
                    }

                }
                catch (Exception ex)
                {
                    // Every failure ends here, including validation, cast, parameter and call
                    // errors. Output is set to false before the error is tracked.
                    Output.Set(context, false);
                    // Exceptions thrown by the inner catch carry no InnerException, so for call
                    // failures errorText is just the wrapped message.
                    string errorText = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorText = errorText + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is tracked under an empty key whatever StopOnError is set to.
                    TrackData("", errorText, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // This rethrows with text only, so the original exception object is not
                        // attached.
                        throw new Exception(errorText);
                    }
                }
            }
        }
    }
}

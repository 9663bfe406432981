/*
 * Defines a workflow activity that fetches a Flowster workflow's parameter definitions through a
 * POST to the REST API and returns each one as a string dictionary. Execute runs only when Enabled
 * is Yes. It picks exactly one way to identify the workflow, in the fixed order workflow ID,
 * timestamp ID, then display name with an optional category, and puts that choice into a
 * ParametersWorkflowDataVM request body. It then blocks on the call's Result and converts every
 * WorkflowParameter into a dictionary keyed Name, DisplayName, ParameterType and IsRequired. Each
 * parameter is tracked when TrackOutputs is Yes, and Output is set only after the whole collection
 * is built. Errors are tracked, and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.ActivityLibrary.Classes.FlowsterRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    /// <summary>
    /// Sealed toolbox activity whose identifying inputs are each optional, though Execute requires
    /// at least one of workflowID, wfID or wfDisplayName to be given.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Workflow Parameters")]
    [CustomDescriptionAttribute("Gets the specified workflow's parameters using the Flowster RestAPI")]
    [ActivityTreePathAttribute("Flowster Solutions/Flowster Activities")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(GetWorkflowParametersDesigner))]
    public sealed class GetWorkflowParametersV5 : RALVIDORActivityBase
    {
        public GetWorkflowParametersV5()
        {
            // Default timeout of 1, converted from the int constant through uint into
            // InArgument<uint>, so an unbound argument still has a value.
            this.Timeout = 1;
        }
        #region Activity Args
        #region Flowster Connection Session
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Flowster Connection. The Output from Connect To Flowster RestAPI activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }
        #endregion
        #region WORKFLOW TIMESTAMP ID
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Workflow Timestamp ID")]
        [Description("Enter the ID for the workflow timestamp that you want to start. This parameter takes precedence over the 'Workflow Display Name' and 'Workflow Category' parameters. The Workflow Timestamp ID can be copied from the Flowster Administrator by selecting the desired timestamp")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> wfID { get; set; }
        #endregion
        #region Workflow ID
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Workflow ID")]
        [Description("Enter the ID for the workflow that you want to start. This parameter takes precedence over the 'Workflow Timestamp ID', 'Workflow Display Name' and 'Workflow Category' parameters. The ID can be copied from the Flowster Administrator by selecting the desired timestamp")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> workflowID { get; set; }
        #endregion
        #region Workflow Display Name
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Workflow Display Name")]
        [Description("Enter the display name for the active workflow that you want to start. If more timestamps exist with the given display name then try narrowing down the results using the 'Workflow Category' filter, otherwise the first one will be retrieved. It can be copied from the Flowster Administrator by selecting the desired timestamp")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> wfDisplayName { get; set; }
        #endregion
        #region Workflow Category
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Workflow Category")]
        [Description("Filter the workflows by the category name. The timestamp must be a direct child of this category. NOTE: If this parameter is set, then a valid Display Name is needed as well")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> wfCategory { get; set; }
        #endregion
        #region TIMEOUT
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Timeout")]
        [Description("Specify the number of minutes to wait for the operation")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<uint> Timeout { get; set; }
        #endregion
        #region Output
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Returns a collection of KeyValuePairs containing the parameters found with their Names and other properties. In order to use the output you can iterate through the elements and use the GeyKeyValuePair activity with the keys: 'Name', 'DisplayName', 'ParameterType' and 'IsRequired'")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Dictionary<string, string>>> Output { get; set; }
        #endregion
        #region Activity Execution
        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than Yes skips the request and leaves Output unset.
            if (this.Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Get the flowster connection.
                    FlowsterRestAPISession flowsterRestAPISession = (FlowsterRestAPISession)this.Connection.Get(context);

                    // Only one identifier field is filled below; the other fields keep whatever
                    // defaults the view model gives them.
                    var requestBody = new ParametersWorkflowDataVM();

                    // For an int?, the null comparison and HasValue test the same thing. For
                    // example, with workflowID 12 and wfID 7 only WorkflowId 12 is sent, and wfID
                    // is ignored.
                    if(this.workflowID.Get(context) != null && this.workflowID.Get(context).HasValue)
                    {
                        requestBody.WorkflowId = this.workflowID.Get(context);
                    }
                    else if (this.wfID.Get(context) != null && this.wfID.Get(context).HasValue)
                    {
                        requestBody.TimestampId = this.wfID.Get(context);
                    }
                    else if (!string.IsNullOrWhiteSpace(this.wfDisplayName.Get(context)))
                    {
                        requestBody.WfDisplayName = this.wfDisplayName.Get(context);
                        // The category narrows the name lookup and is sent only together with a
                        // display name; a blank category is left out of the body.
                        if (!string.IsNullOrWhiteSpace(this.wfCategory.Get(context)))
                        {
                            requestBody.WfCategory = this.wfCategory.Get(context);
                        }
                    }
                    else
                    {
                        // Reached only when neither ID has a value and the display name is blank,
                        // so no request is sent.
                        throw new Exception("Please specify a valid Workflow ID, Workflow Timestamp ID or Workflow Display Name");
                    }

                    //API Router to Get Workflow Parameters.
                    string apiRouter = "api/WfOperations/GetParameters";

                    //Call the API and get the data.
                    Task<WorkflowParameter[]> wfParameter = flowsterRestAPISession.Invoke<WorkflowParameter[]>(apiRouter, FlowsterRestAPISession.MethodEnum.POST, requestBody, (int)this.Timeout.Get(context));

                    // Results build up here and reach Output only after the loop, so a failure
                    // partway through leaves Output unset.
                    Collection<Dictionary<string, string>> parameterCollection = new Collection<Dictionary<string, string>>();

                    // Reading Result blocks until the POST finishes; a failed request surfaces
                    // here as an AggregateException, which the catch below handles.
                    foreach (WorkflowParameter workflowParameter in wfParameter.Result)
                    {
                        // A new dictionary is made for each parameter so that the collection's
                        // elements stay independent; the four keys are fixed and distinct, so Add
                        // never meets a repeated key.
                        Dictionary<string, string> parameterKeyValues = new Dictionary<string, string>();
                        parameterKeyValues.Add("Name", workflowParameter.Name);
                        parameterKeyValues.Add("DisplayName", workflowParameter.DisplayName);
                        parameterKeyValues.Add("ParameterType", workflowParameter.ParameterType);
                        // IsRequired is stored as its ToString text because the dictionary holds
                        // only strings.
                        parameterKeyValues.Add("IsRequired", workflowParameter.IsRequired.ToString());
                        parameterCollection.Add(parameterKeyValues);

                        if (this.TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Count already includes the current parameter, so the separator
                            // appears before the second and each later parameter, never before the
                            // first; with three parameters it is written twice.
                            if(parameterCollection.Count > 1)
                            {
                                this.TrackData("", "********************************", context);
                            }
                            this.TrackData("Name", workflowParameter.Name, context);
                            this.TrackData("DisplayName", workflowParameter.DisplayName, context);
                            this.TrackData("ParameterType", workflowParameter.ParameterType, context);
                            this.TrackData("IsRequired", workflowParameter.IsRequired.ToString(), context);
                        }
                    }

                    Output.Set(context, parameterCollection);

                }
                catch (Exception ex)
                {
                    // The message is composed once for both tracking and rethrowing;
                    // inner-exception text is appended only when one exists and renders non-empty.
                    string exErrorMessage = String.Concat("An error has occurred. The error is \"", ex.Message.ToString(), "\"");
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            exErrorMessage = String.Concat(exErrorMessage, "\nAdditional error info: \"", ex.InnerException.ToString(), "\"");
                        }

                    }
                    // The error is tracked whether or not it is rethrown.
                    this.TrackData("", exErrorMessage, context);
                    // Any other StopOnError value swallows the exception, so the workflow
                    // continues with Output unset.
                    if (this.StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exErrorMessage);
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}

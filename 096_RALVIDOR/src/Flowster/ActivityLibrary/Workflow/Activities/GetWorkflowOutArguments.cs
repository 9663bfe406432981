/*
 * Defines a workflow activity that asks the Flowster REST API for the out arguments of one
 * workflow run, identified by its GUID, and returns them as name/value pairs. Execute does work
 * only when Enabled is Yes. It checks the GUID, casts the Connection input to a
 * FlowsterRestAPISession, sends a GET to the workflow-output route and blocks on the task's
 * Result. Each returned value is round-tripped through JSON, the list is written to
 * OutputWfOutput, and the list is optionally echoed through TrackData. Errors pass through two
 * catches: the inner one rewords the message, and the outer one tracks it and rethrows only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ActivityLibrary.Classes.FlowsterRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    /// <summary>
    /// Sealed toolbox activity that reads the Enabled, TrackOutputs and StopOnError switches of its
    /// base type as strings compared against YesNo.Yes.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Workflow Out Arguments")]
    [CustomDescriptionAttribute("Retrieves the Out Arguments for the specified workflow using the Flowster RestAPI")]
    [ActivityTreePathAttribute("Flowster Solutions/Flowster Activities")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(GetWorkflowTrackDataDesigner))]
    public sealed class GetWorkflowOutArguments : RALVIDORActivityBase
    {
        public GetWorkflowOutArguments()
        {
            // Gives Timeout a default of 1 so an unbound argument still yields a value; the int
            // constant converts to uint and then implicitly to InArgument<uint>.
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
        #region Workflow GUID
        [Category("Parameters")]
        [DisplayName("Workflow Guid")]
        [Description("Enter the Workflow Guid. This parameter can be obtained from the Output parameter of the 'Start Flowster Workflow' activity")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> WfGuid { get; set; }
        #endregion
        #region TIMEOUT
        [Category("Parameters")]
        [DisplayName("Timeout")]
        [Description("Specify the number of minutes to wait for the operation")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<uint> Timeout { get; set; }
        #endregion

        #region Output
        [Category("Read-Only Output")]
        [DisplayName("Output Workflow Output")]
        [Description("Outputs a list of dictionaries containing the OutArgument's as Key (Parametername as String) Value (Parametervalue as Object) pair. The values can be extracted with the activity Get Key Value Pair. The datatype of the values must be converted, because they will be returned as object.")] 
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, object>>> OutputWfOutput { get; set; }
        #endregion
        #region Activity Execution
        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than Yes skips the whole call and leaves OutputWfOutput unset.
            if (this.Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    #region Workflow Output Parameters
                    #region construct request URL
                     

                    // A null, empty or whitespace GUID is rejected before any request is sent, and
                    // the exception goes straight to the outer catch.
                    if (string.IsNullOrWhiteSpace(this.WfGuid.Get(context)))
                    {
                        throw new Exception("Please specify a valid Workflow Guid");
                    }

                    
                    #endregion
                    //Get the flowster connection.
                    FlowsterRestAPISession flowsterRestAPISession = (FlowsterRestAPISession)this.Connection.Get(context);

                    #region Get Output data
                    try
                    {
                        //Call the API and get the out parameter header.
                        Task<List<OutputArgumentDto>> wfOutputArguments = flowsterRestAPISession.Invoke<List<OutputArgumentDto>>($"api/WFLogs/GetWorkflowOutput/{this.WfGuid.Get(context)}", FlowsterRestAPISession.MethodEnum.GET, null, (int)this.Timeout.Get(context));

                        // Starts empty so that a null API result still produces an empty list
                        // instead of an unset output.
                        var wfOutputDictionaries = new List<KeyValuePair<string, object>>();

                        // Reading Result blocks this thread until the GET completes; a failed task
                        // surfaces as an AggregateException, whose message the inner catch folds
                        // into its own.
                        if(wfOutputArguments.Result != null)
                        {
                            foreach (var wfOutput in wfOutputArguments.Result)
                            {
                                // Serialising and then deserialising without a target type reduces
                                // each value to plain JSON shapes: a stored 5 comes back as a long
                                // 5, and objects or arrays come back as Json.NET token objects.
                                wfOutputDictionaries.Add(new KeyValuePair<string, object>(wfOutput.Name, JsonConvert.DeserializeObject(JsonConvert.SerializeObject(wfOutput.Value))));
                            }
                        }
                        
                        OutputWfOutput.Set(context, wfOutputDictionaries);

                        // Tracking happens only when at least one output exists, so an empty
                        // result writes no banner.
                        if (this.TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString() && wfOutputDictionaries.Any())
                        {
                            this.TrackData("", "*************************************", context);
                            this.TrackData("", "Workflow Outputs", context);
                            foreach (var wfOutputDictionary in wfOutputDictionaries)
                            {
                                // Each pair is logged as Name:Value using the value's ToString,
                                // for example Count:5.
                                this.TrackData("", $"{wfOutputDictionary.Key}:{wfOutputDictionary.Value}", context);
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the message text is kept, so the original exception and its
                        // InnerException are dropped; the outer catch therefore adds no
                        // "Additional error info" for failures from this block.
                        throw new Exception($"An error occured when trying to get the workflow outputs. {ex.Message}");
                    }
                    #endregion

                    #endregion
                }
                catch (Exception ex)
                {
                    // The message is composed once and serves both the tracking entry and the
                    // rethrow.
                    string exErrorMessage = String.Concat("An error has occurred. The error is \"", ex.Message.ToString(), "\"");
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            exErrorMessage = String.Concat(exErrorMessage, "\nAdditional error info: \"", ex.InnerException.ToString(), "\"");
                        }

                    }
                    // The error is tracked in every case, whether or not it is rethrown
                    // afterwards.
                    this.TrackData("", exErrorMessage, context);
                    // With StopOnError set to anything other than Yes, the exception is swallowed
                    // and the workflow continues; any output already set before the failure stays
                    // set.
                    if (this.StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The rethrown exception carries only the composed text, not the original
                        // exception object.
                        throw new Exception(exErrorMessage);
                    }
                }
            }
        }

        #endregion
        #endregion
    }
}

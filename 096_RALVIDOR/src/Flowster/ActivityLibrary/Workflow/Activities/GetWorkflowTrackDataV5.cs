/*
 * Defines a workflow activity that collects two things about one Flowster workflow run, identified
 * by its GUID: its tracking text and its out arguments. Execute runs only when Enabled is Yes. It
 * first GETs the reporting data, publishes its ErrorMessage, and turns the part of TrackingData
 * before the first "Result " into a collection of trimmed, non-blank lines. It then GETs the
 * workflow output list and converts each entry into a dictionary holding Name, Value and Type,
 * deserialising the value to the type named by ValueType. Both calls share one session and run in
 * this order, so a failure in the first means the second is never made.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.ActivityLibrary.Classes.FlowsterRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    /// <summary>
    /// Sealed toolbox activity with three outputs, each set on its own as the step that fills it
    /// succeeds.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Workflow Tracking Data")]
    [CustomDescriptionAttribute("Retrieves the Tracking Data for the specified workflow using the Flowster RestAPI")]
    [ActivityTreePathAttribute("Flowster Solutions/Flowster Activities")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(GetWorkflowTrackDataDesigner))]
    public sealed class GetWorkflowTrackDataV5 : RALVIDORActivityBase
    {
        public GetWorkflowTrackDataV5()
        {
            // Default timeout of 1, converted from the int constant through uint into
            // InArgument<uint>.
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
        [DisplayName("Output")]
        [Description("Outputs the Workflow Tracking Data lines")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }
        #endregion
        #region Output Workflow Output
        [Category("Read-Only Output")]
        [DisplayName("Output Workflow Output")]
        [Description("Outputs a list of dictionaries containing the OutArgument's Name, Value and Type. In order to use the output you can use the GetKeyValuePair activity with the keys: 'Name','Type' and 'Value'")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<Dictionary<string, object>>> OutputWfOutput { get; set; }
        #endregion
        #region ErrorMessage
        #region ErrorMessage
        [Category("Read-Only Output")]
        [DisplayName("Output Error Message")]
        [Description("Outputs the exception message in case of unsuccessful execution and empty otherwise.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputErrorMessage { get; set; }
        #endregion
        #endregion
        #region Activity Execution
        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than Yes skips both requests and leaves all three outputs unset.
            if (this.Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    #region Tracking data
                    #region construct request URL


                    // A blank GUID is rejected before either request is sent.
                    if (string.IsNullOrWhiteSpace(this.WfGuid.Get(context)))
                    {
                        throw new Exception("Please specify a valid Workflow Guid");
                    }

                    //API Router to Get Workflow Tracking Data.
                    string apiRouter = $"api/Reporting/GetReportingDataForHistory?wfGuid={this.WfGuid.Get(context)}";
                    #endregion
                    //Get the flowster connection.
                    FlowsterRestAPISession flowsterRestAPISession = (FlowsterRestAPISession)this.Connection.Get(context);

                    #region Get tracking data
                    try
                    {
                        //Call the API and get the tracking data.
                        Task<ReportingDataDto> wfReportingArguments = flowsterRestAPISession.Invoke<ReportingDataDto>(apiRouter, FlowsterRestAPISession.MethodEnum.GET, null, (int)this.Timeout.Get(context));
                        Collection<string> trackingOutputColl = new Collection<string>();
                        // Reading Result waits for the GET to finish. The error message is
                        // published before any parsing, so it stays set even if splitting the
                        // tracking text fails later.
                        OutputErrorMessage.Set(context, wfReportingArguments.Result.ErrorMessage);
                        // The reported error is tracked only when tracking is on and the message
                        // has content.
                        if (this.TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(wfReportingArguments.Result.ErrorMessage))
                        {
                            this.TrackData("Output Error Message", wfReportingArguments.Result.ErrorMessage, context);
                        }

                            // Keeps the text before the first "Result " (the pattern has no regex
                            // metacharacters, so it matches literally) and splits it into lines;
                            // without the marker the whole text is used. For example,
                            // "Start\r\nStep 1\n\nResult OK" gives Start and Step 1. Null
                            // TrackingData makes Regex.Split throw, and the catch below handles
                            // that.
                            Regex.Split(wfReportingArguments.Result.TrackingData, "Result ").First().Split('\n').ToList().ForEach(x =>
                            {
                                // Trim also removes the carriage return that splitting Windows
                                // line endings on '\n' alone leaves at the end of each line.
                                x = x.Trim();
                                if (!string.IsNullOrWhiteSpace(x))
                                {
                                    trackingOutputColl.Add(x);
                                }

                            });

                            // Set before the out-arguments request, so this output survives even
                            // if that later call fails.
                            Output.Set(context, trackingOutputColl);

                            if (this.TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                foreach (var item in trackingOutputColl)
                                {
                                    // Each line is tracked with an empty name, one entry per line.
                                    this.TrackData("", item, context);
                                }

                            }
                    }
                    catch (Exception ex)
                    {
                        // Only the message text survives, so the outer catch sees no
                        // InnerException, and the out-arguments request below is never attempted.
                        throw new Exception($"An error occured when trying to get the workflow tracking data. {ex.Message}");
                    }
                    #endregion

                    #endregion

                    #region Workflow Output Parameters
                    #region construct request URL
                    
                    //API Router to Get Workflow Outputs.
                    string apiRouter1 = $"api/WFLogs/GetWorkflowOutput/{this.WfGuid.Get(context)}";

                    #endregion
                    #region Get Out argument Output data
                    try
                    {
                        //Call the API and get the out parameter header.
                        Task<List<OutputArgumentDto>> wfOutputArguments = flowsterRestAPISession.Invoke<List<OutputArgumentDto>>(apiRouter1, FlowsterRestAPISession.MethodEnum.GET, null, (int)this.Timeout.Get(context));

                        // Starts empty so that a null response yields an empty list instead of an
                        // unset output.
                        var wfOutputDictionaries = new List<Dictionary<string, object>>();

                        if (wfOutputArguments.Result != null)
                        {
                            foreach (var wfOutput in wfOutputArguments.Result)
                            {
                                var kvp = new Dictionary<string, object>();
                                kvp.Add("Name", wfOutput.Name);

                                // Type.GetType resolves the stored type name; names outside the
                                // calling assembly and mscorlib need assembly qualification, and a
                                // name it cannot resolve yields null.
                                var type = System.Type.GetType(wfOutput.ValueType);
                                // Round-tripping through JSON with the resolved type yields a
                                // typed value: ValueType System.Int32 with a stored 5 gives an int
                                // 5 rather than the long an untyped read would produce.
                                var obj = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(wfOutput.Value), type);

                                kvp.Add("Value", obj);
                                // Type keeps the original type-name string, not the resolved Type
                                // object.
                                kvp.Add("Type", wfOutput.ValueType);
                                wfOutputDictionaries.Add(kvp);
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
                                // Logs Name:Value, using the ToString of the deserialised value.
                                this.TrackData("", $"{wfOutputDictionary["Name"]}:{wfOutputDictionary["Value"]}", context);
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Rewording drops the original exception, so only its message reaches the
                        // outer catch.
                        throw new Exception($"An error occured when trying to get the workflow outputs. {ex.Message}");
                    }
                    #endregion

                    #endregion
                }
                catch (Exception ex)
                {
                    // The message is composed once for tracking and rethrowing; inner-exception
                    // text is appended only when present and non-empty.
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
                    // Any other StopOnError value swallows the exception; outputs set before the
                    // failure keep their values.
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

/*
 * Workflow activity that fetches every instance of one Orchestrator runbook and returns them as a
 * collection of string dictionaries. It gets the data service context from the Session argument
 * and validates the runbook Id. It then runs one filtered query and follows continuation tokens
 * until the server reports no further page. After that it sets Output, optionally traces each row
 * and closes the connection. Any failure is reduced to one tracked message, which is rethrown only
 * when StopOnError is Yes.
 */
using Microsoft.VisualBasic;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Data.Services.Client;
using System.Activities.Expressions;
using System.Activities.Presentation.Model;
using System.Data.Services.Providers;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.SCOService;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Activities
{
    /// <summary>
    /// These attributes only place and label the activity in the designer toolbox. All runtime
    /// behaviour is in Execute, which reads the Enabled, TrackOutputs and StopOnError settings
    /// inherited from RALVIDORActivityBase.
    /// </summary>
    [ShowInToolbox(true)]
    [Designer(typeof(GetRunbookInstancesDesigner))]
    [ActivityTreePath("Flowster Solutions/Orchestrator/Microsoft System Center")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Runbook Instances")]
    [CustomDescription("Retrieves all the instances of a particular runbook")]
    public sealed class GetRunbookInstances : RALVIDORActivityBase
    {
        public GetRunbookInstances()
            : base()
        {
        }

        #region --- Parameters ---
            /// <summary>
            /// Typed as Object so it can take whatever the connect activity produced. The same
            /// value goes to Helper.CheckPersistanceConnection to obtain the OrchestratorContext,
            /// and to Helper.CloseConnection on each closing path.
            /// </summary>
            [ShowDropDown(true)]
            [RequiredArgument()]
            [DefaultValue("")]
            [Category("Parameters")]
            [DisplayName("Connection")]
            [Description("Orchestrator Connection. The Output from Connect To Orchestrator activity should be used as Input for this parameter.")]
            [Browsable(true)]
            [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
            public InArgument<Object> Session { get; set; }

            /// <summary>
            /// Must hold text that parses as a Guid, because the query compares it with RunbookId
            /// through new Guid(...). Blank or whitespace input is rejected in Execute before any
            /// query is built.
            /// </summary>
            [Category("Parameters")]
            [DisplayName("Runbook Id")]
            [Description("Please enter the runbook Id. The value can be obtained from the 'List Runbooks' activity, using the 'Foreach' and the 'Get KeyValuePair' with the 'Id' input Key")]
            [DefaultValue("")]
            [RequiredArgument]
            [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
            public InArgument<String> runbookId { get; set; }
        #endregion
        
        #region --- Outputs ---
            /// <summary>
            /// Each element has exactly the keys Id, JobId, CompletionTime and Status, all as
            /// strings. A runbook with no instances yields an empty collection rather than null.
            /// </summary>
            [ShowDropDown(true)]
            [Category("Read-Only Output")]
            [DisplayName("Output")]
            [Description("Outputs a collection of dictionaries containing the 'Id','JobId','CompletionTime' and 'Status' for each Runbook Instance found. In order to use the output you can iterate through the elements and use the GeyKeyValuePair activity with the keys: 'Id','JobId','CompletionTime' and 'Status'")]
            [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
            public OutArgument<Collection<Dictionary<String, String>>> Output { get; set; }
        #endregion 

        #region --- Execute ---
            /// <summary>
            /// Runs only when Enabled equals the text of YesNo.Yes. Otherwise it returns without
            /// setting Output or opening a connection.
            /// </summary>
            protected override void Execute(NativeActivityContext context)
            {
                if (Enabled.Equals(YesNoEditor.YesNo.Yes.ToString()))
                {
                    try
                    {
                        Collection<Dictionary<string, string>> dictionaryCollection = new Collection<Dictionary<string, string>>();
                        // This context is used for the first query and for every continuation, and
                        // is handed back to CloseConnection with the session.
                        OrchestratorContext orchestratorContext = Helper.CheckPersistanceConnection(Session.Get(context));
                    
                        // The check comes after the context is created, so the connection is
                        // closed before the exception goes to the outer handler.
                        if (String.IsNullOrWhiteSpace(runbookId.Get(context)))
                        {
                            Helper.CloseConnection(Session.Get(context), orchestratorContext);
                            throw new Exception("Please specify a valid Runbook Id");
                        }
                    
                        // Null on the first pass so the loop reads the initial response.
                        // Afterwards it holds the token for the next page.
                        DataServiceQueryContinuation<RunbookInstance> token = null;
                        try
                        {
                            // The Where becomes a server-side filter on RunbookId, so only
                            // matching instances are sent back. The cast back to DataServiceQuery
                            // is what allows Execute to be called and a continuation to be read
                            // from the response.
                            QueryOperationResponse<RunbookInstance> response = (orchestratorContext.RunbookInstances.Where(
                                runbookInstance => runbookInstance.RunbookId == new Guid(runbookId.Get(context))) as DataServiceQuery<RunbookInstance>
                                    ).Execute() as QueryOperationResponse<RunbookInstance>;

                            // Example with three pages: pass one reads the initial response,
                            // GetContinuation then returns a token twice to fetch pages two and
                            // three, and returns null after the third, ending the loop.
                            do
                            {
                                // If a continuation token was specified, use it.
                                if (token != null)
                                {
                                    response = orchestratorContext.Execute(token);
                                }

                                // Process the results that were returned.
                                foreach (RunbookInstance runbookInstance in response)
                                {
                                    // A fresh dictionary per instance keeps the four Add calls
                                    // from hitting a duplicate key.
                                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                                    dictionary.Add("Id", runbookInstance.Id.ToString());
                                    dictionary.Add("JobId", runbookInstance.JobId.ToString());
                                    // Convert.ToString turns a null value into an empty string
                                    // instead of failing.
                                    dictionary.Add("CompletionTime", Convert.ToString(runbookInstance.CompletionTime));
                                    dictionary.Add("Status", runbookInstance.Status);
                                    dictionaryCollection.Add(dictionary);
                                }
                            }
                            while ((token = response.GetContinuation()) != null);
                        }
                        catch (DataServiceQueryException ex)
                        {
                            // The query error is wrapped with the original as InnerException, so
                            // the outer handler can add its details to the tracked message.
                            Helper.CloseConnection(Session.Get(context), orchestratorContext);
                            throw new ApplicationException("An error occurred during query execution.", ex);
                        }
                    
                        // Output is set only after all pages have been read, so a failure earlier
                        // in the try leaves it unset.
                        Output.Set(context, dictionaryCollection);

                        #region --- Trace ---
                            // With tracing on, the row count is logged first, then one entry per
                            // row named by index, for example RunbookInstance[0] for the first
                            // row.
                            if (TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                            {
                                TrackData("Output Rows", dictionaryCollection.Count.ToString(), context);
                                for (int i = 0; i < dictionaryCollection.Count; i++) { TrackData("RunbookInstance[" + i.ToString() + "]", String.Format("Id = {0}, JobId = {1}, Completion Time = {2}. Status = {3}", dictionaryCollection[i]["Id"], dictionaryCollection[i]["JobId"], dictionaryCollection[i]["CompletionTime"], dictionaryCollection[i]["Status"]), context); }
                            }
                            // Closes the connection whether or not tracing ran.
                            Helper.CloseConnection(Session.Get(context), orchestratorContext);
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        #region --- Trace ---
                            // The bare message is tracked first. The fuller text built below
                            // repeats it and appends the inner exception.
                            TrackData("", "Error: " + ex.Message, context);
                            string result = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                            // InnerException.ToString includes the inner type, message and stack
                            // trace, so a wrapped DataServiceQueryException reaches the log in
                            // full.
                            if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                            {
                                result = result + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                            }

                            TrackData("", result, context);
                        #endregion
                        
                        #region --- On Error ---
                            // When StopOnError is not Yes, the error is only tracked and the
                            // workflow continues, possibly with Output unset. Otherwise the new
                            // Exception carries just the composed text, not the original exception
                            // object.
                            if (StopOnError.Equals(YesNoEditor.YesNo.Yes.ToString())) { throw new Exception(result); }
                        #endregion
                    }
                }
            }
        #endregion
    }
}

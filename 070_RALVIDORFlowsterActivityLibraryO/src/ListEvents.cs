/*
 * Workflow activity that lists Orchestrator events created inside an optional time window and
 * returns them as a collection of string dictionaries. It gets the data service context from the
 * Session argument and turns the optional start and end texts into DateTime bounds. It then runs
 * one filtered query and follows continuation tokens until the last page. After that it sets
 * Output, optionally traces each event and closes the connection. Errors are tracked as one
 * message and rethrown only when StopOnError is Yes.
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
using RALVIDOR.Utils;

namespace RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Activities
{
    /// <summary>
    /// These attributes only affect how the designer shows the activity. Enabled, TrackOutputs and
    /// StopOnError, read in Execute, come from RALVIDORActivityBase.
    /// </summary>
    [ShowInToolbox(true)]
    [Designer(typeof(ListEventsDesigner))]
    [ActivityTreePath("Flowster Solutions/Orchestrator/Microsoft System Center")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Events")]
    [CustomDescription("Lists all the events from the Microsoft Orchestrator Server")]
    public sealed class ListEvents : RALVIDORActivityBase
    {
        public ListEvents()
            : base()
        {
        }
        #region --- Parameters ---
            /// <summary>
            /// Passed as is to Helper.CheckPersistanceConnection to get the OrchestratorContext,
            /// and again to Helper.CloseConnection when the activity finishes or the query fails.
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
            /// Optional. Blank or whitespace leaves the lower bound at DateTime.MinValue, so the
            /// window is open at the start.
            /// </summary>
            [DefaultValue("")]
            [Category("Parameters")]
            [DisplayName("Start Date")]
            [Description("Please enter the start date in the following format: 'dd/MM/yyyy HH:mm:ss'")]
            [Editor(typeof(CalendarEditor), typeof(DialogPropertyValueEditor))]
            public InArgument<String> startDate { get; set; }

            /// <summary>
            /// Optional. Blank or whitespace leaves the upper bound at DateTime.MaxValue, so the
            /// window is open at the end.
            /// </summary>
            [DefaultValue("")]
            [Category("Parameters")]
            [DisplayName("End Date")]
            [Description("Please enter the start date in the following format: 'dd/MM/yyyy HH:mm:ss'")]
            [Editor(typeof(CalendarEditor), typeof(DialogPropertyValueEditor))]
            public InArgument<String> endDate { get; set; }
        #endregion

        #region --- Outputs ---
            /// <summary>
            /// Each element has exactly the keys Id, Type, CreationTime and Summary, all as
            /// strings. No matching events gives an empty collection, not null.
            /// </summary>
            [ShowDropDown(true)]
            [Category("Read-Only Output")]
            [DisplayName("Output")]
            [Description("Outputs a collection of dictionaries containing the 'Id','Type','CreationTime' and 'Summary' for each event found. In order to use the output you can iterate through the elements and use the GeyKeyValuePair activity with the keys: 'Id','Type','CreationTime' and 'Summary'")]
            [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
            public OutArgument<Collection<Dictionary<String, String>>> Output { get; set; }
        #endregion

        #region --- Execute ---
            /// <summary>
            /// Does nothing unless Enabled equals the text of YesNo.Yes. In that case Output is
            /// never set.
            /// </summary>
            protected override void Execute(NativeActivityContext context)
            {
                if (Enabled.Equals(YesNoEditor.YesNo.Yes.ToString()))
                {
                    try
                    {
                        Collection<Dictionary<string, string>> dictionaryCollection = new Collection<Dictionary<string, string>>();
                        // This one context serves the first query and every continuation request,
                        // and is returned to CloseConnection afterwards.
                        OrchestratorContext orchestratorContext = Helper.CheckPersistanceConnection(Session.Get(context));

                        // Null until the first page has been processed, so the loop starts from
                        // the initial response.
                        DataServiceQueryContinuation<Event> token = null;
                        try
                        {
                            // The defaults make an empty start or end date mean no limit on that
                            // side.
                            DateTime sDate = DateTime.MinValue;
                            DateTime eDate = DateTime.MaxValue;

                            // Only non-blank text is parsed by Date.formatedStringToDate. Start
                            // and end are handled independently, so either one, both or neither
                            // may be given.
                            if (!String.IsNullOrWhiteSpace(startDate.Get(context))) { sDate = Date.formatedStringToDate(startDate.Get(context)); }
                            if (!String.IsNullOrWhiteSpace(endDate.Get(context))) { eDate = Date.formatedStringToDate(endDate.Get(context)); }
                            
                            // Both comparisons are strict. An event whose CreationTime equals a
                            // given bound exactly is left out. With only a start date given, every
                            // event after it up to DateTime.MaxValue is returned. The casts make
                            // the filtered query executable and give access to GetContinuation.
                            QueryOperationResponse<Event> response = (orchestratorContext.Events.Where(
                                evt => evt.CreationTime > sDate && evt.CreationTime < eDate
                                    ) as DataServiceQuery<Event>).Execute() as QueryOperationResponse<Event>;
                            
                            // Runs once for the first page and once more for each continuation
                            // token returned. The loop stops as soon as GetContinuation yields
                            // null.
                            do
                            {
                                // If a continuation token was specified, use it.
                                if (token != null)
                                {
                                    // Replaces the current response with the next page, which the
                                    // foreach below then reads.
                                    response = orchestratorContext.Execute(token);
                                }

                                // Process the results that were returned.
                                foreach (Event evt in response)
                                {
                                    // A new dictionary per event, so the four fixed keys never
                                    // collide.
                                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                                    dictionary.Add("Id", evt.Id.ToString());
                                    dictionary.Add("Type", evt.Type);
                                    // CreationTime is turned into text with the current culture's
                                    // default DateTime format, not the format used for the input
                                    // dates.
                                    dictionary.Add("CreationTime", evt.CreationTime.ToString());
                                    dictionary.Add("Summary", evt.Summary);
                                    dictionaryCollection.Add(dictionary);
                                }
                            }
                            while ((token = response.GetContinuation()) != null);
                        }
                        catch (DataServiceQueryException ex)
                        {
                            // The connection is closed before the query error is wrapped, keeping
                            // the original as InnerException for the outer handler.
                            Helper.CloseConnection(Session.Get(context), orchestratorContext);
                            throw new ApplicationException("An error occurred during query execution.", ex);
                        }
                    
                        // Set only after every page is collected. An earlier failure leaves Output
                        // unset.
                        Output.Set(context, dictionaryCollection);

                        #region --- Trace ---
                            // With tracing on, the count comes first, then one multi-line entry
                            // per event named by index, such as Event[0].
                            if (TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                            {
                                TrackData("Output Rows", dictionaryCollection.Count.ToString(), context);
                                for (int i = 0; i < dictionaryCollection.Count; i++) { TrackData("Event[" + i.ToString() + "]", String.Format("Id = {0}\n\tType = {1}\n\tCreationTime = {2}\n\tSummary = {3}", dictionaryCollection[i]["Id"], dictionaryCollection[i]["Type"], dictionaryCollection[i]["CreationTime"], dictionaryCollection[i]["Summary"]), context); }
                            }
                            // Closes the connection whether or not tracing ran.
                            Helper.CloseConnection(Session.Get(context), orchestratorContext);
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        #region --- Trace ---
                            // The short message is tracked on its own before the combined text.
                            TrackData("", "Error: " + ex.Message, context);
                            string result = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                            // Adds the inner exception's full ToString, with type and stack trace,
                            // when there is one, such as the wrapped DataServiceQueryException.
                            if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                            {
                                result = result + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                            }

                            TrackData("", result, context);
                        #endregion
                        
                        #region --- On Error ---
                            // Only Yes rethrows, as a new Exception holding the composed text. Any
                            // other value lets the workflow continue after the error has been
                            // tracked.
                            if (StopOnError.Equals(YesNoEditor.YesNo.Yes.ToString())) { throw new Exception(result); }
                        #endregion
                    }
                }
            }
        #endregion
    }
}

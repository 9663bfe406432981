/*
 * Defines four workflow activities that work against an Orchestrator data service through the
 * OrchestratorContext returned for the Session input. One starts a runbook as a new job, one lists
 * every runbook, and two read the parameters of a runbook or of a runbook instance. Each Execute
 * runs only when Enabled is "Yes": it gets the context from Helper.CheckPersistanceConnection,
 * runs its query or insert, sets Output, tracks results when TrackOutputs is "Yes", and then calls
 * Helper.CloseConnection. Any failure reaches one outer handler, which tracks the message and
 * rethrows only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.SCOService;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Activities
{
    /// <summary>
    /// Workflow activity that creates a new Job for an existing runbook, with an XML block of its
    /// input parameter values, and returns the new job's Id as a string.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("Start Runbook")]
    [CustomDescription("Starts the specified runbook")]
    [ActivityTreePath("Flowster Solutions/Orchestrator/Microsoft System Center")]
    [Designer(typeof(StartRunbookDesigner))]
    [ShowInToolbox(true)]
    public sealed class StartRunbook : RALVIDORActivityBase
    {
        /// <summary>
        /// The constructor sets only the parameter collection; the arguments stay unset until the
        /// designer or workflow binds them.
        /// </summary>
        public StartRunbook()
        {
            // Starts with an empty collection, so an activity with no parameters entered still
            // hands OverwriteAttribute a collection instead of null.
            parametersCollection = new ObservableCollection<NameValuePair>();
        }

        #region Properties
        #region Input Properties
        /// <summary>
        /// Orchestrator connection object produced by another activity; Execute passes it to
        /// Helper.CheckPersistanceConnection and to Helper.CloseConnection.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Orchestrator Connection. The Output from Connect To Orchestrator activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), // editor type
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]// editor base type
        public InArgument<Object> Session { get; set; }

        /// <summary>
        /// Runbook Id as text; Execute parses it with new Guid, so it must be a GUID string such as
        /// the "Id" value that ListRunbooks outputs.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Runbook Id")]
        [Description("Please enter the runbook Id. " +
                    "The value can be obtained from the 'List Runbooks' activity, using the 'Foreach' and the 'Get KeyValuePair' with the 'Id' input Key")]
        [Editor(typeof(ComboArgsFromValueEditor), // editor type
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]// editor base type
        public InArgument<String> runbookId { get; set; }

        /// <summary>
        /// Name/value pairs matched by name against the runbook's "In" parameters; names the
        /// runbook does not define are ignored, and a parameter with no matching name is sent with
        /// an empty value.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Parameters collection")]
        [Description("Specify the parameters you want to send with the request")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), // editor type
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]// editor base type
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }
        #endregion

        #region Output Properties
        /// <summary>
        /// Receives job.Id as text once SaveChanges succeeds; it stays unset when the activity is
        /// disabled or fails without StopOnError.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting JobId of the started runbook")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), // editor type
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]// editor base type
        public OutArgument<String> Output { get; set; }
        #endregion
        #endregion

        #region Metodos

        /// <summary>
        /// Order: connect, validate the Id, resolve the parameter values, find the runbook, build
        /// the parameter XML, insert and save the Job, set Output, then close the connection.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with the enum name, so only the exact string "Yes" runs
            // the activity; any other value makes it a no-op.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Everything below is inside one catch-all, so validation errors, lookup errors
                // and save errors all take the same reporting path.
                try
                {
                    // Start Orchestrator Context
                    SCOService.OrchestratorContext orchestratorDataContext =
                        Classes.Helper.CheckPersistanceConnection(Session.Get(context));

                    // Validate the Runbook Id string
                    if (string.IsNullOrWhiteSpace(runbookId.Get(context)))
                    {
                        // Close Session
                        Helper.CloseConnection(Session.Get(context), orchestratorDataContext);

                        // The connection is closed before throwing, because the throw jumps
                        // straight to the outer catch, which does not close it.
                        throw new Exception("Please specify a valid Runbook Id");
                    }

                    // new Guid accepts the common formats, e.g.
                    // "0f8fad5b-d9cb-469f-a165-70867728950e" with or without braces; text that is
                    // not a GUID throws FormatException, handled by the outer catch.
                    Guid runbId = new Guid(runbookId.Get(context));

                    // Overwrite attributes with variables
                    List<NameValuePair> parameters = OverwriteAttribute(context, parametersCollection);

                    // Hashtable keyed by parameter name, so the XML loop below can fetch a value
                    // by the runbook parameter's name; a missing key reads as null rather than
                    // throwing.
                    Hashtable parametersFound = new Hashtable();

                    // Hashtable.Add throws on a repeated name, so two entries with the same Name
                    // make the whole activity fail instead of one value overriding the other.
                    foreach (NameValuePair nv in parameters)
                    {
                        // A null Name throws ArgumentNullException here, because Hashtable does
                        // not accept null keys.
                        parametersFound.Add(nv.Name, nv.Value);
                    }

                    // Query the runbook
                    Runbook runbook = (from r in orchestratorDataContext.Runbooks
                                       where r.Id == runbId
                                       select r).First();

                    // Query input parameters
                    var runbookParameters = from runbookParam in orchestratorDataContext.RunbookParameters
                                            where runbookParam.RunbookId == runbId && runbookParam.Direction == "In"
                                            select runbookParam;

                    // Stays empty when the runbook has no input parameters, and the job is then
                    // created with an empty Parameters string.
                    var sb = new StringBuilder();
                    // Count() and the foreach below each execute the query, so the parameter list
                    // is fetched from the service once for the count and once for the loop.
                    if (runbookParameters != null && runbookParameters.Count() > 0)
                    {
                        // The parameters go to the job as one XML string: a Data root with one
                        // Parameter element, holding ID and Value, for each "In" parameter.
                        sb.Append("<Data>");
                        // Build Xml parameters
                        foreach (var runbookParameter in runbookParameters)
                        {
                            // Each input parameter becomes one Parameter element. The ID uses the
                            // "B" format, braces included, for example
                            // {0f8fad5b-d9cb-469f-a165-70867728950e}. The value is looked up by
                            // the runbook parameter's name, so a name missing from the collection
                            // gives null and is sent as an empty Value. SecurityElement.Escape
                            // turns a value such as a<b&c into a&lt;b&amp;c so it cannot break the
                            // XML.
                            sb.AppendFormat("<Parameter><ID>{0}</ID><Value>{1}</Value></Parameter>", runbookParameter.Id.ToString("B"), System.Security.SecurityElement.Escape(Convert.ToString(parametersFound[runbookParameter.Name])));
                        }
                        // Closing the root only inside this branch keeps the string balanced:
                        // either a complete Data element or nothing.
                        sb.Append("</Data>");
                    }

                    // Only DataServiceQueryException is caught here, to close the connection and
                    // wrap it; any other exception type skips this block and goes directly to the
                    // outer catch.
                    try
                    {
                        // Create new job instance
                        Job job = new Job();
                        // The job is linked both by navigation property and by RunbookId.
                        job.Runbook = runbook;
                        job.RunbookId = runbId;
                        job.Parameters = sb.ToString();
                        // DateTime.Now is the local time of the machine running the workflow, not
                        // UTC.
                        job.CreationTime = DateTime.Now;
                        // The job is recorded as created by the runbook's creator, not by the
                        // workflow's user.
                        job.CreatedBy = runbook.CreatedBy;

                        // Adding to runbook.Jobs updates the client-side graph; AddToJobs is what
                        // marks the job for insertion.
                        runbook.Jobs.Add(job);
                        orchestratorDataContext.AddToJobs(job);
                        // SaveChanges sends the new job to the service; nothing is created on the
                        // server before this call.
                        orchestratorDataContext.SaveChanges();

                        // The Id is read after SaveChanges, so Output gets the value the job holds
                        // once saving completes.
                        Output.Set(context, job.Id.ToString());

                        // Tracking is optional and happens after Output is set, so a tracking
                        // failure is reported but the output value is already in place.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // The message carries the job Id, e.g. "Successfully started runbook.
                            // Job ID: 3f2504e0-4f89-11d3-9a0c-0305e82c3301".
                            TrackData("", string.Format("Successfully started runbook. Job ID: {0}", job.Id.ToString()), context);
                        }
                    }
                    catch (System.Data.Services.Client.DataServiceQueryException ex)
                    {
                        // Close Session
                        Helper.CloseConnection(Session.Get(context), orchestratorDataContext);
                        // Wrapping keeps the service error as InnerException, which the outer
                        // catch appends to its message as "Additional error info".
                        throw new ApplicationException("Error starting runbook.", ex);
                    }

                    // Close Session
                    Helper.CloseConnection(Session.Get(context), orchestratorDataContext);

                }
                catch (Exception e)
                {
                    // Track exception
                    TrackData("", string.Format("Error: {0}", e.Message), context);

                    // Create exception
                    string errorMessage = string.Concat("An error has occurred. The error is \"", e.Message.ToString(), "\"");
                    // InnerException.ToString() includes the inner type, message and stack trace,
                    // so the reported text can be long.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        // Example: for the wrapped save error the message becomes: An error has
                        // occurred. The error is "Error starting runbook." followed by a new line
                        // and: Additional error info: "<inner exception text>".
                        errorMessage = string.Concat(errorMessage, "\nAdditional error info: \"", e.InnerException.ToString(), "\"");
                    }
                    // The error is tracked twice: first the short message, then the full message
                    // with inner details.
                    TrackData("", errorMessage, context);

                    // Rethrow exception if necessary
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Workflow activity that reads every runbook from the service and returns one string
    /// dictionary per runbook.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Runbooks")]
    [CustomDescription("Retrieves all the runbooks")]
    [ActivityTreePath("Flowster Solutions/Orchestrator/Microsoft System Center")]
    [Designer(typeof(ListRunbooksDesigner))]
    [ShowInToolbox(true)]
    public sealed class ListRunbooks : RALVIDORActivityBase
    {
        /// <summary>
        /// No state to set up; Output is built anew on every Execute.
        /// </summary>
        public ListRunbooks()
        {
        }

        #region Properties
        #region Input Properties
        /// <summary>
        /// Orchestrator connection object produced by another activity, used to open the context
        /// and close it again.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Orchestrator Connection. The Output from Connect To Orchestrator activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), // editor type
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]// editor base type
        public InArgument<Object> Session { get; set; }
        #endregion

        #region Output Properties
        /// <summary>
        /// Each dictionary has the keys Id, Name, IsMonitor, CheckedOutBy, CheckedOutTime,
        /// CreatedBy and Description.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of dictionaries containing the 'Id','Name','IsMonitor','CheckedOutBy','CheckedOutTime','CreatedBy' and 'Description' for each Runbook found. In order to use the output you can iterate through the elements and use the GeyKeyValuePair activity with the keys: 'Id','Name','IsMonitor','CheckedOutBy','CheckedOutTime','CreatedBy' and 'Description'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), // editor type
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]// editor base type
        public OutArgument<Collection<Dictionary<string, string>>> Output { get; set; }
        #endregion
        #endregion

        #region Metodos

        /// <summary>
        /// Enumerates the Runbooks set directly, with no filter, and copies each runbook into a
        /// dictionary before setting Output.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Only the exact string "Yes" enables the activity; otherwise Output is left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // One catch-all covers connecting, enumerating and tracking.
                try
                {
                    // Output dictionary
                    Collection<Dictionary<string, string>> baseDictionary = new Collection<Dictionary<string, string>>();

                    // Start Orchestrator Context
                    SCOService.OrchestratorContext orchestratorDataContext =
                        Classes.Helper.CheckPersistanceConnection(Session.Get(context));
                    // Enumerating the Runbooks set sends the query; rows come back in the order
                    // the service returns them.
                    foreach (SCOService.Runbook item in orchestratorDataContext.Runbooks)
                    {
                        // A new dictionary per runbook, so each collection entry is independent.
                        Dictionary<string, string> seriesDictionary = new Dictionary<string, string>();
                        // Guid.ToString gives the hyphenated form without braces, which new Guid
                        // in StartRunbook and GetRunbookParameters parses back.
                        seriesDictionary.Add("Id", item.Id.ToString());
                        // Null strings become "" so every key has a non-null value for later
                        // activities.
                        seriesDictionary.Add("Name", item.Name == null ? "" : item.Name);
                        seriesDictionary.Add("IsMonitor", item.IsMonitor.ToString());
                        seriesDictionary.Add("CheckedOutBy", item.CheckedOutBy == null ? "" : item.CheckedOutBy.ToString());
                        // Convert.ToString gives "" for a null time and otherwise formats the
                        // value with the current culture.
                        seriesDictionary.Add("CheckedOutTime", Convert.ToString(item.CheckedOutTime));
                        seriesDictionary.Add("CreatedBy", item.CreatedBy == null ? "" : item.CreatedBy.ToString());
                        seriesDictionary.Add("Description", item.Description == null ? "" : item.Description.ToString());
                        // Duplicate key names cannot occur here because each key is added once per
                        // dictionary.
                        baseDictionary.Add(seriesDictionary);
                    }

                    // Output is set before tracking, so tracking problems do not leave it unset.
                    Output.Set(context, baseDictionary);

                    // Tracking records the row count and then one line per runbook.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The count comes first so a reader of the tracking data knows how many
                        // entries follow.
                        TrackData("Output Rows", baseDictionary.Count.ToString(), context);
                        // Index i matches the position in Output, so "RunbookInstance[2]" is the
                        // third dictionary.
                        for (int i = 0; i < baseDictionary.Count; i++)
                        {
                            // The tracking key uses the label RunbookInstance even though each
                            // entry is a runbook.
                            TrackData(string.Concat("RunbookInstance[", i.ToString() ,"]"), string.Format(
                                "Id = {0}, " +
                                "Name = {1}, " +
                                "IsMonitor = {2}, " +
                                "CheckedOutBy = {3}, " +
                                "CheckedOutTime = {4}, " +
                                "CreatedBy = {5}, " +
                                "Description = {6}",
                                baseDictionary[i]["Id"],
                                baseDictionary[i]["Name"],
                                baseDictionary[i]["IsMonitor"],
                                baseDictionary[i]["CheckedOutBy"],
                                baseDictionary[i]["CheckedOutTime"],
                                baseDictionary[i]["CreatedBy"],
                                baseDictionary[i]["Description"]), context);
                        }
                    }

                    // Close Session
                    Helper.CloseConnection(Session.Get(context), orchestratorDataContext);
                }
                catch (Exception e)
                {
                    // Track exception
                    TrackData("", string.Format("Error: {0}", e.Message), context);

                    // Create exception
                    string errorMessage = string.Concat("An error has occurred. The error is \"", e.Message.ToString(), "\"");
                    // Same error format as StartRunbook: the message, plus the inner exception's
                    // full text when there is one.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        // The added text begins with a new line, so the inner details show on
                        // their own line.
                        errorMessage = string.Concat(errorMessage, "\nAdditional error info: \"", e.InnerException.ToString(), "\"");
                    }
                    // Tracked second after the short "Error:" entry.
                    TrackData("", errorMessage, context);

                    // Rethrow exception if necessary
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Workflow activity that lists every parameter of one runbook, in both directions, as string
    /// dictionaries keyed Direction, Name and Type.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Runbook Parameters")]
    [CustomDescription("Retrieves all the parameters for a specified runbook")]
    [ActivityTreePath("Flowster Solutions/Orchestrator/Microsoft System Center")]
    [Designer(typeof(GetRunbookParametersDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetRunbookParameters : RALVIDORActivityBase
    {
        /// <summary>
        /// No state to set up; every Execute starts with a fresh collection.
        /// </summary>
        public GetRunbookParameters()
        {
        }

        #region Properties
        #region Input Properties
        /// <summary>
        /// Orchestrator connection object produced by another activity, used to open the context
        /// and close it again.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Orchestrator Connection. The Output from Connect To Orchestrator activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), // editor type
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]// editor base type
        public InArgument<Object> Session { get; set; }

        /// <summary>
        /// Runbook Id as text, parsed with new Guid when the query runs.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Runbook Id")]
        [Description("Please enter the runbook Id. " +
                    "The value can be obtained from the 'List Runbooks' activity, using the 'Foreach' and the 'Get KeyValuePair' with the 'Id' input Key")]
        [Editor(typeof(ComboArgsFromValueEditor), // editor type
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]// editor base type
        public InArgument<String> runbookId { get; set; }
        #endregion

        #region Output Properties
        /// <summary>
        /// Unlike StartRunbook, which uses only "In" parameters, this output includes every
        /// direction the service reports.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of dictionaries containing the 'Direction','Name' and 'Type' for each Runbook Parameter. In order to use the output you can iterate through the elements and use the GeyKeyValuePair activity with the keys: 'Direction','Name' and 'Type'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), // editor type
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]// editor base type
        public OutArgument<Collection<Dictionary<string, string>>> Output { get; set; }
        #endregion
        #endregion

        #region Metodos

        /// <summary>
        /// Flow: connect, validate the Id, query the runbook's parameters, copy them to
        /// dictionaries, set Output, track, close.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Only the exact string "Yes" enables the activity.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Outer catch-all; the inner try below handles only data service query errors.
                try
                {   
                    // Output dictionary
                    Collection<Dictionary<string, string>> baseDictionary = new Collection<Dictionary<string, string>>();

                    // Start Orchestrator Context
                    SCOService.OrchestratorContext orchestratorDataContext =
                        Classes.Helper.CheckPersistanceConnection(Session.Get(context));

                    // Validate the Runbook Id string
                    if (string.IsNullOrWhiteSpace(runbookId.Get(context)))
                    {
                        // Close Session
                        Helper.CloseConnection(Session.Get(context), orchestratorDataContext);

                        // The connection is closed before throwing because the outer catch does
                        // not close it.
                        throw new Exception("Please specify a valid Runbook Id");
                    }

                    // The Guid is built inside the query expression, so a malformed Id fails while
                    // the query runs here; that error is not a DataServiceQueryException and goes
                    // to the outer catch.
                    try
                    { 
                        // Query parameters
                        var runbookParameters = from runbookParam in orchestratorDataContext.RunbookParameters
                                                where runbookParam.RunbookId == new Guid(runbookId.Get(context))
                                                select runbookParam;
                        // Enumerating the query sends it to the service; a runbook with no
                        // parameters, or an Id matching no runbook, gives an empty collection
                        // rather than an error.
                        foreach (SCOService.RunbookParameter item in runbookParameters)
                        {
                            // Values are copied as they are, with no null-to-"" mapping, so an
                            // entry may hold null.
                            Dictionary<string, string> seriesDictionary = new Dictionary<string, string>();
                            seriesDictionary.Add("Direction", item.Direction);
                            seriesDictionary.Add("Name", item.Name);
                            seriesDictionary.Add("Type", item.Type);
                            // Added inside the inner try, so a query error midway leaves Output
                            // unset, because the wrap and rethrow skip Output.Set.
                            baseDictionary.Add(seriesDictionary);
                        }
                    }
                    catch (System.Data.Services.Client.DataServiceQueryException ex)
                    {
                        // Close Session
                        Helper.CloseConnection(Session.Get(context), orchestratorDataContext);
                        // The wrapped query error keeps the service details as InnerException for
                        // the outer message.
                        throw new ApplicationException("An error occurred during query execution.", ex);
                    }
                    // Output is set only after all rows have been read successfully.
                    Output.Set(context, baseDictionary);

                    // Tracking is optional and records the count and then one line per parameter.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output Rows", baseDictionary.Count.ToString(), context);
                        // Index i matches the position in Output, e.g. "Parameter[0]" is the first
                        // dictionary.
                        for (int i = 0; i < baseDictionary.Count; i++)
                        {
                            // Example line: "Direction: In, Name: Server, Type: String".
                            TrackData(string.Concat("Parameter[", i.ToString(), "]"), string.Format("Direction: {0}, Name: {1}, Type: {2}", baseDictionary[i]["Direction"], baseDictionary[i]["Name"], baseDictionary[i]["Type"]), context);
                        }
                    }

                    // Close Session
                    Helper.CloseConnection(Session.Get(context), orchestratorDataContext);
                }
                catch (Exception e)
                {
                    // Track exception
                    TrackData("", string.Format("Error: {0}", e.Message), context);

                    // Create exception
                    string errorMessage = string.Concat("An error has occurred. The error is \"", e.Message.ToString(), "\"");
                    // Same error format: message plus the inner exception's full text when
                    // present.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        // The inner details start on a new line after the main message.
                        errorMessage = string.Concat(errorMessage, "\nAdditional error info: \"", e.InnerException.ToString(), "\"");
                    }
                    // Tracked after the short "Error:" entry, so both appear in the tracking data.
                    TrackData("", errorMessage, context);

                    // Rethrow exception if necessary
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Workflow activity that reads the parameter values of one runbook instance and returns them
    /// as string dictionaries keyed Direction, Name and Value.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Runbook Instance Parameters")]
    [CustomDescription("Retrieves the parameter values from a particular runbook instance")]
    [ActivityTreePath("Flowster Solutions/Orchestrator/Microsoft System Center")]
    [Designer(typeof(GetRunbookInstanceParametersDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetRunbookInstanceParameters : RALVIDORActivityBase
    {
        /// <summary>
        /// No state to set up; every Execute starts with a fresh collection.
        /// </summary>
        public GetRunbookInstanceParameters()
        {
        }

        #region Properties
        #region Input Properties
        /// <summary>
        /// Orchestrator connection object produced by another activity, used to open the context
        /// and close it again.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Orchestrator Connection. The Output from Connect To Orchestrator activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), // editor type
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]// editor base type
        public InArgument<Object> Session { get; set; }

        /// <summary>
        /// Runbook instance Id as text, parsed with new Guid when the query runs; a runbook Id is a
        /// different key and would match nothing.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Runbook Instance Id")]
        [Description("Please enter the runbook instance Id. " +
                    "The value can be obtained from the 'Get Runbook Instances' activity, using the 'Foreach' and the 'Get KeyValuePair' with the 'Id' input Key")]
        [Editor(typeof(ComboArgsFromValueEditor), // editor type
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]// editor base type
        public InArgument<String> runbookInstanceId { get; set; }
        #endregion

        #region Output Properties
        /// <summary>
        /// Value holds the instance's actual parameter value, where GetRunbookParameters returns
        /// the declared Type.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of dictionaries containing the 'Direction','Name' and 'Value' for each Runbook Instance Parameter. In order to use the output you can iterate through the elements and use the GeyKeyValuePair activity with the keys: 'Direction','Name' and 'Value'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), // editor type
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]// editor base type
        public OutArgument<Collection<Dictionary<string, string>>> Output { get; set; }
        #endregion
        #endregion

        #region Metodos

        /// <summary>
        /// Same flow as GetRunbookParameters, but filtered on RunbookInstanceId in the
        /// RunbookInstanceParameters set.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Only the exact string "Yes" enables the activity.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Outer catch-all; the inner try below handles only data service query errors.
                try
                {
                    // Output dictionary
                    Collection<Dictionary<string, string>> baseDictionary = new Collection<Dictionary<string, string>>();

                    // Start Orchestrator Context
                    SCOService.OrchestratorContext orchestratorDataContext =
                        Classes.Helper.CheckPersistanceConnection(Session.Get(context));

                    // Validate the Runbook Instance Id string
                    if (string.IsNullOrWhiteSpace(runbookInstanceId.Get(context)))
                    {
                        // Close Session
                        Helper.CloseConnection(Session.Get(context), orchestratorDataContext);

                        // The connection is closed before throwing because the outer catch does
                        // not close it.
                        throw new Exception("Please specify a valid Runbook Instance Id");
                    }

                    // A malformed instance Id fails inside the query and reaches the outer catch,
                    // since it is not a DataServiceQueryException.
                    try
                    {
                        // Query runbook instance parameters
                        var runbookInstanceParameters = from rip in orchestratorDataContext.RunbookInstanceParameters
                                                        where rip.RunbookInstanceId == new Guid(runbookInstanceId.Get(context))
                                                        select rip;
                        // An instance with no parameters, or an unknown Id, gives an empty
                        // collection.
                        foreach (SCOService.RunbookInstanceParameter item in runbookInstanceParameters)
                        {
                            // Values are copied unchanged, so Value may be null for a parameter
                            // without a value.
                            Dictionary<string, string> seriesDictionary = new Dictionary<string, string>();
                            seriesDictionary.Add("Direction", item.Direction);
                            seriesDictionary.Add("Name", item.Name);
                            seriesDictionary.Add("Value", item.Value);
                            // Added inside the inner try, so a query error midway leaves Output
                            // unset.
                            baseDictionary.Add(seriesDictionary);
                        }
                    }
                    catch (System.Data.Services.Client.DataServiceQueryException ex)
                    {
                        // Close Session
                        Helper.CloseConnection(Session.Get(context), orchestratorDataContext);
                        // The wrapped query error keeps the service details as InnerException for
                        // the outer message.
                        throw new ApplicationException("An error occurred during query execution.", ex);
                    }
                    // Output is set only after every row has been read.
                    Output.Set(context, baseDictionary);

                    // Tracking records the count and then one line per parameter.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output Rows", baseDictionary.Count.ToString(), context);
                        // Index i matches the position in Output.
                        for (int i = 0; i < baseDictionary.Count; i++)
                        {
                            // Example line: "Direction: Out, Name: Result, Value: 42".
                            TrackData(string.Concat("Parameter[", i.ToString(), "]"), string.Format("Direction: {0}, Name: {1}, Value: {2}", baseDictionary[i]["Direction"], baseDictionary[i]["Name"], baseDictionary[i]["Value"]), context);
                        }
                    }

                    // Close Session
                    Helper.CloseConnection(Session.Get(context), orchestratorDataContext);
                }
                catch (Exception e)
                {
                    // Track exception
                    TrackData("", string.Format("Error: {0}", e.Message), context);

                    // Create exception
                    string errorMessage = string.Concat("An error has occurred. The error is \"", e.Message.ToString(), "\"");
                    // Same error format: message plus the inner exception's full text when
                    // present.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        // The inner details start on a new line after the main message.
                        errorMessage = string.Concat(errorMessage, "\nAdditional error info: \"", e.InnerException.ToString(), "\"");
                    }
                    // Tracked after the short "Error:" entry; rethrown only when StopOnError is
                    // "Yes".
                    TrackData("", errorMessage, context);

                    // Rethrow exception if necessary
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);
                }
            }
        }
        #endregion
    }
}

/*
 * Looks up one Orchestrator runbook by its Id and returns its details as a string dictionary.
 * Execute does nothing unless the base Enabled setting is Yes. Otherwise it turns the Session
 * argument into an OrchestratorContext through Helper.CheckPersistanceConnection and rejects a
 * blank Id. It then queries the context's Runbooks for the matching Guid, copies seven fields into
 * the dictionary, sets Output and, when TrackOutputs is Yes, tracks every pair.
 * Helper.CloseConnection runs on success and before a data service query error is rethrown. Every
 * exception raised inside the outer try ends in one handler, which tracks it and rethrows only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.SCOService;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Runbook")]
    [CustomDescriptionAttribute("Retrieves all the parameters for a specified runbook")]
    [ActivityTreePathAttribute("Flowster Solutions/Orchestrator/Microsoft System Center")]
    [Designer(typeof(GetRunbookDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class GetRunbook : RALVIDORActivityBase
    {
        public GetRunbook()
            : base()
        {

        }

        /// <summary>
        /// Receives the object produced by Connect To Orchestrator. The same object goes to
        /// CheckPersistanceConnection to get a context and later to CloseConnection, together with
        /// that context.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Orchestrator Connection. The Output from Connect To Orchestrator activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Session { get; set; }

        /// <summary>
        /// The text must parse as a Guid. A blank value is refused before any query. Other text
        /// that does not parse makes the Guid constructor throw a FormatException, which bypasses
        /// the inner catch and reaches the outer handler.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Runbook Id")]
        [Description("Please enter the runbook Id. The value can be obtained from the 'List Runbooks' activity, using the 'Foreach' and the 'Get KeyValuePair' with the 'Id' input Key")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> runbookId { get; set; }

        /// <summary>
        /// Set only on the success path, always with the same seven keys. A null Name,
        /// CheckedOutBy, CreatedBy or Description is stored as an empty string, not as null.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary containing the specified Runbook's details. In order to use the output you can use the GeyKeyValuePair activity with the keys: 'Id','Name','IsMonitor','CheckedOutBy','CheckedOutTime','CreatedBy' and 'Description'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<System.Collections.Generic.Dictionary<string, string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the enum name "Yes". Any other value skips the
            // activity entirely and leaves Output unassigned.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    System.Collections.Generic.Dictionary<string, string> d = new System.Collections.Generic.Dictionary<string, string>();


                    // Cast the connection object to OrchestratorContext
                    OrchestratorContext ContextSession = Helper.CheckPersistanceConnection(this.Session.Get(context));

                    // This is checked before the query so that a blank Id never reaches the Guid
                    // constructor.
                    if (string.IsNullOrWhiteSpace(runbookId.Get(context)))
                    {
                        throw (new Exception("Please specify a valid Runbook Id"));
                    }

                    try
                    {
                        // The Guid is built from the input text and compared with each runbook's
                        // Id in the query filter.
                        var query = from r in ContextSession.Runbooks
                                    where r.Id == new Guid(runbookId.Get(context))
                                    select r;

                        // First throws InvalidOperationException when no runbook matches. That is
                        // not a DataServiceQueryException, so it goes straight to the outer
                        // handler.
                        Runbook b = query.First();
                        d.Add("Id", b.Id.ToString());
                        d.Add("Name", b.Name??"");
                        d.Add("IsMonitor", b.IsMonitor.ToString());
                        d.Add("CheckedOutBy", b.CheckedOutBy??"");
                        // Convert.ToString turns a null CheckedOutTime into an empty string and
                        // otherwise formats it with the current culture.
                        d.Add("CheckedOutTime", Convert.ToString(b.CheckedOutTime));
                        d.Add("CreatedBy", b.CreatedBy??"");
                        d.Add("Description", b.Description??"");
                    }
                    catch (System.Data.Services.Client.DataServiceQueryException ex)
                    {
                        // The connection is released before the error is wrapped. The
                        // ApplicationException then passes to the outer catch, which reports the
                        // query failure as its inner exception.
                        Helper.CloseConnection(this.Session.Get(context), ContextSession);
                        throw new ApplicationException("An error occurred during query execution.", ex);
                    }


                    Output.Set(context, d);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // On this path the dictionary always holds exactly seven entries, so
                        // "Output Rows" records 7. After the count, each pair is tracked as "Key :
                        // Value".
                        TrackData("Output Rows", d.Count.ToString(), context);
                        foreach (System.Collections.Generic.KeyValuePair<string, string> b in d)
                        {
                            TrackData("", string.Format("{0} : {1}", b.Key, b.Value), context);
                        }
                    }

                    // This closes the connection on the success path, after Output has been set
                    // and tracked.
                    Helper.CloseConnection(this.Session.Get(context), ContextSession);
                }

                catch (Exception e)
                {
                    // The plain message is tracked first. A second entry then adds the full text
                    // of the inner exception when there is one.
                    TrackData("", "Error: " + e.Message, context);
                    string error = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        error += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    TrackData("", error, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues with Output unset.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}

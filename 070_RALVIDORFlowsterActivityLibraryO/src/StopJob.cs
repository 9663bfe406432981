/*
 * Cancels one Orchestrator job by changing its Status to "Canceled" and saving that change through
 * the OrchestratorContext. Execute gets the context from the Session argument, rejects a blank Id
 * after closing the connection, and queries Jobs for the job with the given Guid. If a job is
 * found, it is marked as updated, the change is saved, and Output is set to true. If no job
 * matches, nothing is changed and Output is not assigned. Any exception inside the outer try sets
 * Output to false, is tracked, and is rethrown only when StopOnError is Yes.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.stop.png")]
    [DisplayName("Stop Job")]
    [CustomDescriptionAttribute("Stops the specified running Job")]
    [ActivityTreePathAttribute("Flowster Solutions/Orchestrator/Microsoft System Center")]
    [Designer(typeof(StopJobDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class StopJob : RALVIDORActivityBase
    {
        public StopJob()
            : base()
        {
        }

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
        /// The text must parse as a Guid, because it is converted with the Guid constructor inside
        /// the query.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Job Id")]
        [Description("Please enter the job Id. The value can be obtained from the 'List Jobs' activity, using the 'Foreach' and the 'Get KeyValuePair' with the 'Id' input Key")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> jobId { get; set; }

        /// <summary>
        /// True only after SaveChanges returns, and false whenever the outer handler runs. It stays
        /// unassigned when the activity is disabled or no job matches.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs whether the operation succeeded or not")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Cast the connection object to OrchestratorContext
                    OrchestratorContext ContextSession = Helper.CheckPersistanceConnection(this.Session.Get(context));

                    // The connection is closed before the throw because the throw skips the
                    // CloseConnection call further down.
                    if (string.IsNullOrWhiteSpace(jobId.Get(context)))
                    {
                        Helper.CloseConnection(this.Session.Get(context), ContextSession);
                        throw (new Exception("Please specify a valid Job Id"));
                    }

                    try
                    {
                        var query = from j in ContextSession.Jobs
                                    where j.Id == new Guid(jobId.Get(context))
                                    select j;

                        // SingleOrDefault returns null when no job has this Id, so the cancel step
                        // is skipped without an error.
                        Job job = query.SingleOrDefault();
                        if (job != null)
                        {
                            // The cancel is sent as a property change. UpdateObject marks the
                            // tracked entity as modified, which is what makes SaveChanges send it
                            // to the service.
                            job.Status = "Canceled";
                            ContextSession.UpdateObject(job);
                            // A failed save raises a DataServiceRequestException rather than a
                            // DataServiceQueryException, so it goes past the inner catch to the
                            // outer handler.
                            ContextSession.SaveChanges();

                            Output.Set(context, true);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "The specified Job has been canceled", context);
                            }
                        }
                    }
                    catch (System.Data.Services.Client.DataServiceQueryException ex)
                    {
                        // Releases the connection before the wrapped query error goes on to the
                        // outer handler.
                        Helper.CloseConnection(this.Session.Get(context), ContextSession);
                        throw new ApplicationException("An error occurred during cancel job execution.", ex);
                    }


                    // This closes the connection both after a cancel and when no job matched.
                    Helper.CloseConnection(this.Session.Get(context), ContextSession);
                }

                catch (Exception e)
                {
                    // Output is set to false first, so a failure yields false even when
                    // StopOnError is not Yes and the error is swallowed.
                    Output.Set(context, false);
                    TrackData("", "Error: " + e.Message, context);
                    string error = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        error += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    TrackData("", error, context);
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}

/*
 * Lists Orchestrator jobs, either all of them or only running ones, and returns each job as a
 * four-key dictionary inside a collection. Execute gets an OrchestratorContext from the Session
 * argument and builds a DataServiceQuery over Jobs. When the status property names Running, that
 * query is narrowed to Status "Running". It executes the query and then follows the server's
 * continuation links page by page until none is returned, adding every job it sees. Output is set
 * from the accumulated collection, each job is optionally tracked, and the connection is closed.
 * Errors follow the same path as the other activities: close and wrap on a query error, then track
 * and rethrow only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.SCOService;

namespace RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Jobs")]
    [CustomDescriptionAttribute("Lists Jobs according to a given filter")]
    [ActivityTreePathAttribute("Flowster Solutions/Orchestrator/Microsoft System Center")]
    [Designer(typeof(ListJobsDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class ListJobs : RALVIDORActivityBase
    {
        public ListJobs()
            : base()
        {
            // The filter defaults to the name of JobType.All, so a new activity lists every job.
            status = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.OrchestratorJobTypeEditor.JobType.All.ToString();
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
        /// This is a plain string rather than an InArgument, so it is fixed at design time. Only
        /// the exact name of JobType.Running changes the query. Every other value, including All,
        /// returns all jobs.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Status Filter")]
        [DefaultValue("")]
        [Description("Filter the Jobs by their Status")]
        [Editor(typeof(OrchestratorJobTypeEditor), typeof(PropertyValueEditor))]
        public string status { get; set; }
                        
        /// <summary>
        /// Each element has the keys Id, Status, CreatedBy and CreationTime. The collection keeps
        /// the order in which the pages were read.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of dictionaries containing the 'Id','Status','CreatedBy' and 'CreationTime' for each job found. In order to use the output you can iterate through the elements and use the GeyKeyValuePair activity with the keys: 'Id','Status','CreatedBy' and 'CreationTime'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<System.Collections.ObjectModel.Collection<System.Collections.Generic.Dictionary<string, string>>> Output { get; set; }
        
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // This accumulator is filled across every page, not just the first.
                    System.Collections.ObjectModel.Collection<System.Collections.Generic.Dictionary<string, string>> d = new System.Collections.ObjectModel.Collection<System.Collections.Generic.Dictionary<string, string>>();
                    

                    // Cast the connection object to OrchestratorContext
                    OrchestratorContext ContextSession = Helper.CheckPersistanceConnection(this.Session.Get(context));
                                        
                    // Starting at null makes the first loop pass use the response from q.Execute
                    // instead of fetching a continuation.
                    System.Data.Services.Client.DataServiceQueryContinuation<Job> nextLink = null;

                    try
                    {
                        System.Data.Services.Client.DataServiceQuery<Job> q = ContextSession.Jobs;

                        if (status == OrchestratorJobTypeEditor.JobType.Running.ToString())
                        {
                            // The Where clause over the service query is sent to the server as a
                            // filter. The result is cast back to DataServiceQuery<Job> so that it
                            // can be executed and paged like the unfiltered query.
                            q = (from job in ContextSession.Jobs where job.Status == "Running" select job) as System.Data.Services.Client.DataServiceQuery<RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.SCOService.Job>;
                        }
                                     

                        // The response is cast to QueryOperationResponse so that GetContinuation
                        // can be read after each page.
                        System.Data.Services.Client.QueryOperationResponse<RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.SCOService.Job> queryOps = q.Execute() as System.Data.Services.Client.QueryOperationResponse<RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.SCOService.Job>;
                        // For example, if the server pages 120 matching jobs as 50, 50 and 20, the
                        // first pass reads the initial 50. The next two passes execute
                        // continuation links, and the loop stops when the third page returns no
                        // continuation, leaving 120 dictionaries.
                        do
                        {
                            if (nextLink != null)
                            {
                                // Executing the continuation link requests the next page and
                                // replaces the response whose jobs were just read.
                                queryOps = ContextSession.Execute<Job>(nextLink);
                            }
                            foreach (Job currentObj in queryOps)
                            {
                                System.Collections.Generic.Dictionary<string,string> jobDictionary = new System.Collections.Generic.Dictionary<string,string>();
                                jobDictionary.Add("Id", currentObj.Id.ToString());
                                // Status and CreatedBy are stored without replacing nulls, so a
                                // missing value becomes a null dictionary value.
                                jobDictionary.Add("Status", currentObj.Status);
                                jobDictionary.Add("CreatedBy", currentObj.CreatedBy);
                                // CreationTime is formatted with the current culture.
                                jobDictionary.Add("CreationTime", currentObj.CreationTime.ToString());
                                d.Add(jobDictionary);
                            }
                            // GetContinuation returns null on the last page, which ends the loop.
                            nextLink = queryOps.GetContinuation();

                        }
                        while (nextLink != null);
                    }
                    catch (System.Data.Services.Client.DataServiceQueryException ex)
                    {
                        // Releases the connection before the wrapped error goes on to the outer
                        // handler.
                        Helper.CloseConnection(this.Session.Get(context), ContextSession);
                        throw new ApplicationException("An error occurred during query execution.", ex);
                    }


                    Output.Set(context, d);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output Rows", d.Count.ToString(), context);
                        for (int i = 0; i < d.Count; i++)
                        {
                            // Each job is tracked under "Job[i]" using its position in the
                            // collection, with the four fields on separate tab-indented lines.
                            TrackData("Job["+i.ToString()+"]", string.Format("Id = {0}\n\tStatus = {1}\n\tCreatedBy = {2}\n\tCreationTime = {3}", d[i]["Id"],d[i]["Status"], d[i]["CreatedBy"],d[i]["CreationTime"]), context);
                        }
                    }

                    // The connection is closed only after all pages have been read and Output has
                    // been set.
                    Helper.CloseConnection(this.Session.Get(context), ContextSession);
                }

                catch (Exception e)
                {
                    // The plain message is tracked, then a second entry that includes any inner
                    // exception text. The activity rethrows only when StopOnError is Yes,
                    // otherwise Output stays unset.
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

// The client of the Orchestrator web service (OData, .../Orchestrator2012/Orchestrator.svc), in
// place of the service reference generated from its $metadata, which is missing: the entity sets
// and entity members the activities use.
using System;
using System.Collections.ObjectModel;
using System.Data.Services.Client;
using System.Data.Services.Common;

namespace RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.SCOService
{
    public class OrchestratorContext : DataServiceContext
    {
        private const string ServiceNamespace = "Microsoft.SystemCenter.Orchestrator.WebService";

        public OrchestratorContext(Uri serviceRoot) : base(serviceRoot)
        {
            ResolveName = type => ServiceNamespace + "." + type.Name;
            ResolveType = name => name.StartsWith(ServiceNamespace + ".", StringComparison.Ordinal)
                ? typeof(OrchestratorContext).Assembly.GetType(typeof(OrchestratorContext).Namespace + "." + name.Substring(ServiceNamespace.Length + 1))
                : null;
        }

        public DataServiceQuery<Runbook> Runbooks { get { return CreateQuery<Runbook>("Runbooks"); } }

        public DataServiceQuery<RunbookParameter> RunbookParameters { get { return CreateQuery<RunbookParameter>("RunbookParameters"); } }

        public DataServiceQuery<Job> Jobs { get { return CreateQuery<Job>("Jobs"); } }

        public DataServiceQuery<RunbookInstance> RunbookInstances { get { return CreateQuery<RunbookInstance>("RunbookInstances"); } }

        public DataServiceQuery<RunbookInstanceParameter> RunbookInstanceParameters { get { return CreateQuery<RunbookInstanceParameter>("RunbookInstanceParameters"); } }

        public DataServiceQuery<RunbookServer> RunbookServers { get { return CreateQuery<RunbookServer>("RunbookServers"); } }

        public DataServiceQuery<Event> Events { get { return CreateQuery<Event>("Events"); } }

        public void AddToJobs(Job job)
        {
            AddObject("Jobs", job);
        }
    }

    [DataServiceKey("Id")]
    public class Runbook
    {
        public Runbook()
        {
            Jobs = new Collection<Job>();
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreationTime { get; set; }
        public string CheckedOutBy { get; set; }
        public DateTime? CheckedOutTime { get; set; }
        public bool IsMonitor { get; set; }
        public Collection<Job> Jobs { get; set; }
    }

    [DataServiceKey("Id")]
    public class RunbookParameter
    {
        public Guid Id { get; set; }
        public Guid RunbookId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Direction { get; set; }
        public string Description { get; set; }
    }

    [DataServiceKey("Id")]
    public class Job
    {
        public Guid Id { get; set; }
        public Guid RunbookId { get; set; }
        public string Parameters { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreationTime { get; set; }
        public string Status { get; set; }
        public Runbook Runbook { get; set; }
    }

    [DataServiceKey("Id")]
    public class RunbookInstance
    {
        public Guid Id { get; set; }
        public Guid RunbookId { get; set; }
        public Guid JobId { get; set; }
        public string Status { get; set; }
        public DateTime? CompletionTime { get; set; }
    }

    [DataServiceKey("Id")]
    public class RunbookInstanceParameter
    {
        public Guid Id { get; set; }
        public Guid RunbookInstanceId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string Direction { get; set; }
    }

    [DataServiceKey("Id")]
    public class RunbookServer
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    [DataServiceKey("Id")]
    public class Event
    {
        public Guid Id { get; set; }
        public string Type { get; set; }
        public string Summary { get; set; }
        public DateTime CreationTime { get; set; }
    }
}

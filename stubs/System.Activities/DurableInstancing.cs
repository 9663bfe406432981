// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): the persistence commands
// WorkflowApplication sends to its InstanceStore (System.Runtime.DurableInstancing, which Mono has).
using System.Collections.Generic;
using System.Runtime.DurableInstancing;
using System.Xml.Linq;

namespace System.Activities.DurableInstancing
{
    public sealed class CreateWorkflowOwnerCommand : InstancePersistenceCommand
    {
        public CreateWorkflowOwnerCommand() : base(WorkflowPersistence.Commands + "CreateWorkflowOwner")
        {
        }
    }

    public sealed class SaveWorkflowCommand : InstancePersistenceCommand
    {
        public SaveWorkflowCommand() : base(WorkflowPersistence.Commands + "SaveWorkflow")
        {
            InstanceData = new Dictionary<XName, InstanceValue>();
        }

        public IDictionary<XName, InstanceValue> InstanceData { get; private set; }

        public bool CompleteInstance { get; set; }
    }

    public sealed class LoadWorkflowCommand : InstancePersistenceCommand
    {
        public LoadWorkflowCommand() : base(WorkflowPersistence.Commands + "LoadWorkflow")
        {
        }
    }

    internal static class WorkflowPersistence
    {
        internal static readonly XNamespace Commands = XNamespace.Get("urn:schemas-microsoft-com:System.Activities.Persistence/command");
        internal static readonly XNamespace Properties = XNamespace.Get("urn:schemas-microsoft-com:System.Activities/4.0/properties");
    }
}

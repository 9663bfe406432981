// Stand-in of System.Activities.DurableInstancing: the SQL Server instance store. SQL Server can't be had
// here, so every persistence command it is given fails as an unreachable server would.
using System.Reflection;
using System.Runtime.DurableInstancing;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Activities.DurableInstancing
{
    public enum InstanceCompletionAction
    {
        DeleteNothing = 0,
        DeleteAll = 1
    }

    public sealed class SqlWorkflowInstanceStore : InstanceStore
    {
        public SqlWorkflowInstanceStore(string connectionString)
        {
        }

        public InstanceCompletionAction InstanceCompletionAction { get; set; }

        protected override IAsyncResult BeginTryCommand(InstancePersistenceContext context, InstancePersistenceCommand command, TimeSpan timeout, AsyncCallback callback, object state)
        {
            throw new InstancePersistenceCommandException(command.Name, new InvalidOperationException("SQL Server can't be reached: no SQL Server instance store is available here."));
        }
    }
}

/*
 * Builds a new full or small Flowster context bound to the given tenant database on each call; the
 * factory keeps no reference to what it returns.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace ScheduledWorkflows.Context
{
    public class FlowsterContextFactory : IFlowsterContextFactory
    {
        public FlowsterContext CreateTenantContext(Database database)
        {
            return new FlowsterContext(database);
        }

        public FlowsterSmallContext CreateTenantSimpleContext(Database database)
        {
            return new FlowsterSmallContext(database);
        }
    }
}

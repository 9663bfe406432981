/*
 * Declares how callers get a per-tenant data context, either the small or the full one, each built
 * from a Database.
 */
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;

namespace ScheduledWorkflows.Context
{
    public interface IFlowsterContextFactory
    {
        FlowsterSmallContext CreateTenantSimpleContext(Database database);

        FlowsterContext CreateTenantContext(Database database);
    }
}

/*
 * Contract for creating per-tenant database contexts, either the full context or a smaller one,
 * from a tenant database descriptor.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace ScheduledWorkflows.Context
{
    public interface IFlowsterContextFactory
    {
        FlowsterContext CreateTenantContext(Database database);

        FlowsterSmallContext CreateTenantSimpleContext(Database database);

    }
}

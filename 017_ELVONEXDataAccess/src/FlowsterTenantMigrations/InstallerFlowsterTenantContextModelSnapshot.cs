using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    partial class InstallerFlowsterTenantContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// The current tenant model, as FlowsterContext builds it.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            RALVIDOR.Flowster.DAL.DtoLibrary.Contexts.FlowsterContext.BuildModel(modelBuilder);
        }
    }
}

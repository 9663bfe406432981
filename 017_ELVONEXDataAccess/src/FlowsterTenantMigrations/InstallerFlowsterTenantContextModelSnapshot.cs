using DAL.FlowsterTenantLibrary;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    partial class InstallerFlowsterTenantContextModelSnapshot : ModelSnapshot
    {
    }
}

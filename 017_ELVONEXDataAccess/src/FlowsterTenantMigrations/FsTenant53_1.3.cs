using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using ELVONEX.DataAccess;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    [Migration("20210805082915_FsTenant53_1")]
    public partial class FsTenant53_1 : Migration
    {
    }
}

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    /// <inheritdoc />
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    [Migration("20240219172304_FsTenant_540_2")]
    public partial class FsTenant_540_2 : Migration
    {
    }
}

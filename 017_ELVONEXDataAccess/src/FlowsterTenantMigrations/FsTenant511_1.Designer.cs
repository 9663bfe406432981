using Microsoft.EntityFrameworkCore.Migrations;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    public partial class FsTenant511_1 : Migration
    {
    }
}

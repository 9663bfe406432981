using Microsoft.EntityFrameworkCore.Migrations;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    public partial class FsTenant51 : Migration
    {
    }
}

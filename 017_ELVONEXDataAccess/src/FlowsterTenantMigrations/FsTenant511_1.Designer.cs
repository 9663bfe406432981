using Microsoft.EntityFrameworkCore.Migrations;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    public partial class FsTenant511_1 : Migration
    {
        /// <summary>
        /// Its schema change is not in the first commit; the migration only records its place in
        /// the history.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}

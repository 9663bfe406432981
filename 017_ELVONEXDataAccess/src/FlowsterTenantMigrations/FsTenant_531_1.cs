using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    [Migration("20220107093432_FsTenant_531_1")]
    public partial class FsTenant_531_1 : Migration
    {
        /// <summary>
        /// EF Core creates migrations by reflection, so this public parameterless constructor must
        /// stay.
        /// </summary>
        public FsTenant_531_1()
        {
        }

        /// <summary>
        /// Its schema change is not in the first commit; the migration only records its place in
        /// the history.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}

/*
 * Entity Framework Core migration for the tenant context that adds a nullable text column NameFQ
 * to AD_Domains on upgrade and drops it on rollback; the timestamped migration id places it in
 * order among the other migrations.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations

{
    /// <summary>
    /// adds NameFQ
    ///    [NameFQ] [nvarchar](max) NULL
    /// </summary>
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    [Migration("20210323072630_FsTenant52_2")]
    public partial class FsTenant52_2 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows take NULL and no default value is needed.
            migrationBuilder.AddColumn<string>(
                name: "NameFQ",
                table: "AD_Domains",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rollback discards any values stored in the column.
            migrationBuilder.DropColumn(
                name: "NameFQ",
                table: "AD_Domains");
        }
    }
}

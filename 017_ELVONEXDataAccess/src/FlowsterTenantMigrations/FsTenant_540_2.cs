/*
 * Adds a nullable ExternalDomain text column to the Group_Child table of the tenant database, and
 * drops it again when the migration is rolled back.
 */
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
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing Group_Child rows simply get null and need no default value.
            migrationBuilder.AddColumn<string>(
                name: "ExternalDomain",
                table: "Group_Child",
                type: "nvarchar(max)",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back discards any ExternalDomain values stored since Up ran.
            migrationBuilder.DropColumn(
                name: "ExternalDomain",
                table: "Group_Child");
        }
    }
}

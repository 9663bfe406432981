/*
 * Entity Framework Core migration that creates one table in the tenant context's database, keyed
 * by a surrogate instance id paired with a promotion name.
 */
using ELVONEX.DataAccess;
using ELVONEX.DataAccess.FlowsterTenantMigrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    /// <summary>
    /// These attributes bind the migration to its context and give it the id that places it among
    /// that context's migrations.
    /// </summary>
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    [Migration("20190805054102_FsTenantInit")]
    public class FsTenantInit : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "InstancePromotedPropertiesTable",
                columns: table => new
                {
                    SurrogateInstanceId = table.Column<long>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.None),
                    PromotionName = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // Composite key: an instance may hold several promotion names, but each pair
                    // only once.
                    table.PrimaryKey("PK_InstancePromotedPropertiesTable", x => new { x.SurrogateInstanceId, x.PromotionName });
                });
        }
    }
}

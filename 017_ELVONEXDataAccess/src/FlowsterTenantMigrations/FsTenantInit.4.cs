/*
 * Creates two SQL Server tables when this migration is applied: one pairing surrogate identity ids
 * with lock owners, and one logging old property values per instance over time.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    [Migration("20190805054102_FsTenantInit")]
    public partial class FsTenantInit : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "TenantIdentityOwnerTable",
                columns: table => new
                {
                    SurrogateIdentityId = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    SurrogateLockOwnerId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdentityOwnerTable", x => new { x.SurrogateLockOwnerId, x.SurrogateIdentityId });
                });

            // Both string columns are required and length-capped (127 and 400), so longer or null
            // values are rejected on insert.
            migrationBuilder.CreateTable(
                name: "InstanceMetadataChanges",
                columns: table => new
                {
                    SurrogateInstanceId = table.Column<long>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    ChangeTime = table.Column<DateTimeOffset>(nullable: false),
                    PropertyName = table.Column<string>(maxLength: 127, nullable: false),
                    OldValue = table.Column<string>(maxLength: 400, nullable: false)
                },
                constraints: table =>
                {
                    // Keying on instance plus ChangeTime lets one instance hold many changes, but
                    // two changes with an identical timestamp for the same instance collide.
                    table.PrimaryKey("PK_InstanceMetadataChangesTable", x => new { x.SurrogateInstanceId, x.ChangeTime });
                });
        }
    }
}

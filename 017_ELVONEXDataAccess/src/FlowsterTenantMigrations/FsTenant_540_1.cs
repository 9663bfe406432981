/*
 * An Entity Framework Core migration for the installer tenant context that adds a nullable
 * datetime column, NextExecutionTime, to WF_Schedule on upgrade and removes it on downgrade.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    [Migration("20231102112205_FsTenant_540_1")]
    public partial class FsTenant_540_1 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing schedule rows receive NULL and need no default
            // value.
            migrationBuilder.AddColumn<DateTime>(
                name: "NextExecutionTime",
                table: "WF_Schedule",
                type: "datetime",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column reverses Up and discards any values stored in it.
            migrationBuilder.DropColumn(
                name: "NextExecutionTime",
                table: "WF_Schedule");
        }
    }
}

/*
 * Swaps the SurrogateId column on two tables for composite primary keys built from existing
 * columns. Down reverses this by dropping those keys and restoring SurrogateId as a SQL Server
 * identity column.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    [Migration("20200810141559_FsTenant51")]
    public partial class FsTenant51 : Migration
    {
        /// <summary>
        /// Every existing row must already be unique and non-null in each new key's column pair, or
        /// adding that key fails while migrating.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "SurrogateId",
                table: "IdentityOwnerTable");

            // For example, two rows sharing the same SurrogateLockOwnerId and SurrogateIdentityId
            // values would block this key.
            migrationBuilder.AddPrimaryKey(
                name: "PK_IdentityOwnerTable",
                table: "IdentityOwnerTable",
                columns: new[] { "SurrogateLockOwnerId", "SurrogateIdentityId" });

            migrationBuilder.DropColumn(
                name: "SurrogateId",
                table: "InstanceMetadataChangesTable");

            // With ChangeTime in the key, one instance can hold several change rows, provided each
            // has a distinct timestamp.
            migrationBuilder.AddPrimaryKey(
                name: "PK_InstanceMetadataChangesTable",
                table: "InstanceMetadataChangesTable",
                columns: new[] { "SurrogateInstanceId", "ChangeTime" });
        }

        /// <summary>
        /// Each table's key is dropped before its column is re-added, mirroring Up in reverse.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropPrimaryKey(
                name: "PK_IdentityOwnerTable",
                table: "IdentityOwnerTable");

            // Because of the identity annotation, SQL Server numbers existing rows from 1 upward
            // in steps of 1.
            migrationBuilder.AddColumn<long>(
                name: "SurrogateId",
                table: "IdentityOwnerTable",
                type: "bigint",
                nullable: false,
                defaultValue: 0L)
                .Annotation("SqlServer:Identity", "1, 1");

            migrationBuilder.DropPrimaryKey(
                name: "PK_InstanceMetadataChangesTable",
                table: "InstanceMetadataChangesTable");

            migrationBuilder.AddColumn<long>(
                name: "SurrogateId",
                table: "InstanceMetadataChangesTable",
                type: "bigint",
                nullable: false,
                defaultValue: 0L)
                .Annotation("SqlServer:Identity", "1, 1");
        }
    }
}

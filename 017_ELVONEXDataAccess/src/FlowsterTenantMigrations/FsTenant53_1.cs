/*
 * Extends a tenant database schema as an Entity Framework Core migration. It adds nullable columns
 * to WF_Timestamp, WF_Schedule and Activity_Approval_Detail. It moves the two mail-notification
 * flags from WF_Log to Activity_Approval_Detail by adding, filling and then dropping them. It then
 * creates three tables and an index on the one foreign key among them.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using System;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    [Migration("20210805082915_FsTenant53_1")]
    public partial class FsTenant53_1 : Migration
    {
        /// <summary>
        /// EF Core runs these steps in the order written, so each later step can rely on the
        /// columns and tables that earlier steps create or remove.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both WF_Timestamp columns are nullable with no default, so every existing row reads
            // NULL until the application writes a value.
            migrationBuilder.AddColumn<bool>(
                name: "DisplayStartSummary",
                table: "WF_Timestamp",
                nullable: true);

            migrationBuilder.AddColumn<int>(
            name: "ParameterVisibility",
            table: "WF_Timestamp",
            nullable: true);

            // The column type is given explicitly as SQL Server datetime, not left to the
            // provider's default mapping for DateTime. With a null default, existing schedules
            // start with no recorded execution time.
            migrationBuilder.AddColumn<DateTime>(
                name: "LastExecutionTime",
                table: "WF_Schedule",
                type: "datetime",
                nullable: true,
                defaultValue: null);

            migrationBuilder.AddColumn<int>(
            name: "ScheduleWfState",
            table: "WF_Schedule",
            nullable: true);

            // All Activity_Approval_Detail additions are nullable. Existing approval rows stay
            // valid, and the new mail subject columns start empty until set.
            migrationBuilder.AddColumn<int>(
            name: "ActivityType",
            table: "Activity_Approval_Detail",
            nullable: true);

            migrationBuilder.AddColumn<string>(
            name: "ApprovedMailSubject",
            table: "Activity_Approval_Detail",
            nullable: true,
            defaultValue: null);

            migrationBuilder.AddColumn<string>(
            name: "DeniedMailSubject",
            table: "Activity_Approval_Detail",
            nullable: true,
            defaultValue: null);

            migrationBuilder.AddColumn<string>(
               name: "ExpiredMailSubject",
               table: "Activity_Approval_Detail",
               nullable: true,
               defaultValue: null);

            migrationBuilder.AddColumn<string>(
               name: "NotificationEmailSubject",
               table: "Activity_Approval_Detail",
               nullable: true,
               defaultValue: null);

            // The two flag columns are added here, before the copy below, so the UPDATE statements
            // have a target column to write into.
            migrationBuilder.AddColumn<bool>(
               name: "NotifiedByMail",
               table: "Activity_Approval_Detail",
               nullable: true);

            migrationBuilder.AddColumn<bool>(
               name: "NotifiedByMailForExpired",
               table: "Activity_Approval_Detail",
               nullable: true);

            // The correlated subquery copies each flag from the WF_Log row with the same WF_Guid.
            // A detail row with no matching log row gets NULL. If more than one log row matches a
            // WF_Guid, SQL Server rejects the statement because the subquery returns several
            // values.
            migrationBuilder.Sql("UPDATE [Activity_Approval_Detail] set [NotifiedByMail] = (SELECT [NotifiedByMail] FROM [WF_Log] WHERE [Activity_Approval_Detail].[WF_Guid] = [WF_Log].[WF_Guid])");
            migrationBuilder.Sql("UPDATE [Activity_Approval_Detail] set [NotifiedByMailForExpired] = (SELECT [NotifiedByMailForExpired] FROM [WF_Log] WHERE [Activity_Approval_Detail].[WF_Guid] = [WF_Log].[WF_Guid])");

            // WF_Log's columns are dropped only after both copies, because dropping them first
            // would lose the flag values.
            migrationBuilder.DropColumn(
                name: "NotifiedByMail",
                table: "WF_Log");

            migrationBuilder.DropColumn(
                name: "NotifiedByMailForExpired",
                table: "WF_Log");

            // HistoryViewPermissionCategory has an identity key. Its nullable foreign key lets a
            // category row exist without a parent. The HistoryViewPermission table must already
            // exist for this constraint to be created.
            migrationBuilder.CreateTable(
            name: "HistoryViewPermissionCategory",
            columns: table => new
            {
                Id = table.Column<int>(nullable: false)
                    .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                ActivityType = table.Column<int>(nullable: false),
                Category = table.Column<int>(nullable: false),
                IdPermissionNavigationId = table.Column<int>(nullable: true),
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_HistoryViewPermissionCategory", x => x.Id);
                // With Restrict, deleting a HistoryViewPermission row fails while any category row
                // still points at its Id.
                table.ForeignKey(
                    name: "FK_HistoryViewPermissionCategory_HistoryViewPermission_IdPermissionNavigationId",
                    column: x => x.IdPermissionNavigationId,
                    principalTable: "HistoryViewPermission",
                    principalColumn: "Id",
                    onDelete: ReferentialAction.Restrict);
            });

            // LoggingView keeps LoggingLevels as a single nullable string next to a required
            // integer Permission.
            migrationBuilder.CreateTable(
                    name: "LoggingView",
                    columns: table => new
                    {
                        Id = table.Column<int>(nullable: false)
                            .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                        Permission = table.Column<int>(nullable: false),
                        LoggingLevels = table.Column<string>(nullable: true),
                    },
                    constraints: table =>
                    {
                        table.PrimaryKey("PK_LoggingView", x => x.Id);
                    });

            // OpenIDConfigure holds the integer RedirectUserNameAttribute as its only required
            // non-key column. Every other setting is a nullable string, so a row can be saved
            // partly filled.
            migrationBuilder.CreateTable(
                    name: "OpenIDConfigure",
                    columns: table => new
                    {
                        Id = table.Column<int>(nullable: false)
                            .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                        RedirectUserNameAttribute = table.Column<int>(nullable: false),
                        RedirectUrl = table.Column<string>(nullable: true),
                        ClientID = table.Column<string>(nullable: true),
                        ClientSecret = table.Column<string>(nullable: true),
                        MetadataAddress = table.Column<string>(nullable: true),
                        ScopeList = table.Column<string>(nullable: true),
                        Certificate = table.Column<string>(nullable: true),
                        StoredCertificateValue = table.Column<string>(nullable: true),  
                        IssuerUri = table.Column<string>(nullable: true),
                        TransformUserNameForClaim = table.Column<string>(nullable: true),
                        TransformSearchParameter = table.Column<string>(nullable: true),
                        TransformedUserNameStoreSql = table.Column<string>(nullable: true),
                        TransformExtraSelectParam = table.Column<string>(nullable: true)
                    },
                    constraints: table =>
                    {
                        table.PrimaryKey("PK_OpenIDConfigure", x => x.Id);
                    });

            // The index goes on the foreign key column only after the table exists. It speeds
            // lookups of categories by parent permission.
            migrationBuilder.CreateIndex(
                name: "IX_HistoryViewPermissionCategory_IdPermissionNavigationId",
                table: "HistoryViewPermissionCategory",
                column: "IdPermissionNavigationId");
        }
    }
}

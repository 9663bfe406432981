/*
 * Undoes a tenant schema migration in EF Core. The three tables and the newly added columns are
 * dropped. The two mail-notification flags then move from Activity_Approval_Detail back onto
 * WF_Log. For that move, the columns must be added, filled and only then dropped at their source.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    public partial class FsTenant53_1 : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "HistoryViewPermissionCategory");

            migrationBuilder.DropTable(
                name: "LoggingView");

            migrationBuilder.DropTable(
                name: "OpenIDConfigure");

            migrationBuilder.DropColumn(
                name: "DisplayStartSummary",
                table: "WF_Timestamp");

            migrationBuilder.DropColumn(
                name: "ParameterVisibility",
                table: "WF_Timestamp");

            migrationBuilder.DropColumn(
                name: "LastExecutionTime",
                table: "WF_Schedule");

            migrationBuilder.DropColumn(
                name: "ScheduleWfState",
                table: "WF_Schedule");

            migrationBuilder.DropColumn(
                name: "ActivityType",
                table: "Activity_Approval_Detail");

            migrationBuilder.DropColumn(
                name: "ApprovedMailSubject",
                table: "Activity_Approval_Detail");

            migrationBuilder.DropColumn(
                name: "DeniedMailSubject",
                table: "Activity_Approval_Detail");

            migrationBuilder.DropColumn(
                name: "ExpiredMailSubject",
                table: "Activity_Approval_Detail");

            migrationBuilder.DropColumn(
                name: "NotificationEmailSubject",
                table: "Activity_Approval_Detail");

            // The column is nullable because the copy below writes NULL for any WF_Log row that
            // has no matching approval detail.
            migrationBuilder.AddColumn<bool>(
                name: "NotifiedByMail",
                table: "WF_Log",
                nullable: true);
                
            migrationBuilder.AddColumn<bool>(
                name: "NotifiedByMailForExpired",
                table: "WF_Log",
                nullable: true);

            // The correlated subquery matches rows on WF_Guid. For example, a log row whose
            // WF_Guid has a detail with the flag set to 1 gets 1, and a log row with no matching
            // detail gets NULL. SQL Server rejects the update if one WF_Guid matches more than one
            // detail row.
            migrationBuilder.Sql("UPDATE [WF_Log] set [NotifiedByMail] = (SELECT [NotifiedByMail] FROM [Activity_Approval_Detail] WHERE [WF_Log].[WF_Guid] = [Activity_Approval_Detail].[WF_Guid])");

            migrationBuilder.Sql("UPDATE [WF_Log] set [NotifiedByMailForExpired] = (SELECT [NotifiedByMailForExpired] FROM [Activity_Approval_Detail] WHERE [WF_Log].[WF_Guid] = [Activity_Approval_Detail].[WF_Guid])");

            // Both flags are dropped only after both UPDATE statements, since those statements
            // read these columns.
            migrationBuilder.DropColumn(
                name: "NotifiedByMail",
                table: "Activity_Approval_Detail");

            migrationBuilder.DropColumn(
                name: "NotifiedByMailForExpired",
                table: "Activity_Approval_Detail");
        }
    }
}

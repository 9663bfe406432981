using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    public partial class FsTenant52_1 : Migration
    {
        /// <summary>
        /// Reverses this migration's schema additions. Rows in the dropped tables and values in the
        /// dropped columns are lost and do not come back when the migration is applied again.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "CategoryTranslations");

            migrationBuilder.DropTable(
                name: "CustomTheme");

            migrationBuilder.DropTable(
                name: "CustomUser");

            migrationBuilder.DropTable(
                name: "DesignerCheckout");

            migrationBuilder.DropTable(
                name: "InfoElementRights");

            migrationBuilder.DropTable(
                name: "InfoElementTranslations");

            migrationBuilder.DropTable(
                name: "ScheduleLog");

            migrationBuilder.DropTable(
                name: "UserDataTableConfiguration");

            migrationBuilder.DropTable(
                name: "WfDisplayNameTranslations");

            migrationBuilder.DropTable(
                name: "WfParameterConfigTranslations");

            migrationBuilder.DropTable(
                name: "WfParameterGroupTranslations");

            migrationBuilder.DropTable(
                name: "WfParameterTranslations");

            migrationBuilder.DropTable(
                name: "WfTimestampTranslations");

            // Dropped after InfoElementRights and InfoElementTranslations. If those tables hold
            // foreign keys to InfoElement, dropping it first would make SQL Server reject the
            // drop.
            migrationBuilder.DropTable(
                name: "InfoElement");

            migrationBuilder.DropColumn(
                name: "SourceJSON",
                table: "WF_Timestamp");

            migrationBuilder.DropColumn(
                name: "TemporarySourceXAML",
                table: "WF_Timestamp");

            migrationBuilder.DropColumn(
                name: "TrackingData",
                table: "WF_Timestamp");

            migrationBuilder.DropColumn(
                name: "PendingWfId",
                table: "WF_Log");

            migrationBuilder.DropColumn(
                name: "WorkflowStatusId",
                table: "WF_Log");

            migrationBuilder.DropColumn(
                name: "HasLocalLogging",
                table: "WF_Display_Name");

            migrationBuilder.DropColumn(
                name: "EnableLocalLogs",
                table: "Runtime_Binding");

            migrationBuilder.DropColumn(
                name: "LocalLogPath",
                table: "Runtime_Binding");

            // Runs after the CustomUser table is gone. Any constraint on this column must be
            // removed before the column itself can be dropped.
            migrationBuilder.DropColumn(
                name: "ID_CustomUser",
                table: "Group_Child");

            migrationBuilder.DropColumn(
                name: "IsCustomUser",
                table: "Group_Child");
        }
    }
}

/*
 * Reverts a tenant database schema as the Down step of an EF Core migration. It drops the
 * HistoryViewPermissionCategory foreign key and five event tables, removes several columns,
 * renames OpenIDConfigure and DesignerCheckout columns to Pascal-case names, and makes several
 * string columns nullable. It then adds a nullable navigation-id column with an index and a
 * foreign key. The renames must run before the AlterColumn calls, because those calls address the
 * columns by their new names.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    public partial class FsTenant_540 : Migration
    {
        /// <summary>
        /// EF Core calls this when the migration is rolled back, and it runs the steps in the order
        /// written.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            #region Down functions

            // The constraint is removed before the IdPermission index further down, since a
            // database may refuse to drop an index that a foreign key still depends on.
            migrationBuilder.DropForeignKey(
                name: "FK_HistoryViewPermissionCategory_HistoryViewPermission",
                table: "HistoryViewPermissionCategory");
            // Each table is dropped in its own call, so any table that references another must
            // appear earlier in this sequence.
            migrationBuilder.DropTable(name: "Event_General_Settings");
            migrationBuilder.DropTable(name: "Event_Logs");
            migrationBuilder.DropTable(name: "Events");
            migrationBuilder.DropTable(name: "Event_Authentication");
            migrationBuilder.DropTable(name: "Event_Listener_Type");

            migrationBuilder.DropIndex(name: "IX_HistoryViewPermissionCategory_IdPermission", table: "HistoryViewPermissionCategory");
            // The positional arguments are column then table, so this removes
            // WorkflwoStartParameters from WF_Log. The spelling must match the stored column
            // exactly, or the drop fails.
            migrationBuilder.DropColumn("WorkflwoStartParameters", "WF_Log");
            migrationBuilder.DropColumn("TimeRange", "Scheduler_Minutely");
            migrationBuilder.DropColumn("TimeRange", "Scheduler_Hourly");
            migrationBuilder.DropColumn("Maintenance", "Runtime_Binding");
            migrationBuilder.DropColumn("DisplayNames", "Permission_Category_Mapping");
            migrationBuilder.DropColumn("FileName", "GV_Variable");
            migrationBuilder.DropColumn("SearchScope", "AD_Domains");
            migrationBuilder.DropColumn("NotificationSubject", "Activity_Approval_Detail");
            migrationBuilder.DropColumn("NotifiedByMailForEscalation", "Activity_Approval_Detail");
            // The positional arguments are old name, table and new name, so "scope" in
            // OpenIDConfigure becomes "Scope".
            migrationBuilder.RenameColumn("scope", "OpenIDConfigure", "Scope");
            migrationBuilder.RenameColumn("issuer", "OpenIDConfigure", "Issuer");
            migrationBuilder.RenameColumn("ID", "OpenIDConfigure", "Id");
            migrationBuilder.RenameColumn("userinfo_endpoint", "OpenIDConfigure", "UserInfoEndpoint");
            migrationBuilder.RenameColumn("token_endpoint", "OpenIDConfigure", "TokenEndpoint");
            migrationBuilder.RenameColumn("revocation_endpoint", "OpenIDConfigure", "RevocationEndpoint");
            migrationBuilder.RenameColumn("redirect_uri", "OpenIDConfigure", "RedirectUri");
            migrationBuilder.RenameColumn("logout_endpoint", "OpenIDConfigure", "LogoutEndpoint");
            migrationBuilder.RenameColumn("jwks_uri", "OpenIDConfigure", "JwksUri");
            migrationBuilder.RenameColumn("client_secret", "OpenIDConfigure", "ClientSecret");
            migrationBuilder.RenameColumn("client_id", "OpenIDConfigure", "ClientId");
            migrationBuilder.RenameColumn("base_url", "OpenIDConfigure", "BaseUrl");
            migrationBuilder.RenameColumn("authorization_endpoint", "OpenIDConfigure", "AuthorizationEndpoint");

            // The same rename pattern applies here: "GUID" becomes "Guid" and "ID" becomes "Id" in
            // DesignerCheckout.
            migrationBuilder.RenameColumn("GUID", "DesignerCheckout", "Guid");
            migrationBuilder.RenameColumn("ID", "DesignerCheckout", "Id");

            // RedirectUri exists only after the rename above, so this call has to stay after it.
            migrationBuilder.AlterColumn<string>(
                    name: "RedirectUri",
                    table: "OpenIDConfigure",
                    nullable: true,
                    oldClrType: typeof(string));

            migrationBuilder.AlterColumn<string>(
                    name: "ClientSecret",
                    table: "OpenIDConfigure",
                    nullable: true,
                    oldClrType: typeof(string));

            migrationBuilder.AlterColumn<string>(
                    name: "ClientId",
                    table: "OpenIDConfigure",
                    nullable: true,
                    oldClrType: typeof(string));

            // Existing rows receive null in the new column, since it is nullable and has no
            // default.
            migrationBuilder.AddColumn<int>(
                    name: "IdPermissionNavigationId",
                    table: "HistoryViewPermissionCategory",
                    nullable: true);

            migrationBuilder.AlterColumn<string>(
                    name: "Guid",
                    table: "DesignerCheckout",
                    nullable: true,
                    oldClrType: typeof(string));

            // The old store type was "date", which holds only a day. With no new type given, the
            // provider's default DateTime mapping is used.
            migrationBuilder.AlterColumn<DateTime>(
                    name: "CreatedAt",
                    table: "DesignerCheckout",
                    nullable: true,
                    oldClrType: typeof(DateTime),
                    oldType: "date",
                    oldNullable: true);

            // Because no maxLength is supplied, the column loses its 255-character limit and takes
            // the provider's default string type.
            migrationBuilder.AlterColumn<string>(
                    name: "Name",
                    table: "AuthProviders",
                    nullable: false,
                    oldClrType: typeof(string),
                    oldMaxLength: 255);

            // The index is created before the foreign key that uses the same column.
            migrationBuilder.CreateIndex(name: "IX_HistoryViewPermissionCategory_IdPermissionNavigationId", table: "HistoryViewPermissionCategory", column: "IdPermissionNavigationId");

            // With Restrict, deleting a HistoryViewPermission row is rejected while any category
            // row still points to it.
            migrationBuilder.AddForeignKey(
                name: "FK_HistoryViewPermissionCategory_HistoryViewPermission_IdPermissionNavigationId",
                table: "HistoryViewPermissionCategory",
                column: "IdPermissionNavigationId",
                principalTable: "HistoryViewPermission",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
            #endregion
        }
    }
}

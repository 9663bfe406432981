using System;
using ELVONEX.DataAccess;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    [Migration("20230526164700_FsTenant_540")]
    public partial class FsTenant_540 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_HistoryViewPermissionCategory_HistoryViewPermission_IdPermissionNavigationId",
                table: "HistoryViewPermissionCategory");

            migrationBuilder.DropIndex(
                name: "IX_HistoryViewPermissionCategory_IdPermissionNavigationId",
                table: "HistoryViewPermissionCategory");

            migrationBuilder.DropColumn(
                name: "IdPermissionNavigationId",
                table: "HistoryViewPermissionCategory");

            migrationBuilder.RenameColumn(
                name: "Scope",
                table: "OpenIDConfigure",
                newName: "scope");

            migrationBuilder.RenameColumn(
                name: "Issuer",
                table: "OpenIDConfigure",
                newName: "issuer");

            migrationBuilder.RenameColumn(
                name: "Id",
                table: "OpenIDConfigure",
                newName: "ID");

            migrationBuilder.RenameColumn(
                name: "UserInfoEndpoint",
                table: "OpenIDConfigure",
                newName: "userinfo_endpoint");

            migrationBuilder.RenameColumn(
                name: "TokenEndpoint",
                table: "OpenIDConfigure",
                newName: "token_endpoint");

            migrationBuilder.RenameColumn(
                name: "RevocationEndpoint",
                table: "OpenIDConfigure",
                newName: "revocation_endpoint");

            migrationBuilder.RenameColumn(
                name: "RedirectUri",
                table: "OpenIDConfigure",
                newName: "redirect_uri");

            migrationBuilder.RenameColumn(
                name: "LogoutEndpoint",
                table: "OpenIDConfigure",
                newName: "logout_endpoint");

            migrationBuilder.RenameColumn(
                name: "JwksUri",
                table: "OpenIDConfigure",
                newName: "jwks_uri");

            migrationBuilder.RenameColumn(
                name: "ClientSecret",
                table: "OpenIDConfigure",
                newName: "client_secret");

            migrationBuilder.RenameColumn(
                name: "ClientId",
                table: "OpenIDConfigure",
                newName: "client_id");

            migrationBuilder.RenameColumn(
                name: "BaseUrl",
                table: "OpenIDConfigure",
                newName: "base_url");

            migrationBuilder.RenameColumn(
                name: "AuthorizationEndpoint",
                table: "OpenIDConfigure",
                newName: "authorization_endpoint");

            migrationBuilder.RenameColumn(
                name: "Guid",
                table: "DesignerCheckout",
                newName: "GUID");

            migrationBuilder.RenameColumn(
                name: "Id",
                table: "DesignerCheckout",
                newName: "ID");

            migrationBuilder.Sql(@"
                IF NOT EXISTS(SELECT * FROM sys.columns 
                              WHERE Name = N'WorkflwoStartParameters' AND Object_ID = Object_ID(N'WF_Log'))
                BEGIN
                    ALTER TABLE WF_Log
                    ADD WorkflwoStartParameters VARBINARY(MAX) NULL;
                END
            ");

            migrationBuilder.AddColumn<string>(
                name: "TimeRange",
                table: "Scheduler_Minutely",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "TimeRange",
                table: "Scheduler_Hourly",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "Maintenance",
                table: "Runtime_Binding",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<string>(
                name: "DisplayNames",
                table: "Permission_Category_Mapping",
                nullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "redirect_uri",
                table: "OpenIDConfigure",
                nullable: false,
                oldClrType: typeof(string),
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "client_secret",
                table: "OpenIDConfigure",
                nullable: false,
                oldClrType: typeof(string),
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "client_id",
                table: "OpenIDConfigure",
                nullable: false,
                oldClrType: typeof(string),
                oldNullable: true);

            migrationBuilder.AddColumn<string>(
                name: "FileName",
                table: "GV_Variable",
                nullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "GUID",
                table: "DesignerCheckout",
                nullable: false,
                oldClrType: typeof(string),
                oldNullable: true);

            migrationBuilder.AlterColumn<DateTime>(
                name: "CreatedAt",
                table: "DesignerCheckout",
                type: "date",
                nullable: true,
                oldClrType: typeof(DateTime),
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "Name",
                table: "AuthProviders",
                maxLength: 255,
                nullable: false,
                oldClrType: typeof(string));

            migrationBuilder.AddColumn<string>(
                name: "SearchScope",
                table: "AD_Domains",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "NotificationSubject",
                table: "Activity_Approval_Detail",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "NotifiedByMailForEscalation",
                table: "Activity_Approval_Detail",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "Event_Authentication",
                columns: table => new
                {
                    ID = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    Name = table.Column<string>(nullable: false),
                    Description = table.Column<string>()
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Event_Authentication", x => x.ID);
                });

            migrationBuilder.CreateTable(
                name: "Event_General_Settings",
                columns: table => new
                {
                    ID = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    Team_ID = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Event_General_Settings", x => x.ID);
                });

            migrationBuilder.CreateTable(
                name: "Event_Listener_Type",
                columns: table => new
                {
                    ID = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    Name = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Event_Listener_Type", x => x.ID);
                });

            migrationBuilder.CreateTable(
                name: "Events",
                columns: table => new
                {
                    ID = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    Name = table.Column<string>(nullable: false),
                    Description = table.Column<string>(nullable: false),
                    Enabled = table.Column<bool>(nullable: false),
                    ID_Authentication = table.Column<int>(nullable: false),
                    ID_EventType = table.Column<int>(nullable: false),
                    Identity_Provider = table.Column<int>(nullable: false),
                    Endpoint_URL = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Events", x => x.ID);
                    table.ForeignKey(
                        name: "FK_Events_Events_EventAuthentication",
                        column: x => x.ID_Authentication,
                        principalTable: "Event_Authentication",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_Events_Events_EventType",
                        column: x => x.ID_EventType,
                        principalTable: "Event_Listener_Type",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "Event_Logs",
                columns: table => new
                {
                    ID = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    UpdatedAt = table.Column<DateTime>(type: "datetime", nullable: false),
                    ID_Event = table.Column<int>(nullable: false),
                    UpdatedBy = table.Column<string>(nullable: false),
                    Data_Body = table.Column<string>(nullable: false),
                    Response_HTTP_Code = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Event_Logs", x => x.ID);
                    table.ForeignKey(
                        name: "FK_Events_EventLogs_Events",
                        column: x => x.ID_Event,
                        principalTable: "Events",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_HistoryViewPermissionCategory_IdPermission",
                table: "HistoryViewPermissionCategory",
                column: "IdPermission");

            migrationBuilder.CreateIndex(
                name: "IX_Event_Logs_ID_Event",
                table: "Event_Logs",
                column: "ID_Event");

            migrationBuilder.CreateIndex(
                name: "IX_Events_ID_Authentication",
                table: "Events",
                column: "ID_Authentication");

            migrationBuilder.CreateIndex(
                name: "IX_Events_ID_EventType",
                table: "Events",
                column: "ID_EventType");

            migrationBuilder.AddForeignKey(
                name: "FK_HistoryViewPermissionCategory_HistoryViewPermission",
                table: "HistoryViewPermissionCategory",
                column: "IdPermission",
                principalTable: "HistoryViewPermission",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

        }
    }
}

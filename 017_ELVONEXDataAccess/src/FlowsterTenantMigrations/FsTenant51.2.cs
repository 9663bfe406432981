/*
 * Reverts the FsTenant51 schema change on a tenant database when EF Core rolls this migration
 * back. Down first drops fourteen tables, then removes the columns that were added to existing
 * tables. It then redefines one InstancesTable column and adds an IsDefault column back to
 * Dashboard_GroupChild_Mapping. Last, it recreates the System.Activities.DurableInstancing tables
 * and their indexes. Steps run in the order written, and the index calls at the end need the
 * tables created just before them. Nothing here restores data, so every recreated table starts
 * empty and the re-added column starts as NULL.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    public partial class FsTenant51 : Migration
    {
        /// <summary>
        /// EF Core's migrator calls this when a tenant database is moved back to the migration
        /// before this one. Each builder call becomes one schema operation, run in the order
        /// written. Moving a CreateIndex above the CreateTable it targets, or a principal table's
        /// drop above its dependents, makes that operation fail.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each DropTable deletes the table and all its rows. Any data written to these tables
            // while the migration was applied is lost on rollback and cannot be recovered from
            // this code.
            migrationBuilder.DropTable(
                name: "AuthProviders");

            migrationBuilder.DropTable(
                name: "CertificateStore");

            migrationBuilder.DropTable(
                name: "DashboardUsersDefault");

            migrationBuilder.DropTable(
                name: "GVAttributeDataSourceMapping");

            migrationBuilder.DropTable(
                name: "GVAttributeTimestampMapping");

            // The three HistoryViewPermission link tables are dropped here, well ahead of
            // HistoryViewPermission itself near the end of the drops.
            migrationBuilder.DropTable(
                name: "HistoryViewPermissionMapping");

            migrationBuilder.DropTable(
                name: "HistoryViewPermissionOwnership");

            migrationBuilder.DropTable(
                name: "HistoryViewPermissionWorkflow");

            // This link table goes before OptionConfigurations, which is dropped last of all the
            // tables.
            migrationBuilder.DropTable(
                name: "OptionConfigurationUsersGroups");

            migrationBuilder.DropTable(
                name: "WF_Parameter_JavaScript_DataSource");

            migrationBuilder.DropTable(
                name: "WF_Parameter_Python_DataSource");

            migrationBuilder.DropTable(
                name: "WorkflowState");

            // This table is dropped only after the tables whose names extend it. SQL Server
            // refuses DROP TABLE while a foreign key constraint still references the table, so any
            // table pointing here has to be gone first.
            migrationBuilder.DropTable(
                name: "HistoryViewPermission");

            // This is the last table drop. The same ordering rule holds:
            // OptionConfigurationUsersGroups was removed above before this table.
            migrationBuilder.DropTable(
                name: "OptionConfigurations");

            // Column drops start here. Five WF_Timestamp columns are removed and their values are
            // discarded, not copied elsewhere. Other columns in these tables keep their data.
            migrationBuilder.DropColumn(
                name: "FallbackDefaultConfig",
                table: "WF_Timestamp");

            migrationBuilder.DropColumn(
                name: "IsCommentVisible",
                table: "WF_Timestamp");

            migrationBuilder.DropColumn(
                name: "IsFallbackVisible",
                table: "WF_Timestamp");

            migrationBuilder.DropColumn(
                name: "IsViewAllUsersVisible",
                table: "WF_Timestamp");

            migrationBuilder.DropColumn(
                name: "ViewAllUsersDefaultConfig",
                table: "WF_Timestamp");

            // Each DropColumn here takes a single column from one table. The table itself and its
            // remaining rows stay in place.
            migrationBuilder.DropColumn(
                name: "IsHidden",
                table: "WF_Parameter");

            migrationBuilder.DropColumn(
                name: "IsInitialValue",
                table: "VirtualParametersLog");

            migrationBuilder.DropColumn(
                name: "SessionOptions",
                table: "Service_Portal_Feature");

            migrationBuilder.DropColumn(
                name: "IsVirtual",
                table: "ScheduleParameters");

            migrationBuilder.DropColumn(
                name: "UseStaticConnection",
                table: "Runtime_Binding");

            // Group_Child loses four columns here, and Group loses three just below. Once these
            // are gone, nothing in either table records whether a row came from an external
            // provider.
            migrationBuilder.DropColumn(
                name: "ExternalId",
                table: "Group_Child");

            migrationBuilder.DropColumn(
                name: "IsExternalUser",
                table: "Group_Child");

            migrationBuilder.DropColumn(
                name: "ProviderId",
                table: "Group_Child");

            migrationBuilder.DropColumn(
                name: "Username",
                table: "Group_Child");

            migrationBuilder.DropColumn(
                name: "ExternalId",
                table: "Group");

            migrationBuilder.DropColumn(
                name: "IsExternalGroup",
                table: "Group");

            migrationBuilder.DropColumn(
                name: "ProviderId",
                table: "Group");

            // Removing UserId from Dashboard leaves each dashboard row with no per-user column.
            migrationBuilder.DropColumn(
                name: "UserId",
                table: "Dashboard");

            // Both escalation columns leave Activity_Approval_Detail together, so every stored
            // escalation setting is dropped in one rollback.
            migrationBuilder.DropColumn(
                name: "EscalationDays",
                table: "Activity_Approval_Detail");

            migrationBuilder.DropColumn(
                name: "EscalationMessage",
                table: "Activity_Approval_Detail");

            // Before and after, the column is a nullable string. No max length or store type is
            // passed, so EF Core's SQL Server provider chooses the store type for it. The change
            // runs before the index on this column is created further down.
            migrationBuilder.AlterColumn<string>(
                name: "SuspensionExceptionName",
                table: "InstancesTable",
                schema: "System.Activities.DurableInstancing",
                nullable: true,
                oldClrType: typeof(string),
                oldNullable: true);

            // Because the column is nullable and has no default, every existing mapping row gets
            // NULL for IsDefault rather than false.
            migrationBuilder.AddColumn<bool>(
                name: "IsDefault",
                table: "Dashboard_GroupChild_Mapping",
                nullable: true);

            // The workflow persistence tables are recreated from here down, all in the same
            // schema. IdentityColumn makes SQL Server generate SurrogateIdentityId on insert, so
            // inserts must not supply it. The new tables hold no rows.
            migrationBuilder.CreateTable(
                name: "DefinitionIdentityTable",
                schema: "System.Activities.DurableInstancing",
                columns: table => new
                {
                    SurrogateIdentityId = table.Column<long>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn),
                    BuildIdentityId = table.Column<long>(nullable: true),
                    DefinitionIdentityAnyRevisionHash = table.Column<Guid>(nullable: false),
                    DefinitionIdentityHash = table.Column<Guid>(nullable: false),
                    Major = table.Column<long>(nullable: true),
                    Minor = table.Column<long>(nullable: true),
                    Name = table.Column<string>(nullable: true),
                    Package = table.Column<string>(nullable: true),
                    Revision = table.Column<long>(nullable: true)
                },
                constraints: table =>
                {
                    // SurrogateIdentityId alone identifies a row. The two hash columns get their
                    // own indexes further down.
                    table.PrimaryKey("PK_DefinitionIdentityTable", x => x.SurrogateIdentityId);
                });

            // No PrimaryKey is declared, so the table has no key constraint. The same
            // (BuildIdentityId, OwnerIdentityId) pair can be inserted more than once.
            migrationBuilder.CreateTable(
                name: "IdentityOwnerTable",
                schema: "System.Activities.DurableInstancing",
                columns: table => new
                {
                    BuildIdentityId = table.Column<long>(nullable: false),
                    OwnerIdentityId = table.Column<long>(nullable: false)
                });

            // SurrogateMetadataChangesId is generated by the database, but it is not declared as a
            // key. Changes and Type are required, so an insert missing either is rejected.
            migrationBuilder.CreateTable(
                name: "InstanceMetadataChangesTable",
                schema: "System.Activities.DurableInstancing",
                columns: table => new
                {
                    SurrogateInstanceId = table.Column<long>(nullable: false),
                    SurrogateMetadataChangesId = table.Column<long>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn),
                    Changes = table.Column<byte[]>(nullable: false),
                    Type = table.Column<byte>(nullable: false)
                });

            // Columns are created in the order listed, so positions run Value1, Value10, Value11
            // and so on, not numerically; queries should name columns. Value1 to Value32 are
            // sql_variant, and Value33 to Value64 are byte arrays, which the SQL Server provider
            // maps to varbinary.
            migrationBuilder.CreateTable(
                name: "InstancePromotedPropertiesTable",
                schema: "System.Activities.DurableInstancing",
                columns: table => new
                {
                    SurrogateInstanceId = table.Column<long>(nullable: false),
                    PromotedPropertyValueWithPadding = table.Column<string>(maxLength: 450, nullable: false),
                    Value1 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value10 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value11 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value12 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value13 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value14 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value15 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value16 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value17 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value18 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value19 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value2 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value20 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value21 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value22 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value23 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value24 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value25 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value26 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value27 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value28 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value29 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value3 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value30 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value31 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value32 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value33 = table.Column<byte[]>(nullable: true),
                    Value34 = table.Column<byte[]>(nullable: true),
                    Value35 = table.Column<byte[]>(nullable: true),
                    Value36 = table.Column<byte[]>(nullable: true),
                    Value37 = table.Column<byte[]>(nullable: true),
                    Value38 = table.Column<byte[]>(nullable: true),
                    Value39 = table.Column<byte[]>(nullable: true),
                    Value4 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value40 = table.Column<byte[]>(nullable: true),
                    Value41 = table.Column<byte[]>(nullable: true),
                    Value42 = table.Column<byte[]>(nullable: true),
                    Value43 = table.Column<byte[]>(nullable: true),
                    Value44 = table.Column<byte[]>(nullable: true),
                    Value45 = table.Column<byte[]>(nullable: true),
                    Value46 = table.Column<byte[]>(nullable: true),
                    Value47 = table.Column<byte[]>(nullable: true),
                    Value48 = table.Column<byte[]>(nullable: true),
                    Value49 = table.Column<byte[]>(nullable: true),
                    Value5 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value50 = table.Column<byte[]>(nullable: true),
                    Value51 = table.Column<byte[]>(nullable: true),
                    Value52 = table.Column<byte[]>(nullable: true),
                    Value53 = table.Column<byte[]>(nullable: true),
                    Value54 = table.Column<byte[]>(nullable: true),
                    Value55 = table.Column<byte[]>(nullable: true),
                    Value56 = table.Column<byte[]>(nullable: true),
                    Value57 = table.Column<byte[]>(nullable: true),
                    Value58 = table.Column<byte[]>(nullable: true),
                    Value59 = table.Column<byte[]>(nullable: true),
                    Value6 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value60 = table.Column<byte[]>(nullable: true),
                    Value61 = table.Column<byte[]>(nullable: true),
                    Value62 = table.Column<byte[]>(nullable: true),
                    Value63 = table.Column<byte[]>(nullable: true),
                    Value64 = table.Column<byte[]>(nullable: true),
                    Value7 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value8 = table.Column<object>(type: "sql_variant", nullable: true),
                    Value9 = table.Column<object>(type: "sql_variant", nullable: true)
                },
                constraints: table =>
                {
                    // The composite key means each instance can hold one row per distinct padded
                    // value. For example, instance 5 can have rows "A" and "B", but not a second
                    // "A". The 450-character limit keeps the string bounded so it can be a key
                    // column.
                    table.PrimaryKey("PK_InstancePromotedPropertiesTable", x => new { x.SurrogateInstanceId, x.PromotedPropertyValueWithPadding });
                });

            // Id is the primary key. SurrogateKeyId is database-generated but not a key, and
            // SurrogateInstanceId is nullable, so a key row can exist without being tied to an
            // instance.
            migrationBuilder.CreateTable(
                name: "KeysTable",
                schema: "System.Activities.DurableInstancing",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    EncodingOption = table.Column<byte>(nullable: true),
                    IsAssociated = table.Column<bool>(nullable: true),
                    Properties = table.Column<byte[]>(nullable: true),
                    SurrogateInstanceId = table.Column<long>(nullable: true),
                    SurrogateKeyId = table.Column<long>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn)
                },
                constraints: table =>
                {
                    // Keying on the Guid means inserting two rows with the same Id fails.
                    // SurrogateInstanceId lookups rely on the separate index created below.
                    table.PrimaryKey("PK_KeysTable", x => x.Id);
                });

            // EncodingOption gets a SQL default of 0, so an insert that omits it stores 0 instead
            // of NULL. LockExpiration uses the SQL datetime type, which is coarser than datetime2
            // and cannot store dates before 1753. MachineName is required and limited to 128
            // characters.
            migrationBuilder.CreateTable(
                name: "LockOwnersTable",
                schema: "System.Activities.DurableInstancing",
                columns: table => new
                {
                    SurrogateLockOwnerId = table.Column<long>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn),
                    ComplexLockOwnerData = table.Column<byte[]>(nullable: true),
                    DeletesInstanceOnCompletion = table.Column<bool>(nullable: false),
                    EncodingOption = table.Column<byte>(nullable: true, defaultValueSql: "((0))"),
                    EnqueueCommand = table.Column<bool>(nullable: false),
                    Id = table.Column<Guid>(nullable: false),
                    LockExpiration = table.Column<DateTime>(type: "datetime", nullable: false),
                    MachineName = table.Column<string>(maxLength: 128, nullable: false),
                    PrimitiveLockOwnerData = table.Column<byte[]>(nullable: true),
                    WorkflowHostType = table.Column<Guid>(nullable: true),
                    WorkflowIdentityFilter = table.Column<byte>(nullable: false),
                    WriteOnlyComplexLockOwnerData = table.Column<byte[]>(nullable: true),
                    WriteOnlyPrimitiveLockOwnerData = table.Column<byte[]>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_LockOwnersTable", x => x.SurrogateLockOwnerId);
                });

            // Keyed by SurrogateInstanceId, so the table holds at most one runnable entry per
            // instance. RunnableTime and SurrogateIdentityId are required.
            migrationBuilder.CreateTable(
                name: "RunnableInstancesTable",
                schema: "System.Activities.DurableInstancing",
                columns: table => new
                {
                    SurrogateInstanceId = table.Column<long>(nullable: false),
                    RunnableTime = table.Column<DateTime>(type: "datetime", nullable: false),
                    ServiceDeploymentId = table.Column<long>(nullable: true),
                    SurrogateIdentityId = table.Column<long>(nullable: false),
                    WorkflowHostType = table.Column<Guid>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_RunnableInstancesTable", x => x.SurrogateInstanceId);
                });

            // Id is database-generated. All six descriptive columns are non-nullable, so an insert
            // missing any path, name, namespace or site is rejected.
            migrationBuilder.CreateTable(
                name: "ServiceDeploymentsTable",
                schema: "System.Activities.DurableInstancing",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn),
                    RelativeApplicationPath = table.Column<string>(nullable: false),
                    RelativeServicePath = table.Column<string>(nullable: false),
                    ServiceDeploymentHash = table.Column<Guid>(nullable: false),
                    ServiceName = table.Column<string>(nullable: false),
                    ServiceNamespace = table.Column<string>(nullable: false),
                    SiteName = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ServiceDeploymentsTable", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "SqlWorkflowInstanceStoreVersionTable",
                schema: "System.Activities.DurableInstancing",
                columns: table => new
                {
                    Major = table.Column<long>(nullable: false),
                    Minor = table.Column<long>(nullable: false),
                    Build = table.Column<long>(nullable: false),
                    Revision = table.Column<long>(nullable: false),
                    LastUpdated = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SqlWorkflowInstanceStoreVersionTable", x => new { x.Major, x.Minor, x.Build, x.Revision });
                });

            // Index creation comes after every CreateTable, because each index needs its table.
            // InstancesTable is not created in this method; it is only altered above, so it must
            // already exist in the schema for these calls to succeed.
            migrationBuilder.CreateIndex(
                name: "NCIX_InstancesTable_CreationTime",
                schema: "System.Activities.DurableInstancing",
                table: "InstancesTable",
                column: "CreationTime");

            migrationBuilder.CreateIndex(
                name: "NCIX_InstancesTable_LastUpdated",
                schema: "System.Activities.DurableInstancing",
                table: "InstancesTable",
                column: "LastUpdated");

            migrationBuilder.CreateIndex(
                name: "NCIX_InstancesTable_ServiceDeploymentId",
                schema: "System.Activities.DurableInstancing",
                table: "InstancesTable",
                column: "ServiceDeploymentId");

            migrationBuilder.CreateIndex(
                name: "NCIX_InstancesTable_SurrogateLockOwnerId",
                schema: "System.Activities.DurableInstancing",
                table: "InstancesTable",
                column: "SurrogateLockOwnerId");

            // This index is built after the AlterColumn above, so it covers the column as
            // redefined in this rollback.
            migrationBuilder.CreateIndex(
                name: "NCIX_InstancesTable_SuspensionExceptionName",
                schema: "System.Activities.DurableInstancing",
                table: "InstancesTable",
                column: "SuspensionExceptionName");

            migrationBuilder.CreateIndex(
                name: "NCIX_InstancesTable_WorkflowHostType",
                schema: "System.Activities.DurableInstancing",
                table: "InstancesTable",
                column: "WorkflowHostType");

            // The filter limits the index to rows where SurrogateLockOwnerId and IsCompleted are
            // both non-null, and uniqueness is enforced only among those rows. Two rows with the
            // same Version and Id but a NULL SurrogateLockOwnerId are both accepted. The same two
            // rows with lock owner 7 and IsCompleted set would violate the index.
            migrationBuilder.CreateIndex(
                name: "NCIX_InstancesTable_Id",
                schema: "System.Activities.DurableInstancing",
                table: "InstancesTable",
                columns: new[] { "Version", "SurrogateLockOwnerId", "IsCompleted", "Id" },
                unique: true,
                filter: "[SurrogateLockOwnerId] IS NOT NULL AND [IsCompleted] IS NOT NULL");

            // The any-revision hash index is non-unique, so many definitions can share it. The
            // exact-hash index created next is unique.
            migrationBuilder.CreateIndex(
                name: "NCIX_DefinitionIdentityTable_DefinitionIdentityAnyRevisionHash",
                schema: "System.Activities.DurableInstancing",
                table: "DefinitionIdentityTable",
                column: "DefinitionIdentityAnyRevisionHash");

            // With unique set, inserting a second definition with an equal DefinitionIdentityHash
            // fails.
            migrationBuilder.CreateIndex(
                name: "NCIX_DefinitionIdentityTable_DefinitionIdentityHash",
                schema: "System.Activities.DurableInstancing",
                table: "DefinitionIdentityTable",
                column: "DefinitionIdentityHash",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "NCIX_KeysTable_SurrogateInstanceId",
                schema: "System.Activities.DurableInstancing",
                table: "KeysTable",
                column: "SurrogateInstanceId");

            // This unique index makes the Guid Id a second candidate key beside the identity
            // column. A duplicate Id insert fails.
            migrationBuilder.CreateIndex(
                name: "NCIX_LockOwnersTable_Id",
                schema: "System.Activities.DurableInstancing",
                table: "LockOwnersTable",
                column: "Id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "NCIX_LockOwnersTable_WorkflowHostType",
                schema: "System.Activities.DurableInstancing",
                table: "LockOwnersTable",
                column: "WorkflowHostType");

            migrationBuilder.CreateIndex(
                name: "NCIX_LockOwnersTable_WorkflowIdentityFilter",
                schema: "System.Activities.DurableInstancing",
                table: "LockOwnersTable",
                column: "WorkflowIdentityFilter");

            // WorkflowHostType is the leading column, so this index helps lookups that filter on
            // host type first, then machine name and expiration. A search on LockExpiration alone
            // cannot seek on it.
            migrationBuilder.CreateIndex(
                name: "NCIX_LockOwnersTable_LockExpiration",
                schema: "System.Activities.DurableInstancing",
                table: "LockOwnersTable",
                columns: new[] { "WorkflowHostType", "MachineName", "LockExpiration" });

            migrationBuilder.CreateIndex(
                name: "NCIX_RunnableInstancesTable_SurrogateIdentityId",
                schema: "System.Activities.DurableInstancing",
                table: "RunnableInstancesTable",
                column: "SurrogateIdentityId");

            // Both RunnableInstancesTable composite indexes lead with WorkflowHostType. This one
            // orders rows by RunnableTime within a host type.
            migrationBuilder.CreateIndex(
                name: "NCIX_RunnableInstancesTable",
                schema: "System.Activities.DurableInstancing",
                table: "RunnableInstancesTable",
                columns: new[] { "WorkflowHostType", "RunnableTime" });

            // Placing ServiceDeploymentId between host type and time lets a lookup narrow by
            // deployment before ordering by RunnableTime.
            migrationBuilder.CreateIndex(
                name: "NCIX_RunnableInstancesTable_RunnableTime",
                schema: "System.Activities.DurableInstancing",
                table: "RunnableInstancesTable",
                columns: new[] { "WorkflowHostType", "ServiceDeploymentId", "RunnableTime" });

            // The last step makes the deployment hash unique, so two deployment rows with an equal
            // ServiceDeploymentHash are rejected.
            migrationBuilder.CreateIndex(
                name: "NCIX_ServiceDeploymentsTable_ServiceDeploymentHash",
                schema: "System.Activities.DurableInstancing",
                table: "ServiceDeploymentsTable",
                column: "ServiceDeploymentHash",
                unique: true);
        }
    }
}

/*
 * Moves a tenant database's schema forward one step through Entity Framework Core's migration
 * runner, which calls Up for a migration not yet applied. Up first removes nine tables and seven
 * indexes from the System.Activities.DurableInstancing schema and one column from
 * Dashboard_GroupChild_Mapping. It then adds columns to existing tables, creates fourteen new
 * tables, and finally indexes their foreign-key columns. The steps run in the order written, so
 * each referenced table is created before the tables that point at it, and each index follows its
 * table. Several foreign keys also target existing tables such as WF_Timestamp, WF_Parameter,
 * Group and Group_Child, which must already be present.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    [DbContext(typeof(InstallerFlowsterTenantContext))]
    [Migration("20200810141559_FsTenant51")]
    public partial class FsTenant51 : Migration
    {
        /// <summary>
        /// Up does not touch the database itself. It records operations on the builder, and EF Core
        /// turns them into SQL and runs them in the order they were added, so moving a step changes
        /// the order the database sees.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The second argument names the schema. Without it, the drop would target a table of
            // the same name in the default schema. InstancesTable in this schema is not dropped,
            // and later steps still alter it.
            migrationBuilder.DropTable("DefinitionIdentityTable", "System.Activities.DurableInstancing");

            migrationBuilder.DropTable("IdentityOwnerTable", "System.Activities.DurableInstancing");

            migrationBuilder.DropTable("InstanceMetadataChangesTable", "System.Activities.DurableInstancing");

            migrationBuilder.DropTable("InstancePromotedPropertiesTable", "System.Activities.DurableInstancing");

            migrationBuilder.DropTable("KeysTable", "System.Activities.DurableInstancing");

            migrationBuilder.DropTable("LockOwnersTable", "System.Activities.DurableInstancing");

            migrationBuilder.DropTable("RunnableInstancesTable", "System.Activities.DurableInstancing");

            migrationBuilder.DropTable("ServiceDeploymentsTable", "System.Activities.DurableInstancing");

            migrationBuilder.DropTable("SqlWorkflowInstanceStoreVersionTable", "System.Activities.DurableInstancing");

            // Seven indexes are dropped from InstancesTable while the table itself stays.
            // DropIndex takes the table and schema because SQL Server scopes index names to their
            // table, so the same name could exist on another table.
            migrationBuilder.DropIndex("NCIX_InstancesTable_CreationTime", "InstancesTable", "System.Activities.DurableInstancing");

            migrationBuilder.DropIndex("NCIX_InstancesTable_LastUpdated", "InstancesTable", "System.Activities.DurableInstancing");

            migrationBuilder.DropIndex("NCIX_InstancesTable_ServiceDeploymentId", "InstancesTable", "System.Activities.DurableInstancing");

            migrationBuilder.DropIndex("NCIX_InstancesTable_SurrogateLockOwnerId", "InstancesTable", "System.Activities.DurableInstancing");

            // This index must be gone before the AlterColumn on SuspensionExceptionName further
            // down. SQL Server in most cases refuses ALTER COLUMN on a column that an index
            // depends on, so reversing the two steps would make the migration fail.
            migrationBuilder.DropIndex("NCIX_InstancesTable_SuspensionExceptionName", "InstancesTable", "System.Activities.DurableInstancing");

            migrationBuilder.DropIndex("NCIX_InstancesTable_WorkflowHostType", "InstancesTable", "System.Activities.DurableInstancing");

            migrationBuilder.DropIndex("NCIX_InstancesTable_Id", "InstancesTable", "System.Activities.DurableInstancing");

            // Dropping the column discards the IsDefault values of every existing row, and nothing
            // in this method copies them elsewhere first.
            migrationBuilder.DropColumn("IsDefault", "Dashboard_GroupChild_Mapping");

            // The old and new descriptions agree on type and nullability. The statement therefore
            // restates the column in its current shape, and it runs only after the index on it was
            // dropped above.
            migrationBuilder.AlterColumn<string>("SuspensionExceptionName", "InstancesTable", schema: "System.Activities.DurableInstancing", nullable: true, oldClrType: typeof(string), oldNullable: true);

            // These five WF_Timestamp flags are nullable, so rows that existed before this
            // migration read as NULL, not false.
            migrationBuilder.AddColumn<bool>("FallbackDefaultConfig", "WF_Timestamp", nullable: true);

            migrationBuilder.AddColumn<bool>("IsCommentVisible", "WF_Timestamp", nullable: true);

            migrationBuilder.AddColumn<bool>("IsFallbackVisible", "WF_Timestamp", nullable: true);

            migrationBuilder.AddColumn<bool>("IsViewAllUsersVisible", "WF_Timestamp", nullable: true);

            migrationBuilder.AddColumn<bool>("ViewAllUsersDefaultConfig", "WF_Timestamp", nullable: true);

            // Like the WF_Timestamp flags, IsHidden, IsInitialValue, IsVirtual and
            // UseStaticConnection are nullable and get no default, so existing rows hold NULL in
            // each.
            migrationBuilder.AddColumn<bool>("IsHidden", "WF_Parameter", nullable: true);

            migrationBuilder.AddColumn<bool>("IsInitialValue", "VirtualParametersLog", nullable: true);

            // SessionOptions, unlike the flags around it, is NOT NULL. SQL Server accepts that on
            // a populated table only when a default is given, and defaultValue true fills every
            // existing Service_Portal_Feature row with true. The default constraint also covers
            // later inserts that omit the column.
            migrationBuilder.AddColumn<bool>("SessionOptions", "Service_Portal_Feature", nullable: false, defaultValue: true);

            migrationBuilder.AddColumn<bool>("IsVirtual", "ScheduleParameters", nullable: true);

            migrationBuilder.AddColumn<bool>("UseStaticConnection", "Runtime_Binding", nullable: true);

            // Group_Child gains four columns and Group three, all nullable, so existing rows hold
            // NULL in each. ProviderId is a plain int in both tables, and no foreign key to
            // AuthProviders is declared on it in this method.
            migrationBuilder.AddColumn<string>("ExternalId", "Group_Child", nullable: true);

            migrationBuilder.AddColumn<bool>("IsExternalUser", "Group_Child", nullable: true);

            migrationBuilder.AddColumn<int>("ProviderId", "Group_Child", nullable: true);

            migrationBuilder.AddColumn<string>("Username", "Group_Child", nullable: true);

            migrationBuilder.AddColumn<string>("ExternalId", "Group", nullable: true);

            migrationBuilder.AddColumn<bool>("IsExternalGroup", "Group", nullable: true);

            migrationBuilder.AddColumn<int>("ProviderId", "Group", nullable: true);

            // UserId is NOT NULL with default 0, so every existing Dashboard row is given 0. No
            // foreign key is declared on it, so the database accepts 0 whether or not a matching
            // user row exists.
            migrationBuilder.AddColumn<int>("UserId", "Dashboard", nullable: false, defaultValue: 0);

            // Both escalation columns are nullable. An approval detail row from before this
            // migration has NULL for EscalationDays, not 0.
            migrationBuilder.AddColumn<int>("EscalationDays", "Activity_Approval_Detail", nullable: true);

            migrationBuilder.AddColumn<string>("EscalationMessage", "Activity_Approval_Detail", nullable: true);

            // The SqlServer:ValueGenerationStrategy annotation with IdentityColumn makes Id an
            // IDENTITY column: inserts leave it out and the database assigns the values. Every
            // table created in this method uses this pattern for its key. String columns with no
            // maxLength or type, such as LoginURL, become nvarchar(max), while XmlMetadataURL is
            // bounded at 255 characters. LastUpdated uses the SQL date type, so only the day part
            // of a stored DateTime is kept.
            migrationBuilder.CreateTable(
                "AuthProviders",
                table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    image = table.Column<byte[]>(type: "image", nullable: true),
                    ClientId = table.Column<int>(nullable: false),
                    LoginInformation = table.Column<string>(nullable: false),
                    XmlMetadataURL = table.Column<string>(maxLength: 255, nullable: true),
                    MetadataURL = table.Column<string>(nullable: true),
                    MetadataXML = table.Column<string>(nullable: true),
                    LoginURL = table.Column<string>(nullable: false),
                    LogoutURL = table.Column<string>(nullable: true),
                    UseAzureInteraction = table.Column<bool>(nullable: false),
                    CertificateId = table.Column<int>(nullable: true),
                    LastUpdated = table.Column<DateTime>(type: "date", nullable: true),
                    ProviderType = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    // The lambda selects which property of the anonymous column object forms the
                    // key. It must name a column declared above, here the identity Id.
                    table.PrimaryKey("PK_AuthProviders", x => x.Id);
                });

            // CertificateBlob is NOT NULL varbinary(max), so no row can exist without certificate
            // bytes, while Password may be NULL. The key is spelled ID here, and the key lambda
            // below has to use that same spelling.
            migrationBuilder.CreateTable(
                "CertificateStore",
                table => new
                {
                    ID = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    Name = table.Column<string>(nullable: false),
                    Password = table.Column<string>(nullable: true),
                    CertificateBlob = table.Column<byte[]>(type: "varbinary(max)", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CertificateStore", x => x.ID);
                });

            // Pending and Finished are NOT NULL ints with no default, so every insert must supply
            // both. The table has no foreign keys in either direction in this method.
            migrationBuilder.CreateTable(
                "DashboardUsersDefault",
                table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    Pending = table.Column<int>(nullable: false),
                    Finished = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DashboardUsersDefault", x => x.Id);
                });

            // Only WorkflowId gets a foreign key. ExternalAttributeID, DataSourceID and KeyID are
            // plain ints that the database does not check against any table.
            migrationBuilder.CreateTable(
                "GVAttributeDataSourceMapping",
                table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    ExternalAttributeID = table.Column<int>(nullable: false),
                    DataSourceID = table.Column<int>(nullable: false),
                    KeyID = table.Column<int>(nullable: false),
                    WorkflowId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_GVAttributeDataSourceMapping", x => x.Id);
                    // Restrict blocks deleting a WF_Timestamp row while a mapping row still points
                    // at it, so the mapping rows have to be removed first. The column is named
                    // WorkflowId but references WF_Timestamp.ID.
                    table.ForeignKey(
                        "FK_GVAttribute_DataSource_Mapping_WF_Timestamp",
                        x => x.WorkflowId,
                        "WF_Timestamp",
                        "ID",
                        onDelete: ReferentialAction.Restrict);
                });

            // Each row links one GV_Attribute, one WF_Timestamp and one GV_Variable. All three key
            // columns are NOT NULL, so all three referenced rows must exist when the row is
            // inserted.
            migrationBuilder.CreateTable(
                "GVAttributeTimestampMapping",
                table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    AttributeId = table.Column<int>(nullable: false),
                    TimestampId = table.Column<int>(nullable: false),
                    VariableId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_GVAttributeTimestampMapping", x => x.Id);
                    table.ForeignKey(
                        "FK_GVAttributeTimestampMapping_GV_Attribute",
                        x => x.AttributeId,
                        "GV_Attribute",
                        "ID",
                        onDelete: ReferentialAction.Restrict);
                    // As with the attribute key above and the variable key below, Restrict makes
                    // deleting a referenced timestamp fail while any mapping row refers to it.
                    table.ForeignKey(
                        "FK_GVAttributeTimestampMapping_GVAttributeTimestampMapping",
                        x => x.TimestampId,
                        "WF_Timestamp",
                        "ID",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        "FK_GVAttributeTimestampMapping_GV_Variable",
                        x => x.VariableId,
                        "GV_Variable",
                        "ID",
                        onDelete: ReferentialAction.Restrict);
                });

            // HistoryViewPermission is the parent of the three HistoryViewPermission tables
            // created further down. It has to come first because their foreign keys reference its
            // Id column.
            migrationBuilder.CreateTable(
                "HistoryViewPermission",
                table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    Name = table.Column<string>(nullable: false),
                    Description = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_HistoryViewPermission", x => x.Id);
                });

            // Action, Type and StateId are NOT NULL ints without foreign keys, so the database
            // does not check StateId against any table.
            migrationBuilder.CreateTable(
                "OptionConfigurations",
                table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    Action = table.Column<int>(nullable: false),
                    Type = table.Column<int>(nullable: false),
                    StateId = table.Column<int>(nullable: false),
                    ServicePortalFeatureId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OptionConfigurations", x => x.Id);
                    // Cascade, unlike the Restrict keys elsewhere in this method, deletes a
                    // feature's OptionConfigurations rows when its Service_Portal_Feature row is
                    // deleted.
                    table.ForeignKey(
                        "FK_OptionConfigurations_Service_Portal_Feature_ServicePortalFeatureId",
                        x => x.ServicePortalFeatureId,
                        "Service_Portal_Feature",
                        "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            // ID_Control_Type is the only nullable foreign-key column here, so a row may have no
            // control type. The data source type and workflow parameter columns must hold values
            // that exist in their referenced tables.
            migrationBuilder.CreateTable(
                "WF_Parameter_JavaScript_DataSource",
                table => new
                {
                    ID = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    ID_Control_Type = table.Column<int>(nullable: true),
                    ID_DataSourceType = table.Column<int>(nullable: false),
                    ID_WorkflowParameter = table.Column<int>(nullable: false),
                    Code = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_Parameter_JavaScript_DataSource", x => x.ID);
                    // SQL Server checks this foreign key only for non-null values, so a NULL
                    // ID_Control_Type passes without a matching Custom_Control_Type row.
                    table.ForeignKey(
                        "FK_WF_Parameter_JavaScript_Custom_Control_Type",
                        x => x.ID_Control_Type,
                        "Custom_Control_Type",
                        "ID",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        "FK_WF_Parameter_JavaScript_DataSource_Type",
                        x => x.ID_DataSourceType,
                        "DataSource_Type",
                        "ID",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        "FK_WF_Parameter_JavaScript_WF_Parameter",
                        x => x.ID_WorkflowParameter,
                        "WF_Parameter",
                        "ID",
                        onDelete: ReferentialAction.SetNull);
                });

            // This table has the same columns and foreign-key targets as
            // WF_Parameter_JavaScript_DataSource, with its own constraint and index names.
            // Changing one table's shape does not change the other.
            migrationBuilder.CreateTable(
                "WF_Parameter_Python_DataSource",
                table => new
                {
                    ID = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    ID_Control_Type = table.Column<int>(nullable: true),
                    ID_DataSourceType = table.Column<int>(nullable: false),
                    ID_WorkflowParameter = table.Column<int>(nullable: false),
                    Code = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_Parameter_Python_DataSource", x => x.ID);
                    table.ForeignKey(
                        "FK_WF_Parameter_Python_Custom_Control_Type",
                        x => x.ID_Control_Type,
                        "Custom_Control_Type",
                        "ID",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        "FK_WF_Parameter_Python_DataSource_Type",
                        x => x.ID_DataSourceType,
                        "DataSource_Type",
                        "ID",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        "FK_WF_Parameter_Python_WF_Parameter",
                        x => x.ID_WorkflowParameter,
                        "WF_Parameter",
                        "ID",
                        onDelete: ReferentialAction.SetNull);
                });

            // WorkflowState has no foreign keys in either direction in this method. Only Name is
            // required, and the three reference columns are nullable nvarchar(max).
            migrationBuilder.CreateTable(
                "WorkflowState",
                table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    Name = table.Column<string>(nullable: false),
                    PhysicsReference = table.Column<string>(nullable: true),
                    CalculationsReference = table.Column<string>(nullable: true),
                    ReportsReference = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WorkflowState", x => x.Id);
                });

            // This table is created after HistoryViewPermission because its foreign key needs that
            // table. IdDashboard has no foreign key, so the database does not check its values.
            // Only the identity Id is unique, so the same dashboard and permission pair can be
            // stored more than once.
            migrationBuilder.CreateTable(
                "HistoryViewPermissionMapping",
                table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    IdDashboard = table.Column<int>(nullable: false),
                    IdPermission = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_HistoryViewPermissionMapping", x => x.Id);
                    // Restrict blocks deleting a permission while any mapping row still uses it.
                    table.ForeignKey(
                        "FK_HistoryViewPermissionMapping_HistoryViewPermission",
                        x => x.IdPermission,
                        "HistoryViewPermission",
                        "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // This table has the same shape as the mapping table, with IdGroup in place of
            // IdDashboard. IdGroup carries no foreign key to Group, unlike GroupId in
            // OptionConfigurationUsersGroups.
            migrationBuilder.CreateTable(
                "HistoryViewPermissionOwnership",
                table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    IdGroup = table.Column<int>(nullable: false),
                    IdPermission = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_HistoryViewPermissionOwnership", x => x.Id);
                    table.ForeignKey(
                        "FK_HistoryViewPermissionOwnership_HistoryViewPermission",
                        x => x.IdPermission,
                        "HistoryViewPermission",
                        "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // IdWorkflow is likewise unchecked by the database, and only IdPermission is
            // constrained. The three tables link one permission row to dashboard, group and
            // workflow ids.
            migrationBuilder.CreateTable(
                "HistoryViewPermissionWorkflow",
                table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    IdWorkflow = table.Column<int>(nullable: false),
                    IdPermission = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_HistoryViewPermissionWorkflow", x => x.Id);
                    table.ForeignKey(
                        "FK_HistoryViewPermissionWorkflow_HistoryViewPermission",
                        x => x.IdPermission,
                        "HistoryViewPermission",
                        "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // This table is created last among the tables because it references
            // OptionConfigurations, created above, as well as the existing Group and Group_Child
            // tables. UserId and GroupId are both nullable, and nothing here requires exactly one
            // of them, so a row may hold both, either or neither.
            migrationBuilder.CreateTable(
                "OptionConfigurationUsersGroups",
                table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    OptionConfigurationId = table.Column<int>(nullable: false),
                    UserId = table.Column<int>(nullable: true),
                    GroupId = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OptionConfigurationUsersGroups", x => x.Id);
                    table.ForeignKey(
                        "FK_OptionConfigurationUsersGroups_Group_GroupId",
                        x => x.GroupId,
                        "Group",
                        "ID",
                        onDelete: ReferentialAction.Restrict);
                    // This cascade chains with the one on OptionConfigurations. Deleting a
                    // Service_Portal_Feature row removes its option configurations and then their
                    // user and group rows. The Restrict keys to Group and Group_Child instead
                    // block deleting a group or child row that is still listed.
                    table.ForeignKey(
                        "FK_OptionConfigurationUsersGroups_OptionConfigurations_OptionConfigurationId",
                        x => x.OptionConfigurationId,
                        "OptionConfigurations",
                        "Id",
                        onDelete: ReferentialAction.Cascade);
                    // UserId references Group_Child.ID, so the user values stored here are
                    // Group_Child row ids.
                    table.ForeignKey(
                        "FK_OptionConfigurationUsersGroups_Group_Child_UserId",
                        x => x.UserId,
                        "Group_Child",
                        "ID",
                        onDelete: ReferentialAction.Restrict);
                });

            // Each of the seventeen foreign-key columns declared above gets its own non-unique
            // index, so duplicate values are allowed. SQL Server does not index foreign keys by
            // itself, so without these, joins and the delete checks for Restrict and Cascade would
            // scan the child tables.
            migrationBuilder.CreateIndex(
                "IX_GVAttributeDataSourceMapping_WorkflowId",
                "GVAttributeDataSourceMapping",
                "WorkflowId");

            migrationBuilder.CreateIndex(
                "IX_GVAttributeTimestampMapping_AttributeId",
                "GVAttributeTimestampMapping",
                "AttributeId");

            migrationBuilder.CreateIndex(
                "IX_GVAttributeTimestampMapping_TimestampId",
                "GVAttributeTimestampMapping",
                "TimestampId");

            migrationBuilder.CreateIndex(
                "IX_GVAttributeTimestampMapping_VariableId",
                "GVAttributeTimestampMapping",
                "VariableId");

            migrationBuilder.CreateIndex(
                "IX_HistoryViewPermissionMapping_IdPermission",
                "HistoryViewPermissionMapping",
                "IdPermission");

            migrationBuilder.CreateIndex(
                "IX_HistoryViewPermissionOwnership_IdPermission",
                "HistoryViewPermissionOwnership",
                "IdPermission");

            migrationBuilder.CreateIndex(
                "IX_HistoryViewPermissionWorkflow_IdPermission",
                "HistoryViewPermissionWorkflow",
                "IdPermission");

            // This index also serves the cascade from Service_Portal_Feature, letting SQL Server
            // find the rows to delete by ServicePortalFeatureId.
            migrationBuilder.CreateIndex(
                "IX_OptionConfigurations_ServicePortalFeatureId",
                "OptionConfigurations",
                "ServicePortalFeatureId");

            migrationBuilder.CreateIndex(
                "IX_OptionConfigurationUsersGroups_GroupId",
                "OptionConfigurationUsersGroups",
                "GroupId");

            // This index supports the cascade from OptionConfigurations, which finds the user and
            // group rows to delete by this column.
            migrationBuilder.CreateIndex(
                "IX_OptionConfigurationUsersGroups_OptionConfigurationId",
                "OptionConfigurationUsersGroups",
                "OptionConfigurationId");

            migrationBuilder.CreateIndex(
                "IX_OptionConfigurationUsersGroups_UserId",
                "OptionConfigurationUsersGroups",
                "UserId");

            // The JavaScript and Python tables get matching indexes, one per foreign-key column.
            // The index on the nullable ID_Control_Type also holds entries for NULL values.
            migrationBuilder.CreateIndex(
                "IX_WF_Parameter_JavaScript_DataSource_ID_Control_Type",
                "WF_Parameter_JavaScript_DataSource",
                "ID_Control_Type");

            migrationBuilder.CreateIndex(
                "IX_WF_Parameter_JavaScript_DataSource_ID_DataSourceType",
                "WF_Parameter_JavaScript_DataSource",
                "ID_DataSourceType");

            migrationBuilder.CreateIndex(
                "IX_WF_Parameter_JavaScript_DataSource_ID_WorkflowParameter",
                "WF_Parameter_JavaScript_DataSource",
                "ID_WorkflowParameter");

            migrationBuilder.CreateIndex(
                "IX_WF_Parameter_Python_DataSource_ID_Control_Type",
                "WF_Parameter_Python_DataSource",
                "ID_Control_Type");

            migrationBuilder.CreateIndex(
                "IX_WF_Parameter_Python_DataSource_ID_DataSourceType",
                "WF_Parameter_Python_DataSource",
                "ID_DataSourceType");

            // This is the last operation in Up. No data is inserted anywhere in the method, so all
            // fourteen new tables start empty.
            migrationBuilder.CreateIndex(
                "IX_WF_Parameter_Python_DataSource_ID_WorkflowParameter",
                "WF_Parameter_Python_DataSource",
                "ID_WorkflowParameter");
        }
    }
}

/*
 * Moves a tenant database's schema forward and back under Entity Framework Core migrations for SQL
 * Server. Up creates fourteen tables and adds ten columns to five existing tables. Down drops
 * those same fourteen tables and ten columns, so any change to one method needs the matching
 * change in the other. Neither method declares foreign keys, unique constraints or indexes, so the
 * id columns in the new tables are plain integers that the database does not check against any
 * other table. The class keeps no state; the migrations runner decides whether Up or Down is
 * called.
 */
using System;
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
        /// <summary>
        /// Creates what Down removes: the translation, custom user, theme, info element, designer
        /// checkout, schedule log and table configuration tables, and the new columns.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // InfoElement is created first and dropped last, though with no foreign keys declared
            // that order is not forced by any constraint. Every new table's key uses the SQL
            // Server identity strategy, so the database assigns Id on insert and callers leave it
            // unset. CategoryId and Type are required integers, while OrderIndex and the text
            // columns may be null. Icon is a byte array, which maps to varbinary(max).
            migrationBuilder.CreateTable(
                name: "InfoElement",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    CategoryId = table.Column<int>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    Description = table.Column<string>(nullable: true),
                    OrderIndex = table.Column<int>(nullable: true),
                    Sandbox = table.Column<string>(nullable: true),
                    Source = table.Column<string>(nullable: true),
                    Type = table.Column<int>(nullable: false),
                    Width = table.Column<string>(nullable: true),
                    Height = table.Column<string>(nullable: true),
                    Icon = table.Column<byte[]>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_InfoElement", x => x.Id);
                });

            // Starts a run of translation tables that share one shape: the owner's id, LanguageId,
            // TranslationFieldType and a nullable TranslationValue. No unique constraint is
            // declared, so the schema accepts two rows for the same owner, language and field
            // type. Any rule that keeps such rows distinct is not enforced here.
            migrationBuilder.CreateTable(
                name: "WfTimestampTranslations",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    WfTimestampId = table.Column<int>(nullable: false),
                    LanguageId = table.Column<int>(nullable: false),
                    TranslationFieldType = table.Column<int>(nullable: false),
                    TranslationValue = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WfTimestampTranslations", x => x.Id);
                });

            // Same translation shape, keyed to a parameter through WfParameterId. LanguageId and
            // TranslationFieldType are both non-nullable, so a row cannot be stored without naming
            // a language and a field type.
            migrationBuilder.CreateTable(
                name: "WfParameterTranslations",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    WfParameterId = table.Column<int>(nullable: false),
                    LanguageId = table.Column<int>(nullable: false),
                    TranslationFieldType = table.Column<int>(nullable: false),
                    TranslationValue = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WfParameterTranslations", x => x.Id);
                });

            // Parameter group translations. WfParameterGroupId is a required integer with no
            // reference declared in this migration, so the database neither checks that the group
            // exists nor cascades deletes into these rows.
            migrationBuilder.CreateTable(
                name: "WfParameterGroupTranslations",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    WfParameterGroupId = table.Column<int>(nullable: false),
                    LanguageId = table.Column<int>(nullable: false),
                    TranslationFieldType = table.Column<int>(nullable: false),
                    TranslationValue = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WfParameterGroupTranslations", x => x.Id);
                });

            // Parameter config translations, with the same columns and the same lack of declared
            // references as the other translation tables.
            migrationBuilder.CreateTable(
                name: "WfParameterConfigTranslations",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    WfParameterConfigId = table.Column<int>(nullable: false),
                    LanguageId = table.Column<int>(nullable: false),
                    TranslationFieldType = table.Column<int>(nullable: false),
                    TranslationValue = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WfParameterConfigTranslations", x => x.Id);
                });

            // Display name translations. The WF_Display_Name table also gains a HasLocalLogging
            // column further down in Up.
            migrationBuilder.CreateTable(
                name: "WfDisplayNameTranslations",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    WfDisplayNameId = table.Column<int>(nullable: false),
                    LanguageId = table.Column<int>(nullable: false),
                    TranslationFieldType = table.Column<int>(nullable: false),
                    TranslationValue = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WfDisplayNameTranslations", x => x.Id);
                });

            // Stores configuration values against a GroupChildId. Section and Type are required
            // integers and Value is free text. Because nothing is unique apart from Id, one group
            // child can hold many rows, and they are told apart only by Section and Type.
            migrationBuilder.CreateTable(
                name: "UserDataTableConfiguration",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    GroupChildId = table.Column<int>(nullable: false),
                    Section = table.Column<int>(nullable: false),
                    Type = table.Column<int>(nullable: false),
                    Value = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UserDataTableConfiguration", x => x.Id);
                });

            // ScheduleLog requires ScheduleId, Timestamp and Type but leaves UserId nullable, so
            // an entry can be written with no user attached. A DateTime column maps to datetime2
            // under the provider's default mapping.
            migrationBuilder.CreateTable(
                name: "ScheduleLog",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    ScheduleId = table.Column<int>(nullable: false),
                    UserId = table.Column<int>(nullable: true),
                    Timestamp = table.Column<DateTime>(nullable: false),
                    Type = table.Column<int>(nullable: false),
                    Value = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ScheduleLog", x => x.Id);
                });

            // Translations for info elements. InfoElementId is not declared as a foreign key to
            // InfoElement, so rows here survive deletes in that table.
            migrationBuilder.CreateTable(
                name: "InfoElementTranslations",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    InfoElementId = table.Column<int>(nullable: false),
                    LanguageId = table.Column<int>(nullable: false),
                    TranslationFieldType = table.Column<int>(nullable: false),
                    TranslationValue = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_InfoElementTranslations", x => x.Id);
                });

            // Rights rows for an info element. GroupId and GroupChildId are both nullable, so a
            // row may name either, both or neither; the schema does not require at least one of
            // them.
            migrationBuilder.CreateTable(
                name: "InfoElementRights",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    InfoElementId = table.Column<int>(nullable: false),
                    GroupId = table.Column<int>(nullable: true),
                    GroupChildId = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_InfoElementRights", x => x.Id);
                });

            // Unlike the other new tables, the key column is named ID in capitals, and the
            // PrimaryKey lambda must use that same name. GUID and UserId are required, while
            // CreatedAt may be null. A string column without a length maps to nvarchar(max).
            migrationBuilder.CreateTable(
                name: "DesignerCheckout",
                columns: table => new
                {
                    ID = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    GUID = table.Column<string>(nullable: false),
                    UserId = table.Column<int>(nullable: false),
                    CreatedAt = table.Column<DateTime>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DesignerCheckout", x => x.ID);
                });

            // ChangeAtNextLogon and IsActive are required bit columns, while ActivationDate and
            // ExpirationDate may be null. LogonName is nullable and not declared unique, so the
            // schema alone allows repeated logon names.
            migrationBuilder.CreateTable(
                name: "CustomUser",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    LogonName = table.Column<string>(nullable: true),
                    DisplayName = table.Column<string>(nullable: true),
                    Email = table.Column<string>(nullable: true),
                    Password = table.Column<string>(nullable: true),
                    ChangeAtNextLogon = table.Column<bool>(nullable: false),
                    IsActive = table.Column<bool>(nullable: false),
                    ActivationDate = table.Column<DateTime>(nullable: true),
                    ExpirationDate = table.Column<DateTime>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CustomUser", x => x.Id);
                });

            // CustomTheme ties a Style text to a required Type and an optional UserId. A row with
            // no UserId is allowed by the schema.
            migrationBuilder.CreateTable(
                name: "CustomTheme",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    UserId = table.Column<int>(nullable: true),
                    Type = table.Column<int>(nullable: false),
                    Style = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CustomTheme", x => x.Id);
                });

            // CategoryTranslations is the last table created and the first one dropped in Down. It
            // has the same translation shape as the tables above.
            migrationBuilder.CreateTable(
                name: "CategoryTranslations",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    CategoryId = table.Column<int>(nullable: false),
                    LanguageId = table.Column<int>(nullable: false),
                    TranslationFieldType = table.Column<int>(nullable: false),
                    TranslationValue = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CategoryTranslations", x => x.Id);
                });

            // Begins the ten column additions to existing tables. Nine are nullable, so rows
            // already in those tables receive NULL in the new columns and no default value is
            // needed.
            migrationBuilder.AddColumn<string>(
                name: "SourceJSON",
                table: "WF_Timestamp",
                nullable: true);

            // A second nullable text column on WF_Timestamp, added beside SourceJSON.
            migrationBuilder.AddColumn<string>(
                name: "TemporarySourceXAML",
                table: "WF_Timestamp",
                nullable: true);

            // TrackingData is an integer column, unlike the two text columns added just before it
            // on the same table.
            migrationBuilder.AddColumn<int>(
                name: "TrackingData",
                table: "WF_Timestamp",
                nullable: true);

            // PendingWfId is a nullable integer with no reference declared, so WF_Log rows may
            // leave it empty.
            migrationBuilder.AddColumn<int>(
                name: "PendingWfId",
                table: "WF_Log",
                nullable: true);

            // WorkflowStatusId is the only added column declared non-nullable, and no defaultValue
            // is passed. Every WF_Log row must therefore hold a value once the column exists.
            migrationBuilder.AddColumn<int>(
                name: "WorkflowStatusId",
                table: "WF_Log",
                nullable: false);

            // A nullable bool maps to a bit column that allows NULL, so existing display name rows
            // hold neither true nor false until they are set.
            migrationBuilder.AddColumn<bool>(
                name: "HasLocalLogging",
                table: "WF_Display_Name",
                nullable: true);

            // EnableLocalLogs and LocalLogPath are added as a pair on Runtime_Binding. Both are
            // nullable, so one can be set without the other.
            migrationBuilder.AddColumn<bool>(
                name: "EnableLocalLogs",
                table: "Runtime_Binding",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "LocalLogPath",
                table: "Runtime_Binding",
                nullable: true);

            // ID_CustomUser is a nullable integer with no foreign key to CustomUser declared, so
            // the database does not check that the user it names exists.
            migrationBuilder.AddColumn<int>(
                name: "ID_CustomUser",
                table: "Group_Child",
                nullable: true);

            // IsCustomUser is a nullable flag on the same Group_Child row as ID_CustomUser. The
            // schema does not tie the two columns together.
            migrationBuilder.AddColumn<bool>(
                name: "IsCustomUser",
                table: "Group_Child",
                nullable: true);
        }

        /// <summary>
        /// Drops the fourteen new tables first and then the ten added columns. Because no foreign
        /// keys were declared, neither that order nor the order of the table drops is needed to
        /// satisfy a constraint.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Table drops run in roughly the reverse of the creation order, starting with the last
            // table Up created.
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

            // InfoElement goes last among the tables, mirroring its place as the first table
            // created in Up.
            migrationBuilder.DropTable(
                name: "InfoElement");

            // The column drops follow the same order as the additions in Up, starting with the
            // three WF_Timestamp columns.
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

            // Dropping WorkflowStatusId removes the one non-nullable column that Up added to
            // WF_Log.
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

            // The two Group_Child columns are dropped last. ID_CustomUser and IsCustomUser go in
            // separate calls, as they were added.
            migrationBuilder.DropColumn(
                name: "ID_CustomUser",
                table: "Group_Child");

            migrationBuilder.DropColumn(
                name: "IsCustomUser",
                table: "Group_Child");
        }
    }
}

/*
 * Reverts the tenant schema by dropping 115 tables in a fixed order when this migration is rolled
 * back. Down runs one DropTable per table, and the operations execute in the order they are added.
 * Tables whose names pair or map other tables come first, and tables those names refer to come
 * later. This matches what a database needs when foreign keys link the tables. Every drop removes
 * the table's rows along with its definition, so rolling back discards all tenant data held in
 * them.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    public partial class FsTenantInit : Migration
    {
        /// <summary>
        /// Entity Framework calls this when the database is moved back past this migration. The
        /// first 71 drops pass no schema, so they resolve in the connection's default schema. The
        /// next 10 name the durable-instancing schema, and the last 34 are again unqualified. Only
        /// tables are dropped here, so any other objects are left as they are. Each generated DROP
        /// has no existence check, so reverting a database that lacks any listed table fails at
        /// that operation.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The first 71 drops cover tables that carry links to others: mapping, detail, vote,
            // log and per-user tables. If any of them hold foreign keys to the tables dropped from
            // Agent onward, removing them first lets those later drops succeed. Moving one below
            // its referenced table would make the database reject the later drop.
            migrationBuilder.DropTable(
                name: "Action_Parameter");

            migrationBuilder.DropTable(
                name: "Activity_Approval_Detail");

            migrationBuilder.DropTable(
                name: "Activity_Approval_Role");

            migrationBuilder.DropTable(
                name: "Activity_Approval_Vote");

            migrationBuilder.DropTable(
                name: "AD_Domains");

            migrationBuilder.DropTable(
                name: "Agent_Setting");

            migrationBuilder.DropTable(
                name: "App_Setting");

            migrationBuilder.DropTable(
                name: "ApprovalLog");

            migrationBuilder.DropTable(
                name: "CachedChecks");

            migrationBuilder.DropTable(
                name: "Components");

            migrationBuilder.DropTable(
                name: "Dashboard");

            // Dashboard_Gadget is dropped after Dashboard_Dashboard_Gadget_Mapping and before
            // Dashboard_Gadget_Configuration. Among the dashboard tables, the order keeps the
            // mapping table ahead of the table it names.
            migrationBuilder.DropTable(
                name: "Dashboard_Dashboard_Gadget_Mapping");

            migrationBuilder.DropTable(
                name: "Dashboard_Gadget");

            migrationBuilder.DropTable(
                name: "Dashboard_Gadget_Configuration");

            migrationBuilder.DropTable(
                name: "Dashboard_GroupChild_Mapping");

            migrationBuilder.DropTable(
                name: "EmailToken");

            // Group_Child_Mapping and Dashboard_GroupChild_Mapping are both dropped here.
            // Group_Child and Group_Child_Type wait until near the end of the list.
            migrationBuilder.DropTable(
                name: "Group_Child_Mapping");

            migrationBuilder.DropTable(
                name: "GV_Attribute");

            migrationBuilder.DropTable(
                name: "GV_DataSource_Mapping");

            migrationBuilder.DropTable(
                name: "GV_Folder_Group_Mapping");

            migrationBuilder.DropTable(
                name: "GV_Group_Mapping");

            migrationBuilder.DropTable(
                name: "GV_Timestamp_Mapping");

            migrationBuilder.DropTable(
                name: "Instance_Folder_Mapping");

            migrationBuilder.DropTable(
                name: "JavascriptVariable");

            migrationBuilder.DropTable(
                name: "Log");

            migrationBuilder.DropTable(
                name: "PendingWorkflows");

            migrationBuilder.DropTable(
                name: "Permission");

            // Permission_Category_Mapping goes early, while Category is held for the very last
            // drop.
            migrationBuilder.DropTable(
                name: "Permission_Category_Mapping");

            migrationBuilder.DropTable(
                name: "PersistanceLogs");

            migrationBuilder.DropTable(
                name: "Role_Group");

            // Role_Group, Role_Mapping and Role_User are dropped before Role itself, which is
            // dropped later in the list.
            migrationBuilder.DropTable(
                name: "Role_Mapping");

            migrationBuilder.DropTable(
                name: "Role_User");

            migrationBuilder.DropTable(
                name: "Runtime_Binding");

            migrationBuilder.DropTable(
                name: "Runtime_Group_Security_Group_Mapping");

            migrationBuilder.DropTable(
                name: "ScheduleParameters");

            // Script_Folder_Group_Mapping, Script_Group_Mapping and Scripts_Timestamps_Mapping go
            // here. Script, Script_Version, Script_Folder and WF_Timestamp come later, in that
            // order.
            migrationBuilder.DropTable(
                name: "Script_Folder_Group_Mapping");

            migrationBuilder.DropTable(
                name: "Script_Group_Mapping");

            migrationBuilder.DropTable(
                name: "Scripts_Timestamps_Mapping");

            migrationBuilder.DropTable(
                name: "Service_Portal_Feature");

            migrationBuilder.DropTable(
                name: "Service_Portal_Group");

            migrationBuilder.DropTable(
                name: "Service_Portal_Setting");

            migrationBuilder.DropTable(
                name: "Service_Portal_User");

            migrationBuilder.DropTable(
                name: "Sessions");

            migrationBuilder.DropTable(
                name: "Traffic_Log");

            migrationBuilder.DropTable(
                name: "UserColorSettings");

            migrationBuilder.DropTable(
                name: "UserSettings");

            migrationBuilder.DropTable(
                name: "VirtualParametersLog");

            migrationBuilder.DropTable(
                name: "Vote");

            migrationBuilder.DropTable(
                name: "Web_Service_Group");

            migrationBuilder.DropTable(
                name: "Web_Service_User");

            // Each WF_ table in this run is dropped before WF_Parameter, WF_Schedule,
            // WF_Tracking_Item, WF_Parameter_Group, WF_Version and WF_Display_Name. For example,
            // WF_Parameter_Value goes here, and WF_Parameter follows it near the end.
            migrationBuilder.DropTable(
                name: "WF_Checkout");

            migrationBuilder.DropTable(
                name: "WF_Group");

            migrationBuilder.DropTable(
                name: "WF_Log");

            migrationBuilder.DropTable(
                name: "WF_Parameter_AD_DataSource");

            migrationBuilder.DropTable(
                name: "WF_Parameter_Config");

            migrationBuilder.DropTable(
                name: "WF_Parameter_Powershell");

            migrationBuilder.DropTable(
                name: "WF_Parameter_SQL_DataSource");

            migrationBuilder.DropTable(
                name: "WF_Parameter_SSH");

            migrationBuilder.DropTable(
                name: "WF_Parameter_TestValue");

            migrationBuilder.DropTable(
                name: "WF_Parameter_Value");

            migrationBuilder.DropTable(
                name: "WF_Parameter_VMPicker_DataSource");

            migrationBuilder.DropTable(
                name: "WF_Parameter_VMwareHostPicker_DataSource");

            migrationBuilder.DropTable(
                name: "WF_Parameter_WMI_DataSource");

            migrationBuilder.DropTable(
                name: "WF_Profile");

            migrationBuilder.DropTable(
                name: "WF_Schedule_Processing_Queue");

            migrationBuilder.DropTable(
                name: "WF_Snippet");

            migrationBuilder.DropTable(
                name: "WF_TestMode");

            migrationBuilder.DropTable(
                name: "WF_Timestamp_Active_Votes");

            migrationBuilder.DropTable(
                name: "WF_Tracking_Item_Value");

            migrationBuilder.DropTable(
                name: "WF_User");

            migrationBuilder.DropTable(
                name: "WfChangesHistoryLog");

            // The 10 durable-instancing tables live in a schema whose name contains dots. The
            // schema argument is passed as one identifier, and the provider quotes it as a single
            // schema name. Leaving out the schema argument on these calls would target the default
            // schema instead.
            migrationBuilder.DropTable(
                name: "DefinitionIdentityTable",
                schema: "System.Activities.DurableInstancing");

            migrationBuilder.DropTable(
                name: "IdentityOwnerTable",
                schema: "System.Activities.DurableInstancing");

            migrationBuilder.DropTable(
                name: "InstanceMetadataChangesTable",
                schema: "System.Activities.DurableInstancing");

            migrationBuilder.DropTable(
                name: "InstancePromotedPropertiesTable",
                schema: "System.Activities.DurableInstancing");

            migrationBuilder.DropTable(
                name: "InstancesTable",
                schema: "System.Activities.DurableInstancing");

            migrationBuilder.DropTable(
                name: "KeysTable",
                schema: "System.Activities.DurableInstancing");

            migrationBuilder.DropTable(
                name: "LockOwnersTable",
                schema: "System.Activities.DurableInstancing");

            migrationBuilder.DropTable(
                name: "RunnableInstancesTable",
                schema: "System.Activities.DurableInstancing");

            migrationBuilder.DropTable(
                name: "ServiceDeploymentsTable",
                schema: "System.Activities.DurableInstancing");

            migrationBuilder.DropTable(
                name: "SqlWorkflowInstanceStoreVersionTable",
                schema: "System.Activities.DurableInstancing");

            // From here on, the 34 drops remove tables named by the earlier mapping and detail
            // tables. Agent follows Agent_Setting, and the GV_ tables follow their GV_ mapping
            // tables.
            migrationBuilder.DropTable(
                name: "Agent");

            migrationBuilder.DropTable(
                name: "GV_Folder");

            migrationBuilder.DropTable(
                name: "GV_Variable");

            migrationBuilder.DropTable(
                name: "InstanceFolder");

            // FlowsterInstance is dropped after InstanceFolder and Instance_Folder_Mapping.
            migrationBuilder.DropTable(
                name: "FlowsterInstance");

            migrationBuilder.DropTable(
                name: "Role");

            // Runtime_Type and Runtime_Group follow Runtime_Binding and
            // Runtime_Group_Security_Group_Mapping.
            migrationBuilder.DropTable(
                name: "Runtime_Type");

            migrationBuilder.DropTable(
                name: "Runtime_Group");

            migrationBuilder.DropTable(
                name: "Script");

            // Approval_Detail follows the Activity_Approval_ tables and ApprovalLog.
            // Approval_Mapping follows later still, after Approval_Detail.
            migrationBuilder.DropTable(
                name: "Approval_Detail");

            migrationBuilder.DropTable(
                name: "Web_Service");

            migrationBuilder.DropTable(
                name: "Group");

            migrationBuilder.DropTable(
                name: "Custom_Control_Type");

            migrationBuilder.DropTable(
                name: "DataSource_Type");

            // WF_Parameter is dropped after every WF_Parameter_ detail table above.
            // WF_Parameter_Group comes later than WF_Parameter.
            migrationBuilder.DropTable(
                name: "WF_Parameter");

            migrationBuilder.DropTable(
                name: "WF_Schedule");

            migrationBuilder.DropTable(
                name: "WF_Tracking_Item");

            // Service_Portal is dropped only after its feature, group, setting and user tables.
            migrationBuilder.DropTable(
                name: "Service_Portal");

            migrationBuilder.DropTable(
                name: "Script_Version");

            migrationBuilder.DropTable(
                name: "Approval_Mapping");

            migrationBuilder.DropTable(
                name: "WF_Parameter_Group");

            // The six Scheduler_ tables follow WF_Schedule and ScheduleParameters. Among
            // themselves they are dropped in name order.
            migrationBuilder.DropTable(
                name: "Scheduler_Daily");

            migrationBuilder.DropTable(
                name: "Scheduler_Hourly");

            migrationBuilder.DropTable(
                name: "Scheduler_Minutely");

            migrationBuilder.DropTable(
                name: "Scheduler_Monthly");

            migrationBuilder.DropTable(
                name: "Scheduler_Weekly");

            migrationBuilder.DropTable(
                name: "Scheduler_Yearly");

            // Group_Child goes after Group and the mapping tables that name it. Group_Child_Type
            // is dropped three steps later.
            migrationBuilder.DropTable(
                name: "Group_Child");

            migrationBuilder.DropTable(
                name: "Script_Folder");

            migrationBuilder.DropTable(
                name: "WF_Timestamp");

            migrationBuilder.DropTable(
                name: "Group_Child_Type");

            // WF_Version and WF_Display_Name are among the last tables removed, after every other
            // WF_ table.
            migrationBuilder.DropTable(
                name: "WF_Version");

            migrationBuilder.DropTable(
                name: "WF_Display_Name");

            // Category is the final drop. It follows Permission_Category_Mapping and every other
            // table, so nothing dropped earlier is left pointing at it.
            migrationBuilder.DropTable(
                name: "Category");
        }
    }
}

/*
 * Entity Framework 6 database-first context exposing one DbSet per mapped entity, keyed by DTO
 * classes. The base DbContext takes its connection from the configuration entry named
 * FlowsterDatabaseContextEntities, and the model comes from that entry's mapping metadata rather
 * than from code, which is why OnModelCreating throws. FlowsterModelEntities derives from this
 * class to replace the connection string and set loading options.
 */
namespace RALVIDOR.Flowster.DTO.Database
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class FlowsterDatabaseContextEntities : DbContext
    {
        /// <summary>
        /// The "name=" prefix makes EF look the connection string up only in the application's
        /// config file. If the entry is missing, EF throws instead of falling back to a database
        /// named after the class.
        /// </summary>
        public FlowsterDatabaseContextEntities()
            : base("name=FlowsterDatabaseContextEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // EF calls this only when building a model from code, for example when given a plain
            // provider connection string without EDMX metadata. Throwing here stops EF from
            // generating a Code First model that differs from the designed one.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// Each set is virtual with a public setter, so DbContext fills it on construction and a
        /// derived or test context can replace it. A query on a set runs against the database only
        /// when enumerated.
        /// </summary>
        public virtual DbSet<Action_Parameter_DTO> Action_Parameter { get; set; }
        public virtual DbSet<Activity_Approval_Vote_DTO> Activity_Approval_Vote { get; set; }
        public virtual DbSet<AD_Domains_DTO> AD_Domains { get; set; }
        public virtual DbSet<Agent_DTO> Agent { get; set; }
        public virtual DbSet<Agent_Setting_DTO> Agent_Setting { get; set; }
        public virtual DbSet<App_Setting_DTO> App_Setting { get; set; }
        public virtual DbSet<Approval_Detail_DTO> Approval_Detail { get; set; }
        public virtual DbSet<Approval_Mapping_DTO> Approval_Mapping { get; set; }
        public virtual DbSet<Category_DTO> Category { get; set; }
        public virtual DbSet<Custom_Control_Type_DTO> Custom_Control_Type { get; set; }
        public virtual DbSet<DataSource_Type_DTO> DataSource_Type { get; set; }
        public virtual DbSet<Group_DTO> Group { get; set; }
        public virtual DbSet<Group_Child_DTO> Group_Child { get; set; }
        public virtual DbSet<Group_Child_Mapping_DTO> Group_Child_Mapping { get; set; }
        public virtual DbSet<Group_Child_Type_DTO> Group_Child_Type { get; set; }
        public virtual DbSet<GV_Folder_DTO> GV_Folder { get; set; }
        public virtual DbSet<GV_Folder_Group_Mapping_DTO> GV_Folder_Group_Mapping { get; set; }
        public virtual DbSet<GV_Group_Mapping_DTO> GV_Group_Mapping { get; set; }
        public virtual DbSet<GV_Variable_DTO> GV_Variable { get; set; }
        /// <summary>
        /// Log, Traffic_Log and the later WF_Log each map a different entity type, so a record
        /// written through one set is not visible through the others.
        /// </summary>
        public virtual DbSet<Log_DTO> Log { get; set; }
        public virtual DbSet<Permission_DTO> Permission { get; set; }
        public virtual DbSet<Permission_Category_Mapping_DTO> Permission_Category_Mapping { get; set; }
        public virtual DbSet<Role_DTO> Role { get; set; }
        public virtual DbSet<Role_Group_DTO> Role_Group { get; set; }
        public virtual DbSet<Role_Mapping_DTO> Role_Mapping { get; set; }
        public virtual DbSet<Role_User_DTO> Role_User { get; set; }
        public virtual DbSet<Runtime_Binding_DTO> Runtime_Binding { get; set; }
        public virtual DbSet<Runtime_Group_DTO> Runtime_Group { get; set; }
        public virtual DbSet<Runtime_Group_Security_Group_Mapping_DTO> Runtime_Group_Security_Group_Mapping { get; set; }
        public virtual DbSet<Runtime_Type_DTO> Runtime_Type { get; set; }
        /// <summary>
        /// Six scheduler sets, one per recurrence unit from minutely to yearly. Each is its own
        /// entity type, so a schedule's details are read from the set matching its unit.
        /// </summary>
        public virtual DbSet<Scheduler_Daily_DTO> Scheduler_Daily { get; set; }
        public virtual DbSet<Scheduler_Hourly_DTO> Scheduler_Hourly { get; set; }
        public virtual DbSet<Scheduler_Minutely_DTO> Scheduler_Minutely { get; set; }
        public virtual DbSet<Scheduler_Monthly_DTO> Scheduler_Monthly { get; set; }
        public virtual DbSet<Scheduler_Weekly_DTO> Scheduler_Weekly { get; set; }
        public virtual DbSet<Scheduler_Yearly_DTO> Scheduler_Yearly { get; set; }
        /// <summary>
        /// Scripts, their folders, group mappings, versions and timestamp mappings are separate
        /// entity types. Relating them means joining the sets or loading navigation properties
        /// explicitly.
        /// </summary>
        public virtual DbSet<Script_DTO> Script { get; set; }
        public virtual DbSet<Script_Folder_DTO> Script_Folder { get; set; }
        public virtual DbSet<Script_Folder_Group_Mapping_DTO> Script_Folder_Group_Mapping { get; set; }
        public virtual DbSet<Script_Group_Mapping_DTO> Script_Group_Mapping { get; set; }
        public virtual DbSet<Script_Version_DTO> Script_Version { get; set; }
        public virtual DbSet<Scripts_Timestamps_Mapping_DTO> Scripts_Timestamps_Mapping { get; set; }
        /// <summary>
        /// Service portal and web service entries each have their own group and user sets rather
        /// than sharing Group or WF_User.
        /// </summary>
        public virtual DbSet<Service_Portal_DTO> Service_Portal { get; set; }
        public virtual DbSet<Service_Portal_Feature_DTO> Service_Portal_Feature { get; set; }
        public virtual DbSet<Service_Portal_Group_DTO> Service_Portal_Group { get; set; }
        public virtual DbSet<Service_Portal_Setting_DTO> Service_Portal_Setting { get; set; }
        public virtual DbSet<Service_Portal_User_DTO> Service_Portal_User { get; set; }
        public virtual DbSet<Sessions_DTO> Sessions { get; set; }
        public virtual DbSet<Traffic_Log_DTO> Traffic_Log { get; set; }
        public virtual DbSet<Vote_DTO> Vote { get; set; }
        public virtual DbSet<Web_Service_DTO> Web_Service { get; set; }
        public virtual DbSet<Web_Service_Group_DTO> Web_Service_Group { get; set; }
        public virtual DbSet<Web_Service_User_DTO> Web_Service_User { get; set; }
        public virtual DbSet<WF_Checkout_DTO> WF_Checkout { get; set; }
        public virtual DbSet<WF_Display_Name_DTO> WF_Display_Name { get; set; }
        public virtual DbSet<WF_Group_DTO> WF_Group { get; set; }
        /// <summary>
        /// WF_Parameter is followed by eleven WF_Parameter_* sets. All eleven of their element
        /// types, but not WF_Parameter_DTO, are listed by name in GlobalsData.circularReferences.
        /// </summary>
        public virtual DbSet<WF_Parameter_DTO> WF_Parameter { get; set; }
        public virtual DbSet<WF_Parameter_AD_DataSource_DTO> WF_Parameter_AD_DataSource { get; set; }
        public virtual DbSet<WF_Parameter_Config_DTO> WF_Parameter_Config { get; set; }
        public virtual DbSet<WF_Parameter_Group_DTO> WF_Parameter_Group { get; set; }
        public virtual DbSet<WF_Parameter_Powershell_DTO> WF_Parameter_Powershell { get; set; }
        public virtual DbSet<WF_Parameter_SQL_DataSource_DTO> WF_Parameter_SQL_DataSource { get; set; }
        public virtual DbSet<WF_Parameter_SSH_DTO> WF_Parameter_SSH { get; set; }
        public virtual DbSet<WF_Parameter_TestValue_DTO> WF_Parameter_TestValue { get; set; }
        public virtual DbSet<WF_Parameter_Value_DTO> WF_Parameter_Value { get; set; }
        public virtual DbSet<WF_Parameter_VMPicker_DataSource_DTO> WF_Parameter_VMPicker_DataSource { get; set; }
        public virtual DbSet<WF_Parameter_VMwareHostPicker_DataSource_DTO> WF_Parameter_VMwareHostPicker_DataSource { get; set; }
        public virtual DbSet<WF_Parameter_WMI_DataSource_DTO> WF_Parameter_WMI_DataSource { get; set; }
        public virtual DbSet<WF_Schedule_DTO> WF_Schedule { get; set; }
        public virtual DbSet<WF_TestMode_DTO> WF_TestMode { get; set; }
        public virtual DbSet<WF_Timestamp_Active_Votes_DTO> WF_Timestamp_Active_Votes { get; set; }
        public virtual DbSet<WF_Tracking_Item_DTO> WF_Tracking_Item { get; set; }
        public virtual DbSet<WF_Tracking_Item_Value_DTO> WF_Tracking_Item_Value { get; set; }
        public virtual DbSet<WF_User_DTO> WF_User { get; set; }
        public virtual DbSet<WF_Version_DTO> WF_Version { get; set; }
        /// <summary>
        /// Several element types from here on, such as ApprovalLog, VirtualParametersLog,
        /// UserColorSettings, InstancesTable and PersistanceLogs, have no _DTO suffix. They are
        /// still mapped entity types queried the same way.
        /// </summary>
        public virtual DbSet<Activity_Approval_Role_DTO> Activity_Approval_Role { get; set; }
        public virtual DbSet<ApprovalLog> ApprovalLog { get; set; }
        public virtual DbSet<WF_Snippet_DTO> WF_Snippet { get; set; }
        public virtual DbSet<GV_Attribute_DTO> GV_Attribute { get; set; }
        public virtual DbSet<WF_Schedule_Processing_Queue_DTO> WF_Schedule_Processing_Queue { get; set; }
        public virtual DbSet<GV_Timestamp_Mapping_DTO> GV_Timestamp_Mapping { get; set; }
        public virtual DbSet<WF_Profile_DTO> WF_Profile { get; set; }
        public virtual DbSet<WfChangesHistoryLog_DTO> WfChangesHistoryLog { get; set; }
        public virtual DbSet<JavascriptVariable_DTO> JavascriptVariable { get; set; }
        public virtual DbSet<VirtualParametersLog> VirtualParametersLog { get; set; }
        public virtual DbSet<ScheduleParameters_DTO> ScheduleParameters { get; set; }
        /// <summary>
        /// Same element type as the WF_Version_DTO.WF_Timestamp collection, so timestamps can be
        /// queried here directly without first loading a version.
        /// </summary>
        public virtual DbSet<WF_Timestamp_DTO> WF_Timestamp { get; set; }
        public virtual DbSet<UserColorSettings> UserColorSettings { get; set; }
        public virtual DbSet<InstancesTable> InstancesTable { get; set; }
        public virtual DbSet<WF_Log_DTO> WF_Log { get; set; }
        public virtual DbSet<PersistanceLogs> PersistanceLogs { get; set; }
        /// <summary>
        /// Activity_Approval_Detail_DTO is a separate type from Approval_Detail_DTO and
        /// Activity_Approval_Vote_DTO. Each set maps only its own type despite the shared name
        /// stem.
        /// </summary>
        public virtual DbSet<Activity_Approval_Detail_DTO> Activity_Approval_Detail { get; set; }
    }
}

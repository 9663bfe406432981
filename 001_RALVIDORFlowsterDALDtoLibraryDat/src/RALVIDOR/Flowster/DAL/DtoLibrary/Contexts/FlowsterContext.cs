/*
 * An Entity Framework Core context that connects to one tenant's PostgreSQL database through
 * Npgsql and exposes that database's entity sets as DbSet properties. The tenant record passed to
 * the constructor is kept in a field. OnConfiguring later reads it to build the connection string,
 * choosing between SQL and integrated sign-in and between the default and an explicit port. The
 * stored password is decrypted only at that point. Every query and save made through the DbSet
 * properties then runs on that tenant connection, with the command timeout the constructor set.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Contexts
{
    public partial class FlowsterContext : DbContext
    {
        /// <summary>
        /// The tenant record that OnConfiguring turns into a connection string; it stays null when
        /// the context is built without one. The type is written in full because inside a DbContext
        /// the simple name Database binds to the inherited Database property. It could also clash
        /// with the imported DtoLibrary.Database namespace.
        /// </summary>
        private RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database _database;

        /// <summary>
        /// With no tenant record, OnConfiguring adds no provider or connection string of its own.
        /// The timeout is still set here.
        /// </summary>
        public FlowsterContext() : base()
        {
            // SetCommandTimeout takes seconds, so 240 lets a command run for four minutes before
            // Npgsql cancels it. The default Npgsql timeout would apply otherwise.
            this.Database.SetCommandTimeout(240);
        }
        /// <summary>
        /// Only a non-null tenant record is stored and gets the 240-second timeout. Passing null
        /// leaves the context in the same state as the parameterless constructor, but without the
        /// timeout call.
        /// </summary>
        public FlowsterContext(RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database database) : base()
        {
            if (database != null)
            {
                // This assignment must come before the next line. Reaching the Database facade's
                // relational services makes EF Core build its options, and that runs
                // OnConfiguring, which reads _database. Swapping the two lines would configure the
                // context with no connection.
                _database = database;
                // Same four-minute limit as the parameterless constructor, applied to every
                // command sent on this tenant connection.
                this.Database.SetCommandTimeout(240);
            }
        }

        /// <summary>
        /// The connection string is built from four fields of the tenant record: ServerName,
        /// SqlInstance used as the port, DbName, and SQLAuthUser with SqlAuthPassword. That gives
        /// four string shapes in all, two sign-in modes times two port choices. For example, user
        /// "app" and an empty instance give Host=db01;Database=flow;Integrated
        /// Security=False;Username=app;Password=&lt;decrypted&gt;. A decrypt failure is not caught
        /// here and surfaces from this method.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // This initial value is never handed to Npgsql. It is read only inside the non-null
            // branch, and every path through that branch overwrites it first.
            string connectionString = "";

            // Without a tenant record, UseNpgsql is skipped entirely, so this method adds no
            // provider to the options.
            if (_database != null)
            {
                // Config the connection string using SQL authentication
                if (!string.IsNullOrWhiteSpace(_database.SQLAuthUser))
                {
                    // A null or empty instance means the server's default port, so ServerName is
                    // used alone. Any other value is the port of the PostgreSQL server: ServerName
                    // "db01" with SqlInstance "5433" gives Host=db01;Port=5433.
                    if (string.IsNullOrEmpty(_database.SqlInstance))
                    {
                        // SQL sign-in is chosen only when SQLAuthUser has non-blank text; a null,
                        // empty or whitespace user falls through to integrated sign-in. The
                        // password is stored encrypted and decrypted with AES only here.
                        connectionString = $"Host={_database.ServerName};Database={_database.DbName};Integrated Security=False;Username={_database.SQLAuthUser};Password={Decrypt.WithAES(_database.SqlAuthPassword, Globals.GetString(Globals.lsb))}";
                    }
                    else
                    {
                        // Same string as above except for the port; keep the two in step when
                        // changing keywords.
                        connectionString = $"Host={_database.ServerName};Port={_database.SqlInstance};Database={_database.DbName};Integrated Security=False;Username={_database.SQLAuthUser};Password={Decrypt.WithAES(_database.SqlAuthPassword, Globals.GetString(Globals.lsb))}";
                    }
                }
                // Config the connection string using integrated (Kerberos/SSPI) authentication
                else
                {
                    // Integrated sign-in puts no user or password in the string. The server checks
                    // the identity of the running process, so that account needs access to the
                    // tenant database.
                    if (string.IsNullOrEmpty(_database.SqlInstance))
                    {
                        // The port rule matches the SQL sign-in branch: an empty instance means
                        // the server name alone.
                        connectionString = $"Host={_database.ServerName};Database={_database.DbName};Integrated Security=True";
                    }
                    else
                    {
                        // Must keep the same keywords as the default-port string above.
                        connectionString = $"Host={_database.ServerName};Port={_database.SqlInstance};Database={_database.DbName};Integrated Security=True";
                    }
                }
                // Start db context
                optionsBuilder.UseNpgsql(connectionString);
            }
            // Reached on both paths, whether or not a tenant connection was configured above.
            base.OnConfiguring(optionsBuilder);
        }

        /// <summary>
        /// Each DbSet exposes one entity type for LINQ queries, Add and Remove. Changes are sent to
        /// the tenant database on SaveChanges. The properties are virtual, so a derived or mocking
        /// type can override them. The type in angle brackets is the entity, and the property name
        /// is what callers use. The two usually match but not always.
        /// </summary>
        public virtual DbSet<ActionParameter> ActionParameter { get; set; }
        public virtual DbSet<ActivityApprovalDetail> ActivityApprovalDetail { get; set; }
        public virtual DbSet<ActivityApprovalRole> ActivityApprovalRole { get; set; }
        public virtual DbSet<ActivityApprovalVote> ActivityApprovalVote { get; set; }
        public virtual DbSet<AdDomains> AdDomains { get; set; }
        public virtual DbSet<Agent> Agent { get; set; }
        public virtual DbSet<AgentSetting> AgentSetting { get; set; }
        public virtual DbSet<ApprovalDetail> ApprovalDetail { get; set; }
        public virtual DbSet<ApprovalLog> ApprovalLog { get; set; }
        public virtual DbSet<ApprovalMapping> ApprovalMapping { get; set; }
        public virtual DbSet<AppSetting> AppSetting { get; set; }
        public virtual DbSet<AuthProvider> AuthProvider { get; set; }
        public virtual DbSet<CachedChecks> CachedChecks { get; set; }
        public virtual DbSet<Category> Category { get; set; }
        /// <summary>
        /// Queried like any other set. The entity type and property share the name LoggingView.
        /// </summary>
        public virtual DbSet<LoggingView> LoggingView { get; set; }
        public virtual DbSet<Components> Components { get; set; }
        public virtual DbSet<CustomControlType> CustomControlType { get; set; }
        public virtual DbSet<CustomUser> CustomUser { get; set; }
        public virtual DbSet<DataSourceType> DataSourceType { get; set; }
        public virtual DbSet<DesignerCheckout> DesignerCheckout { get; set; }
        public virtual DbSet<EmailToken> EmailToken { get; set; }
        /// <summary>
        /// The property name drops the System prefix of its entity type. Code reaches
        /// SystemDefinitionIdentityTable rows through DefinitionIdentityTable. The same pattern
        /// holds for IdentityOwnerTable, InstancesTable, KeysTable and the other System*Table sets
        /// below.
        /// </summary>
        public virtual DbSet<SystemDefinitionIdentityTable> DefinitionIdentityTable { get; set; }
        public virtual DbSet<Group> Group { get; set; }
        public virtual DbSet<GroupChild> GroupChild { get; set; }
        public virtual DbSet<GroupChildMapping> GroupChildMapping { get; set; }
        public virtual DbSet<GroupChildType> GroupChildType { get; set; }
        public virtual DbSet<EventListenerType> EventListenerType { get; set; }
        public virtual DbSet<EventAuthentication> EventAuthentication { get; set; }
        public virtual DbSet<Events> Events { get; set; }
        public virtual DbSet<EventGeneralSettings> EventGeneralSettings { get; set; }
        public virtual DbSet<EventLogs> EventLogs { get; set; }
        public virtual DbSet<GvAttribute> GvAttribute { get; set; }
        public virtual DbSet<GvFolder> GvFolder { get; set; }
        public virtual DbSet<GvFolderGroupMapping> GvFolderGroupMapping { get; set; }
        public virtual DbSet<GvGroupMapping> GvGroupMapping { get; set; }
        public virtual DbSet<GvTimestampMapping> GvTimestampMapping { get; set; }
        public virtual DbSet<GvAttributeTimestampMapping> GvAttributeTimestampMapping { get; set; }
        public virtual DbSet<GvVariable> GvVariable { get; set; }
        public virtual DbSet<SystemIdentityOwnerTable> IdentityOwnerTable { get; set; }
        public virtual DbSet<SystemInstanceMetadataChangesTable> InstanceMetadataChangesTable { get; set; }
        public virtual DbSet<SystemInstancePromotedPropertiesTable> InstancePromotedPropertiesTable { get; set; }
        public virtual DbSet<SystemInstancesTable> InstancesTable { get; set; }
        public virtual DbSet<JavascriptVariable> JavascriptVariable { get; set; }
        /// <summary>
        /// KeysTable maps SystemKeysTable, following the System-prefix pattern.
        /// </summary>
        public virtual DbSet<SystemKeysTable> KeysTable { get; set; }
        public virtual DbSet<SystemLockOwnersTable> LockOwnersTable { get; set; }
        public virtual DbSet<Log> Log { get; set; }
        public virtual DbSet<Permission> Permission { get; set; }
        public virtual DbSet<PermissionCategoryMapping> PermissionCategoryMapping { get; set; }
        public virtual DbSet<PersistanceLogs> PersistanceLogs { get; set; }
        public virtual DbSet<Role> Role { get; set; }
        public virtual DbSet<RoleGroup> RoleGroup { get; set; }
        public virtual DbSet<RoleMapping> RoleMapping { get; set; }
        public virtual DbSet<RoleUser> RoleUser { get; set; }
        public virtual DbSet<SystemRunnableInstancesTable> RunnableInstancesTable { get; set; }
        public virtual DbSet<RuntimeBinding> RuntimeBinding { get; set; }
        public virtual DbSet<RuntimeGroup> RuntimeGroup { get; set; }
        public virtual DbSet<RuntimeGroupSecurityGroupMapping> RuntimeGroupSecurityGroupMapping { get; set; }
        public virtual DbSet<RuntimeType> RuntimeType { get; set; }
        public virtual DbSet<ScheduleParameters> ScheduleParameters { get; set; }
        public virtual DbSet<SchedulerDaily> SchedulerDaily { get; set; }
        public virtual DbSet<SchedulerHourly> SchedulerHourly { get; set; }
        public virtual DbSet<SchedulerMinutely> SchedulerMinutely { get; set; }
        public virtual DbSet<SchedulerMonthly> SchedulerMonthly { get; set; }
        public virtual DbSet<SchedulerWeekly> SchedulerWeekly { get; set; }
        public virtual DbSet<SchedulerYearly> SchedulerYearly { get; set; }
        public virtual DbSet<Script> Script { get; set; }
        public virtual DbSet<ScriptFolder> ScriptFolder { get; set; }
        public virtual DbSet<ScriptFolderGroupMapping> ScriptFolderGroupMapping { get; set; }
        public virtual DbSet<ScriptGroupMapping> ScriptGroupMapping { get; set; }
        public virtual DbSet<ScriptsTimestampsMapping> ScriptsTimestampsMapping { get; set; }
        public virtual DbSet<ScriptVersion> ScriptVersion { get; set; }
        /// <summary>
        /// Unlike the System*Table sets, ServiceDeploymentsTable keeps the same name for its type
        /// and property.
        /// </summary>
        public virtual DbSet<ServiceDeploymentsTable> ServiceDeploymentsTable { get; set; }
        public virtual DbSet<ServicePortal> ServicePortal { get; set; }
        public virtual DbSet<ServicePortalFeature> ServicePortalFeature { get; set; }
        public virtual DbSet<ServicePortalGroup> ServicePortalGroup { get; set; }
        public virtual DbSet<ServicePortalSetting> ServicePortalSetting { get; set; }
        public virtual DbSet<ServicePortalUser> ServicePortalUser { get; set; }
        public virtual DbSet<Sessions> Sessions { get; set; }
        /// <summary>
        /// The property name again drops the System prefix of
        /// SystemSqlWorkflowInstanceStoreVersionTable.
        /// </summary>
        public virtual DbSet<SystemSqlWorkflowInstanceStoreVersionTable> SqlWorkflowInstanceStoreVersionTable { get; set; }
        public virtual DbSet<TrafficLog> TrafficLog { get; set; }
        public virtual DbSet<UserColorSettings> UserColorSettings { get; set; }
        public virtual DbSet<UserDataTableConfiguration> UserDataTableConfiguration { get; set; }
        public virtual DbSet<UserSettings> UserSettings { get; set; }
        public virtual DbSet<VirtualParametersLog> VirtualParametersLog { get; set; }
        public virtual DbSet<Vote> Vote { get; set; }
        public virtual DbSet<WebService> WebService { get; set; }
        public virtual DbSet<WebServiceGroup> WebServiceGroup { get; set; }
        public virtual DbSet<WebServiceUser> WebServiceUser { get; set; }
        public virtual DbSet<WfChangesHistoryLog> WfChangesHistoryLog { get; set; }
        public virtual DbSet<WfCheckout> WfCheckout { get; set; }
        public virtual DbSet<WfDisplayName> WfDisplayName { get; set; }
        public virtual DbSet<WfGroup> WfGroup { get; set; }
        public virtual DbSet<WfLog> WfLog { get; set; }
        public virtual DbSet<WfParameter> WfParameter { get; set; }
        public virtual DbSet<WfParameterAdDataSource> WfParameterAdDataSource { get; set; }
        public virtual DbSet<WfParameterConfig> WfParameterConfig { get; set; }
        public virtual DbSet<WfParameterGroup> WfParameterGroup { get; set; }
        public virtual DbSet<WfParameterPowershell> WfParameterPowershell { get; set; }
        public virtual DbSet<WfParameterSqlDataSource> WfParameterSqlDataSource { get; set; }
        public virtual DbSet<WfParameterSsh> WfParameterSsh { get; set; }
        public virtual DbSet<WfParameterTestValue> WfParameterTestValue { get; set; }
        public virtual DbSet<WfParameterValue> WfParameterValue { get; set; }
        public virtual DbSet<WfParameterVmpickerDataSource> WfParameterVmpickerDataSource { get; set; }
        public virtual DbSet<WfParameterVmwareHostPickerDataSource> WfParameterVmwareHostPickerDataSource { get; set; }
        public virtual DbSet<WfParameterWmiDataSource> WfParameterWmiDataSource { get; set; }
        public virtual DbSet<WfParameterJavaScriptDataSource> WfParameterJavaScriptDataSource { get; set; }
        public virtual DbSet<WfParameterPythonDataSource> WfParameterPythonDataSource { get; set; }
        public virtual DbSet<WfProfile> WfProfile { get; set; }
        public virtual DbSet<WfSchedule> WfSchedule { get; set; }
        public virtual DbSet<WfScheduleProcessingQueue> WfScheduleProcessingQueue { get; set; }
        public virtual DbSet<WfSnippet> WfSnippet { get; set; }
        public virtual DbSet<WfTestMode> WfTestMode { get; set; }
        public virtual DbSet<WfTimestamp> WfTimestamp { get; set; }
        public virtual DbSet<WfTimestampActiveVotes> WfTimestampActiveVotes { get; set; }
        public virtual DbSet<WfTrackingItem> WfTrackingItem { get; set; }
        public virtual DbSet<WfTrackingItemValue> WfTrackingItemValue { get; set; }
        public virtual DbSet<WfUser> WfUser { get; set; }
        public virtual DbSet<WfVersion> WfVersion { get; set; }
        /// <summary>
        /// The sets after this point follow the same pattern: one virtual DbSet per entity type,
        /// with names as callers must spell them.
        /// </summary>
        public virtual DbSet<PendingWorkflows> PendingWorkflows { get; set; }

        // Flowster 5

        public virtual DbSet<GvDatasourceMapping> GvDatasourceMapping { get; set; }
        /// <summary>
        /// The property spells Datasource with a lower-case s, while its type
        /// GvAttributeDataSourceMapping uses DataSource. Callers must use the property's spelling.
        /// </summary>
        public virtual DbSet<GvAttributeDataSourceMapping> GvAttributeDatasourceMapping { get; set; }
        public virtual DbSet<FlowsterInstance> FlowsterInstance { get; set; }
        public virtual DbSet<InstanceFolder> InstanceFolder { get; set; }
        public virtual DbSet<InstanceFolderMapping> InstanceFolderMapping { get; set; }
        public virtual DbSet<Dashboard> Dashboard { get; set; }
        public virtual DbSet<DashboardDashboardGadgetMapping> DashboardDashboardGadgetMapping { get; set; }
        public virtual DbSet<DashboardGadget> DashboardGadget { get; set; }
        public virtual DbSet<DashboardGroupChildMapping> DashboardGroupChildMapping { get; set; }
        public virtual DbSet<DashboardUsersDefault> DashboardUsersDefault { get; set; }
        public virtual DbSet<DashboardGadgetConfiguration> DashboardGadgetConfiguration { get; set; }
        public virtual DbSet<CertificateStore> CertificateStore { get; set; }
        /// <summary>
        /// The property name is plural while the entity type OptionConfiguration is singular. The
        /// same holds for OptionConfigurationUsersGroups over OptionConfigurationUserGroup.
        /// </summary>
        public virtual DbSet<OptionConfiguration> OptionConfigurations { get; set; }
        /// <summary>
        /// Besides being plural, the property says UsersGroups while its type says UserGroup.
        /// </summary>
        public virtual DbSet<OptionConfigurationUserGroup> OptionConfigurationUsersGroups { get; set; }
        public virtual DbSet<WorkflowState> WorkflowState { get; set; }
        /// <summary>
        /// The five HistoryViewPermission sets are separate entity types. The property names match
        /// their types exactly.
        /// </summary>
        public virtual DbSet<HistoryViewPermission> HistoryViewPermission { get; set; }
        public virtual DbSet<HistoryViewPermissionMapping> HistoryViewPermissionMapping { get; set; }
        public virtual DbSet<HistoryViewPermissionOwnership> HistoryViewPermissionOwnership { get; set; }
        public virtual DbSet<HistoryViewPermissionWorkflow> HistoryViewPermissionWorkflow { get; set; }
        public virtual DbSet<HistoryViewPermissionCategory> HistoryViewPermissionCategory { get; set; }

        // Language

        public virtual DbSet<Language> Languages { get; set; }
        public virtual DbSet<UserLanguage> UserLanguages { get; set; }
        public virtual DbSet<CategoryTranslation> CategoryTranslations { get; set; }
        public virtual DbSet<WfDisplayNameTranslation> WfDisplayNameTranslations { get; set; }
        public virtual DbSet<WfTimestampTranslation> WfTimestampTranslations { get; set; }
        public virtual DbSet<WfParameterGroupTranslation> WfParameterGroupTranslations { get; set; }
        public virtual DbSet<WfParameterTranslation> WfParameterTranslations { get; set; }
        /// <summary>
        /// This is the last of the translation sets. Its property pluralises
        /// WfParameterConfigTranslation.
        /// </summary>
        public virtual DbSet<WfParameterConfigTranslation> WfParameterConfigTranslations { get; set; }

        // Custom layout
        public virtual DbSet<CustomTheme> CustomTheme { get; set; }
        /// <summary>
        /// The entity type is written in full, so this property binds to the ScheduleLog type in
        /// the DtoLibrary.Database namespace whatever other imports are added.
        /// </summary>
        public virtual DbSet<RALVIDOR.Flowster.DAL.DtoLibrary.Database.ScheduleLog> ScheduleLog { get; set; }
    }
}

using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Contexts
{
    /// <summary>
    /// Model of the tenant database: table and column names, keys and relations as the tenant
    /// migrations of the installer (FsTenantInit and the later ones) create them. Column types
    /// are left to the provider.
    /// </summary>
    public partial class FlowsterContext
    {
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            BuildModel(modelBuilder);
        }

        /// <summary>
        /// Shared with the installer's tenant context and its model snapshot.
        /// </summary>
        public static void BuildModel(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ActionParameter>(entity =>
            {
                entity.ToTable("Action_Parameter");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdApprovalDetail).HasColumnName("ID_ApprovalDetail");
                entity.Property(e => e.NameValueBinary).IsRequired();
            });

            modelBuilder.Entity<ActivityApprovalDetail>(entity =>
            {
                entity.ToTable("Activity_Approval_Detail");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdActivityApprovalRole).HasColumnName("ID_ActivityApprovalRole");
                entity.Property(e => e.IdGroupChildSubmittedBy).HasColumnName("ID_Group_Child_SubmittedBy");
                entity.Property(e => e.IdRole).HasColumnName("ID_Role");
                entity.Property(e => e.NotifyUser).HasMaxLength(50);
                entity.Property(e => e.Status).IsRequired().HasMaxLength(100);
                entity.Property(e => e.SubmitterEmail).IsRequired().HasMaxLength(100);
                entity.Property(e => e.WfGuid).HasColumnName("WF_Guid").IsRequired();
            });

            modelBuilder.Entity<ActivityApprovalRole>(entity =>
            {
                entity.ToTable("Activity_Approval_Role");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Users).IsRequired();
            });

            modelBuilder.Entity<ActivityApprovalVote>(entity =>
            {
                entity.ToTable("Activity_Approval_Vote");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdActivityApprovalDetail).HasColumnName("ID_Activity_Approval_Detail");
                entity.Property(e => e.IdGroupChild).HasColumnName("ID_Group_Child");
                entity.Property(e => e.Timestamp).HasColumnType("date");
                entity.Property(e => e.Voted).IsRequired().HasMaxLength(10);
            });

            modelBuilder.Entity<AdDomains>(entity =>
            {
                entity.ToTable("AD_Domains");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Ldap).HasColumnName("LDAP").IsRequired();
                entity.Property(e => e.Name).IsRequired();
                entity.Property(e => e.Password).IsRequired();
                entity.Property(e => e.UseSsl).HasColumnName("UseSSL");
                entity.Property(e => e.Username).IsRequired();
            });

            modelBuilder.Entity<Agent>(entity =>
            {
                entity.ToTable("Agent");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Description).IsRequired();
                entity.Property(e => e.Hash).IsRequired().HasMaxLength(100);
                entity.Property(e => e.IdServicePortal).HasColumnName("ID_Service_Portal");
                entity.Property(e => e.Name).IsRequired();
                entity.HasOne(d => d.ServicePortal).WithMany(p => p.Agent).HasForeignKey(d => d.IdServicePortal).HasConstraintName("FK_Agent_Client_App").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<AgentSetting>(entity =>
            {
                entity.ToTable("Agent_Setting");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdAgent).HasColumnName("ID_Agent");
                entity.Property(e => e.Name).IsRequired();
                entity.Property(e => e.Value).IsRequired();
                entity.HasOne(d => d.Agent).WithMany(p => p.AgentSetting).HasForeignKey(d => d.IdAgent).HasConstraintName("FK_Agent_Setting_Agent").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<ApprovalDetail>(entity =>
            {
                entity.ToTable("Approval_Detail");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Comments).IsRequired();
                entity.Property(e => e.IdGroupChildSubmittedBy).HasColumnName("ID_Group_Child_SubmittedBy");
                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");
                entity.Property(e => e.Status).IsRequired().HasMaxLength(100);
                entity.Property(e => e.SubmitterEmail).IsRequired().HasMaxLength(100);
                entity.HasOne(d => d.ApprovalMapping).WithMany(p => p.ApprovalDetail).HasForeignKey(d => d.IdWfTimestamp).HasConstraintName("FK_Approval_Detail_WF_Timestamp").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ApprovalLog>(entity =>
            {
                entity.ToTable("ApprovalLog");
                entity.Property(e => e.Status).IsRequired().HasMaxLength(50);
                entity.Property(e => e.WfexecutionGuid).HasColumnName("WFExecutionGUID");
            });

            modelBuilder.Entity<ApprovalMapping>(entity =>
            {
                entity.ToTable("Approval_Mapping");
                entity.HasKey(e => e.IdWfTimestampAction);
                entity.Property(e => e.IdWfTimestampAction).HasColumnName("ID_WF_Timestamp_Action").ValueGeneratedNever();
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdWfTimestampApproval).HasColumnName("ID_WF_Timestamp_Approval");
                entity.HasOne(d => d.WfTimestampAction).WithOne(p => p.ApprovalMapping).HasForeignKey<ApprovalMapping>(d => d.IdWfTimestampAction).HasConstraintName("FK_Approval_Mapping_WF_Timestamp").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.WfTimestampApproval).WithMany(p => p.ApprovalMappings).HasForeignKey(d => d.IdWfTimestampApproval).HasConstraintName("FK_Approval_Mapping_WF_Timestamp1").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<AppSetting>(entity =>
            {
                entity.ToTable("App_Setting");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Name).IsRequired().HasMaxLength(100);
                entity.Property(e => e.Value).IsRequired();
            });

            modelBuilder.Entity<AuthProvider>(entity =>
            {
                entity.ToTable("AuthProviders");
                entity.Property(e => e.ProviderType).HasConversion<string>();
                entity.Property(e => e.Name).IsRequired().HasMaxLength(255);
            });

            modelBuilder.Entity<CachedChecks>(entity =>
            {
                entity.ToTable("CachedChecks");
                entity.Property(e => e.UserId).HasColumnName("UserID");
            });

            modelBuilder.Entity<Category>(entity =>
            {
                entity.ToTable("Category");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Name).IsRequired();
                entity.Property(e => e.ParentId).HasColumnName("ParentID");
            });

            modelBuilder.Entity<LoggingView>(entity =>
            {
                entity.ToTable("LoggingView");
            });

            modelBuilder.Entity<Components>(entity =>
            {
                entity.ToTable("Components");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Guid).HasColumnName("GUID");
            });

            modelBuilder.Entity<CustomControlType>(entity =>
            {
                entity.ToTable("Custom_Control_Type");
                entity.Property(e => e.Id).HasColumnName("ID").ValueGeneratedNever();
                entity.Property(e => e.Name).IsRequired().HasMaxLength(100);
            });

            modelBuilder.Entity<CustomUser>(entity =>
            {
                entity.ToTable("CustomUser");
            });

            modelBuilder.Entity<DataSourceType>(entity =>
            {
                entity.ToTable("DataSource_Type");
                entity.Property(e => e.Id).HasColumnName("ID").ValueGeneratedNever();
                entity.Property(e => e.Description).IsRequired().HasMaxLength(50);
            });

            modelBuilder.Entity<DesignerCheckout>(entity =>
            {
                entity.ToTable("DesignerCheckout");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Guid).HasColumnName("GUID").IsRequired();
                entity.Property(e => e.CreatedAt).HasColumnType("date");
            });

            modelBuilder.Entity<EmailToken>(entity =>
            {
                entity.ToTable("EmailToken");
                entity.Property(e => e.Domain).IsRequired();
                entity.Property(e => e.GroupChildIdentifier).IsRequired();
                entity.Property(e => e.Token).IsRequired();
            });

            modelBuilder.Entity<SystemDefinitionIdentityTable>(entity =>
            {
                entity.ToTable("DefinitionIdentityTable", "System.Activities.DurableInstancing");
                entity.HasKey(e => e.SurrogateIdentityId);
            });

            modelBuilder.Entity<Group>(entity =>
            {
                entity.ToTable("Group");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Name).IsRequired();
                entity.Property(e => e.ParentId).HasColumnName("ParentID");
                entity.Property(e => e.Type).HasMaxLength(50);
            });

            modelBuilder.Entity<GroupChild>(entity =>
            {
                entity.ToTable("Group_Child");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.DisplayName).HasColumnName("Display_Name").HasMaxLength(100);
                entity.Property(e => e.Domain).HasMaxLength(500);
                entity.Property(e => e.IdGroupChildType).HasColumnName("ID_Group_Child_Type");
                entity.Property(e => e.Identifier).IsRequired().HasMaxLength(500);
                entity.Property(e => e.IdCustomUser).HasColumnName("ID_CustomUser");
                entity.HasOne(d => d.GroupChildType).WithMany(p => p.GroupChild).HasForeignKey(d => d.IdGroupChildType).HasConstraintName("FK_Group_Child_Group_Child_Type");
            });

            modelBuilder.Entity<GroupChildMapping>(entity =>
            {
                entity.ToTable("Group_Child_Mapping");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdGroup).HasColumnName("ID_Group");
                entity.Property(e => e.IdGroupChild).HasColumnName("ID_Group_Child");
                entity.HasOne(d => d.Group).WithMany(p => p.GroupChildMapping).HasForeignKey(d => d.IdGroup).HasConstraintName("FK_Group_Child_Mapping_Group").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.GroupChild).WithMany(p => p.GroupChildMapping).HasForeignKey(d => d.IdGroupChild).HasConstraintName("FK_Group_Child_Mapping_Group_Child").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<GroupChildType>(entity =>
            {
                entity.ToTable("Group_Child_Type");
                entity.Property(e => e.Id).HasColumnName("ID").ValueGeneratedNever();
                entity.Property(e => e.Type).IsRequired();
            });

            modelBuilder.Entity<EventListenerType>(entity =>
            {
                entity.ToTable("Event_Listener_Type");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Name).IsRequired();
            });

            modelBuilder.Entity<EventAuthentication>(entity =>
            {
                entity.ToTable("Event_Authentication");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Name).IsRequired();
            });

            modelBuilder.Entity<Events>(entity =>
            {
                entity.ToTable("Events");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Name).IsRequired();
                // Description and Endpoint_URL belong to the first listener model; the eventing
                // service (011) writes listeners without them (ID_WF, Type_Config, Guid, State).
                entity.Property(e => e.IdAuthentication).HasColumnName("ID_Authentication");
                entity.Property(e => e.IdEventType).HasColumnName("ID_EventType");
                entity.Property(e => e.IdentityProvider).HasColumnName("Identity_Provider");
                entity.Property(e => e.EndpointUrl).HasColumnName("Endpoint_URL");
                entity.Property(e => e.IdWF).HasColumnName("ID_WF");
                entity.Property(e => e.TypeConfig).HasColumnName("Type_Config");
                entity.Property(e => e.guid).HasColumnName("Guid");
                entity.HasOne(d => d.EventAuthentication).WithMany().HasForeignKey(d => d.IdAuthentication).HasConstraintName("FK_Events_Events_EventAuthentication").OnDelete(DeleteBehavior.Cascade);
                entity.HasOne(d => d.EventListenerType).WithMany().HasForeignKey(d => d.IdEventType).HasConstraintName("FK_Events_Events_EventType").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<EventGeneralSettings>(entity =>
            {
                entity.ToTable("Event_General_Settings");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.TeamId).HasColumnName("Team_ID");
                entity.Property(e => e.ServiceToken).HasColumnName("Service_Token");
            });

            modelBuilder.Entity<EventLogs>(entity =>
            {
                entity.ToTable("Event_Logs");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdEvent).HasColumnName("ID_Event");
                // The eventing service (011) logs a call as Timestamp, Status, Request_Information
                // and Response, without the first model's UpdatedBy and Data_Body.
                entity.Property(e => e.DataBody).HasColumnName("Data_Body");
                entity.Property(e => e.ResponseHttpCode).HasColumnName("Response_HTTP_Code");
                entity.Property(e => e.RequestInformation).HasColumnName("Request_Information");
                entity.HasOne<Events>().WithMany().HasForeignKey(d => d.IdEvent).HasConstraintName("FK_Events_EventLogs_Events").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<GvAttribute>(entity =>
            {
                entity.ToTable("GV_Attribute");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdGvVariable).HasColumnName("ID_GV_Variable");
                entity.Property(e => e.Name).IsRequired();
                entity.HasOne(d => d.GvVariable).WithMany(p => p.GvAttribute).HasForeignKey(d => d.IdGvVariable).HasConstraintName("FK_GV_Attribute_GV_Variable").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<GvFolder>(entity =>
            {
                entity.ToTable("GV_Folder");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Description).IsRequired();
                entity.Property(e => e.Name).IsRequired();
            });

            modelBuilder.Entity<GvFolderGroupMapping>(entity =>
            {
                entity.ToTable("GV_Folder_Group_Mapping");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdFolder).HasColumnName("ID_Folder");
                entity.Property(e => e.IdGrp).HasColumnName("ID_GRP");
                entity.HasOne(d => d.GvFolder).WithMany(p => p.GvFolderGroupMapping).HasForeignKey(d => d.IdFolder).HasConstraintName("FK_GV_Folder_Group_Mapping_GV_Folder").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<GvGroupMapping>(entity =>
            {
                entity.ToTable("GV_Group_Mapping");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdGrp).HasColumnName("ID_GRP");
                entity.Property(e => e.IdGv).HasColumnName("ID_GV");
                entity.HasOne(d => d.GvVariable).WithMany(p => p.GvGroupMapping).HasForeignKey(d => d.IdGv).HasConstraintName("FK_GV_Group_Mapping_GV_Group_Mapping").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<GvTimestampMapping>(entity =>
            {
                entity.ToTable("GV_Timestamp_Mapping");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdGlobalVariable).HasColumnName("ID_GlobalVariable");
                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");
                entity.HasOne(d => d.GlobalVariable).WithMany(p => p.GvTimestampMapping).HasForeignKey(d => d.IdGlobalVariable).HasConstraintName("FK_GV_Timestamp_Mapping_GV_Variable").OnDelete(DeleteBehavior.Cascade);
                entity.HasOne(d => d.WfTimestamp).WithMany(p => p.GvTimestampMapping).HasForeignKey(d => d.IdWfTimestamp).HasConstraintName("FK_GV_Timestamp_Mapping_WF_Timestamp").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<GvAttributeTimestampMapping>(entity =>
            {
                entity.ToTable("GVAttributeTimestampMapping");
                entity.HasOne(d => d.Attribute).WithMany().HasForeignKey(d => d.AttributeId).HasConstraintName("FK_GVAttributeTimestampMapping_GV_Attribute").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.Timestamp).WithMany(p => p.GvAttributeTimestampMapping).HasForeignKey(d => d.TimestampId).HasConstraintName("FK_GVAttributeTimestampMapping_GVAttributeTimestampMapping").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne<GvVariable>().WithMany().HasForeignKey(d => d.VariableId).HasConstraintName("FK_GVAttributeTimestampMapping_GV_Variable").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<GvVariable>(entity =>
            {
                entity.ToTable("GV_Variable");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.FolderName).IsRequired();
                entity.Property(e => e.Name).IsRequired();
            });

            modelBuilder.Entity<SystemIdentityOwnerTable>(entity =>
            {
                entity.ToTable("IdentityOwnerTable", "System.Activities.DurableInstancing");
                entity.HasKey(e => new { e.SurrogateLockOwnerId, e.SurrogateIdentityId });
            });

            modelBuilder.Entity<SystemInstanceMetadataChangesTable>(entity =>
            {
                entity.ToTable("InstanceMetadataChangesTable", "System.Activities.DurableInstancing");
                entity.HasKey(e => new { e.SurrogateInstanceId, e.ChangeTime });
                entity.Property(e => e.Change).IsRequired();
            });

            modelBuilder.Entity<SystemInstancePromotedPropertiesTable>(entity =>
            {
                entity.ToTable("InstancePromotedPropertiesTable", "System.Activities.DurableInstancing");
                entity.HasKey(e => new { e.SurrogateInstanceId, e.PromotionName });
                entity.Property(e => e.PromotionName).HasMaxLength(450);
                // The sql_variant slots (object) have no PostgreSQL counterpart: they are stored as text.
                foreach (var slot in typeof(SystemInstancePromotedPropertiesTable).GetProperties().Where(p => p.PropertyType == typeof(object)))
                    entity.Property(slot.Name).HasConversion(new ValueConverter<object, string>(v => v == null ? null : v.ToString(), v => v));
            });

            modelBuilder.Entity<SystemInstancesTable>(entity =>
            {
                entity.ToTable("InstancesTable", "System.Activities.DurableInstancing");
                entity.HasKey(e => e.SurrogateInstanceId);
                entity.Property(e => e.ExecutionStatus).HasMaxLength(450);
                entity.Property(e => e.LastMachineRunOn).HasMaxLength(450);
            });

            modelBuilder.Entity<JavascriptVariable>(entity =>
            {
                entity.ToTable("JavascriptVariable");
                entity.Property(e => e.IdTimestamp).HasColumnName("Id_Timestamp");
                entity.Property(e => e.Name).IsRequired();
            });

            modelBuilder.Entity<SystemKeysTable>(entity =>
            {
                entity.ToTable("KeysTable", "System.Activities.DurableInstancing");
            });

            modelBuilder.Entity<SystemLockOwnersTable>(entity =>
            {
                entity.ToTable("LockOwnersTable", "System.Activities.DurableInstancing");
                entity.HasKey(e => e.SurrogateLockOwnerId);
                entity.Property(e => e.MachineName).IsRequired().HasMaxLength(128);
            });

            modelBuilder.Entity<Log>(entity =>
            {
                entity.ToTable("Log");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.ApplicationHash).IsRequired();
                entity.Property(e => e.Message).IsRequired();
                entity.Property(e => e.Type).IsRequired().HasMaxLength(50);
                entity.Property(e => e.Username).IsRequired();
            });

            modelBuilder.Entity<Permission>(entity =>
            {
                entity.ToTable("Permission");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdGroup).HasColumnName("ID_Group").IsRequired();
                entity.Property(e => e.Name).IsRequired();
                entity.Property(e => e.SerializedPermission).HasColumnName("Serialized_Permission").IsRequired();
            });

            modelBuilder.Entity<PermissionCategoryMapping>(entity =>
            {
                entity.ToTable("Permission_Category_Mapping");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdCategory).HasColumnName("ID_Category");
                entity.Property(e => e.IdPermission).HasColumnName("ID_Permission");
            });

            modelBuilder.Entity<PersistanceLogs>(entity =>
            {
                entity.ToTable("PersistanceLogs");
                entity.Property(e => e.WorkflowGuid).HasColumnName("WorkflowGUID").IsRequired();
            });

            modelBuilder.Entity<Role>(entity =>
            {
                entity.ToTable("Role");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Name).IsRequired();
            });

            modelBuilder.Entity<RoleGroup>(entity =>
            {
                entity.ToTable("Role_Group");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdGroup).HasColumnName("ID_Group");
                entity.Property(e => e.IdRole).HasColumnName("ID_Role");
                entity.HasOne(d => d.Group).WithMany(p => p.RoleGroup).HasForeignKey(d => d.IdGroup).HasConstraintName("FK_Role_Group_Group").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.Role).WithMany(p => p.RoleGroup).HasForeignKey(d => d.IdRole).HasConstraintName("FK_Role_Group_Role").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<RoleMapping>(entity =>
            {
                entity.ToTable("Role_Mapping");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdRole).HasColumnName("ID_Role");
                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");
                entity.HasOne(d => d.Role).WithMany(p => p.RoleMapping).HasForeignKey(d => d.IdRole).HasConstraintName("FK_Role_Mapping_Role").OnDelete(DeleteBehavior.Cascade);
                entity.HasOne(d => d.WfTimestamp).WithMany(p => p.RoleMapping).HasForeignKey(d => d.IdWfTimestamp).HasConstraintName("FK_Role_Mapping_WF_Timestamp").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<RoleUser>(entity =>
            {
                entity.ToTable("Role_User");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdGroupChild).HasColumnName("ID_Group_Child");
                entity.Property(e => e.IdRole).HasColumnName("ID_Role");
                entity.HasOne(d => d.GroupChild).WithMany(p => p.RoleUser).HasForeignKey(d => d.IdGroupChild).HasConstraintName("FK_Role_User_Group_Child").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.Role).WithMany(p => p.RoleUser).HasForeignKey(d => d.IdRole).HasConstraintName("FK_Role_User_Role").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<SystemRunnableInstancesTable>(entity =>
            {
                entity.ToTable("RunnableInstancesTable", "System.Activities.DurableInstancing");
                entity.HasKey(e => e.SurrogateInstanceId);
                entity.Property(e => e.SurrogateInstanceId).ValueGeneratedNever();
            });

            modelBuilder.Entity<RuntimeBinding>(entity =>
            {
                entity.ToTable("Runtime_Binding");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Endpoint).IsRequired();
                entity.Property(e => e.IdRuntimeGroup).HasColumnName("ID_Runtime_Group");
                entity.Property(e => e.IdRuntimeType).HasColumnName("ID_Runtime_Type");
                entity.HasOne(d => d.RuntimeGroup).WithMany(p => p.RuntimeBinding).HasForeignKey(d => d.IdRuntimeGroup).HasConstraintName("FK_Runtime_Binding_Runtime_Group").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.RuntimeType).WithMany(p => p.RuntimeBinding).HasForeignKey(d => d.IdRuntimeType).HasConstraintName("FK_Runtime_Binding_Runtime_Type").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<RuntimeGroup>(entity =>
            {
                entity.ToTable("Runtime_Group");
                entity.Property(e => e.Id).HasColumnName("ID");
            });

            modelBuilder.Entity<RuntimeGroupSecurityGroupMapping>(entity =>
            {
                entity.ToTable("Runtime_Group_Security_Group_Mapping");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdRuntimeGroup).HasColumnName("ID_RuntimeGroup");
                entity.Property(e => e.IdSecurityGroup).HasColumnName("ID_SecurityGroup");
                entity.HasOne(d => d.RuntimeGroup).WithMany(p => p.RuntimeGroupSecurityGroupMapping).HasForeignKey(d => d.IdRuntimeGroup).HasConstraintName("FK_Runtime_Group_Security_Group_Mapping_Runtime_Group").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.SecurityGroup).WithMany(p => p.RuntimeGroupSecurityGroupMapping).HasForeignKey(d => d.IdSecurityGroup).HasConstraintName("FK_Runtime_Group_Security_Group_Mapping_Group").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<RuntimeType>(entity =>
            {
                entity.ToTable("Runtime_Type");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Name).IsRequired();
            });

            modelBuilder.Entity<ScheduleParameters>(entity =>
            {
                entity.ToTable("ScheduleParameters");
            });

            modelBuilder.Entity<SchedulerDaily>(entity =>
            {
                entity.ToTable("Scheduler_Daily");
                entity.Property(e => e.RepeatEach).HasColumnName("Repeat_each");
                entity.Property(e => e.StopAfter).HasColumnName("Stop_after");
                entity.Property(e => e.StopNever).HasColumnName("Stop_Never");
                entity.Property(e => e.StopOn).HasColumnName("Stop_on");
            });

            modelBuilder.Entity<SchedulerHourly>(entity =>
            {
                entity.ToTable("Scheduler_Hourly");
                entity.Property(e => e.RepeatEach).HasColumnName("Repeat_each");
                entity.Property(e => e.StopAfter).HasColumnName("Stop_after");
                entity.Property(e => e.StopNever).HasColumnName("Stop_Never");
                entity.Property(e => e.StopOn).HasColumnName("Stop_on");
            });

            modelBuilder.Entity<SchedulerMinutely>(entity =>
            {
                entity.ToTable("Scheduler_Minutely");
                entity.Property(e => e.RepeatEach).HasColumnName("Repeat_each");
                entity.Property(e => e.StopAfter).HasColumnName("Stop_after");
                entity.Property(e => e.StopNever).HasColumnName("Stop_Never");
                entity.Property(e => e.StopOn).HasColumnName("Stop_on");
            });

            modelBuilder.Entity<SchedulerMonthly>(entity =>
            {
                entity.ToTable("Scheduler_Monthly");
                entity.Property(e => e.RepeatAfter).HasColumnName("Repeat_after");
                entity.Property(e => e.RepeatEach).HasColumnName("Repeat_each");
                entity.Property(e => e.StopAfter).HasColumnName("Stop_After");
                entity.Property(e => e.StopNever).HasColumnName("Stop_Never");
                entity.Property(e => e.StopOn).HasColumnName("Stop_On");
            });

            modelBuilder.Entity<SchedulerWeekly>(entity =>
            {
                entity.ToTable("Scheduler_Weekly");
                entity.Property(e => e.RepeatDayFr).HasColumnName("Repeat_day_Fr");
                entity.Property(e => e.RepeatDayM).HasColumnName("Repeat_day_M");
                entity.Property(e => e.RepeatDaySa).HasColumnName("Repeat_day_Sa");
                entity.Property(e => e.RepeatDaySu).HasColumnName("Repeat_day_Su");
                entity.Property(e => e.RepeatDayT).HasColumnName("Repeat_day_T");
                entity.Property(e => e.RepeatDayTh).HasColumnName("Repeat_day_Th");
                entity.Property(e => e.RepeatDayW).HasColumnName("Repeat_day_W");
                entity.Property(e => e.RepeatEachWeek).HasColumnName("Repeat_each_week");
                entity.Property(e => e.StopAfter).HasColumnName("Stop_After");
                entity.Property(e => e.StopNever).HasColumnName("Stop_Never");
                entity.Property(e => e.StopOn).HasColumnName("Stop_on");
            });

            modelBuilder.Entity<SchedulerYearly>(entity =>
            {
                entity.ToTable("Scheduler_Yearly");
                entity.Property(e => e.RepeatEach).HasColumnName("Repeat_each");
                entity.Property(e => e.StopAfter).HasColumnName("Stop_After");
                entity.Property(e => e.StopNever).HasColumnName("Stop_Never");
                entity.Property(e => e.StopOn).HasColumnName("Stop_on");
            });

            modelBuilder.Entity<Script>(entity =>
            {
                entity.ToTable("Script");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.FolderId).HasColumnName("FolderID");
                entity.Property(e => e.Name).IsRequired();
                entity.Property(e => e.VersionId).HasColumnName("VersionID");
                entity.HasOne(d => d.ScriptFolder).WithMany(p => p.Script).HasForeignKey(d => d.FolderId).HasConstraintName("FK_Script_Script_Folder").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.ScriptVersion).WithMany(p => p.Script).HasForeignKey(d => d.VersionId).HasConstraintName("FK_Script_Script_Version");
            });

            modelBuilder.Entity<ScriptFolder>(entity =>
            {
                entity.ToTable("Script_Folder");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Description).IsRequired();
                entity.Property(e => e.Name).IsRequired();
                entity.Property(e => e.ParentId).HasColumnName("ParentID");
            });

            modelBuilder.Entity<ScriptFolderGroupMapping>(entity =>
            {
                entity.ToTable("Script_Folder_Group_Mapping");
                entity.Property(e => e.IdFolder).HasColumnName("Id_Folder");
                entity.Property(e => e.IdGr).HasColumnName("Id_GR");
                entity.HasOne(d => d.ScriptFolder).WithMany(p => p.ScriptFolderGroupMapping).HasForeignKey(d => d.IdFolder).HasConstraintName("FK_Script_Folder_Group_Mapping_Script_Folder").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.Group).WithMany(p => p.ScriptFolderGroupMapping).HasForeignKey(d => d.IdGr).HasConstraintName("FK_Script_Folder_Group_Mapping_Group").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ScriptGroupMapping>(entity =>
            {
                entity.ToTable("Script_Group_Mapping");
                entity.Property(e => e.IdGr).HasColumnName("Id_GR");
                entity.Property(e => e.IdScript).HasColumnName("Id_Script");
                entity.HasOne(d => d.Group).WithMany(p => p.ScriptGroupMapping).HasForeignKey(d => d.IdGr).HasConstraintName("FK_Script_Group_Mapping_Group").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.Script).WithMany(p => p.ScriptGroupMapping).HasForeignKey(d => d.IdScript).HasConstraintName("FK_Script_Group_Mapping_Script").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ScriptsTimestampsMapping>(entity =>
            {
                entity.ToTable("Scripts_Timestamps_Mapping");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.ScriptId).HasColumnName("ScriptID");
                entity.Property(e => e.TimestampId).HasColumnName("TimestampID");
                entity.HasOne(d => d.Script).WithMany(p => p.ScriptsTimestampsMapping).HasForeignKey(d => d.ScriptId).HasConstraintName("FK_Scripts_Timestamps_Mapping_Script").OnDelete(DeleteBehavior.Cascade);
                entity.HasOne(d => d.Timestamp).WithMany(p => p.ScriptsTimestampsMapping).HasForeignKey(d => d.TimestampId).HasConstraintName("FK_Scripts_Timestamps_Mapping_WF_Timestamp").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<ScriptVersion>(entity =>
            {
                entity.ToTable("Script_Version");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdFolderScript).HasColumnName("ID_FolderScript");
                entity.Property(e => e.Name).IsRequired();
                entity.HasOne(d => d.ScriptFolder).WithMany(p => p.ScriptVersion).HasForeignKey(d => d.IdFolderScript).HasConstraintName("FK_Script_Version_Script_Folder").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ServiceDeploymentsTable>(entity =>
            {
                entity.ToTable("ServiceDeploymentsTable", "System.Activities.DurableInstancing");
                entity.Property(e => e.RelativeApplicationPath).IsRequired();
                entity.Property(e => e.RelativeServicePath).IsRequired();
                entity.Property(e => e.ServiceName).IsRequired();
                entity.Property(e => e.ServiceNamespace).IsRequired();
                entity.Property(e => e.SiteName).IsRequired();
            });

            modelBuilder.Entity<ServicePortal>(entity =>
            {
                entity.ToTable("Service_Portal");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Hash).IsRequired().HasMaxLength(100);
                entity.Property(e => e.Name).IsRequired();
                entity.Property(e => e.Url).HasMaxLength(100);
            });

            modelBuilder.Entity<ServicePortalFeature>(entity =>
            {
                entity.ToTable("Service_Portal_Feature");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdServicePortal).HasColumnName("ID_Service_Portal");
                entity.HasOne(d => d.ServicePortal).WithMany(p => p.ServicePortalFeature).HasForeignKey(d => d.IdServicePortal).HasConstraintName("FK_Service_Portal_Feature_Service_Portal").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<ServicePortalGroup>(entity =>
            {
                entity.ToTable("Service_Portal_Group");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdGroup).HasColumnName("ID_Group");
                entity.Property(e => e.IdServicePortal).HasColumnName("ID_Service_Portal");
                entity.HasOne(d => d.Group).WithMany(p => p.ServicePortalGroup).HasForeignKey(d => d.IdGroup).HasConstraintName("FK_Client_App_Group_Group").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.ServicePortal).WithMany(p => p.ServicePortalGroup).HasForeignKey(d => d.IdServicePortal).HasConstraintName("FK_Client_App_Group_Client_App").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<ServicePortalSetting>(entity =>
            {
                entity.ToTable("Service_Portal_Setting");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdServicePortal).HasColumnName("ID_Service_Portal");
                entity.Property(e => e.Name).IsRequired();
                entity.Property(e => e.Value).IsRequired();
                entity.HasOne(d => d.ServicePortal).WithMany(p => p.ServicePortalSetting).HasForeignKey(d => d.IdServicePortal).HasConstraintName("FK_Client_App_Setting_Client_App").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<ServicePortalUser>(entity =>
            {
                entity.ToTable("Service_Portal_User");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdGroupChild).HasColumnName("ID_Group_Child");
                entity.Property(e => e.IdServicePortal).HasColumnName("ID_Service_Portal");
                entity.Property(e => e.RestApitoken).HasColumnName("RestAPIToken");
                entity.HasOne(d => d.GroupChild).WithMany(p => p.ServicePortalUser).HasForeignKey(d => d.IdGroupChild).HasConstraintName("FK_Client_App_User_Group_Child").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.ServicePortal).WithMany(p => p.ServicePortalUser).HasForeignKey(d => d.IdServicePortal).HasConstraintName("FK_Client_App_User_Client_App").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<Sessions>(entity =>
            {
                entity.ToTable("Sessions");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Type).HasMaxLength(50);
            });

            modelBuilder.Entity<SystemSqlWorkflowInstanceStoreVersionTable>(entity =>
            {
                entity.ToTable("SqlWorkflowInstanceStoreVersionTable", "System.Activities.DurableInstancing");
                entity.HasKey(e => new { e.Major, e.Minor, e.Build, e.Revision });
            });

            modelBuilder.Entity<TrafficLog>(entity =>
            {
                entity.ToTable("Traffic_Log");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.AdditionalData).HasColumnName("Additional_Data");
                entity.Property(e => e.IdGroupChild).HasColumnName("ID_Group_Child");
                entity.HasOne(d => d.GroupChild).WithMany(p => p.TrafficLog).HasForeignKey(d => d.IdGroupChild).HasConstraintName("FK_Traffic_Log_Group_Child").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<UserColorSettings>(entity =>
            {
                entity.ToTable("UserColorSettings");
                entity.Property(e => e.AccentColor).IsRequired();
                entity.Property(e => e.FullUsername).IsRequired();
            });

            modelBuilder.Entity<UserDataTableConfiguration>(entity =>
            {
                entity.ToTable("UserDataTableConfiguration");
            });

            modelBuilder.Entity<UserSettings>(entity =>
            {
                entity.ToTable("UserSettings");
            });

            modelBuilder.Entity<VirtualParametersLog>(entity =>
            {
                entity.ToTable("VirtualParametersLog");
                entity.Property(e => e.Name).IsRequired();
                entity.Property(e => e.WfGuid).HasColumnName("WfGUID");
            });

            modelBuilder.Entity<Vote>(entity =>
            {
                entity.ToTable("Vote");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdApprovalDetail).HasColumnName("ID_Approval_Detail");
                entity.Property(e => e.IdGroupChild).HasColumnName("ID_Group_Child");
                entity.Property(e => e.IdRole).HasColumnName("ID_Role");
                entity.Property(e => e.RoleVoted).IsRequired().HasMaxLength(50);
                entity.Property(e => e.Timestamp).HasColumnType("date");
                entity.HasOne(d => d.ApprovalDetail).WithMany(p => p.Vote).HasForeignKey(d => d.IdApprovalDetail).HasConstraintName("FK_Vote_Approval_Detail").OnDelete(DeleteBehavior.Cascade);
                entity.HasOne(d => d.GroupChild).WithMany(p => p.Vote).HasForeignKey(d => d.IdGroupChild).HasConstraintName("FK_Vote_Group_Child").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<WebService>(entity =>
            {
                entity.ToTable("Web_Service");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Description).IsRequired();
                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");
                entity.Property(e => e.IisId).HasColumnName("IIS_ID");
                entity.Property(e => e.LocalIp).HasColumnName("Local_IP").IsRequired().HasMaxLength(100);
                entity.Property(e => e.Name).IsRequired();
                entity.Property(e => e.ServicePath).HasColumnName("Service_Path").HasMaxLength(500);
                entity.HasOne(d => d.WfTimestamp).WithMany(p => p.WebService).HasForeignKey(d => d.IdWfTimestamp).HasConstraintName("FK_Web_Service_WF_Timestamp").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<WebServiceGroup>(entity =>
            {
                entity.ToTable("Web_Service_Group");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdGroup).HasColumnName("ID_Group");
                entity.Property(e => e.IdWebService).HasColumnName("ID_Web_Service");
                entity.HasOne(d => d.Group).WithMany(p => p.WebServiceGroup).HasForeignKey(d => d.IdGroup).HasConstraintName("FK_Web_Service_Group_Group").OnDelete(DeleteBehavior.Cascade);
                entity.HasOne(d => d.WebService).WithMany(p => p.WebServiceGroup).HasForeignKey(d => d.IdWebService).HasConstraintName("FK_Web_Service_Group_Web_Service").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<WebServiceUser>(entity =>
            {
                entity.ToTable("Web_Service_User");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdGroupChild).HasColumnName("ID_Group_Child");
                entity.Property(e => e.IdWebService).HasColumnName("ID_Web_Service");
                entity.HasOne(d => d.GroupChild).WithMany(p => p.WebServiceUser).HasForeignKey(d => d.IdGroupChild).HasConstraintName("FK_Web_Service_User_Group_Child").OnDelete(DeleteBehavior.Cascade);
                entity.HasOne(d => d.WebService).WithMany(p => p.WebServiceUser).HasForeignKey(d => d.IdWebService).HasConstraintName("FK_Web_Service_User_Web_Service").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<WfChangesHistoryLog>(entity =>
            {
                entity.ToTable("WfChangesHistoryLog");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.AdminUser).IsRequired();
                entity.Property(e => e.IdWfDisplayName).HasColumnName("ID_WF_DisplayName");
                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");
                entity.Property(e => e.Operation).IsRequired();
            });

            modelBuilder.Entity<WfCheckout>(entity =>
            {
                entity.ToTable("WF_Checkout");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdGroupChild).HasColumnName("ID_Group_Child");
                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");
                entity.Property(e => e.MachineName).IsRequired();
                entity.HasOne(d => d.GroupChild).WithMany(p => p.WfCheckout).HasForeignKey(d => d.IdGroupChild).HasConstraintName("FK_WF_Checkout_Group_Child").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.WfTimestamp).WithMany(p => p.WfCheckout).HasForeignKey(d => d.IdWfTimestamp).HasConstraintName("FK_WF_Checkout_WF_Timestamp").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<WfDisplayName>(entity =>
            {
                entity.ToTable("WF_Display_Name");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.DisplayName).IsRequired();
                entity.Property(e => e.IdCategory).HasColumnName("ID_Category");
                entity.HasOne(d => d.Category).WithMany(p => p.WfDisplayName).HasForeignKey(d => d.IdCategory).HasConstraintName("FK_WF_Display_Name_Category").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<WfGroup>(entity =>
            {
                entity.ToTable("WF_Group");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdGroup).HasColumnName("ID_Group");
                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");
                entity.HasOne(d => d.Group).WithMany(p => p.WfGroup).HasForeignKey(d => d.IdGroup).HasConstraintName("FK_WF_Group_WF_Timestamp").OnDelete(DeleteBehavior.Cascade);
                entity.HasOne(d => d.WfTimestamp).WithMany(p => p.WfGroup).HasForeignKey(d => d.IdWfTimestamp).HasConstraintName("FK_WF_Group_WF_Timestamp1").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<WfLog>(entity =>
            {
                entity.ToTable("WF_Log");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Data).IsRequired();
                entity.Property(e => e.EndTimestamp).HasColumnName("End_Timestamp");
                entity.Property(e => e.IdApprovalDetail).HasColumnName("ID_Approval_Detail");
                entity.Property(e => e.IdGroupChild).HasColumnName("ID_Group_Child");
                entity.Property(e => e.IdInstance).HasColumnName("ID_Instance");
                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");
                entity.Property(e => e.StartTimestamp).HasColumnName("Start_Timestamp");
                entity.Property(e => e.Type).IsRequired().HasMaxLength(50);
                entity.Property(e => e.WfGuid).HasColumnName("WF_Guid").IsRequired().HasMaxLength(100);
                entity.Property(e => e.WfOutputs).HasColumnName("WF_Outputs");
                entity.HasOne(d => d.GroupChild).WithMany(p => p.WfLog).HasForeignKey(d => d.IdGroupChild).HasConstraintName("FK_WF_Log_Group_Child").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.WfTimestamp).WithMany(p => p.WfLog).HasForeignKey(d => d.IdWfTimestamp).HasConstraintName("FK_WF_Log_WF_Timestamp").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<WfParameter>(entity =>
            {
                entity.ToTable("WF_Parameter");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Adfilter).HasColumnName("ADFilter");
                entity.Property(e => e.Adusprop).HasColumnName("ADUSProp");
                entity.Property(e => e.DataSourceType).HasColumnName("DataSource_Type");
                entity.Property(e => e.DependsOn).IsRequired();
                entity.Property(e => e.DisplayName).IsRequired();
                entity.Property(e => e.IdCustomControlType).HasColumnName("ID_Custom_Control_Type");
                entity.Property(e => e.IdWfParameterGroup).HasColumnName("ID_WF_Parameter_Group");
                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");
                entity.Property(e => e.Ldap).HasColumnName("LDAP");
                entity.Property(e => e.Name).IsRequired();
                entity.Property(e => e.Type).IsRequired();
                entity.HasOne(d => d.WfParameterGroup).WithMany(p => p.WfParameter).HasForeignKey(d => d.IdWfParameterGroup).HasConstraintName("FK_WF_Parameter_WF_Parameter_Group");
            });

            modelBuilder.Entity<WfParameterAdDataSource>(entity =>
            {
                entity.ToTable("WF_Parameter_AD_DataSource");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.AdobjectType).HasColumnName("ADObjectType");
                entity.Property(e => e.IdControlType).HasColumnName("ID_Control_Type");
                entity.Property(e => e.IdDataSourceType).HasColumnName("ID_DataSourceType");
                entity.Property(e => e.IdWfParameter).HasColumnName("ID_WF_Parameter");
                entity.Property(e => e.Ldap).HasColumnName("LDAP");
                entity.Property(e => e.LdapDisplayName).HasColumnName("LDAP_DisplayName");
                entity.HasOne(d => d.CustomControlType).WithMany(p => p.WfParameterAdDataSource).HasForeignKey(d => d.IdControlType).HasConstraintName("FK_WF_Parameter_AD_DataSource_Custom_Control_Type").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.DataSourceType).WithMany(p => p.WfParameterAdDataSource).HasForeignKey(d => d.IdDataSourceType).HasConstraintName("FK_WF_Parameter_AD_DataSource_DataSourceType").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.WfParameter).WithMany(p => p.WfParameterAdDataSource).HasForeignKey(d => d.IdWfParameter).HasConstraintName("FK_WF_Parameter_AD_DataSource_WF_Parameter").OnDelete(DeleteBehavior.SetNull);
            });

            modelBuilder.Entity<WfParameterConfig>(entity =>
            {
                entity.ToTable("WF_Parameter_Config");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdWfParameter).HasColumnName("ID_WF_Parameter");
                entity.Property(e => e.Name).IsRequired();
                entity.HasOne(d => d.WfParameter).WithMany(p => p.WfParameterConfig).HasForeignKey(d => d.IdWfParameter).HasConstraintName("FK_WF_Parameter_Config_WF_Parameter").OnDelete(DeleteBehavior.SetNull);
            });

            modelBuilder.Entity<WfParameterGroup>(entity =>
            {
                entity.ToTable("WF_Parameter_Group");
                entity.Property(e => e.Description).IsRequired();
                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");
                entity.Property(e => e.Name).IsRequired();
                entity.HasOne(d => d.WfTimestamp).WithMany(p => p.WfParameterGroup).HasForeignKey(d => d.IdWfTimestamp).HasConstraintName("FK_WF_Parameter_Group_WF_Timestamp").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<WfParameterPowershell>(entity =>
            {
                entity.ToTable("WF_Parameter_Powershell");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdControlType).HasColumnName("ID_Control_Type");
                entity.Property(e => e.IdDataSourceType).HasColumnName("ID_DataSourceType");
                entity.Property(e => e.IdWfParameter).HasColumnName("ID_WF_Parameter");
                entity.Property(e => e.Servername).HasMaxLength(50);
                entity.Property(e => e.Username).HasMaxLength(50);
                entity.HasOne(d => d.CustomControlType).WithMany(p => p.WfParameterPowershell).HasForeignKey(d => d.IdControlType).HasConstraintName("FK_WF_Parameter_Powershell_Custom_Control_Type").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.DataSourceType).WithMany(p => p.WfParameterPowershell).HasForeignKey(d => d.IdDataSourceType).HasConstraintName("FK_WF_Parameter_Powershell_DataSourceType").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.WfParameter).WithMany(p => p.WfParameterPowershell).HasForeignKey(d => d.IdWfParameter).HasConstraintName("FK_WF_Parameter_Powershell_WF_Parameter").OnDelete(DeleteBehavior.SetNull);
            });

            modelBuilder.Entity<WfParameterSqlDataSource>(entity =>
            {
                entity.ToTable("WF_Parameter_SQL_DataSource");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdControlType).HasColumnName("ID_Control_Type");
                entity.Property(e => e.IdDataSourceType).HasColumnName("ID_DataSourceType");
                entity.Property(e => e.IdWorkflowParameter).HasColumnName("ID_WorkflowParameter");
                entity.HasOne(d => d.CustomControlType).WithMany(p => p.WfParameterSqlDataSource).HasForeignKey(d => d.IdControlType).HasConstraintName("FK_WF_parameter_SQL_DataSource_Custom_Control_Type").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.DataSourceType).WithMany(p => p.WfParameterSqlDataSource).HasForeignKey(d => d.IdDataSourceType).HasConstraintName("FK_WF_Parameter_SQL_DataSource_DataSourceType").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.WfParameter).WithMany(p => p.WfParameterSqlDataSource).HasForeignKey(d => d.IdWorkflowParameter).HasConstraintName("FK_WF_parameter_SQL_DataSource_WF_Parameter").OnDelete(DeleteBehavior.SetNull);
            });

            modelBuilder.Entity<WfParameterSsh>(entity =>
            {
                entity.ToTable("WF_Parameter_SSH");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdControlType).HasColumnName("ID_Control_Type");
                entity.Property(e => e.IdDataSourceType).HasColumnName("ID_DataSourceType");
                entity.Property(e => e.IdWfParameter).HasColumnName("ID_WF_Parameter");
                entity.Property(e => e.Machine).HasMaxLength(50);
                entity.Property(e => e.UserCert).HasMaxLength(50);
                entity.Property(e => e.Username).HasMaxLength(50);
                entity.HasOne(d => d.CustomControlType).WithMany(p => p.WfParameterSsh).HasForeignKey(d => d.IdControlType).HasConstraintName("FK_WF_Parameter_SSH_Custom_Control_Type").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.DataSourceType).WithMany(p => p.WfParameterSsh).HasForeignKey(d => d.IdDataSourceType).HasConstraintName("FK_WF_Parameter_SSH_DataSource_Type").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.WfParameter).WithMany(p => p.WfParameterSsh).HasForeignKey(d => d.IdWfParameter).HasConstraintName("FK_WF_Parameter_SSH_WF_Parameter").OnDelete(DeleteBehavior.SetNull);
            });

            modelBuilder.Entity<WfParameterTestValue>(entity =>
            {
                entity.ToTable("WF_Parameter_TestValue");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdDependency).HasColumnName("ID_Dependency");
                entity.Property(e => e.IdWf).HasColumnName("ID_WF");
                entity.HasOne(d => d.WfParameter).WithMany(p => p.WfParameterTestValue).HasForeignKey(d => d.IdDependency).HasConstraintName("FK_WF_Parameter_TestValue_WF_Parameter").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<WfParameterValue>(entity =>
            {
                entity.ToTable("WF_Parameter_Value");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.DisplayValue).HasColumnName("Display_Value").IsRequired();
                entity.Property(e => e.IdWfParameter).HasColumnName("ID_WF_Parameter");
                entity.Property(e => e.Value).IsRequired();
                entity.HasOne(d => d.WfParameter).WithMany(p => p.WfParameterValue).HasForeignKey(d => d.IdWfParameter).HasConstraintName("FK_WF_Parameter_Value_WF_Parameter").OnDelete(DeleteBehavior.SetNull);
            });

            modelBuilder.Entity<WfParameterVmpickerDataSource>(entity =>
            {
                entity.ToTable("WF_Parameter_VMPicker_DataSource");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.FolderId).HasColumnName("FolderID");
                entity.Property(e => e.IdControlType).HasColumnName("ID_Control_Type");
                entity.Property(e => e.IdDataSourceType).HasColumnName("ID_DataSourceType");
                entity.Property(e => e.IdWfParameter).HasColumnName("ID_WF_Parameter");
                entity.HasOne(d => d.CustomControlType).WithMany(p => p.WfParameterVmpickerDataSource).HasForeignKey(d => d.IdControlType).HasConstraintName("FK_WF_Parameter_VMPicker_DataSource_Custom_Control_Type").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.DataSourceType).WithMany(p => p.WfParameterVmpickerDataSource).HasForeignKey(d => d.IdDataSourceType).HasConstraintName("FK_WF_Parameter_VMPicker_DataSource_DataSourceType").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.WfParameter).WithMany(p => p.WfParameterVmpickerDataSource).HasForeignKey(d => d.IdWfParameter).HasConstraintName("FK_WF_Parameter_VMPicker_DataSource_WF_Parameter").OnDelete(DeleteBehavior.SetNull);
            });

            modelBuilder.Entity<WfParameterVmwareHostPickerDataSource>(entity =>
            {
                entity.ToTable("WF_Parameter_VMwareHostPicker_DataSource");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdControlType).HasColumnName("ID_Control_Type");
                entity.Property(e => e.IdDataSourceType).HasColumnName("ID_DataSourceType");
                entity.Property(e => e.IdWfParameter).HasColumnName("ID_WF_Parameter");
                entity.HasOne(d => d.CustomControlType).WithMany(p => p.WfParameterVmwareHostPickerDataSource).HasForeignKey(d => d.IdControlType).HasConstraintName("FK_WF_Parameter_VMwareHostPicker_DataSource_Custom_Control_Type").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.DataSourceType).WithMany(p => p.WfParameterVmwareHostPickerDataSource).HasForeignKey(d => d.IdDataSourceType).HasConstraintName("FK_WF_Parameter_VMwareHostPicker_DataSource_DataSourceType").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.WfParameter).WithMany(p => p.WfParameterVmwareHostPickerDataSource).HasForeignKey(d => d.IdWfParameter).HasConstraintName("FK_WF_Parameter_VMwareHostPicker_DataSource_WF_Parameter").OnDelete(DeleteBehavior.SetNull);
            });

            modelBuilder.Entity<WfParameterWmiDataSource>(entity =>
            {
                entity.ToTable("WF_Parameter_WMI_DataSource");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdControlType).HasColumnName("ID_Control_Type");
                entity.Property(e => e.IdDataSourceType).HasColumnName("ID_DataSourceType");
                entity.Property(e => e.IdWorkflowParameter).HasColumnName("ID_WorkflowParameter");
                entity.HasOne(d => d.CustomControlType).WithMany(p => p.WfParameterWmiDataSource).HasForeignKey(d => d.IdControlType).HasConstraintName("FK_WF_parameter_WMI_DataSource_Custom_Control_Type").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.DataSourceType).WithMany(p => p.WfParameterWmiDataSource).HasForeignKey(d => d.IdDataSourceType).HasConstraintName("FK_WF_Parameter_WMI_DataSource_DataSourceType").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.WfParameter).WithMany(p => p.WfParameterWmiDataSource).HasForeignKey(d => d.IdWorkflowParameter).HasConstraintName("FK_WF_parameter_WMI_DataSource_WF_Parameter").OnDelete(DeleteBehavior.SetNull);
            });

            modelBuilder.Entity<WfParameterJavaScriptDataSource>(entity =>
            {
                entity.ToTable("WF_Parameter_JavaScript_DataSource");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdControlType).HasColumnName("ID_Control_Type");
                entity.Property(e => e.IdDataSourceType).HasColumnName("ID_DataSourceType");
                entity.Property(e => e.IdWorkflowParameter).HasColumnName("ID_WorkflowParameter");
                entity.HasOne(d => d.CustomControlType).WithMany().HasForeignKey(d => d.IdControlType).HasConstraintName("FK_WF_Parameter_JavaScript_Custom_Control_Type");
                entity.HasOne(d => d.DataSourceType).WithMany().HasForeignKey(d => d.IdDataSourceType).HasConstraintName("FK_WF_Parameter_JavaScript_DataSource_Type").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne<WfParameter>().WithMany(p => p.WfParameterJavaScriptDataSource).HasForeignKey(d => d.IdWorkflowParameter).HasConstraintName("FK_WF_Parameter_JavaScript_WF_Parameter").OnDelete(DeleteBehavior.SetNull);
            });

            modelBuilder.Entity<WfParameterPythonDataSource>(entity =>
            {
                entity.ToTable("WF_Parameter_Python_DataSource");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdControlType).HasColumnName("ID_Control_Type");
                entity.Property(e => e.IdDataSourceType).HasColumnName("ID_DataSourceType");
                entity.Property(e => e.IdWorkflowParameter).HasColumnName("ID_WorkflowParameter");
                entity.HasOne(d => d.CustomControlType).WithMany().HasForeignKey(d => d.IdControlType).HasConstraintName("FK_WF_Parameter_Python_Custom_Control_Type");
                entity.HasOne(d => d.DataSourceType).WithMany().HasForeignKey(d => d.IdDataSourceType).HasConstraintName("FK_WF_Parameter_Python_DataSource_Type").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne<WfParameter>().WithMany(p => p.WfParameterPythonDataSource).HasForeignKey(d => d.IdWorkflowParameter).HasConstraintName("FK_WF_Parameter_Python_WF_Parameter").OnDelete(DeleteBehavior.SetNull);
            });

            modelBuilder.Entity<WfProfile>(entity =>
            {
                entity.ToTable("WF_Profile");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.CustomGui).HasColumnName("CustomGUI");
                entity.Property(e => e.Name).IsRequired();
                entity.Property(e => e.SerializedXml).HasColumnName("SerializedXML");
                entity.Property(e => e.WfName).HasColumnName("WF_Name").IsRequired();
                entity.Property(e => e.WfVersion).HasColumnName("WF_Version").IsRequired();
            });

            modelBuilder.Entity<WfSchedule>(entity =>
            {
                entity.ToTable("WF_Schedule");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.CompiledWorkflow).IsRequired();
                entity.Property(e => e.IdGroupChild).HasColumnName("ID_Group_Child");
                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");
                entity.Property(e => e.SchedulerId).HasColumnName("Scheduler_ID");
                entity.Property(e => e.SchedulerType).HasColumnName("Scheduler_Type");
                entity.HasOne(d => d.GroupChild).WithMany(p => p.WfSchedule).HasForeignKey(d => d.IdGroupChild).HasConstraintName("FK_WF_Schedule_Group_Child").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.WfTimestamp).WithMany(p => p.WfSchedule).HasForeignKey(d => d.IdWfTimestamp).HasConstraintName("FK_WF_Schedule_WF_Timestamp").OnDelete(DeleteBehavior.ClientSetNull);
                entity.HasOne(d => d.SchedulerDaily).WithMany(p => p.WfSchedule).HasForeignKey(d => d.SchedulerId).HasConstraintName("FK_WF_Schedule_Scheduler_Daily").OnDelete(DeleteBehavior.Cascade);
                entity.HasOne(d => d.SchedulerHourly).WithMany(p => p.WfSchedule).HasForeignKey(d => d.SchedulerId).HasConstraintName("FK_WF_Schedule_Scheduler_Hourly");
                entity.HasOne(d => d.SchedulerMinutely).WithMany(p => p.WfSchedule).HasForeignKey(d => d.SchedulerId).HasConstraintName("FK_WF_Schedule_Scheduler_Minutely");
                entity.HasOne(d => d.SchedulerMonthly).WithMany(p => p.WfSchedule).HasForeignKey(d => d.SchedulerId).HasConstraintName("FK_WF_Schedule_Scheduler_Monthly").OnDelete(DeleteBehavior.Cascade);
                entity.HasOne(d => d.SchedulerWeekly).WithMany(p => p.WfSchedule).HasForeignKey(d => d.SchedulerId).HasConstraintName("FK_WF_Schedule_Scheduler_Weekly").OnDelete(DeleteBehavior.Cascade);
                entity.HasOne(d => d.SchedulerYearly).WithMany(p => p.WfSchedule).HasForeignKey(d => d.SchedulerId).HasConstraintName("FK_WF_Schedule_Scheduler_Yearly").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<WfScheduleProcessingQueue>(entity =>
            {
                entity.ToTable("WF_Schedule_Processing_Queue");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdWfSchedule).HasColumnName("ID_WF_Schedule");
                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");
                entity.Property(e => e.TriggerMachine).HasMaxLength(150);
                entity.HasOne(d => d.WfSchedule).WithMany(p => p.WfScheduleProcessingQueue).HasForeignKey(d => d.IdWfSchedule).HasConstraintName("FK_WF_Schedule_Processing_Queue_WF_Schedule");
            });

            modelBuilder.Entity<WfSnippet>(entity =>
            {
                entity.ToTable("WF_Snippet");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdSnippet).HasColumnName("ID_Snippet");
                entity.Property(e => e.IdTimestamp).HasColumnName("ID_Timestamp");
            });

            modelBuilder.Entity<WfTestMode>(entity =>
            {
                entity.ToTable("WF_TestMode");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");
            });

            modelBuilder.Entity<WfTimestamp>(entity =>
            {
                entity.ToTable("WF_Timestamp");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.CustomGui).HasColumnName("CustomGUI");
                entity.Property(e => e.Description).IsRequired();
                entity.Property(e => e.Filename).IsRequired();
                entity.Property(e => e.Guiwidth).HasColumnName("GUIWidth");
                entity.Property(e => e.IdLinuxRuntimeGroup).HasColumnName("ID_LinuxRuntimeGroup");
                entity.Property(e => e.IdRuntimeGroup).HasColumnName("ID_RuntimeGroup");
                entity.Property(e => e.IdWfVersion).HasColumnName("ID_WF_Version");
                entity.Property(e => e.Source).IsRequired();
                entity.Property(e => e.Type).IsRequired();
                entity.HasOne(d => d.WfVersion).WithMany(p => p.WfTimestamp).HasForeignKey(d => d.IdWfVersion).HasConstraintName("FK_WF_Timestamp_WF_Version").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<WfTimestampActiveVotes>(entity =>
            {
                entity.ToTable("WF_Timestamp_Active_Votes");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdTimestamp).HasColumnName("ID_Timestamp");
                entity.Property(e => e.VoterSamaccount).HasColumnName("VoterSAMAccount").IsRequired();
                entity.HasOne(d => d.WfTimestamp).WithMany(p => p.WfTimestampActiveVotes).HasForeignKey(d => d.IdTimestamp).HasConstraintName("FK_WF_Timestamp_Active_Votes_WF_Timestamp").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<WfTrackingItem>(entity =>
            {
                entity.ToTable("WF_Tracking_Item");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdGroupChild).HasColumnName("ID_Group_Child");
                entity.Property(e => e.WfGuid).HasColumnName("WF_Guid").IsRequired().HasMaxLength(100);
                entity.HasOne(d => d.GroupChild).WithMany(p => p.WfTrackingItem).HasForeignKey(d => d.IdGroupChild).HasConstraintName("FK_WF_Tracking_Item_Group_Child").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<WfTrackingItemValue>(entity =>
            {
                entity.ToTable("WF_Tracking_Item_Value");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdWfTrackingItem).HasColumnName("ID_WF_Tracking_Item");
                entity.Property(e => e.Value).IsRequired();
                entity.HasOne(d => d.WfTrackingItem).WithMany(p => p.WfTrackingItemValue).HasForeignKey(d => d.IdWfTrackingItem).HasConstraintName("FK_WF_Tracking_Item_Value_WF_Tracking_Item").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<WfUser>(entity =>
            {
                entity.ToTable("WF_User");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdGroupChild).HasColumnName("ID_Group_Child");
                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");
                entity.HasOne(d => d.GroupChild).WithMany(p => p.WfUser).HasForeignKey(d => d.IdGroupChild).HasConstraintName("FK_WF_User_WF_Timestamp").OnDelete(DeleteBehavior.Cascade);
                entity.HasOne(d => d.WfTimestamp).WithMany(p => p.WfUser).HasForeignKey(d => d.IdWfTimestamp).HasConstraintName("FK_WF_User_WF_Timestamp1").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<WfVersion>(entity =>
            {
                entity.ToTable("WF_Version");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdWfDisplayName).HasColumnName("ID_WF_Display_Name");
                entity.Property(e => e.Name).IsRequired();
                entity.HasOne(d => d.WfDisplayName).WithMany(p => p.WfVersion).HasForeignKey(d => d.IdWfDisplayName).HasConstraintName("FK_WF_Version_WF_Display_Name").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<PendingWorkflows>(entity =>
            {
                entity.ToTable("PendingWorkflows");
            });

            modelBuilder.Entity<GvDatasourceMapping>(entity =>
            {
                entity.ToTable("GV_DataSource_Mapping");
                entity.Property(e => e.GlobalVariableId).HasColumnName("GV_ID");
                entity.Property(e => e.WfParameterId).HasColumnName("Parameter_ID");
                entity.Property(e => e.WfTimestampId).HasColumnName("WF_ID");
                entity.HasOne(d => d.GlobalVariable).WithMany().HasForeignKey(d => d.GlobalVariableId).OnDelete(DeleteBehavior.Cascade);
                entity.HasOne(d => d.WfTimestamp).WithMany(p => p.GvDataSourceMapping).HasForeignKey(d => d.WfTimestampId).HasConstraintName("FK_GV_DataSource_Mapping_WF_Timestamp").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<GvAttributeDataSourceMapping>(entity =>
            {
                entity.ToTable("GVAttributeDataSourceMapping");
                entity.HasOne(d => d.Workflow).WithMany(p => p.GvAttributeDataSourceMapping).HasForeignKey(d => d.WorkflowId).HasConstraintName("FK_GVAttribute_DataSource_Mapping_WF_Timestamp").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<FlowsterInstance>(entity =>
            {
                entity.ToTable("FlowsterInstance");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Apiuser).HasColumnName("APIUser");
                entity.Property(e => e.Guid).HasColumnName("GUID");
                entity.Property(e => e.Url).HasColumnName("URL");
            });

            modelBuilder.Entity<InstanceFolder>(entity =>
            {
                entity.ToTable("InstanceFolder");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.ParentId).HasColumnName("ParentID");
            });

            modelBuilder.Entity<InstanceFolderMapping>(entity =>
            {
                entity.ToTable("Instance_Folder_Mapping");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.FolderId).HasColumnName("FolderID");
                entity.Property(e => e.InstanceId).HasColumnName("InstanceID");
                entity.HasOne(d => d.Folder).WithMany(p => p.InstanceFolderMapping).HasForeignKey(d => d.FolderId).HasConstraintName("FK_Instance_Folder_Mapping_InstanceFolder");
                entity.HasOne(d => d.Instance).WithMany(p => p.InstanceFolderMapping).HasForeignKey(d => d.InstanceId).HasConstraintName("FK_Instance_Folder_Mapping_Instance_Folder_Mapping");
            });

            modelBuilder.Entity<Dashboard>(entity =>
            {
                entity.ToTable("Dashboard");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.Name).IsRequired();
            });

            modelBuilder.Entity<DashboardDashboardGadgetMapping>(entity =>
            {
                entity.ToTable("Dashboard_Dashboard_Gadget_Mapping");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdDashboard).HasColumnName("ID_Dashboard");
                entity.Property(e => e.IdGadget).HasColumnName("ID_Gadget");
            });

            modelBuilder.Entity<DashboardGadget>(entity =>
            {
                entity.ToTable("Dashboard_Gadget");
                entity.Property(e => e.Id).HasColumnName("ID");
            });

            modelBuilder.Entity<DashboardGroupChildMapping>(entity =>
            {
                entity.ToTable("Dashboard_GroupChild_Mapping");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.IdDashboard).HasColumnName("ID_Dashboard");
                entity.Property(e => e.IdGroupChild).HasColumnName("ID_GroupChild");
            });

            modelBuilder.Entity<DashboardUsersDefault>(entity =>
            {
                entity.ToTable("DashboardUsersDefault");
            });

            modelBuilder.Entity<DashboardGadgetConfiguration>(entity =>
            {
                entity.ToTable("Dashboard_Gadget_Configuration");
                entity.Property(e => e.Key).IsRequired().HasMaxLength(255);
                entity.Property(e => e.Value).HasMaxLength(255);
            });

            modelBuilder.Entity<CertificateStore>(entity =>
            {
                entity.ToTable("CertificateStore");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.CertName).HasColumnName("Name").IsRequired();
                entity.Property(e => e.CertPassword).HasColumnName("Password");
                entity.Property(e => e.CertContent).HasColumnName("CertificateBlob").IsRequired();
            });

            modelBuilder.Entity<OptionConfiguration>(entity =>
            {
                entity.ToTable("OptionConfigurations");
                entity.HasOne<ServicePortalFeature>().WithMany().HasForeignKey(d => d.ServicePortalFeatureId).HasConstraintName("FK_OptionConfigurations_Service_Portal_Feature_ServicePortalFeatureId").OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<OptionConfigurationUserGroup>(entity =>
            {
                entity.ToTable("OptionConfigurationUsersGroups");
                entity.HasOne<Group>().WithMany().HasForeignKey(d => d.GroupId).HasConstraintName("FK_OptionConfigurationUsersGroups_Group_GroupId");
                entity.HasOne<OptionConfiguration>().WithMany(p => p.UsersGroups).HasForeignKey(d => d.OptionConfigurationId).HasConstraintName("FK_OptionConfigurationUsersGroups_OptionConfigurations_OptionConfigurationId").OnDelete(DeleteBehavior.Cascade);
                entity.HasOne<GroupChild>().WithMany().HasForeignKey(d => d.UserId).HasConstraintName("FK_OptionConfigurationUsersGroups_Group_Child_UserId");
            });

            modelBuilder.Entity<WorkflowState>(entity =>
            {
                entity.ToTable("WorkflowState");
            });

            modelBuilder.Entity<HistoryViewPermission>(entity =>
            {
                entity.ToTable("HistoryViewPermission");
                entity.Property(e => e.Name).IsRequired();
            });

            modelBuilder.Entity<HistoryViewPermissionMapping>(entity =>
            {
                entity.ToTable("HistoryViewPermissionMapping");
                entity.HasOne<HistoryViewPermission>().WithMany(p => p.HistoryViewPermissionMapping).HasForeignKey(d => d.IdPermission).HasConstraintName("FK_HistoryViewPermissionMapping_HistoryViewPermission").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<HistoryViewPermissionOwnership>(entity =>
            {
                entity.ToTable("HistoryViewPermissionOwnership");
                entity.HasOne<HistoryViewPermission>().WithMany(p => p.HistoryViewPermissionOwnership).HasForeignKey(d => d.IdPermission).HasConstraintName("FK_HistoryViewPermissionOwnership_HistoryViewPermission").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<HistoryViewPermissionWorkflow>(entity =>
            {
                entity.ToTable("HistoryViewPermissionWorkflow");
                entity.HasOne<HistoryViewPermission>().WithMany(p => p.HistoryViewPermissionWorkflow).HasForeignKey(d => d.IdPermission).HasConstraintName("FK_HistoryViewPermissionWorkflow_HistoryViewPermission").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<HistoryViewPermissionCategory>(entity =>
            {
                entity.ToTable("HistoryViewPermissionCategory");
                entity.HasOne<HistoryViewPermission>().WithMany(p => p.HistoryViewPermissionCategory).HasForeignKey(d => d.IdPermission).HasConstraintName("FK_HistoryViewPermissionCategory_HistoryViewPermission").OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<Language>(entity =>
            {
                entity.ToTable("Languages");
            });

            modelBuilder.Entity<UserLanguage>(entity =>
            {
                entity.ToTable("UserLanguages");
            });

            modelBuilder.Entity<CategoryTranslation>(entity =>
            {
                entity.ToTable("CategoryTranslations");
            });

            modelBuilder.Entity<WfDisplayNameTranslation>(entity =>
            {
                entity.ToTable("WfDisplayNameTranslations");
            });

            modelBuilder.Entity<WfParameterGroupTranslation>(entity =>
            {
                entity.ToTable("WfParameterGroupTranslations");
            });

            modelBuilder.Entity<WfParameterTranslation>(entity =>
            {
                entity.ToTable("WfParameterTranslations");
            });

            modelBuilder.Entity<WfParameterConfigTranslation>(entity =>
            {
                entity.ToTable("WfParameterConfigTranslations");
            });

            modelBuilder.Entity<CustomTheme>(entity =>
            {
                entity.ToTable("CustomTheme");
            });

            modelBuilder.Entity<ScheduleLog>(entity =>
            {
                entity.ToTable("ScheduleLog");
            });

            modelBuilder.Entity<InfoElement>(entity =>
            {
                entity.ToTable("InfoElement");
            });

            modelBuilder.Entity<InfoElementRights>(entity =>
            {
                entity.ToTable("InfoElementRights");
            });

            modelBuilder.Entity<InfoElementTranslations>(entity =>
            {
                entity.ToTable("InfoElementTranslations");
            });

            modelBuilder.Entity<OpenIdconfigure>(entity =>
            {
                entity.ToTable("OpenIDConfigure");
                entity.Property(e => e.Id).HasColumnName("ID");
                entity.Property(e => e.AuthorizationEndpoint).HasColumnName("authorization_endpoint");
                entity.Property(e => e.BaseUrl).HasColumnName("base_url");
                entity.Property(e => e.ClientId).HasColumnName("client_id").IsRequired();
                entity.Property(e => e.ClientSecret).HasColumnName("client_secret").IsRequired();
                entity.Property(e => e.Issuer).HasColumnName("issuer");
                entity.Property(e => e.JwksUri).HasColumnName("jwks_uri");
                entity.Property(e => e.LogoutEndpoint).HasColumnName("logout_endpoint");
                entity.Property(e => e.RedirectUri).HasColumnName("redirect_uri").IsRequired();
                entity.Property(e => e.RevocationEndpoint).HasColumnName("revocation_endpoint");
                entity.Property(e => e.Scope).HasColumnName("scope");
                entity.Property(e => e.TokenEndpoint).HasColumnName("token_endpoint");
                entity.Property(e => e.UserInfoEndpoint).HasColumnName("userinfo_endpoint");
            });
        }
    }
}

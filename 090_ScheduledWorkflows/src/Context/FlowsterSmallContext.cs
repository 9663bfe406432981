/*
 * Defines an Entity Framework Core context over a PostgreSQL database that holds scheduled
 * workflow data: schedules of six repeat kinds, a processing queue, workflow timestamps,
 * approvals, logs and tracking values. The connection comes from a Database record passed to the
 * constructor. When EF Core first needs the options, OnConfiguring turns that record into an
 * Npgsql connection string, choosing SQL login or integrated security and adding a port when an
 * instance is set. OnModelCreating maps each entity to its table and column names and declares
 * foreign keys and delete behaviors. The DbSet properties are the entry points for queries and
 * saves.
 */
using System;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using ScheduledWorkflows.Entities;
using AppSetting = RALVIDOR.Flowster.DAL.DtoLibrary.Database.AppSetting;

namespace ScheduledWorkflows.Context
{
    /// <summary>
    /// Each instance is bound to one Database record, because EF Core builds a context's options
    /// only once and the connection string is fixed from then on. A context built without a record
    /// gets no provider from this class.
    /// </summary>
    public class FlowsterSmallContext : DbContext
    {
        /// <summary>
        /// Read only by OnConfiguring. It is null when the parameterless constructor was used, and
        /// then provider setup is skipped.
        /// </summary>
        Database _database;
        
        /// <summary>
        /// Only stores the record. Nothing is read or decrypted until EF Core first configures the
        /// context, so a wrong host or password surfaces on the first query or save rather than
        /// here.
        /// </summary>
        public FlowsterSmallContext(Database database)
        {            
            _database = database;
        }

        /// <summary>
        /// Leaves _database null, so OnConfiguring calls no UseNpgsql and this class supplies no
        /// database provider for the instance.
        /// </summary>
        public FlowsterSmallContext()
        {
        }

        /// <summary>
        /// Runs once per instance, when EF Core first builds its options, not once per query. Two
        /// tests pick one of four connection-string shapes: whether a SQL user is set and whether
        /// an instance is set. ServerName and DbName appear in every shape. SqlAuthPassword is
        /// decrypted only in the two SQL-login shapes.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Stays empty only when _database is null, and in that case it is never passed to
            // UseNpgsql.
            string connectionString = "";

            // Guards all provider setup. Without a Database record, only the base call below
            // touches the builder.
            if (_database != null)
            {
                // A user name that is null, empty or only whitespace selects the
                // integrated-security branch, so no password is decrypted or placed in the string
                // there.
                if (!String.IsNullOrWhiteSpace(_database.SQLAuthUser))
                {
                    // Without an instance the server's default port is used. With one, it is the
                    // PostgreSQL port, e.g. ServerName "db01" and SqlInstance "5433" give
                    // Host=db01;Port=5433.
                    if (string.IsNullOrEmpty(_database.SqlInstance))
                    {
                        // The stored password is AES ciphertext and is decrypted on every
                        // configuration.
                        connectionString = String.Format("Host={0};Database={1};Integrated Security=False;Username={2};Password={3}", _database.ServerName, _database.DbName, _database.SQLAuthUser, RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(_database.SqlAuthPassword, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)));
                    }
                    else
                    {
                        // Same as the SQL-login branch above except for the port. Keep the two
                        // strings in step when adding keywords.
                        connectionString = String.Format("Host={0};Port={1};Database={2};Integrated Security=False;Username={3};Password={4}", _database.ServerName, _database.SqlInstance, _database.DbName, _database.SQLAuthUser, RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(_database.SqlAuthPassword, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)));
                    }
                }
                else
                {
                    // Like its twin in the SQL-login branch, this uses IsNullOrEmpty, so an
                    // instance made only of spaces counts as set and is written into Port=
                    // unchanged.
                    if (string.IsNullOrEmpty(_database.SqlInstance))
                    {
                        // Example: ServerName "db01" and DbName "wf" give
                        // Host=db01;Database=wf;Integrated Security=True, which carries no user
                        // name or password.
                        connectionString = String.Format("Host={0};Database={1};Integrated Security=True", _database.ServerName, _database.DbName);
                    }
                    else
                    {
                        // Same as the line above with Port= inserted; SqlInstance goes in as the
                        // port value exactly as stored.
                        connectionString = String.Format("Host={0};Port={1};Database={2};Integrated Security=True", _database.ServerName, _database.SqlInstance, _database.DbName);
                    }
                }

                // All four shapes reach this single call, so every configured instance connects
                // through Npgsql.
                optionsBuilder.UseNpgsql(connectionString);
            }
            
            // Called on both paths, so base configuration still runs when _database is null.
            base.OnConfiguring(optionsBuilder);
        }

        /// <summary>
        /// Every DbSet is virtual, so a derived class or a mocking library can override it.
        /// Entities that get no ToTable call in OnModelCreating take their table name from their
        /// DbSet property name by EF Core convention.
        /// </summary>
        public virtual DbSet<ActionParameter> ActionParameter { get; set; }
        public virtual DbSet<ApprovalDetail> ApprovalDetail { get; set; }
        public virtual DbSet<ApprovalLog> ApprovalLog { get; set; }
        public virtual DbSet<ApprovalMapping> ApprovalMapping { get; set; }
        /// <summary>
        /// AppSetting resolves to the DtoLibrary.Database type through the alias at the top of the
        /// file. Its table is set to App_Setting below.
        /// </summary>
        public virtual DbSet<AppSetting> AppSetting { get; set; }
        public virtual DbSet<Log> Log { get; set; }
        public virtual DbSet<SchedulerDaily> SchedulerDaily { get; set; }
        public virtual DbSet<SchedulerHourly> SchedulerHourly { get; set; }
        public virtual DbSet<SchedulerMinutely> SchedulerMinutely { get; set; }
        public virtual DbSet<SchedulerMonthly> SchedulerMonthly { get; set; }
        public virtual DbSet<SchedulerWeekly> SchedulerWeekly { get; set; }
        public virtual DbSet<SchedulerYearly> SchedulerYearly { get; set; }
        public virtual DbSet<WfSchedule> WfSchedule { get; set; }
        public virtual DbSet<WfScheduleProcessingQueue> WfScheduleProcessingQueue { get; set; }
        public virtual DbSet<WfTimestamp> WfTimestamp { get; set; }
        public virtual DbSet<WfLog> WfLog { get; set; }
        public virtual DbSet<WfTrackingItem> WfTrackingItem { get; set; }
        /// <summary>
        /// The property is named WfTrackingItemValue while its type is WfTrackingItemValueSc. The
        /// table comes from ToTable("WF_Tracking_Item_Value") below, not from this name.
        /// </summary>
        public virtual DbSet<WfTrackingItemValueSc> WfTrackingItemValue { get; set; }
        /// <summary>
        /// WorkflowState is configured below only to make Guid required, so its table name is
        /// WorkflowState by convention.
        /// </summary>
        public virtual DbSet<WorkflowState> WorkflowState { get; set; }
        /// <summary>
        /// ScheduleLog and PendingWorkflows have no block in OnModelCreating. Their table names
        /// come from these property names, and their columns and keys come from EF Core conventions
        /// and their entity classes.
        /// </summary>
        public virtual DbSet<ScheduleLog> ScheduleLog { get; set; }
        public virtual DbSet<PendingWorkflows> PendingWorkflows { get; set; }

        /// <summary>
        /// Each block maps one entity class to table and column names that differ from its property
        /// names, for example Id to ID and IdWfTimestamp to ID_WF_Timestamp, and declares
        /// relationships. Npgsql quotes identifiers, so each name string must match the database's
        /// casing exactly. Types reached only through navigations, such as those behind GroupChild
        /// and WfVersion, still join the model by convention.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ActionParameter>(entity =>
            {
                entity.ToTable("Action_Parameter");

                entity.Property(e => e.Id).HasColumnName("ID");

                entity.Property(e => e.IdApprovalDetail).HasColumnName("ID_ApprovalDetail");

                // IsRequired marks the binary payload column NOT NULL in the model, so a null
                // value is rejected at the database when saving.
                entity.Property(e => e.NameValueBinary)
                    .IsRequired()
                    .HasColumnType("image");
            });

            modelBuilder.Entity<ApprovalDetail>(entity =>
            {
                entity.ToTable("Approval_Detail");

                entity.Property(e => e.Id).HasColumnName("ID");

                entity.Property(e => e.Comments).IsRequired();

                entity.Property(e => e.ExecutedAt).HasColumnType("datetime");

                entity.Property(e => e.IdGroupChildSubmittedBy).HasColumnName("ID_Group_Child_SubmittedBy");

                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");

                entity.Property(e => e.Status).IsRequired().HasMaxLength(100);

                entity.Property(e => e.SubmittedAt).HasColumnType("datetime");

                entity.Property(e => e.SubmitterEmail).IsRequired().HasMaxLength(100);

                // The principal key of ApprovalMapping is IdWfTimestampAction, so an
                // ApprovalDetail's IdWfTimestamp must equal the action timestamp id of an existing
                // mapping. ClientSetNull means that deleting a tracked mapping makes EF Core null
                // this FK on loaded details, while the database constraint itself does not
                // cascade.
                entity.HasOne(d => d.ApprovalMapping)
                    .WithMany(p => p.ApprovalDetail)
                    .HasForeignKey(d => d.IdWfTimestamp)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_Approval_Detail_WF_Timestamp");
            });

            modelBuilder.Entity<ApprovalLog>(entity =>
            {
                entity.Property(e => e.Status).IsRequired().HasMaxLength(50);

                entity.Property(e => e.Timestamp).HasColumnType("datetime");

                entity.Property(e => e.WfexecutionGuid).HasColumnName("WFExecutionGUID");
            });

            modelBuilder.Entity<ApprovalMapping>(entity =>
            {
                // The primary key is the action timestamp id, not the Id column. As a result, one
                // mapping row exists per action timestamp.
                entity.HasKey(e => e.IdWfTimestampAction);

                entity.ToTable("Approval_Mapping");

                entity.HasIndex(e => e.IdWfTimestampAction).HasName("IX_Approval_Mapping")
                    .IsUnique();

                entity.HasIndex(e => e.IdWfTimestampApproval).HasName("IX_Approval_Mapping_Approval");

                // ValueGeneratedNever means the caller must set IdWfTimestampAction before adding
                // a mapping. EF Core inserts the given value as is, and a second mapping with the
                // same value collides on the key.
                entity.Property(e => e.IdWfTimestampAction)
                    .HasColumnName("ID_WF_Timestamp_Action")
                    .ValueGeneratedNever();

                // Id is not part of the key but is generated by the database on insert. EF Core
                // reads the value back into the entity after SaveChanges.
                entity.Property(e => e.Id)
                    .HasColumnName("ID")
                    .ValueGeneratedOnAdd();

                entity.Property(e => e.IdWfTimestampApproval).HasColumnName("ID_WF_Timestamp_Approval");

                // One-to-one: an action timestamp has at most one ApprovalMapping, reachable from
                // the timestamp through its ApprovalMapping navigation.
                entity.HasOne(d => d.WfTimestampAction)
                    .WithOne(p => p.ApprovalMapping)
                    .HasForeignKey<ApprovalMapping>(d => d.IdWfTimestampAction)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_Approval_Mapping_WF_Timestamp");

                // Many-to-one: several mappings can point to the same approval timestamp, and
                // these rows are indexed by IX_Approval_Mapping_Approval.
                entity.HasOne(d => d.WfTimestampApproval)
                    .WithMany(p => p.ApprovalMappings)
                    .HasForeignKey(d => d.IdWfTimestampApproval)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_Approval_Mapping_WF_Timestamp1");
            });

            modelBuilder.Entity<AppSetting>(entity =>
            {
                entity.ToTable("App_Setting");

                entity.Property(e => e.Id).HasColumnName("ID");

                entity.Property(e => e.Name)
                    .IsRequired()
                    .HasMaxLength(100);

                entity.Property(e => e.Value).IsRequired();
            });

            modelBuilder.Entity<Log>(entity =>
            {
                entity.Property(e => e.Id).HasColumnName("ID");

                entity.Property(e => e.ApplicationHash).IsRequired();

                entity.Property(e => e.Message).IsRequired();

                entity.Property(e => e.Timestamp).HasColumnType("datetime");

                entity.Property(e => e.Type)
                    .IsRequired()
                    .HasMaxLength(50);

                entity.Property(e => e.Username).IsRequired();
            });

            // The scheduler tables share Start, StopNever, StopAfter and StopOn columns, plus a
            // repeat column (RepeatEach, or RepeatEachWeek for weekly). Column-name casing differs
            // between tables, for example Stop_after here and Stop_After in the monthly table.
            modelBuilder.Entity<SchedulerDaily>(entity =>
            {
                entity.ToTable("Scheduler_Daily");

                entity.Property(e => e.RepeatEach).HasColumnName("Repeat_each");

                entity.Property(e => e.Start).HasColumnType("datetime");

                entity.Property(e => e.StopAfter).HasColumnName("Stop_after");

                entity.Property(e => e.StopNever).HasColumnName("Stop_Never");

                entity.Property(e => e.StopOn)
                    .HasColumnName("Stop_on")
                    .HasColumnType("datetime");
            });

            modelBuilder.Entity<SchedulerHourly>(entity =>
            {
                entity.ToTable("Scheduler_Hourly");

                entity.Property(e => e.RepeatEach).HasColumnName("Repeat_each");

                entity.Property(e => e.Start).HasColumnType("datetime");

                entity.Property(e => e.StopAfter).HasColumnName("Stop_after");

                entity.Property(e => e.StopNever).HasColumnName("Stop_Never");

                entity.Property(e => e.StopOn)
                    .HasColumnName("Stop_on")
                    .HasColumnType("datetime");
            });

            modelBuilder.Entity<SchedulerMinutely>(entity =>
            {
                entity.ToTable("Scheduler_Minutely");

                entity.Property(e => e.RepeatEach).HasColumnName("Repeat_each");

                entity.Property(e => e.Start).HasColumnType("datetime");

                entity.Property(e => e.StopAfter).HasColumnName("Stop_after");

                entity.Property(e => e.StopNever).HasColumnName("Stop_Never");

                entity.Property(e => e.StopOn)
                    .HasColumnName("Stop_on")
                    .HasColumnType("datetime");
            });

            modelBuilder.Entity<SchedulerMonthly>(entity =>
            {
                entity.ToTable("Scheduler_Monthly");

                entity.Property(e => e.RepeatAfter).HasColumnName("Repeat_after");

                entity.Property(e => e.RepeatEach).HasColumnName("Repeat_each");

                entity.Property(e => e.Start).HasColumnType("datetime");

                // Capital A in Stop_After here, unlike the daily, hourly and minutely tables. With
                // quoted identifiers this string must match the monthly table's real column.
                entity.Property(e => e.StopAfter).HasColumnName("Stop_After");

                entity.Property(e => e.StopNever).HasColumnName("Stop_Never");

                entity.Property(e => e.StopOn)
                    .HasColumnName("Stop_On")
                    .HasColumnType("datetime");
            });

            // Each weekday has its own flag column, from Repeat_day_M through Repeat_day_Su, so a
            // weekly schedule can select any combination of days.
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

                entity.Property(e => e.Start).HasColumnType("datetime");

                entity.Property(e => e.StopAfter).HasColumnName("Stop_After");

                entity.Property(e => e.StopNever).HasColumnName("Stop_Never");

                // Back to lowercase Stop_on, although Stop_After above is capitalised; each string
                // follows this table's own columns.
                entity.Property(e => e.StopOn)
                    .HasColumnName("Stop_on")
                    .HasColumnType("datetime");
            });

            modelBuilder.Entity<SchedulerYearly>(entity =>
            {
                entity.ToTable("Scheduler_Yearly");

                entity.Property(e => e.RepeatEach).HasColumnName("Repeat_each");

                entity.Property(e => e.Start).HasColumnType("datetime");

                entity.Property(e => e.StopAfter).HasColumnName("Stop_After");

                entity.Property(e => e.StopNever).HasColumnName("Stop_Never");

                entity.Property(e => e.StopOn)
                    .HasColumnName("Stop_on")
                    .HasColumnType("datetime");
            });

            modelBuilder.Entity<WfLog>(entity =>
            {
                entity.ToTable("WF_Log");

                entity.Property(e => e.Id).HasColumnName("ID");

                entity.Property(e => e.Data).IsRequired();

                entity.Property(e => e.IdApprovalDetail).HasColumnName("ID_Approval_Detail");

                entity.Property(e => e.IdGroupChild).HasColumnName("ID_Group_Child");

                entity.Property(e => e.IdInstance).HasColumnName("ID_Instance");

                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");

                entity.Property(e => e.StartTimestamp)
                    .HasColumnName("Start_Timestamp")
                    .HasColumnType("datetime");

                entity.Property(e => e.EndTimestamp)
                    .HasColumnName("End_Timestamp")
                    .HasColumnType("datetime");

                entity.Property(e => e.Type)
                    .IsRequired()
                    .HasMaxLength(50);

                entity.Property(e => e.WfGuid)
                    .IsRequired()
                    .HasColumnName("WF_Guid")
                    .HasMaxLength(100);

                entity.Property(e => e.WfOutputs)
                    .HasColumnName("WF_Outputs")
                    .HasColumnType("image");

                // ClientSetNull here means deleting a tracked group child nulls IdGroupChild on
                // loaded WfLog rows; the database constraint does not cascade.
                entity.HasOne(d => d.GroupChild)
                    .WithMany(p => p.WfLog)
                    .HasForeignKey(d => d.IdGroupChild)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_WF_Log_Group_Child");

                // No OnDelete is given, so EF Core's default for this FK applies: cascade if
                // IdWfTimestamp is non-nullable, ClientSetNull if it is nullable.
                entity.HasOne(d => d.WfTimestamp)
                    .WithMany(p => p.WfLog)
                    .HasForeignKey(d => d.IdWfTimestamp)
                    .HasConstraintName("FK_WF_Log_WF_Timestamp");
            });

            modelBuilder.Entity<WfSchedule>(entity =>
            {
                entity.ToTable("WF_Schedule");

                entity.Property(e => e.Id).HasColumnName("ID");

                entity.Property(e => e.CompiledApprovalInfo)
                    .HasColumnType("image");

                entity.Property(e => e.CompiledWorkflow)
                    .IsRequired()
                    .HasColumnType("image");

                entity.Property(e => e.IdGroupChild).HasColumnName("ID_Group_Child");

                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");

                // The same SchedulerId column is the foreign key in all six scheduler relations
                // below, and SchedulerType is stored alongside it in Scheduler_Type.
                entity.Property(e => e.SchedulerId).HasColumnName("Scheduler_ID");

                entity.Property(e => e.SchedulerType).HasColumnName("Scheduler_Type");

                entity.Property(e => e.StartTime).HasColumnType("datetime");

                entity.Property(e => e.SubmitedAt).HasColumnType("datetime");

                entity.Property(e => e.LastExecutionTime).HasColumnType("datetime");

                entity.HasOne(d => d.GroupChild)
                    .WithMany(p => p.WfSchedule)
                    .HasForeignKey(d => d.IdGroupChild)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_WF_Schedule_Group_Child");

                entity.HasOne(d => d.WfTimestamp)
                    .WithMany(p => p.WfSchedule)
                    .HasForeignKey(d => d.IdWfTimestamp)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_WF_Schedule_WF_Timestamp");

                // Daily, monthly, weekly and yearly relations cascade deletes from the scheduler
                // row to its WfSchedule rows.
                entity.HasOne(d => d.SchedulerDaily)
                    .WithMany(p => p.WfSchedule)
                    .HasForeignKey(d => d.SchedulerId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_WF_Schedule_Scheduler_Daily");

                // The hourly and minutely relations state no delete behavior, so EF Core's default
                // for the nullability of SchedulerId applies to them.
                entity.HasOne(d => d.SchedulerHourly)
                    .WithMany(p => p.WfSchedule)
                    .HasForeignKey(d => d.SchedulerId)
                    .HasConstraintName("FK_WF_Schedule_Scheduler_Hourly");

                entity.HasOne(d => d.SchedulerMinutely)
                    .WithMany(p => p.WfSchedule)
                    .HasForeignKey(d => d.SchedulerId)
                    .HasConstraintName("FK_WF_Schedule_Scheduler_Minutely");

                entity.HasOne(d => d.SchedulerMonthly)
                    .WithMany(p => p.WfSchedule)
                    .HasForeignKey(d => d.SchedulerId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_WF_Schedule_Scheduler_Monthly");

                entity.HasOne(d => d.SchedulerWeekly)
                    .WithMany(p => p.WfSchedule)
                    .HasForeignKey(d => d.SchedulerId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_WF_Schedule_Scheduler_Weekly");

                entity.HasOne(d => d.SchedulerYearly)
                    .WithMany(p => p.WfSchedule)
                    .HasForeignKey(d => d.SchedulerId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_WF_Schedule_Scheduler_Yearly");
            });

            // Each queue row points to one WfSchedule through IdWfSchedule. It also stores
            // IdWfTimestamp as a plain column with no relationship declared for it here.
            modelBuilder.Entity<WfScheduleProcessingQueue>(entity =>
            {
                entity.ToTable("WF_Schedule_Processing_Queue");

                entity.Property(e => e.Id).HasColumnName("ID");

                entity.Property(e => e.IdWfSchedule).HasColumnName("ID_WF_Schedule");

                entity.Property(e => e.IdWfTimestamp).HasColumnName("ID_WF_Timestamp");

                entity.Property(e => e.ProcessingTimestamp).HasColumnType("datetime");

                // TriggerMachine is capped at 150 characters; longer values fail at the database
                // on save.
                entity.Property(e => e.TriggerMachine).HasMaxLength(150);

                // No OnDelete is given, so the default for the nullability of IdWfSchedule decides
                // whether deleting a schedule cascades to its queue rows.
                entity.HasOne(d => d.WfSchedule)
                    .WithMany(p => p.WfScheduleProcessingQueue)
                    .HasForeignKey(d => d.IdWfSchedule)
                    .HasConstraintName("FK_WF_Schedule_Processing_Queue_WF_Schedule");
            });

            modelBuilder.Entity<WfTimestamp>(entity =>
            {
                entity.ToTable("WF_Timestamp");

                entity.Property(e => e.Id).HasColumnName("ID");

                // Source and CleanedSource are mapped to xml columns. Source is required, while
                // CleanedSource may be null.
                entity.Property(e => e.CleanedSource).HasColumnType("xml");

                entity.Property(e => e.CustomGui).HasColumnName("CustomGUI");

                entity.Property(e => e.Description).IsRequired();

                entity.Property(e => e.Filename).IsRequired();

                entity.Property(e => e.Guiwidth).HasColumnName("GUIWidth");

                entity.Property(e => e.Icon).HasColumnType("image");

                entity.Property(e => e.IdLinuxRuntimeGroup).HasColumnName("ID_LinuxRuntimeGroup");

                entity.Property(e => e.IdRuntimeGroup).HasColumnName("ID_RuntimeGroup");

                entity.Property(e => e.IdWfVersion).HasColumnName("ID_WF_Version");

                entity.Property(e => e.Screenshot).HasColumnType("image");

                entity.Property(e => e.Source)
                    .IsRequired()
                    .HasColumnType("xml");

                entity.Property(e => e.Timestamp).HasColumnType("datetime");

                entity.Property(e => e.Type).IsRequired();

                entity.HasOne(d => d.WfVersion)
                    .WithMany(p => p.WfTimestamp)
                    .HasForeignKey(d => d.IdWfVersion)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_WF_Timestamp_WF_Version");
            });

            // WfTimestampActiveVotes has no DbSet property. Configuring it here still adds it to
            // the model, where it is reachable through Set<WfTimestampActiveVotes>() or the
            // WfTimestampActiveVotes navigation on WfTimestamp.
            modelBuilder.Entity<WfTimestampActiveVotes>(entity =>
            {
                entity.ToTable("WF_Timestamp_Active_Votes");

                entity.Property(e => e.Id).HasColumnName("ID");

                entity.Property(e => e.IdTimestamp).HasColumnName("ID_Timestamp");

                entity.Property(e => e.VoteTimestamp).HasColumnType("datetime");

                // VoterSamaccount is required and maps to the VoterSAMAccount column.
                entity.Property(e => e.VoterSamaccount)
                    .IsRequired()
                    .HasColumnName("VoterSAMAccount");

                entity.HasOne(d => d.WfTimestamp)
                    .WithMany(p => p.WfTimestampActiveVotes)
                    .HasForeignKey(d => d.IdTimestamp)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_WF_Timestamp_Active_Votes_WF_Timestamp");
            });

            modelBuilder.Entity<WfTrackingItem>(entity =>
            {
                entity.ToTable("WF_Tracking_Item");

                entity.Property(e => e.Id).HasColumnName("ID");

                entity.Property(e => e.IdGroupChild).HasColumnName("ID_Group_Child");

                entity.Property(e => e.WfGuid)
                    .IsRequired()
                    .HasColumnName("WF_Guid")
                    .HasMaxLength(100);

                entity.HasOne(d => d.GroupChild)
                    .WithMany(p => p.WfTrackingItem)
                    .HasForeignKey(d => d.IdGroupChild)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_WF_Tracking_Item_Group_Child");
            });

            // IdWfTrackingItem is mapped as a plain column; this block declares no relationship
            // from a value row to its WfTrackingItem.
            modelBuilder.Entity<WfTrackingItemValueSc>(entity =>
            {
                entity.ToTable("WF_Tracking_Item_Value");

                entity.Property(e => e.Id).HasColumnName("ID");

                entity.Property(e => e.IdWfTrackingItem).HasColumnName("ID_WF_Tracking_Item");

                entity.Property(e => e.Timestamp).HasColumnType("datetime");

                entity.Property(e => e.Value).IsRequired();
            });

            // Entity<WfTimestamp>() returns the same builder as the earlier WfTimestamp block, so
            // these calls apply to the same type. Where both blocks set the same facet, the call
            // here is the one that takes effect, so edits to WF_Timestamp mapping must be
            // reflected here.
            modelBuilder.Entity<WfTimestamp>(entity =>
            {
                entity.ToTable("WF_Timestamp");

                entity.Property(e => e.Id).HasColumnName("ID");

                entity.Property(e => e.CleanedSource).HasColumnType("xml");

                entity.Property(e => e.CustomGui).HasColumnName("CustomGUI");

                entity.Property(e => e.Description).IsRequired();

                entity.Property(e => e.Filename).IsRequired();

                entity.Property(e => e.Guiwidth).HasColumnName("GUIWidth");

                entity.Property(e => e.Icon).HasColumnType("image");

                entity.Property(e => e.IdLinuxRuntimeGroup).HasColumnName("ID_LinuxRuntimeGroup");

                entity.Property(e => e.IdRuntimeGroup).HasColumnName("ID_RuntimeGroup");

                entity.Property(e => e.IdWfVersion).HasColumnName("ID_WF_Version");

                entity.Property(e => e.Screenshot).HasColumnType("image");

                entity.Property(e => e.Source)
                    .IsRequired()
                    .HasColumnType("xml");

                entity.Property(e => e.Timestamp).HasColumnType("datetime");

                entity.Property(e => e.Type).IsRequired();

                entity.HasOne(d => d.WfVersion)
                    .WithMany(p => p.WfTimestamp)
                    .HasForeignKey(d => d.IdWfVersion)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_WF_Timestamp_WF_Version");
            });

            // Only Guid is configured; the table name, key and other columns come from conventions
            // and the WorkflowState class.
            modelBuilder.Entity<WorkflowState>(entity =>
            {
                entity.Property(e => e.Guid).IsRequired();
            });
        }
    }
}

/*
 * Describes to Entity Framework Core the complete relational model of a tenant database as it
 * stands once FsTenantInit is applied. For each entity it gives the columns with their names, SQL
 * types, lengths and nullability, plus its keys, indexes, table and schema. BuildTargetModel works
 * in two passes on one ModelBuilder. The first pass declares each entity's properties, keys,
 * indexes and table. The second pass re-opens the same entities by name and adds the foreign-key
 * relationships, their constraint names and their delete rules. Entities are addressed by
 * type-name strings, so the model is built from names alone. Most tables use the default schema.
 * ServiceDeploymentsTable and the System… entities go into the System.Activities.DurableInstancing
 * schema.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ELVONEX.DataAccess.FlowsterTenantMigrations
{
    public partial class FsTenantInit : Migration
    {
        /// <summary>
        /// Migration.TargetModel calls this method, so its result is the model the migrations
        /// runtime sees for this step. Calling Entity with a name that was already configured
        /// returns the same entity type rather than a new one. That is why the relationship blocks
        /// near the end add to the entities declared earlier instead of duplicating them. Every
        /// later statement depends on these model-level annotations being set first.
        /// </summary>
        protected override void BuildTargetModel(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
            // These three annotations apply model-wide. ProductVersion is descriptive metadata and
            // changes no column. MaxIdentifierLength caps generated identifiers at 128 characters,
            // SQL Server's limit. The IdentityColumn strategy makes IDENTITY the default way a
            // generated integer key gets its value.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

            // Maps ActionParameter onto the Action_Parameter table. It has an identity key, a
            // nullable text Guid, an unlinked nullable int and a required binary payload.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ActionParameter", b =>
                {
                    // This chain is the identity-key pattern that most entities below repeat. The
                    // CLR property Id maps to a column named ID, and SQL Server fills it through
                    // IDENTITY on insert. EF treats an unset value of 0 as "not yet assigned",
                    // omits it from the INSERT and reads back the generated number. For example,
                    // two new rows added to an empty table come back with 1 and 2 under the
                    // default seed and increment.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    // A string with no length, no IsRequired and no index becomes a nullable
                    // nvarchar(max) column.
                    b.Property<string>("Guid");

                    // Only a column rename is configured here, with no relationship. The database
                    // therefore does not check that a matching approval row exists, and a value of
                    // null is allowed.
                    b.Property<int?>("IdApprovalDetail")
                        .HasColumnName("ID_ApprovalDetail");

                    // The SQL type is forced to the legacy image type rather than the
                    // varbinary(max) a byte[] would get by default. IsRequired makes the column
                    // NOT NULL, so an insert with a null array is rejected, while an empty array
                    // is stored.
                    b.Property<byte[]>("NameValueBinary")
                        .IsRequired()
                        .HasColumnType("image");

                    b.HasKey("Id");

                    // The table name differs from the entity name. Raw SQL or views must use
                    // Action_Parameter, not ActionParameter.
                    b.ToTable("Action_Parameter");
                });

            // ActivityApprovalDetail holds one approval request: several message texts, a status
            // string, a submitter, the submission time and a required WfGuid. None of its Id…
            // columns is tied to another table by a foreign key in this model.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ActivityApprovalDetail", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("ActivityDisplayName");

                    b.Property<string>("ApprovedMessage");

                    // DaysValid is a non-nullable int, so the column is NOT NULL. If the caller
                    // never sets it, EF writes 0 rather than leaving it empty.
                    b.Property<int>("DaysValid");

                    b.Property<string>("DeniedMessage");

                    b.Property<string>("EmailContent");

                    // A bool? property becomes a nullable bit. The column can hold true, false or
                    // no value, and code reading it has to handle all three.
                    b.Property<bool?>("ExcludeInitUser");

                    b.Property<string>("ExpiredMessage");

                    b.Property<int?>("IdActivityApprovalRole")
                        .HasColumnName("ID_ActivityApprovalRole");

                    // IdGroupChildSubmittedBy is a required int with no foreign key in this model.
                    // Any integer is accepted, including one with no matching group child row.
                    b.Property<int>("IdGroupChildSubmittedBy")
                        .HasColumnName("ID_Group_Child_SubmittedBy");

                    b.Property<int?>("IdRole")
                        .HasColumnName("ID_Role");

                    b.Property<string>("NotificationText");

                    // HasMaxLength(50) on a Unicode string gives nvarchar(50). EF Core does not
                    // check the length before saving, so a 51-character value reaches SQL Server
                    // and is refused there as truncation.
                    b.Property<string>("NotifyUser")
                        .HasMaxLength(50);

                    b.Property<bool>("SendDefaultMails");

                    // IsUnicode(false) together with HasMaxLength(100) produces varchar(100) NOT
                    // NULL. Characters outside the database code page may not survive a round
                    // trip, and a 101-character value is rejected by the server.
                    b.Property<string>("Status")
                        .IsRequired()
                        .HasMaxLength(100)
                        .IsUnicode(false);

                    // datetime, not the provider default datetime2, is requested here. datetime
                    // cannot hold DateTime's default value, so a required SubmittedAt left unset
                    // fails on insert. Stored times are also rounded to steps of about 3 ms; for
                    // example, .001 seconds becomes .000.
                    b.Property<DateTime>("SubmittedAt")
                        .HasColumnType("datetime");

                    b.Property<string>("SubmitterEmail")
                        .IsRequired()
                        .HasMaxLength(100);

                    // The property WfGuid maps to column WF_Guid. It is a required nvarchar(max)
                    // with no index, so looking rows up by this value scans the table.
                    b.Property<string>("WfGuid")
                        .IsRequired()
                        .HasColumnName("WF_Guid");

                    b.HasKey("Id");

                    b.ToTable("Activity_Approval_Detail");
                });

            // ActivityApprovalRole keeps approval-role settings: required Users text, optional
            // EscalationUsers, and tri-state flags for approve-by-all and sequential approval. It
            // also has an optional Delay and a required ContinueExecution bit.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ActivityApprovalRole", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<bool?>("ApproveByAll");

                    // ContinueExecution is a plain bool and therefore a NOT NULL bit. Unlike the
                    // nullable flags around it, it always holds true or false, and it is false
                    // when not set.
                    b.Property<bool>("ContinueExecution");

                    b.Property<int?>("Delay");

                    b.Property<string>("EscalationUsers");

                    b.Property<bool?>("SequentialApproval");

                    // Users is the only required text column of this entity. A row without it is
                    // refused, but an empty string is accepted.
                    b.Property<string>("Users")
                        .IsRequired();

                    b.HasKey("Id");

                    b.ToTable("Activity_Approval_Role");
                });

            // ActivityApprovalVote records one vote: which approval detail it belongs to, which
            // group child cast it, when, and a short Voted code. Neither Id… column has a foreign
            // key in this model.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ActivityApprovalVote", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdActivityApprovalDetail")
                        .HasColumnName("ID_Activity_Approval_Detail");

                    b.Property<int>("IdGroupChild")
                        .HasColumnName("ID_Group_Child");

                    // This Timestamp column uses the SQL date type, so only the calendar day is
                    // kept. A value taken at 14:35 is read back at midnight of the same day, and
                    // two votes on one day cannot be ordered by this column.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("date");

                    // Voted is varchar(10) NOT NULL. Any value longer than ten characters is
                    // refused by the server.
                    b.Property<string>("Voted")
                        .IsRequired()
                        .HasMaxLength(10)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.ToTable("Activity_Approval_Vote");
                });

            // AdDomains stores connection settings for a directory domain in AD_Domains. Name,
            // LDAP path, Username and Password are required texts; ShortName, SiteName and two
            // flags are optional.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.AdDomains", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<bool?>("IsMachineDomain");

                    // The property Ldap is stored in a column spelled LDAP. Hand-written SQL must
                    // use the column name, and EF translates between the two spellings.
                    b.Property<string>("Ldap")
                        .IsRequired()
                        .HasColumnName("LDAP");

                    b.Property<string>("Name")
                        .IsRequired();

                    // Password is a required nvarchar(max). The model applies no column-level
                    // transformation, so whatever string the caller assigns is what the column
                    // holds.
                    b.Property<string>("Password")
                        .IsRequired();

                    b.Property<string>("ShortName");

                    b.Property<string>("SiteName");

                    // The property UseSsl maps to column UseSSL as a nullable bit. A missing value
                    // is distinct from false.
                    b.Property<bool?>("UseSsl")
                        .HasColumnName("UseSSL");

                    b.Property<string>("Username")
                        .IsRequired();

                    b.HasKey("Id");

                    b.ToTable("AD_Domains");
                });

            // Agent rows belong optionally to a service portal and carry a required Hash of up to
            // 100 characters plus a name and description. The relationship defined near the end
            // makes a portal's deletion remove its agents as well.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Agent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description")
                        .IsRequired();

                    b.Property<string>("Hash")
                        .IsRequired()
                        .HasMaxLength(100);

                    // IdServicePortal is an int?, so an agent may exist with no portal. Only when
                    // it is set must it name an existing Service_Portal row.
                    b.Property<int?>("IdServicePortal")
                        .HasColumnName("ID_Service_Portal");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.HasKey("Id");

                    // A non-unique index on the foreign-key column lets SQL Server find a portal's
                    // agents without a scan. It also supports the cascading delete from the portal
                    // side.
                    b.HasIndex("IdServicePortal");

                    b.ToTable("Agent");
                });

            // AgentSetting is a name/value pair attached to exactly one Agent through the required
            // IdAgent. Name and Value are required; Description is optional.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.AgentSetting", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description");

                    // Being a non-nullable int, IdAgent makes the relationship required. Every
                    // setting must point at an agent that already exists when it is inserted.
                    b.Property<int>("IdAgent")
                        .HasColumnName("ID_Agent");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.Property<string>("Value")
                        .IsRequired();

                    b.HasKey("Id");

                    // The index on IdAgent serves both lookups of an agent's settings and the
                    // cascade delete triggered when the agent goes away.
                    b.HasIndex("IdAgent");

                    b.ToTable("Agent_Setting");
                });

            // AppSetting is a flat name/value table. Neither a unique constraint nor an index is
            // defined on Name, so the same name can appear on several rows.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.AppSetting", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    // Name is nvarchar(100) NOT NULL. Value below has no length limit and becomes
                    // nvarchar(max) NOT NULL.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(100);

                    b.Property<string>("Value")
                        .IsRequired();

                    b.HasKey("Id");

                    b.ToTable("App_Setting");
                });

            // ApprovalDetail holds a submitted approval with required comments, status, submitter
            // and submission time, plus an optional ExecutedAt. Its IdWfTimestamp column is the
            // foreign key the relationship section ties to ApprovalMapping, and Vote rows cascade
            // from it.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ApprovalDetail", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Comments")
                        .IsRequired();

                    // ExecutedAt is a nullable datetime. It stays empty until a caller fills it
                    // in, and the model attaches no default.
                    b.Property<DateTime?>("ExecutedAt")
                        .HasColumnType("datetime");

                    b.Property<int>("IdGroupChildSubmittedBy")
                        .HasColumnName("ID_Group_Child_SubmittedBy");

                    // The property IdWfTimestamp maps to ID_WF_Timestamp. The relationship
                    // declared for it targets ApprovalMapping's primary key, IdWfTimestampAction,
                    // so inserted values must already exist there.
                    b.Property<int>("IdWfTimestamp")
                        .HasColumnName("ID_WF_Timestamp");

                    b.Property<string>("Status")
                        .IsRequired()
                        .HasMaxLength(100);

                    b.Property<DateTime>("SubmittedAt")
                        .HasColumnType("datetime");

                    b.Property<string>("SubmitterEmail")
                        .IsRequired()
                        .HasMaxLength(100);

                    b.HasKey("Id");

                    // This index backs the foreign key into Approval_Mapping. It also serves
                    // lookups of all details for one mapping.
                    b.HasIndex("IdWfTimestamp");

                    b.ToTable("Approval_Detail");
                });

            // ApprovalLog records counts and settings of an approval round. Unlike most tables
            // here, its key column keeps the default name Id because no HasColumnName is applied.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ApprovalLog", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    // ApprovalDetailId, GroupChildId and RoleId are plain required ints with no
                    // foreign keys in this model. The database accepts any integer in them.
                    b.Property<int>("ApprovalDetailId");

                    b.Property<int>("ApprovalType");

                    b.Property<bool?>("DenyAction");

                    b.Property<string>("DenyComment");

                    b.Property<int>("GroupChildId");

                    b.Property<bool>("IsSequential");

                    b.Property<int?>("NumberOfDays");

                    b.Property<int>("RoleId");

                    b.Property<string>("Status")
                        .IsRequired()
                        .HasMaxLength(50);

                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("datetime");

                    // The vote counters are NOT NULL ints. They start at 0 when the caller does
                    // not set them, and nothing in the model keeps them in step with the Vote
                    // rows.
                    b.Property<int>("VotesForNo");

                    b.Property<int>("VotesForYes");

                    // A Guid property maps to uniqueidentifier, and because Guid is a value type
                    // the column is NOT NULL. The property WfexecutionGuid is stored in column
                    // WFExecutionGUID.
                    b.Property<Guid>("WfexecutionGuid")
                        .HasColumnName("WFExecutionGUID");

                    b.HasKey("Id");

                    b.ToTable("ApprovalLog");
                });

            // ApprovalMapping links two WfTimestamp rows, an action side and an approval side,
            // with a DaysValid count. Its primary key is IdWfTimestampAction, not Id, which makes
            // it the dependent end of a one-to-one relationship with WfTimestamp.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ApprovalMapping", b =>
                {
                    b.Property<int>("IdWfTimestampAction")
                        .HasColumnName("ID_WF_Timestamp_Action");

                    b.Property<int>("DaysValid");

                    // Id is still an IDENTITY column filled by the database, but it is not the
                    // key. Nothing elsewhere in this model refers to it.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdWfTimestampApproval")
                        .HasColumnName("ID_WF_Timestamp_Approval");

                    // Because the key column is also the one-to-one foreign key, each WfTimestamp
                    // can be the action side of at most one mapping. The caller must supply this
                    // value, since no generation is configured for it.
                    b.HasKey("IdWfTimestampAction");

                    // A separately named unique index IX_Approval_Mapping is declared on the same
                    // column as the primary key. Keep its name unchanged if other code or scripts
                    // refer to it.
                    b.HasIndex("IdWfTimestampAction")
                        .IsUnique()
                        .HasName("IX_Approval_Mapping");

                    // This index is non-unique, so many mappings may point at the same
                    // approval-side WfTimestamp. That matches the one-to-many relationship
                    // declared later.
                    b.HasIndex("IdWfTimestampApproval")
                        .HasName("IX_Approval_Mapping_Approval");

                    b.ToTable("Approval_Mapping");
                });

            // CachedChecks pairs an optional user id with an optional image-typed blob. Its key
            // column is explicitly named Id, the same as the property.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.CachedChecks", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Id")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<byte[]>("CachedCats")
                        .HasColumnType("image");

                    // UserId is a nullable int named UserID in the table. It has no foreign key
                    // and no index, so finding a user's row scans the table.
                    b.Property<int?>("UserId")
                        .HasColumnName("UserID");

                    b.HasKey("Id");

                    b.ToTable("CachedChecks");
                });

            // Category rows carry a required Name, optional Description, an image Icon, ordering
            // and several tri-state flags. ParentId is a nullable int with no foreign key.
            // WfDisplayName rows reference a category, and the restrict rule on that link blocks
            // deleting a category still in use.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Category", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description");

                    b.Property<byte[]>("Icon")
                        .HasColumnType("image");

                    b.Property<bool?>("IsDeleted");

                    b.Property<bool?>("IsReadOnly");

                    b.Property<bool?>("IsSnippetCategory");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.Property<int?>("OrderIndex");

                    // ParentId is stored as ParentID. No relationship is declared on it, so a
                    // value pointing at a missing category is accepted and cycles are not
                    // prevented by the database.
                    b.Property<int?>("ParentId")
                        .HasColumnName("ParentID");

                    b.HasKey("Id");

                    b.ToTable("Category");
                });

            // Components holds five optional descriptive text columns and an identity key. Every
            // text column, including the one named GUID, is a nullable nvarchar(max) without an
            // index.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Components", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Endpoint");

                    b.Property<string>("Guid")
                        .HasColumnName("GUID");

                    b.Property<string>("Name");

                    b.Property<string>("ServerIp");

                    b.Property<string>("ServerName");

                    b.HasKey("Id");

                    b.ToTable("Components");
                });

            // CustomControlType is a lookup table whose key is not generated. Without
            // ValueGeneratedOnAdd, the caller must assign every Id, and inserting 0 stores 0
            // rather than asking the database for a number. Five parameter data-source tables
            // reference it.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomControlType", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnName("ID");

                    // Name is nvarchar(100) NOT NULL. Two rows may share a name, because no unique
                    // index is defined.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(100);

                    b.HasKey("Id");

                    b.ToTable("Custom_Control_Type");
                });

            // Dashboard has only a required name and an optional description. Its links to gadgets
            // and group children live in two mapping tables that declare no foreign keys here.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Dashboard", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.HasKey("Id");

                    b.ToTable("Dashboard");
                });

            // This mapping joins dashboards and gadgets by plain int columns. Without foreign
            // keys, indexes or a unique pair constraint, the same pair can be stored twice, and
            // deleting either side leaves mapping rows behind.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.DashboardDashboardGadgetMapping", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdDashboard")
                        .HasColumnName("ID_Dashboard");

                    b.Property<int>("IdGadget")
                        .HasColumnName("ID_Gadget");

                    b.HasKey("Id");

                    b.ToTable("Dashboard_Dashboard_Gadget_Mapping");
                });

            // DashboardGadget stores grid placement (Col, Row) and size (SizeX, SizeY) as NOT NULL
            // ints, plus an int Type and an IsConfigured bit. Every one of them defaults to 0 or
            // false when not set.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.DashboardGadget", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("Col");

                    b.Property<bool>("IsConfigured");

                    b.Property<int>("Row");

                    b.Property<int>("SizeX");

                    b.Property<int>("SizeY");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.ToTable("Dashboard_Gadget");
                });

            // DashboardGadgetConfiguration holds key/value settings per gadget. Key is required up
            // to 255 characters and Value is optional up to 255; GadgetId has no foreign key.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.DashboardGadgetConfiguration", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("GadgetId");

                    // With no column type given, this byte[] becomes varbinary(max). That differs
                    // from the image type requested for the other binary columns in this model.
                    b.Property<byte[]>("Image");

                    b.Property<string>("Key")
                        .IsRequired()
                        .HasMaxLength(255);

                    b.Property<string>("Value")
                        .HasMaxLength(255);

                    b.HasKey("Id");

                    b.ToTable("Dashboard_Gadget_Configuration");
                });

            // DashboardGroupChildMapping assigns dashboards to group children with a tri-state
            // IsDefault flag. No constraint stops several rows for one group child from all being
            // marked default.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.DashboardGroupChildMapping", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdDashboard")
                        .HasColumnName("ID_Dashboard");

                    // The column here is ID_GroupChild without an inner underscore, while most
                    // tables use ID_Group_Child. Raw SQL must match each table's own spelling.
                    b.Property<int>("IdGroupChild")
                        .HasColumnName("ID_GroupChild");

                    b.Property<bool?>("IsDefault");

                    b.HasKey("Id");

                    b.ToTable("Dashboard_GroupChild_Mapping");
                });

            // DataSourceType is a second lookup table with caller-assigned Id values and a
            // required Description of at most 50 characters. The parameter data-source tables
            // point at it through restrict-style foreign keys, so a referenced type cannot be
            // deleted.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.DataSourceType", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnName("ID");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasMaxLength(50);

                    b.HasKey("Id");

                    b.ToTable("DataSource_Type");
                });

            // EmailToken stores single tokens with their approval reference, domain, group child
            // identifier, expiry and a WasUsed flag. The key uses the default column name Id.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.EmailToken", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("ApprovalId");

                    b.Property<int>("ApprovalType");

                    b.Property<string>("Domain")
                        .IsRequired();

                    // No column type is given for this DateTime, so the provider default datetime2
                    // applies. It has a wider range and finer precision than the datetime columns
                    // used elsewhere.
                    b.Property<DateTime>("ExpirationDate");

                    b.Property<string>("GroupChildIdentifier")
                        .IsRequired();

                    b.Property<string>("Token")
                        .IsRequired();

                    b.Property<bool>("WasUsed");

                    b.HasKey("Id");

                    // The unique index means no two rows may hold the same Token, and a duplicate
                    // insert fails. Because Token is indexed and has no declared length, the SQL
                    // Server provider gives it a bounded 450-character type instead of
                    // nvarchar(max), so longer tokens are rejected.
                    b.HasIndex("Token")
                        .IsUnique();

                    b.ToTable("EmailToken");
                });

            // FlowsterInstance stores connection data for an instance: name, description, a GUID
            // string, API user, password and URL, all optional. Instances are filed into folders
            // through Instance_Folder_Mapping.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.FlowsterInstance", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    // The property Apiuser maps to column APIUser. Likewise Guid maps to GUID and
                    // Url to URL further down, so SQL must use the uppercase spellings.
                    b.Property<string>("Apiuser")
                        .HasColumnName("APIUser");

                    b.Property<string>("Description");

                    b.Property<string>("Guid")
                        .HasColumnName("GUID");

                    b.Property<string>("Name");

                    b.Property<string>("Password");

                    b.Property<string>("Url")
                        .HasColumnName("URL");

                    b.HasKey("Id");

                    b.ToTable("FlowsterInstance");
                });

            // Group has a required Name, an optional Description, a Type of up to 50 characters
            // and a ParentId with no foreign key. It is the principal for many mapping tables
            // (group children, roles, scripts, portals, web services), several of which cascade
            // when a group is deleted.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Group", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.Property<int?>("ParentId")
                        .HasColumnName("ParentID");

                    // HasMaxLength(50) without IsUnicode(false) yields nvarchar(50), which is
                    // nullable because the property is not required.
                    b.Property<string>("Type")
                        .HasMaxLength(50);

                    b.HasKey("Id");

                    b.ToTable("Group");
                });

            // GroupChild rows have a required Identifier and optional Domain and display name, and
            // are typed through an optional link to GroupChildType. Many tables reference a group
            // child. Some of those links cascade on delete, such as WebServiceUser and WfUser,
            // while most block deletion while rows exist.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    // DisplayName is stored in column Display_Name as nvarchar(100). The chained
                    // calls only rename the column and cap its length.
                    b.Property<string>("DisplayName")
                        .HasColumnName("Display_Name")
                        .HasMaxLength(100);

                    b.Property<string>("Domain")
                        .HasMaxLength(500);

                    b.Property<int?>("IdGroupChildType")
                        .HasColumnName("ID_Group_Child_Type");

                    // Identifier is nvarchar(500) NOT NULL with no unique index, so the database
                    // does not stop two group children from sharing an identifier.
                    b.Property<string>("Identifier")
                        .IsRequired()
                        .HasMaxLength(500);

                    b.HasKey("Id");

                    // Index for the optional GroupChildType foreign key. Rows whose type is null
                    // are still stored in the index.
                    b.HasIndex("IdGroupChildType");

                    b.ToTable("Group_Child");
                });

            // GroupChildMapping is a join table between Group and GroupChild with its own identity
            // key. Each side is indexed separately, with no unique constraint on the pair, so
            // repeating a pair adds a second row.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChildMapping", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdGroup")
                        .HasColumnName("ID_Group");

                    b.Property<int>("IdGroupChild")
                        .HasColumnName("ID_Group_Child");

                    b.HasKey("Id");

                    // Two single-column indexes serve the two directions of lookup: the members of
                    // a group, and the groups of a child.
                    b.HasIndex("IdGroup");

                    b.HasIndex("IdGroupChild");

                    b.ToTable("Group_Child_Mapping");
                });

            // GroupChildType is a lookup whose Id is assigned by the caller, not by IDENTITY. Type
            // is a required text column of unlimited length.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChildType", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnName("ID");

                    b.Property<string>("Type")
                        .IsRequired();

                    b.HasKey("Id");

                    b.ToTable("Group_Child_Type");
                });

            // GvAttribute attaches name/type/value attributes to a GvVariable through the required
            // IdGvVariable. Only Name is required among its text columns.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvAttribute", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description");

                    // The property IdGvVariable maps to column ID_GV_Variable. Its foreign key,
                    // declared later, has no cascade, so a variable with attributes cannot be
                    // deleted until they are removed.
                    b.Property<int>("IdGvVariable")
                        .HasColumnName("ID_GV_Variable");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.Property<string>("Type");

                    b.Property<string>("Value");

                    b.HasKey("Id");

                    b.HasIndex("IdGvVariable");

                    b.ToTable("GV_Attribute");
                });

            // GvDatasourceMapping links a GvVariable, a WfTimestamp and a parameter id. Its
            // property names differ from the column names (GlobalVariableId→GV_ID,
            // WfParameterId→Parameter_ID, WfTimestampId→WF_ID), so SQL must use the column names.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvDatasourceMapping", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    // GlobalVariableId is the foreign key of a cascading relationship. Deleting
                    // the referenced GvVariable deletes these mapping rows as well.
                    b.Property<int>("GlobalVariableId")
                        .HasColumnName("GV_ID");

                    // WfParameterId has no relationship or index in this model. The database
                    // accepts any integer here.
                    b.Property<int>("WfParameterId")
                        .HasColumnName("Parameter_ID");

                    b.Property<int>("WfTimestampId")
                        .HasColumnName("WF_ID");

                    b.HasKey("Id");

                    // These two indexes cover both foreign keys of the table. They serve the
                    // cascade from the variable side and lookups by timestamp.
                    b.HasIndex("GlobalVariableId");

                    b.HasIndex("WfTimestampId");

                    b.ToTable("GV_DataSource_Mapping");
                });

            // GvFolder rows have a required name and description. The parent is referenced by
            // ParentName as text rather than by id, so a rename on one row is not reflected in its
            // children.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvFolder", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description")
                        .IsRequired();

                    b.Property<string>("Name")
                        .IsRequired();

                    b.Property<string>("ParentName");

                    b.HasKey("Id");

                    b.ToTable("GV_Folder");
                });

            // GvFolderGroupMapping assigns folders to groups. Only IdFolder is indexed and
            // constrained; IdGrp (column ID_GRP) is a plain int with no foreign key to Group.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvFolderGroupMapping", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdFolder")
                        .HasColumnName("ID_Folder");

                    b.Property<int>("IdGrp")
                        .HasColumnName("ID_GRP");

                    b.HasKey("Id");

                    b.HasIndex("IdFolder");

                    b.ToTable("GV_Folder_Group_Mapping");
                });

            // GvGroupMapping links variables to groups. IdGv is a restrict-style foreign key to
            // GvVariable, while IdGrp has no relationship.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvGroupMapping", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdGrp")
                        .HasColumnName("ID_GRP");

                    b.Property<int>("IdGv")
                        .HasColumnName("ID_GV");

                    b.HasKey("Id");

                    b.HasIndex("IdGv");

                    b.ToTable("GV_Group_Mapping");
                });

            // GvTimestampMapping links a GvVariable to a WfTimestamp. Both foreign keys are
            // declared with cascade, so removing either end removes the mapping rows.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvTimestampMapping", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdGlobalVariable")
                        .HasColumnName("ID_GlobalVariable");

                    b.Property<int>("IdWfTimestamp")
                        .HasColumnName("ID_WF_Timestamp");

                    b.HasKey("Id");

                    b.HasIndex("IdGlobalVariable");

                    b.HasIndex("IdWfTimestamp");

                    b.ToTable("GV_Timestamp_Mapping");
                });

            // GvVariable holds a named, optionally typed value. Its folder is tied by the required
            // FolderName text rather than by id. GvAttribute, GvGroupMapping, GvTimestampMapping
            // and GvDatasourceMapping all reference its key.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvVariable", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description");

                    b.Property<string>("FolderName")
                        .IsRequired();

                    b.Property<string>("Name")
                        .IsRequired();

                    b.Property<string>("Type");

                    b.Property<string>("Value");

                    b.HasKey("Id");

                    b.ToTable("GV_Variable");
                });

            // InstanceFolder is a folder node with a nullable ParentID and no foreign key to
            // itself. The tree shape is therefore not enforced by the database.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.InstanceFolder", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description");

                    b.Property<string>("Folder");

                    b.Property<int?>("ParentId")
                        .HasColumnName("ParentID");

                    b.HasKey("Id");

                    b.ToTable("InstanceFolder");
                });

            // InstanceFolderMapping joins FlowsterInstance and InstanceFolder. Both key columns
            // are nullable, so a row may name only a folder, only an instance or neither. Neither
            // relationship cascades.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.InstanceFolderMapping", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int?>("FolderId")
                        .HasColumnName("FolderID");

                    b.Property<int?>("InstanceId")
                        .HasColumnName("InstanceID");

                    b.HasKey("Id");

                    // Both foreign-key columns are indexed. This supports deleting checks on the
                    // principals and lookups in both directions.
                    b.HasIndex("FolderId");

                    b.HasIndex("InstanceId");

                    b.ToTable("Instance_Folder_Mapping");
                });

            // JavascriptVariable stores a required Name per timestamp id. IdTimestamp maps to
            // Id_Timestamp and has no foreign key or index.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.JavascriptVariable", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdTimestamp")
                        .HasColumnName("Id_Timestamp");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.HasKey("Id");

                    b.ToTable("JavascriptVariable");
                });

            // Log keeps application log entries with required ApplicationHash, Message, Type (up
            // to 50) and Username. Exception and Timestamp are optional; no index is defined
            // beyond the key, so queries by time or type scan the table.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Log", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("ApplicationHash")
                        .IsRequired();

                    b.Property<string>("Exception");

                    b.Property<string>("Message")
                        .IsRequired();

                    // Timestamp is a nullable datetime, so an entry may be written without a time.
                    // The model supplies no database default.
                    b.Property<DateTime?>("Timestamp")
                        .HasColumnType("datetime");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasMaxLength(50);

                    b.Property<string>("Username")
                        .IsRequired();

                    b.HasKey("Id");

                    b.ToTable("Log");
                });

            // PendingWorkflows is a queue-like table where every column except the identity key is
            // nullable and keeps its property name. Its key column is Id, and RuntimeBindingId,
            // RuntimeGroupId and WfId carry no foreign keys.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.PendingWorkflows", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("BlockingBookmarkName");

                    b.Property<bool?>("FromDesigner");

                    // No column type is set on the DateTime? columns of this table, so HandledAt
                    // and SubmittedAt use datetime2.
                    b.Property<DateTime?>("HandledAt");

                    b.Property<bool?>("Lock");

                    b.Property<bool?>("RequiresResume");

                    // ResumeValue and the start-parameters blob below become varbinary(max)
                    // columns because no type is given.
                    b.Property<byte[]>("ResumeValue");

                    b.Property<int?>("RuntimeBindingId");

                    b.Property<int?>("RuntimeGroupId");

                    b.Property<string>("Status");

                    b.Property<DateTime?>("SubmittedAt");

                    b.Property<string>("WfGuid");

                    b.Property<int?>("WfId");

                    // The column takes the property name exactly as spelled. Renaming the property
                    // without adding HasColumnName would rename the column too.
                    b.Property<byte[]>("WorkflwoStartParameters");

                    b.HasKey("Id");

                    b.ToTable("PendingWorkflows");
                });

            // Permission rows carry a required Name, SerializedPermission text and a required
            // IdGroup. Description is optional.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Permission", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description");

                    // IdGroup is a string here, stored in ID_Group. No relationship is declared on
                    // it, so it is not tied to Group's int key.
                    b.Property<string>("IdGroup")
                        .IsRequired()
                        .HasColumnName("ID_Group");

                    b.Property<string>("Name")
                        .IsRequired();

                    // SerializedPermission maps to Serialized_Permission as nvarchar(max) NOT
                    // NULL. The format of its content is not constrained by the database.
                    b.Property<string>("SerializedPermission")
                        .IsRequired()
                        .HasColumnName("Serialized_Permission");

                    b.HasKey("Id");

                    b.ToTable("Permission");
                });

            // PermissionCategoryMapping joins permissions and categories by plain required ints.
            // It has no foreign keys or indexes, so orphaned and duplicate pairs are both
            // possible.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.PermissionCategoryMapping", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdCategory")
                        .HasColumnName("ID_Category");

                    b.Property<int>("IdPermission")
                        .HasColumnName("ID_Permission");

                    b.HasKey("Id");

                    b.ToTable("Permission_Category_Mapping");
                });

            // PersistanceLogs uses a long key, so its IDENTITY column is bigint. The table records
            // start and end times, a status, a user id and a required WorkflowGUID text.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.PersistanceLogs", b =>
                {
                    // With long instead of int, the counter can go far beyond the int limit of
                    // 2,147,483,647 before overflowing.
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<DateTime?>("EndExecution")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("StartExecution")
                        .HasColumnType("datetime");

                    b.Property<string>("Status");

                    b.Property<int>("UserId");

                    b.Property<string>("WorkflowGuid")
                        .IsRequired()
                        .HasColumnName("WorkflowGUID");

                    b.HasKey("Id");

                    b.ToTable("PersistanceLogs");
                });

            // Role carries a required Name, optional Description and tri-state approval flags with
            // an optional Delay. Deleting a role cascades to its RoleGroup, RoleMapping and
            // RoleUser rows.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<bool?>("ApproveByAll");

                    b.Property<int?>("Delay");

                    b.Property<string>("Description");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.Property<bool?>("SequentialApproval");

                    b.HasKey("Id");

                    b.ToTable("Role");
                });

            // RoleGroup assigns groups to roles with an optional OrderIndex. Deleting the role
            // removes these rows; deleting the group is refused while rows still reference it.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.RoleGroup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdGroup")
                        .HasColumnName("ID_Group");

                    b.Property<int>("IdRole")
                        .HasColumnName("ID_Role");

                    // OrderIndex is a nullable int. Rows without a value have no defined order
                    // among those that have one unless the query sorts nulls explicitly.
                    b.Property<int?>("OrderIndex");

                    b.HasKey("Id");

                    b.HasIndex("IdGroup");

                    b.HasIndex("IdRole");

                    b.ToTable("Role_Group");
                });

            // RoleMapping links roles to WfTimestamp rows. Both relationships cascade, so deleting
            // either a role or a timestamp deletes the mapping.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.RoleMapping", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdRole")
                        .HasColumnName("ID_Role");

                    b.Property<int>("IdWfTimestamp")
                        .HasColumnName("ID_WF_Timestamp");

                    b.HasKey("Id");

                    b.HasIndex("IdRole");

                    b.HasIndex("IdWfTimestamp");

                    b.ToTable("Role_Mapping");
                });

            // RoleUser assigns group children to roles with an optional OrderIndex. The role side
            // cascades; the group-child side does not, so a group child still holding roles cannot
            // be deleted.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.RoleUser", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdGroupChild")
                        .HasColumnName("ID_Group_Child");

                    b.Property<int>("IdRole")
                        .HasColumnName("ID_Role");

                    b.Property<int?>("OrderIndex");

                    b.HasKey("Id");

                    b.HasIndex("IdGroupChild");

                    b.HasIndex("IdRole");

                    b.ToTable("Role_User");
                });

            // RuntimeBinding ties an endpoint to a runtime group and a runtime type, with optional
            // domain, credentials and the time and score of the last check. Both foreign keys are
            // required and neither cascades.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.RuntimeBinding", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Domain");

                    b.Property<string>("Endpoint")
                        .IsRequired();

                    b.Property<int>("IdRuntimeGroup")
                        .HasColumnName("ID_Runtime_Group");

                    b.Property<int>("IdRuntimeType")
                        .HasColumnName("ID_Runtime_Type");

                    // LastCheck has no column type, so it is datetime2. LastScore below is a
                    // double? and becomes a nullable float column.
                    b.Property<DateTime?>("LastCheck");

                    b.Property<double?>("LastScore");

                    b.Property<string>("Password");

                    b.Property<string>("UserName");

                    b.HasKey("Id");

                    b.HasIndex("IdRuntimeGroup");

                    b.HasIndex("IdRuntimeType");

                    b.ToTable("Runtime_Binding");
                });

            // RuntimeGroup has an optional GroupName and a Type stored as a nullable bit, so Type
            // can only be true, false or empty.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.RuntimeGroup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("GroupName");

                    b.Property<bool?>("Type");

                    b.HasKey("Id");

                    b.ToTable("Runtime_Group");
                });

            // RuntimeGroupSecurityGroupMapping links runtime groups to Group rows. The navigation
            // to Group is named SecurityGroup, and the column is ID_SecurityGroup. Neither side
            // cascades.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.RuntimeGroupSecurityGroupMapping", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdRuntimeGroup")
                        .HasColumnName("ID_RuntimeGroup");

                    b.Property<int>("IdSecurityGroup")
                        .HasColumnName("ID_SecurityGroup");

                    b.HasKey("Id");

                    b.HasIndex("IdRuntimeGroup");

                    b.HasIndex("IdSecurityGroup");

                    b.ToTable("Runtime_Group_Security_Group_Mapping");
                });

            // RuntimeType is a small lookup with an identity key and a required Name.
            // RuntimeBinding rows reference it, so a type in use cannot be deleted.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.RuntimeType", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Name")
                        .IsRequired();

                    b.HasKey("Id");

                    b.ToTable("Runtime_Type");
                });

            // ScheduleParameters stores name/value/display-value triples for a scheduled item. Its
            // key uses the default column name Id, and IdScheduled has no foreign key.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ScheduleParameters", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("DisplayValue");

                    b.Property<int>("IdScheduled");

                    b.Property<string>("Name");

                    b.Property<string>("Value");

                    b.HasKey("Id");

                    b.ToTable("ScheduleParameters");
                });

            // SchedulerDaily describes a recurrence: a required Start, a required RepeatEach
            // interval and three optional ways to stop (after a count, never, or on a time). The
            // hourly, minutely and yearly tables repeat this layout. The monthly table adds
            // RepeatAfter, and the weekly one has day flags and RepeatEachWeek instead of
            // RepeatEach.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SchedulerDaily", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    // NumberOfExecutions is nullable and has no default. The model does not say
                    // whether it is filled by the caller or counted elsewhere.
                    b.Property<int?>("NumberOfExecutions");

                    // RepeatEach maps to Repeat_each as a NOT NULL int. A schedule created without
                    // setting it stores 0.
                    b.Property<int>("RepeatEach")
                        .HasColumnName("Repeat_each");

                    b.Property<DateTime>("Start")
                        .HasColumnType("datetime");

                    // StopAfter, StopNever and StopOn are independent nullable columns. The
                    // database does not require exactly one of them to be set.
                    b.Property<int?>("StopAfter")
                        .HasColumnName("Stop_after");

                    b.Property<bool?>("StopNever")
                        .HasColumnName("Stop_Never");

                    // Stop_on uses lower-case "on" here. The monthly table spells it Stop_On,
                    // which matters to anything comparing column names case-sensitively.
                    b.Property<DateTime?>("StopOn")
                        .HasColumnName("Stop_on")
                        .HasColumnType("datetime");

                    b.HasKey("Id");

                    b.ToTable("Scheduler_Daily");
                });

            // SchedulerHourly has the same columns and spellings as the daily table. WfSchedule's
            // relationship to it has no cascade, unlike the daily one.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SchedulerHourly", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int?>("NumberOfExecutions");

                    b.Property<int>("RepeatEach")
                        .HasColumnName("Repeat_each");

                    b.Property<DateTime>("Start")
                        .HasColumnType("datetime");

                    b.Property<int?>("StopAfter")
                        .HasColumnName("Stop_after");

                    b.Property<bool?>("StopNever")
                        .HasColumnName("Stop_Never");

                    b.Property<DateTime?>("StopOn")
                        .HasColumnName("Stop_on")
                        .HasColumnType("datetime");

                    b.HasKey("Id");

                    b.ToTable("Scheduler_Hourly");
                });

            // SchedulerMinutely mirrors the daily layout. Its link from WfSchedule also has no
            // cascade.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SchedulerMinutely", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int?>("NumberOfExecutions");

                    b.Property<int>("RepeatEach")
                        .HasColumnName("Repeat_each");

                    b.Property<DateTime>("Start")
                        .HasColumnType("datetime");

                    b.Property<int?>("StopAfter")
                        .HasColumnName("Stop_after");

                    b.Property<bool?>("StopNever")
                        .HasColumnName("Stop_Never");

                    b.Property<DateTime?>("StopOn")
                        .HasColumnName("Stop_on")
                        .HasColumnType("datetime");

                    b.HasKey("Id");

                    b.ToTable("Scheduler_Minutely");
                });

            // SchedulerMonthly adds a required RepeatAfter bit to the shared layout. It also uses
            // upper-case Stop_After and Stop_On column names.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SchedulerMonthly", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int?>("NumberOfExecutions");

                    // RepeatAfter is a plain bool, so it is NOT NULL and false when not set.
                    b.Property<bool>("RepeatAfter")
                        .HasColumnName("Repeat_after");

                    b.Property<int>("RepeatEach")
                        .HasColumnName("Repeat_each");

                    b.Property<DateTime>("Start")
                        .HasColumnType("datetime");

                    b.Property<int?>("StopAfter")
                        .HasColumnName("Stop_After");

                    b.Property<bool?>("StopNever")
                        .HasColumnName("Stop_Never");

                    b.Property<DateTime?>("StopOn")
                        .HasColumnName("Stop_On")
                        .HasColumnType("datetime");

                    b.HasKey("Id");

                    b.ToTable("Scheduler_Monthly");
                });

            // SchedulerWeekly replaces RepeatEach with RepeatEachWeek and adds seven tri-state day
            // flags. EF lists properties by name, so the day flags appear as Fr, M, Sa, Su, T, Th,
            // W rather than in week order.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SchedulerWeekly", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int?>("NumberOfExecutions");

                    // Each day flag maps to a Repeat_day_… column as a nullable bit. A null day is
                    // neither selected nor explicitly excluded.
                    b.Property<bool?>("RepeatDayFr")
                        .HasColumnName("Repeat_day_Fr");

                    b.Property<bool?>("RepeatDayM")
                        .HasColumnName("Repeat_day_M");

                    b.Property<bool?>("RepeatDaySa")
                        .HasColumnName("Repeat_day_Sa");

                    b.Property<bool?>("RepeatDaySu")
                        .HasColumnName("Repeat_day_Su");

                    b.Property<bool?>("RepeatDayT")
                        .HasColumnName("Repeat_day_T");

                    b.Property<bool?>("RepeatDayTh")
                        .HasColumnName("Repeat_day_Th");

                    b.Property<bool?>("RepeatDayW")
                        .HasColumnName("Repeat_day_W");

                    // RepeatEachWeek maps to Repeat_each_week and is a NOT NULL int. It defaults
                    // to 0 if not set.
                    b.Property<int>("RepeatEachWeek")
                        .HasColumnName("Repeat_each_week");

                    b.Property<DateTime>("Start")
                        .HasColumnType("datetime");

                    b.Property<int?>("StopAfter")
                        .HasColumnName("Stop_After");

                    b.Property<bool?>("StopNever")
                        .HasColumnName("Stop_Never");

                    b.Property<DateTime?>("StopOn")
                        .HasColumnName("Stop_on")
                        .HasColumnType("datetime");

                    b.HasKey("Id");

                    b.ToTable("Scheduler_Weekly");
                });

            // SchedulerYearly keeps the shared layout with Stop_After upper-case but Stop_on
            // lower-case.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SchedulerYearly", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int?>("NumberOfExecutions");

                    b.Property<int>("RepeatEach")
                        .HasColumnName("Repeat_each");

                    b.Property<DateTime>("Start")
                        .HasColumnType("datetime");

                    b.Property<int?>("StopAfter")
                        .HasColumnName("Stop_After");

                    b.Property<bool?>("StopNever")
                        .HasColumnName("Stop_Never");

                    b.Property<DateTime?>("StopOn")
                        .HasColumnName("Stop_on")
                        .HasColumnType("datetime");

                    b.HasKey("Id");

                    b.ToTable("Scheduler_Yearly");
                });

            // Script stores named script text with optional Type, Value, Timestamp and IsActive.
            // It must belong to a ScriptFolder through FolderId and may belong to a ScriptVersion.
            // It is also linked to groups and WfTimestamp rows through mapping tables.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Script", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description");

                    // FolderId is a required int stored as FolderID. Its relationship has no
                    // cascade, so a folder with scripts cannot be deleted directly.
                    b.Property<int>("FolderId")
                        .HasColumnName("FolderID");

                    b.Property<bool?>("IsActive");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.Property<DateTime?>("Timestamp")
                        .HasColumnType("datetime");

                    b.Property<string>("Type");

                    b.Property<string>("Value");

                    // VersionId is nullable, so a script can exist outside any ScriptVersion.
                    b.Property<int?>("VersionId")
                        .HasColumnName("VersionID");

                    b.HasKey("Id");

                    b.HasIndex("FolderId");

                    b.HasIndex("VersionId");

                    b.ToTable("Script");
                });

            // ScriptFolder rows have a required Name and Description. ParentId is a string in
            // column ParentID, unlike the int parent ids of other tree tables, and no relationship
            // is declared on it.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ScriptFolder", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description")
                        .IsRequired();

                    b.Property<string>("Name")
                        .IsRequired();

                    b.Property<string>("ParentId")
                        .HasColumnName("ParentID");

                    b.HasKey("Id");

                    b.ToTable("Script_Folder");
                });

            // ScriptFolderGroupMapping grants groups access to script folders. Its key column is
            // Id and its foreign keys are named Id_Folder and Id_GR in the table, and neither
            // relationship cascades.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ScriptFolderGroupMapping", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdFolder")
                        .HasColumnName("Id_Folder");

                    b.Property<int>("IdGr")
                        .HasColumnName("Id_GR");

                    b.HasKey("Id");

                    b.HasIndex("IdFolder");

                    b.HasIndex("IdGr");

                    b.ToTable("Script_Folder_Group_Mapping");
                });

            // ScriptGroupMapping grants groups access to single scripts. Both foreign keys are
            // required and restrict deletion of the group or script while mappings exist.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ScriptGroupMapping", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdGr")
                        .HasColumnName("Id_GR");

                    b.Property<int>("IdScript")
                        .HasColumnName("Id_Script");

                    b.HasKey("Id");

                    b.HasIndex("IdGr");

                    b.HasIndex("IdScript");

                    b.ToTable("Script_Group_Mapping");
                });

            // ScriptVersion belongs to a ScriptFolder through the required IdFolderScript (column
            // ID_FolderScript). It has a required Name.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ScriptVersion", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description");

                    b.Property<int>("IdFolderScript")
                        .HasColumnName("ID_FolderScript");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.HasKey("Id");

                    b.HasIndex("IdFolderScript");

                    b.ToTable("Script_Version");
                });

            // ScriptsTimestampsMapping links scripts to WfTimestamp rows. Both sides cascade, so
            // removing a script or a timestamp drops its mapping rows automatically.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ScriptsTimestampsMapping", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("ScriptId")
                        .HasColumnName("ScriptID");

                    b.Property<int>("TimestampId")
                        .HasColumnName("TimestampID");

                    b.HasKey("Id");

                    b.HasIndex("ScriptId");

                    b.HasIndex("TimestampId");

                    b.ToTable("Scripts_Timestamps_Mapping");
                });

            // ServiceDeploymentsTable lives in the System.Activities.DurableInstancing schema and
            // has a bigint identity key. Its five text columns are all required and unbounded.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServiceDeploymentsTable", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("RelativeApplicationPath")
                        .IsRequired();

                    b.Property<string>("RelativeServicePath")
                        .IsRequired();

                    // ServiceDeploymentHash is a NOT NULL uniqueidentifier. The unique index below
                    // rejects a second row with the same value.
                    b.Property<Guid>("ServiceDeploymentHash");

                    b.Property<string>("ServiceName")
                        .IsRequired();

                    b.Property<string>("ServiceNamespace")
                        .IsRequired();

                    b.Property<string>("SiteName")
                        .IsRequired();

                    b.HasKey("Id");

                    // HasName fixes the index name to
                    // NCIX_ServiceDeploymentsTable_ServiceDeploymentHash instead of a generated
                    // one. Code that references this index by name depends on it.
                    b.HasIndex("ServiceDeploymentHash")
                        .IsUnique()
                        .HasName("NCIX_ServiceDeploymentsTable_ServiceDeploymentHash");

                    // The second argument places the table in the
                    // System.Activities.DurableInstancing schema. Queries must qualify the table
                    // with that schema.
                    b.ToTable("ServiceDeploymentsTable", "System.Activities.DurableInstancing");
                });

            // ServicePortal rows carry a required Name and Hash (up to 100), an optional Url (up
            // to 100), an image-typed Image and an IsShown flag. Deleting a portal cascades to its
            // agents, features, group and user assignments, and settings.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortal", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description");

                    b.Property<string>("Hash")
                        .IsRequired()
                        .HasMaxLength(100);

                    b.Property<byte[]>("Image")
                        .HasColumnType("image");

                    b.Property<bool?>("IsShown");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.Property<string>("Url")
                        .HasMaxLength(100);

                    b.HasKey("Id");

                    b.ToTable("Service_Portal");
                });

            // ServicePortalFeature stores four required bits (Agent, Configuration, Security,
            // Setting) per portal. Each is false unless set, and a portal may have several feature
            // rows because IdServicePortal is not unique.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortalFeature", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<bool>("Agent");

                    b.Property<bool>("Configuration");

                    b.Property<int>("IdServicePortal")
                        .HasColumnName("ID_Service_Portal");

                    b.Property<bool>("Security");

                    b.Property<bool>("Setting");

                    b.HasKey("Id");

                    b.HasIndex("IdServicePortal");

                    b.ToTable("Service_Portal_Feature");
                });

            // ServicePortalGroup assigns groups to portals. Deleting the portal removes the rows,
            // while deleting the group is refused while they exist.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortalGroup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdGroup")
                        .HasColumnName("ID_Group");

                    b.Property<int>("IdServicePortal")
                        .HasColumnName("ID_Service_Portal");

                    b.HasKey("Id");

                    b.HasIndex("IdGroup");

                    b.HasIndex("IdServicePortal");

                    b.ToTable("Service_Portal_Group");
                });

            // ServicePortalSetting keeps required Name and Value pairs per portal and is removed
            // with its portal by cascade.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortalSetting", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description");

                    b.Property<int>("IdServicePortal")
                        .HasColumnName("ID_Service_Portal");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.Property<string>("Value")
                        .IsRequired();

                    b.HasKey("Id");

                    b.HasIndex("IdServicePortal");

                    b.ToTable("Service_Portal_Setting");
                });

            // ServicePortalUser assigns group children to portals with an optional token in column
            // RestAPIToken. The portal side cascades; the group-child side does not.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortalUser", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdGroupChild")
                        .HasColumnName("ID_Group_Child");

                    b.Property<int>("IdServicePortal")
                        .HasColumnName("ID_Service_Portal");

                    b.Property<string>("RestApitoken")
                        .HasColumnName("RestAPIToken");

                    b.HasKey("Id");

                    b.HasIndex("IdGroupChild");

                    b.HasIndex("IdServicePortal");

                    b.ToTable("Service_Portal_User");
                });

            // Sessions records a username, machine, status and type with start, end and
            // last-active times, all optional. No index is declared besides the key.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Sessions", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<DateTime?>("EndDate")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("LastActive")
                        .HasColumnType("datetime");

                    b.Property<string>("MachineName");

                    b.Property<DateTime?>("StartDate")
                        .HasColumnType("datetime");

                    b.Property<string>("Status");

                    // Type is capped at 50 characters, nvarchar(50). The other text columns of
                    // this table are unbounded.
                    b.Property<string>("Type")
                        .HasMaxLength(50);

                    b.Property<string>("Username");

                    b.HasKey("Id");

                    b.ToTable("Sessions");
                });

            // SystemDefinitionIdentityTable maps to DefinitionIdentityTable in the
            // durable-instancing schema. Its bigint identity key is SurrogateIdentityId, and it
            // stores name, package and four nullable version parts with two Guid hashes.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SystemDefinitionIdentityTable", b =>
                {
                    b.Property<long>("SurrogateIdentityId")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<long?>("Build");

                    // Both hashes are NOT NULL uniqueidentifier columns. Only
                    // DefinitionIdentityHash must be unique; DefinitionIdentityAnyRevisionHash may
                    // repeat.
                    b.Property<Guid>("DefinitionIdentityAnyRevisionHash");

                    b.Property<Guid>("DefinitionIdentityHash");

                    b.Property<long?>("Major");

                    b.Property<long?>("Minor");

                    b.Property<string>("Name");

                    b.Property<string>("Package");

                    b.Property<long?>("Revision");

                    b.HasKey("SurrogateIdentityId");

                    // This named index is non-unique. It supports finding rows by the any-revision
                    // hash where several may match.
                    b.HasIndex("DefinitionIdentityAnyRevisionHash")
                        .HasName("NCIX_DefinitionIdentityTable_DefinitionIdentityAnyRevisionHash");

                    // The unique index rejects a second row with the same DefinitionIdentityHash.
                    // Its name is fixed with HasName.
                    b.HasIndex("DefinitionIdentityHash")
                        .IsUnique()
                        .HasName("NCIX_DefinitionIdentityTable_DefinitionIdentityHash");

                    b.ToTable("DefinitionIdentityTable", "System.Activities.DurableInstancing");
                });

            // SystemIdentityOwnerTable maps to IdentityOwnerTable with a two-column key and no
            // other columns. Neither part is generated, so callers supply both, and a repeated
            // pair is refused.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SystemIdentityOwnerTable", b =>
                {
                    b.Property<long>("SurrogateLockOwnerId");

                    b.Property<long>("SurrogateIdentityId");

                    b.HasKey("SurrogateLockOwnerId", "SurrogateIdentityId");

                    b.ToTable("IdentityOwnerTable", "System.Activities.DurableInstancing");
                });

            // SystemInstanceMetadataChangesTable maps to InstanceMetadataChangesTable. Its key is
            // SurrogateInstanceId plus ChangeTime, and ChangeTime is an IDENTITY column, so
            // callers supply only the instance id and the database numbers each change.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SystemInstanceMetadataChangesTable", b =>
                {
                    b.Property<long>("SurrogateInstanceId");

                    b.Property<long>("ChangeTime")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    // Change is a required varbinary(max). EncodingOption below is a byte and
                    // therefore a NOT NULL tinyint.
                    b.Property<byte[]>("Change")
                        .IsRequired();

                    b.Property<byte>("EncodingOption");

                    b.HasKey("SurrogateInstanceId", "ChangeTime");

                    b.ToTable("InstanceMetadataChangesTable", "System.Activities.DurableInstancing");
                });

            // SystemInstancePromotedPropertiesTable maps to InstancePromotedPropertiesTable with
            // key SurrogateInstanceId plus PromotionName. It has sixty-four value slots:
            // Value1–Value32 are sql_variant and Value33–Value64 are varbinary(max).
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SystemInstancePromotedPropertiesTable", b =>
                {
                    b.Property<long>("SurrogateInstanceId");

                    // PromotionName is part of the key, and HasMaxLength(450) keeps it within a
                    // bounded nvarchar so it can serve in the primary key.
                    b.Property<string>("PromotionName")
                        .HasMaxLength(450);

                    // Properties are listed by string order (Value1, Value10 … Value19, Value2,
                    // …), not numerically. Their order here does not change how each column is
                    // typed.
                    b.Property<object>("Value1")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value10")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value11")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value12")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value13")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value14")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value15")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value16")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value17")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value18")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value19")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value2")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value20")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value21")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value22")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value23")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value24")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value25")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value26")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value27")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value28")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value29")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value3")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value30")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value31")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value32")
                        .HasColumnType("sql_variant");

                    // From Value33 on, the slots are byte[] without a column type, so they become
                    // nullable varbinary(max) instead of sql_variant.
                    b.Property<byte[]>("Value33");

                    b.Property<byte[]>("Value34");

                    b.Property<byte[]>("Value35");

                    b.Property<byte[]>("Value36");

                    b.Property<byte[]>("Value37");

                    b.Property<byte[]>("Value38");

                    b.Property<byte[]>("Value39");

                    b.Property<object>("Value4")
                        .HasColumnType("sql_variant");

                    b.Property<byte[]>("Value40");

                    b.Property<byte[]>("Value41");

                    b.Property<byte[]>("Value42");

                    b.Property<byte[]>("Value43");

                    b.Property<byte[]>("Value44");

                    b.Property<byte[]>("Value45");

                    b.Property<byte[]>("Value46");

                    b.Property<byte[]>("Value47");

                    b.Property<byte[]>("Value48");

                    b.Property<byte[]>("Value49");

                    b.Property<object>("Value5")
                        .HasColumnType("sql_variant");

                    b.Property<byte[]>("Value50");

                    b.Property<byte[]>("Value51");

                    b.Property<byte[]>("Value52");

                    b.Property<byte[]>("Value53");

                    b.Property<byte[]>("Value54");

                    b.Property<byte[]>("Value55");

                    b.Property<byte[]>("Value56");

                    b.Property<byte[]>("Value57");

                    b.Property<byte[]>("Value58");

                    b.Property<byte[]>("Value59");

                    b.Property<object>("Value6")
                        .HasColumnType("sql_variant");

                    b.Property<byte[]>("Value60");

                    b.Property<byte[]>("Value61");

                    b.Property<byte[]>("Value62");

                    b.Property<byte[]>("Value63");

                    b.Property<byte[]>("Value64");

                    b.Property<object>("Value7")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value8")
                        .HasColumnType("sql_variant");

                    b.Property<object>("Value9")
                        .HasColumnType("sql_variant");

                    b.HasKey("SurrogateInstanceId", "PromotionName");

                    b.ToTable("InstancePromotedPropertiesTable", "System.Activities.DurableInstancing");
                });

            // SystemInstancesTable maps to InstancesTable with a bigint identity key
            // SurrogateInstanceId. It holds status flags, blobs, timing and lock-owner columns.
            // Several flags and encoding options get a database default of 0, and its indexes
            // include one unique filtered index.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SystemInstancesTable", b =>
                {
                    b.Property<long>("SurrogateInstanceId")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("BlockingBookmarks");

                    b.Property<byte[]>("ComplexDataProperties");

                    // CreationTime is a required datetime and is indexed by name below. Like the
                    // other required datetime columns, it cannot be saved with DateTime's default
                    // value.
                    b.Property<DateTime>("CreationTime")
                        .HasColumnType("datetime");

                    // ValueGeneratedOnAdd with HasDefaultValueSql("((0))") means that on insert EF
                    // leaves the column out when the property holds its CLR default, which is null
                    // for byte?, so SQL Server stores 0. An explicit null can therefore not be
                    // written through an EF insert.
                    b.Property<byte?>("DataEncodingOption")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))");

                    b.Property<string>("ExecutionStatus")
                        .HasMaxLength(450);

                    // Id is a required uniqueidentifier that is not the key and is not generated.
                    // The writer must supply it, and it takes part in the unique filtered index.
                    b.Property<Guid>("Id");

                    // The same default rule applies to IsCompleted and the three flags after it.
                    // Inserting with IsCompleted left null yields 0, that is false, in the row.
                    b.Property<bool?>("IsCompleted")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))");

                    b.Property<bool?>("IsInitialized")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))");

                    b.Property<bool?>("IsReadyToRun")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))");

                    b.Property<bool?>("IsSuspended")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))");

                    // LastMachineRunOn and ExecutionStatus are capped at 450 characters.
                    // SuspensionExceptionName has no cap, and the index declared on it is subject
                    // to SQL Server's index key size rules.
                    b.Property<string>("LastMachineRunOn")
                        .HasMaxLength(450);

                    b.Property<DateTime?>("LastUpdated")
                        .HasColumnType("datetime");

                    b.Property<byte?>("MetadataEncodingOption")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))");

                    b.Property<byte[]>("MetadataProperties");

                    b.Property<DateTime?>("PendingTimer")
                        .HasColumnType("datetime");

                    b.Property<byte[]>("PrimitiveDataProperties");

                    b.Property<long?>("ServiceDeploymentId");

                    // SurrogateIdentityId is a required bigint, while ServiceDeploymentId and
                    // SurrogateLockOwnerId are nullable. The model declares no foreign keys for
                    // any of them.
                    b.Property<long>("SurrogateIdentityId");

                    b.Property<long?>("SurrogateLockOwnerId");

                    b.Property<string>("SuspensionExceptionName");

                    b.Property<string>("SuspensionReason");

                    // Version is a NOT NULL bigint and the first column of the unique filtered
                    // index.
                    b.Property<long>("Version");

                    b.Property<Guid?>("WorkflowHostType");

                    b.Property<byte[]>("WriteOnlyComplexDataProperties");

                    b.Property<byte[]>("WriteOnlyPrimitiveDataProperties");

                    b.HasKey("SurrogateInstanceId");

                    // The six single-column indexes below each take a fixed NCIX_InstancesTable_…
                    // name via HasName. This keeps them stable for code or scripts that address
                    // them by name.
                    b.HasIndex("CreationTime")
                        .HasName("NCIX_InstancesTable_CreationTime");

                    b.HasIndex("LastUpdated")
                        .HasName("NCIX_InstancesTable_LastUpdated");

                    b.HasIndex("ServiceDeploymentId")
                        .HasName("NCIX_InstancesTable_ServiceDeploymentId");

                    b.HasIndex("SurrogateLockOwnerId")
                        .HasName("NCIX_InstancesTable_SurrogateLockOwnerId");

                    b.HasIndex("SuspensionExceptionName")
                        .HasName("NCIX_InstancesTable_SuspensionExceptionName");

                    b.HasIndex("WorkflowHostType")
                        .HasName("NCIX_InstancesTable_WorkflowHostType");

                    // The index is unique over Version, SurrogateLockOwnerId, IsCompleted and Id,
                    // but only for rows where SurrogateLockOwnerId and IsCompleted are both
                    // non-null. For example, two rows with the same Id and Version and no lock
                    // owner are both accepted. If both have lock owner 5 and the same IsCompleted,
                    // the second insert is rejected.
                    b.HasIndex("Version", "SurrogateLockOwnerId", "IsCompleted", "Id")
                        .IsUnique()
                        .HasName("NCIX_InstancesTable_Id")
                        .HasFilter("[SurrogateLockOwnerId] IS NOT NULL AND [IsCompleted] IS NOT NULL");

                    b.ToTable("InstancesTable", "System.Activities.DurableInstancing");
                });

            // SystemKeysTable maps to KeysTable. Its primary key is the caller-supplied Guid Id,
            // while SurrogateKeyId is an IDENTITY column that is not part of the key.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SystemKeysTable", b =>
                {
                    b.Property<Guid>("Id");

                    b.Property<byte?>("EncodingOption");

                    b.Property<bool?>("IsAssociated");

                    b.Property<byte[]>("Properties");

                    b.Property<long?>("SurrogateInstanceId");

                    // SurrogateKeyId gets a database-assigned number on insert even though rows
                    // are identified by Id.
                    b.Property<long>("SurrogateKeyId")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.HasKey("Id");

                    // The index on SurrogateInstanceId supports finding all keys of one instance.
                    // The column is nullable, so keys with no instance are also stored.
                    b.HasIndex("SurrogateInstanceId")
                        .HasName("NCIX_KeysTable_SurrogateInstanceId");

                    b.ToTable("KeysTable", "System.Activities.DurableInstancing");
                });

            // SystemLockOwnersTable maps to LockOwnersTable with a bigint identity key. Each row
            // carries a unique Guid Id, a required MachineName (up to 128), a required
            // LockExpiration time, flags and several blobs.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SystemLockOwnersTable", b =>
                {
                    b.Property<long>("SurrogateLockOwnerId")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<byte[]>("ComplexLockOwnerData");

                    b.Property<bool>("DeletesInstanceOnCompletion");

                    // EncodingOption follows the same default-0 rule as the flags of the instances
                    // table. A null value on insert becomes 0 in the database.
                    b.Property<byte?>("EncodingOption")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))");

                    b.Property<bool>("EnqueueCommand");

                    b.Property<Guid>("Id");

                    b.Property<DateTime>("LockExpiration")
                        .HasColumnType("datetime");

                    b.Property<string>("MachineName")
                        .IsRequired()
                        .HasMaxLength(128);

                    b.Property<byte[]>("PrimitiveLockOwnerData");

                    b.Property<Guid?>("WorkflowHostType");

                    // WorkflowIdentityFilter is a byte and therefore a NOT NULL tinyint, and it is
                    // indexed on its own below.
                    b.Property<byte>("WorkflowIdentityFilter");

                    b.Property<byte[]>("WriteOnlyComplexLockOwnerData");

                    b.Property<byte[]>("WriteOnlyPrimitiveLockOwnerData");

                    b.HasKey("SurrogateLockOwnerId");

                    // The unique index rejects two lock owners with the same Guid Id,
                    // independently of the surrogate key.
                    b.HasIndex("Id")
                        .IsUnique()
                        .HasName("NCIX_LockOwnersTable_Id");

                    b.HasIndex("WorkflowHostType")
                        .HasName("NCIX_LockOwnersTable_WorkflowHostType");

                    b.HasIndex("WorkflowIdentityFilter")
                        .HasName("NCIX_LockOwnersTable_WorkflowIdentityFilter");

                    // Column order in this composite index is WorkflowHostType, MachineName,
                    // LockExpiration. A seek can use it when the leading column is filtered, and a
                    // filter on LockExpiration alone cannot seek on it.
                    b.HasIndex("WorkflowHostType", "MachineName", "LockExpiration")
                        .HasName("NCIX_LockOwnersTable_LockExpiration");

                    b.ToTable("LockOwnersTable", "System.Activities.DurableInstancing");
                });

            // SystemRunnableInstancesTable maps to RunnableInstancesTable. Its key
            // SurrogateInstanceId is not generated, so each row takes its id from the writer, and
            // one row per instance id is allowed.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SystemRunnableInstancesTable", b =>
                {
                    b.Property<long>("SurrogateInstanceId");

                    b.Property<DateTime>("RunnableTime")
                        .HasColumnType("datetime");

                    b.Property<long?>("ServiceDeploymentId");

                    b.Property<long>("SurrogateIdentityId");

                    b.Property<Guid?>("WorkflowHostType");

                    b.HasKey("SurrogateInstanceId");

                    b.HasIndex("SurrogateIdentityId")
                        .HasName("NCIX_RunnableInstancesTable_SurrogateIdentityId");

                    // Two composite indexes start with WorkflowHostType. One adds RunnableTime
                    // directly; the other puts ServiceDeploymentId in between, so queries that
                    // also filter on deployment can use the longer one.
                    b.HasIndex("WorkflowHostType", "RunnableTime")
                        .HasName("NCIX_RunnableInstancesTable");

                    b.HasIndex("WorkflowHostType", "ServiceDeploymentId", "RunnableTime")
                        .HasName("NCIX_RunnableInstancesTable_RunnableTime");

                    b.ToTable("RunnableInstancesTable", "System.Activities.DurableInstancing");
                });

            // SystemSqlWorkflowInstanceStoreVersionTable maps to
            // SqlWorkflowInstanceStoreVersionTable. Its key is the four version parts together, so
            // each distinct Major.Minor.Build.Revision combination can appear once, with an
            // optional LastUpdated time.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SystemSqlWorkflowInstanceStoreVersionTable", b =>
                {
                    b.Property<long>("Major");

                    b.Property<long>("Minor");

                    b.Property<long>("Build");

                    b.Property<long>("Revision");

                    b.Property<DateTime?>("LastUpdated")
                        .HasColumnType("datetime");

                    b.HasKey("Major", "Minor", "Build", "Revision");

                    b.ToTable("SqlWorkflowInstanceStoreVersionTable", "System.Activities.DurableInstancing");
                });

            // TrafficLog records an event per group child with a required time, an int Type and
            // optional description, link and extra data. The group-child foreign key has no
            // cascade, so a group child with traffic rows cannot be deleted directly.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.TrafficLog", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    // AdditionalData is stored as Additional_Data in nvarchar(max), nullable.
                    b.Property<string>("AdditionalData")
                        .HasColumnName("Additional_Data");

                    b.Property<string>("Description");

                    b.Property<int>("IdGroupChild")
                        .HasColumnName("ID_Group_Child");

                    b.Property<string>("Link");

                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("datetime");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("IdGroupChild");

                    b.ToTable("Traffic_Log");
                });

            // UserColorSettings stores a required AccentColor per FullUsername. Neither a unique
            // index nor any index exists on the username, so several rows per user are possible.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.UserColorSettings", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AccentColor")
                        .IsRequired();

                    b.Property<string>("FullUsername")
                        .IsRequired();

                    b.HasKey("Id");

                    b.ToTable("UserColorSettings");
                });

            // UserSettings stores a required SelectEngineEnabled bit per GroupChildId. The id is a
            // plain int with no foreign key.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.UserSettings", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("GroupChildId");

                    b.Property<bool>("SelectEngineEnabled");

                    b.HasKey("Id");

                    b.ToTable("UserSettings");
                });

            // VirtualParametersLog records name/value pairs per IdWf with a tri-state Type. WfGuid
            // maps to column WfGUID, and only Name is required.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.VirtualParametersLog", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("DisplayValue");

                    b.Property<int>("IdWf");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.Property<bool?>("Type");

                    b.Property<string>("Value");

                    b.Property<string>("WfGuid")
                        .HasColumnName("WfGUID");

                    b.HasKey("Id");

                    b.ToTable("VirtualParametersLog");
                });

            // Vote records a role vote by a group child on an ApprovalDetail. Deleting the detail
            // deletes its votes. The group child cannot be deleted while it has votes, and IdRole
            // has no relationship.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Vote", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdApprovalDetail")
                        .HasColumnName("ID_Approval_Detail");

                    b.Property<int>("IdGroupChild")
                        .HasColumnName("ID_Group_Child");

                    b.Property<int>("IdRole")
                        .HasColumnName("ID_Role");

                    // RoleVoted is nvarchar(50) NOT NULL. Longer codes are rejected by the server.
                    b.Property<string>("RoleVoted")
                        .IsRequired()
                        .HasMaxLength(50);

                    // Like the other vote table, Timestamp is a date column, so the time of day is
                    // dropped on save.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("date");

                    b.HasKey("Id");

                    b.HasIndex("IdApprovalDetail");

                    b.HasIndex("IdGroupChild");

                    b.ToTable("Vote");
                });

            // WebService describes a hosted service for one WfTimestamp: required Name,
            // Description and LocalIp (up to 100), optional Port, path (up to 500) and IIS_ID, and
            // a required Status bit. Group and user assignments cascade from it; the WfTimestamp
            // link does not.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WebService", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Description")
                        .IsRequired();

                    b.Property<int>("IdWfTimestamp")
                        .HasColumnName("ID_WF_Timestamp");

                    // The property IisId maps to IIS_ID and is nullable, so a service row can
                    // exist before any such id is known.
                    b.Property<int?>("IisId")
                        .HasColumnName("IIS_ID");

                    // LocalIp is stored in Local_IP as nvarchar(100) NOT NULL. The database does
                    // not check its format.
                    b.Property<string>("LocalIp")
                        .IsRequired()
                        .HasColumnName("Local_IP")
                        .HasMaxLength(100);

                    b.Property<string>("Name")
                        .IsRequired();

                    b.Property<int?>("Port");

                    b.Property<string>("ServicePath")
                        .HasColumnName("Service_Path")
                        .HasMaxLength(500);

                    b.Property<bool>("Status");

                    b.HasKey("Id");

                    b.HasIndex("IdWfTimestamp");

                    b.ToTable("Web_Service");
                });

            // WebServiceGroup links groups to web services. Both relationships cascade, so
            // deleting either the group or the web service removes the link rows.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WebServiceGroup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdGroup")
                        .HasColumnName("ID_Group");

                    b.Property<int>("IdWebService")
                        .HasColumnName("ID_Web_Service");

                    b.HasKey("Id");

                    b.HasIndex("IdGroup");

                    b.HasIndex("IdWebService");

                    b.ToTable("Web_Service_Group");
                });

            // WebServiceUser links group children to web services, and both sides cascade on
            // delete.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WebServiceUser", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdGroupChild")
                        .HasColumnName("ID_Group_Child");

                    b.Property<int>("IdWebService")
                        .HasColumnName("ID_Web_Service");

                    b.HasKey("Id");

                    b.HasIndex("IdGroupChild");

                    b.HasIndex("IdWebService");

                    b.ToTable("Web_Service_User");
                });

            // WfChangesHistoryLog records an operation by an admin user at a time, tied to a
            // required display-name id and an optional timestamp id. Neither id has a foreign key,
            // so history rows survive deletion of what they describe.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfChangesHistoryLog", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AdminUser")
                        .IsRequired();

                    b.Property<int>("IdWfDisplayName")
                        .HasColumnName("ID_WF_DisplayName");

                    b.Property<int?>("IdWfTimestamp")
                        .HasColumnName("ID_WF_Timestamp");

                    b.Property<string>("Operation")
                        .IsRequired();

                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("datetime");

                    b.HasKey("Id");

                    b.ToTable("WfChangesHistoryLog");
                });

            // WfCheckout records which group child checked out a WfTimestamp, on which machine and
            // when. Neither relationship cascades, so both the group child and the timestamp are
            // protected while a checkout row exists.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfCheckout", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdGroupChild")
                        .HasColumnName("ID_Group_Child");

                    b.Property<int>("IdWfTimestamp")
                        .HasColumnName("ID_WF_Timestamp");

                    b.Property<string>("MachineName")
                        .IsRequired();

                    b.Property<DateTime>("Time")
                        .HasColumnType("datetime");

                    b.HasKey("Id");

                    b.HasIndex("IdGroupChild");

                    b.HasIndex("IdWfTimestamp");

                    b.ToTable("WF_Checkout");
                });

            // WfDisplayName belongs to a Category through the required IdCategory and has a
            // required DisplayName, optional order and deleted flag. WfVersion rows hang from it.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfDisplayName", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("DisplayName")
                        .IsRequired();

                    b.Property<int>("IdCategory")
                        .HasColumnName("ID_Category");

                    b.Property<bool?>("IsDeleted");

                    b.Property<int?>("OrderIndex");

                    b.HasKey("Id");

                    b.HasIndex("IdCategory");

                    b.ToTable("WF_Display_Name");
                });

            // WfGroup grants groups access to WfTimestamp rows. Deleting the group cascades to
            // these rows, while deleting the timestamp is refused while they exist.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfGroup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdGroup")
                        .HasColumnName("ID_Group");

                    b.Property<int>("IdWfTimestamp")
                        .HasColumnName("ID_WF_Timestamp");

                    b.HasKey("Id");

                    b.HasIndex("IdGroup");

                    b.HasIndex("IdWfTimestamp");

                    b.ToTable("WF_Group");
                });

            // WfLog records one run: required Data, Type (up to 50) and WfGuid (up to 100), start
            // time, group child, instance id and timestamp, plus optional end time, outputs, error
            // text and notification flags. Deleting the WfTimestamp cascades to its log rows.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfLog", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Comments");

                    b.Property<string>("Data")
                        .IsRequired();

                    // EndTimestamp maps to End_Timestamp as a nullable datetime. A row whose end
                    // is empty has no recorded finish.
                    b.Property<DateTime?>("EndTimestamp")
                        .HasColumnName("End_Timestamp")
                        .HasColumnType("datetime");

                    b.Property<string>("ErrorMessage");

                    // IdApprovalDetail and IdInstance have no foreign keys in this model and
                    // accept any integer. Only IdApprovalDetail may also be null.
                    b.Property<int?>("IdApprovalDetail")
                        .HasColumnName("ID_Approval_Detail");

                    b.Property<int>("IdGroupChild")
                        .HasColumnName("ID_Group_Child");

                    b.Property<int>("IdInstance")
                        .HasColumnName("ID_Instance");

                    b.Property<int>("IdWfTimestamp")
                        .HasColumnName("ID_WF_Timestamp");

                    b.Property<bool?>("NotifiedByMail");

                    b.Property<bool?>("NotifiedByMailForExpired");

                    b.Property<bool?>("Persisted");

                    b.Property<DateTime>("StartTimestamp")
                        .HasColumnName("Start_Timestamp")
                        .HasColumnType("datetime");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasMaxLength(50);

                    b.Property<string>("WfGuid")
                        .IsRequired()
                        .HasColumnName("WF_Guid")
                        .HasMaxLength(100);

                    // WfOutputs is stored in WF_Outputs with the image type and may be null.
                    b.Property<byte[]>("WfOutputs")
                        .HasColumnName("WF_Outputs")
                        .HasColumnType("image");

                    b.HasKey("Id");

                    b.HasIndex("IdGroupChild");

                    b.HasIndex("IdWfTimestamp");

                    b.ToTable("WF_Log");
                });

            // WfParameter defines an input of a WfTimestamp: required Name, DisplayName, Type and
            // DependsOn, flags such as IsOptional, IsPassword and IsVirtual, date bounds, scripts
            // and an order index. Only its optional parameter-group link is a declared
            // relationship, while several data-source and value tables point back at it.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Adfilter")
                        .HasColumnName("ADFilter");

                    b.Property<string>("Adusprop")
                        .HasColumnName("ADUSProp");

                    // The property DataSourceType is an int in column DataSource_Type. It is not
                    // declared as a foreign key to the DataSourceType table.
                    b.Property<int>("DataSourceType")
                        .HasColumnName("DataSource_Type");

                    b.Property<string>("DefaultValue");

                    // DependsOn is NOT NULL. A parameter with no dependency still needs a string
                    // value, and the empty string is accepted.
                    b.Property<string>("DependsOn")
                        .IsRequired();

                    b.Property<string>("Description");

                    b.Property<string>("DisplayName")
                        .IsRequired();

                    b.Property<int>("IdCustomControlType")
                        .HasColumnName("ID_Custom_Control_Type");

                    b.Property<int?>("IdWfParameterGroup")
                        .HasColumnName("ID_WF_Parameter_Group");

                    // IdWfTimestamp is a required int with no foreign key or index in this model.
                    // Lookups of a timestamp's parameters by this column scan the table.
                    b.Property<int>("IdWfTimestamp")
                        .HasColumnName("ID_WF_Timestamp");

                    b.Property<string>("InputScript");

                    b.Property<int?>("InputVariable");

                    b.Property<bool>("IsOptional");

                    b.Property<bool>("IsPassword");

                    b.Property<bool>("IsVirtual");

                    b.Property<string>("Ldap")
                        .HasColumnName("LDAP");

                    // MinDateValue and MaxDateValue are nullable datetime columns. The database
                    // does not check that the minimum is below the maximum.
                    b.Property<DateTime?>("MaxDateValue")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("MinDateValue")
                        .HasColumnType("datetime");

                    b.Property<string>("Name")
                        .IsRequired();

                    // OrderIndex is a NOT NULL int. Parameters that never get one all share 0.
                    b.Property<int>("OrderIndex");

                    b.Property<string>("OutputScript");

                    b.Property<int?>("OutputVariable");

                    b.Property<bool?>("Today");

                    b.Property<string>("Type")
                        .IsRequired();

                    b.HasKey("Id");

                    // The only index of this table is on the nullable IdWfParameterGroup, backing
                    // its foreign key to WF_Parameter_Group.
                    b.HasIndex("IdWfParameterGroup");

                    b.ToTable("WF_Parameter");
                });

            // WfParameterAdDataSource holds directory query settings for a parameter: object type,
            // filter, LDAP path and display attribute. It requires a control type and a
            // data-source type and optionally names a parameter.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterAdDataSource", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AdobjectType")
                        .HasColumnName("ADObjectType");

                    b.Property<string>("Filter");

                    b.Property<int>("IdControlType")
                        .HasColumnName("ID_Control_Type");

                    b.Property<int>("IdDataSourceType")
                        .HasColumnName("ID_DataSourceType");

                    // IdWfParameter is nullable because its relationship uses SetNull. When the
                    // parameter is deleted, this column is cleared and the row stays.
                    b.Property<int?>("IdWfParameter")
                        .HasColumnName("ID_WF_Parameter");

                    b.Property<bool?>("IsDefault");

                    b.Property<string>("Ldap")
                        .HasColumnName("LDAP");

                    b.Property<string>("LdapDisplayName")
                        .HasColumnName("LDAP_DisplayName");

                    b.HasKey("Id");

                    b.HasIndex("IdControlType");

                    b.HasIndex("IdDataSourceType");

                    b.HasIndex("IdWfParameter");

                    b.ToTable("WF_Parameter_AD_DataSource");
                });

            // WfParameterConfig stores required Name and optional Value pairs per parameter.
            // Deleting the parameter sets IdWfParameter to null rather than removing the row.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterConfig", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int?>("IdWfParameter")
                        .HasColumnName("ID_WF_Parameter");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.Property<string>("Value");

                    b.HasKey("Id");

                    b.HasIndex("IdWfParameter");

                    b.ToTable("WF_Parameter_Config");
                });

            // WfParameterGroup groups parameters of one WfTimestamp with required Name and
            // Description, an image Icon and a required order index. Its key column is Id, and
            // deleting the timestamp cascades to its groups.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterGroup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    // IsUnicode(false) with no length gives varchar(max) NOT NULL. Text outside
                    // the database code page may be altered on save.
                    b.Property<string>("Description")
                        .IsRequired()
                        .IsUnicode(false);

                    b.Property<byte[]>("Icon")
                        .HasColumnType("image");

                    b.Property<int>("IdWfTimestamp")
                        .HasColumnName("ID_WF_Timestamp");

                    b.Property<string>("Name")
                        .IsRequired()
                        .IsUnicode(false);

                    b.Property<int>("OrderIndex");

                    b.HasKey("Id");

                    b.HasIndex("IdWfTimestamp");

                    b.ToTable("WF_Parameter_Group");
                });

            // WfParameterPowershell holds a script with optional server name, username (each up to
            // 50) and password for a parameter. It uses the same three relationships as the other
            // data-source tables.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterPowershell", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdControlType")
                        .HasColumnName("ID_Control_Type");

                    b.Property<int>("IdDataSourceType")
                        .HasColumnName("ID_DataSourceType");

                    b.Property<int?>("IdWfParameter")
                        .HasColumnName("ID_WF_Parameter");

                    b.Property<string>("Password");

                    b.Property<string>("Script");

                    b.Property<string>("Servername")
                        .HasMaxLength(50);

                    b.Property<string>("Username")
                        .HasMaxLength(50);

                    b.HasKey("Id");

                    b.HasIndex("IdControlType");

                    b.HasIndex("IdDataSourceType");

                    b.HasIndex("IdWfParameter");

                    b.ToTable("WF_Parameter_Powershell");
                });

            // WfParameterSqlDataSource keeps a command and connection string per parameter. Its
            // parameter column is ID_WorkflowParameter, not the ID_WF_Parameter spelling of its
            // siblings.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterSqlDataSource", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Command");

                    b.Property<string>("ConnectionString");

                    b.Property<int>("IdControlType")
                        .HasColumnName("ID_Control_Type");

                    b.Property<int>("IdDataSourceType")
                        .HasColumnName("ID_DataSourceType");

                    // IdWorkflowParameter is nullable and cleared by SetNull when the parameter is
                    // deleted, like IdWfParameter elsewhere.
                    b.Property<int?>("IdWorkflowParameter")
                        .HasColumnName("ID_WorkflowParameter");

                    b.HasKey("Id");

                    b.HasIndex("IdControlType");

                    b.HasIndex("IdDataSourceType");

                    b.HasIndex("IdWorkflowParameter");

                    b.ToTable("WF_Parameter_SQL_DataSource");
                });

            // WfParameterSsh stores host, port, machine, credentials, certificate fields and a
            // script for a parameter. Machine, UserCert and Username are capped at 50 characters;
            // the rest are unbounded.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterSsh", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Certificate");

                    b.Property<string>("Host");

                    b.Property<int>("IdControlType")
                        .HasColumnName("ID_Control_Type");

                    b.Property<int>("IdDataSourceType")
                        .HasColumnName("ID_DataSourceType");

                    b.Property<int?>("IdWfParameter")
                        .HasColumnName("ID_WF_Parameter");

                    b.Property<string>("Machine")
                        .HasMaxLength(50);

                    b.Property<string>("Passphrase");

                    b.Property<string>("Password");

                    // Port is an int?, so an empty port is distinct from port 0.
                    b.Property<int?>("Port");

                    b.Property<string>("Script");

                    b.Property<string>("UserCert")
                        .HasMaxLength(50);

                    b.Property<string>("Username")
                        .HasMaxLength(50);

                    b.HasKey("Id");

                    b.HasIndex("IdControlType");

                    b.HasIndex("IdDataSourceType");

                    b.HasIndex("IdWfParameter");

                    b.ToTable("WF_Parameter_SSH");
                });

            // WfParameterTestValue keeps a test value per parameter. The parameter link uses the
            // IdDependency column (ID_Dependency) and cascades, while IdWf has no relationship.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterTestValue", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdDependency")
                        .HasColumnName("ID_Dependency");

                    b.Property<int>("IdWf")
                        .HasColumnName("ID_WF");

                    b.Property<string>("TestValue");

                    b.HasKey("Id");

                    b.HasIndex("IdDependency");

                    b.ToTable("WF_Parameter_TestValue");
                });

            // WfParameterValue lists allowed values with required DisplayValue (column
            // Display_Value) and Value. Its optional parameter link is cleared, not deleted, when
            // the parameter goes away.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterValue", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("DisplayValue")
                        .IsRequired()
                        .HasColumnName("Display_Value");

                    b.Property<int?>("IdWfParameter")
                        .HasColumnName("ID_WF_Parameter");

                    b.Property<string>("Value")
                        .IsRequired();

                    b.HasKey("Id");

                    b.HasIndex("IdWfParameter");

                    b.ToTable("WF_Parameter_Value");
                });

            // WfParameterVmpickerDataSource stores server, port, credentials, folder and attribute
            // settings with three flags for a parameter. FolderId is text in column FolderID.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterVmpickerDataSource", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Attributes");

                    b.Property<string>("FolderId")
                        .HasColumnName("FolderID");

                    b.Property<string>("FullPath");

                    b.Property<int>("IdControlType")
                        .HasColumnName("ID_Control_Type");

                    b.Property<int>("IdDataSourceType")
                        .HasColumnName("ID_DataSourceType");

                    b.Property<int?>("IdWfParameter")
                        .HasColumnName("ID_WF_Parameter");

                    b.Property<string>("Pass");

                    b.Property<int?>("Port");

                    b.Property<bool?>("Recursive");

                    b.Property<bool?>("Secure");

                    b.Property<string>("Server");

                    b.Property<bool?>("Templates");

                    b.Property<string>("User");

                    b.HasKey("Id");

                    b.HasIndex("IdControlType");

                    b.HasIndex("IdDataSourceType");

                    b.HasIndex("IdWfParameter");

                    b.ToTable("WF_Parameter_VMPicker_DataSource");
                });

            // WfParameterVmwareHostPickerDataSource stores server, port, credentials, datacenter
            // and a Secure flag. It has the same control-type, data-source-type and parameter
            // links as the other data-source tables.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterVmwareHostPickerDataSource", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Datacenter");

                    b.Property<int>("IdControlType")
                        .HasColumnName("ID_Control_Type");

                    b.Property<int>("IdDataSourceType")
                        .HasColumnName("ID_DataSourceType");

                    b.Property<int?>("IdWfParameter")
                        .HasColumnName("ID_WF_Parameter");

                    b.Property<string>("Pass");

                    b.Property<int?>("Port");

                    b.Property<bool?>("Secure");

                    b.Property<string>("Server");

                    b.Property<string>("User");

                    b.HasKey("Id");

                    b.HasIndex("IdControlType");

                    b.HasIndex("IdDataSourceType");

                    b.HasIndex("IdWfParameter");

                    b.ToTable("WF_Parameter_VMwareHostPicker_DataSource");
                });

            // WfParameterWmiDataSource stores a machine, credentials and query per parameter. Like
            // the SQL one, it uses ID_WorkflowParameter as its parameter column.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterWmiDataSource", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdControlType")
                        .HasColumnName("ID_Control_Type");

                    b.Property<int>("IdDataSourceType")
                        .HasColumnName("ID_DataSourceType");

                    b.Property<int?>("IdWorkflowParameter")
                        .HasColumnName("ID_WorkflowParameter");

                    b.Property<string>("Machine");

                    b.Property<string>("Password");

                    b.Property<string>("Query");

                    b.Property<string>("Username");

                    b.HasKey("Id");

                    b.HasIndex("IdControlType");

                    b.HasIndex("IdDataSourceType");

                    b.HasIndex("IdWorkflowParameter");

                    b.ToTable("WF_Parameter_WMI_DataSource");
                });

            // WfProfile stores a named profile with required WF_Name and WF_Version texts, a
            // required datetime Date, optional notes, custom GUI text, serialized XML and two
            // tri-state flags. It has no relationships in this model.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfProfile", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("CustomGui")
                        .HasColumnName("CustomGUI");

                    b.Property<DateTime>("Date")
                        .HasColumnType("datetime");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.Property<string>("Notes");

                    // SerializedXml is stored in SerializedXML as nvarchar(max). Unlike the
                    // xml-typed columns of WfTimestamp, its content is not checked for
                    // well-formedness.
                    b.Property<string>("SerializedXml")
                        .HasColumnName("SerializedXML");

                    b.Property<bool?>("TriggerDependencyOnNext");

                    b.Property<bool?>("TriggerDependencyOnNextPerGroup");

                    b.Property<string>("WfName")
                        .IsRequired()
                        .HasColumnName("WF_Name");

                    b.Property<string>("WfVersion")
                        .IsRequired()
                        .HasColumnName("WF_Version");

                    b.HasKey("Id");

                    b.ToTable("WF_Profile");
                });

            // WfSchedule holds a scheduled run: the group child and WfTimestamp it belongs to, a
            // required compiled payload, start and submission times, and flags. The optional
            // SchedulerId and SchedulerType columns refer to the scheduler tables.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfSchedule", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<bool>("Aborted");

                    b.Property<byte[]>("CompiledApprovalInfo")
                        .HasColumnType("image");

                    // CompiledWorkflow is image NOT NULL, so a schedule cannot be saved without
                    // it. CompiledApprovalInfo above may be null.
                    b.Property<byte[]>("CompiledWorkflow")
                        .IsRequired()
                        .HasColumnType("image");

                    b.Property<bool?>("Fallback");

                    b.Property<bool>("HasRun");

                    b.Property<int>("IdGroupChild")
                        .HasColumnName("ID_Group_Child");

                    b.Property<int>("IdWfTimestamp")
                        .HasColumnName("ID_WF_Timestamp");

                    b.Property<bool?>("OnlyUser");

                    // SchedulerId is nullable and maps to Scheduler_ID. It is the foreign-key
                    // column of all six scheduler relationships declared later, and it is indexed
                    // below.
                    b.Property<int?>("SchedulerId")
                        .HasColumnName("Scheduler_ID");

                    b.Property<int?>("SchedulerType")
                        .HasColumnName("Scheduler_Type");

                    b.Property<DateTime>("StartTime")
                        .HasColumnType("datetime");

                    // The property and its column are spelled SubmitedAt. A required datetime that
                    // cannot be saved with DateTime's default value.
                    b.Property<DateTime>("SubmitedAt")
                        .HasColumnType("datetime");

                    b.HasKey("Id");

                    b.HasIndex("IdGroupChild");

                    b.HasIndex("IdWfTimestamp");

                    b.HasIndex("SchedulerId");

                    b.ToTable("WF_Schedule");
                });

            // WfScheduleProcessingQueue records the processing of schedule entries with an
            // optional schedule id, timestamp id, processing time and TriggerMachine of up to 150
            // characters. Only the schedule link is a relationship, and it does not cascade.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfScheduleProcessingQueue", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int?>("IdWfSchedule")
                        .HasColumnName("ID_WF_Schedule");

                    b.Property<int?>("IdWfTimestamp")
                        .HasColumnName("ID_WF_Timestamp");

                    b.Property<DateTime?>("ProcessingTimestamp")
                        .HasColumnType("datetime");

                    b.Property<string>("TriggerMachine")
                        .HasMaxLength(150);

                    b.HasKey("Id");

                    b.HasIndex("IdWfSchedule");

                    b.ToTable("WF_Schedule_Processing_Queue");
                });

            // WfSnippet pairs two required ids, ID_Snippet and ID_Timestamp. Neither is indexed or
            // constrained, so duplicates and dangling ids are possible.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfSnippet", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdSnippet")
                        .HasColumnName("ID_Snippet");

                    b.Property<int>("IdTimestamp")
                        .HasColumnName("ID_Timestamp");

                    b.HasKey("Id");

                    b.ToTable("WF_Snippet");
                });

            // WfTestMode stores a TestModeEnabled bit and optional Source text per timestamp id,
            // with no foreign key on IdWfTimestamp.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTestMode", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdWfTimestamp")
                        .HasColumnName("ID_WF_Timestamp");

                    b.Property<string>("Source");

                    b.Property<bool>("TestModeEnabled");

                    b.HasKey("Id");

                    b.ToTable("WF_TestMode");
                });

            // WfTimestamp is the central definition row. It carries a required xml Source, an
            // optional cleaned copy, description, filename and type, many tri-state behaviour
            // flags, images, runtime group ids and a required version link. Most of the
            // relationship section points at it, with a mix of cascade and restrict rules.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    // The xml column type makes SQL Server parse the text on write. A value that
                    // is not well-formed XML is rejected, even though it is a string property
                    // here.
                    b.Property<string>("CleanedSource")
                        .HasColumnType("xml");

                    b.Property<string>("Comment");

                    b.Property<bool?>("ContainsApprovalActivity");

                    b.Property<string>("CustomGui")
                        .HasColumnName("CustomGUI");

                    b.Property<string>("Description")
                        .IsRequired();

                    b.Property<string>("Filename")
                        .IsRequired();

                    b.Property<int?>("Guiwidth")
                        .HasColumnName("GUIWidth");

                    b.Property<byte[]>("Icon")
                        .HasColumnType("image");

                    // IdLinuxRuntimeGroup and IdRuntimeGroup are nullable ints with no foreign key
                    // to RuntimeGroup in this model.
                    b.Property<int?>("IdLinuxRuntimeGroup")
                        .HasColumnName("ID_LinuxRuntimeGroup");

                    b.Property<int?>("IdRuntimeGroup")
                        .HasColumnName("ID_RuntimeGroup");

                    b.Property<int>("IdWfVersion")
                        .HasColumnName("ID_WF_Version");

                    b.Property<bool?>("IsAutostart");

                    // IsDefault is a plain bool and the only non-nullable flag of this entity. It
                    // is false when not set.
                    b.Property<bool>("IsDefault");

                    b.Property<bool?>("IsEnabled");

                    b.Property<bool?>("IsExclusiveMode");

                    b.Property<bool?>("IsReadOnly");

                    b.Property<bool?>("IsScheduleDisabled");

                    b.Property<bool?>("IsSnippet");

                    b.Property<bool?>("PersistableValue");

                    b.Property<int?>("ScheduleMode");

                    b.Property<byte[]>("Screenshot")
                        .HasColumnType("image");

                    // Source is xml NOT NULL. Every timestamp row needs a well-formed XML document
                    // in it.
                    b.Property<string>("Source")
                        .IsRequired()
                        .HasColumnType("xml");

                    // Timestamp is a required datetime, with the 3 ms rounding that type applies.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("datetime");

                    b.Property<bool?>("TriggerDependencyOnEmpty");

                    b.Property<bool?>("TriggerDependencyOnNext");

                    b.Property<bool?>("TriggerDependencyOnNextPerGroup");

                    b.Property<string>("Type")
                        .IsRequired();

                    b.HasKey("Id");

                    // The only index is on IdWfVersion, backing the required link to WF_Version.
                    b.HasIndex("IdWfVersion");

                    b.ToTable("WF_Timestamp");
                });

            // WfTimestampActiveVotes records a voter account and vote time against a WfTimestamp.
            // VoterSamaccount is stored as VoterSAMAccount, and the timestamp link has no cascade.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestampActiveVotes", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdTimestamp")
                        .HasColumnName("ID_Timestamp");

                    b.Property<DateTime>("VoteTimestamp")
                        .HasColumnType("datetime");

                    b.Property<string>("VoterSamaccount")
                        .IsRequired()
                        .HasColumnName("VoterSAMAccount");

                    b.HasKey("Id");

                    b.HasIndex("IdTimestamp");

                    b.ToTable("WF_Timestamp_Active_Votes");
                });

            // WfTrackingItem ties a required WF_Guid (up to 100) to a group child, with an
            // optional FromDesigner flag. Its values live in WF_Tracking_Item_Value.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTrackingItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<bool?>("FromDesigner");

                    b.Property<int>("IdGroupChild")
                        .HasColumnName("ID_Group_Child");

                    b.Property<string>("WfGuid")
                        .IsRequired()
                        .HasColumnName("WF_Guid")
                        .HasMaxLength(100);

                    b.HasKey("Id");

                    b.HasIndex("IdGroupChild");

                    b.ToTable("WF_Tracking_Item");
                });

            // WfTrackingItemValue uses a long key, so ID is a bigint IDENTITY. Each row stores a
            // required Value and time for one tracking item.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTrackingItemValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdWfTrackingItem")
                        .HasColumnName("ID_WF_Tracking_Item");

                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("datetime");

                    b.Property<string>("Value")
                        .IsRequired();

                    b.HasKey("Id");

                    b.HasIndex("IdWfTrackingItem");

                    b.ToTable("WF_Tracking_Item_Value");
                });

            // WfUser grants group children access to WfTimestamp rows. Deleting the group child
            // cascades, while the timestamp is protected while rows exist.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfUser", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdGroupChild")
                        .HasColumnName("ID_Group_Child");

                    b.Property<int>("IdWfTimestamp")
                        .HasColumnName("ID_WF_Timestamp");

                    b.HasKey("Id");

                    b.HasIndex("IdGroupChild");

                    b.HasIndex("IdWfTimestamp");

                    b.ToTable("WF_User");
                });

            // WfVersion belongs to a WfDisplayName through ID_WF_Display_Name and has a required
            // Name and optional deleted flag. WfTimestamp rows reference it.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfVersion", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IdWfDisplayName")
                        .HasColumnName("ID_WF_Display_Name");

                    b.Property<bool?>("IsDeleted");

                    b.Property<string>("Name")
                        .IsRequired();

                    b.HasKey("Id");

                    b.HasIndex("IdWfDisplayName");

                    b.ToTable("WF_Version");
                });

            // From here on each block re-opens an entity declared above and adds only
            // relationships. HasOne names the principal and the navigation on this side, WithMany
            // or WithOne names the inverse navigation, and HasForeignKey picks the column. Where
            // no OnDelete is given, the constraint gets no cascade or set-null action.
            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Agent", b =>
                {
                    // Deleting a ServicePortal deletes its Agent rows. The AgentSetting
                    // relationship below cascades again, so a portal delete also removes the
                    // settings of those agents.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortal", "ServicePortal")
                        .WithMany("Agent")
                        .HasForeignKey("IdServicePortal")
                        .HasConstraintName("FK_Agent_Client_App")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.AgentSetting", b =>
                {
                    // IdAgent is required, so a setting cannot exist without its agent. Together
                    // with cascade, every setting disappears when its agent is deleted.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Agent", "Agent")
                        .WithMany("AgentSetting")
                        .HasForeignKey("IdAgent")
                        .HasConstraintName("FK_Agent_Setting_Agent")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ApprovalDetail", b =>
                {
                    // The principal here is ApprovalMapping, and since no principal key is named,
                    // IdWfTimestamp refers to ApprovalMapping's primary key IdWfTimestampAction.
                    // There is no cascade, so a mapping still referenced by approval details
                    // cannot be deleted.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ApprovalMapping", "ApprovalMapping")
                        .WithMany("ApprovalDetail")
                        .HasForeignKey("IdWfTimestamp")
                        .HasConstraintName("FK_Approval_Detail_WF_Timestamp");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ApprovalMapping", b =>
                {
                    // WithOne plus the generic HasForeignKey naming ApprovalMapping makes
                    // ApprovalMapping the dependent side of a one-to-one link. Each WfTimestamp
                    // has at most one mapping in which it is the action, and that mapping's key is
                    // the timestamp's id.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", "WfTimestampAction")
                        .WithOne("ApprovalMapping")
                        .HasForeignKey("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ApprovalMapping", "IdWfTimestampAction")
                        .HasConstraintName("FK_Approval_Mapping_WF_Timestamp");

                    // The second link from the same entity to WfTimestamp is one-to-many through
                    // IdWfTimestampApproval. One timestamp can be the approval side of many
                    // mappings, navigable as ApprovalMappings.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", "WfTimestampApproval")
                        .WithMany("ApprovalMappings")
                        .HasForeignKey("IdWfTimestampApproval")
                        .HasConstraintName("FK_Approval_Mapping_WF_Timestamp1");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild", b =>
                {
                    // IdGroupChildType is nullable, so the type link is optional. A type still
                    // referenced by group children cannot be deleted.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChildType", "GroupChildType")
                        .WithMany("GroupChild")
                        .HasForeignKey("IdGroupChildType")
                        .HasConstraintName("FK_Group_Child_Group_Child_Type");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChildMapping", b =>
                {
                    // Neither side of this join table cascades. A Group or GroupChild with
                    // membership rows must have those rows removed before it is deleted.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Group", "Group")
                        .WithMany("GroupChildMapping")
                        .HasForeignKey("IdGroup")
                        .HasConstraintName("FK_Group_Child_Mapping_Group");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild", "GroupChild")
                        .WithMany("GroupChildMapping")
                        .HasForeignKey("IdGroupChild")
                        .HasConstraintName("FK_Group_Child_Mapping_Group_Child");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvAttribute", b =>
                {
                    // No cascade is set. Attributes must be removed before their GvVariable is
                    // deleted.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvVariable", "GvVariable")
                        .WithMany("GvAttribute")
                        .HasForeignKey("IdGvVariable")
                        .HasConstraintName("FK_GV_Attribute_GV_Variable");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvDatasourceMapping", b =>
                {
                    // WithMany() with no argument declares the relationship without a collection
                    // on GvVariable. No HasConstraintName is given, so the constraint gets a
                    // generated name. Deleting the variable cascades to these rows.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvVariable", "GlobalVariable")
                        .WithMany()
                        .HasForeignKey("GlobalVariableId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    // The WfTimestamp side has no cascade, unlike the variable side above. A
                    // timestamp still named here cannot be deleted.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", "WfTimestamp")
                        .WithMany("GvDataSourceMapping")
                        .HasForeignKey("WfTimestampId")
                        .HasConstraintName("FK_GV_DataSource_Mapping_WF_Timestamp");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvFolderGroupMapping", b =>
                {
                    // The folder link does not cascade. A GvFolder with group mappings cannot be
                    // deleted until they are removed.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvFolder", "GvFolder")
                        .WithMany("GvFolderGroupMapping")
                        .HasForeignKey("IdFolder")
                        .HasConstraintName("FK_GV_Folder_Group_Mapping_GV_Folder");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvGroupMapping", b =>
                {
                    // IdGv ties each row to a GvVariable without cascade, under the constraint
                    // name given here.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvVariable", "GvVariable")
                        .WithMany("GvGroupMapping")
                        .HasForeignKey("IdGv")
                        .HasConstraintName("FK_GV_Group_Mapping_GV_Group_Mapping");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvTimestampMapping", b =>
                {
                    // Both relationships of this mapping cascade. Deleting either the variable or
                    // the timestamp removes the mapping rows, so neither delete is blocked by
                    // them.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvVariable", "GlobalVariable")
                        .WithMany("GvTimestampMapping")
                        .HasForeignKey("IdGlobalVariable")
                        .HasConstraintName("FK_GV_Timestamp_Mapping_GV_Variable")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", "WfTimestamp")
                        .WithMany("GvTimestampMapping")
                        .HasForeignKey("IdWfTimestamp")
                        .HasConstraintName("FK_GV_Timestamp_Mapping_WF_Timestamp")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.InstanceFolderMapping", b =>
                {
                    // Both foreign keys are nullable and neither cascades. A folder or instance
                    // still referenced cannot be deleted until the mapping rows are removed or
                    // their column is set to null.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.InstanceFolder", "Folder")
                        .WithMany("InstanceFolderMapping")
                        .HasForeignKey("FolderId")
                        .HasConstraintName("FK_Instance_Folder_Mapping_InstanceFolder");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.FlowsterInstance", "Instance")
                        .WithMany("InstanceFolderMapping")
                        .HasForeignKey("InstanceId")
                        .HasConstraintName("FK_Instance_Folder_Mapping_Instance_Folder_Mapping");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.RoleGroup", b =>
                {
                    // The group side restricts and the role side cascades. Removing a role clears
                    // its RoleGroup rows, while removing a group requires them to be gone first.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Group", "Group")
                        .WithMany("RoleGroup")
                        .HasForeignKey("IdGroup")
                        .HasConstraintName("FK_Role_Group_Group");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Role", "Role")
                        .WithMany("RoleGroup")
                        .HasForeignKey("IdRole")
                        .HasConstraintName("FK_Role_Group_Role")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.RoleMapping", b =>
                {
                    // Both sides cascade. Deleting a role or a WfTimestamp removes the mapping
                    // rows that reference it.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Role", "Role")
                        .WithMany("RoleMapping")
                        .HasForeignKey("IdRole")
                        .HasConstraintName("FK_Role_Mapping_Role")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", "WfTimestamp")
                        .WithMany("RoleMapping")
                        .HasForeignKey("IdWfTimestamp")
                        .HasConstraintName("FK_Role_Mapping_WF_Timestamp")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.RoleUser", b =>
                {
                    // Only the role side cascades. A group child that still holds RoleUser rows
                    // cannot be deleted.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild", "GroupChild")
                        .WithMany("RoleUser")
                        .HasForeignKey("IdGroupChild")
                        .HasConstraintName("FK_Role_User_Group_Child");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Role", "Role")
                        .WithMany("RoleUser")
                        .HasForeignKey("IdRole")
                        .HasConstraintName("FK_Role_User_Role")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.RuntimeBinding", b =>
                {
                    // Both links are required and restrict deletes. RuntimeGroup and RuntimeType
                    // rows in use by a binding are protected.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.RuntimeGroup", "RuntimeGroup")
                        .WithMany("RuntimeBinding")
                        .HasForeignKey("IdRuntimeGroup")
                        .HasConstraintName("FK_Runtime_Binding_Runtime_Group");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.RuntimeType", "RuntimeType")
                        .WithMany("RuntimeBinding")
                        .HasForeignKey("IdRuntimeType")
                        .HasConstraintName("FK_Runtime_Binding_Runtime_Type");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.RuntimeGroupSecurityGroupMapping", b =>
                {
                    // Both links restrict. The navigation to Group is called SecurityGroup, and
                    // Group's matching collection is RuntimeGroupSecurityGroupMapping.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.RuntimeGroup", "RuntimeGroup")
                        .WithMany("RuntimeGroupSecurityGroupMapping")
                        .HasForeignKey("IdRuntimeGroup")
                        .HasConstraintName("FK_Runtime_Group_Security_Group_Mapping_Runtime_Group");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Group", "SecurityGroup")
                        .WithMany("RuntimeGroupSecurityGroupMapping")
                        .HasForeignKey("IdSecurityGroup")
                        .HasConstraintName("FK_Runtime_Group_Security_Group_Mapping_Group");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Script", b =>
                {
                    // Both script links restrict. A ScriptFolder or ScriptVersion still holding
                    // scripts cannot be deleted directly, so the scripts must go or move first.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ScriptFolder", "ScriptFolder")
                        .WithMany("Script")
                        .HasForeignKey("FolderId")
                        .HasConstraintName("FK_Script_Script_Folder");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ScriptVersion", "ScriptVersion")
                        .WithMany("Script")
                        .HasForeignKey("VersionId")
                        .HasConstraintName("FK_Script_Script_Version");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ScriptFolderGroupMapping", b =>
                {
                    // Neither link of this mapping cascades. Removing a folder or a group requires
                    // its mapping rows to be deleted beforehand.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ScriptFolder", "ScriptFolder")
                        .WithMany("ScriptFolderGroupMapping")
                        .HasForeignKey("IdFolder")
                        .HasConstraintName("FK_Script_Folder_Group_Mapping_Script_Folder");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Group", "Group")
                        .WithMany("ScriptFolderGroupMapping")
                        .HasForeignKey("IdGr")
                        .HasConstraintName("FK_Script_Folder_Group_Mapping_Group");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ScriptGroupMapping", b =>
                {
                    // Both sides restrict. A script with group mappings, or a group with script
                    // mappings, is protected until the mappings are removed.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Group", "Group")
                        .WithMany("ScriptGroupMapping")
                        .HasForeignKey("IdGr")
                        .HasConstraintName("FK_Script_Group_Mapping_Group");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Script", "Script")
                        .WithMany("ScriptGroupMapping")
                        .HasForeignKey("IdScript")
                        .HasConstraintName("FK_Script_Group_Mapping_Script");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ScriptVersion", b =>
                {
                    // A ScriptFolder with versions cannot be deleted directly. Because scripts
                    // also restrict against both the folder and the version, scripts go first,
                    // then versions, then the folder.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ScriptFolder", "ScriptFolder")
                        .WithMany("ScriptVersion")
                        .HasForeignKey("IdFolderScript")
                        .HasConstraintName("FK_Script_Version_Script_Folder");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ScriptsTimestampsMapping", b =>
                {
                    // Both sides cascade. Deleting a script or a WfTimestamp removes their mapping
                    // rows without blocking.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Script", "Script")
                        .WithMany("ScriptsTimestampsMapping")
                        .HasForeignKey("ScriptId")
                        .HasConstraintName("FK_Scripts_Timestamps_Mapping_Script")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", "Timestamp")
                        .WithMany("ScriptsTimestampsMapping")
                        .HasForeignKey("TimestampId")
                        .HasConstraintName("FK_Scripts_Timestamps_Mapping_WF_Timestamp")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortalFeature", b =>
                {
                    // Feature rows are removed together with their ServicePortal.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortal", "ServicePortal")
                        .WithMany("ServicePortalFeature")
                        .HasForeignKey("IdServicePortal")
                        .HasConstraintName("FK_Service_Portal_Feature_Service_Portal")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortalGroup", b =>
                {
                    // Only the portal side cascades. Deleting a group is refused while portal
                    // assignments for it exist.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Group", "Group")
                        .WithMany("ServicePortalGroup")
                        .HasForeignKey("IdGroup")
                        .HasConstraintName("FK_Client_App_Group_Group");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortal", "ServicePortal")
                        .WithMany("ServicePortalGroup")
                        .HasForeignKey("IdServicePortal")
                        .HasConstraintName("FK_Client_App_Group_Client_App")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortalSetting", b =>
                {
                    // Portal settings are deleted with their portal.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortal", "ServicePortal")
                        .WithMany("ServicePortalSetting")
                        .HasForeignKey("IdServicePortal")
                        .HasConstraintName("FK_Client_App_Setting_Client_App")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortalUser", b =>
                {
                    // The group-child side restricts and the portal side cascades. Deleting a
                    // portal removes its user rows, while a group child with portal access cannot
                    // be deleted until those rows go.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild", "GroupChild")
                        .WithMany("ServicePortalUser")
                        .HasForeignKey("IdGroupChild")
                        .HasConstraintName("FK_Client_App_User_Group_Child");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortal", "ServicePortal")
                        .WithMany("ServicePortalUser")
                        .HasForeignKey("IdServicePortal")
                        .HasConstraintName("FK_Client_App_User_Client_App")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.TrafficLog", b =>
                {
                    // No cascade. Traffic rows keep their group child from being deleted until
                    // they are removed.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild", "GroupChild")
                        .WithMany("TrafficLog")
                        .HasForeignKey("IdGroupChild")
                        .HasConstraintName("FK_Traffic_Log_Group_Child");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Vote", b =>
                {
                    // Votes are deleted with their ApprovalDetail. The group-child link below
                    // restricts, so a group child with votes is protected.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.ApprovalDetail", "ApprovalDetail")
                        .WithMany("Vote")
                        .HasForeignKey("IdApprovalDetail")
                        .HasConstraintName("FK_Vote_Approval_Detail")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild", "GroupChild")
                        .WithMany("Vote")
                        .HasForeignKey("IdGroupChild")
                        .HasConstraintName("FK_Vote_Group_Child");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WebService", b =>
                {
                    // The WfTimestamp link restricts. A timestamp with web services cannot be
                    // deleted until the services are removed, and removing a service cascades to
                    // its group and user rows.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", "WfTimestamp")
                        .WithMany("WebService")
                        .HasForeignKey("IdWfTimestamp")
                        .HasConstraintName("FK_Web_Service_WF_Timestamp");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WebServiceGroup", b =>
                {
                    // Both sides cascade. Deleting a group or a web service removes the link rows
                    // between them.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Group", "Group")
                        .WithMany("WebServiceGroup")
                        .HasForeignKey("IdGroup")
                        .HasConstraintName("FK_Web_Service_Group_Group")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WebService", "WebService")
                        .WithMany("WebServiceGroup")
                        .HasForeignKey("IdWebService")
                        .HasConstraintName("FK_Web_Service_Group_Web_Service")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WebServiceUser", b =>
                {
                    // Both sides cascade. Deleting a group child or a web service removes the link
                    // rows.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild", "GroupChild")
                        .WithMany("WebServiceUser")
                        .HasForeignKey("IdGroupChild")
                        .HasConstraintName("FK_Web_Service_User_Group_Child")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WebService", "WebService")
                        .WithMany("WebServiceUser")
                        .HasForeignKey("IdWebService")
                        .HasConstraintName("FK_Web_Service_User_Web_Service")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfCheckout", b =>
                {
                    // Both links restrict. Checkout rows must be removed before their group child
                    // or timestamp can be deleted.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild", "GroupChild")
                        .WithMany("WfCheckout")
                        .HasForeignKey("IdGroupChild")
                        .HasConstraintName("FK_WF_Checkout_Group_Child");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", "WfTimestamp")
                        .WithMany("WfCheckout")
                        .HasForeignKey("IdWfTimestamp")
                        .HasConstraintName("FK_WF_Checkout_WF_Timestamp");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfDisplayName", b =>
                {
                    // The category link restricts. A category with display names cannot be deleted
                    // until they are moved or removed.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Category", "Category")
                        .WithMany("WfDisplayName")
                        .HasForeignKey("IdCategory")
                        .HasConstraintName("FK_WF_Display_Name_Category");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfGroup", b =>
                {
                    // The Group side cascades and the WfTimestamp side restricts. Deleting a group
                    // clears its rows here, but a timestamp with group rows cannot be deleted
                    // until they are removed.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.Group", "Group")
                        .WithMany("WfGroup")
                        .HasForeignKey("IdGroup")
                        .HasConstraintName("FK_WF_Group_WF_Timestamp")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", "WfTimestamp")
                        .WithMany("WfGroup")
                        .HasForeignKey("IdWfTimestamp")
                        .HasConstraintName("FK_WF_Group_WF_Timestamp1");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfLog", b =>
                {
                    // The group-child link restricts while the timestamp link cascades. Deleting a
                    // WfTimestamp removes its log rows, but a group child with log rows is
                    // protected.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild", "GroupChild")
                        .WithMany("WfLog")
                        .HasForeignKey("IdGroupChild")
                        .HasConstraintName("FK_WF_Log_Group_Child");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", "WfTimestamp")
                        .WithMany("WfLog")
                        .HasForeignKey("IdWfTimestamp")
                        .HasConstraintName("FK_WF_Log_WF_Timestamp")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameter", b =>
                {
                    // The group link is optional and restricts. A WfParameterGroup that still
                    // contains parameters cannot be deleted, including by the cascade from
                    // WfTimestamp, so those parameters must be removed or detached first.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterGroup", "WfParameterGroup")
                        .WithMany("WfParameter")
                        .HasForeignKey("IdWfParameterGroup")
                        .HasConstraintName("FK_WF_Parameter_WF_Parameter_Group");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterAdDataSource", b =>
                {
                    // The control-type and data-source-type links restrict, keeping lookup rows
                    // from being deleted while in use. The parameter link below uses SetNull, so
                    // deleting a parameter leaves the row with an empty IdWfParameter.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomControlType", "CustomControlType")
                        .WithMany("WfParameterAdDataSource")
                        .HasForeignKey("IdControlType")
                        .HasConstraintName("FK_WF_Parameter_AD_DataSource_Custom_Control_Type");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.DataSourceType", "DataSourceType")
                        .WithMany("WfParameterAdDataSource")
                        .HasForeignKey("IdDataSourceType")
                        .HasConstraintName("FK_WF_Parameter_AD_DataSource_DataSourceType");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameter", "WfParameter")
                        .WithMany("WfParameterAdDataSource")
                        .HasForeignKey("IdWfParameter")
                        .HasConstraintName("FK_WF_Parameter_AD_DataSource_WF_Parameter")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterConfig", b =>
                {
                    // SetNull clears IdWfParameter when the parameter is deleted. The config row
                    // remains with no owner.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameter", "WfParameter")
                        .WithMany("WfParameterConfig")
                        .HasForeignKey("IdWfParameter")
                        .HasConstraintName("FK_WF_Parameter_Config_WF_Parameter")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterGroup", b =>
                {
                    // Deleting a WfTimestamp cascades to its parameter groups. This only succeeds
                    // if those groups no longer hold parameters, since the parameter-to-group link
                    // restricts.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", "WfTimestamp")
                        .WithMany("WfParameterGroup")
                        .HasForeignKey("IdWfTimestamp")
                        .HasConstraintName("FK_WF_Parameter_Group_WF_Timestamp")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterPowershell", b =>
                {
                    // Same three-link pattern: restrict on both lookups and SetNull on the
                    // parameter.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomControlType", "CustomControlType")
                        .WithMany("WfParameterPowershell")
                        .HasForeignKey("IdControlType")
                        .HasConstraintName("FK_WF_Parameter_Powershell_Custom_Control_Type");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.DataSourceType", "DataSourceType")
                        .WithMany("WfParameterPowershell")
                        .HasForeignKey("IdDataSourceType")
                        .HasConstraintName("FK_WF_Parameter_Powershell_DataSourceType");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameter", "WfParameter")
                        .WithMany("WfParameterPowershell")
                        .HasForeignKey("IdWfParameter")
                        .HasConstraintName("FK_WF_Parameter_Powershell_WF_Parameter")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterSqlDataSource", b =>
                {
                    // Same pattern, with the parameter key IdWorkflowParameter that is cleared
                    // when the parameter is deleted.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomControlType", "CustomControlType")
                        .WithMany("WfParameterSqlDataSource")
                        .HasForeignKey("IdControlType")
                        .HasConstraintName("FK_WF_parameter_SQL_DataSource_Custom_Control_Type");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.DataSourceType", "DataSourceType")
                        .WithMany("WfParameterSqlDataSource")
                        .HasForeignKey("IdDataSourceType")
                        .HasConstraintName("FK_WF_Parameter_SQL_DataSource_DataSourceType");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameter", "WfParameter")
                        .WithMany("WfParameterSqlDataSource")
                        .HasForeignKey("IdWorkflowParameter")
                        .HasConstraintName("FK_WF_parameter_SQL_DataSource_WF_Parameter")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterSsh", b =>
                {
                    // Same pattern. Deleting the parameter nulls IdWfParameter in SSH rows.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomControlType", "CustomControlType")
                        .WithMany("WfParameterSsh")
                        .HasForeignKey("IdControlType")
                        .HasConstraintName("FK_WF_Parameter_SSH_Custom_Control_Type");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.DataSourceType", "DataSourceType")
                        .WithMany("WfParameterSsh")
                        .HasForeignKey("IdDataSourceType")
                        .HasConstraintName("FK_WF_Parameter_SSH_DataSource_Type");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameter", "WfParameter")
                        .WithMany("WfParameterSsh")
                        .HasForeignKey("IdWfParameter")
                        .HasConstraintName("FK_WF_Parameter_SSH_WF_Parameter")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterTestValue", b =>
                {
                    // Unlike the data-source tables, test values cascade. Deleting a parameter
                    // deletes every test value whose IdDependency points at it.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameter", "WfParameter")
                        .WithMany("WfParameterTestValue")
                        .HasForeignKey("IdDependency")
                        .HasConstraintName("FK_WF_Parameter_TestValue_WF_Parameter")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterValue", b =>
                {
                    // SetNull keeps value rows when their parameter is deleted. Their
                    // IdWfParameter becomes null, and they no longer belong to any parameter.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameter", "WfParameter")
                        .WithMany("WfParameterValue")
                        .HasForeignKey("IdWfParameter")
                        .HasConstraintName("FK_WF_Parameter_Value_WF_Parameter")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterVmpickerDataSource", b =>
                {
                    // Same pattern as the other data-source tables: restrict on the two lookups
                    // and SetNull on the parameter.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomControlType", "CustomControlType")
                        .WithMany("WfParameterVmpickerDataSource")
                        .HasForeignKey("IdControlType")
                        .HasConstraintName("FK_WF_Parameter_VMPicker_DataSource_Custom_Control_Type");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.DataSourceType", "DataSourceType")
                        .WithMany("WfParameterVmpickerDataSource")
                        .HasForeignKey("IdDataSourceType")
                        .HasConstraintName("FK_WF_Parameter_VMPicker_DataSource_DataSourceType");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameter", "WfParameter")
                        .WithMany("WfParameterVmpickerDataSource")
                        .HasForeignKey("IdWfParameter")
                        .HasConstraintName("FK_WF_Parameter_VMPicker_DataSource_WF_Parameter")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterVmwareHostPickerDataSource", b =>
                {
                    // Same pattern for the host-picker rows.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomControlType", "CustomControlType")
                        .WithMany("WfParameterVmwareHostPickerDataSource")
                        .HasForeignKey("IdControlType")
                        .HasConstraintName("FK_WF_Parameter_VMwareHostPicker_DataSource_Custom_Control_Type");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.DataSourceType", "DataSourceType")
                        .WithMany("WfParameterVmwareHostPickerDataSource")
                        .HasForeignKey("IdDataSourceType")
                        .HasConstraintName("FK_WF_Parameter_VMwareHostPicker_DataSource_DataSourceType");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameter", "WfParameter")
                        .WithMany("WfParameterVmwareHostPickerDataSource")
                        .HasForeignKey("IdWfParameter")
                        .HasConstraintName("FK_WF_Parameter_VMwareHostPicker_DataSource_WF_Parameter")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterWmiDataSource", b =>
                {
                    // Same pattern, with IdWorkflowParameter as the parameter column.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomControlType", "CustomControlType")
                        .WithMany("WfParameterWmiDataSource")
                        .HasForeignKey("IdControlType")
                        .HasConstraintName("FK_WF_parameter_WMI_DataSource_Custom_Control_Type");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.DataSourceType", "DataSourceType")
                        .WithMany("WfParameterWmiDataSource")
                        .HasForeignKey("IdDataSourceType")
                        .HasConstraintName("FK_WF_Parameter_WMI_DataSource_DataSourceType");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameter", "WfParameter")
                        .WithMany("WfParameterWmiDataSource")
                        .HasForeignKey("IdWorkflowParameter")
                        .HasConstraintName("FK_WF_parameter_WMI_DataSource_WF_Parameter")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfSchedule", b =>
                {
                    // The group-child and WfTimestamp links restrict. Schedules must be removed
                    // before either principal can be deleted.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild", "GroupChild")
                        .WithMany("WfSchedule")
                        .HasForeignKey("IdGroupChild")
                        .HasConstraintName("FK_WF_Schedule_Group_Child");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", "WfTimestamp")
                        .WithMany("WfSchedule")
                        .HasForeignKey("IdWfTimestamp")
                        .HasConstraintName("FK_WF_Schedule_WF_Timestamp");

                    // This and the five relationships after it all use the same SchedulerId
                    // column, each with a different scheduler table as principal and its own
                    // constraint name. Deleting a daily scheduler row cascades to the WfSchedule
                    // rows with that id.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SchedulerDaily", "SchedulerDaily")
                        .WithMany("WfSchedule")
                        .HasForeignKey("SchedulerId")
                        .HasConstraintName("FK_WF_Schedule_Scheduler_Daily")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    // No OnDelete is given for the hourly link, so it restricts. The minutely link
                    // below behaves the same way, while the daily, monthly, weekly and yearly
                    // links cascade.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SchedulerHourly", "SchedulerHourly")
                        .WithMany("WfSchedule")
                        .HasForeignKey("SchedulerId")
                        .HasConstraintName("FK_WF_Schedule_Scheduler_Hourly");

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SchedulerMinutely", "SchedulerMinutely")
                        .WithMany("WfSchedule")
                        .HasForeignKey("SchedulerId")
                        .HasConstraintName("FK_WF_Schedule_Scheduler_Minutely");

                    // The monthly link cascades. Deleting a monthly scheduler row deletes
                    // schedules with that SchedulerId.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SchedulerMonthly", "SchedulerMonthly")
                        .WithMany("WfSchedule")
                        .HasForeignKey("SchedulerId")
                        .HasConstraintName("FK_WF_Schedule_Scheduler_Monthly")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    // The weekly link cascades in the same way.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SchedulerWeekly", "SchedulerWeekly")
                        .WithMany("WfSchedule")
                        .HasForeignKey("SchedulerId")
                        .HasConstraintName("FK_WF_Schedule_Scheduler_Weekly")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    // The yearly link cascades as well. It completes the six relationships on
                    // SchedulerId.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.SchedulerYearly", "SchedulerYearly")
                        .WithMany("WfSchedule")
                        .HasForeignKey("SchedulerId")
                        .HasConstraintName("FK_WF_Schedule_Scheduler_Yearly")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfScheduleProcessingQueue", b =>
                {
                    // IdWfSchedule is nullable and the link restricts. A schedule with queue rows
                    // cannot be deleted until they are removed or their link is cleared.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfSchedule", "WfSchedule")
                        .WithMany("WfScheduleProcessingQueue")
                        .HasForeignKey("IdWfSchedule")
                        .HasConstraintName("FK_WF_Schedule_Processing_Queue_WF_Schedule");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", b =>
                {
                    // The version link is required and restricts. A WfVersion with timestamps is
                    // protected from deletion.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfVersion", "WfVersion")
                        .WithMany("WfTimestamp")
                        .HasForeignKey("IdWfVersion")
                        .HasConstraintName("FK_WF_Timestamp_WF_Version");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestampActiveVotes", b =>
                {
                    // Active-vote rows restrict deletion of their WfTimestamp.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", "WfTimestamp")
                        .WithMany("WfTimestampActiveVotes")
                        .HasForeignKey("IdTimestamp")
                        .HasConstraintName("FK_WF_Timestamp_Active_Votes_WF_Timestamp");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTrackingItem", b =>
                {
                    // A group child with tracking items cannot be deleted until those items are
                    // removed.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild", "GroupChild")
                        .WithMany("WfTrackingItem")
                        .HasForeignKey("IdGroupChild")
                        .HasConstraintName("FK_WF_Tracking_Item_Group_Child");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTrackingItemValue", b =>
                {
                    // No cascade. A tracking item's values must be deleted before the item, which
                    // in turn must go before its group child.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTrackingItem", "WfTrackingItem")
                        .WithMany("WfTrackingItemValue")
                        .HasForeignKey("IdWfTrackingItem")
                        .HasConstraintName("FK_WF_Tracking_Item_Value_WF_Tracking_Item");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfUser", b =>
                {
                    // The group-child side cascades and the WfTimestamp side restricts. Removing a
                    // group child clears its WfUser rows, while a timestamp with user rows stays
                    // protected.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild", "GroupChild")
                        .WithMany("WfUser")
                        .HasForeignKey("IdGroupChild")
                        .HasConstraintName("FK_WF_User_WF_Timestamp")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp", "WfTimestamp")
                        .WithMany("WfUser")
                        .HasForeignKey("IdWfTimestamp")
                        .HasConstraintName("FK_WF_User_WF_Timestamp1");
                });

            modelBuilder.Entity("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfVersion", b =>
                {
                    // The display-name link restricts. With the category, version and timestamp
                    // links all restricting too, a delete has to run from the bottom: timestamps,
                    // then versions, then display names, then the category.
                    b.HasOne("RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfDisplayName", "WfDisplayName")
                        .WithMany("WfVersion")
                        .HasForeignKey("IdWfDisplayName")
                        .HasConstraintName("FK_WF_Version_WF_Display_Name");
                });
        }
    }
}

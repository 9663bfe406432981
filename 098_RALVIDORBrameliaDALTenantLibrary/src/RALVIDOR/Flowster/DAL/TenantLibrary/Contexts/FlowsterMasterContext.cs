using System;
using System.IO;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace RALVIDOR.Flowster.DAL.TenantLibrary.Contexts
{
    /// <summary>
    /// The master (catalogue) database: tenants, their databases, agents, users, groups and the
    /// platform settings.
    /// </summary>
    public class FlowsterMasterContext : DbContext
    {
        /// <summary>
        /// Connection strings looked up in appsettings.json beside the program when the context is
        /// built without options: the REST API's name first, then the scheduler's.
        /// </summary>
        public static readonly string[] ConnectionStringNames = { "DefaultConnection", "FlowsterMasterConnectionString" };

        public FlowsterMasterContext()
        {
        }

        public FlowsterMasterContext(DbContextOptions<FlowsterMasterContext> options) : base(options)
        {
        }

        protected FlowsterMasterContext(DbContextOptions options) : base(options)
        {
        }

        public virtual DbSet<Tenant> Tenant { get; set; }
        public virtual DbSet<RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database> Database { get; set; }
        public virtual DbSet<MappingTenantDatabase> MappingTenantDatabase { get; set; }
        public virtual DbSet<MappingTenantAgent> MappingTenantAgent { get; set; }
        public virtual DbSet<MappingTenantUser> MappingTenantUser { get; set; }
        public virtual DbSet<MappingTenantGroup> MappingTenantGroup { get; set; }
        public virtual DbSet<Agents> Agents { get; set; }
        public virtual DbSet<AppSetting> AppSetting { get; set; }
        public virtual DbSet<User> User { get; set; }
        public virtual DbSet<Group> Group { get; set; }
        public virtual DbSet<WebApi> WebApi { get; set; }
        public virtual DbSet<ProviderType> ProviderType { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            if (!optionsBuilder.IsConfigured)
            {
                optionsBuilder.UseNpgsql(FindConnectionString());
            }
        }

        /// <summary>
        /// The master connection string from the ConnectionStrings section of appsettings.json in
        /// the program's folder.
        /// </summary>
        public static string FindConnectionString()
        {
            var configuration = new ConfigurationBuilder()
                .SetBasePath(AppDomain.CurrentDomain.BaseDirectory)
                .AddJsonFile("appsettings.json", optional: true)
                .Build();
            foreach (var name in ConnectionStringNames)
            {
                var connectionString = configuration.GetConnectionString(name);
                if (!string.IsNullOrWhiteSpace(connectionString))
                    return connectionString;
            }
            throw new InvalidOperationException("No master database connection string (ConnectionStrings:" + string.Join(" or ", ConnectionStringNames) + ") in " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "appsettings.json"));
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            BuildModel(modelBuilder);
        }

        /// <summary>
        /// Tables, keys and relations of the master database, shared with the installer's
        /// InstallerFlowsterMainContext, whose set names differ.
        /// </summary>
        public static void BuildModel(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Tenant>().ToTable("Tenant");
            modelBuilder.Entity<Agents>().ToTable("Agents");
            modelBuilder.Entity<AppSetting>().ToTable("AppSetting");
            modelBuilder.Entity<User>().ToTable("User");
            modelBuilder.Entity<Group>().ToTable("Group");
            modelBuilder.Entity<WebApi>().ToTable("WebApi");
            modelBuilder.Entity<ProviderType>().ToTable("ProviderType");
            modelBuilder.Entity<MappingTenantGroup>().ToTable("MappingTenantGroup");
            modelBuilder.Entity<RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database>(entity =>
            {
                entity.ToTable("Database");
                entity.HasOne(d => d.IdProviderNavigation).WithMany(p => p.Database).HasForeignKey(d => d.IdProvider);
            });
            modelBuilder.Entity<MappingTenantDatabase>(entity =>
            {
                entity.ToTable("MappingTenantDatabase");
                entity.HasOne(d => d.Database).WithMany(p => p.MappingTenantDatabase).HasForeignKey(d => d.IdDatabase);
                entity.HasOne(d => d.Tenant).WithMany(p => p.MappingTenantDatabase).HasForeignKey(d => d.IdTenant);
            });
            modelBuilder.Entity<MappingTenantAgent>(entity =>
            {
                entity.ToTable("MappingTenantAgent");
                entity.HasOne(d => d.Agents).WithMany(p => p.MappingTenantAgent).HasForeignKey(d => d.IdAgent);
                entity.HasOne(d => d.Tenant).WithMany(p => p.MappingTenantAgent).HasForeignKey(d => d.IdTenant);
            });
            modelBuilder.Entity<MappingTenantUser>(entity =>
            {
                entity.ToTable("MappingTenantUser");
                entity.HasOne(d => d.User).WithMany(p => p.MappingTenantUser).HasForeignKey(d => d.IdUser);
                entity.HasOne(d => d.Tenant).WithMany(p => p.MappingTenantUser).HasForeignKey(d => d.IdTenant);
            });
        }
    }
}

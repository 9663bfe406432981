using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace ELVONEX.DataAccess
{
    /// <summary>
    /// The installer's main (master) database context: FlowsterMasterContext's model, with the
    /// databases under the set name Databases, over a connection string the installer sets after
    /// construction.
    /// </summary>
    public class InstallerFlowsterMainContext : DbContext
    {
        public string connectionString;

        public virtual DbSet<Tenant> Tenant { get; set; }
        public virtual DbSet<RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database> Databases { get; set; }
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
            optionsBuilder.UseNpgsql(connectionString);
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            FlowsterMasterContext.BuildModel(modelBuilder);
        }
    }
}

using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace ELVONEX.DataAccess
{
    /// <summary>
    /// The installer's tenant database context: FlowsterContext's sets and model over a connection
    /// string the installer sets after construction. The tenant migrations belong to it.
    /// </summary>
    public class InstallerFlowsterTenantContext : FlowsterContext
    {
        public string connectionString;

        /// <summary>The installer's name for FlowsterContext's AuthProvider set.</summary>
        public DbSet<AuthProvider> AuthProviders => Set<AuthProvider>();

        public InstallerFlowsterTenantContext() : base((RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database)null)
        {
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseNpgsql(connectionString);
        }
    }
}

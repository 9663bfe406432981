/*
 * Extends the generated context with a constructor that takes a raw connection string, and sets
 * proxy and lazy-loading options for every instance.
 */
namespace RALVIDOR.Flowster.DTO.Classes
{
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;
    using RALVIDOR.Flowster.DTO.Database;

    public class FlowsterModelEntities : FlowsterDatabaseContextEntities
    {
        static FlowsterModelEntities()
        {

        }
    
        public FlowsterModelEntities(string connectionString)
            : this()
        {
            // Runs after this(), so it overwrites the connection taken from the named config entry
            // before the context is used.
            this.Database.Connection.ConnectionString = connectionString;
        }

        #region Constructors
        public FlowsterModelEntities()
        {
            // EF6 lazy loading works through proxies, so with proxies off, navigation properties
            // stay unfilled unless loaded by Include or explicitly.
            this.Configuration.ProxyCreationEnabled = false;
            this.Configuration.LazyLoadingEnabled = true;
        }
        #endregion
    }
}

using System.Globalization;
using System.Resources;

namespace RALVIDOR.Flowster.CompatibilityService.Properties
{
    /// <summary>
    /// The service's string resources (the SQL Server scripts of the tenant-database jobs), read from
    /// its Resources.resx. That .resx is not among the sources: a script asked for throws
    /// MissingManifestResourceException, which the jobs report as their failure.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("RALVIDOR.Flowster.CompatibilityService.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>Creates the tables of a tenant database (APPLICATIONDATABASE is its name).</summary>
        internal static string SqlScript
        {
            get { return ResourceManager.GetString("SqlScript", Culture); }
        }

        /// <summary>Grants the permissions on a tenant database (APPLICATIONDATABASE is its name).</summary>
        internal static string Permission
        {
            get { return ResourceManager.GetString("Permission", Culture); }
        }

        /// <summary>Creates a tenant database (FlowsterName, its files under PROGRAMDATA).</summary>
        internal static string SqlDatabase
        {
            get { return ResourceManager.GetString("SqlDatabase", Culture); }
        }
    }
}

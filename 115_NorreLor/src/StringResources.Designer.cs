namespace NorreLor {
    using System.Globalization;
    using System.Resources;

    // Generated half of StringResources (the .resx and this half were missing): the resource
    // manager over StringResources.resx and the SQL script lists the legacy 4.8.50 upgrade runs.
    // The scripts themselves were lost with the .resx: their entries are absent, so these read null.
    partial class StringResources {

        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new ResourceManager("NorreLor.StringResources", typeof(StringResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string[] flowsterStudioSQLMainUpdateQueries4850_Schema => (string[])ResourceManager.GetObject("flowsterStudioSQLMainUpdateQueries4850_Schema", Culture);

        internal static string[] flowsterStudioSQLMainUpdateQueries4850_Data => (string[])ResourceManager.GetObject("flowsterStudioSQLMainUpdateQueries4850_Data", Culture);

        internal static string[] flowsterStudioSQLTenantUpdateQueries4850_CheckDeadendFKs => (string[])ResourceManager.GetObject("flowsterStudioSQLTenantUpdateQueries4850_CheckDeadendFKs", Culture);

        internal static string[] flowsterStudioSQLTenantUpdateQueries4850_Schema => (string[])ResourceManager.GetObject("flowsterStudioSQLTenantUpdateQueries4850_Schema", Culture);

        internal static string[] flowsterStudioSQLTenantUpdateQueries4850_Data => (string[])ResourceManager.GetObject("flowsterStudioSQLTenantUpdateQueries4850_Data", Culture);
    }
}

/*
 * Copies custom CSS theme data from the install directory into each tenant database's CustomTheme
 * table, then reshapes and patches the Portal-type rows there. Each public method follows the same
 * path: it builds a connection string for the main database, enumerates its Databases table,
 * builds a second connection string from each entry, opens a fresh tenant context, and works on
 * CustomTheme under its own try/catch, so a caught failure is logged and the loop moves on to the
 * next tenant. The migration method returns how many rows it inserted. The two Portal methods
 * return whether any tenant finished without a caught exception. A private helper reduces an
 * endpoint URL to an IP address or to the first label of a host name.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Helpers.Cryptography;
using RenviRio;
using Microsoft.EntityFrameworkCore;
using Environment = System.Environment;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace ELVONEX.DataAccess
{
    public partial class Operations
    {
        /// <summary>
        /// Imports Administrator themes (per-user folders under Web\wwwroot\CustomTheme) and Portal
        /// themes (site_X_Y.css files under Web\wwwroot\css) for every tenant database listed in
        /// the main database. Existing rows are never overwritten; a row is added only when no
        /// matching row exists. The return value is the total number of rows inserted across all
        /// tenants, or 0 when the main database lists no tenant databases.
        /// </summary>
        public static int MigrateCSSfilesToDatabase(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword, string installdir)
        {
            // The "DeclaringType.Name" string is used only as the source tag for every log entry
            // written by this method.
            var mb = MethodBase.GetCurrentMethod();
            var methodbasesignature = string.Format("{0}.{1}", mb.DeclaringType, mb.Name);
            // Incremented once per inserted CustomTheme row in either phase, across all tenants.
            int migrationcount = 0;
            using (var context = new InstallerFlowsterMainContext())
            {
                var connectionstring = string.Empty;
                // Any value other than "windows" falls through to SQL authentication with mainUser
                // and mainPassword.
                if (mainAuthentication == "windows")
                {
                    // An empty instance or the value "0" means the default instance, so the data
                    // source is the server name alone; otherwise the result is "server\instance".
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionstring =
                            $"Data Source={mainServer};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                    else
                    {
                        connectionstring =
                            $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                }
                else
                {
                    //sql
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionstring =
                            $"Data Source={mainServer};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                    else
                    {
                        connectionstring =
                            $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                }
                // The connection string must be set before the first query below, because every
                // query on context uses it.
                context.connectionString = connectionstring;
                // Count() runs a query here and again in the log line, so the table is counted
                // twice.
                if (context.Databases.Count() > 0)
                {
                    RenviRio.DebugFlowster.WriteInfo(methodbasesignature, $"tenant databases count: {context.Databases.Count()}");
                    var tenantdbconnectionstring = string.Empty;
                    // The outer enumeration of Databases stays open while MappingTenantDatabase is
                    // queried on the same context; MultipleActiveResultSets=true in the connection
                    // string lets SQL Server run both on one connection.
                    foreach (var _tenantDbEntry in context.Databases)
                    {
                        // A fresh tenant context is created and disposed for each database entry,
                        // so tracked entities never carry over from one tenant to the next.
                        using (var tenantcontext = new InstallerFlowsterTenantContext())
                        {
                            var sqlserver = string.Empty;
                            // ServerName takes precedence over ServerIp; "0" counts as empty for
                            // both ServerName and SqlInstance. For example, ServerName empty with
                            // SqlInstance "SQL1" gives ServerIp + "\SQL1".
                            if (!string.IsNullOrEmpty(_tenantDbEntry.ServerName) && _tenantDbEntry.ServerName != "0")
                            {
                                if (!string.IsNullOrEmpty(_tenantDbEntry.SqlInstance) && _tenantDbEntry.SqlInstance != "0")
                                {
                                    sqlserver = _tenantDbEntry.ServerName + "\\" + _tenantDbEntry.SqlInstance;
                                }
                                else
                                {
                                    sqlserver = _tenantDbEntry.ServerName;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(_tenantDbEntry.SqlInstance) && _tenantDbEntry.SqlInstance != "0")
                                {
                                    sqlserver = _tenantDbEntry.ServerIp + "\\" + _tenantDbEntry.SqlInstance;
                                }
                                else
                                {
                                    sqlserver = _tenantDbEntry.ServerIp;
                                }
                            }
                            // An empty or "0" SQLAuthUser selects integrated security. Any other
                            // value selects SQL authentication with the stored password.
                            if (string.IsNullOrEmpty(_tenantDbEntry.SQLAuthUser) ||
                                _tenantDbEntry.SQLAuthUser == "0")
                            {
                                tenantdbconnectionstring =
                                    $"Data Source={sqlserver};Initial Catalog={_tenantDbEntry.DbName};Integrated Security=true;MultipleActiveResultSets=true";
                            }
                            else
                            {
                                // The stored SqlAuthPassword is decrypted with AES before it goes
                                // into the connection string. The key comes from ProtStrings.
                                tenantdbconnectionstring = string.Format(
                                    "Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true",
                                    sqlserver, _tenantDbEntry.DbName, _tenantDbEntry.SQLAuthUser,
                                    (Decrypt.WithAES(_tenantDbEntry.SqlAuthPassword,
                                        ProtStrings.GetString(ProtStrings.lsb))));
                            }
                            tenantcontext.connectionString = tenantdbconnectionstring;

                            // Resolves the tenant that owns this database; when no mapping row
                            // exists, FirstOrDefault gives the default value. This query sits
                            // outside both try blocks, so an exception here leaves the method
                            // entirely.
                            var currentTenantId = context.MappingTenantDatabase.Where(x => x.IdDatabase == _tenantDbEntry.Id).Select(x => x.IdTenant).FirstOrDefault();
                            
                            // Phase one: per-user Administrator themes. A failure here is logged
                            // and phase two still runs for the same tenant.
                            try
                            {

                                // start parsing 5.1x custom theme iteration
                                var customthemeDirectory = Path.Combine(installdir, @"Web\wwwroot\CustomTheme");
                                // Directory.GetDirectories throws when the CustomTheme folder does
                                // not exist. The catch below logs that, and phase two still runs.
                                var themeFolders = Directory.GetDirectories(customthemeDirectory);
                                // Matches "Tenant_" followed by one to three digits, any single
                                // character and "txt". The pattern is unanchored, so IsMatch
                                // succeeds anywhere in the file name.
                                Regex tenantXFileFormat = new Regex("Tenant_[\\d](\\d?)(\\d?).txt");
                                var themeDirectoryExists =
                                    Directory.GetFiles(customthemeDirectory).Where(x =>
                                            tenantXFileFormat.IsMatch(Path.GetFileName(x)) &&
                                            Convert.ToInt32(Path.GetFileName(x).Split('.')[0].Split('_')
                                                .LastOrDefault()) == currentTenantId)
                                        .FirstOrDefault();

                                // Theme folders are processed only when at least one folder path
                                // contains "User". Once that holds, every folder is walked, not
                                // just those with "User" in the name.
                                if (themeFolders != null && themeFolders.Count() > 0 &&
                                    themeFolders.Any(x => x.Contains("User")))
                                {
                                    foreach (var themeFolder in Directory.GetDirectories(customthemeDirectory))
                                    {
                                        // Takes the last path segment and then the text after its
                                        // last underscore. For example, a folder named "User_42"
                                        // gives usernameOrid "42".
                                        var themeFolderName = themeFolder.Split('\\').LastOrDefault();
                                        var usernameOrid = themeFolderName.Split('_').LastOrDefault();
                                        if (Directory.GetDirectories(themeFolder).Count() > 0)
                                        {
                                            foreach (var subFolder in Directory.GetDirectories(themeFolder))
                                            {
                                                var subFolderName = subFolder.Split('\\').LastOrDefault();
                                                // Subfolders are matched to the tenant by their
                                                // trailing "_N" suffix as a string. For example,
                                                // "Theme_7" is processed only when currentTenantId
                                                // is 7.
                                                var theme_idToCompare = subFolderName.Split('_').LastOrDefault();
                                                if (theme_idToCompare == currentTenantId.ToString())
                                                {
                                                    if (Directory.GetFiles(subFolder).Count() > 0)
                                                    {
                                                        string fileContents = string.Empty;
                                                        // The body runs once per file in the matching
                                                        // subfolder. fileContents is filled only when a file
                                                        // named site.css (any case) is read, and keeps its
                                                        // value for the files that follow.
                                                        foreach (var existingThemeFile in Directory.GetFiles(subFolder))
                                                        {
                                                            if (Path.GetFileName(existingThemeFile)
                                                                    .ToLower() == "site.css")
                                                            {
                                                                using (var cssreader =
                                                                    new StreamReader(existingThemeFile))
                                                                {
                                                                    fileContents = cssreader.ReadToEnd();
                                                                }
                                                            }

                                                            // Decides whether this folder belongs to the
                                                            // tenant's administrator. That holds when the
                                                            // Tenant_N.txt file for this tenant contains exactly
                                                            // usernameOrid after trimming.
                                                            var adminqualifies = false;
                                                            var xfiles = Directory.GetFiles(customthemeDirectory)
                                                                .Where(x => tenantXFileFormat.IsMatch(Path.GetFileName(x)));
                                                            foreach (var xfile in xfiles)
                                                            {
                                                                // The tenant number is taken from the file name. For
                                                                // example, "Tenant_12.txt" splits to "Tenant_12",
                                                                // then "12", so the file is read only when
                                                                // currentTenantId is 12.
                                                                if (Convert.ToInt32(Path.GetFileName(xfile).Split('.')[0].Split('_')
                                                                        .LastOrDefault()) == currentTenantId)
                                                                {
                                                                    var adminid = File.ReadAllText(xfile).Trim();
                                                                    if (adminid == usernameOrid)
                                                                        adminqualifies = true;
                                                                }
                                                            }

                                                            // An administrator theme is stored with a null
                                                            // UserId. Any other folder's trailing segment is
                                                            // converted to an int user id, and Convert.ToInt32
                                                            // throws when that segment is not numeric, ending
                                                            // phase one for this tenant.
                                                            CustomTheme customtheme = new CustomTheme()
                                                            {
                                                                UserId = adminqualifies
                                                                    ? default(int?)
                                                                    : Convert.ToInt32(usernameOrid),
                                                                Style = fileContents,
                                                                Type = CustomThemeType.Administrator
                                                            };
                                                            // Scans all CustomTheme rows of the tenant. A new
                                                            // row is added only when none already has the same
                                                            // UserId and Type, which keeps repeated runs and
                                                            // repeated files from inserting duplicates.
                                                            var hasExisting = false;
                                                            foreach (var customTheme in tenantcontext.CustomTheme)
                                                            {
                                                                if (customTheme.UserId == customtheme.UserId &&
                                                                    customTheme.Type == customtheme.Type)
                                                                {
                                                                    hasExisting = true;
                                                                    break;
                                                                }
                                                            }
                                                            if (!hasExisting)
                                                            {
                                                                tenantcontext.CustomTheme.Add(customtheme);
                                                                // SaveChanges runs per insert. A later scan then
                                                                // sees the new row, and rows saved before an
                                                                // exception stay in the database.
                                                                tenantcontext.SaveChanges();
                                                                migrationcount++;
                                                                // The trailing boolean is true for a per-user row
                                                                // and false for the administrator row with a null
                                                                // UserId.
                                                                RenviRio.DebugFlowster.WriteInfo(methodbasesignature, $"added administrator user id {usernameOrid} custom theme for {!adminqualifies}");
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception exe)
                            {
                                // Logs the inner exception when one exists, which for database
                                // errors usually carries the SQL Server message, and falls back to
                                // the exception itself.
                                RenviRio.DebugFlowster.WriteException(exe.InnerException ?? exe, methodbasesignature, "_install: failed to migrate administrator css data to the database");
                            }
                            // stop parsing 5.1x theme iteration

                            // start parsing 5.0 and below theme files
                            try
                            {
                                // Phase two: portal CSS files from the css folder, which runs
                                // whatever happened in phase one.
                                var customcssdir = Path.Combine(installdir, @"Web\wwwroot\css");
                                // Matches "site_", one to three digits, "_", one to three digits,
                                // any character and "css". The second number is the one compared
                                // with the tenant id.
                                Regex portalCssFileFormat = new Regex("site_[\\d](\\d?)(\\d?)_[\\d](\\d?)(\\d?).css");
                                string fileContents = string.Empty;
                                var portalcssFiles = (Directory.GetFiles(customcssdir)
                                    .Where(x => portalCssFileFormat.IsMatch(Path.GetFileName(x))));

                                // Count() re-runs the filtered directory scan. The foreach below
                                // runs it again.
                                if (portalcssFiles != null && portalcssFiles.Count() > 0)
                                {
                                    foreach (var portalcssFile in portalcssFiles)
                                    {
                                        // For example, "site_3_12.css" splits to "site_3_12", then
                                        // "12", so the file belongs to tenant 12.
                                        var idtenant = Convert.ToInt32(Path.GetFileName(portalcssFile).Split('.')[0].Split('_')
                                            .LastOrDefault());
                                        if (idtenant == currentTenantId)
                                        {
                                            using (var cssreader = new StreamReader(portalcssFile))
                                            {
                                                fileContents = cssreader.ReadToEnd();
                                            }

                                            CustomTheme customtheme = new CustomTheme()
                                            {
                                                UserId = null,
                                                Style = fileContents,
                                                Type = CustomThemeType.Portal
                                            };

                                            // Unlike phase one, any existing Portal row blocks the
                                            // insert regardless of its UserId. When several files
                                            // match one tenant, only the first processed file can
                                            // add a row.
                                            var hasPortal = false;
                                            foreach (var customTheme in tenantcontext.CustomTheme)
                                            {
                                                if (customTheme.Type == customtheme.Type)
                                                {
                                                    hasPortal = true;
                                                    break;
                                                }
                                            }

                                            if (!hasPortal)
                                            {
                                                // Portal rows are stored with a null UserId, as set
                                                // in the initializer above.
                                                tenantcontext.CustomTheme.Add(customtheme);
                                                tenantcontext.SaveChanges();
                                                RenviRio.DebugFlowster.WriteInfo(methodbasesignature,
                                                    $"added portal custom theme");
                                                migrationcount++;
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception exe)
                            {
                                // A failure here is logged and the loop continues with the next
                                // tenant database.
                                RenviRio.DebugFlowster.WriteException(exe.InnerException ?? exe, methodbasesignature, "_install: failed to migrate portal css data to the database");
                            }
                            // stop parsing 5.0 and below theme files
                        }
                    }
                }
            }
            // Returns 0 when no tenant databases exist or nothing new was found.
            return migrationcount;
        }

        /// <summary>
        /// For each tenant database, leaves the Portal-type themes so that a row with a null UserId
        /// survives and every Portal row with a non-null UserId is deleted. Returns true once any
        /// tenant completes this without a caught exception; it never resets to false.
        /// </summary>
        public static bool UpdatePortalTypeCustomTheme_RemoveNotNullUserId(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword)
        {
            var mb = MethodBase.GetCurrentMethod();
            var methodbasesignature = string.Format("{0}.{1}", mb.DeclaringType, mb.Name);
            // Set to true after a tenant succeeds and never set back to false, so one successful
            // tenant is enough for a true result.
            bool _return = false;
            using (var context = new InstallerFlowsterMainContext())
            {
                var connectionstring = string.Empty;
                if (mainAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionstring =
                            $"Data Source={mainServer};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                    else
                    {
                        connectionstring =
                            $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                }
                else
                {
                    //sql
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionstring =
                            $"Data Source={mainServer};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                    else
                    {
                        connectionstring =
                            $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                }
                context.connectionString = connectionstring;
                // With no tenant databases listed, the method returns false without touching any
                // tenant.
                if (context.Databases.Count() > 0)
                {
                    RenviRio.DebugFlowster.WriteInfo(methodbasesignature, $"tenant databases count: {context.Databases.Count()}");
                    var tenantdbconnectionstring = string.Empty;
                    foreach (var _tenantDbEntry in context.Databases) 
                    {
                        using (var tenantcontext = new InstallerFlowsterTenantContext())
                        {
                            var sqlserver = string.Empty;
                            if (!string.IsNullOrEmpty(_tenantDbEntry.ServerName) && _tenantDbEntry.ServerName != "0")
                            {
                                if (!string.IsNullOrEmpty(_tenantDbEntry.SqlInstance) && _tenantDbEntry.SqlInstance != "0")
                                {
                                    sqlserver = _tenantDbEntry.ServerName + "\\" + _tenantDbEntry.SqlInstance;
                                }
                                else
                                {
                                    sqlserver = _tenantDbEntry.ServerName;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(_tenantDbEntry.SqlInstance) && _tenantDbEntry.SqlInstance != "0")
                                {
                                    sqlserver = _tenantDbEntry.ServerIp + "\\" + _tenantDbEntry.SqlInstance;
                                }
                                else
                                {
                                    sqlserver = _tenantDbEntry.ServerIp;
                                }
                            }
                            if (string.IsNullOrEmpty(_tenantDbEntry.SQLAuthUser) ||
                                _tenantDbEntry.SQLAuthUser == "0")
                            {
                                tenantdbconnectionstring =
                                    $"Data Source={sqlserver};Initial Catalog={_tenantDbEntry.DbName};Integrated Security=true;MultipleActiveResultSets=true";
                            }
                            else
                            {
                                tenantdbconnectionstring = string.Format(
                                    "Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true",
                                    sqlserver, _tenantDbEntry.DbName, _tenantDbEntry.SQLAuthUser,
                                    (Decrypt.WithAES(_tenantDbEntry.SqlAuthPassword,
                                        ProtStrings.GetString(ProtStrings.lsb))));
                            }
                            tenantcontext.connectionString = tenantdbconnectionstring;

                            var currentTenantId = context.MappingTenantDatabase.Where(x => x.IdDatabase == _tenantDbEntry.Id).Select(x => x.IdTenant).FirstOrDefault();

                            try
                            { 
                                // This is a deferred query: both the Any below and each later
                                // Where run fresh against the tenant database.
                                var portalCustomThemes = tenantcontext.CustomTheme.Where(x => x.Type == CustomThemeType.Portal);
                                // When a null-UserId Portal row already exists, it is kept and
                                // only the Portal rows carrying a user id are deleted.
                                if (portalCustomThemes.Any(x => x.UserId == null))
                                {
                                    // RemoveRange loads the matching rows and marks them deleted.
                                    // SaveChanges then issues the deletes.
                                    tenantcontext.CustomTheme.RemoveRange(tenantcontext.CustomTheme.Where(x => x.Type == CustomThemeType.Portal && x.UserId != null));
                                    tenantcontext.SaveChanges();
                                }
                                else
                                {
                                    // With no null-UserId Portal row, the first Portal row
                                    // returned is turned into the shared one by clearing its
                                    // UserId.
                                    tenantcontext.CustomTheme.Where(x => x.Type == CustomThemeType.Portal).FirstOrDefault().UserId = null;
                                    // This save must come before the next query. That query
                                    // filters in the database, so without it the row just cleared
                                    // would still match "UserId != null" and be deleted too.
                                    tenantcontext.SaveChanges();
                                    tenantcontext.CustomTheme.RemoveRange(tenantcontext.CustomTheme.Where(x => x.Type == CustomThemeType.Portal && x.UserId != null));
                                    tenantcontext.SaveChanges();
                                }
                                // Reached only when both saves and the removal succeed for this
                                // tenant.
                                _return = true;
                            }
                            catch (Exception exe)
                            {
                                // The log text is fixed; any exception in this tenant, including
                                // one from the update path, is reported with it, and the next
                                // tenant is still processed.
                                RenviRio.DebugFlowster.WriteException(exe.InnerException ?? exe, methodbasesignature, "failed to append 5.3 CSS fragment to portal customtheme entry");
                            }
                        }
                    }
                }
            }
            // False means no tenant databases were listed or every tenant hit an exception.
            return _return;
        }

        /// <summary>
        /// Patches the Style text of each tenant's Portal themes with CSS fragments from the
        /// project resources. Each fragment is added only when its marker string is absent, so
        /// running the method again leaves already-patched styles unchanged. Returns true once any
        /// tenant saves without a caught exception.
        /// </summary>
        public static bool UpdatePortalTypeCssTemplate(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword)
        {
            var mb = MethodBase.GetCurrentMethod();
            var methodbasesignature = string.Format("{0}.{1}", mb.DeclaringType, mb.Name);
            bool _return = false;
            using (var context = new InstallerFlowsterMainContext())
            {
                var connectionstring = string.Empty;
                if (mainAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionstring =
                            $"Data Source={mainServer};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                    else
                    {
                        connectionstring =
                            $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                }
                else
                {
                    //sql
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionstring =
                            $"Data Source={mainServer};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                    else
                    {
                        connectionstring =
                            $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                }
                context.connectionString = connectionstring;
                if (context.Databases.Count() > 0)
                {
                    RenviRio.DebugFlowster.WriteInfo(methodbasesignature, $"tenant databases count: {context.Databases.Count()}");
                    var tenantdbconnectionstring = string.Empty;
                    foreach (var _tenantDbEntry in context.Databases)
                    {
                        using (var tenantcontext = new InstallerFlowsterTenantContext())
                        {
                            var sqlserver = string.Empty;
                            if (!string.IsNullOrEmpty(_tenantDbEntry.ServerName) && _tenantDbEntry.ServerName != "0")
                            {
                                if (!string.IsNullOrEmpty(_tenantDbEntry.SqlInstance) && _tenantDbEntry.SqlInstance != "0")
                                {
                                    sqlserver = _tenantDbEntry.ServerName + "\\" + _tenantDbEntry.SqlInstance;
                                }
                                else
                                {
                                    sqlserver = _tenantDbEntry.ServerName;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(_tenantDbEntry.SqlInstance) && _tenantDbEntry.SqlInstance != "0")
                                {
                                    sqlserver = _tenantDbEntry.ServerIp + "\\" + _tenantDbEntry.SqlInstance;
                                }
                                else
                                {
                                    sqlserver = _tenantDbEntry.ServerIp;
                                }
                            }
                            if (string.IsNullOrEmpty(_tenantDbEntry.SQLAuthUser) ||
                                _tenantDbEntry.SQLAuthUser == "0")
                            {
                                tenantdbconnectionstring =
                                    $"Data Source={sqlserver};Initial Catalog={_tenantDbEntry.DbName};Integrated Security=true;MultipleActiveResultSets=true";
                            }
                            else
                            {
                                tenantdbconnectionstring = string.Format(
                                    "Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true",
                                    sqlserver, _tenantDbEntry.DbName, _tenantDbEntry.SQLAuthUser,
                                    (Decrypt.WithAES(_tenantDbEntry.SqlAuthPassword,
                                        ProtStrings.GetString(ProtStrings.lsb))));
                            }
                            tenantcontext.connectionString = tenantdbconnectionstring;

                            try
                            {
                                // Entities loaded from this query are tracked by tenantcontext, so
                                // assigning Style below is enough for the single SaveChanges after
                                // the loop to write every changed row.
                                var customthemes = tenantcontext.CustomTheme.Where(x => x.Type == CustomThemeType.Portal);
                                foreach (var customtheme in customthemes)
                                {
                                    // All checks below work on this local copy, and each check
                                    // sees the text produced by the steps before it.
                                    string customcsscontents = customtheme.Style;
                                    // The check is case-insensitive, so any existing
                                    // "--portal-title:" declaration counts as already patched.
                                    if (!customcsscontents.ToLower().Contains("--portal-title:"))
                                    {
                                        int insertStartIndexAt = 0;
                                        var indexofn = customcsscontents.IndexOf(Environment.NewLine);
                                        if (indexofn != -1)
                                        {
                                            var firstline = customcsscontents.Substring(0, indexofn);
                                            if (firstline.EndsWith("*/"))
                                            {
                                                insertStartIndexAt = indexofn + 1;
                                            }
                                        }

                                        // The root fragment is wrapped in newlines so it stays
                                        // separated from the surrounding rules.
                                        customcsscontents = customcsscontents.Insert(insertStartIndexAt, Environment.NewLine +
                                            ELVONEX.DataAccess.Properties.Resources.CssAppend53Root +
                                            Environment.NewLine + Environment.NewLine);
                                        RenviRio.DebugFlowster.WriteInfo(methodbasesignature, $"added :root");
                                    }

                                    // The marker is a selector from the 51152 fragment, so the
                                    // fragment is appended at the end only when that selector is
                                    // not already there.
                                    if (!customcsscontents.ToLower().Contains(".object-selector-custom-design .btn-success"))
                                    {
                                        customcsscontents = customcsscontents + Environment.NewLine + Environment.NewLine +
                                            ELVONEX.DataAccess.Properties.Resources.CssAppend51152Classes;
                                        RenviRio.DebugFlowster.WriteInfo(methodbasesignature, $"appended 511_52 style");
                                    }

                                    // Spaces are removed before the search, so "min-width: 768px"
                                    // and "min-width:768px" both count as present.
                                    if (!customcsscontents.ToLower().Replace(" ", "").Contains("min-width:768px"))
                                    {
                                        // Inserting before the last "@media" keeps the new block
                                        // ahead of the final existing media query. When there is
                                        // none, the block is appended at the end.
                                        var indexOfFirst = customcsscontents.LastIndexOf("@media");
                                        if (indexOfFirst != -1)
                                        {
                                            customcsscontents = customcsscontents.Insert(indexOfFirst,
                                                ELVONEX.DataAccess.Properties.Resources.CssAppend53MediaMin768 +
                                                Environment.NewLine +
                                                Environment.NewLine);
                                        }
                                        else
                                        {
                                            customcsscontents = customcsscontents + Environment.NewLine +
                                                Environment.NewLine +
                                                ELVONEX.DataAccess.Properties.Resources.CssAppend53MediaMin768;
                                        }

                                        RenviRio.DebugFlowster.WriteInfo(methodbasesignature,
                                            $"added media min-width:768px style with media condition");
                                    }
                                    else
                                    {
                                        // When a min-width 768px query already exists, only its
                                        // inner rules are added, and only when their selector list
                                        // is missing.
                                        if (!customcsscontents.ToLower().Contains(".btn, .userheader-div-a, .userheader-div-text, .navbar-inverse"))
                                        {
                                            // "min-width: 768px" is 16 characters long, so adding
                                            // 19 puts the insert 3 characters past its end. In
                                            // "@media (min-width: 768px) {" that is just after ")
                                            // {", inside the block.
                                            var emptylineIndexOfMediaMin = customcsscontents.IndexOf("min-width: 768px") + 19;
                                            customcsscontents = customcsscontents.Insert(emptylineIndexOfMediaMin, Environment.NewLine + ELVONEX.DataAccess.Properties.Resources.CssAppend53MediaMin768NoCondition + Environment.NewLine + Environment.NewLine);
                                            RenviRio.DebugFlowster.WriteInfo(methodbasesignature, $"added style to media min-width: 768px");
                                        }
                                    }

                                    // Same approach as the min-width check: spaces are ignored,
                                    // and the block goes before the last "@media" when one exists,
                                    // otherwise at the end.
                                    if (!customcsscontents.Replace(" ", "").ToLower().Contains("max-width:767px"))
                                    {
                                        var indexOfLast = customcsscontents.LastIndexOf("@media");
                                        if (indexOfLast != -1)
                                        {
                                            customcsscontents = customcsscontents.Insert(indexOfLast,
                                                ELVONEX.DataAccess.Properties.Resources.CssAppend53MediaMax767 +
                                                Environment.NewLine +
                                                Environment.NewLine);
                                        }
                                        else
                                        {
                                            customcsscontents = customcsscontents + Environment.NewLine +
                                                Environment.NewLine +
                                                ELVONEX.DataAccess.Properties.Resources.CssAppend53MediaMax767;
                                        }

                                        RenviRio.DebugFlowster.WriteInfo(methodbasesignature,
                                            $"added media max-width:767px style");
                                    }

                                    // The 5253 fragment is appended last, and only when its marker
                                    // selector is missing.
                                    if (!customcsscontents.ToLower().Contains(".object-selector-custom-design .btn-custom-style"))
                                    {
                                        customcsscontents = customcsscontents + Environment.NewLine + Environment.NewLine +
                                            ELVONEX.DataAccess.Properties.Resources.CssAppend5253Classes;
                                            RenviRio.DebugFlowster.WriteInfo(methodbasesignature, $"appended 52_53 style");
                                    }
                                    // The entity is only marked modified here; nothing reaches the
                                    // database until SaveChanges runs.
                                    customtheme.Style = customcsscontents;
                                }
                                // One save per tenant writes every patched Portal row together. An
                                // exception before this point means none of that tenant's changes
                                // are saved.
                                tenantcontext.SaveChanges();
                                _return = true;
                            }
                            catch (Exception exe)
                            {
                                RenviRio.DebugFlowster.WriteException(exe.InnerException ?? exe, methodbasesignature, "failed to append 5.3 CSS fragment to portal customtheme entry");
                            }
                        }
                    }
                }
            }
            return _return;
        }

        /// <summary>
        /// Reduces an endpoint to the bare IP address, or to the first label of a host name, with
        /// the scheme, port and path dropped.
        /// </summary>
        static string ParseEndpointToHostnameOrIP(string inputUrl)
        {
            var mb = MethodBase.GetCurrentMethod();
            var methodbasesignature = string.Format("{0}.{1}", mb.DeclaringType, mb.Name);
            var value = inputUrl.ToLower().Trim().Replace("http://", string.Empty).Replace("https://", string.Empty);
            // The original input is the fallback value returned when an exception is caught below.
            string finalvalue = inputUrl;
            // Keeps the text before the first colon, which removes a port along with anything
            // after it.
            var valuestring = value.Split(':')[0];
            try
            {
                IPAddress address;
                // A string that parses as an IP address is returned whole, because splitting it on
                // dots would keep only its first octet.
                if (IPAddress.TryParse(valuestring, out address))
                {
                    finalvalue = valuestring;
                    RenviRio.DebugFlowster.WriteInfo(methodbasesignature, inputUrl + " is IP based. returning " + finalvalue);
                }
                else
                {
                    // Any other value is treated as a host name, and only the text before the
                    // first dot is kept. For example, "host.example" without a port becomes
                    // "host".
                    finalvalue = valuestring.Split('.')[0];
                    RenviRio.DebugFlowster.WriteInfo(methodbasesignature, inputUrl + " is FQDN based. returning " + finalvalue);
                }
            }
            catch (Exception exe)
            {
                // On failure, finalvalue still holds what was last assigned to it, which is
                // reported in the log and returned.
                RenviRio.DebugFlowster.WriteException(exe, methodbasesignature, "failed to parse " + inputUrl + ". returning " + finalvalue);
            }
            // Returns the lowercased IP or first host label, or the untouched input when parsing
            // failed.
            return finalvalue;
        }

    }
}

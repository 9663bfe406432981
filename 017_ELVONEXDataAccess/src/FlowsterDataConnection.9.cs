/*
 * Resets each tenant database listed in the main context. For each mapping it opens a tenant
 * context, deletes schedule parameters that no longer point at a schedule, and then reduces the
 * portal themes to one system theme with no owner. The shared main context is disposed when the
 * loop ends, so it is used once per call.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;

using ELVONEX.Logging;

using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RenviRio;
using RALVIDOR.Helpers.Cryptography;
using Database = RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary;

namespace ELVONEX.DataAccess
{
    internal partial class FlowsterDataConnection
    {

        public async Task ResetWorkflowEngine()
        {
            MethodBase method = MethodInfo.GetCurrentMethod();

            string methodName = String.Format("{0}.{1}", method.DeclaringType, method.Name);
            Logger log = new Logger(methodName);

            using (InstallerFlowsterMainContext mainContext = this._mainContext)
            {
                // Include loads each mapping's Database row, which supplies the server, instance,
                // name and SQL credentials used to build that tenant's connection string.
                foreach (var database in _mainContext.MappingTenantDatabase.Include(x => x.Database))
                {
                    // Load connection string
                    string connectionString = DataAccessUtils.ComposeConnectionString(database.Database.ServerName, database.Database.SqlInstance, database.Database.DbName, database.Database.SQLAuthUser, database.Database.SqlAuthPassword);

                    using (InstallerFlowsterTenantContext tenantContext = new InstallerFlowsterTenantContext())
                    {
                        // The connection string must be set before the first query, because every
                        // query below runs against this tenant's database.
                        tenantContext.connectionString = connectionString;

                        // Remove scheduled tasks
                        tenantContext.ScheduleParameters.RemoveRange(
                                                  tenantContext.ScheduleParameters
                                                  .Where(x =>
                                                      tenantContext.WfSchedule.Select(y => y.Id).Contains(x.IdScheduled) == false));
                        // This commits the deletion of schedule parameters whose IdScheduled
                        // matches no WfSchedule Id before the theme changes begin.
                        await tenantContext.SaveChangesAsync();

                        // Remove all system themes
                        var themes = tenantContext.CustomTheme
                            .Where(x => (int)x.Type == (int)CustomThemeType.Portal);

                        // If an ownerless portal theme already exists, only the user-owned portal
                        // themes are deleted. Otherwise the first portal theme found is turned
                        // into the system theme.
                        if (themes.Any(x => x.UserId == null) == true)
                        {
                            tenantContext.CustomTheme.RemoveRange(
                                tenantContext.CustomTheme
                                .Where(x => (int)x.Type == (int)CustomThemeType.Portal && x.UserId != null)
                                );
                            tenantContext.SaveChanges();
                        }
                        else
                        {
                            // Set the user system default theme
                            var defaultTheme = tenantContext.CustomTheme
                                .Where(x => (int)x.Type == (int)CustomThemeType.Portal)
                                .FirstOrDefault();
                            if (defaultTheme != null)
                                defaultTheme.UserId = null;
                            // Saving here writes the null UserId to the database first, so the
                            // delete query below skips the chosen theme. For example, with portal
                            // themes owned by users A, B and C, A's theme becomes the system theme
                            // and the other two are deleted.
                            await tenantContext.SaveChangesAsync();

                            // Remove all other themes
                            tenantContext.CustomTheme.RemoveRange(
                                tenantContext.CustomTheme
                                .Where(x => (int)x.Type == (int)CustomThemeType.Portal && x.UserId != null)
                                );
                            await tenantContext.SaveChangesAsync();
                        }

                        await tenantContext.SaveChangesAsync();
                    }
                }
            }
        }
    }
}

using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

namespace ELVONEX.DataAccess
{
    internal partial class FlowsterDataConnection
    {
        /// <summary>
        /// For each tenant database, deletes schedule parameters of schedules that no longer
        /// exist and renames the others from the parameter's display name to its name, as
        /// Operations.UpdateScheduleParametersTable does. Returns the number of renamed parameters.
        /// </summary>
        internal async Task<int> Tenant_DataUpdate_ScheduleParameters()
        {
            var method = MethodBase.GetCurrentMethod();
            var logger = new ELVONEX.Logging.Logger($"{method.DeclaringType}.{method.Name}");
            var count = 0;
            using (this._mainContext)
            {
                foreach (var databaseEntry in this._mainContext.MappingTenantDatabase.Include(x => x.Database).ToList())
                {
                    using (var tenantContext = new InstallerFlowsterTenantContext())
                    {
                        tenantContext.connectionString = TenantConnectionString(databaseEntry.Database);
                        tenantContext.ScheduleParameters.RemoveRange(tenantContext.ScheduleParameters
                            .Where(x => !tenantContext.WfSchedule.Select(y => y.Id).Contains(x.IdScheduled)));
                        await tenantContext.SaveChangesAsync();

                        foreach (var scheduleParameter in tenantContext.ScheduleParameters.ToList())
                        {
                            var timestampId = tenantContext.WfSchedule.Where(x => x.Id == scheduleParameter.IdScheduled).Select(x => x.IdWfTimestamp).FirstOrDefault();
                            var parameter = tenantContext.WfParameter.Where(x => x.IdWfTimestamp == timestampId).ToList()
                                .FirstOrDefault(x => x.DisplayName != null && x.DisplayName.ToLower() == scheduleParameter.Name.ToLower());
                            if (parameter != null && parameter.Name != scheduleParameter.Name)
                            {
                                scheduleParameter.Name = parameter.Name;
                                count++;
                            }
                        }
                        await tenantContext.SaveChangesAsync();
                    }
                }
            }
            logger.Log($"renamed {count} schedule parameters");
            return count;
        }

        /// <summary>
        /// For each tenant database, keeps one shared portal theme (UserId null, taking the first
        /// portal theme when none is shared) and deletes the per-user portal themes.
        /// </summary>
        internal async Task Tenant_DataRemove_CustomTheme_NotNullUserId()
        {
            using (this._mainContext)
            {
                foreach (var databaseEntry in this._mainContext.MappingTenantDatabase.Include(x => x.Database).ToList())
                {
                    using (var tenantContext = new InstallerFlowsterTenantContext())
                    {
                        tenantContext.connectionString = TenantConnectionString(databaseEntry.Database);
                        if (!await tenantContext.CustomTheme.AnyAsync(x => x.Type == CustomThemeType.Portal && x.UserId == null))
                        {
                            var firstTheme = await tenantContext.CustomTheme.FirstOrDefaultAsync(x => x.Type == CustomThemeType.Portal);
                            if (firstTheme != null)
                                firstTheme.UserId = null;
                            await tenantContext.SaveChangesAsync();
                        }
                        tenantContext.CustomTheme.RemoveRange(tenantContext.CustomTheme.Where(x => x.Type == CustomThemeType.Portal && x.UserId != null));
                        await tenantContext.SaveChangesAsync();
                    }
                }
            }
        }

        /// <summary>
        /// ComposeConnectionString decrypts the stored password itself.
        /// </summary>
        private static string TenantConnectionString(RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database database)
        {
            return DataAccessUtils.ComposeConnectionString(database.ServerName, database.SqlInstance, database.DbName, database.SQLAuthUser, database.SqlAuthPassword);
        }
    }
}

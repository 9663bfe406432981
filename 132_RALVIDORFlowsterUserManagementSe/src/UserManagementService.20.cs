/*
 * Loads the access rights recorded for one workflow timestamp as two lists: user entries from
 * WfUser and group entries from WfGroup, both filtered by the timestamp id. Each user entry's
 * group ids are then filled from GroupChildMapping by a separate query per entry. Any failure is
 * logged and rethrown to the caller.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SettingService;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Graph;
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Net.Mail;
using System.Security.Principal;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        [Obsolete]
        public async Task<(List<GroupChildDto>, List<GroupContainerDto>)> GetRightsForTimestamp(int timestampId)
        {
            try
            {
                var groupsUsersMapping = await _flowsterContext.WfUser
                                          .AsNoTracking()
                                          .Include(w => w.GroupChild)
                                          .Include("GroupChild.GroupChildMapping")
                                          .Where(wu => wu.IdWfTimestamp == timestampId)
                                          .Select(wu => new GroupChildDto(wu.GroupChild))
                                          .ToListAsync();

                // Only builds a no-tracking query here; nothing runs until ToList inside the loop,
                // so each user entry costs one synchronous database round trip.
                var groupsMapping = _flowsterContext.GroupChildMapping.AsNoTracking();
                foreach (var wfGroupChild in groupsUsersMapping)
                {
                    // Replaces IdGroups with the ids of every group mapped to this child; a child
                    // with no mapping rows gets an empty list.
                    wfGroupChild.IdGroups = groupsMapping
                        .Where(a => a.IdGroupChild == wfGroupChild.Id)
                        .Select(A => A.IdGroup)
                        .ToList();
                }

                // Same timestamp filter as the user query, so both lists describe the same
                // snapshot.
                var groups = await _flowsterContext.WfGroup
                                          .AsNoTracking()
                                          .Include(wu => wu.Group)
                                          .Where(wu => wu.IdWfTimestamp == timestampId)
                                          .Select(wu => new GroupContainerDto(wu.Group))
                                          .ToListAsync();

                // Tuple order is users first, then groups.
                return (groupsUsersMapping, groups);
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"GetUsersRightsByTimestamp()", e);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }
    }
}

/*
 * Builds the approval-setup view for one action timestamp: it lists every approval-type workflow
 * timestamp, whether and for how long it is mapped to that action, and the people and groups
 * reachable through each of its roles. A single EF Core query eagerly loads all the related data,
 * and the rest of the work is in-memory shaping into view models. On any exception the error is
 * logged through the logging service and then rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.Extensions.Options;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using Newtonsoft.Json;
using Microsoft.EntityFrameworkCore.Query.Internal;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using System.Xml.Serialization;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService;
using Microsoft.EntityFrameworkCore.Infrastructure;
using System.Text.RegularExpressions;
using System.Data;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;


namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// actionTimestampId is compared with IdWfTimestampAction on each approval mapping. It does
        /// not filter which timestamps are returned; it only decides the mapped flag and the
        /// days-valid value.
        /// </summary>
        public async Task<List<ApprovalDetailsVM>> GetApprovalDetailsWorkflows(int actionTimestampId)
        {
            try
            {
                var availableApprovalDetails = new List<ApprovalDetailsVM>();

                // RoleMapping is included twice because each ThenInclude chain follows a single
                // navigation path. The second chain restarts from RoleMapping so the RoleGroup,
                // Group and GroupChild branch is loaded as well as the direct RoleUser branch. All
                // matching rows are materialized before the loops run.
                var availableWorkflows = await _flowsterContext.WfTimestamp.Include(wf => wf.WfVersion)
                        .ThenInclude(wfVersion => wfVersion.WfDisplayName)
                    .Include(wt => wt.RoleMapping)
                        .ThenInclude(rm => rm.Role)
                            .ThenInclude(r => r.RoleUser)
                                .ThenInclude(ru => ru.GroupChild)
                    .Include(wt => wt.RoleMapping)
                        .ThenInclude(rm => rm.Role)
                            .ThenInclude(r => r.RoleGroup)
                                .ThenInclude(rg => rg.Group)
                                    .ThenInclude(g => g.GroupChildMapping)
                                        .ThenInclude(gcm => gcm.GroupChild)
                    .Include(wt => wt.ApprovalMappings)
                    .Where(wt => wt.Type.Equals("approval")).ToListAsync();

                foreach (var timestamp in availableWorkflows)
                {
                    // A null ApprovalMappings collection yields false and 0. Otherwise the first
                    // mapping whose action id matches decides the result. For example, with
                    // mappings for actions 5 (DaysValid 10) and 7 (DaysValid 3), an argument of 7
                    // gives true and 3, while an argument of 9 gives false and 0. The full name is
                    // the timestamp in the invariant default format, followed by "(display name -
                    // version name)".
                    availableApprovalDetails.Add(
                        new ApprovalDetailsVM
                        {
                            TimestampId = timestamp.Id,
                            TimestampFullName = timestamp.Timestamp.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) + " (" + timestamp.WfVersion.WfDisplayName.DisplayName + " - " + timestamp.WfVersion.Name + ")",
                            Description = timestamp.Description,
                            ApprovalIsMapped = timestamp.ApprovalMappings != null ? (timestamp.ApprovalMappings.FirstOrDefault(am => am.IdWfTimestampAction == actionTimestampId) != null ? true : false) : false,
                            DaysValid = timestamp.ApprovalMappings != null ? (timestamp.ApprovalMappings.FirstOrDefault(am => am.IdWfTimestampAction == actionTimestampId) != null ? timestamp.ApprovalMappings.FirstOrDefault(am => am.IdWfTimestampAction == actionTimestampId).DaysValid : 0) : 0,
                            Roles = new List<ApprovalDetailsRoleVM>()
                        });

                    // Each role mapping becomes one role entry. Its Users list is filled from two
                    // sources, direct role users and members of the role's groups. A child reached
                    // through both sources is added once for each path.
                    foreach (var roleMapping in timestamp.RoleMapping)
                    {
                        var newRole = new ApprovalDetailsRoleVM
                        {
                            Id = roleMapping.IdRole,
                            Name = roleMapping.Role.Name,
                            Description = roleMapping.Role.Description,
                            Users = new List<ApprovalDetailsUserVM>()
                        };

                        foreach (var roleUser in roleMapping.Role.RoleUser)
                        {
                            // Direct role users are always labelled as "DisplayName
                            // (Identifier@Domain)". Their Type is not set here.
                            var newUser = new ApprovalDetailsUserVM
                            {
                                Id = roleUser.GroupChild.Id,
                                Name = roleUser.GroupChild.DisplayName + " (" + roleUser.GroupChild.Identifier + "@" + roleUser.GroupChild.Domain + ")"
                            };

                            newRole.Users.Add(newUser);
                        }

                        foreach (var roleGroup in roleMapping.Role.RoleGroup)
                        {

                            foreach (var groupChildMapping in roleGroup.Group.GroupChildMapping)
                            {
                                var newUser = new ApprovalDetailsUserVM
                                {
                                    Id = groupChildMapping.GroupChild.Id,
                                };

                                // User and LocalUser children get the identity label and type
                                // "user". Group and ExternalGroup children get only their
                                // Identifier and type "group". A child of any other type is still
                                // added, carrying only its Id.
                                if (groupChildMapping.GroupChild.IdGroupChildType == (int)GroupChildTypeEnum.User
                                    || groupChildMapping.GroupChild.IdGroupChildType == (int)GroupChildTypeEnum.LocalUser)
                                {
                                    newUser.Name = groupChildMapping.GroupChild.DisplayName + " (" + groupChildMapping.GroupChild.Identifier +
                                                    "@" + groupChildMapping.GroupChild.Domain + ")";
                                    newUser.Type = "user";
                                }
                                else if (groupChildMapping.GroupChild.IdGroupChildType == (int)GroupChildTypeEnum.Group
                                            || groupChildMapping.GroupChild.IdGroupChildType == (int)GroupChildTypeEnum.ExternalGroup)
                                {
                                    newUser.Name = groupChildMapping.GroupChild.Identifier;
                                    newUser.Type = "group";
                                }
                                newRole.Users.Add(newUser);
                            }
                        }
                        // Last() is the entry added at the top of this timestamp's iteration, so
                        // the role attaches to the current timestamp.
                        availableApprovalDetails.Last().Roles.Add(newRole);
                    }
                }

                return availableApprovalDetails;
            }
            catch (Exception ex)
            {
                // The method name is passed as the log context. The exception is then rethrown so
                // the caller still sees the failure.
                await _loggingService.LogException("GetApprovalDetailsWorkflows()", ex);
                throw ex;
            }
        }
    }
}

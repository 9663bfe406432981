/*
 * Resolves a user's admin-group ids, either by parsing a supplied comma-separated id string or,
 * when that string is blank, by filtering the user's groups from the user-management service down
 * to admin groups. Failures are logged rather than thrown, and the ids gathered so far are
 * returned.
 */
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.AssetsManagementService.Utils
{
    public class UserOperations
    {
        public async static Task<List<int>> GetAdminGroupIds(IUserManagementService userManagementService,
                          ILoggingService loggingService, string groupIds, string samAccount, string domain) 
        {
            var adminGroupIds = new List<int>();

            try
            {
                if (String.IsNullOrWhiteSpace(groupIds))
                {
                    var userGroups = await userManagementService.GetGroupsForUser(samAccount, true, domain);

                    foreach (var group in userGroups)
                    {
                        // GetType() equality matches only objects whose exact type is
                        // GroupContainerDto, so a subclass is skipped even when it is an admin
                        // group.
                        if (group.GetType() == typeof(GroupContainerDto) && ((GroupContainerDto)group).GroupType == GroupTypeEnum.AdminGroup)
                            adminGroupIds.Add(((GroupContainerDto)group).Id);
                    }
                }
                else
                {
                    // Empty pieces are dropped, so "3,,7" gives [3, 7]; a non-numeric piece such
                    // as "3,x" throws before the assignment completes, so the catch returns an
                    // empty list.
                    adminGroupIds = groupIds.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries).Select(groupId => Convert.ToInt32(groupId)).ToList();
                }
            }
            catch (Exception exc)
            {
                await loggingService.LogException($"GetAdminGroupIds()", exc);
            }

            return adminGroupIds;
        }
    }
}

/*
 * Declares tenant-scoped user lookups: the members of a domain group, a group child for an account
 * address, and a numeric user id.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Interfaces
{
    public interface IUserService
    {
        /// <summary>
        /// The group and a string are passed together as one Tuple.
        /// </summary>
        Task<List<string>> GetUsersInDomainGroupAsync(Tuple<GroupChildDto,string> data, int tenantId);
        Task<GroupChildDto> GetUserForAccountAsync(string address, string domain, int tenantId);
        Task<int> GetUserIdByIdentifierAndDomain(string identifier,string domain, int tenantId);
    }
}

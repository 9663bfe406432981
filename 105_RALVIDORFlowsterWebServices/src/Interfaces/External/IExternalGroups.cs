/*
 * Declares lookups of external groups by name, optionally with their members, plus the members of
 * one group by id and a group's Upn string by id.
 */
using RALVIDOR.Flowster.Web.Infrastructure.Models.External;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces.External
{
    public interface IExternalGroups
    {
        Task<List<FlowsterGroup>> GetGroupsAsync(string groupName);

        Task<IEnumerable<FlowsterGroup>> GetGroupsWithUsersAsync(string groupName);

        Task<IEnumerable<FlowsterUser>> GetGroupUsersAsync(string groupId);

        Task<string> GetGroupUpn(string id);
    }
}

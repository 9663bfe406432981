/*
 * Declares data-layer user lookups: a user by SAM account name, a user's tenant id, and a custom
 * user paired with a group child by logon name.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using System;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.AuthenticationService.Interfaces
{
    public interface IUserService
    {
        Task<User> FindUserBySAMAccountName(string fullSAMAccountName);

        Task<int> GetUserTenantAsync(int userId);

        Task<Tuple<GroupChild, CustomUser>> FindCustomUser(string logonName);
    }
}

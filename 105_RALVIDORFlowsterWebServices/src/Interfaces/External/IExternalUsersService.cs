/*
 * Declares a single lookup that returns, as a list, the external users matching a user name.
 */
using RALVIDOR.Flowster.Web.Infrastructure.Models.External;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces.External
{
    public interface IExternalUsersService
    {
        Task<List<FlowsterUser>> GetUsersAsync(string userName);
    }
}

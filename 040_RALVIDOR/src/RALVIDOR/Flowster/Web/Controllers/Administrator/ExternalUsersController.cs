using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Services.Interfaces.External;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Localization;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Controllers.Administrator
{
    /// <summary>
    /// Read-only lookups for the admin multi-select picker. Each action maps every match to one
    /// tree item, and NodeType ("user" or "group") marks its kind.
    /// </summary>
    public class ExternalUsersController : Controller
    {
        private readonly IAuthProviderService _providerService;
        private readonly IUserService _userService;
        private readonly IExternalUsersService _externalUsers;
        private readonly IExternalAuthentication _azureAuth;
        private readonly IExternalGroups _externalGroups;

        public ExternalUsersController(
            IAuthProviderService providerService,
            IUserService userService,
            IExternalUsersService externalUsers,
            IExternalAuthentication azureAuth,
            IExternalGroups externalGroups)
        {
            _providerService = providerService;
            _userService = userService;
            _externalUsers = externalUsers;
            _azureAuth = azureAuth;
            _externalGroups = externalGroups;
        }

        /// <summary>
        /// Get users in external directories (Azure, etc.), based on the passed user name
        /// (or part of a user name). The user name should be prefixed by "azure/" or another
        /// directory name, depending on the queried directory.
        /// </summary>
        /// <param name="userName"></param>
        /// <returns>JSON object with list of users.</returns>
        [HttpGet]
        public async Task<JsonResult> GetUsers([FromQuery(Name = "userName")] string userName)
        {
            // The query text is forwarded unchanged, directory prefix included. Null or empty
            // input is not checked here, so the service decides what happens.
            var users = await _externalUsers.GetUsersAsync(userName);

            // Select is lazy, so the mapping runs when the JSON result is serialized after the
            // action returns, and errors raised while enumerating surface then. No matches give an
            // empty JSON array.
            var items = users.Select(u =>
            new ItemViewModelTree
            {
                // Property "Identifier" is used internally by third party control multiselect as 
                // a parameter here, 'Name' and 'Text' are used to evaluate a captions for UI.
                // In Core 'Text' would be reponsible for denaming UI and for getting a JSON
                // object which would be returned to a server as a list of passed selected
                // parameters. When I changed to 'Identifier', then the 'Name' started to be returned.
                Identifier = u.Username,
                Id = u.Id,
                DisplayName = u.DisplayName,
                NodeType = "user",
                Name = u.DisplayName,
                Text = u.DisplayName
            });

            return Json(items);
        }

        /// <summary>
        /// Get groups in external directories (Azure, etc.), based on the passed group name
        /// (or part of a group name). The group name should be prefixed by "azure/" or another
        /// directory name, depending on the queried directory.
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns>JSON object with list of groups.</returns>
        [HttpGet]
        public async Task<JsonResult> GetGroups([FromQuery(Name = "groupName")] string groupName)
        {
            var groups = await _externalGroups.GetGroupsAsync(groupName);

            // For groups, the submitted Identifier and all caption fields hold the same Name, so a
            // selected group comes back as its name. A user comes back as its Username while its
            // DisplayName is shown.
            var items = groups.Select(u =>
            new ItemViewModelTree
            {
                // Property "Identifier" is used internally by third party control multiselect as 
                // a parameter here, 'Name' and 'Text' are used to evaluate a captions for UI.
                // In Core 'Text' would be reponsible for denaming UI and for getting a JSON
                // object which would be returned to a server as a list of passed selected
                // parameters. When I changed to 'Identifier', then the 'Name' started to be returned.
                Identifier = u.Name,
                Id = u.Id,
                DisplayName = u.Name,
                NodeType = "group",
                Name = u.Name,
                Text = u.Name
            });

            return Json(items);
        }
    }
}

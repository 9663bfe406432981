/*
 * Exposes permission and history-view-permission operations as HTTP actions that hand each call to
 * one of three injected services and return that service's result unchanged. The exception is
 * GetHistoryViewPermissions, which builds its response by pairing permission records with per-user
 * lookups from the user service. Every action wraps its work in the same try/catch, which rethrows
 * any failure as a FlowsterException that carries the original message and keeps the original
 * exception as its inner exception. The only state is the three service references, which are set
 * in the constructor and never reassigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;

namespace RestApi.Controllers
{
    /// <summary>
    /// Action URLs take the form api/Permissions/&lt;route&gt;, because [controller] is replaced by
    /// the class name without its "Controller" suffix. The class-level Authorize already requires
    /// an authenticated caller for every action, and IgnoreApi keeps these actions out of API
    /// explorer output.
    /// </summary>
    [Route("api/[controller]")]
    [Authorize]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class PermissionsController : Controller
    {
        /// <summary>
        /// These three fields are the controller's only dependencies, and each action uses exactly
        /// one of them, except GetHistoryViewPermissions, which uses two.
        /// </summary>
        private IPermissionsManagementService _permissionsManagementService;
        private IUserManagementService _userManagementService;
        private IWFManagementService _wfManagementService;

        /// <summary>
        /// The arguments are stored without a null check, so a missing service fails only when an
        /// action first uses it, and that action's catch wraps the failure.
        /// </summary>
        public PermissionsController(IPermissionsManagementService permissionsManagementService
                                   , IUserManagementService userManagementService
                                   , IWFManagementService wfManagementService)
        {
            _permissionsManagementService = permissionsManagementService;
            _userManagementService = userManagementService;
            _wfManagementService = wfManagementService;
        }

        [HttpPost]
        [Authorize]
        [Route("GetPermissions")]
        public async Task<List<PermissionDto>> GetPermissions()
        {
            try
            {
                return await _permissionsManagementService.GetPermissionsAsync();
            }
            catch (Exception e)
            {
                // Wrapping keeps the message and inner exception, but the original exception type
                // reaches callers only through InnerException.
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Authorize]
        [Route("AddNewPermission")]
        public async Task<int> AddNewPermission([FromBody] PermissionDto permissionToAdd)
        {
            try
            {
                return await _permissionsManagementService.AddNewPermissionAsync(permissionToAdd);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The id has no [FromBody], so it is bound from the route or query string, for example
        /// DELETE api/Permissions/DeletePermission?permissionId=5. If it is omitted, binding leaves
        /// it at 0 and 0 is passed on.
        /// </summary>
        [HttpDelete]
        [Authorize]
        [Route("DeletePermission")]
        public async Task<bool> DeletePermission(int permissionId)
        {
            try
            {
                return await _permissionsManagementService.DeletePermissionAsync(permissionId);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Because of [FromBody] on an int, the request body must be a bare JSON number such as 7,
        /// not an object wrapping it. The same holds for the other actions that take an id from the
        /// body.
        /// </summary>
        [HttpPost]
        [Authorize]
        [Route("GetPermissionById")]
        public async Task<PermissionDto> GetPermissionById([FromBody] int permissionId)
        {
            try
            {
                return await _permissionsManagementService.GetPermissionById(permissionId);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Authorize]
        [Route("GetMappedCategoriesForPermission")]
        public async Task<List<int>> GetMappedCategoriesForPermission([FromBody] int permissionId)
        {
            try
            {
                // Returns only category ids for the permission, not the category objects.
                return await _userManagementService.GetMappedCategoriesForPermission(permissionId);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Each pair is an id with a display name string, serialized with the tuple's Item1 and
        /// Item2 property names.
        /// </summary>
        [HttpPost]
        [Authorize]
        [Route("GetMappedDisplayNamesForPermission")]
        public async Task<List<Tuple<int,string>>> GetMappedDisplayNamesForPermission([FromBody] int permissionId)
        {
            try
            {
                return await _userManagementService.GetMappedDisplayNamesForPermission(permissionId);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Authorize]
        [Route("ClearCategoryPermissionMapping")]
        public async Task<bool> ClearCategoryPermissionMapping([FromBody] int permissionId)
        {
            try
            {
                return await _userManagementService.ClearCategoryPermissionMapping(permissionId);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Authorize]
        [Route("AddMappingCategoryPermission")]
        public async Task<bool> AddMappingCategoryPermission([FromBody] Tuple<int,int> mapping)
        {
            try
            {
                // Item1 becomes the first argument, and Item2 is wrapped in a one-element array.
                // For example, a body of Item1 = 3 and Item2 = 9 calls
                // AddMappingCategoryPermission(3, [9]).
                return await _userManagementService.AddMappingCategoryPermission(mapping.Item1, new int[] { mapping.Item2 });
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Authorize]
        [Route("AddMappingCategoriesPermission/{id}")]
        public async Task<bool> AddMappingCategoriesPermission(int id,[FromBody]Dictionary<string, IEnumerable<int>> mapping)
        {
            try
            {
                // Both keys are required. The dictionary indexer throws KeyNotFoundException if
                // either is absent, and a null list fails in ToArray; either failure ends up
                // wrapped as a FlowsterException.
                var categories = mapping["categories"];
                var displaynames = mapping["displaynames"];
                // Example: id 4 with categories [1,2] and displaynames [5] calls
                // AddMappingDisplayNamesPermission(4, [1,2], [5]).
                return await _userManagementService.AddMappingDisplayNamesPermission(id, categories.ToArray(), displaynames.ToArray());
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Authorize]
        [Route("UpdatePermission")]
        public async Task<bool> UpdatePermission([FromBody] PermissionDto permissionToEdit)
        {
            try
            {
                return await _permissionsManagementService.UpdatePermissionAsync(permissionToEdit);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Authorize]
        [Route("GetHistoryViewPermissions")]
        public async Task<List<HistoryPermission>> GetHistoryViewPermissions()
        {
            try
            {
                // Produces one HistoryPermission per record, in the order the service returns
                // them. An empty service result yields an empty list.
                var result = new List<HistoryPermission>();
                var permissions = await _permissionsManagementService.GetHistoryPermissions();

                foreach (var perm in permissions)
                {
                    var model = new HistoryPermission();
                    model.Name = perm.Name;
                    model.Id = perm.Id;
                    model.Description = perm.Description;
                    model.Owners = new List<GroupChildDto>();

                    // Each owner is resolved by its own awaited GetUserById call, one after
                    // another. A permission with 3 owners and 2 assigned users therefore costs 5
                    // sequential lookups, and a failure in any lookup aborts the whole response.
                    foreach (var mapp in perm.HistoryViewPermissionOwnership)
                    {
                        model.Owners.Add(await _userManagementService.GetUserById(mapp.IdGroupChildOwner));
                    }

                    // Workflows are kept as IdWorkflowTimestamp values only; they are not resolved
                    // to workflow objects.
                    model.Workflows = new List<int>();
                    foreach (var mapp in perm.HistoryViewPermissionWorkflow)
                    {
                        model.Workflows.Add(mapp.IdWorkflowTimestamp);
                    }                 

                    model.Categories = new List<int>();
                    // Categories likewise stay as bare ids.
                    foreach (var mapp in perm.HistoryViewPermissionCategory)
                    {
                        model.Categories.Add(mapp.IdCategory);
                    }

                    model.AssignedUsers = new List<GroupChildDto>();
                    // Assigned users are resolved the same sequential way as owners. A null
                    // mapping collection on a record throws here and fails the whole request.
                    foreach (var mapp in perm.HistoryViewPermissionMapping)
                    {
                        model.AssignedUsers.Add(await _userManagementService.GetUserById(mapp.IdGroupChildAssigned));
                    }

                    result.Add(model);
                }

                return result;

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Authorize]
        [Route("AddHistoryPermission")]
        public async Task<int> AddHistoryPermission([FromBody]HistoryPermission permToAdd)
        {
            try
            {
                // The int is whatever AddHistoryPermission returns; this action does not interpret
                // it.
                var result = await _permissionsManagementService.AddHistoryPermission(permToAdd);
                    return result;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Authorize]
        [Route("EditHistoryPermission")]
        public async Task<int> EditHistoryPermission([FromBody]HistoryPermission permToEdit)
        {
            try
            {
                // Passes the whole edited model through unchanged and returns the service's int as
                // is.
                var result = await _permissionsManagementService.EditHistoryPermission(permToEdit);
                return result;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Authorize]
        [Route("DeleteHistoryPermission")]
        public async Task<bool> DeleteHistoryPermission([FromBody]int id)
        {
            try
            {
                // Deletes by an id taken from a bare JSON number in the body, unlike
                // DeletePermission, which takes its id from the route or query string.
                var result = await _permissionsManagementService.DeleteHistoryPermission(id);
                return result;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Authorize]
        [Route("GetDisplayNames")]
        public async Task<List<WfDisplayName>> GetDisplayNames()
        {
            try
            {
                // This is the only action that uses the workflow service. It returns the
                // display-name list as the service produced it.
                var result = await _wfManagementService.GetWorkflowDisplayNames();
                return result;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
    }
}

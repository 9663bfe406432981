/*
 * Exposes user, group, directory-domain, rights, language and custom-user operations as HTTP
 * endpoints under api/User, and nearly every action only forwards its route, query or body values
 * to an injected service and wraps the result in a response. Most calls go to the user management
 * service; the tenants, email and user services each back one or two actions. Every action uses
 * the same error handling: any exception is rethrown as a FlowsterException that carries the
 * original message and keeps the original as its inner exception. Three actions also read tenant
 * and requester details from request headers. One action builds a Microsoft Graph client from a
 * caller-supplied token before it calls the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.UserLanguageDtos;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Graph;
using Newtonsoft.Json;


namespace RestApi.Controllers
{
    /// <summary>
    /// Hides every action from API description tools such as Swagger. Requires an authenticated
    /// caller for every action. Gives all routes the prefix api/User, so the
    /// Route("GetGroupChildId") below is served at api/User/GetGroupChildId.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    [Authorize]
    [Route("api/[controller]")]
    public class UserController : Controller
    {

        #region Variables

        /// <summary>
        /// Backs most actions in this controller, including group, domain, directory, rights,
        /// language and custom-user calls.
        /// </summary>
        private readonly IUserManagementService _userManagementService;
        private readonly IReportingManagementService _reportingManagementService;
        /// <summary>
        /// Used only by UserHasRightsOnTenants.
        /// </summary>
        private readonly ITenantsManagementService _tenantsManagementService;
        /// <summary>
        /// Used only by GetUserForAccountAsync, to turn an address into an account name.
        /// </summary>
        private readonly IEmailManagementService _emailManagementService;
        /// <summary>
        /// Used only by FindCustomUser.
        /// </summary>
        private readonly IUserService _userService;

        #endregion

        #region Constructor

        /// <summary>
        /// Receives the services through dependency injection and stores each one as given, with no
        /// null checks.
        /// </summary>
        public UserController(IUserManagementService userManagementService, IReportingManagementService reportingManagementService,
            ITenantsManagementService tenantsManagementService, IEmailManagementService emailManagementService, IUserService userService)
        {
            _userManagementService = userManagementService;
            _reportingManagementService = reportingManagementService;
            _tenantsManagementService = tenantsManagementService;
            _emailManagementService = emailManagementService;
            _userService = userService;
        }

        #endregion

        #region Action Result

        [HttpGet]
        [Route("GetGroupChildId")]
        public async Task<IActionResult> GetGroupChildIdAsync(string userName, string domain)
        {
            try
            {
                // The same service call backs GetUserForSamAccountAsync further down. That action
                // returns the whole object, while this one returns only its Id.
                var groupChild = await _userManagementService.GetUserForSamAccountAsync(userName, domain);

                // A null result becomes a 404. Otherwise only the Id goes into the 200 body, not
                // the full record.
                if (groupChild != null)
                    return new OkObjectResult(groupChild.Id);

                return NotFound();
            }
            catch (Exception e)
            {
                // The catch blocks in this controller all follow this pattern. The message is
                // copied onto the new exception and the original becomes its InnerException, so
                // the first stack trace survives for whatever handles FlowsterException.
                throw new FlowsterException(e.Message, e);
            }
        }


        [HttpGet]
        [Route("IsUserAdminInGroup")]
        public async Task<IActionResult> IsUserAdminInGroupAsync(string userName)
        {
            try
            {
                // The service takes only the user name, with no domain. Its result goes into the
                // 200 response unchanged.
                var isAdmin = await _userManagementService.IsUserAdminInGroupsAsync(userName);
                return new OkObjectResult(isAdmin);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Check if the user is superadmin - that is the hardest check one can have because superadmin are
        /// coming from LDAP group. If LDAP group does not want "child" groups in it, then the check will fail
        /// because child group can be the superadmin group and user will be member of that group - not of the parent.
        /// </summary>
        /// <param name="samAccount">First check if the user is of type GroupChild - this is it's account (redundent)</param>
        /// <param name="domain">Domain is used - check what group is his domain root super admin group</param>
        /// <returns>True o false depending on user being admin or not - Startup - ok</returns>
        [HttpGet]
        [Route("IsUserSuperAdmin")]
        public async Task<IActionResult> IsUserSuperAdmin(string samAccount, string domain)
        {
            try
            {
                // This endpoint always passes null as the service's third argument, so callers
                // cannot supply that value.
                var isAdmin = await _userManagementService.IsUserSuperAdmin(samAccount, domain, null);
                return new OkObjectResult(isAdmin);
            }
            catch(Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("IsUserInGroup")]
        public async Task<IActionResult> IsUserInGroup([FromBody] UserInGroupVM user)
        {
            try
            {
                // All five fields of the posted model are passed in the service's order. FirstCall
                // and GroupDomain are forwarded as the client set them, with no defaults applied
                // here.
                var isAdmin = await _userManagementService.IsUserInGroup(user.UserName, user.GroupName, user.Domain, user.FirstCall, user.GroupDomain);
                return new OkObjectResult(isAdmin);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("IsExternalUserInGroup/{identifier}")]
        public async Task<IActionResult> IsExternalUserInGroup([FromBody]string externalId, string identifier)
        {
            try
            {
                var isInGroup = await _userManagementService.IsExternalUserInGroup(externalId, identifier);
                return new OkObjectResult(isInGroup);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        [HttpPost]
        [Route("UserHasRightsOnTenants")]
        public async Task<IActionResult> UserHasRightsOnTenants([FromBody] UserVM user)
        {
            try
            {
                // Access to tenants is checked by the tenants service, not the user management
                // service, using only Username and Domain from the posted model.
                var isAdmin = await _tenantsManagementService.VerifyAccess(user.Username, user.Domain);
                return new OkObjectResult(isAdmin);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        [HttpGet]
        [Route("GetAdminGroups")]
        public async Task<IActionResult> GetAdminGroups()
        {
            try
            {
                // Declares the type explicitly as a list of GroupContainerDto, which is the shape
                // clients of GetAdminGroups receive.
                List<GroupContainerDto> adminGroups = await _userManagementService.GetAdminGroups();
                return new OkObjectResult(adminGroups);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetAllGroups")]
        public async Task<IActionResult> GetAllGroups()
        {
            try
            {
                // Always passes false for the service's flag, so this endpoint has no way to
                // request the other variant.
                var adminGroups = await _userManagementService.GetAllGroupsAsync(false);
                return new OkObjectResult(adminGroups);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetAllFlatGroups")]
        public async Task<IActionResult> GetAllFlatGroups()
        {
            try
            {
                var adminGroups = await _userManagementService.GetAllFlatGroups();
                return new OkObjectResult(adminGroups);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// When deleting we must check if there are any users assigned to a group - it follows then that we ALSO delete users.
        /// </summary>
        /// <param name="id">Identifier of the id in the db</param>
        [HttpDelete]
        [Route("DeleteDomain/{id}")] 
        public async Task<IActionResult> DeleteDomain(int id)
        {
            try
            {
                // Any deletion of users tied to the domain happens inside the service call. This
                // action only forwards the id and returns the service's result.
                var result = await _userManagementService.DeleteDomain(id);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        [HttpPost]
        [Route("EditDomain")]
        public async Task<IActionResult> EditDomain([FromBody] AdDomainDto domain)
        {
            try
            {
                // The whole posted domain object is passed on. This action checks none of its
                // fields.
                var result = await _userManagementService.EditDomain(domain);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        [HttpGet]
        [Route("GetADSites")]
        public async Task<IActionResult> GetADSites(string name, string username, string password)
        {
            try
            {
                // The domain name and both credentials come from query parameters and are passed
                // on unchanged.
                var sites = await _userManagementService.GetDirectorySites(name, username, password);

                return new OkObjectResult(sites);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("TestLDAPConnection")]
        public async Task<IActionResult> TestLDAPConnection([FromBody] LdapConnectionVM connection)
        {
            try
            {
                // The service result is returned as-is in a 200 response.
                var result =  _userManagementService.TestLDAPConnection(connection);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }



        [HttpPost]
        [Route("AdDomain")]
        public async Task<IActionResult> AdDomain([FromBody] AdDomainDto domain)
        {
            try
            {
                // AdDomain and AdDomainNew take the same body type but call different service
                // methods, AddDomain and AddDomainNew, so callers pick the behaviour by route.
                var result = await _userManagementService.AddDomain(domain);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("AdDomainNew")]
        public async Task<IActionResult> AdDomainNew([FromBody] AdDomainDto domain)
        {
            try
            {
                var result = await _userManagementService.AddDomainNew(domain);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        [HttpGet]
        [Route("GetAllChildrenInGroup")]
        public async Task<IActionResult> GetAllChildrenInGroup(int groupContainerId)
        {
            try
            {
                // Builds a GroupContainerDto with only Id set. All other properties keep their
                // defaults, so the service can look up the group by Id alone.
                var listChildren = await _userManagementService.GetAllChildrenInGroup(new GroupContainerDto { Id = groupContainerId });

                // A plain ObjectResult with no status code set, so the framework sends its default
                // success status.
                return new ObjectResult(listChildren);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetGroupById/{id}")]
        public async Task<IActionResult> GetGroupById(int id)
        {
            try
            {
                // Passes true as the second argument, so this endpoint requests the other variant
                // from the one GetAllGroups asks for.
                var listChildren = await _userManagementService.GetGroupByIdAsync(id, true);

                // Serialized with Newtonsoft TypeNameHandling.All, so every object in the response
                // carries a $type property. Clients that deserialize with the same setting can
                // rebuild the concrete types. This makes the output shaped differently from the
                // other group endpoints.
                return new JsonResult(listChildren, new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.All });
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpDelete]
        [Route("DeleteGroupById/{id}")]
        public async Task<IActionResult> DeleteGroupById(int id)
        {
            try
            {
                // The tenant id must be in the X-Tenant-Id header. If there are several values,
                // FirstOrDefault takes the first. A missing header or a non-numeric value makes
                // int.Parse throw, and the catch below wraps that like any other failure.
                int tenantId = int.Parse(HttpContext.Request.Headers["X-Tenant-Id"].FirstOrDefault());
                // The UserName header is run through GlobalData.Instance.DecodeUser before use, so
                // clients must send it in the form that helper expects.
                string requesterUser = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                // The Domain header is converted to a string implicitly. If it is missing, the
                // value is null. If there are several values, they are joined with commas.
                string requesterDomain = Request.Headers["Domain"];

                // Tenant, requester user and requester domain travel with the group id, so the
                // service can decide based on who is deleting and in which tenant.
                var result = await _userManagementService.DeleteGroupById(id, tenantId, requesterUser, requesterDomain);

                return new JsonResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("CreateGroup")]
        public async Task<IActionResult> CreateGroup([FromBody]GroupContainerDto root)
        {
            try
            {
                // The posted GroupContainerDto is passed whole as the root of the new group. The
                // service's result is returned unchanged.
                var result = await _userManagementService.CreateGroup(root);

                return new ObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("EditGroup")]
        public async Task<IActionResult> EditGroup([FromBody]GroupContainerEditVM groupVM)
        {
            try
            {
                // The view model is split into the id of the group to change and the new container
                // data, the two arguments the service expects.
                var result = await _userManagementService.EditGroup(groupVM.Id, groupVM.GroupContainer);
                return new ObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetGroupsForUser")]        
        public async Task<IActionResult> GetGroupsForUser(string samAccount, bool includeParents, string domain)
        {
            try
            {
                // includeParents comes from the query string. If it is absent, model binding
                // leaves it false.
                var listGroups = await _userManagementService.GetGroupsForUser(samAccount, includeParents, domain);

                return new ObjectResult(listGroups);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("CheckIfLastSuperAdmin")]
        public async Task<IActionResult> CheckIfLastSuperAdmin()
        {
            try
            {
                // Takes no input. Whatever the check needs is looked up by the service, and its
                // result is returned unchanged.
                var result = await _userManagementService.CheckIfLastSuperAdmin();

                return new ObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpDelete]
        [Route("DeleteUserGroupMapping")]
        public async Task<IActionResult> DeleteUserGroupMapping(int groupId, int childId)
        {
            try
            {
                // The same header handling as in DeleteGroupById: the tenant header must be
                // numeric, the user header is decoded, and the domain header is used raw.
                int tenantId = int.Parse(HttpContext.Request.Headers["X-Tenant-Id"].FirstOrDefault());
                string requesterUser = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                string requesterDomain = Request.Headers["Domain"];

                // Removes the link between one group and one child. Both ids come from the query
                // string, together with the requester details read above.
                var result = await _userManagementService.DeleteUserGroupMapping(groupId, childId, tenantId, requesterUser, requesterDomain);


                return new ObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetUserForSamAccountAsync")]
        public async Task<IActionResult> GetUserForSamAccountAsync(string account, string domain)
        {
            try
            {
                // Returns the whole object the service finds, or whatever the service returns when
                // nothing matches. No NotFound branch is added here, unlike GetGroupChildIdAsync.
                var result = await _userManagementService.GetUserForSamAccountAsync(account, domain);

                return new ObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetAgentsForGroup")]
        public async Task<IActionResult> GetAgentsForGroup(int groupId)
        {
            try
            {
                var result = await _userManagementService.GetAgentsForGroup(groupId);

                return new ObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetRuntimeGroupsForUser")]
        public async Task<IActionResult> GetRuntimeGroupsForUser(string userName, string userDomain)
        {
            try
            {
                // Forwards the user name and domain from the query string. The service's result is
                // returned unchanged.
                var result = await _userManagementService.GetRuntimeGroupsForUserAsync(userName, userDomain);

                return new ObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }



        #region Execution Controller Admin Management

        [HttpPost]
        [Route("EditExecutionGroupsForSecurityGroup")]
        public async Task<IActionResult> EditExecutionGroupsForSecurityGroup([FromBody] ExecutionGroupSecurityVM executionGroupSecurity)
        {
            try
            {
                // Sends the full new list of assigned groups for one security group in a single
                // call. Compare the single-group action below.
                var result = await _userManagementService.EditExecutionGroupsForSecurityGroup(executionGroupSecurity.SecurityGroupId, executionGroupSecurity.NewAssignedGroups);

                return new ObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("EditExecutionGroupForSecurityGroup")]
        /// <param name="executionGroupSecurity">
        /// The point why the parameter is of type ExecutionGroupSecurityVM is Edit and Add and if success, return is boolean
        /// otherwise, if we take AddExecutionGroupForSecurityGroup as separate call, then the response is
        /// from the Edit method - return value the id of added group. Converting such value to bool is not allowed</param>
        public async Task<IActionResult> EditExecutionGroupForSecurityGroup([FromBody] ExecutionGroupSecurityVM executionGroupSecurity)
        {
            try
            {
                // Only the first element of NewAssignedGroups is forwarded, together with the
                // Remove flag. An empty collection makes the index access throw, and the catch
                // wraps that like any other failure.
                var result =
                    await _userManagementService.EditExecutionGroupForSecurityGroup(executionGroupSecurity
                        .SecurityGroupId, executionGroupSecurity?.NewAssignedGroups[0], executionGroupSecurity.Remove);

                return new ObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetRuntimeGroupsAssignedToGroup")]
        public async Task<IActionResult> GetRuntimeGroupsAssignedToGroup(int securityGroupId)
        {
            try
            {
                // The security group id comes from the query string. The service's result is
                // returned unchanged.
                var result = await _userManagementService.GetRuntimeGroupsAssignedToGroup(securityGroupId);

                return new ObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        #endregion

        #region Ldap

        [HttpPost]
        [Route("GetDirectoryEntries")]
        public async Task<IActionResult> GetDirectoryEntries([FromBody]DirectoryEntryVM entry)
        {
            try
            {
                // The directory path, credentials, search filter and UseSSL flag come from the
                // posted model and are passed on in that order.
                var entries = await _userManagementService.GetDirectoryEntries(entry.Path, entry.Username, entry.Password, entry.Filter, entry.UseSSL);

                return new ObjectResult(entries);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("LoadDirectoryEntryProperties")]
        public async Task<IActionResult> LoadDirectoryEntryProperties([FromBody]CustomDirectoryEntryDto entry)
        {
            try
            {
                // The posted entry is passed whole, and the object the service returns becomes the
                // response.
                var customEntry = await _userManagementService.LoadDirectoryEntryProperties(entry);

                return new ObjectResult(customEntry);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("GetDirectoryEntriesByEntry")]
        public async Task<IActionResult> GetDirectoryEntriesByEntry([FromBody]ADEntrySearchVM search)
        {
            try
            {
                // Searches from an entry the client already holds, rather than from a path and
                // credentials, using the posted filter and search scope.
                var entries = await _userManagementService.GetDirectoryEntriesByEntry(search.DirectoryEntry, search.Filter, search.SearchScope);
                return new ObjectResult(entries);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        #endregion

        #region WorkflowRightsService

        [HttpGet]
        [Route("IsUserMasterTenant/{samAccount}/{domain}")]
        public async Task<IActionResult> IsUserMasterTenant(string samAccount, string domain)
        {
            try
            {
                bool result = await _userManagementService.IsUserMasterTenant(samAccount, domain);

                return new ObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetMasterUsers")]
        public async Task<IActionResult> GetMasterUsers()
        {
            try
            {
                // Takes no input and returns the service's list unchanged.
                var users = await _userManagementService.GetMasterUsers();
                return new ObjectResult(users);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetADDomains/{showLocal}")]
        public async Task<IActionResult> GetADDomains(bool showLocal)
        {
            try
            {
                // showLocal is a route segment, so the caller requests api/User/GetADDomains/true
                // or api/User/GetADDomains/false.
                var tenants = await _userManagementService.GetADDomains(showLocal);

                return new ObjectResult(tenants);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The template is joined to the controller prefix, giving for example
        /// api/User/GetDomain/5.
        /// </summary>
        [HttpGet("GetDomain/{id}")]

        public async Task<IActionResult> GetDomainAsync(int id)
        {
            try
            {
                var dom = await _userManagementService.GetDomainAsync(id);

                return new ObjectResult(dom);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        [HttpGet]
        [Route("GetLDAPValue")]
        public async Task<IActionResult> GetLDAPValue(string domain)
        {
            try
            {
                // The domain comes from the query string, and the value the service returns is
                // sent back unchanged.
                var val = await _userManagementService.GetLDAPValue(domain);

                return new ObjectResult(val);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetAllGroupsWithoutLocal")]
        public IActionResult GetAllGroupsWithoutLocal()
        {
            try
            {
                // The service is called synchronously, so this action is not async, unlike its
                // neighbours.
                var adminGroups = _userManagementService.GetAllGroupsWithoutLocal();

                return new ObjectResult(adminGroups);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("CreateUsersToGroup")]
        public async Task<IActionResult> CreateUsersToGroup([FromBody]UserToGroupVM userToGroup)
        {
            try
            {
                // The target group id and the users to add both come from one posted model.
                var result = await _userManagementService.CreateUsersToGroup(userToGroup.GroupId, userToGroup.Users);
                return new ObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        #endregion

        #region WorkflowUserRights

        [HttpGet]
        [Route("GetRightsForTimestamp/{timestampId}")]
        public async Task<JsonResult> GetUsersRightsByTimestamp(int timestampId)
        {
            try
            {
                // The timestamp id comes from the route. The rights found for it go straight into
                // the JSON result.
                var rights = await _userManagementService.GetRightsForTimestamp(timestampId);
                return new JsonResult(rights);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetRightsForInfoElement/{infoId}")]
        public async Task<JsonResult> GetUsersRightsForInfoElement(int infoId)
        {
            try
            {
                // The info element id comes from the route. The rights found for it go straight
                // into the JSON result.
                var rights = await _userManagementService.GetRightsForInfoElement(infoId);
                return new JsonResult(rights);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }




        [HttpPost]
        [Route("SaveWorkflowUserRights/{timestampId}")]
        public async Task<JsonResult> SaveWorkflowUserRights([FromBody]List<(int, bool)> userAndGroupIds, int timestampId)
        {
            try
            {
                var ok = await _userManagementService.SaveWorkflowUserRights(timestampId, userAndGroupIds);
                return new JsonResult(ok);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("SaveInfoElementUserRights/{infoId}")]
        public async Task<JsonResult> SaveInfoElementUserRights([FromBody]List<(int,bool)> userAndGroupIds, int infoId)
        {
            try
            {
                // Same pattern as SaveWorkflowUserRights, but keyed by the info element id from
                // the route.
                var ok = await _userManagementService.SaveInfoElementUserRights(infoId, userAndGroupIds);
                return new JsonResult(ok);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        #endregion [GetUsersInDomainGroup]

        [HttpGet("GetUsersInDomainGroup")]
        public async Task<IActionResult> GetUsersInDomainGroupAsync([FromBody]Tuple<GroupChildDto, string> data)
        {
            try
            {
                // The service's return value goes straight into the JSON result.
                var users = _userManagementService.GetUsersInDnGroup(data.Item1, data.Item2);
                return new JsonResult(users);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet("GetUserForAccount/{address}/{domain}")]
        public async Task<IActionResult> GetUserForAccountAsync(string address, string domain)
        {
            try
            {
                // Resolves the account in three dependent steps: the address and domain become an
                // account name through the email service, then a group child id, then the user
                // record. Each step uses the previous result, and a failure at any step ends in
                // the catch below.
                var account = await _emailManagementService.GetAccountForAddress(address, domain);
                var groupChildId = await _userManagementService.GetGroupChildIdForUser(account, domain);
                var user = await _userManagementService.GetUserById(groupChildId);

                return new JsonResult(user);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet("GetUserIdByIdentifierAndDomain/{identifier}/{domain}")]
        public async Task<IActionResult> GetUserIdByIdentifierAndDomain(string identifier, string domain)
        {
            try
            {
                // Both values come from route segments. The id the service returns is serialized
                // as JSON.
                var userId = await _userManagementService.GetUserIdByIdentifierAndDomain(identifier, domain);

                return new JsonResult(userId);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        #region New calls - for new group member controller


        [HttpGet("GetAllChildren")]
        public async Task<IActionResult> GetAllChildrenAsync()
        {
            try
            {
                // Takes no input and returns every child the service yields in a 200 response.
                var children = await _userManagementService.GetAllChildrenAsync();
                return new OkObjectResult(children);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("CheckGroupNameExists")]
        public async Task<IActionResult> CheckGroupNameExistsAsync(string groupname, int? groupId)
        {
            try
            {
                // groupId is optional. When the query string omits it, null is passed, which lets
                // the service run the check without a group id.
                var result = await _userManagementService.CheckGroupNameExistsAsync(groupname, groupId);
                // Ok(result) produces the same 200 response as new OkObjectResult(result).
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("CheckIfHasChildrenAsync/{groupname}")]
        public async Task<IActionResult> CheckIfHasChildrenAsync(string groupname)
        {
            try
            {
                // The group name comes from a route segment, so the client must URL-encode it if
                // it contains reserved characters.
                var result = await _userManagementService.CheckIfHasChildrenAsync(groupname);
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        #endregion


        #region External User
        
        [HttpGet]
        [Route("GetExternalGroupChildId")]
        public async Task<IActionResult> GetExternalGroupChildIdAsync(string id)
        {
            try
            {
                // Returns the service result even when it is null. There is no NotFound branch,
                // unlike GetGroupChildIdAsync.
                var groupChild = await _userManagementService.GetExternalGroupChildIdAsync(id);

                return new OkObjectResult(groupChild);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        
        [HttpGet]
        [Route("IsExternalUserAdminInGroup")]
        public async Task<IActionResult> IsExternalUserAdminInGroupAsync(string id, string accessToken)
        {
            try
            {
                // The external id and access token come from the query string and are passed to
                // the service together.
                var isAdmin = await _userManagementService.IsExternalUserAdminInGroupAsync(id, accessToken);
                return new OkObjectResult(isAdmin);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        
        /// <summary>
        /// Get all groups for a certain external user, given their Id together with the access token
        /// </summary>
        /// <param name="id">The identifier for a certain user</param>
        /// <param name="accessToken">The access token given by Azure - it is constructed using the client id and certificate thumbprint</param>
        [HttpGet]
        [Route("GetGroupsForExternalUser")]
        public async Task<IActionResult> GetGroupsForExternalUserAsync(string id, string accessToken)
        {
            try
            {

                // Builds a Graph client for this request only. The delegate sets the caller's
                // token as a Bearer Authorization header on every Graph request the client sends.
                var graphClient = new Microsoft.Graph.GraphServiceClient(new DelegateAuthenticationProvider(async request =>
                {
                    // Inject the client credentials into the request
                    request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);

                    // Completes at once. The delegate only needs to be async to match the
                    // provider's signature.
                    await Task.FromResult(0);
                }));

                var user = await graphClient.Me.Request().GetAsync();

                // GetMemberGroups(true) asks Graph only for security groups the token's user
                // belongs to, directly or through nested groups, and returns their ids as strings.
                var azureGroups = await graphClient.Me.GetMemberGroups(true).Request().PostAsync();
                // An identity projection. The ids stay a lazily evaluated sequence and are
                // enumerated only when the service reads them.
                var azureGroupIds = azureGroups.Select(g => g);


                // Passes the external id, the Graph group ids and the token, so the service can
                // match the Graph membership against its own groups.
                var groups = await _userManagementService.GetGroupsForExternalUserAsync(id, azureGroupIds, accessToken);
                
                // A null result from the service becomes a 404, and any other value, including an
                // empty list, becomes a 200.
                if (groups != null)
                    return new OkObjectResult(groups);

                return NotFound();
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        #endregion

        #region LANGUAGE


        [HttpPost]
        [Route("GetUserLanguage")]
        public async Task<IActionResult> GetUserLanguage([FromBody] UserLanguageDto model)
        {
            try
            {
                // Uses POST with a body even though it only reads, so the whole UserLanguageDto
                // reaches the service.
                var response = await _userManagementService.GetUserLanguage(model);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        [HttpPost]
        [Route("SetUserLanguage")]
        public async Task<IActionResult> SetUserLanguage([FromBody] UserLanguageDto model)
        {
            try
            {
                // The same DTO type as GetUserLanguage, and the service's response is returned
                // unchanged.
                var response = await _userManagementService.SetUserLanguage(model);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        [HttpGet]
        [Route("GetAllLanguages")]
        public async Task<IActionResult> GetAllLanguages()
        {
            try
            {
                // Takes no input and returns the full language list from the service.
                var response = await _userManagementService.GetAllLanguages();

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }


        [HttpPost]
        [Route("SetDefaultTenantLanguage")]
        public async Task<IActionResult> SetDefaultTenantLanguage([FromBody] UserLanguageDto model)
        {
            try
            {
                // Takes the same UserLanguageDto, but the service applies it as the tenant's
                // default rather than to one user.
                var response = await _userManagementService.SetDefaultTenantLanguage(model);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }
        #endregion

        #region Flowster Custom - BE

        [HttpPost]
        [Route("AddCustomUser")]
        public async Task<IActionResult> AddCustomUser([FromBody] (int, GroupChildDto, CustomUser) data)
        {
            try
            {
                var response = await _userManagementService.AddCustomUser(data.Item1, data.Item2, data.Item3);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        [HttpPost]
        [Route("GetCustomUserById")]
        public async Task<IActionResult> GetCustomUserById([FromBody] int idCustomUser)
        {
            try
            {
                // The id is the entire JSON body, so the request body is a bare number such as 12.
                var response = await _userManagementService.GetCustomUserById(idCustomUser);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        [HttpPost]
        [Route("RemoveCustomUser")]
        public async Task<IActionResult> RemoveCustomUser([FromBody] int idCustomUser)
        {
            try
            {
                // Like GetCustomUserById, this takes a bare number as the whole body.
                var response = await _userManagementService.RemoveCustomUser(idCustomUser);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        [HttpPost]
        [Route("EditCustomUser")]
        public async Task<IActionResult> EditCustomUser([FromBody] (CustomUser, GroupChildDto) data)
        {
            try
            {
                // The id passed to the service is taken from the CustomUser itself, so a body
                // without Item1 throws here and is wrapped by the catch.
                var response = await _userManagementService.EditCustomUser(data.Item1.Id, data.Item1,data.Item2);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        [HttpPost]
        [Route("ToggleUser")]
        public async Task<IActionResult> ToggleUser([FromBody] (bool, int) data)
        {
            try
            {
                // The bool comes first and the int second, in the same order the service takes
                // them.
                var response = await _userManagementService.ToggleUser(data.Item1, data.Item2);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        [HttpPost]
        [Route("GetCustomUserForGChildId")]
        public async Task<IActionResult> GetCustomUserForGChildId([FromBody] int idGChild)
        {
            try
            {
                // The body is a bare number holding the group child id. The custom user the
                // service links to it is returned.
                var response = await _userManagementService.GetCustomUserForGChildId(idGChild);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        [HttpPost]
        [Route("ChangePassword")]
        public async Task<IActionResult> ChangePassword([FromBody] (string password, string logonName) data)
        {
            try
            {
                var response = await _userManagementService.ChangePassword(data.password,data.logonName);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        [HttpPost]
        [Route("FindCustomUser")]
        public async Task<IActionResult> FindCustomUser([FromBody] string logonName)
        {
            try
            {
                // The only action served by the user service rather than the user management
                // service. The body is a single JSON string holding the logon name.
                var response = await _userService.FindCustomUser(logonName);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }



        #endregion

        #region Azure Ldap Operations

        [HttpGet]
        [Route("GetADGroupsByUsername")]
        public async Task<IActionResult> GetADGroupsByUsername(string userName,string domain)
        {
            try
            {
                // Both values come from the query string. The service's response is returned
                // unchanged in a 200.
                var response = await _userManagementService.GetADGroupsByUsername(userName, domain);

                return new OkObjectResult(response);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        #endregion


        #endregion
    }
}

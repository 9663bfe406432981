/*
 * Resolves group membership and builds group hierarchies for the user management service, reading
 * groups, group children, mappings and info-element rights through _flowsterContext.
 * FindUserAccount and FindExternalUserAccount walk a GroupUserBaseDto tree recursively and record
 * each container that directly holds a match in the shared visitedGroups collection, so that
 * collection carries their results between calls. GetAllGroupsWithoutLocal assembles a forest of
 * GroupContainerDto objects by placing each group under its parent with InsertChildrenGroup. The
 * remaining public methods load admin groups, default admin data, a super admin count, and the
 * users and groups granted rights on an info element. Every method logs any exception through
 * _loggingService and then rethrows it.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using Microsoft.Extensions.Configuration;
using RALVIDOR.Flowster.CompatibilityManagementService;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        /// <summary>
        /// Returns true when a leaf root is the group child resolved for account and domain, either
        /// by equal Id or, for some type pairings, through IsUserInGroup on the leaf's Identifier
        /// and Domain. For a container it recurses into the children and returns false, reporting a
        /// match only by adding the container to visitedGroups.
        /// </summary>
        private async Task<bool> FindUserAccount(GroupUserBaseDto root, string account, string domain)
        {
            try
            {

                // A leaf compares itself with the group child stored for the account; containers
                // take the recursive branch below.
                if (root is GroupChildDto)
                {
                    var index = await GetGroupChildIdForUser(account, domain);

                    var selectedChildId = index;

                    // Loaded without Include, so the GroupChildType navigation may be null here;
                    // the check below handles that case.
                    GroupChild selectedChild = await _flowsterContext.GroupChild.FirstOrDefaultAsync(user => user.Id == selectedChildId);

                    // An account with no stored group child cannot match any leaf.
                    if (selectedChild is null)
                    {
                        return false;
                    }

                    // When the type navigation is not loaded, the numeric IdGroupChildType picks
                    // the matching rule; the else branch parses GroupChildType.Type into
                    // GroupChildTypeEnum instead.
                    if(selectedChild.GroupChildType is null)
                    {

                        GroupChildDto childToCheck = root as GroupChildDto;

                        // Code 1 matches a User leaf with the same Id, or a User leaf whose
                        // Identifier and Domain pass IsUserInGroup for this account and domain.
                        if (selectedChild.IdGroupChildType == 1)
                        {
                            if (childToCheck.ChildType == GroupChildTypeEnum.User && selectedChild.Id == childToCheck.Id)
                            {
                                return true;
                            }
                            else if (childToCheck.ChildType == GroupChildTypeEnum.User && await IsUserInGroup(account,
                                                                             childToCheck.Identifier,
                                                                             domain,
                                                                             true,
                                                                             childToCheck.Domain, null))
                            {
                                return true;
                            }
                        }
                        else if (selectedChild.IdGroupChildType == 2 && (childToCheck.ChildType == GroupChildTypeEnum.User && selectedChild.Id == childToCheck.Id))
                        {
                            return true;
                        }
                        else if (selectedChild.IdGroupChildType == 3)
                        {
                            // Code 3 needs a Group leaf with an equal Id, while an ExternalUser
                            // leaf can match through IsUserInGroup.
                            if (childToCheck.ChildType == GroupChildTypeEnum.Group && selectedChild.Id == childToCheck.Id)
                            {
                                return true;
                            }
                            else if (childToCheck.ChildType == GroupChildTypeEnum.ExternalUser && await IsUserInGroup(account,
                                                                            childToCheck.Identifier,
                                                                            domain,
                                                                            true,
                                                                            childToCheck.Domain, null))
                            {
                                return true;
                            }
                        }
                        else if (selectedChild.IdGroupChildType == 4 && (childToCheck.ChildType == GroupChildTypeEnum.ExternalUser && selectedChild.Id == childToCheck.Id))
                        {
                            return true;
                        }

                    }
                    else
                    {
                        GroupChildDto childToCheck = root as GroupChildDto;

                        // Enum.Parse throws when Type is not a GroupChildTypeEnum name, and that
                        // exception is logged and rethrown by the catch below.
                        if((GroupChildTypeEnum)Enum.Parse(typeof(GroupChildTypeEnum), selectedChild.GroupChildType.Type) == GroupChildTypeEnum.User)
                        {
                            if (childToCheck.ChildType == GroupChildTypeEnum.User && selectedChild.Id == childToCheck.Id)
                            {
                                return true;
                            }
                            else if (childToCheck.ChildType == GroupChildTypeEnum.User && await IsUserInGroup(account,
                                                                            childToCheck.Identifier,
                                                                            domain,
                                                                            true,
                                                                            childToCheck.Domain,null))
                            {
                                return true;
                            }

                        }
                        else if ((GroupChildTypeEnum)Enum.Parse(typeof(GroupChildTypeEnum), selectedChild.GroupChildType.Type) == GroupChildTypeEnum.User &&
                            (childToCheck.ChildType == GroupChildTypeEnum.User && selectedChild.Id == childToCheck.Id))
                        {
                            return true;
                        }
                        else if ((GroupChildTypeEnum)Enum.Parse(typeof(GroupChildTypeEnum), selectedChild.GroupChildType.Type) == GroupChildTypeEnum.Group)
                        {
                            // Group leaves need an equal Id, and ExternalUser leaves are checked
                            // with IsUserInGroup, as in the numeric branch.
                            if (childToCheck.ChildType == GroupChildTypeEnum.Group && selectedChild.Id == childToCheck.Id)
                            {
                                return true;
                            }
                            else if (childToCheck.ChildType == GroupChildTypeEnum.ExternalUser && await IsUserInGroup(account,
                                                                            childToCheck.Identifier,
                                                                            domain,
                                                                            true,
                                                                            childToCheck.Domain, null))
                            {
                                return true;
                            }
                        }
                        else if ((GroupChildTypeEnum)Enum.Parse(typeof(GroupChildTypeEnum), selectedChild.GroupChildType.Type) == GroupChildTypeEnum.ExternalUser &&
                            (childToCheck.ChildType == GroupChildTypeEnum.ExternalUser && selectedChild.Id == childToCheck.Id))
                        {
                            return true;
                        }

                    }


                }
                else
                {
                    // Each child is searched only while this container is absent from
                    // visitedGroups, so after the first matching child the remaining children are
                    // skipped, and a container already recorded by an earlier call searches none.
                    foreach (var gr in root.Children)
                    {
                        var deferVisited = !visitedGroups.Any(x => x.Id == root.Id);

                        if (deferVisited)
                            deferVisited = await FindUserAccount(gr, account, domain);

                        if (deferVisited)
                        {
                            // Only the container that directly holds the matching leaf is
                            // recorded: a nested container's call returns false, so its parent
                            // never adds itself.
                            visitedGroups.Add(root);

                        }
                    }
                }

                // Reached by leaves that did not match and by every container, whose outcome is
                // held in visitedGroups.
                return false;

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("FindUserAccount()", ex);
                throw ex;
            }
        }


        /// <summary>
        /// Variant keyed by externalId: a leaf matches only as a User leaf whose Id equals the
        /// group child resolved from externalId, with no IsUserInGroup fallback. A container
        /// returns true whenever visitedGroups is non-empty after its loop.
        /// </summary>
        private async Task<bool> FindExternalUserAccount(GroupUserBaseDto root, string externalId)
        {
            try
            {

                if (root is GroupChildDto)
                {
                    var index = await GetGroupChildIdForExternalUser(externalId);

                    var selectedChildId = index;

                    // Read-only lookup; the loaded entity is not tracked by the context.
                    GroupChild selectedChild = await _flowsterContext.GroupChild
                                                                     .AsNoTracking()
                                                                     .FirstOrDefaultAsync(user => user.Id == selectedChildId);

                    if(selectedChild is null)
                    {
                        return false;
                    }

                    var childToCheck = root as GroupChildDto;

                    // Only the User type can produce a leaf match here; Group and ExternalUser
                    // leaves fall through to false.
                    if ((GroupChildTypeEnum)Enum.Parse(typeof(GroupChildTypeEnum), selectedChild.GroupChildType.Type) == GroupChildTypeEnum.User)
                    {
                        if (childToCheck.ChildType == GroupChildTypeEnum.User && selectedChild.Id == childToCheck.Id)
                        {
                            return true;
                        }
                    }
                    else if ((GroupChildTypeEnum)Enum.Parse(typeof(GroupChildTypeEnum), selectedChild.GroupChildType.Type) == GroupChildTypeEnum.User &&
                        (childToCheck.ChildType == GroupChildTypeEnum.User && selectedChild.Id == childToCheck.Id))
                    {
                        return true;
                    }


                }
                else
                {
                    // Same loop rule as FindUserAccount: once this container is in visitedGroups,
                    // its remaining children are skipped.
                    foreach (var gr in root.Children)
                    {
                        var deferVisited = !visitedGroups.Any(x => x.Id == root.Id);

                        if (deferVisited)
                            deferVisited = await FindExternalUserAccount(gr, externalId);

                        if (deferVisited)
                        {
                            visitedGroups.Add(root);

                        }
                    }

                    // This check reads the whole visitedGroups collection, so a match in any
                    // nested container, or entries left by earlier calls on the same instance,
                    // also make it return true.
                    if (visitedGroups.Any())
                    {
                        return true;
                    }
                }

                return false;

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("FindUserAccount()", ex);
                throw ex;
            }
        }


        /// <summary>
        /// Depth-first search for the container whose Id equals child's IdParent; the child is
        /// appended to the first such container and the search stops. The cast requires child to be
        /// a GroupContainerDto and throws InvalidCastException otherwise, and leaf entries are also
        /// descended into through their Children.
        /// </summary>
        private bool InsertChildrenGroup(GroupUserBaseDto root, GroupUserBaseDto child)
        {
            try
            {
                if (root is GroupContainerDto)
                {
                    if (root.Id.Equals(((GroupContainerDto)child).IdParent))
                    {
                        root.Children.Add(child);
                        return true;
                    }
                }

                // Returns on the first successful insert, so a child is attached under at most one
                // parent.
                foreach (var item in root.Children)
                {
                    if (InsertChildrenGroup(item, child))
                        return true;
                }

                // False tells the caller that no container in this subtree has the parent Id.
                return false;

            }
            catch (Exception ex)
            {
                _loggingService.LogException("InsertChildrenGroup()", ex);
                throw ex;
            }
        }


        /// <summary>
        /// Loads groups whose Type string equals the AdminGroup enum name, then rebuilds each one
        /// through GetGroupById with true, making one call per group and keeping the query's order.
        /// </summary>
        public async Task<List<GroupContainerDto>> GetAdminGroups()
        {
            try
            {
                List<GroupContainerDto> adminGroups = new List<GroupContainerDto>();


                var groups = await _flowsterContext.Group.AsNoTracking()
                                                   .Where(g => g.Type.Equals(GroupTypeEnum.AdminGroup.ToString()))
                                                   .ToListAsync();


                foreach (var item in groups)
                {
                    var grp = await GetGroupById(item.Id, true);
                    adminGroups.Add(grp);
                }

                return adminGroups;


            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetAdminGroups()", ex);
                throw ex;
            }
        }


        /// <summary>
        /// Only grouC.Id is read: the group is reloaded through GetGroupById, and its users are
        /// then collected with GetUsersInAllSubGroups.
        /// </summary>
        public async Task<List<GroupChildDto>> GetAllChildrenInGroup(GroupContainerDto grouC)
        {
            try
            {
                var tempGroup = await GetGroupById(grouC.Id, true);

                return await GetUsersInAllSubGroups(tempGroup);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetAllChildrenInGroup()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// EF Core translates the Count into a single database query, so no mapping entities are
        /// loaded; it runs synchronously.
        /// </summary>
        internal int GetSuperAdminsCount(int tenantID)
        {
            try
            {

                return _flowsterContext.GroupChildMapping.Where(gcm => gcm.IdGroup == 1).Count();
            }
            catch (Exception ex)
            {
                _loggingService.LogException("GetSuperAdminsCount()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Takes the first GroupChild with code 1 in whatever order the database returns, since no
        /// OrderBy is applied, and the query runs synchronously despite the async signature. With
        /// no such row admin is null, and building the tuple (Domain, DisplayName) throws
        /// NullReferenceException, which is logged and rethrown.
        /// </summary>
        public async Task<Tuple<string, string>> GetDefaultAdmin(int tenantID)
        {
            try
            {
                var admin = _flowsterContext.GroupChild
                                  .Where(gc => gc.IdGroupChildType == 1)
                                  .FirstOrDefault();

                return new Tuple<string, string>(admin.Domain, admin.DisplayName);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetDefaultAdmin()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Builds a forest of group containers from every Group row, each holding its GroupChild
        /// leaves except those with type code 3 or 4.
        /// </summary>
        public List<GroupUserBaseDto> GetAllGroupsWithoutLocal()
        {
            try
            {
                List<GroupUserBaseDto> allgroupsChild = new List<GroupUserBaseDto>();

                // Ordering by ParentId puts the ParentId 0 roots first. A nested group is attached
                // only if its parent container is already in the forest when the group is reached;
                // otherwise it is left out of the result. Example: group 5 with ParentId 0 arrives
                // before group 7 with ParentId 5, so 7 is inserted under 5.
                var result = _flowsterContext.Group
                                             .Include(g => g.GroupChildMapping)
                                                .ThenInclude(gcm => gcm.Group)
                                             .Include(g => g.WfGroup).OrderBy(g=>g.ParentId);

                foreach (var item in result)
                {
                    GroupContainerDto gr = new GroupContainerDto(item);

                    var childs = item.GroupChildMapping.Select(x => x.GroupChild);
                    foreach (var child in childs)
                    {
                        // .Value throws InvalidOperationException for a child whose
                        // IdGroupChildType is null; the same applies to ParentId below.
                        if (child.IdGroupChildType.Value != 3 && child.IdGroupChildType.Value != 4)
                        {
                            gr.Children.Add(new GroupChildDto(child));
                        }
                    }


                    // Roots are exactly the groups with ParentId 0.
                    if (item.ParentId.Value == 0)
                    {
                        allgroupsChild.Add(gr);
                    }
                    else
                    {

                        // Each root's subtree is searched in turn until InsertChildrenGroup places
                        // the group.
                        foreach (var rootItem in allgroupsChild)
                        {
                            if (InsertChildrenGroup(rootItem, gr))
                                break;
                        }
                    }



                }

                // Only the order of the roots is set here; nested children keep their insertion
                // order.
                return allgroupsChild.OrderBy(x => x.Id).ToList(); ;


            }
            catch (Exception ex)
            {
                _loggingService.LogException("GetAllGroupsWithoutLocal()", ex);
                throw ex;
            }
        }



        /// <summary>
        /// Collects users through FindUsersInAllGroups and removes repeats with Distinct, which
        /// uses GroupChildDto's equality. A user reached through several subgroups appears once
        /// only if that equality treats the copies as equal.
        /// </summary>
        public async Task<List<GroupChildDto>> GetUsersInAllSubGroups(GroupContainerDto container)
        {
            try
            {
                var allChildren = await FindUsersInAllGroups(container);

                return allChildren.Distinct().ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetAllGroupsWithoutLocal()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the users and groups granted rights on info element infoId, as a tuple of leaf
        /// DTOs and container DTOs.
        /// </summary>
        public async Task<(List<GroupChildDto>, List<GroupContainerDto>)> GetRightsForInfoElement(int infoId)
        {
            try
            {


                var wfGroupContainers = new List<GroupContainerDto>();
                var wfGroupChilds = new List<GroupChildDto>();

                List<InfoElementRights> rightsList = await _flowsterContext.InfoElementRights
                                                                           .Include(wu => wu.Group)
                                                                           .Include(wu => wu.GroupChild)
                                                                               .Where(x => x.InfoElementId == infoId)
                                                                            .ToListAsync();

                foreach (InfoElementRights item in rightsList)
                {
                    // Rows with a GroupChild become leaves, and all other rows are treated as
                    // group rights built from item.Group.
                    if (item.GroupChild != null)
                    {
                        var grpChild = new GroupChildDto(item.GroupChild);
                        // Fills IdGroups with every group the child is mapped to, which issues one
                        // extra query per child row.
                        grpChild.IdGroups = await _flowsterContext
                                              .GroupChildMapping
                                              .Where(x => x.IdGroupChild == item.GroupChild.Id)
                                              .Select(A => A.IdGroup)
                                              .ToListAsync();

                        wfGroupChilds.Add(grpChild);

                    }
                    else
                    {
                        wfGroupContainers.Add(new GroupContainerDto(item.Group));
                    }

                }

                // Both lists are empty when the info element has no rights rows.
                return (wfGroupChilds, wfGroupContainers);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetRightsForInfoElement()", ex);
                throw ex;
            }



        }
    }
}

/*
 * Reads group data from Active Directory over LDAP and from the database context, and builds the
 * group views this service returns. GetADGroups walks the "member" attribute of a directory entry
 * and collects the distinguished names of group members, optionally descending into nested groups.
 * GetAllGroupsAsync turns database groups into a parent/child tree of GroupContainerDto nodes, and
 * GetAllFlatGroups returns them without nesting. The per-user methods work out a user's group ids
 * in two ways: by asking IsUserInGroup for every candidate group, or by following stored
 * memberships up the ParentId chain.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {

        #region private Methods

        /// <summary>
        /// Adds each distinct distinguishedName of a group-class member of objectDn to
        /// userCollection, which the caller owns and which gathers results across the recursion.
        /// Members that are not groups are opened and closed but never added.
        /// </summary>
        private void GetADGroups(string objectDn, List<string> userCollection, bool recursive, AdDomainDto currentAD)
        {
            try
            {
                DirectoryEntry adObject = _ldapConnectionService.GetDirectoryEntry(objectDn, currentAD.Username, currentAD.Password, AuthenticationTypes.None).Result;

                foreach (var groupObjectDn in adObject.Properties["member"])
                {
                    if (groupObjectDn != null)
                    {
                        string ldapPath = "";
                        // Member values are bare DNs, so they are appended to the domain's LDAP
                        // root with exactly one slash between them, whether or not the configured
                        // root already ends in one.
                        if (currentAD.LDAP.EndsWith("/"))
                        {
                            ldapPath = currentAD.LDAP;
                        }
                        else
                        {
                            ldapPath = currentAD.LDAP + "/";
                        }

                        DirectoryEntry groupObject = _ldapConnectionService.GetDirectoryEntry(ldapPath + groupObjectDn.ToString(), currentAD.Username,
                            currentAD.Password, AuthenticationTypes.None).Result;
                        var objectClasses = groupObject.Properties["objectClass"];

                        if (objectClasses.Contains("group"))
                        {
                            // A group with no distinguishedName value adds an empty string, and
                            // the Contains check below keeps that to one entry.
                            var userAccountName = groupObject.Properties["distinguishedName"].Count > 0 ? groupObject.Properties["distinguishedName"][0].ToString() : string.Empty;

                            if (!userCollection.Contains(userAccountName))
                            {
                                userCollection.Add(userAccountName);
                            }
                        }

                        // Nested groups are searched by passing the same collection down, so names
                        // found at every depth end up in one list.
                        if (recursive && objectClasses.Contains("group"))
                        {
                            GetADGroups(ldapPath + groupObjectDn.ToString(), userCollection, true, currentAD);
                        }
                        
                        groupObject.Close();
                        groupObject.Dispose();
                    }
                }

                adObject.Close();
                adObject.Dispose();
            }
            catch (Exception ex)
            {
                _loggingService.LogException(nameof(GetADGroups) + "()", ex);
                // The exception is logged first and then rethrown, so callers still see the
                // failure.
                throw ex;
            }
        }

        /// <summary>
        /// Walks grp and all its descendants depth first and appends every GroupChildDto it finds
        /// to the instance field _items. The returned value is that shared field, not a new list.
        /// </summary>
        private List<GroupChildDto> CheckGroupsChildren(GroupUserBaseDto grp)
        {
            if (grp is GroupChildDto)
                _items.Add(((GroupChildDto)grp));

            foreach (var itemChild in grp.Children)
            {
                CheckGroupsChildren(itemChild);
            }

            return _items;
        }

        #endregion

        public async Task<List<GroupUserBaseDto>> GetAllGroupsAsync(bool externalUser = false)
        {
            try
            {
                List<GroupUserBaseDto> results = new List<GroupUserBaseDto>();
                // Ordering by ParentId brings top-level groups forward, so they are usually
                // already in results when child groups try to attach to them.
                var childs = await _flowsterContext.Group
                    .Include(g => g.GroupChildMapping)
                    .ThenInclude(a => a.GroupChild)
                    .ThenInclude(a => a.GroupChildType)
                    .Include(g => g.WfGroup)
                    .Include(g => g.GroupChildMapping)
                    .Include(g => g.RuntimeGroupSecurityGroupMapping)
                    .ThenInclude(a => a.RuntimeGroup)
                    .Include(g => g.RuntimeGroupSecurityGroupMapping)
                    .AsNoTracking()
                    .OrderBy(g => g.ParentId).ToListAsync();
                foreach (var childGrp in childs)
                {
                        var gr = new GroupContainerDto(childGrp);
                        foreach (var runtimeGroup in childGrp.RuntimeGroupSecurityGroupMapping.Select(x => x.RuntimeGroup))
                        {
                            gr.AssignedRuntimeGroups.Add(new RestApi.Infrastructure.Models.ExecutionController.RuntimeGroupDto()
                            {
                                GroupName = runtimeGroup.GroupName,
                                Id = runtimeGroup.Id,
                                Type = runtimeGroup.Type
                            });
                        }
                        foreach (var item in childGrp.GroupChildMapping.Select(x => x.GroupChild))
                        {
                            gr.Children.Add(new GroupChildDto()
                            {
                                DisplayName = item.DisplayName,
                                Id = item.Id,
                                Domain = item.Domain,
                                Identifier = item.Identifier,
                                ChildType = (RestApi.Infrastructure.Enums.GroupChildTypeEnum)item.GroupChildType.Id,
                                ExternalId = item.ExternalId
                            });
                        }
                        // Only the direct member children counted here decide expansion: 99
                        // members leaves the node expanded, 100 collapses it.
                        gr.IsNodeExpanded = gr.Children.Count < 100;
                        // With externalUser set, every group is returned at top level and no
                        // nesting is built.
                        if (childGrp.ParentId.GetValueOrDefault() == 0 || externalUser)
                        {
                            results.Add(gr);
                        }
                        else
                        {
                            // A child group is offered to each top-level tree in turn and stops at
                            // the first one that accepts it. If none does, the group is left out
                            // of the result.
                            foreach (var item in results)
                            {
                                if (this.InsertChildrenGroup(item, gr))
                                    break;
                            }
                        }
                    

                }
                // Only the top-level list is sorted by Id; nested order comes from the load order.
                return results.OrderBy(x => x.Id).ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetAllGroupsAsync) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Wraps every group row as it is, with no hierarchy, no children and no runtime groups
        /// loaded.
        /// </summary>
        public async Task<List<GroupContainerDto>> GetAllFlatGroups()
        {
            List<GroupContainerDto> result = new List<GroupContainerDto>();
            var childs = await _flowsterContext.Group.ToListAsync();
            foreach (var group in childs)
            {
                result.Add(new GroupContainerDto(group));
            }
            return result;
        }

        /// <summary>
        /// Returns the ids of groups in the user's domain that IsUserInGroup, checking recursively,
        /// confirms contain the user. An unknown userId gives an empty list. A non-null groupIds
        /// narrows the candidates, so an empty list there also gives an empty result.
        /// </summary>
        public async Task<List<int>> GetAllGroupChildIdsForUser(int userId, List<int> groupIds = null)
        {
            Dictionary<string, bool> cachedChecks = new Dictionary<string, bool>();
            List<int> response = new List<int>();

            var dbUser = await _flowsterContext.GroupChild.AsNoTracking().FirstOrDefaultAsync(o => o.Id == userId);
            var user = dbUser;
            if (user != null)
            {
                var dbGroups = _flowsterContext.GroupChild.AsNoTracking().Where(o => o.Domain == user.Domain);
                if (groupIds != null)
                {
                    dbGroups = dbGroups.Where(o => groupIds.Contains(o.Id));
                }
                // Each user type is only matched against its own kind of group, for example
                // LocalUser against LocalGroup. Any other type value leaves the domain's full
                // candidate set unfiltered.
                if (user.IdGroupChildType != null)
                {
                    switch (user.IdGroupChildType)
                    {
                        case (int)RestApi.Infrastructure.Enums.GroupChildTypeEnum.User:
                            dbGroups = dbGroups.Where(o => o.IdGroupChildType == (int)RestApi.Infrastructure.Enums.GroupChildTypeEnum.Group);
                            break;
                        case (int)RestApi.Infrastructure.Enums.GroupChildTypeEnum.ExternalUser:
                            dbGroups = dbGroups.Where(o => o.IdGroupChildType == (int)RestApi.Infrastructure.Enums.GroupChildTypeEnum.ExternalGroup);
                            break;
                        case (int)RestApi.Infrastructure.Enums.GroupChildTypeEnum.LocalUser:
                            dbGroups = dbGroups.Where(o => o.IdGroupChildType == (int)RestApi.Infrastructure.Enums.GroupChildTypeEnum.LocalGroup);
                            break;
                    }
                }
                var groups = dbGroups.ToList();
                foreach (var group in groups)
                {
                    bool response1 = false;
                    // The cache lives only for this call and is keyed by the concatenated
                    // identifiers and domains. A pair that appears twice is checked against the
                    // directory once.
                    if (!cachedChecks.ContainsKey(user.Identifier + user.Domain + group.Identifier + group.Domain))
                    {
                        bool dbResponse = await IsUserInGroup(user.Identifier, group.Identifier, user.Domain, true, group.Domain);
                        cachedChecks.Add(user.Identifier + user.Domain + group.Identifier + group.Domain, dbResponse);
                        response1 = dbResponse;
                    }
                    else
                    {
                        response1 = cachedChecks[user.Identifier + user.Domain + group.Identifier + group.Domain];
                    }
                    if (response1)
                    {
                        response.Add(group.Id);
                    }
                }
            }
            return response.Distinct().ToList();
        }

        /// <summary>
        /// Combines the groups the user is mapped to directly with every ancestor of those groups.
        /// For example, a user mapped to group 5, whose parent is 3 and whose grandparent is 0,
        /// gets [3, 5].
        /// </summary>
        public async Task<List<int>> GetAllGroupIdsForUser(int userId)
        {
            var response = new List<int>();

            List<int> userGroupIds = await _flowsterContext.GroupChildMapping.AsNoTracking().Where(o => o.IdGroupChild == userId).Select(o => o.IdGroup).ToListAsync();
            foreach (var grp in userGroupIds)
            {
                response.AddRange(await GetGroupParents(grp));
            }
            // Ancestors are added before the direct ids, so after Distinct an id that is both
            // keeps its earlier position.
            response.AddRange(userGroupIds);
            return response.Distinct().ToList();
        }

        /// <summary>
        /// Follows ParentId upward and lists the parents nearest first. It stops when a ParentId is
        /// null or 0, or when a group id is not found.
        /// </summary>
        private async Task<List<int>> GetGroupParents(int groupId)
        {
            
            List<int> response = new List<int>();
            var group = await _flowsterContext.Group.AsNoTracking().FirstOrDefaultAsync(o => o.Id == groupId);
            if (group != null)
            {
                if (group.ParentId.GetValueOrDefault(0) != 0)
                {
                    response.Add(group.ParentId.GetValueOrDefault(0));
                    response.AddRange(await GetGroupParents(group.ParentId.GetValueOrDefault(0)));
                }
            }
            return response;
        }

        /// <summary>
        /// Recurses to the root before adding anything, so the shared parents list receives the
        /// root first and this group last. The only base case returns true, so every group along
        /// the chain is added.
        /// </summary>
        internal async Task<bool> GetParentsForGroup(GroupContainerDto parent)
        {
            if (parent.IdParent == 0)
            {
                parents.Add(parent);
                return true;
            }

            var parrentGroup = await GetGroupById(parent.IdParent, false);
            var hasparent = await GetParentsForGroup(parrentGroup);
            if (hasparent)
            {
                parents.Add(parent);
            }

            return hasparent;
        }
    }
}

using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.LoggingService;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Graph;
using Microsoft.Identity.Client;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        // Left out of the build: written against classes that exist nowhere in the product (MemberManagementService, Config, _logger, category groups of GroupTypeEnum, WorkflowCategoryDto built from groups); no caller.
#if LEFT_OUT_FOREIGN_MODEL
        public async Task<List<WorkflowCategoryDto>> GetCategoriesForUser(int userId, string userName, string domain,
            bool isAdmin)
        {
            try
            {
                var categories = new List<WorkflowCategoryDto>();
                List<GroupContainerDto> GroupContext = FlowsterMemoryCache.Get<List<GroupContainerDto>>("GroupContext");

                // An empty cached list counts as a miss, so an empty group set is reloaded on
                // every call.
                if (GroupContext == null || !GroupContext.Any())
                {
                    GroupContext = await GetAllGroupsAsync();
                    // MemoryCacheExpireTime is read as milliseconds, so "300000" keeps the entry
                    // for five minutes. A value Convert.ToInt64 cannot parse throws and ends up in
                    // the catch below.
                    await FlowsterMemoryCache.Add("GroupContext", GroupContext,
                        DateTimeOffset.Now.AddMilliseconds(Convert.ToInt64(Config.MemoryCacheExpireTime)));
                }
                
                // Only category groups become categories. Other group types in the cached context
                // are ignored here but still passed to each WorkflowCategoryDto.
                var gruppen = GroupContext.Where(grp =>
                    ((GroupContainerDto) grp).GroupType ==
                    GroupTypeEnum.CategoryGroup);

                // One instance serves every membership lookup made during this call.
                var memberManagementService = new MemberManagementService.MemberManagementService(_logger);

                foreach (var gruppe in gruppen)
                {
                    // Admins, and groups whose UsedGroup equals true, get the category without any
                    // membership check. Any other UsedGroup value falls through to the child
                    // checks.
                    if (isAdmin || Equals(gruppe.UsedGroup, true))
                    {
                        categories.Add(new WorkflowCategoryDto(gruppe, GroupContext));
                        continue;
                    }

                    var childs = CheckGroupsChildren(gruppe);

                    // A non-admin gets nothing from a group without children unless UsedGroup
                    // already granted it above.
                    if (!childs.Any())
                        continue;

                    foreach (var child in childs)
                    {
                        var isMember = false;

                        switch (child.ChildType)
                        {
                            // The id guard is on the case label, so a User or Userlist child with
                            // a different id matches no case and adds nothing.
                            case GroupChildTypeEnum.User when userId == child.Id:
                            case GroupChildTypeEnum.LocalUser when userId == child.Id:
                                // A new instance is compared each time, so duplicate suppression
                                // depends on how WorkflowCategoryDto defines equality.
                                if (categories.Contains(new WorkflowCategoryDto(gruppe, GroupContext)))
                                    break;
                                
                                categories.Add(new WorkflowCategoryDto(gruppe, GroupContext));
                                break;
                            
                            case GroupChildTypeEnum.Group:
                                // The key joins user name, group identifier, user domain and group
                                // domain with no separator. For example, "jdoe" + "Sales" + "CORP"
                                // + "CORP" gives "jdoeSalesCORPCORP". LdapGroup children use the
                                // same key layout.
                                if (FlowsterMemoryCache.Get(userName + 
                                        child.Identifier + domain + child.Domain) != null)
                                    isMember = FlowsterMemoryCache.Get<bool>(userName + 
                                        child.Identifier + domain + child.Domain);
                                else
                                {
                                    isMember =
                                        await memberManagementService.IsUserInGroup(userName, child.Identifier,
                                            domain, true, child.Domain);
                                    // Both true and false are stored, so a user found not to be a
                                    // member is not looked up again until the entry expires.
                                    await FlowsterMemoryCache.Add(userName + 
                                        child.Identifier + domain + child.Domain,
                                        isMember,
                                        DateTimeOffset.Now.AddMilliseconds(
                                            Convert.ToInt64(Config.MemoryCacheExpireTime)));
                                }

                                if (isMember)
                                {
                                    if (categories.Contains(new WorkflowCategoryDto(gruppe, GroupContext)))
                                        break;
                                    
                                    categories.Add(new WorkflowCategoryDto(gruppe, GroupContext));
                                }

                                break;
                            
                            case GroupChildTypeEnum.Group:
                                if (FlowsterMemoryCache.Get(userName +
                                        child.Identifier + domain + child.Domain) != null)
                                    isMember = FlowsterMemoryCache.Get<bool>(userName + 
                                        child.Identifier + domain + child.Domain);
                                else
                                {
                                    isMember =
                                        await memberManagementService.IsUserInGroup(userName, child.Identifier,
                                            domain, true, child.Domain);
                                    await FlowsterMemoryCache.Add(userName + 
                                        child.Identifier + domain + child.Domain,
                                        isMember,
                                        DateTimeOffset.Now.AddMilliseconds(
                                            Convert.ToInt64(Config.MemoryCacheExpireTime)));
                                }

                                if (isMember)
                                {
                                    if (categories.Contains(new WorkflowCategoryDto(gruppe, GroupContext)))
                                        break;
                                    
                                    categories.Add(new WorkflowCategoryDto(gruppe, GroupContext));
                                }

                                break;
                        }
                        
                        // Once this category is in the list, the remaining children of the group
                        // need no check.
                        if (categories.Contains(new WorkflowCategoryDto(gruppe, GroupContext)))
                            break;
                    }
                }

                return categories;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetCategoriesForUser()", ex);
                // Rethrowing with a bare throw keeps the original stack trace after logging.
                throw;
            }
        }
#endif
        
        public async Task<List<WorkflowInfoElementDto>> GetInfoElementsForCategoryByUser(int categId,
            int userId, string userName, string domain, bool isAdmin)
        {
            try
            {
                // This cache lives only for this call and is not shared through
                // FlowsterMemoryCache. It uses the same key layout as the category lookup.
                var membershipCache = new Dictionary<string, bool>();

                await GetAllGroupsAsync(false);

                var elements = new List<WorkflowInfoElementDto>();
                
                foreach (var element in _flowsterContext.InfoElement.AsNoTracking()
                    .Include(x => x.InfoElementRights).ThenInclude(x => x.GroupChild)
                    .Include(x => x.InfoElementRights).ThenInclude(x => x.Group)
                    .Include(x => x.InfoElementRights).Where(x =>
                    x.CategoryId == categId)
                    .Select(x => new WorkflowInfoElementDto(x)))
                {
                    // Admins get every element of the category without any look at its rights.
                    if (isAdmin && !elements.Contains(element))
                    {
                        elements.Add(element);
                        continue;
                    }
                    
                    // This is set once the element is granted. It ends the child, group and rights
                    // loops, so no further membership lookups run for this element.
                    var breakIdea = false;

                    foreach (var right in element.InfoElementRights)
                    {
                        // A right names either a single group child, checked directly, or a whole
                        // group, whose children are expanded below. GroupChild is used when both
                        // are set.
                        if (right.GroupChild != null)
                        {
                            var groupChild = new GroupChildDto(right.GroupChild);

                            switch (groupChild.ChildType)
                            {
                                case GroupChildTypeEnum.User when userId == groupChild.Id:
                                case GroupChildTypeEnum.LocalUser when userId == groupChild.Id:
                                    if (elements.Contains(element))
                                        break;
                                    
                                    elements.Add(element);
                                    breakIdea = true;
                                    break;
                                
                                case GroupChildTypeEnum.Group:
                                    bool isMember;

                                    if (membershipCache.ContainsKey(userName + 
                                            groupChild.Identifier + domain + groupChild.Domain))
                                        isMember = membershipCache[userName + 
                                            groupChild.Identifier + domain + groupChild.Domain];
                                    else
                                    {
                                        isMember =
                                            await IsUserInGroup(userName, groupChild.Identifier, domain,
                                                true, groupChild.Domain);
                                        membershipCache.Add(userName +
                                            groupChild.Identifier + domain + groupChild.Domain, isMember);
                                    }

                                    if (isMember && !elements.Contains(element))
                                    {
                                        elements.Add(element);
                                        breakIdea = true;
                                    }

                                    break;
                                
                                case GroupChildTypeEnum.ExternalGroup:
                                    bool isLdapMember;

                                    if (membershipCache.ContainsKey(userName + 
                                            groupChild.Identifier + domain + groupChild.Domain))
                                        isLdapMember = membershipCache[userName + 
                                            groupChild.Identifier + domain + groupChild.Domain];
                                    else
                                    {
                                        isLdapMember = await
                                            IsUserInGroup(userName, groupChild.Identifier, domain,
                                                true, groupChild.Domain);
                                        membershipCache.Add(userName + 
                                            groupChild.Identifier + domain + groupChild.Domain, isLdapMember);
                                    }

                                    if (isLdapMember && !elements.Contains(element))
                                    {
                                        elements.Add(element);
                                        breakIdea = true;
                                    }

                                    break;
                            }
                        }
                        else if (right.Group != null)
                        {
                            // Group expansion can trigger membership lookups, so it is skipped
                            // once the element is already granted.
                            if (elements.Contains(element)) 
                                continue;
                            
                            var group = new GroupContainerDto(right.Group);
                            
                            var gruppe = await GetGroupById(group.Id, true);

                            foreach (var child in gruppe.Children)
                            {
                                // The list is replaced before each CheckGroupsChildren call so it
                                // starts empty for every child.
                                _items = new List<GroupChildDto>();
                                
                                // These are the children of a child of the granting group, so
                                // membership is checked one level below the group itself.
                                var childs = CheckGroupsChildren(child);

                                foreach (var groupChild in childs)
                                {
                                    switch (groupChild.ChildType)
                                    {
                                        case GroupChildTypeEnum.User when userId == groupChild.Id:
                                        case GroupChildTypeEnum.LocalUser when userId == groupChild.Id:
                                            if (elements.Contains(element))
                                                break;
                                            
                                            elements.Add(element);
                                            breakIdea = true;
                                            break;
                                        
                                        case GroupChildTypeEnum.Group:
                                            bool isMember;

                                            if (membershipCache.ContainsKey(userName + 
                                                    groupChild.Identifier + domain + groupChild.Domain))
                                                isMember = membershipCache[userName + 
                                                    groupChild.Identifier + domain + groupChild.Domain];
                                            else
                                            {
                                                isMember = await IsUserInGroup(userName, groupChild.Identifier, domain,
                                                    true, groupChild.Domain);
                                                membershipCache.Add(userName + 
                                                    groupChild.Identifier + domain + groupChild.Domain, isMember);
                                            }

                                            if (isMember && !elements.Contains(element))
                                            {
                                                elements.Add(element);
                                                breakIdea = true;
                                            }

                                            break;
                                        
                                        case GroupChildTypeEnum.ExternalGroup:
                                            bool isLdapMember;

                                            if (membershipCache.ContainsKey(userName + 
                                                    groupChild.Identifier + domain + groupChild.Domain))
                                                isLdapMember = membershipCache[userName + 
                                                    groupChild.Identifier + domain + groupChild.Domain];
                                            else
                                            {
                                                isLdapMember = await IsUserInGroup(userName, groupChild.Identifier, domain,
                                                    true, groupChild.Domain);
                                                membershipCache.Add(userName + 
                                                    groupChild.Identifier + domain + groupChild.Domain, isLdapMember);
                                            }

                                            if (isLdapMember && !elements.Contains(element))
                                            {
                                                elements.Add(element);
                                                breakIdea = true;
                                            }

                                            break;
                                    }

                                    if (breakIdea)
                                        break;
                                }

                                if (breakIdea)
                                    break;
                            }
                        }

                        if (breakIdea)
                            break;
                    }
                }
                
                // A null id means the user has no language set, and the elements are returned
                // untranslated.
                var timestampId = await GetUserLanguageId();

                if (timestampId != null)
                    elements  = await TranslateInfoElementsDto(elements, (int)timestampId);

                return elements;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetInfoElementsForCategoryByUser()", ex);
                throw;
            }
        }
    }
}

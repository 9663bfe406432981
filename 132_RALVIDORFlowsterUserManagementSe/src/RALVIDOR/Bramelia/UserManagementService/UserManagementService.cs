/*
 * Answers user, group, domain and language questions against the tenant database held in
 * _flowsterContext, with Microsoft Graph used for one external-user check. Most methods run one
 * Entity Framework query, and on any exception they log it through _loggingService under a label
 * string and rethrow it. GetUserSessionConfiguration decides whether the session feature is
 * visible to a user. For the selected-users setting it walks security group trees through
 * GetAllRecursiveChildrenFromSecurityGroup and checks directory membership with IsUserInGroup.
 * AddDomainNew can swap _flowsterContext for another tenant's context, and later calls on the same
 * instance use that context.
 */
#region using

using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using Graph = Microsoft.Graph;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Net.Http.Headers;
using System.Security.Principal;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.UserLanguageDtos;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
#endregion

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        #region Local Methods

        /// <summary>
        /// Compares names case-insensitively by lowercasing both sides. When groupId is given, that
        /// group is left out, so a group keeping its own name is not a clash. Example: with group
        /// "Sales" (id 4), ("sales", 4) gives false and ("sales", null) gives true.
        /// </summary>
        public async Task<bool> CheckGroupNameExistsAsync(string groupname, int? groupId)
        {
            try
            {
                if (groupId.HasValue)
                {
                    return await _flowsterContext.Group.AnyAsync(g => g.Name.ToLower().Equals(groupname.ToLower()) && g.Id != groupId.Value);
                }
                else
                {
                    return await _flowsterContext.Group.AnyAsync(g => g.Name.ToLower().Equals(groupname.ToLower()));
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CheckGroupNameExistsAsync()", ex);

                throw ex;
            }
        }

        /// <summary>
        /// Returns true (visible) unless the portal whose IdServicePortal equals clientId has
        /// SessionOptions switched on and a HideSessionFeature option exists; only then does the
        /// option value narrow the result.
        /// </summary>
        public async Task<bool> GetUserSessionConfiguration(UserVM userVM, int clientId)
        {
            try
            {
                bool response = true;
                var selectedServicePortal = await _flowsterContext.ServicePortalFeature.FirstOrDefaultAsync(o => o.IdServicePortal == clientId);
                if (selectedServicePortal != null && selectedServicePortal.SessionOptions)
                {
                    // UsersGroups is loaded eagerly because the selected-users branch reads the
                    // option's listed users and groups.
                    var optionConfiguration = await _flowsterContext.OptionConfigurations.Include(o => o.UsersGroups).FirstOrDefaultAsync(o => o.ServicePortalFeatureId == selectedServicePortal.Id && o.OptionName == OptionConfigurationName.HideSessionFeature);
                    if (optionConfiguration != null)
                    {
                        // Any OptionValue outside the named cases falls to default and keeps the
                        // result true.
                        switch ((OptionHideSessionValue)optionConfiguration.OptionValue)
                        {
                            case OptionHideSessionValue.NoneSelected:
                                break;
                            case OptionHideSessionValue.VisibleForAdmins:
                                if (!userVM.IsAdmin)
                                {
                                    response = false;
                                }
                                break;
                            case OptionHideSessionValue.VisibleForSelectedUsers:
                                // Starts hidden and becomes visible only when a membership is
                                // found; if no GroupChild has the user's id, it stays false.
                                response = false;
                                var user = await _flowsterContext.GroupChild.FirstOrDefaultAsync(o => o.Id == userVM.UserID);
                                if (user != null)
                                {
                                    // Entries with a UserId give GroupChild ids, which may be
                                    // users or group entries; entries with a GroupId give security
                                    // group ids.
                                    var userAndADGroupIds = optionConfiguration.UsersGroups.Where(o => o.UserId.HasValue).Select(o => o.UserId.Value);
                                    var groupIds = optionConfiguration.UsersGroups.Where(o => o.GroupId.HasValue).Select(o => o.GroupId.Value);
                                    // FirstOrDefault over ints yields 0 when there is no match, so
                                    // 0 means the user is not listed directly. Example: listed
                                    // UserIds [12, 30] and user 30 give 30, so the user is visible
                                    // at once.
                                    var userInGroup = userAndADGroupIds.FirstOrDefault(o => o == user.Id);
                                    if (userInGroup == 0)
                                    {
                                        // Seeds the directory-group list with the group-type
                                        // entries listed directly in the option; nested ones are
                                        // added in the loop below.
                                        List<GroupChild> adGroups = await _flowsterContext.GroupChild.Where(o => (o.IdGroupChildType == (int)GroupChildTypeEnum.Group || o.IdGroupChildType == (int)GroupChildTypeEnum.Group) && userAndADGroupIds.Contains(o.Id)).ToListAsync();
                                        // Collects the GroupChild ids mapped to the selected
                                        // security groups and to all their descendant groups.
                                        List<int> securityGroupsChildrenIds = await GetAllRecursiveChildrenFromSecurityGroup(groupIds.ToList(), new List<int>());
                                        foreach (var groupChild in await _flowsterContext.GroupChild.Where(o => securityGroupsChildrenIds.Contains(o.Id)).ToListAsync())
                                        {
                                            // A direct member ends the search as visible;
                                            // group-type members are kept for the directory
                                            // membership check that follows.
                                            if (groupChild.Id == userVM.UserID)
                                            {
                                                response = true;
                                                break;
                                            }
                                            else
                                            {
                                                if (groupChild.IdGroupChildType == (int)GroupChildTypeEnum.Group || groupChild.IdGroupChildType == (int)GroupChildTypeEnum.Group)
                                                {
                                                    adGroups.Add(groupChild);
                                                }
                                            }
                                        }
                                        // Asks the directory whether the user, by identifier and
                                        // domain, belongs to each collected group; the first hit
                                        // makes the feature visible.
                                        foreach (var groupChild in adGroups)
                                        {
                                            if (await IsUserInGroup(user.Identifier, groupChild.Identifier, user.Domain, true, groupChild.Domain))
                                            {
                                                response = true;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        response = true;
                                    }
                                }
                                break;
                            case OptionHideSessionValue.Hidden:
                                // Hidden applies to everyone, admins included.
                                response = false;
                                break;
                            default:
                                break;
                        }
                    }
                }
                return response;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("UserManagementService.GetUserSessionConfiguration()", ex);

                throw ex;
            }
        }

        /// <summary>
        /// Walks the group tree one level per call. Each call appends the GroupChild ids mapped to
        /// the given groups into partialResult, which is the same list it returns. It then finds
        /// groups whose ParentId is among the given ids and recurses until a level has no child
        /// groups. Example: group 1 (child group 2) maps GroupChild 10 and group 2 maps 11; ([1],
        /// []) adds 10, recurses with [2], adds 11, finds no children and returns [10, 11]. Ids are
        /// appended without removing repeats.
        /// </summary>
        public async Task<List<int>> GetAllRecursiveChildrenFromSecurityGroup(List<int> securityGroupIds, List<int> partialResult)
        {
            List<int> ids = partialResult;
            var result = await _flowsterContext.Group.AsNoTracking().Include(o => o.GroupChildMapping).Where(o => securityGroupIds.Contains(o.Id)).SelectMany(o => o.GroupChildMapping.Select(oo => oo.IdGroupChild)).ToListAsync();
            ids.AddRange(result);
            List<int> newSecurityGroupIds = await _flowsterContext.Group.AsNoTracking().Where(o => securityGroupIds.Contains(o.ParentId.Value)).Select(o => o.Id).ToListAsync();

            if (newSecurityGroupIds.Count == 0)
            {
                return partialResult;
            }

            return await GetAllRecursiveChildrenFromSecurityGroup(newSecurityGroupIds, partialResult);
        }

        /// <summary>
        /// Finds the group by case-insensitive name, then reports whether any group names it as
        /// ParentId.
        /// </summary>
        public async Task<bool> CheckIfHasChildrenAsync(string groupname)
        {
            try
            {
                DAL.DtoLibrary.Database.Group group = await _flowsterContext.Group.FirstOrDefaultAsync(g => g.Name.ToLower().Equals(groupname.ToLower()));

                return await _flowsterContext.Group.AnyAsync(o => o.ParentId == group.Id);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CheckIfHasChildrenAsync()", ex);

                throw ex;
            }
        }

        /// <summary>
        /// Projects to Id, so when no GroupChild has this ExternalId the result is 0 rather than
        /// null.
        /// </summary>
        public async Task<int> GetExternalGroupChildIdAsync(string userName)
        {
            try
            {
                return await _flowsterContext.GroupChild
                    .Where(g => g.ExternalId == userName)
                    .Select(g => g.Id)
                    .FirstOrDefaultAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CheckIfHasChildrenAsync()", ex);

                throw ex;
            }
        }

        /// <summary>
        /// Passes the external id and Graph access token on to IsAdminInGroups.
        /// </summary>
        public async Task<bool> IsExternalUserAdminInGroupAsync(string externalId, string accessToken)
        {
            try
            {
                return await IsAdminInGroups(externalId: externalId, accessToken: accessToken);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("IsExternalUserAdminInGroupAsync()", ex);

                throw ex;
            }
        }

        public async Task<AdDomainDto> GetDomainAsync(int id)
        {
            try
            {
                // Wraps the AdDomains row with this id in an AdDomainDto, passing false as the
                // constructor's second argument.
                return new AdDomainDto(await _flowsterContext.AdDomains.FirstOrDefaultAsync(d => d.Id == id), false);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetDomainAsync()", ex);

                throw ex;
            }
        }

        /// <summary>
        /// Takes the Graph token from the "ExternalToken" request header and returns false when the
        /// token or externalId is empty. It then scans the groups from GetAllGroupsAsync(true) for
        /// the first group that has a GroupChildDto child with a matching Identifier. The result is
        /// whether that child's Id equals the id resolved by GetGroupChildIdForIdentifier. If no
        /// group holds such a child, the result is false.
        /// </summary>
        public async Task<bool> IsExternalUserInGroup(string externalId, string identifier)
        {
            // When the header is absent, FirstOrDefault yields a default pair whose empty Value
            // fails the check below.
            var accessToken = _contextAccessor.HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "ExternalToken").Value;
            if (!string.IsNullOrEmpty(externalId) && !string.IsNullOrEmpty(accessToken))
            {
                int groupChildId = await GetGroupChildIdForIdentifier(identifier);
                // The delegate provider sets the bearer token on every request this client sends.
                Graph.GraphServiceClient graphClient = new Graph.GraphServiceClient(new Graph.DelegateAuthenticationProvider(async (request) =>
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                    await Task.FromResult((object)null);
                }));

                var me = await graphClient.Me.Request().GetAsync();

                // GetMemberGroups(true) asks Graph for security-enabled groups only.
                var memberGroups = (await graphClient.Me.GetMemberGroups(true).Request().PostAsync()).Select(g => g);
                foreach (var group in await GetAllGroupsAsync(true))
                {
                    var rr = group.Children.FirstOrDefault(g => g is GroupChildDto gc && gc.Identifier == identifier);
                    if (rr != null)
                    {
                        // Only the first group containing the identifier decides the result; later
                        // groups are not looked at.
                        if (rr.Id == groupChildId)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A positive tenantId looks up the tenant's database through the master context's tenant
        /// mapping. It then replaces _flowsterContext, so this insert and any later call on this
        /// instance go to that tenant. Returns the id of an existing domain whose Name equals the
        /// FQDN, otherwise the id of a new row.
        /// </summary>
        public async Task<int> AddDomainNew(AdDomainDto domain, int tenantId = 0)
        {
            try
            {
                if (tenantId > 0)
                {
                    var mapping = await _flowsterMasterContext.MappingTenantDatabase.FirstOrDefaultAsync(m => m.IdTenant == tenantId);
                    var db = await _flowsterMasterContext.Database.FirstOrDefaultAsync(d => d.Id == mapping.IdDatabase);

                    _flowsterContext = new FlowsterContext(db);
                }


                AdDomains result = await _flowsterContext.AdDomains.FirstOrDefaultAsync(d => d.Name.Equals(domain.FQDN));
                if (result == null)
                {
                    // The password is stored AES-encrypted with a key obtained from Globals, never
                    // as given.
                    AdDomains domainToAdd = new AdDomains()
                    {
                        Name = domain.FQDN,
                        Ldap = domain.LDAP,
                        Username = domain.Username,
                        Password = Encrypt.WithAES(domain.Password, Globals.GetString(Globals.lsb)),
                        IsMachineDomain = domain.IsMachineDomain,
                        UseSsl = domain.UseSSL,
                        ShortName = domain.ShortName,
                        SiteName = domain.SiteName,
                        SearchScope = domain.SearchScope,

                    };
                    await _flowsterContext.AdDomains.AddAsync(domainToAdd);
                    await _flowsterContext.SaveChangesAsync();
                    // The database-generated Id is filled in on the entity by SaveChangesAsync
                    // above.
                    return domainToAdd.Id;
                }

                return result.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AddDomainNew()", ex);

                throw ex;
            }
        }

        /// <summary>
        /// Uses the language saved for the GroupChildId and falls back to the language marked
        /// IsDefault.
        /// </summary>
        public async Task<LanguageDto> GetUserLanguage(UserLanguageDto model)
        {
            try
            {
                var language = await _flowsterContext.UserLanguages
                    .Include(o => o.Language)
                    .FirstOrDefaultAsync(o => o.GroupChildId == model.GroupChildId);

                if(language == null)
                {
                    return new LanguageDto(await _flowsterContext.Languages
                        .FirstOrDefaultAsync(o => o.IsDefault == true));
                }
                else
                {
                    return new LanguageDto(language.Language);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetUserLanguage()", ex);

                throw ex;
            }
        }

        /// <summary>
        /// Returns false, changing nothing, when no language has the requested ShortName. Otherwise
        /// it updates or creates the user's UserLanguage row. It also re-translates the user's
        /// cached category list into the new language. Both changes are written by the single
        /// SaveChangesAsync.
        /// </summary>
        public async Task<bool> SetUserLanguage(UserLanguageDto model)
        {
            try
            {
                var language = await _flowsterContext.Languages.FirstOrDefaultAsync(o => o.ShortName == model.Language.ShortName);
                if (language != null)
                {
                    var userLanguage = await _flowsterContext.UserLanguages
                        .FirstOrDefaultAsync(o => o.GroupChildId == model.GroupChildId);

                    if (userLanguage != null)
                    {
                        // The row is tracked, so the change is written by the save below.
                        userLanguage.LanguageId = language.Id;
                    }
                    else
                    {
                        var userLanguageNew = new UserLanguage
                        {
                            GroupChildId = model.GroupChildId,
                            LanguageId = language.Id
                        };
                        await _flowsterContext.AddAsync(userLanguageNew);
                    }

                    // The cache row is keyed by UserId, which holds the same GroupChildId.
                    var cache = await _flowsterContext.CachedChecks.FirstOrDefaultAsync(o => o.UserId == model.GroupChildId);
                    if (cache != null)
                    {
                        // CachedCats holds the serialized category list as bytes; it is
                        // deserialized, translated to the new language id and serialized back into
                        // the same row.
                        var deserializedCat = Helpers.Serialization.DeserializeObject<List<WorkflowCategoryDto>>(cache.CachedCats);
                        deserializedCat = await TranslateCategoriesDto(deserializedCat, language.Id);
                        byte[] cachedCatCopy = Serialization.SerializeObject<List<WorkflowCategoryDto>>(deserializedCat);
                        cache.CachedCats = cachedCatCopy;
                    }

                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("SetUserLanguage()", ex);

                throw ex;
            }
        }
        #endregion
    }
}

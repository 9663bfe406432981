/*
 * Manages permission-to-category mappings, resolves user and group names against directory
 * services and stored group children, and maintains user records and runtime-group mappings for
 * security groups. Name lookups first return the account unchanged for the azure, custom, google
 * and openid domains. Otherwise they check stored group children, load the domain's LDAP
 * connection settings, and query the directory through DirectorySearcher or the
 * GetDirectoryEntries helper, using filters built by CreateFilter. Permission checks walk group
 * trees recursively, descending into containers and asking IsUserInGroup about nested groups.
 * Methods share the EF context _flowsterContext and the logging service, and most log an exception
 * before rethrowing it.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using System;
using System.Collections.Generic;
using System.Linq;
using System.DirectoryServices;
using RALVIDOR.Flowster.SettingService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using System.Threading.Tasks;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService
    {
        #region Categories
        /// <summary>
        /// Adds one PermissionCategoryMapping per category id and returns true after saving. If
        /// idCategories is empty, it returns false and writes nothing.
        /// </summary>
        public async Task<bool> AddMappingDisplayNamesPermission(int idPermission, int[] idCategories, int[] idDisplayNames)
        {
            try
            {
                if ( idCategories.Any() )
                {
                    // With display names given, each category's mapping keeps only the ids that
                    // belong to that category. For example, with categories [1,2] and display
                    // names [10,11], where 10 is in category 1 and 11 in category 3, category 1
                    // stores "10" and category 2 stores an empty string.
                    if( idDisplayNames.Any())
                    {
                        _flowsterContext.PermissionCategoryMapping.AddRange(
                        idCategories.Select(x => new PermissionCategoryMapping()
                        {
                            IdPermission = idPermission,
                            IdCategory = x,
                            DisplayNames = string.Join(",", _flowsterContext.WfDisplayName.AsNoTracking().Where(dn => idDisplayNames.Contains(dn.Id) && dn.IdCategory == x).Select(d => d.Id).ToArray()),
                        }));
                        await _flowsterContext.SaveChangesAsync();
                        return true;
                    }
                    else
                    {
                        // With no display names, the mappings are added with DisplayNames left
                        // unset.
                        _flowsterContext.PermissionCategoryMapping.AddRange(
                        idCategories.Select(x => new PermissionCategoryMapping()
                        {
                            IdPermission = idPermission,
                            IdCategory = x,
                        }));
                        await _flowsterContext.SaveChangesAsync();
                        return true;
                    }
                    
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetMappedCategoriesForPermission()", e);
                throw e;
            }
            return false;
        }

        /// <summary>
        /// Collects the ids of all non-deleted descendants of catID, depth first, without catID
        /// itself. Direct children come first, then each child's descendants are appended in turn.
        /// </summary>
        private async Task<List<int>> GetCatChildrenIds(int catID)
        {
            try
            {
                var cats = new List<int>();
                // `IsDeleted != true` also keeps rows whose IsDeleted is null, so only rows
                // explicitly flagged are skipped.
                var children = await _flowsterContext.Category.AsNoTracking().Where(c => c.ParentId == catID && c.IsDeleted != true).Select(x => x.Id).ToListAsync();
                cats.AddRange(children);

                foreach (var x in children)
                {
                    cats.AddRange(await GetCatChildrenIds(x));
                }

                return cats;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetCatChildrenIds()", e);
                throw e;
            }

        }

        #endregion

        #region LDAP / DirectoryEntry


        /// <summary>
        /// Returns true as soon as any child of the listed groups, at any depth, matches the
        /// account. It returns false only after every child of every group has been checked.
        /// </summary>
        private async Task<bool> ParsePermissionRecursive(string samAccount, string domain, List<int> idGroup)
        {
            try
            {
                foreach (var id in idGroup)
                {
                    var wfGroup = await GetGroupById(id, true);
                    foreach (GroupUserBaseDto i in wfGroup.Children)
                    {
                        // The check compares exact runtime types, so a child counts only when it
                        // is exactly GroupChildDto or GroupContainerDto.
                        if (i.GetType() == typeof(GroupChildDto))
                        {
                            if ((i as GroupChildDto).ChildType == GroupChildTypeEnum.Group)
                            {
                                var x = i as GroupChildDto;
                                // Directory groups are not expanded here; IsUserInGroup decides
                                // membership using the child's own domain.
                                if (await IsUserInGroup(samAccount, x.Identifier, domain, true, x.Domain))
                                {
                                    return true;
                                }
                            } 
                            else if ((i as GroupChildDto).ChildType == GroupChildTypeEnum.User)
                            {
                                var x = i as GroupChildDto;
                                // Direct user entries match when both the identifier and the
                                // domain are equal, ignoring case.
                                if (x.Identifier.ToLower().Equals(samAccount.ToLower()) && x.Domain.ToLower().Equals(domain.ToLower()))
                                    return true;
                            }
                            else if ((i as GroupChildDto).ChildType == GroupChildTypeEnum.ExternalUser)
                            {
                                var x = i as GroupChildDto;
                                if (x.Identifier.ToLower().Equals(samAccount.ToLower()) && x.Domain.ToLower().Equals(domain.ToLower()))
                                    return true;
                            } 
                            else if ((i as GroupChildDto).ChildType == GroupChildTypeEnum.ExternalGroup)
                            {
                                var gc = i as GroupChildDto;
                                // External groups follow the same membership test as Group
                                // children: a miss moves on to the next child, and a hit returns
                                // true.
                                if (!await IsUserInGroup(samAccount, gc.Identifier, domain, true, gc.Domain))
                                    continue;
                                return true;
                            }
                        }
                        else if (i.GetType() == typeof(GroupContainerDto))
                        {
                            // A container is parsed as if it were a top-level group, by passing
                            // its Id back into this method.
                            var recursiveParse = await ParsePermissionRecursive(samAccount, domain, new List<int>() { i.Id });
                            if (recursiveParse)
                                return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("ParsePermissionRecursive()", e);
                throw e;
            }
        }


        /// <summary>
        /// Returns one directory property of a user account, or the account itself where no
        /// directory lookup applies.
        /// </summary>
        public async Task<string> GetAdditionalAccountInfo(string propertyName, string sAmAccount, string domain)
        {
            try
            {
                // For these identity domains, the account string is returned as is, whatever
                // propertyName asks for.
                if (domain.ToLower() == "azure")
                {
                    return sAmAccount;
                }
                else if (domain.ToLower() == "custom")
                {
                    return sAmAccount;
                }
                else if (domain.ToLower() == "google" || domain.ToLower() == "openid")
                {
                    return sAmAccount;
                }

                // A stored child flagged as external answers from the database. Only "displayName"
                // returns DisplayName; any other property name returns the Identifier.
                var externalData = await _flowsterContext.GroupChild.AsNoTracking().FirstOrDefaultAsync(x => x.Identifier.ToLower() == sAmAccount.ToLower());

                if (externalData != null && externalData.IsExternalUser == true)
                {
                    if (propertyName == "displayName")
                        return externalData.DisplayName;
                    else
                        return externalData.Identifier;
                }

                // A null result means no LDAP settings exist for the domain, so the method returns
                // null.
                var value = await _settingManagement.GetLDAPValue(domain);

                if (value == null)
                {
                    return null;
                }

                // The stored password is decrypted before connecting, and an empty password stays
                // empty.
                value.Password = string.IsNullOrEmpty(value.Password) ? "" : Decrypt.WithAES(value.Password, Globals.GetString(Globals.lsb));

                if (value.IsMachineDomain == true)
                {
                    return sAmAccount;
                }

                // The using blocks dispose the directory entry and the searcher when the lookup
                // ends.
                using (var rootEntry = _ldapConnectionService.GetDirectoryEntry(value.LDAP, value.Username, value.Password).Result)
                using (var searcher = new DirectorySearcher(rootEntry))
                {
                    if (sAmAccount.Contains("@"))
                    {
                        searcher.Filter = "(userPrincipalName=" + EscapeLdapFilterValue(sAmAccount) + ")";
                    }
                    else
                    {
                        searcher.Filter = "(sAMAccountName=" + EscapeLdapFilterValue(sAmAccount) + ")";
                    }

                    var result = searcher.FindOne();
                    string property = "";
                    if (result != null)
                    {
                        try
                        {
                            // If reading the requested property throws, for instance because its
                            // Value is null, the entry's "name" property is returned instead.
                            property = result.GetDirectoryEntry().Properties[propertyName].Value.ToString();
                        }
                        catch
                        {
                            property = result.GetDirectoryEntry().Properties["name"].Value.ToString();
                        }

                        return property;
                    }
                    // No matching account gives null.
                    return null;
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetAdditionalAccountInfo()", e);
                throw e;
            }
        }
        /// <summary>
        /// Looks up a group by account name and returns the requested property, falling back to
        /// "name".
        /// </summary>
        public async Task<string> GetAdditionalGroupInfo(string propertyName, string sAmAccount, string domain)
        {
            try
            {
                var value = await _settingManagement.GetLDAPValue(domain);

                if (value == null)
                {
                    return null;
                }

                value.Password = string.IsNullOrEmpty(value.Password) ? "" : Decrypt.WithAES(value.Password, Globals.GetString(Globals.lsb));

                if (value.IsMachineDomain == true)
                {
                    return sAmAccount;
                }

                var rootEntry = _ldapConnectionService.GetDirectoryEntry(value.LDAP, value.Username, value.Password).Result;
                // The filter limits results to group objects with the given account name.
                var searcher = new DirectorySearcher(rootEntry)
                {
                    Filter = "(&(ObjectCategory=group)(sAmAccountName=" + EscapeLdapFilterValue(sAmAccount) + "))"
                };

                // Unlike the account lookup, there is no null check on result. When no group
                // matches, the fallback read also throws, so the exception is logged and rethrown
                // instead of null being returned.
                var result = searcher.FindOne();
                string property = "";
                try
                {
                    property = result.GetDirectoryEntry().Properties[propertyName].Value.ToString();
                }
                catch
                {
                    property = result.GetDirectoryEntry().Properties["name"].Value.ToString();
                }
                return property;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetAdditionalGroupInfo()", e);
                throw e;
            }
        }

        /// <summary>
        /// Returns the display name of the first directory group that CreateFilter's substring
        /// match finds, or null when nothing matches.
        /// </summary>
        public async Task<string> GetGroupDisplayName(string sAmAccount, string domain)
        {
            try
            {
                // This settings read only decides the early returns. The connection values used
                // below come from the separate GetLDAPValue call.
                var value = await _settingManagement.GetLDAPValue(domain);

                if (value == null)
                {
                    return null;
                }
                else if (value.IsMachineDomain == true)
                {
                    return sAmAccount;
                }

                var values = await GetLDAPValue(domain);
                DirectoryEntryVM directoryEntry = new DirectoryEntryVM();
                directoryEntry.Path = values.LDAP;
                directoryEntry.Username = values.Username;
                directoryEntry.UseSSL = values.UseSSL;
                directoryEntry.Password = values.Password;
                // CreateFilter wraps the account in wildcards, so a name like "sales" also matches
                // "sales-eu". Only the first result is used.
                var filter = CreateFilter(true, (int)GroupChildTypeEnum.Group, "sAmAccountName", sAmAccount);
                directoryEntry.Filter = filter;

                var entries = await GetDirectoryEntries(directoryEntry.Path, directoryEntry.Username, directoryEntry.Password, directoryEntry.Filter, directoryEntry.UseSSL);

                return entries.Select(a => a.DisplayName).FirstOrDefault();
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetAdditionalGroupInfo()", e);
                throw e;
            }
        }



        /// <summary>
        /// Refreshes DisplayName on every stored User and Group child, then saves once.
        /// </summary>
        public async Task<bool> UpdateGroupChildNames()
        {
            try
            {
                // The rows are loaded with tracking, so assigning DisplayName is enough for
                // SaveChangesAsync to persist it.
                var groupsExternal = _flowsterContext.GroupChild.Where(x => x.IdGroupChildType == (int)GroupChildTypeEnum.User).ToList();
                var groupsAD = _flowsterContext.GroupChild.Where(x => x.IdGroupChildType == (int)GroupChildTypeEnum.Group).ToList();

                foreach (var item in groupsExternal)
                {
                    try
                    {
                        // Users are resolved through GetDisplayName with the child's Username as
                        // the value. For non-machine domains, that method returns "display name
                        // not found" instead of throwing, and that text is then stored.
                        item.DisplayName = await GetDisplayName(item.Identifier, item.Domain, item.Username, (int)AdSearchTypeEnum.User, "sAMAccountName");
                    }
                    catch
                    {
                        // A failed lookup leaves that child's current name unchanged and moves on
                        // to the next.
                        continue;
                    }
                }

                foreach (var item in groupsAD)
                {
                    try
                    {
                        // Groups are resolved through the LDAP group lookup, whose exceptions are
                        // caught here per item.
                        item.DisplayName = await GetAdditionalGroupInfo("displayName", item.Identifier, item.Domain);
                    }
                    catch
                    {
                        continue;
                    }
                }

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("UpdateGroupChildNames()", e);
                throw e;
            }
        }
        /// <summary>
        /// Builds an LDAP filter string from an object-type clause and an optional attribute match.
        /// </summary>
        private string CreateFilter(bool isSearch, int searchType, string attribute, string value)
        {
            string innerFilter = "";
            string formattedFilter = "";

            switch (searchType) // testeaza daca e user, group sau both
            {
                case 1:
                    {
                        innerFilter += "(&(objectClass=user)(!(objectClass=computer)))";
                        break;
                    }
                case 2:
                    {
                        innerFilter += "(&(objectClass=group)(!(objectClass=computer)))";
                        break;
                    }
                case 3:
                    {
                        innerFilter += "(&(objectClass=user)(!(objectClass=computer)))(&(objectClass=group)(!(objectClass=computer)))";
                        break;
                    }
            }

            // Outside search mode, organizational units and containers are also included, but only
            // when a type clause was set.
            if (!isSearch && !string.IsNullOrEmpty(innerFilter))
                innerFilter += "(objectClass=organizationalunit)(objectClass=container)";

            // Any type clause from cases 1 to 3 holds more than one "(", so it is wrapped in an
            // OR. For searchType 2, the inner part becomes
            // "(|(&(objectClass=group)(!(objectClass=computer))))". Any other searchType leaves it
            // empty and unwrapped.
            if (innerFilter.Split('(').Length > 2)
            {
                innerFilter = innerFilter.Insert(0, "(|");
                innerFilter += ")";
            }

            string outerFilter = string.Empty;
            

            if (!string.IsNullOrEmpty(value))
            {
                // The value is passed through EscapeLdapFilterValue and matched as a substring.
                // For attribute "sAmAccountName" and value "abc", this gives
                // "(sAmAccountName=*abc*)".
                outerFilter = string.Format("({0}=*{1}*)", attribute, EscapeLdapFilterValue(value));
                // For distinguishedName, every asterisk is removed, so the match becomes exact.
                if ("distinguishedName" == attribute)
                    outerFilter = outerFilter.Replace("*", "");
            }

            if (string.IsNullOrEmpty(outerFilter))
            {
                if (innerFilter == "(objectClass = organizationalunit)(objectClass = container)")
                    formattedFilter = string.Empty;
                else
                    formattedFilter = innerFilter;
            }
            else
            {
                // The type clause and attribute match are ANDed. With the searchType 2 example
                // above, the result is
                // "(&(|(&(objectClass=group)(!(objectClass=computer))))(sAmAccountName=*abc*))".
                formattedFilter = string.Format("(&{0}{1})", innerFilter, outerFilter);
            }

            return formattedFilter;
        }

        /// <summary>
        /// Returns the first directory display name found for an account, or the account itself for
        /// domains without a directory.
        /// </summary>
        public async Task<string> GetDisplayName(string sAmAccount, string domain, string value, int searchType, string attribute)
        {
            if (domain.ToLower() == "azure")
            {
                return sAmAccount;
            }
            else if (domain.ToLower() == "custom")
            {
                return sAmAccount;
            }
            else if (domain.ToLower() == "google" || domain.ToLower() == "openid")
            {
                return sAmAccount;
            }
            else if (domain.ToLower() == "machine")
            {
                // For the machine domain, the AD entry whose FQDN is "MACHINE" supplies the path.
                // The value argument goes into the filter slot and searchType into the username
                // slot of GetDirectoryEntries, while password and SSL keep their defaults.
                var ad = (await GetADDomains(true)).FirstOrDefault(x => x.FQDN == "MACHINE");
                DirectoryEntryVM directoryEntry = new DirectoryEntryVM();

                directoryEntry.Path = ad.LDAP;
                directoryEntry.Filter = value;
                directoryEntry.Username = searchType.ToString();

                var entries = await GetDirectoryEntries(directoryEntry.Path, directoryEntry.Username, directoryEntry.Password, directoryEntry.Filter, directoryEntry.UseSSL);

                return entries.Select(a => a.DisplayName).FirstOrDefault();
            }

            // Only this part is guarded. Any failure here yields the fixed text "display name not
            // found", and no results yield null.
            try
            {
                var values = await GetLDAPValue(domain);
                DirectoryEntryVM directoryEntry = new DirectoryEntryVM();

                directoryEntry.Path = values.LDAP;
                directoryEntry.Username = values.Username;
                directoryEntry.UseSSL = values.UseSSL;
                directoryEntry.Password = values.Password;

                var filter = CreateFilter(true, searchType, attribute, sAmAccount);

                directoryEntry.Filter = filter;

                var entries = await GetDirectoryEntries(directoryEntry.Path, directoryEntry.Username, directoryEntry.Password, directoryEntry.Filter, directoryEntry.UseSSL);

                return entries.Select(a => a.DisplayName).FirstOrDefault();
            }
            catch
            {
                return "display name not found";
            }
        }


        #endregion


        /// <summary>
        /// Resolves a user id from a name. A name with a backslash goes to CreateUser; a name
        /// without one is looked up among stored children. It returns -1 when neither gives an id.
        /// </summary>
        public async Task<int> CreateOrGetUser(string fullUsername)
        {
            try
            {
                if (fullUsername.Contains("\\"))
                {
                    // For "CORP\jdoe", the domain is "CORP" and the identifier is "jdoe". With
                    // extra segments, such as "A\B\c", only the first and last parts are used.
                    var splitted = fullUsername.Split('\\');
                    var groupChild = new GroupChildDto()
                    {
                        Identifier = splitted.Last(),
                        DisplayName = await GetAdditionalAccountInfo("displayName", splitted.Last(), splitted.First()),
                        ChildType = GroupChildTypeEnum.User,
                        Domain = splitted.First()
                    };

                    return await CreateUser(groupChild, 0);
                }
                else
                {
                    // Without a domain prefix, an existing child with exactly this identifier
                    // supplies the id.
                    var externalUser = _flowsterContext.GroupChild.FirstOrDefault(x => x.Identifier == fullUsername);
                    if (externalUser != null)
                        return externalUser.Id;
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException("CreateOrGetUser", e);
                throw e;
            }

            return -1;
        }

        /// <summary>
        /// A null groupChild returns -1. Otherwise the given tenant id is passed to CreateUser
        /// along with the child.
        /// </summary>
        public async Task<int> CreateOrGetExternalUserAsync(GroupChildDto groupChild, int tenantId = 0)
        {
            try
            {
                if (groupChild != null)
                {
                    return await CreateUser(groupChild, tenantId);
                }
             }
        
            catch (Exception e)
            {
                await _loggingService.LogException("CreateOrGetExternalUserAsync", e);
                throw e;
            }

            return -1;
        }

        /// <summary>
        /// Returns (id, name) pairs of the runtime groups mapped to the security group, or an empty
        /// list when none are mapped.
        /// </summary>
        public async Task<List<KeyValuePair<int, string>>> GetRuntimeGroupsAssignedToGroup(int securityGroupId)
        {
            try
            {
                // RuntimeGroup is included so that its Id and GroupName are loaded before the
                // in-memory projection.
                return (await _flowsterContext.RuntimeGroupSecurityGroupMapping.Include(a => a.RuntimeGroup).Where(r => r.IdSecurityGroup == securityGroupId).ToListAsync()).Select(a => new KeyValuePair<int, string>(a.RuntimeGroup.Id, a.RuntimeGroup.GroupName)).ToList();
            }
            catch (Exception e)
            {
                await _loggingService.LogException("EditExecutionGroupsForSecurityGroup", e);
                throw e;
            }
        }

        /// <summary>
        /// Replaces all runtime-group mappings of a security group with the given list.
        /// </summary>
        public async Task<bool> EditExecutionGroupsForSecurityGroup(int securityGroupId, List<RuntimeGroupDto> newAssignedGroups)
        {
            try
            {
                // The existing mappings are removed and committed before any new ones are added.
                var removeEntries = _flowsterContext.RuntimeGroupSecurityGroupMapping.Where(r => r.IdSecurityGroup == securityGroupId);
                _flowsterContext.RuntimeGroupSecurityGroupMapping.RemoveRange(removeEntries);
                await _flowsterContext.SaveChangesAsync();

                // Each new mapping is saved on its own, and duplicates in the list are not
                // skipped. An exception part-way leaves the removals and any earlier additions
                // committed.
                foreach (var item in newAssignedGroups)
                {
                    var metadataEntry = new RuntimeGroupSecurityGroupMapping();
                    metadataEntry.IdSecurityGroup = securityGroupId;
                    metadataEntry.IdRuntimeGroup = item.Id;

                    _flowsterContext.RuntimeGroupSecurityGroupMapping.Add(metadataEntry);
                    await _flowsterContext.SaveChangesAsync();
                }
                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("EditExecutionGroupsForSecurityGroup", e);
                throw e;
            }
        }
    }
}

/*
 * Resolves which language a caller should see, lists the tenant's languages, sets one as the
 * tenant default, and overwrites text fields of workflow entities in place with stored
 * translations. The user's id comes from request headers through GetGroupChildIdForExternalUser or
 * GetGroupChildIdForUser. If no user-specific row exists, the language flagged IsDefault is used.
 * The Translate methods form a chain: Category, WfDisplayName, WfVersion, WfTimestamp, then
 * parameter groups. goDown recurses into child collections and goUp into the single parent. Each
 * hop passes only one direction flag, so a walk never turns back. Every method logs any exception
 * and rethrows it.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using DirectoryEntry = System.DirectoryServices.DirectoryEntry;
using AuthenticationTypes = System.DirectoryServices.AuthenticationTypes;
using Microsoft.Extensions.Configuration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.UserLanguageDtos;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using Microsoft.Extensions.Primitives;
using System.Net.Http.Headers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        /// <summary>
        /// Get User Language ID First from
        /// Tanant External info.
        /// If not determine default tenant Language
        /// </summary>
        /// <returns></returns>
        public async Task<int?> GetUserLanguageId()
        {
            try
            {
                //Working scenarios
                //1. External Tenant user, no impersonation
                //2. active directory user. Returns username with domain as header
                //3. user with user name and password. Returns username with domain as header, and encrypted user password in post request
                // 4. local user, returns username with domain info, no password encrypted

                //1 scenario - External tenant user
                var _domain = _contextAccessor.HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "Domain").Value;
                // A missing header yields a default pair whose Value is an empty StringValues.
                // That value converts to a null string, so the IsNullOrEmpty checks below treat
                // absent and blank headers alike.
                var _username = _contextAccessor.HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "UserName").Value;
                var _externalId = _contextAccessor.HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "ExternalId").Value;
                var _externalToken = _contextAccessor.HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "ExternalToken").Value;

                // -1 marks "no user resolved" and makes the method skip the per-user lookup below.
                var userId = -1;
                string _password = "";
                try
                {
                    // The UserName header is decrypted with AES, using a key taken from Globals.
                    // The result, not the raw header, is what identifies a domain user below.
                    _password = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(_username, Globals.GetString(Globals.lsb));
                }
                catch (Exception)
                {
                    // If decryption throws, the header is taken as a plain user name. This lets
                    // callers that send an unencrypted name still resolve.
                    _password = _username;
                }

                

                // External identity wins. Both ExternalId and ExternalToken must be non-empty,
                // otherwise the domain path is tried. The token itself is only checked for
                // presence here.
                if (!string.IsNullOrEmpty(_externalId) && !string.IsNullOrEmpty(_externalToken))
                {
                    var u = await GetGroupChildIdForExternalUser(_externalId);
                    userId = u;
                }
                else if(!string.IsNullOrEmpty(_password) && !string.IsNullOrEmpty(_domain))
                {
                    // Runs only when no external pair was sent and both the resolved name and
                    // Domain header are present. Otherwise userId stays -1.
                    var u = await GetGroupChildIdForUser(_password, _domain, null);
                    userId = u;
                }

                if(userId != -1)
                {
                    // The read is no-tracking, and Language is loaded with the row. The first
                    // UserLanguages row for the group child decides. A user without a row falls
                    // through to the tenant default.
                    var user = await _flowsterContext.UserLanguages.AsNoTracking().Include(o => o.Language).FirstOrDefaultAsync(o => o.GroupChildId == userId);

                    if(user != null)
                    {
                        return user.LanguageId;
                    }
                }

                //last resource. get tenant default language

                var defaultLanguage = await _flowsterContext.Languages.AsNoTracking().FirstOrDefaultAsync(o => o.IsDefault == true);

                // If no language is flagged IsDefault, defaultLanguage is null and reading Id
                // throws. The catch below then logs it and rethrows.
                return defaultLanguage.Id;

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetUserLanguageId()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Get User Language ID by User Id
        /// If not determine default tenant Language
        /// </summary>
        /// <returns></returns>
        public async Task<int?> GetUserLanguageIdByUserId(int userId)
        {
            try
            {
                // Same fallback as GetUserLanguageId, but the id comes from the caller instead of
                // headers. Passing -1 goes straight to the tenant default. Unlike that method,
                // these queries are tracked by the context.
                if (userId != -1)
                {
                    var user = await _flowsterContext.UserLanguages.Include(o => o.Language).FirstOrDefaultAsync(o => o.GroupChildId == userId);

                    if (user != null)
                    {
                        return user.LanguageId;
                    }
                }

                //last resource. get tenant default language

                var defaultLanguage = await _flowsterContext.Languages.FirstOrDefaultAsync(o => o.IsDefault == true);

                return defaultLanguage.Id;

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetUserLanguageIdByUserId()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// The whole Languages table is loaded first and then mapped in memory. Each entity becomes
        /// one LanguageDto, in the order the database returns them.
        /// </summary>
        public async Task<List<LanguageDto>> GetAllLanguages()
        {
            try
            {
                return (await _flowsterContext.Languages.ToListAsync()).Select(o => new LanguageDto(o)).ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetAllLanguages()", ex);
                throw ex;
            }
        }

        public async Task<bool> SetDefaultTenantLanguage(UserLanguageDto model)
        {
            try
            {
                // All languages are loaded and tracked so their IsDefault flags can be rewritten
                // in one SaveChangesAsync call.
                var languages = await _flowsterContext.Languages.ToListAsync();

                //flush default info
                languages.ForEach(o => o.IsDefault = false);

                // A null model or model.Language throws here and is logged and rethrown. Example:
                // ids 1, 2 and 3 with 1 as default, and model id 3. Language 1 is cleared, 3 is
                // set, and both changes are saved together.
                var l = languages.FirstOrDefault(o => o.Id == model.Language.Id);

                if(l != null)
                {
                    l.IsDefault = true;

                    await _flowsterContext.SaveChangesAsync();

                    return true;
                }

                // An unknown id returns false without calling SaveChangesAsync. In that case the
                // cleared flags are not written by this call.
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("SetDefaultTenantLanguage()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Mutates and returns the same list. Only goDown is read here. Category is the top of the
        /// chain, so an upward walk that reaches it stops.
        /// </summary>
        public async Task<List<Category>> TranslateCategories(List<Category> objs, int userLanguageId, bool goUp = false, bool goDown = false)
        {
            try
            {
                foreach (var obj in objs)
                {
                    // One query per category, no-tracking, holding only rows for this category in
                    // the requested language. A category with no rows keeps its text.
                    var trans = await _flowsterContext.CategoryTranslations.AsNoTracking()
                        .Where(o => o.CategoryId == obj.Id && o.LanguageId == userLanguageId).ToListAsync();

                    if (trans.Count() > 0)
                    {
                        // If several rows share a field type, the first one returned wins. Fields
                        // without a row keep their current value.
                        var title = trans.Where(o => o.TranslationFieldType == TranslationFieldTypes.Name).FirstOrDefault();
                        if (title != null)
                        {
                            obj.Name = title.TranslationValue;
                        }

                        var description = trans.Where(o => o.TranslationFieldType == TranslationFieldTypes.Description).FirstOrDefault();
                        if (description != null)
                        {
                            obj.Description = description.TranslationValue;
                        }
                    }

                    // Child display names are translated with goUp false. This stops the recursion
                    // from climbing back to this category.
                    if (goDown)
                    {
                        if(obj.WfDisplayName != null)
                        {
                            if(obj.WfDisplayName.Count() > 0)
                            {
                                obj.WfDisplayName = await TranslateDisplayNames(obj.WfDisplayName.ToList(), userLanguageId, false, true);
                            }
                        }
                    }
                }



                return objs;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("TranslateCategories()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Replaces DisplayName from the DisplayName-typed translation. It can then recurse down
        /// into versions or up into the parent category.
        /// </summary>
        public async Task<List<WfDisplayName>> TranslateDisplayNames(List<WfDisplayName> objs, int userLanguageId, bool goUp = false, bool goDown = false)
        {
            try
            {
                foreach (var obj in objs)
                {
                    var trans = await _flowsterContext.WfDisplayNameTranslations.AsNoTracking()
                        .Where(o => o.WfDisplayNameId == obj.Id && o.LanguageId == userLanguageId).ToListAsync();

                    if (trans.Count() > 0)
                    {
                        var title = trans.Where(o => o.TranslationFieldType == TranslationFieldTypes.DisplayName).FirstOrDefault();
                        if (title != null)
                        {
                            obj.DisplayName = title.TranslationValue;
                        }
                    }

                    // The child list is materialised with ToList and the translated list is
                    // assigned back to WfVersion. An empty collection is left untouched.
                    if (goDown)
                    {
                        if(obj.WfVersion != null)
                        {
                            if(obj.WfVersion.Count() > 0)
                            {
                                obj.WfVersion = await TranslateVersions(obj.WfVersion.ToList(), userLanguageId, false, true);
                            }
                        }
                    }

                    if (goUp)
                    {
                        if(obj.Category != null)
                        {
                            // The parent is wrapped in a one-item list so the list-based method
                            // can be reused. FirstOrDefault unwraps it. goDown false keeps
                            // TranslateCategories from descending again.
                            obj.Category = (await TranslateCategories(new List<Category>() { obj.Category }, userLanguageId, true, false)).FirstOrDefault();
                        }
                    }
                }

                return objs;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("TranslateDisplayNames()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Versions have no translation lookup of their own here. The method only forwards the walk
        /// to timestamps below or the display name above.
        /// </summary>
        public async Task<List<WfVersion>> TranslateVersions(List<WfVersion> objs, int userLanguageId, bool goUp = false, bool goDown = false)
        {
            try
            {
                foreach (var obj in objs)
                {
                    if (goDown)
                    {
                        if(obj.WfTimestamp != null)
                        {
                            if(obj.WfTimestamp.Count() > 0)
                            {
                                obj.WfTimestamp = await TranslateTimestamps(obj.WfTimestamp.ToList(), userLanguageId, false, true);
                            }
                        }
                    }

                    // Climbing passes goUp true and goDown false. For example, from
                    // TranslateTimestamps(goUp) the walk goes version, then display name, then
                    // category, and stops.
                    if (goUp)
                    {
                        if(obj.WfDisplayName != null)
                        {
                            obj.WfDisplayName = (await TranslateDisplayNames(new List<WfDisplayName>() { obj.WfDisplayName }, userLanguageId, true, false)).FirstOrDefault();
                        }
                    }
                }

                return objs;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("TranslateVersions()", ex);
                throw ex;
            }
        }

        public async Task<List<WfTimestamp>> TranslateTimestamps(List<WfTimestamp> objs, int userLanguageId, bool goUp = false, bool goDown = false)
        {
            try
            {
                foreach (var obj in objs)
                {
                    // The same per-object query pattern as categories, against
                    // WfTimestampTranslations. Only the Description field is taken from the
                    // results.
                    var trans = await _flowsterContext.WfTimestampTranslations.AsNoTracking()
                        .Where(o => o.WfTimestampId == obj.Id && o.LanguageId == userLanguageId).ToListAsync();

                    if (trans.Count() > 0)
                    {
                        var description = trans.Where(o => o.TranslationFieldType == TranslationFieldTypes.Description).FirstOrDefault();
                        if (description != null)
                        {
                            obj.Description = description.TranslationValue;
                        }
                    }

                    if (goDown)
                    {
                        if(obj.WfParameterGroup != null)
                        {
                            if(obj.WfParameterGroup.Count() > 0)
                            {
                                // This continues the downward walk into parameter groups, with
                                // goUp false.
                                obj.WfParameterGroup = await TranslateParameterGroups(obj.WfParameterGroup.ToList(), userLanguageId, false, true);
                            }
                        }
                    }

                    if (goUp)
                    {
                        if(obj.WfVersion != null)
                        {
                            // Re-translates the parent version and, through it, its display name
                            // and category. A null parent is skipped.
                            obj.WfVersion = (await TranslateVersions(new List<WfVersion>() { obj.WfVersion }, userLanguageId, true, false)).FirstOrDefault();
                        }
                    }
                }

                return objs;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("TranslateTimestamps()", ex);
                throw ex;
            }
        }
    }
}

/*
 * Returns the default workflow timestamps of a category that a given user may access, translated
 * into the user's language when one is found. One of three LINQ queries is chosen from
 * loadAllProps and the value of categId. Unless the caller passes a list, the user's directory
 * groups are fetched first. Each resulting timestamp is then kept if the user is an admin, matches
 * a direct member by id, belongs to a member group, or is found among the descendants of the
 * timestamp's groups. Group membership answers are cached in a dictionary that lives only for this
 * call, so repeated groups are resolved once. Any exception is logged and rethrown.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        #region getUserInformation
        /// <summary>
        ///  reads the default timestamps of a category that the user has access to
        /// </summary>
        /// <returns>accessible timestamps, translated into the user's language</returns>
        public async Task<List<WorkflowTimestampDto>> GetTimestampsForCategAsync2(int categId, int userId, string userName, string domain, bool loadAllProps = false, bool isAdmin = false, List<string> groupsByUser = null)
        {
            // Declared outside the try block so the filtered and translated list can be returned
            // after it.
            List<WorkflowTimestampDto> timestamps;
            try
            {
                // reset cache
                Dictionary<string, bool> groupByUserInGroup = new Dictionary<string, bool>() { };
                // Results are collected here in query order; the Contains checks below keep each
                // timestamp at most once.
                timestamps = new List<WorkflowTimestampDto>();
                // The query is only built in the branches below and is not run until the foreach
                // enumerates it.
                IQueryable<WorkflowTimestampDto> query;

                // loadAllProps is tested first, so with loadAllProps true a categId of -10 filters
                // on Category.Id == -10 rather than taking the all-categories branch.
                if (loadAllProps == true)
                {
                    // The Include chains eager-load checkout, version, display name, category,
                    // users, groups and role mapping, so the DTO constructor can read those
                    // navigation properties.
                    query = (from wt in this._flowsterContext.WfTimestamp.Include(wt => wt.WfCheckout).ThenInclude(wc => wc.GroupChild)
                                  .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName).ThenInclude(wdn => wdn.Category).Include(wt => wt.WfUser).ThenInclude(wu => wu.GroupChild).Include(wt => wt.WfGroup).ThenInclude(wg => wg.Group).Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role)
                                  where wt.WfVersion.WfDisplayName.Category.Id == categId && wt.IsDefault == true
                                  select new WorkflowTimestampDto(wt, true, true, false, false));
                }
                else if (categId == -10)
                {
                    // load all categories, without snippets
                    query = (from wt in this._flowsterContext.WfTimestamp.Include(wt => wt.WfCheckout).ThenInclude(wc => wc.GroupChild)
                                  .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName).ThenInclude(wdn => wdn.Category).Include(wt => wt.WfUser).ThenInclude(wu => wu.GroupChild).Include(wt => wt.WfGroup).ThenInclude(wg => wg.Group).Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role)
                                  where wt.IsDefault == true && wt.IsSnippet == false
                                  select new WorkflowTimestampDto(wt));
                }
                else
                {
                    // Default case: only the default timestamps of the one category, with snippets
                    // included because there is no IsSnippet filter here.
                    query = (from wt in this._flowsterContext.WfTimestamp.Include(wt => wt.WfCheckout).ThenInclude(wc => wc.GroupChild)
                                  .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName).ThenInclude(wdn => wdn.Category).Include(wt => wt.WfUser).ThenInclude(wu => wu.GroupChild).Include(wt => wt.WfGroup).ThenInclude(wg => wg.Group).Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role)
                                  where wt.WfVersion.WfDisplayName.Category.Id == categId && wt.IsDefault == true
                                  select new WorkflowTimestampDto(wt));
                }

                // The directory group list is looked up only when the caller gave none and the
                // domain is not "custom", "azure" or "google". For those three domains
                // groupsByUser stays null, and each group check falls back to IsUserInGroup.
                if (groupsByUser == null && domain != "custom" && domain != "azure" && domain != "google")
                {
                    // If this returns null or an empty list, the group checks below also fall back
                    // to IsUserInGroup, one call per distinct group.
                    groupsByUser = await GetADGroupsByUsername(userName, domain);
                }
                // Lowercases every entry, so "CORP\Sales" becomes "corp\sales". Most membership
                // tests also compare case-insensitively, but the nested ExternalGroup test uses
                // the default comparer and depends on this step.
                if (groupsByUser != null && groupsByUser.Count > 0) groupsByUser = groupsByUser.ConvertAll(d => d.ToLower());

                // Enumerating the IQueryable runs the database query here.
                foreach (var item in query)
                {
                    // An admin gets every timestamp not already in the list, and the membership
                    // checks are skipped.
                    if (isAdmin == true && !timestamps.Contains(item))
                    {
                        timestamps.Add(item);
                        continue;
                    }

                    // check if user is a direct member of the timestamp
                    foreach (var member in item.Users)
                    {
                        // LocalUser and User members both match when their Id equals userId. The
                        // member is cast to GroupUserBaseDto to read that Id.
                        if (member.ChildType == GroupChildTypeEnum.LocalUser && userId == ((GroupUserBaseDto)member).Id)
                        {
                            if (!timestamps.Contains(item))
                            {
                                timestamps.Add(item);
                                // The break stops scanning members only once the item is added; if
                                // it was already present, the loop goes on.
                                break;
                            }
                        }
                        else if (member.ChildType == GroupChildTypeEnum.User && userId == ((GroupUserBaseDto)member).Id)
                        {
                            if (!timestamps.Contains(item))
                            {
                                timestamps.Add(item);
                                break;
                            }
                        }
                        else if (member.ChildType == GroupChildTypeEnum.Group)
                        {
                            // Membership in a member group is decided in order: first from the
                            // per-call cache, then from groupsByUser, and last from IsUserInGroup.
                            bool isInGroup = false;
                            // The cache key joins the user name, group identifier, user domain and
                            // group domain with no separator. For example, user "u1", group
                            // "Sales", domain "corp" and group domain "CORP" give
                            // "u1SalescorpCORP".
                            if (groupByUserInGroup.ContainsKey(userName + $"{member.Identifier}" + domain + $"{member.Domain}")) isInGroup = groupByUserInGroup[userName + $"{member.Identifier}" + domain + $"{member.Domain}"];
                            else
                            {
                                bool boolbool = false;
                                Console.WriteLine(DateTime.Now.ToString() + "groupByUser contains [item] " + member.Identifier + "?");
                                // The candidate is built as "domain\identifier" and lowercased.
                                // For example, Domain "CORP" and Identifier "Sales" give
                                // "corp\sales", which is then looked up case-insensitively.
                                if (groupsByUser != null && groupsByUser.Count > 0 && groupsByUser.Contains((member.Domain + @"\" + member.Identifier).ToLower(), StringComparer.OrdinalIgnoreCase))
                                {
                                    boolbool = true;
                                    Console.WriteLine(DateTime.Now.ToString() + "groupByUser contains [item] " + member.Identifier + " - true");
                                }
                                else if (groupsByUser != null && groupsByUser.Count > 0 && !groupsByUser.Contains((member.Domain + @"\" + member.Identifier).ToLower(), StringComparer.OrdinalIgnoreCase))
                                {
                                    boolbool = false;
                                    Console.WriteLine(DateTime.Now.ToString() + "groupByUser contains [item] " + member.Identifier + " - false");
                                }
                                else boolbool = await IsUserInGroup(userName, member.Identifier, domain, true, member.Domain);

                                // The ContainsKey check above guarantees the key is new, so Add
                                // cannot throw here. Later members and timestamps naming the same
                                // group reuse this result.
                                groupByUserInGroup.Add(userName + $"{member.Identifier}" + domain + $"{member.Domain}", boolbool);
                                isInGroup = boolbool;
                            }
                            // The timestamp is only added when membership is true; a false result
                            // moves on to the next member.
                            if (isInGroup == true && !timestamps.Contains(item))
                            {
                                timestamps.Add(item);
                                break;
                            }
                        }
                        else if (member.ChildType == GroupChildTypeEnum.ExternalGroup)
                        {
                            // ExternalGroup members are resolved the same way as Group members,
                            // using the same cache, group list and fallback.
                            bool isInGroup = false;
                            if (groupByUserInGroup.ContainsKey(userName + $"{member.Identifier}" + domain + $"{member.Domain}")) isInGroup = groupByUserInGroup[userName + $"{member.Identifier}" + domain + $"{member.Domain}"];
                            else
                            {
                                bool boolbool = false;
                                Console.WriteLine(DateTime.Now.ToString() + "groupByUser contains [item] " + member.Identifier + "?");
                                if (groupsByUser != null && groupsByUser.Count > 0 && groupsByUser.Contains((member.Domain + @"\" + member.Identifier).ToLower(), StringComparer.OrdinalIgnoreCase))
                                {
                                    boolbool = true;
                                    Console.WriteLine(DateTime.Now.ToString() + "groupByUser contains [item] " + member.Identifier + " - true");
                                }
                                else if (groupsByUser != null && groupsByUser.Count > 0 && !groupsByUser.Contains((member.Domain + @"\" + member.Identifier).ToLower(), StringComparer.OrdinalIgnoreCase))
                                {
                                    boolbool = false;
                                    Console.WriteLine(DateTime.Now.ToString() + "groupByUser contains [item] " + member.Identifier + " - false");
                                }
                                else boolbool = await IsUserInGroup(userName, member.Identifier, domain, true, member.Domain);

                                groupByUserInGroup.Add(userName + $"{member.Identifier}" + domain + $"{member.Domain}", boolbool);
                                isInGroup = boolbool;
                            }
                            if (isInGroup == true && !timestamps.Contains(item))
                            {
                                timestamps.Add(item);
                                break;
                            }
                        }
                    }

                    // found lets the three nested loops below stop together once a match adds the
                    // item.
                    bool found = false;
                    // Items already added by admin rights or direct membership skip the more
                    // expensive group expansion.
                    if (timestamps.Contains(item)) continue;

                    // check if user is in one of the timestamp's groups
                    foreach (GroupContainerDto child in item.Groups)
                    {
                        // Each group attached to the timestamp is loaded again with GetGroupById.
                        // The result is cast to GroupUserBaseDto to reach its Children.
                        var group = await GetGroupById(((GroupUserBaseDto)child).Id, true);
                        foreach (var groupChild in ((GroupUserBaseDto)group).Children)
                        {
                            // The instance field _items is reset to a new empty list before each
                            // CheckGroupsChildren call. Because it belongs to the service
                            // instance, concurrent calls on the same instance would share it.
                            _items = new List<GroupChildDto>();
                            // Each descendant returned for this group child is tested with the
                            // same rules used for direct members.
                            foreach (var subChild in CheckGroupsChildren(groupChild))
                            {
                                if (subChild.ChildType == GroupChildTypeEnum.LocalUser && userId == ((GroupUserBaseDto)subChild).Id)
                                {
                                    if (!timestamps.Contains(item))
                                    {
                                        timestamps.Add(item);
                                        found = true;
                                        // This break leaves the descendant loop. found then ends
                                        // the group-child loop and the group loop too.
                                        break;
                                    }
                                }
                                else if (subChild.ChildType == GroupChildTypeEnum.User && userId == ((GroupUserBaseDto)subChild).Id)
                                {
                                    if (!timestamps.Contains(item))
                                    {
                                        timestamps.Add(item);
                                        found = true;
                                        break;
                                    }
                                }
                                else if (subChild.ChildType == GroupChildTypeEnum.Group)
                                {
                                    // The nested Group and ExternalGroup checks share the cache
                                    // with the direct-member checks. A group already resolved
                                    // there costs no further lookup.
                                    bool isInGroup = false;
                                    if (groupByUserInGroup.ContainsKey(userName + $"{subChild.Identifier}" + domain + $"{subChild.Domain}")) isInGroup = groupByUserInGroup[userName + $"{subChild.Identifier}" + domain + $"{subChild.Domain}"];
                                    else
                                    {
                                        bool boolbool = false;
                                        Console.WriteLine(DateTime.Now.ToString() + "groupByUser contains [found] " + subChild.Identifier + "?");
                                        if (groupsByUser != null && groupsByUser.Count > 0 && groupsByUser.Contains((subChild.Domain + @"\" + subChild.Identifier).ToLower(), StringComparer.OrdinalIgnoreCase))
                                        {
                                            boolbool = true;
                                            Console.WriteLine(DateTime.Now.ToString() + "groupByUser contains [found] " + subChild.Identifier + " - true");
                                        }
                                        else if (groupsByUser != null && groupsByUser.Count > 0 && !groupsByUser.Contains((subChild.Domain + @"\" + subChild.Identifier).ToLower(), StringComparer.OrdinalIgnoreCase))
                                        {
                                            boolbool = false;
                                            Console.WriteLine(DateTime.Now.ToString() + "groupByUser contains [found] " + subChild.Identifier + " - false");
                                        }
                                        else boolbool = await IsUserInGroup(userName, subChild.Identifier, domain, true, subChild.Domain);

                                        groupByUserInGroup.Add(userName + $"{subChild.Identifier}" + domain + $"{subChild.Domain}", boolbool);
                                        isInGroup = boolbool;
                                    }
                                    if (isInGroup == true && !timestamps.Contains(item))
                                    {
                                        timestamps.Add(item);
                                        found = true;
                                        break;
                                    }
                                }
                                else if (subChild.ChildType == GroupChildTypeEnum.ExternalGroup)
                                {
                                    bool isInGroup = false;
                                    if (groupByUserInGroup.ContainsKey(userName + $"{subChild.Identifier}" + domain + $"{subChild.Domain}")) isInGroup = groupByUserInGroup[userName + $"{subChild.Identifier}" + domain + $"{subChild.Domain}"];
                                    else
                                    {
                                        bool boolbool = false;
                                        Console.WriteLine(DateTime.Now.ToString() + "groupByUser contains [found] " + subChild.Identifier + "?");
                                        // Unlike the other branches, this Contains uses the
                                        // default comparer. It still matches because both sides
                                        // have been lowercased.
                                        if (groupsByUser != null && groupsByUser.Count > 0 && groupsByUser.Contains((subChild.Domain + @"\" + subChild.Identifier).ToLower()))
                                        {
                                            boolbool = true;
                                            Console.WriteLine(DateTime.Now.ToString() + "groupByUser contains [found] " + subChild.Identifier + " - true");
                                        }
                                        else if (groupsByUser != null && groupsByUser.Count > 0 && !groupsByUser.Contains((subChild.Domain + @"\" + subChild.Identifier).ToLower()))
                                        {
                                            boolbool = false;
                                            Console.WriteLine(DateTime.Now.ToString() + "groupByUser contains [found] " + subChild.Identifier + " - false");
                                        }
                                        else boolbool = await IsUserInGroup(userName, subChild.Identifier, domain, true, subChild.Domain);

                                        // As above, the preceding ContainsKey check keeps this Add
                                        // from hitting a duplicate key.
                                        groupByUserInGroup.Add(userName + $"{subChild.Identifier}" + domain + $"{subChild.Domain}", boolbool);
                                        isInGroup = boolbool;
                                    }
                                    if (isInGroup == true && !timestamps.Contains(item))
                                    {
                                        timestamps.Add(item);
                                        found = true;
                                        break;
                                    }
                                }
                            }
                            // Propagates the match out of the group-child loop.
                            if (found) break;
                        }
                        // Propagates the match out of the timestamp-group loop, so the outer
                        // foreach moves to the next timestamp.
                        if (found) break;
                    }
                }

                // Translation happens only after filtering, so only the accessible timestamps are
                // translated. Without a language id, the list is returned untranslated.
                var languageId = await GetUserLanguageId();
                if (languageId.HasValue)
                {
                    // The translated list replaces the filtered one; the two boolean flags are
                    // passed to TranslateTimestampsDto unchanged.
                    timestamps = await TranslateTimestampsDto(timestamps, languageId.Value, true, false);
                }
            }
            catch (Exception exc)
            {
                // The method name is logged together with the exception before it propagates to
                // the caller.
                await _loggingService.LogException($"GetTimestampsForCategAsync2()", exc);
                throw exc;
            }
            // Returns the accessible timestamps in query order, each at most once. An empty list
            // is returned when nothing matched.
            return timestamps;
        }
        #endregion
    }
}

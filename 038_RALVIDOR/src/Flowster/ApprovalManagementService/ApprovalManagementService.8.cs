/*
 * Manages approval records, single-use email tokens and a user's inbox. StopApproval deletes an
 * approval detail together with its votes. GetEmailTokenAsync finds or creates a token for a user,
 * domain and approval, and GenerateEmailTokenAsync wraps it into an AES-encrypted JSON string;
 * IsEmailTokenValidAsync checks a token and UseEmailTokenAsync consumes it. GetAllInboxInformation
 * enriches the request and excludes designer-pending workflows. It then either sums per-category
 * counts or gathers, sorts and pages inbox entries. RoleCheck and MoreInputCheck decide whether
 * the requesting user may act on a role or on a workflow waiting for input.
 */
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using Newtonsoft.Json;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;


namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        public async Task<bool> StopApproval(int detailsId)
        {
            try
            {
                // Votes are eagerly loaded so they can be removed explicitly along with the
                // detail; an unknown id gives null and the method reports false without touching
                // the database.
                var details = await _flowsterContext.ApprovalDetail.Include(x => x.Vote).Where(apd => apd.Id == detailsId).FirstOrDefaultAsync();
                if (details == null)
                {
                    return false;
                }

                // Votes are removed before their parent detail, and both removals are persisted in
                // the single SaveChangesAsync call below.
                _flowsterContext.Vote.RemoveRange(details.Vote);
                _flowsterContext.ApprovalDetail.Remove(details);
                await _flowsterContext.SaveChangesAsync();
                return true;

            }
            catch (Exception e)
            {
                // Failures are logged under the method name and rethrown, so callers still see the
                // exception; the other public methods here follow the same pattern.
                await _loggingService.LogException("StopApproval", e);
                throw e;
            }
        }

        public async Task<string> GenerateEmailTokenAsync(EmailTokenVM emailToken)
        {
            // Reuses a still-valid token for the same user, domain and approval if one exists;
            // otherwise a new one is stored.
            EmailToken et = await GetEmailTokenAsync(emailToken.GroupChildIdentifier, emailToken.Domain, emailToken.ApprovalId, emailToken.ApprovalType, emailToken.ExpirationDate);
            emailToken.Token = et.Token;
            // The whole view model, including the token just copied in, is serialized to JSON and
            // AES-encrypted with a key obtained from Globals.
            var returnString = Encrypt.WithAES(JsonConvert.SerializeObject(emailToken), Globals.GetString(Globals.lsb));
            // An empty string signals failure: either encryption produced nothing or no token
            // value was available.
            if (!String.IsNullOrWhiteSpace(returnString) && !String.IsNullOrWhiteSpace(emailToken.Token))
            {
                return returnString;
            }
            return String.Empty;
        }

        public async Task<EmailToken> GetEmailTokenAsync(string groupChildIdentifier, string domain, int approvalId, int approvalType, DateTime expirationDate)
        {
            DateTime currentTime = DateTime.Now;
            try
            {
                // Only the first row matching all four keys is examined. If that row is used or
                // expired, a fresh row is added instead of updating it.
                EmailToken token = await _flowsterContext.EmailToken.FirstOrDefaultAsync(e => e.GroupChildIdentifier == groupChildIdentifier && e.Domain == domain && e.ApprovalId == approvalId && e.ApprovalType == approvalType);
                if (token != null)
                {
                    // A token is reused only when it is unused and its expiration lies strictly
                    // after the local current time.
                    if (!token.WasUsed && token.ExpirationDate > currentTime)
                    {
                        return token;
                    }
                }
                // The token value is a new GUID string, and the caller-supplied expiration date is
                // stored unchanged.
                var newToken = new EmailToken
                {
                    Token = Guid.NewGuid().ToString(),
                    GroupChildIdentifier = groupChildIdentifier,
                    Domain = domain,
                    ApprovalId = approvalId,
                    ApprovalType = approvalType,
                    ExpirationDate = expirationDate,
                    WasUsed = false
                };
                _flowsterContext.Add(newToken);
                await _flowsterContext.SaveChangesAsync();
                return newToken;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetEmailTokenAsync", e);
                throw e;
            }
        }

        public async Task<bool> IsEmailTokenValidAsync(string token)
        {
            DateTime currentDate = DateTime.Now;
            try
            {
                EmailToken emailToken = await _flowsterContext.EmailToken.FirstOrDefaultAsync(e => e.Token == token);
                if (emailToken != null)
                {
                    // Valid means the token exists, has not been consumed by UseEmailTokenAsync,
                    // and has not yet expired; every other case falls through to false.
                    if (!emailToken.WasUsed && emailToken.ExpirationDate > currentDate)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException("CheckEmailTokenAsync", e);
                throw e;
            }
            return false;
        }

        public async Task<bool> UseEmailTokenAsync(String token)
        {
            try
            {
                EmailToken emailToken = await _flowsterContext.EmailToken.FirstOrDefaultAsync(e => e.Token == token);
                if (emailToken != null)
                {
                    // Only the used flag is checked, not the expiration date, so a token can be
                    // consumed once; a second call or an unknown token returns false.
                    if (!emailToken.WasUsed)
                    {
                        emailToken.WasUsed = true;
                        await _flowsterContext.SaveChangesAsync();
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException("UseEmailTokenAsync", e);
                throw e;
            }
            return false;
        }

        public async Task<string> GetActivityApprovalDetailGuidAsync(int id)
        {
            try
            {
                // Projects just the workflow GUID; when no row has this id the result is null.
                var wfGuid = await _flowsterContext.ActivityApprovalDetail.Where(x => x.Id == id).Select(a => a.WfGuid).FirstOrDefaultAsync();
                return wfGuid;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"GetActivityApprovalDetailGuidAsync()", e);
                throw e;
            }

        }


        public async Task<InboxResponseModel> GetAllInboxInformation(InboxRequestModel model)
        {
            try
            {
                var response = new InboxResponseModel();
                response.Workflows = new List<InboxWorkflowModel>();
                response.TotalCount = 0;
                // The request is enriched with extra user information; a null result leaves the
                // response empty with a total of zero.
                model = await GetAdditionalInboxUserInfo(model);
                if (model != null)
                {
                    // Workflow GUIDs that are pending from the designer are handed to the
                    // per-category queries through the model so those workflows can be excluded.
                    List<string> excludedWfGuids = await _flowsterContext.PendingWorkflows.AsNoTracking().Where(p => p.FromDesigner == true).Select(x => x.WfGuid).ToListAsync();
                    model.ExcludedWfGuids = excludedWfGuids;

                    // Count-only requests skip building entries. Otherwise TotalCount is the size
                    // of the returned page, not of the whole inbox.
                    if (model.OnlyInboxCount.GetValueOrDefault(false))
                    {
                        var response2 = await GetInboxCount(model);
                        response.TotalCount = response2;
                    }
                    else
                    {
                        var response3 = await GetInboxInfo(model);
                        response.Workflows = response3;
                        response.TotalCount = response.Workflows.Count();
                    }
                }

                return response;

            }
            catch (Exception e)
            {
                await _loggingService.LogException($"GetAllInboxInformation()", e);
                throw e;
            }
        }

        private async Task<int> GetInboxCount(InboxRequestModel model)
        {

            int result = 0;
            // A delay of -1 milliseconds never completes, so the WhenAny below returns only once
            // the polling task ends.
            int time_out = -1;
            try
            {
                int approvalDetailsCount = -1;
                int moreInputCount = -1;
                int persistUntilCount = -1;
                int runningCount = -1;
                int persistedCount = -1;
                int waitingForEventCount = -1;



                // Each category count is fetched by blocking on its task in turn, so all six
                // values are set before the polling task starts.
                approvalDetailsCount = GetInboxActivityApprovalDetailsCount(model).Result;
                moreInputCount = GetInboxWaitingForMoreInputCount(model).Result;
                persistUntilCount = GetInboxPersistUntilCount(model).Result;
                waitingForEventCount = GetInboxWaitingForEventCount(model).Result;
                runningCount = GetInboxRunningCount(model).Result;

                // Persisted workflows are counted only on request; otherwise they contribute zero
                // to the sum.
                if (model.IncludePersistState.GetValueOrDefault(false))
                {
                    persistedCount = GetInboxPersistedCount(model).Result;
                }
                else
                {
                    persistedCount = 0;
                }

                int frequency = 25;

                var task = Task.Run(async () =>

                {
                    System.Console.WriteLine(runningCount);
                    // Polls every 25 ms while any count is still below its initial -1 marker; with
                    // all counts already resolved, the loop ends at once.
                    while ((approvalDetailsCount < 0)
                    || (moreInputCount < 0)
                    || (persistUntilCount < 0)
                    || (runningCount < 0)
                    || (persistedCount < 0)
                    || (waitingForEventCount < 0)
                    )
                    {
                        await Task.Delay(frequency);
                    }
                });


                if (task != await Task.WhenAny(task, Task.Delay(time_out)))
                    throw new TimeoutException();

                // The inbox total is the plain sum of the six category counts, for example 3
                // approvals + 1 more-input + 0 others = 4.
                result = approvalDetailsCount
                    + moreInputCount
                    + persistUntilCount
                    + runningCount
                    + persistedCount
                    + waitingForEventCount
                    ;

                System.Console.WriteLine(result);

            }

            catch (Exception e)
            {
                await _loggingService.LogException("GetInboxCount()", e);
                throw e;
            }

            return result;
        }


        private async Task<List<InboxWorkflowModel>> GetInboxInfo(InboxRequestModel model)
        {
            List<InboxWorkflowModel> response = new List<InboxWorkflowModel>();
            try
            {
                bool includePersisted = model.IncludePersistState.GetValueOrDefault(false);
                // Workflow logs are fetched and ordered once, then shared by every category query
                // below.
                List<WfLog> orderedLogs = await GetOrderedWfs(includePersisted, model);


                response.AddRange(await GetInboxActivityApprovalDetailsInfo(model, orderedLogs));


                response.AddRange(await GetInboxWaitingForMoreInputInfo(model, orderedLogs));
                response.AddRange(await GetInboxPersistUntilInfo(model, orderedLogs));
                response.AddRange(await GetInboxRunningInfo(model, orderedLogs));

                response.AddRange(await GetInboxWaitingForEventInfo(model, orderedLogs));


                if (includePersisted)
                {
                    response.AddRange(await GetInboxPersistedInfo(model, orderedLogs));
                }

                // The secondary sort by GUID gives entries with equal submission times a stable
                // order, which the paging below depends on.
                response  = response.OrderByDescending(o => o.SubmittedTime).ThenBy(o => o.Guid).ToList();

                // FindIndex returns -1 when LastGuidEntry is not found, and Skip with a negative
                // count keeps the whole list.
                var index = response.FindIndex(o => o.Guid == model.LastGuidEntry);

                // The entry matching LastGuidEntry itself is kept as the first item of the page.
                // For example, if it sits at index 10, items 10 onward remain.
                response = response.Skip(index).ToList();

                // The page is cut to model.Take items only when more are available.
                if (response.Count() > model.Take)
                {
                    response = response.Take(model.Take).ToList();
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetInboxInfo()", e);
                throw e;
            }
            return response;

        }

        public async Task<bool> RoleCheck(InboxRequestModel model, RALVIDOR.Flowster.DAL.DtoLibrary.Database.Role role, DateTime SubmittedAt)
        {
            try
            {
                if (role != null)
                {

                    // The user qualifies through a direct role assignment, through a role user
                    // entry that matches one of the user's group-child memberships, or through a
                    // role group that matches one of the user's groups.
                    var roleUsers = role.RoleUser.Where(o => o.IdGroupChild == model.UserId);
                    var roleUsersMember = role.RoleUser.Where(o => model.UserGroupIdsMember.Contains(o.IdGroupChild));
                    var roleGroupsMember = role.RoleGroup.Where(o => model.GroupIdsMember.Contains(o.IdGroup));

                    if (role.SequentialApproval.GetValueOrDefault(false))
                    {
                        // For sequential roles, only the approver whose OrderIndex matches the
                        // elapsed delay periods qualifies. For example, 5 days passed with a Delay
                        // of 2 gives 5 / 2 + 1 = 3.
                        int daysPassed = (DateTime.Now - SubmittedAt.ToLocalTime()).Days;
                        int delay = role.Delay.GetValueOrDefault(-1);
                        int neededOrderIndex = (daysPassed / delay) + 1;

                        roleUsers = roleUsers.Where(o => o.OrderIndex == neededOrderIndex);
                        roleUsersMember = roleUsersMember.Where(o => o.OrderIndex == neededOrderIndex);
                        roleGroupsMember = roleGroupsMember.Where(o => o.OrderIndex == neededOrderIndex);
                    }

                    // Any single match among the three filtered sets is enough to grant the role.
                    if (roleUsers.Count() > 0 || roleUsersMember.Count() > 0 || roleGroupsMember.Count() > 0)
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                // Any exception, including a division by a zero Delay, makes the check report
                // false instead of propagating.
                return false;
            }
            return false;

        }

        public async Task<bool> MoreInputCheck(InboxRequestModel model, SystemInstancesTable instance, WfLog log)
        {

            try
            {
                if (log != null)
                {
                    // Assigned users are encoded in the blocking bookmarks as a
                    // semicolon-separated list inside braces after the marker "_AssingedUser{".
                    if (instance.BlockingBookmarks.Contains("_AssingedUser{"))
                    {
                        // Takes the text after the last marker up to the first closing brace,
                        // splits it on semicolons, and compares names case-insensitively. For
                        // example, "_AssingedUser{alice;bob}" yields alice and bob.
                        if (instance.BlockingBookmarks.Split(new string[] { "_AssingedUser{" }, StringSplitOptions.None)
                            .Last().Split('}').First()
                            .Replace("{", "")
                            .Replace("}", "")
                            .Split(';')
                            .Where(x => !String.IsNullOrWhiteSpace(x))
                            .Any(x => x.ToLower() == model.Username.ToLower()))
                        {
                            return true;
                        }
                        else if (log.IdGroupChild == model.UserId)
                        {
                            return true;
                        }
                    }
                    else if (log.IdGroupChild == model.UserId)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors such as a null instance or username make the user not eligible rather
                // than failing the inbox query.
                return false;
            }
            return false;

        }
    }


}

/*
 * Records a user's vote on a pending activity approval, sends the approval-request emails for an
 * activity approval detail, and renders workflow parameter values as text lines for those emails.
 * VoteUserForApprovalFromActivity finds the approval detail by id or by workflow guid. It checks
 * the voter against either a role's members or an activity approval role's semicolon-separated
 * user list, stores an ActivityApprovalVote and writes an approval log. It then hands the outcome,
 * plus any resume values deserialized from a byte payload, to CheckActivityApprovedWorkflows.
 * SendApprovalActivityMails picks recipients either from the role or, when there is no role, from
 * GetUsersForApprovalWithValues, and builds each recipient's template with the parameter lines
 * from GetParameterListForMailForUser. Exceptions raised inside the try blocks are logged through
 * the logging service and not rethrown.
 */
#region usings

using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Role = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Role;
using VoteTypeEnum = RALVIDOR.Flowster.RestApi.Infrastructure.Enums.VoteTypeEnum;
#endregion

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Returns true once the vote is handled and the workflow check has run. Returns false when
        /// no pending detail matches, when the voter is refused, or when an exception is caught and
        /// logged. idGroupChild is the voter's user id, as the GetUserById calls show. value is
        /// only used when it is a byte array of serialized resume values.
        /// </summary>
        public async Task<bool> VoteUserForApprovalFromActivity(int idGroupChild, int idDetails, VoteTypeEnum vote, string comment, object value, string wfGuid = null)
        {
            try
            {
                // With no detail id but a workflow guid, the first detail of that guid still in
                // status "toBeApproved" is used; e.g. idDetails 0 plus a guid whose pending detail
                // is 17 continues as if 17 had been passed. Without a pending detail the method
                // returns false before anything is written.
                if (idDetails == 0 && !string.IsNullOrEmpty(wfGuid))
                {
                    var detailCpd = await _flowsterContext.ActivityApprovalDetail
                                .AsNoTracking()
                                .Where(x => x.Status == "toBeApproved")
                                .Where(x => x.WfGuid == wfGuid)
                                .FirstOrDefaultAsync();
                    if (detailCpd != null)
                    {
                        idDetails = detailCpd.Id;
                    }
                    else
                    {
                        return false;
                    }
                }

                var details = await GetActivityApprovalDetails(idDetails);

                // A missing detail and a refusal from CanVoteForApprovalActivity both end here, so
                // no vote row or log entry is created for a refused voter.
                if (details == null || !(await CanVoteForApprovalActivity(idGroupChild, details.Id)))
                {
                    // authenticated user can not approve this request
                    return false;
                }

                // IdRole is checked first, so it wins when both IdRole and IdActivityApprovalRole
                // are set. When neither is set, no vote is stored and execution still continues to
                // the workflow check at the end.
                if (details.IdRole.HasValue) // role based approval
                {
                    // RoleUser and RoleGroup are included so the entity passed to
                    // CreateApprovalRole carries its member collections; AsNoTracking keeps it out
                    // of the context's change tracker.
                    var dbrole = await _flowsterContext.Role
                    .Include(x => x.RoleUser)
                    .Include(x => x.RoleGroup)
                    .AsNoTracking()
                    .FirstOrDefaultAsync(x => x.Id == details.IdRole);
                    var role = await _approvalManagementService.CreateApprovalRole(dbrole);

                    if (role != null)
                    {

                        // A direct match on the voter's id is tried first; group membership is
                        // only examined when the voter is not listed directly.
                        if (role.UsersApproval.Any(uc => uc.Id == idGroupChild)) // user approval
                        {
                            // The vote is saved at once, before the log entry is written, so an
                            // exception while logging still leaves the stored vote in place. Voted
                            // holds the enum name and Timestamp is local time.
                            var approvalVoteDb = new ActivityApprovalVote
                            {
                                IdActivityApprovalDetail = details.Id,
                                IdGroupChild = idGroupChild,
                                Voted = vote.ToString(),
                                Timestamp = DateTime.Now
                            };
                            await _flowsterContext.ActivityApprovalVote.AddAsync(approvalVoteDb);
                            await _flowsterContext.SaveChangesAsync();

                            // The persisted approval workflow for this guid is read only for its
                            // ContinueExecution flag; when no workflow is found, the
                            // null-conditional makes that flag false.
                            var workflow =
                                 (await _approvalManagementService.GetSpecialPersistedWorkflows(null, null, WorkflowTypeEnum.Approval, details.WfGuid)).FirstOrDefault();

                            // A yes vote logs status approved with the approve flag true; every
                            // other vote value logs denied with false. SequentialApproval is
                            // compared with true, so a null value counts as not sequential.
                            if (vote == VoteTypeEnum.yes)
                            {
                                await _approvalManagementService.WriteApprovalLog(Guid.Parse(details.WfGuid),
                                role.Id, idGroupChild, details.Id, (int)ApprovalLogType.WfApprovalVote,
                                ApprovalDetailsStatusEnum.approved.ToString(), comment,
                                role.SequentialApproval == true, true,
                                details.DaysValid, workflow?.ContinueExecution == true);
                            }
                            else
                            {
                                await _approvalManagementService.WriteApprovalLog(Guid.Parse(details.WfGuid),
                                    role.Id, idGroupChild, details.Id, (int)ApprovalLogType.WfApprovalVote,
                                    ApprovalDetailsStatusEnum.denied.ToString(), comment,
                                    role.SequentialApproval == true, false,
                                    details.DaysValid, workflow?.ContinueExecution == true);
                            }
                        }

                        else if (role.UsersApproval.Any(x => x.ChildType == GroupChildTypeEnum.Group)) // ad approval
                        {
                            // Only the role's group entries are tried, and the first group that
                            // contains the voter ends the search. IsUserInGroup receives the
                            // voter's identifier and domain together with the group's identifier
                            // and domain.
                            var userCanVote = false;

                            foreach (var group in role.UsersApproval.Where(x => x.ChildType == GroupChildTypeEnum.Group))
                            {
                                var user = await _userManagementService.GetUserById(idGroupChild);
                                if (await _userManagementService.IsUserInGroup(user.Identifier, group.Identifier,
                                    user.Domain, true, @group.Domain))
                                {
                                    userCanVote = true;
                                    break;
                                }
                            }

                            // When no group contains the voter, no vote is stored and nothing is
                            // logged for it here.
                            if (userCanVote)
                            {
                                var approvalVoteDb = new ActivityApprovalVote
                                {
                                    IdActivityApprovalDetail = details.Id,
                                    IdGroupChild = idGroupChild,
                                    Voted = vote.ToString(),
                                    Timestamp = DateTime.Now
                                };
                                await _flowsterContext.ActivityApprovalVote.AddAsync(approvalVoteDb);
                                await _flowsterContext.SaveChangesAsync();

                                // As in the direct-user case, ContinueExecution comes from the
                                // persisted approval workflow and defaults to false when none
                                // exists.
                                var workflow = (await _approvalManagementService.GetSpecialPersistedWorkflows(null, null, WorkflowTypeEnum.Approval, details.WfGuid)).FirstOrDefault();
                                if (vote == VoteTypeEnum.yes)
                                {
                                    await _approvalManagementService.WriteApprovalLog(Guid.Parse(details.WfGuid),
                                        role.Id, idGroupChild, details.Id, (int)ApprovalLogType.WfApprovalVote,
                                        ApprovalDetailsStatusEnum.approved.ToString(), comment,
                                        role.SequentialApproval == true,
                                        true, details.DaysValid, workflow?.ContinueExecution == true);
                                }
                                else
                                {
                                    await _approvalManagementService.WriteApprovalLog(Guid.Parse(details.WfGuid),
                                        role.Id, idGroupChild, details.Id, (int)ApprovalLogType.WfApprovalVote,
                                        ApprovalDetailsStatusEnum.denied.ToString(), comment,
                                        role.SequentialApproval == true, false,
                                        details.DaysValid, workflow?.ContinueExecution == true);
                                }
                            }
                        }
                    }
                }

                else if (details.IdActivityApprovalRole != null)
                {
                    // An activity approval role holds its approvers as semicolon-separated strings
                    // in Users and EscalationUsers rather than as member rows.
                    var role = await _flowsterContext.ActivityApprovalRole.FirstOrDefaultAsync(x => x.Id == details.IdActivityApprovalRole);

                    if (role != null)
                    {
                        var user = await _userManagementService.GetUserById(idGroupChild);

                        // Only the voter's domain and identifier are lowercased; the list entries
                        // they are compared with below are used exactly as stored.
                        user.Domain = user.Domain.ToLower();
                        user.Identifier = user.Identifier.ToLower();

                        // Whole days since submission, measured in local time; e.g. a detail
                        // submitted 5 days and 3 hours ago gives 5. Once that count reaches
                        // DaysValid (5 <= 5) and escalation users are configured, the escalation
                        // list replaces the normal approver list.
                        var days = (DateTime.Now - details.SubmittedAt.ToLocalTime()).Days;
                        string[] users;
                        if ((details.DaysValid <= days) && (!string.IsNullOrWhiteSpace(role.EscalationUsers)))
                        {
                            users = role.EscalationUsers.Split(';');
                        }
                        else
                        {
                            users = role.Users.Split(';');
                        }

                        // The voter matches an entry written as "domain\identifier", or matches a
                        // bare identifier when that entry contains "@" or the voter is a custom
                        // user; e.g. voter dom/abc matches the entry "dom\abc".
                        if (users.Any(uc => uc == $"{user.Domain}\\{user.Identifier}") || users.Any(x => ((x.Contains("@")) || (user.IsCustomUser == true)) && x == user.Identifier))
                        {
                            var approvalVoteDb = new ActivityApprovalVote
                            {
                                IdActivityApprovalDetail = details.Id,
                                IdGroupChild = idGroupChild,
                                Voted = vote.ToString(),
                                Timestamp = DateTime.Now
                            };
                            await _flowsterContext.ActivityApprovalVote.AddAsync(approvalVoteDb);
                            await _flowsterContext.SaveChangesAsync();
                        }

                        // This branch logs with the ActivityApprovalVote log type and takes
                        // ContinueExecution from the activity approval role itself, not from a
                        // persisted workflow.
                        if (vote == VoteTypeEnum.yes)
                        {
                            await _approvalManagementService.WriteApprovalLog(Guid.Parse(details.WfGuid),
                                 role.Id, idGroupChild, details.Id, (int)ApprovalLogType.ActivityApprovalVote,
                                 ApprovalDetailsStatusEnum.approved.ToString(), comment,
                                 role.SequentialApproval == true, true,
                                 details.DaysValid, role.ContinueExecution);
                        }
                        else
                        {
                            await _approvalManagementService.WriteApprovalLog(Guid.Parse(details.WfGuid),
                                 role.Id, idGroupChild, details.Id, (int)ApprovalLogType.ActivityApprovalVote,
                                 ApprovalDetailsStatusEnum.denied.ToString(), comment,
                                 role.SequentialApproval == true, false,
                                 details.DaysValid, role.ContinueExecution);
                        }
                    }

                }

                // The voter's identifier is passed to the workflow check as the acting user, or an
                // empty string when no user is found.
                var u = await _userManagementService.GetUserById(idGroupChild);
                var userWorkflow = u?.Identifier ?? "";
                // Any value that is not a byte array, including null, leaves the resume values as
                // an empty dictionary.
                var paramsArr = value as byte[];
                var paramsDeserialized = new Dictionary<string, object>();
                if (paramsArr != null)
                {
                    paramsDeserialized = Helpers.Serialization.DeserializeObject<Dictionary<string, object>>(paramsArr);
                }

                // Every path that has not already returned false reaches this call. Approved is
                // true only for a yes vote, while Abort and ResumeWf are always passed as false
                // from here.
                await CheckActivityApprovedWorkflows(details,
                    new ActivityVoteDetails
                    {
                        ResumeValues = paramsDeserialized,
                        User = userWorkflow,
                        Comment = comment,
                        Abort = false,
                        ResumeWf = false,
                        Approved = vote == VoteTypeEnum.yes,
                    });

                return true;
            }
            catch (Exception ex)
            {
                // Every exception ends here and becomes false. That includes a WfGuid that
                // Guid.Parse rejects, and a null user whose Domain or Identifier is read.
                await _loggingService.LogException("ApprovalManagementService.VoteUserForApprovalFromActivity", ex);
            }
            return false;
        }

        /// <summary>
        /// Mails each recipient of an activity approval in that recipient's own language. The
        /// subject is NotificationEmailSubject, or the key "workflow_activity_approval_request"
        /// when it is blank, and is translated separately for each recipient.
        /// </summary>
        public async Task SendApprovalActivityMails(Dictionary<string, object> paramsDeserialized,
        ActivityApprovalDetailDto appDetail, int wfId, string comments, int tenantId)
        {
            // Either flag is enough to send: mails go out when default mails are enabled or when
            // custom content is set. Only when neither applies does the method return.
            if (!appDetail.SendDefaultMails && string.IsNullOrWhiteSpace(appDetail.EmailContent))
            {
                return;
            }

            // Whether IdRole is present decides the recipient path below: role members on one
            // side, or the user strings from GetUsersForApprovalWithValues on the other.
            var role = appDetail.IdRole.HasValue ? _approvalRolesManagementService.GetRoleById(appDetail.IdRole.Value) : null;

            var portalUrl = await _settingsService.GetSettingValue(SettingEnum.UserPortalUrl, 0, "");

            // The lookups before the try are not covered by its catch, so a failure in them
            // propagates to the caller.
            var submitter = await _userManagementService.GetUserById(appDetail.IdGroupChildSubmittedBy);
            var defaultSubject = string.IsNullOrWhiteSpace(appDetail.NotificationEmailSubject) ? "workflow_activity_approval_request" : appDetail.NotificationEmailSubject;

            var emailAcctSubmitter = await _emailManagementService.GetAccountForAddress(appDetail.SubmitterEmail, submitter.Domain);
            try
            {
                // Takes whatever follows the last "Portal ip address is" marker in the comments;
                // e.g. "...Portal ip address is X" yields " X", keeping the leading space. Null
                // comments leave it empty.
                string stringIP = "";
                if (comments is string)
                {
                    var comm = comments as string;
                    var posIP = comm.LastIndexOf("Portal ip address is");
                    if (posIP > -1)
                    {
                        try
                        {
                            stringIP = comm.Substring(posIP + "Portal ip address is".Length);
                        }
                        catch { }
                    }
                }

                if (role != null) // role approval
                {
                    // Each role member is either a user, mailed directly, or a group, whose member
                    // identifiers are expanded through GetUsersInDnGroup and mailed one by one.
                    var users = await GetUsersApprovalFromActivity(appDetail);
                    var notificationText = appDetail.EmailContent;
                    foreach (var user
                        in users)
                    {
                        // Each member has its own try block, so a failure for one member is logged
                        // and the loop goes on with the next member.
                        try
                        {
                            // With ExcludeInitUser set, a member whose id equals the submitter's
                            // id receives no mail.
                            if (appDetail.ExcludeInitUser == true && user.Id == appDetail.IdGroupChildSubmittedBy)
                            {
                                continue;
                            }

                            if (user.ChildType == GroupChildTypeEnum.User)
                            {
                                var userEmail = await _emailManagementService.GetEmailForAccount(user.Identifier, user.Domain);

                                string contentMail = "";
                                // Parameters are built per recipient because
                                // GetParameterListForMailForUser translates display names into
                                // that recipient's language.
                                var paramsForMail = await GetParameterListForMailForUser(wfId, paramsDeserialized, user.Id);
                                var parseTemplate = await CreateParseTemplateAsync(appDetail, user != null ? user.DisplayName : "", user != null ? user.Identifier : "", user != null ? user.Domain : "", paramsForMail, portalUrl, submitter, stringIP, tenantId);

                                var userlang = await _languageManagementService.GetUserLanguageShortName(user.Id);

                                parseTemplate.Language = userlang;

                                // Custom EmailContent is used when present. If parsing it throws,
                                // the default template is used instead, so a mail is still sent.
                                try
                                {
                                    if (!string.IsNullOrWhiteSpace(notificationText))
                                    {
                                        contentMail = _settingsService.ParseCustomTemplateAsync(parseTemplate, notificationText);
                                    }
                                    else
                                    {
                                        contentMail = _settingsService.ParseTemplateAsync(parseTemplate);
                                    }
                                }
                                catch
                                {
                                    contentMail = _settingsService.ParseTemplateAsync(parseTemplate);
                                }
                                await _emailManagementService.SendMail(userEmail, await _languageManagementService.TranslateString(defaultSubject, user.Id), contentMail);
                            }
                            else
                            {
                                // Each identifier in the group is resolved to a user id within the
                                // group's domain. That id then drives the parameter translation,
                                // the template language and the subject translation.
                                var dnGroup = _userManagementService.GetUsersInDnGroup(user, user.Domain);
                                foreach (var dnUser in dnGroup)
                                {
                                    var userId = await _userManagementService.GetUserIdByIdentifierAndDomain(dnUser, user.Domain);

                                    var paramsForMail = await GetParameterListForMailForUser(wfId, paramsDeserialized, userId);
                                    var parseTemplate = await CreateParseTemplateAsync(appDetail, user != null ? user.DisplayName : "", user != null ? user.Identifier : "", user != null ? user.Domain : "", paramsForMail, portalUrl, submitter, stringIP, tenantId);

                                    var userlang = await _languageManagementService.GetUserLanguageShortName(userId);

                                    parseTemplate.Language = userlang;

                                    var userEmail = await _emailManagementService.GetEmailForAccount(dnUser, user.Domain);
                                    var bodyContent = "";
                                    try
                                    {
                                        if (!string.IsNullOrWhiteSpace(notificationText))
                                        {
                                            bodyContent = _settingsService.ParseCustomTemplateAsync(parseTemplate, notificationText);
                                        }
                                        else
                                        {
                                            bodyContent = _settingsService.ParseTemplateAsync(parseTemplate);
                                        }
                                    }
                                    catch
                                    {
                                        bodyContent = _settingsService.ParseTemplateAsync(parseTemplate);
                                    }

                                    await _emailManagementService.SendMail(userEmail, await _languageManagementService.TranslateString(defaultSubject, userId), bodyContent);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            await _loggingService.LogException("SendApprovalActivityMails - send email to users", ex);
                        }
                    }
                }
                else
                {
                    // Item1 holds "domain\identifier" strings. When Item2 is true and an
                    // EscalationMessage is set, that message becomes the body.
                    var userDetails = await GetUsersForApprovalWithValues(appDetail);

                    var notificationText = appDetail.EmailContent;
                    foreach (var ucd in userDetails.Item1)
                    {
                        try
                        {
                            // The submitter is matched case-insensitively against the full
                            // "domain\identifier" string.
                            if (appDetail.ExcludeInitUser == true && (string.Compare(ucd, $"{submitter.Domain}\\{submitter.Identifier}", true) == 0))
                            {
                                continue;
                            }

                            // An entry without a backslash gives the same text for domain and
                            // identifier, because First and Last of a one-element split are the
                            // same element.
                            var domainName = ucd.Split('\\').First();
                            var ccd = ucd.Split('\\').Last();
                            var userEmail = await _emailManagementService.GetEmailForAccount(ccd, domainName);
                            var body = "";
                            var userId = await _userManagementService.GetUserIdByIdentifierAndDomain(ccd, domainName);
                            var paramsForMail = await GetParameterListForMailForUser(wfId, paramsDeserialized, userId);

                            // The identifier is passed as both display name and identifier, since
                            // no display name is looked up on this path.
                            var parseTemplate = await CreateParseTemplateAsync(appDetail, ccd, ccd, domainName, paramsForMail,
                                portalUrl, submitter, stringIP, tenantId);

                            var userlang = await _languageManagementService.GetUserLanguageShortName(userId);

                            parseTemplate.Language = userlang;

                            try
                            {
                                // Body precedence is the escalation message, then the custom
                                // content, then the default template. The default template is also
                                // the fallback when custom parsing throws.
                                if (userDetails.Item2 && !string.IsNullOrWhiteSpace(appDetail.EscalationMessage))
                                {
                                    body = _settingsService.ParseCustomTemplateAsync(parseTemplate, appDetail.EscalationMessage);
                                }
                                else if (!string.IsNullOrWhiteSpace(notificationText))
                                {
                                    body = _settingsService.ParseCustomTemplateAsync(parseTemplate, notificationText);
                                }
                                else
                                {
                                    body = _settingsService.ParseTemplateAsync(parseTemplate);
                                }
                            }
                            catch
                            {
                                body = _settingsService.ParseTemplateAsync(parseTemplate);
                            }

                            await _emailManagementService.SendMail(userEmail, await _languageManagementService.TranslateString(defaultSubject, userId), body);
                        }
                        catch (Exception ex)
                        {
                            await _loggingService.LogException("SendApprovalWithValuesMails - send email to users", ex);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Catches failures outside the per-recipient loops, including a failure in
                // GetUsersForApprovalWithValues or GetUsersApprovalFromActivity.
                await _loggingService.LogException("SendApprovalActivityMails - send email to users", ex);
            }
        }

        /// <summary>
        /// Builds one "DisplayName:value" line for each workflow parameter that has an entry in
        /// paramsDeserialized, plus every password parameter. Display names are translated when the
        /// user has a language id. On any outer failure it logs and returns an empty list.
        /// </summary>
        private async Task<List<string>> GetParameterListForMailForUser(int wfId, Dictionary<string, object> paramsDeserialized, int userId)
        {
            try
            {
                var result = new List<string>();
                var wfParametersListed = new List<WorkflowParameterDto>();
                wfParametersListed = await _parametersManagementService.GetWorkflowParametersFromDb(wfId, false, -1, false);

                var userLang = await _userManagementService.GetUserLanguageIdByUserId(userId);
                if (userLang != null)
                {
                    wfParametersListed = await _userManagementService.TranslateParametersDto(wfParametersListed, userLang.Value);
                }
                foreach (var parameter in wfParametersListed)
                {
                    // Password boxes never show their value, only "DisplayName:Encrypted", and
                    // they are listed even when no value was supplied.
                    if (parameter.ControlTypeID == CustomControlTypeEnum.PasswordBox)
                    {
                        result.Add(parameter.DisplayName + ":Encrypted");
                    }
                    else if (paramsDeserialized.ContainsKey(parameter.Name))
                    {
                        // A null value has no type and falls through to the last branch, where it
                        // yields the display name and a colon with nothing after it.
                        var ty = paramsDeserialized[parameter.Name]?.GetType();
                        try
                        {
                            // String arrays are joined with commas and HTML-encoded; e.g. ["a",
                            // "b<"] gives "Label:a,b&lt;". A failed cast just drops the line, and
                            // continue moves on to the next parameter.
                            if (ty == typeof(string[]))
                            {
                                try
                                {
                                    var arrStrings = paramsDeserialized[parameter.Name] as string[];
                                    if (arrStrings != null)
                                    {
                                        var displayedValue = WebUtility.HtmlEncode(string.Join(",", arrStrings));
                                        result.Add(parameter.DisplayName + ":" + displayedValue);
                                    }
                                }
                                catch { }
                                continue;
                            }
                            else if (paramsDeserialized[parameter.Name] is Collection<Collection<string>>)
                            {
                                try
                                {
                                    var collection = paramsDeserialized[parameter.Name] as Collection<Collection<string>>;
                                    var sb = @"<table style=""width:100%;"">";
                                    var separator = ",";
                                    // A MatrixSeparator entry in the parameter config replaces the
                                    // comma. Only its first character is trimmed from the cell
                                    // ends, and commas are trimmed from the start as well. E.g.
                                    // with ";" the cell ",;x;" becomes "x". An empty separator
                                    // falls back to a comma.
                                    var customSep = parameter.Config?.FirstOrDefault(x => x.Name == "MatrixSeparator");
                                    if (customSep != null)
                                    {
                                        separator = customSep.Value;
                                    }

                                    foreach (var dataItem in collection)
                                    {
                                        sb += "<tr>";
                                        foreach (var dataRow in dataItem)
                                        {
                                            sb += @"<td style=""border:1px; border-style:solid;"">";
                                            sb += WebUtility.HtmlEncode(dataRow.TrimStart(',', separator.Length > 0 ? separator[0] : ',').TrimEnd(separator.Length > 0 ? separator[0] : ','));
                                            sb += "</td>";
                                        }
                                        sb += "</tr>";
                                    }

                                    sb += "</table>";
                                    result.Add(parameter.DisplayName + ":" + sb);
                                }
                                catch { }
                                // Any error while building the table drops this parameter's line,
                                // and continue moves on to the next parameter.
                                continue;
                            }
                            else
                            {
                                // Any other value type is shown through ToString and HTML-encoded.
                                // An exception here is swallowed by the enclosing catch and only
                                // this parameter is left out.
                                result.Add(parameter.DisplayName + ":" + WebUtility.HtmlEncode(paramsDeserialized[parameter.Name]?.ToString()));
                            }
                        }
                        catch { }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetParameterListForMailForUser()", ex);
                return new List<string>();
            }
        }
    }
}

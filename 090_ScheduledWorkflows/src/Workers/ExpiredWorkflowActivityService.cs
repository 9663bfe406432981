/*
 * Runs a hosted background loop that, for every tenant in the master database, walks the activity
 * approval requests still waiting for a decision and handles escalation, expiry and reminder mails
 * for each one. ExecuteAsync repeats CheckExpiredWorkflowsActivityAsync on a fixed delay until the
 * host stops. An expired request gets its status changed to expired and the configured users and
 * the submitter are mailed. A log entry is written and StopRunningAsync asks the running workflow
 * to stop and removes its pending approval rows. The mutable LastRunTimeActivity held in the
 * options object is shared between the loop and the reminder check and limits how often reminder
 * mails go out.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ScheduledWorkflows.Context;
using ScheduledWorkflows.Entities;
using ScheduledWorkflows.Helpers;
using ScheduledWorkflows.Interfaces;
using ScheduledWorkflows.Options;
using ScheduledWorkflows.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Workers
{
    /// <summary>
    /// Each tenant database is opened through the context factory per cycle, while the master
    /// context is injected once and reused for the whole lifetime of the worker.
    /// </summary>
    public class ExpiredWorkflowActivityService : BackgroundService
    {
        private readonly ILogger<ExpiredWorkflowsService> _logger;
        private readonly FlowsterMasterContext _flowsterMasterContext;
        /// <summary>
        /// Settings object that is both read and written: LastRunTimeActivity is changed at runtime
        /// and acts as the start of the current reminder window.
        /// </summary>
        private readonly ExpiredWorkflowSettings _options;
        private readonly IFlowsterContextFactory _contextFactory;
        private readonly AppSettings _appSettings;
        private readonly ISettingsService _settingsService;
        private readonly IUserService _userService;
        private readonly IInboxService _inboxService;
        private readonly IApprovalService _approvalService;
        private readonly ILoggingService _loggingService;

        public ExpiredWorkflowActivityService(
            IOptions<ExpiredWorkflowSettings> expiredOptions,
            ILogger<ExpiredWorkflowsService> logger,
            FlowsterMasterContext flowsterMasterContext,
            IFlowsterContextFactory contextFactory,
            IOptions<AppSettings> appOptions,
            ISettingsService settingsService,
            IUserService userService,
            IInboxService inboxService,
            IApprovalService approvalService,
            ILoggingService loggingService
            )
        {
            _logger = logger;
            _flowsterMasterContext = flowsterMasterContext;
            _options = expiredOptions.Value;
            // When configuration leaves LastRunTimeActivity unset, the window starts at
            // construction, so the first reminders can only go out once more than 11 hours have
            // passed since startup.
            _options.LastRunTimeActivity = _options.LastRunTimeActivity ?? DateTime.Now;
            _contextFactory = contextFactory;
            _appSettings = appOptions.Value;
            _settingsService = settingsService;
            _userService = userService;
            _inboxService = inboxService;
            _approvalService = approvalService;
            _loggingService = loggingService;
        }

        /// <summary>
        /// Errors inside a cycle are caught and logged, so one failing scan never ends the service;
        /// only cancellation of stoppingToken ends the loop.
        /// </summary>
        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            _logger.LogDebug("Scanning for expired workflows activity is starting.");
            // The callback only writes a debug line when the host signals shutdown; the actual
            // stop comes from the loop condition and the cancelled delay.
            stoppingToken.Register(() =>
                _logger.LogDebug("Scanning for expired workflows activity is stopping."));

            while (!stoppingToken.IsCancellationRequested)
            {
                try
                {
                    // All the scanning work runs first; the reminder window below is advanced only
                    // after a cycle that did not throw.
                    await CheckExpiredWorkflowsActivityAsync();

                    // Restarts the reminder window once it is older than 24 hours. For example, a
                    // window that started at 08:00 is moved forward on the first cycle after 08:00
                    // the next day. Between hours 11 and 24 of a window, the reminder check
                    // further down is open on every cycle.
                    if ((DateTime.Now - _options.LastRunTimeActivity.Value).TotalHours > 24)
                    {
                        _options.LastRunTimeActivity = DateTime.Now;
                    }
                }
                catch (Exception e)
                {
                    // -1 is passed where a tenant id normally goes, because this failure is not
                    // tied to a single tenant.
                    await _loggingService.LogException(e, "ExpiredWorkflowActivityService", -1);
                    _logger.LogError(e, e.Message);
                }

                // The log message shows the interval divided by 1000 as seconds, and the same
                // value is given to Task.Delay, which reads an integer as milliseconds.
                _logger.LogInformation($"Scanning for activity approval requests completed. Will wait {_options.GetExpiredWorkflowInterval() / 1000} seconds until next check.");

                // Passing stoppingToken makes the delay throw on shutdown, which ends ExecuteAsync
                // without waiting out the full interval.
                await Task.Delay(_options.GetExpiredWorkflowInterval(), stoppingToken);
            }
        }

        /// <summary>
        /// Handles every tenant in turn inside its own try/catch, so an exception for one tenant is
        /// logged against that tenant's id and the scan moves on to the next. Each pending approval
        /// is saved as it goes, and one more save runs after the loop.
        /// </summary>
        private async Task CheckExpiredWorkflowsActivityAsync()
        {
            var tenants = await _flowsterMasterContext.Tenant.ToListAsync();

            if (tenants?.Count > 0)
            {
                foreach (var tenant in tenants)
                {
                    try
                    {
                        // Looks up the name of the tenant's own database in the mapping table; the
                        // first match is used and its value is handed to the context factory.
                        var database = await _flowsterMasterContext.MappingTenantDatabase
                            .Where(d => d.IdTenant == tenant.Id)
                            .Select(t => t.Database)
                            .FirstOrDefaultAsync();

                        // The tenant context is disposed at the end of the block, after both the
                        // pending-approval pass and the approved-workflow pass have used it.
                        using (var flowsterContext = _contextFactory.CreateTenantContext(database))
                        {
                            // Only requests whose Status string equals the enum name toBeApproved
                            // are loaded; ones already expired or decided are not revisited here.
                            var approvals = await flowsterContext.ActivityApprovalDetail
                                .Where(a => a.Status == ApprovalDetailsStatusEnum.toBeApproved.ToString())
                                .ToListAsync();

                            // The UserPortalUrl setting is read once per tenant and reused for
                            // every reminder mail as the rest_api wildcard.
                            var portalUrl = await flowsterContext.AppSetting
                                .FirstOrDefaultAsync(s => s.Name == "UserPortalUrl");

                            foreach (var approvalDetail in approvals)
                            {
                                const string emailTemplateType = "approval_activity";
                                // Picks the subject for expiry mails: ExpiredMailSubject if it has
                                // text, otherwise NotificationEmailSubject, otherwise the key
                                // "workflow_expired".
                                var defaultSubject = !string.IsNullOrWhiteSpace(approvalDetail.ExpiredMailSubject)
                                    ? approvalDetail.ExpiredMailSubject
                                    : (string.IsNullOrWhiteSpace(approvalDetail.NotificationEmailSubject)
                                        ? "workflow_expired"
                                        : approvalDetail.NotificationEmailSubject);

                                var wfLog = await flowsterContext.WfLog
                                    .FirstOrDefaultAsync(w => w.WfGuid == approvalDetail.WfGuid);

                                // Without a workflow log entry the request is skipped completely
                                // for this cycle, including escalation, expiry and reminders.
                                if (wfLog == null)
                                    continue;

                                // The timestamp is used only for its grandparent's DisplayName,
                                // which serves as the workflow name in mails and in the log entry.
                                var wfTimestamp = await _inboxService.GetWorkflowTimestampAsync(wfLog.IdWfTimestamp, tenant.Id);

                                // Escalation starts once EscalationDays days have passed since
                                // submission, compared in local time, and only while
                                // NotifiedByMailForEscalation is still null. For example, a
                                // request submitted on the 1st with EscalationDays 3 qualifies
                                // after the same time on the 4th. Setting the escalation flag
                                // makes this block run once per request.
                                if (approvalDetail.EscalationDays != null
                                    && ((approvalDetail.SubmittedAt.ToLocalTime()).AddDays((int)approvalDetail.EscalationDays) < DateTime.Now)
                                    && !approvalDetail.NotifiedByMailForEscalation.HasValue)
                                {
                                    await AgentHelper.ChangeNotifiedByMailStatusAsync(approvalDetail.Id, false, flowsterContext);
                                    await AgentHelper.ChangeNotifiedByMailForEscalationStatusAsync(approvalDetail.Id, true, flowsterContext);
                                }

                                // The request has expired once DaysValid days have passed since
                                // submission. For example, submitted at 09:00 on the 10th with
                                // DaysValid 5, it is expired on any cycle after 09:00 on the 15th.
                                if (approvalDetail.SubmittedAt.ToLocalTime().AddDays(approvalDetail.DaysValid) < DateTime.Now)
                                {
                                    // A local copy of the flag drives the decision below, so a
                                    // reset made inside the role check is seen in the same pass;
                                    // null counts as false.
                                    var notifiedByMailForExpired = approvalDetail.NotifiedByMailForExpired.GetValueOrDefault();

                                    var allowedEscalation = false;

                                    // Only requests tied to an approval role can be escalated
                                    // instead of expired, and only when that role lists escalation
                                    // users separated by ';'.
                                    if (approvalDetail.IdActivityApprovalRole != null)
                                    {
                                        var role = await flowsterContext.ActivityApprovalRole
                                            .FirstOrDefaultAsync(a => a.Id == approvalDetail.IdActivityApprovalRole);

                                        if (role != null
                                            && !string.IsNullOrWhiteSpace(role.EscalationUsers))
                                        {
                                            var users = role.EscalationUsers.Split(';');

                                            if (users.Any())
                                            {
                                                // Escalation stays allowed while the current time is
                                                // before submission plus DaysValid plus
                                                // EscalationDays. For example, DaysValid 5 and
                                                // EscalationDays 2 give two extra days after expiry.
                                                // Once that end has passed, the expired-mail flag is
                                                // reset and saved so the request drops through to
                                                // the expiry branch.
                                                if (approvalDetail.SubmittedAt.ToLocalTime().AddDays(approvalDetail.DaysValid + approvalDetail.EscalationDays ?? 1) > DateTime.Now)
                                                {
                                                    allowedEscalation = true;
                                                }
                                                else
                                                {
                                                    approvalDetail.NotifiedByMailForExpired = false;
                                                    notifiedByMailForExpired = false;
                                                    await flowsterContext.SaveChangesAsync();
                                                }
                                            }
                                        }
                                    }
                                    // Each expired request is acted on once for as long as the
                                    // flag stays true. The escalation path sets the flag to hold
                                    // the request until the window ends, and the expiry path sets
                                    // it once the submitter mail succeeds or no mail is needed.
                                    if (notifiedByMailForExpired == false)
                                    {
                                        if (allowedEscalation)
                                        {
                                            // Resets the ordinary notified-by-mail status and
                                            // marks the request as handled, so the escalation is
                                            // not repeated on every cycle during the window.
                                            await AgentHelper.ChangeNotifiedByMailStatusAsync(approvalDetail.Id, false, flowsterContext);
                                            approvalDetail.NotifiedByMailForExpired = true;
                                            await flowsterContext.SaveChangesAsync();
                                        }
                                        else
                                        {
                                            // The status change is made by workflow guid, and
                                            // later cycles no longer pick the request up because
                                            // they load only toBeApproved rows.
                                            await DatabaseHelper.ChangeStatusForApprovalFromActivityAsync(approvalDetail.WfGuid, ApprovalDetailsStatusEnum.expired.ToString(), flowsterContext);

                                            if (!string.IsNullOrWhiteSpace(approvalDetail.NotifyUser))
                                            {
                                                // NotifyUser holds ';'-separated entries. Empty
                                                // pieces, such as those from a trailing ';', are
                                                // skipped by the whitespace check below.
                                                var notifyUsers = approvalDetail.NotifyUser.Split(';');

                                                foreach (var user in notifyUsers)
                                                {
                                                    if (!string.IsNullOrWhiteSpace(user))
                                                    {
                                                        // An entry such as "corp\jdoe" splits into domain
                                                        // "corp" (First) and user "jdoe" (Last). An entry
                                                        // with no backslash uses the same text as both
                                                        // domain and user.
                                                        var userDomain = user.Split('\\');

                                                        var email = await _settingsService.GetEmailForAccountAsync(userDomain.Last(), userDomain.First(), tenant.Id);

                                                        // Users without a resolvable address get no mail and
                                                        // are not reported.
                                                        if (!string.IsNullOrWhiteSpace(email))
                                                        {
                                                            var sendMailWithTranlsationsModel = new SendMailWithTranslationsModel()
                                                            {
                                                                EmailAddress = email,
                                                                EmailSubject = defaultSubject,
                                                                UserIdentifier = userDomain.Last(),
                                                                UserDomain = userDomain.First()
                                                            };

                                                            // A custom ExpiredMessage takes priority. When it is
                                                            // absent, the standard "has_expired" content is sent
                                                            // only if SendDefaultMails is set; otherwise this
                                                            // user gets nothing.
                                                            if (!string.IsNullOrEmpty(approvalDetail.ExpiredMessage))
                                                            {
                                                                sendMailWithTranlsationsModel.EmailExtraContent = approvalDetail.ExpiredMessage;
                                                                await _settingsService.SendMailAsync(sendMailWithTranlsationsModel, tenant.Id);
                                                            }
                                                            else if (approvalDetail.SendDefaultMails)
                                                            {
                                                                sendMailWithTranlsationsModel.WorkflowName = wfTimestamp?.Parent?.Parent?.DisplayName;
                                                                sendMailWithTranlsationsModel.EmailContent = "has_expired";
                                                                await _settingsService.SendMailAsync(sendMailWithTranlsationsModel, tenant.Id);
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // The submitter is addressed by the stored email and
                                            // by the group child id of the submitter, unlike the
                                            // notify users, who are addressed by identifier and
                                            // domain.
                                            var sendMailSubmitter = new SendMailWithTranslationsModel()
                                            {
                                                EmailAddress = approvalDetail.SubmitterEmail,
                                                EmailSubject = defaultSubject,
                                                UserId = approvalDetail.IdGroupChildSubmittedBy
                                            };

                                            bool sendMailSubmitterResult;

                                            if (!string.IsNullOrEmpty(approvalDetail.ExpiredMessage))
                                            {
                                                sendMailSubmitter.EmailExtraContent = approvalDetail.ExpiredMessage;
                                                sendMailSubmitterResult = await _settingsService.SendMailAsync(sendMailSubmitter, tenant.Id);
                                            }
                                            else if (approvalDetail.SendDefaultMails)
                                            {
                                                sendMailSubmitter.WorkflowName = wfTimestamp?.Parent?.Parent?.DisplayName;
                                                sendMailSubmitter.EmailContent = "has_expired";
                                                sendMailSubmitterResult = await _settingsService.SendMailAsync(sendMailSubmitter, tenant.Id);
                                            }
                                            else
                                            {
                                                // When no mail is configured, the submitter step
                                                // counts as done, so the expired flag is still set
                                                // below.
                                                sendMailSubmitterResult = true;
                                            }

                                            // The flag is set only when the submitter mail reports
                                            // success. After a failed send the flag stays false,
                                            // but the request is already in expired status and is
                                            // not loaded again by this loop.
                                            if (sendMailSubmitterResult)
                                            {
                                                await AgentHelper.ChangeNotifiedByMailForExpiredStatusAsync(approvalDetail.Id, true, flowsterContext);
                                            }

                                            // Records the expiry in the workflow log with state
                                            // Expired, using the workflow display name when the
                                            // timestamp chain provides one.
                                            await WfLogHelper.SaveInWFLogForApprovalActivityAsync(approvalDetail, wfTimestamp?.Parent?.Parent?.DisplayName, " expired", null, flowsterContext, WorkflowStateEnum.Expired);
                                            // Runs after the log entry so the stop request and
                                            // approval cleanup act on a workflow already recorded
                                            // as expired.
                                            await StopRunningAsync(flowsterContext, approvalDetail.WfGuid, tenant.Id);
                                        }
                                    }
                                }

                                // Hours elapsed in the current reminder window, measured from the
                                // shared LastRunTimeActivity that the main loop advances every 24
                                // hours.
                                var hours = (DateTime.Now - (_options.LastRunTimeActivity.Value)).TotalHours;

                                if (approvalDetail.SendDefaultMails)
                                {
                                    // Reminders go out on the calendar day before expiry and only
                                    // when DaysValid is greater than 2. For example, submitted on
                                    // the 10th with DaysValid 5, the expiry day is the 15th and
                                    // reminders are sent on the 14th.
                                    if (approvalDetail.DaysValid > 2
                                        && ((approvalDetail.SubmittedAt.ToLocalTime()).AddDays(approvalDetail.DaysValid - 1).Date == DateTime.Now.Date))
                                    {
                                        // The 11-hour gate means reminders are sent only in the
                                        // later part of each 24-hour window, but on every cycle
                                        // that falls inside it.
                                        if (hours > 11)
                                        {
                                            if (approvalDetail.IdActivityApprovalRole != null)
                                            {
                                                var users = await DatabaseHelper.GetUsersApprovalWithValuesAsync(approvalDetail.Id, flowsterContext);

                                                foreach (var user in users)
                                                {
                                                    var userDomain = user.Split('\\');

                                                    var contentEmail = await CreateEmailAsync(emailTemplateType,
                                                        userDomain.Last(),
                                                        userDomain.First(),
                                                        approvalDetail,
                                                        wfTimestamp?.Parent?.Parent?.DisplayName,
                                                        portalUrl.Value, tenant.Id);

                                                    var email = await _settingsService.GetEmailForAccountAsync(userDomain.Last(), userDomain.First(), tenant.Id);

                                                    // Reminder subject is NotificationEmailSubject when
                                                    // set, otherwise the key
                                                    // "workflow_activity_approval_request".
                                                    var defaultSubjectEmail = string.IsNullOrWhiteSpace(approvalDetail.NotificationEmailSubject) ? "workflow_activity_approval_request" : approvalDetail.NotificationEmailSubject;

                                                    var sendMailWithTranlsationsModel = new SendMailWithTranslationsModel()
                                                    {
                                                        EmailAddress = email,
                                                        EmailSubject = defaultSubjectEmail,
                                                        EmailExtraContent = contentEmail,
                                                        UserIdentifier = userDomain.Last(),
                                                        UserDomain = userDomain.First()
                                                    };

                                                    await _settingsService.SendMailAsync(sendMailWithTranlsationsModel, tenant.Id);
                                                }
                                            }
                                            else
                                            {
                                                // For requests without a role, approvers come back
                                                // as group children, which may be single users or
                                                // domain groups that are expanded in
                                                // SendEmailToUserAsync.
                                                var users = await DatabaseHelper.GetUsersApprovalFromActivity(approvalDetail.Id, flowsterContext);

                                                foreach (var user in users)
                                                {
                                                    // Each approver is wrapped on its own so that a
                                                    // failure for one does not stop reminders to the
                                                    // rest.
                                                    try
                                                    {
                                                        await SendEmailToUserAsync(user, emailTemplateType, portalUrl, wfTimestamp?.Parent?.Parent.DisplayName, approvalDetail, tenant.Id);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        _logger.LogError(ex.Message, ex);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Saves any changes still tracked by the context after the loop,
                            // before the second pass reads the logs again.
                            await flowsterContext.SaveChangesAsync();

                            // Second pass: collects the guids of workflows whose log currently
                            // shows Approved, so they can be checked against requests that have
                            // already expired.
                            var listActivityApproved = await flowsterContext.WfLog
                                .Where(x => x.WorkflowStatusId == WorkflowStateEnum.Approved)
                                .Select(x => x.WfGuid)
                                .ToListAsync();

                            foreach (var expiredWfGuid in listActivityApproved)
                            {
                                // Matches only a request that is in expired status and whose
                                // expiry mail was sent. Such a workflow is logged as expired again
                                // and stopped, overriding its Approved state.
                                var approvalDetail = await flowsterContext.ActivityApprovalDetail
                                    .FirstOrDefaultAsync(x => x.WfGuid == expiredWfGuid && x.Status == ApprovalDetailsStatusEnum.expired.ToString() && x.NotifiedByMailForExpired == true);

                                if (approvalDetail != null)
                                {
                                    await DatabaseHelper.ChangeStatusForApprovalFromActivityAsync(expiredWfGuid, ApprovalDetailsStatusEnum.expired.ToString(), flowsterContext);

                                    var wfLog = await flowsterContext.WfLog
                                        .FirstOrDefaultAsync(w => w.WfGuid == approvalDetail.WfGuid);

                                    // The log row exists because the guid came from the WfLog
                                    // query above; the timestamp again supplies only the display
                                    // name.
                                    var wfTimestamp = await _inboxService.GetWorkflowTimestampAsync(wfLog.IdWfTimestamp, tenant.Id);

                                    await WfLogHelper.SaveInWFLogForApprovalActivityAsync(approvalDetail, wfTimestamp?.Parent?.Parent?.DisplayName, " expired", null, flowsterContext, WorkflowStateEnum.Expired);
                                    await StopRunningAsync(flowsterContext, approvalDetail.WfGuid, tenant.Id);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        await _loggingService.LogException(e, "CheckExpiredWorkflowsActivityAsync", tenant.Id);
                        _logger.LogError(e.Message, e);
                    }
                }
            }
        }

        /// <summary>
        /// Stops one workflow and clears its pending approval data. The running entry is marked
        /// "stoprequired" and the log is set to Stopping, with " started" and " persisted" in its
        /// Data text rewritten as " stopping". The newest approval detail for the guid, with its
        /// role and votes, is then removed. Returns true when every step completes and false after
        /// logging any exception.
        /// </summary>
        public async Task<bool> StopRunningAsync(FlowsterContext flowsterContext, string guid, int tenantId)
        {
            try
            {
                var runningWf = await flowsterContext.PendingWorkflows.FirstOrDefaultAsync(x => x.WfGuid == guid);
                var wfLog = await flowsterContext.WfLog.FirstOrDefaultAsync(x => x.WfGuid == guid);
                // Both rows must exist; if either is missing, no stop is requested but the
                // approval cleanup below still runs.
                if (runningWf != null && wfLog != null)
                {
                    runningWf.Status = "stoprequired";
                    wfLog.WorkflowStatusId = WorkflowStateEnum.Stopping;
                    wfLog.Data = wfLog.Data
                        .Replace(" started", " stopping")
                        .Replace(" persisted", " stopping");
                    await flowsterContext.SaveChangesAsync();
                }

                // Ordering by Id and taking the last match picks the most recently created
                // approval detail for this workflow.
                var appDetail = await flowsterContext.ActivityApprovalDetail
                    .OrderBy(x => x.Id).LastOrDefaultAsync(x => x.WfGuid == guid);

                if (appDetail != null)
                {
                    // Votes are loaded synchronously before any removal, using the detail's Id as
                    // the match value.
                    var votes = flowsterContext.ActivityApprovalVote.Where(x => x.Id == appDetail.Id).ToList();

                    // The status is compared in lower case, so "toBeApproved" matches; a detail in
                    // any other status is kept, while its role and votes are still removed.
                    if (appDetail.Status.ToLower() == "tobeapproved")
                    {
                        flowsterContext.ActivityApprovalDetail.Remove(appDetail);
                    }

                    if (appDetail.IdActivityApprovalRole != null)
                    {
                        var role = await flowsterContext.ActivityApprovalRole
                            .FirstOrDefaultAsync(x => x.Id == appDetail.IdActivityApprovalRole);

                        if (role != null)
                        {
                            flowsterContext.ActivityApprovalRole.Remove(role);
                        }
                    }

                    flowsterContext.ActivityApprovalVote.RemoveRange(votes);

                    // Removals of detail, role and votes are written in one SaveChangesAsync call.
                    await flowsterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "Failed to stop expired workflow", tenantId);
            }

            return false;
        }

        /// <summary>
        /// Sends one approval reminder to a single user or to every member of a domain group. Any
        /// exception is logged against the tenant and swallowed, so callers never see a failure
        /// from this method.
        /// </summary>
        private async Task SendEmailToUserAsync(GroupChildDto user,
            string emailTemplateType,
            AppSetting portalUrl,
            string wfName,
            ActivityApprovalDetail approval,
            int tenantId)
        {
            try
            {
                var defaultSubject = string.IsNullOrWhiteSpace(approval.NotificationEmailSubject) ? "workflow_activity_approval_request" : approval.NotificationEmailSubject;

                // A user child gets one mail addressed by its Id. Any other child type is treated
                // as a group and expanded through the user service.
                if (user.ChildType == GroupChildTypeEnum.User)
                {
                    var emailHtml = await CreateEmailAsync(emailTemplateType,
                        user.Identifier,
                        user.Domain,
                        approval,
                        wfName,
                        portalUrl.Value, tenantId);

                    var email = await _settingsService.GetEmailForAccountAsync(user.Identifier, user.Domain, tenantId);

                    var sendMailWithTranlsationsModel = new SendMailWithTranslationsModel()
                    {
                        EmailAddress = email,
                        EmailSubject = defaultSubject,
                        EmailExtraContent = emailHtml,
                        UserId = user.Id
                    };

                    await _settingsService.SendMailAsync(sendMailWithTranlsationsModel, tenantId);
                }
                else
                {
                    // Members come back as identifiers, and each one is mailed with the group's
                    // domain, so a group in domain "corp" with members "a" and "b" yields mails
                    // for corp\a and corp\b.
                    var usersInGroup = await _userService.GetUsersInDomainGroupAsync(new Tuple<GroupChildDto, string>(user, user.Domain),
                        tenantId);

                    foreach (var userGroup in usersInGroup)
                    {
                        // A separate body is built for each member, because the embedded token
                        // depends on the user.
                        var emailHtml = await CreateEmailAsync(emailTemplateType,
                            userGroup,
                            user.Domain,
                            approval,
                            wfName,
                            portalUrl.Value, tenantId);

                        var email = await _settingsService.GetEmailForAccountAsync(userGroup, user.Domain, tenantId);

                        var sendMailWithTranlsationsModel = new SendMailWithTranslationsModel()
                        {
                            EmailAddress = email,
                            EmailSubject = defaultSubject,
                            EmailExtraContent = emailHtml,
                            UserIdentifier = userGroup,
                            UserDomain = user.Domain
                        };

                        await _settingsService.SendMailAsync(sendMailWithTranlsationsModel, tenantId);
                    }
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "SendEmailToUserAsync", tenantId);
            }
        }

        /// <summary>
        /// Builds the HTML body of a reminder by generating an email token for the user and the
        /// request and filling the template's wildcards. On any exception it logs and returns an
        /// empty string, so the mail is still sent, only without that content.
        /// </summary>
        private async Task<string> CreateEmailAsync(string emailTemplateType,
            string user,
            string domain,
            ActivityApprovalDetail approvalDetail,
            string wfName,
            string restApiUrl, int tenantId)
        {
            try
            {
                // The token carries user, domain, request id, the value 1, the tenant, and an end
                // time equal to submission in local time plus DaysValid, the same moment the
                // request expires.
                var generatedToken = await _approvalService.GenerateEmailTokenAsync(
                    new EmailTokenViewModel(user, domain, approvalDetail.Id, 1, approvalDetail.SubmittedAt.ToLocalTime().AddDays(approvalDetail.DaysValid), tenantId), tenantId);

                // Template placeholders by name: the user, the workflow name, the portal address
                // passed in as restApiUrl, and the generated token.
                var wildcards = new List<(string wildcard, string replacement)>
                {
                    ("user_name", user),
                    ("timestamp_name", wfName),
                    ("rest_api", restApiUrl),
                    ("encrypted", generatedToken)
                };

                var parseTemplate = new ParseTemplateVM
                {
                    EmailTemplateType = emailTemplateType,
                    Wildcards = wildcards,
                    UserIdentifier = user,
                    UserDomain = domain
                };

                var contentEmail = await _settingsService.ParseTemplateAsync(parseTemplate, tenantId);
                return contentEmail;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "CreateEmailAsync", tenantId);
                return "";
            }
        }

        /// <summary>
        /// Builds a template body like CreateEmailAsync but also fills submission time, submitter
        /// email and a list of parameters. Exceptions are logged and an empty string is returned.
        /// </summary>
        private async Task<string> CreateEmailWithValuesAsync(string emailTemplateType,
            GroupChildDto user,
            ActivityApprovalDetail approval,
            string restApiUrl, int tenantId, IEnumerable<string> parameters)
        {
            try
            {
                // These values are built with null checks, but the token and the wildcard list
                // below read user and approval directly.
                var userText = user?.DisplayName ?? string.Empty;
                var submittedAt = approval?.SubmittedAt.ToLocalTime().ToString() ?? string.Empty;
                var submittedBy = approval != null ? approval.SubmitterEmail : string.Empty;
                var domain = user?.Domain ?? string.Empty;

                var generatedToken = await _approvalService.GenerateEmailTokenAsync(
                    new EmailTokenViewModel(user.Identifier, domain, approval.Id, 1, approval.SubmittedAt.ToLocalTime().AddDays(approval.DaysValid), tenantId), tenantId);

                var wildcards = new List<(string wildcard, string replacement)>
                {
                    ("user_name", user.DisplayName),
                    ("submitted_at", submittedAt),
                    ("submitter", submittedBy),
                    ("parameters", string.Join("<br/>", parameters)),
                    ("rest_api", restApiUrl),
                    ("encrypted", generatedToken)
                };

                // The template is addressed by the group child Id rather than by identifier and
                // domain.
                var parseTemplate = new ParseTemplateVM
                {
                    EmailTemplateType = emailTemplateType,
                    Wildcards = wildcards,
                    UserId = user.Id
                };
                var contentEmail = await _settingsService.ParseTemplateAsync(parseTemplate, tenantId);
                return contentEmail;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "CreateEmailWithValuesAsync", tenantId);
                return "";
            }
        }
    }
}

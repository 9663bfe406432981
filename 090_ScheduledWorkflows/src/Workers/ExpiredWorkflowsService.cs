/*
 * Runs a background loop that, for every tenant, scans approval requests still waiting for a
 * decision. Requests past their validity window are marked expired, logged and reported to the
 * submitter by mail. On their last valid day, approvers get reminder mails. ExecuteAsync repeats
 * CheckExpiredWorkflowsAsync on a configured interval. The reminder branches and ExecuteAsync
 * share the mutable LastRunTime in the settings object: ExecuteAsync resets it once more than 24
 * hours have passed, and the reminder branches compare elapsed hours against it. Sending is split
 * between SendEmailToAllUsersAsync and SendEmailToUserAsync, each building a token, template
 * wildcards and a mail for one recipient at a time.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Helpers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ScheduledWorkflows.Options;
using ScheduledWorkflows.Interfaces;
using ScheduledWorkflows.Context;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Database = RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using ScheduledWorkflows.ViewModels;
using ScheduledWorkflows.Entities;

namespace ScheduledWorkflows.Workers
{
    public class ExpiredWorkflowsService : BackgroundService
    {
        private readonly ILogger<ExpiredWorkflowsService> _logger;
        /// <summary>
        /// Master database holding the tenant list and the tenant-to-database mapping; each
        /// tenant's own data is reached through contexts built by _contextFactory.
        /// </summary>
        private readonly FlowsterMasterContext _flowsterMasterContext;
        /// <summary>
        /// Holds the polling interval and LastRunTime; LastRunTime is read and written during the
        /// service's lifetime, not only at startup.
        /// </summary>
        private readonly ExpiredWorkflowSettings _options;
        private readonly IFlowsterContextFactory _contextFactory;
        private readonly AppSettings _appSettings;
        private readonly ISettingsService _settingsService;
        private readonly IUserService _userService;
        private readonly IInboxService _inboxService;
        private readonly IApprovalService _approvalService;
        private readonly ILoggingService _loggingService;

        public ExpiredWorkflowsService(
            IOptions<ExpiredWorkflowSettings> expiredOptions,
            ILogger<ExpiredWorkflowsService> logger,
            FlowsterMasterContext flowsterMasterContext,
            IFlowsterContextFactory contextFactory,
            IOptions<AppSettings> appOptions,
            ISettingsService settingsService,
            IUserService userService,
            IInboxService inboxService,
            IApprovalService approvalService,
            ILoggingService loggingService)
        {
            _logger = logger;
            this._flowsterMasterContext = flowsterMasterContext;
            // The settings instance from IOptions is kept and later mutated, so LastRunTime
            // changes are made on this object.
            this._options = expiredOptions.Value;

            // A missing LastRunTime is set to the start time, so the reminder thresholds of 11 and
            // 24 hours count from service start until the first reset.
            _options.LastRunTime = _options.LastRunTime ?? DateTime.Now;

            _contextFactory = contextFactory;
            this._appSettings = appOptions.Value;
            this._settingsService = settingsService;
            this._userService = userService;
            this._inboxService = inboxService;
            this._approvalService = approvalService;
            this._loggingService = loggingService;
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            _logger.LogDebug("Scanning for expired workflows is starting.");

            // Only logs on shutdown; the loop actually ends through the token check and the
            // cancellable delay below.
            stoppingToken.Register(() =>
            {
                _logger.LogDebug("Scanning for expired workflows is stopping.");
            });

            // Each pass scans all tenants, possibly resets LastRunTime, logs, then sleeps;
            // cancelling during Task.Delay throws OperationCanceledException, which ends the
            // method.
            while (!stoppingToken.IsCancellationRequested)
            {
                try
                {
                    // Runs before the LastRunTime reset so this pass's reminder checks still see
                    // the full elapsed time, including the over-24-hours case.
                    await CheckExpiredWorkflowsAsync();

                    // Resets the clock only after more than a day has passed, so elapsed hours
                    // climb from 0 to just over 24 and then restart from the current time.
                    if ((DateTime.Now - _options.LastRunTime.Value).TotalHours > 24.0)
                    {
                        _options.LastRunTime = DateTime.Now;
                    }
                }
                catch (Exception ex)
                {
                    // Errors outside any tenant are recorded with -1 as the tenant id, and the
                    // loop continues to the delay instead of stopping the service.
                    await _loggingService.LogException(ex, nameof(ExpiredWorkflowsService), -1);
                    _logger.LogError(ex, ex.Message);
                }

                // The interval is passed to Task.Delay as milliseconds, so dividing by 1000 gives
                // the seconds shown here; e.g. 300000 is logged as 300.
                _logger.LogInformation($"Scanning for approval requests completed. Will wait {_options.GetExpiredWorkflowInterval() / 1000} seconds until next check.");

                await Task.Delay(_options.GetExpiredWorkflowInterval(), stoppingToken);
            }
        }

        /// <summary>
        /// Visits each tenant in turn and handles every pending approval in that tenant's database:
        /// expiry first, then the last-day reminders, then one final save.
        /// </summary>
        private async Task CheckExpiredWorkflowsAsync()
        {
            List<Tenant> tenants = await _flowsterMasterContext.Tenant.ToListAsync();

            // An empty tenant table skips the whole scan without touching any tenant context.
            if (tenants != null && tenants.Count > 0)
            {
                foreach (Tenant tenant in tenants)
                {
                    // The per-tenant try means a failure in one tenant's database is logged with
                    // that tenant's id and the loop moves on to the next tenant.
                    try
                    {
                        // Takes the first database mapped to the tenant; FirstOrDefaultAsync
                        // yields null when the tenant has no mapping.
                        RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database database = await _flowsterMasterContext.MappingTenantDatabase
                                                                                 .Where(d => d.IdTenant == tenant.Id)
                                                                                 .Select(t => t.Database)
                                                                                 .FirstOrDefaultAsync();
                        // The tenant context is disposed at the end of the block, after the final
                        // SaveChangesAsync.
                        using (FlowsterContext context = _contextFactory.CreateTenantContext(database))
                        {
                            // Loads only approvals in toBeApproved state, so an approval marked
                            // expired here is not picked up again on later passes.
                            List<ApprovalDetailsDto> approvalDetails = GetApprovalDetails(context);

                            // The UserPortalUrl setting is read once per tenant and passed to
                            // every reminder mail as the rest_api wildcard.
                            Database.AppSetting portalUrl = await context.AppSetting
                                                                  .FirstOrDefaultAsync(s => s.Name == "UserPortalUrl");

                            foreach (ApprovalDetailsDto approval in approvalDetails)
                            {
                                // Expiry is the submission time plus DaysValid days; e.g.
                                // submitted at 10:00 on day 0 with DaysValid 5, the request
                                // expires once the clock passes 10:00 on day 5.
                                if (approval.SubmitedAt.AddDays(approval.Mapping.DaysValid) < DateTime.Now)
                                {
                                    // Loads the tracked entity by id, because the DTO from
                                    // GetApprovalDetails is a projection and changes to it would
                                    // not be saved.
                                    Database.ApprovalDetail app = context.ApprovalDetail
                                                                   .First(x => x.Id == approval.Id);
                                    app.Status = ApprovalDetailsStatusEnum.expired.ToString();
                                    // Saved right away so the expired status is stored before the
                                    // log entry and mail, even if a later step for this tenant
                                    // throws.
                                    await context.SaveChangesAsync();


                                    await Helpers.WfLogHelper.SaveInWFLogAsync(approval, "expired", "Workflow expired", context, Database.Enums.WorkflowStateEnum.Expired);

                                    // Mail subject and content are given as keys, and the
                                    // recipient is the submitter, not the approvers.
                                    SendMailWithTranslationsModel sendMailWithTranlsationsModel =
                                        new SendMailWithTranslationsModel
                                        {
                                            EmailAddress = approval.SubmitterEmail,
                                            EmailSubject = "workflow_expired",
                                            EmailContent = "has_expired",
                                            UserId = approval.SubmittedByIdChild,
                                            WorkflowName = approval.TimestampActionName
                                        };

                                    await _settingsService.SendMailAsync(sendMailWithTranlsationsModel, tenant.Id);
                                }

                                // The last valid day is the calendar date one day before expiry;
                                // with DaysValid 5 and submission on day 0 it is day 4. With
                                // DaysValid 0 it falls before submission, so no reminder is ever
                                // sent.
                                DateTime lastDay = (approval.SubmitedAt.AddDays(approval.Mapping.DaysValid - 1)).Date;
                                if (lastDay == DateTime.Now.Date)
                                {
                                    // Elapsed time since the last LastRunTime reset decides which
                                    // reminders go out on this pass.
                                    double lastRunHours = (DateTime.Now - _options.LastRunTime.Value).TotalHours;
                                    // This branch runs on every pass where more than 11 hours have
                                    // passed since the reset, so it can send more than once on the
                                    // same last day.
                                    if (lastRunHours > 11.0)
                                    {
                                        List<GroupChildDto> usersApproval = await Helpers.DatabaseHelper.GetUsersApprovalAsync(approval.Id, context);
                                        await SendEmailToAllUsersAsync(usersApproval, "approval_request", portalUrl, approval, tenant.Id);
                                    }

                                    // True only on a pass where more than a day has passed;
                                    // ExecuteAsync resets LastRunTime after the pass, so the next
                                    // pass sees a small elapsed time again.
                                    if (lastRunHours > 24.0)
                                    {
                                        // The approver list is loaded again here, apart from the
                                        // list used in the 11-hour branch.
                                        List<GroupChildDto> approvalUsers = await Helpers.DatabaseHelper.GetUsersApprovalAsync(approval.Id, context);
                                        foreach (GroupChildDto user in approvalUsers)
                                        {
                                            // Each approver has its own try, so one failing
                                            // recipient is logged and the rest still get mail.
                                            try
                                            {
                                                // Takes the first workflow log row for this
                                                // approval; its WfGuid is used to look up the
                                                // workflow's run parameters for the mail body.
                                                Database.WfLog wfLog = await context.WfLog.FirstOrDefaultAsync(w => w.IdApprovalDetail == approval.Id);
                                                if (user.ChildType == GroupChildTypeEnum.User)
                                                {
                                                    await SendEmailToUserAsync(user, approval, "approval_request_user", portalUrl, tenant.Id, wfLog.WfGuid);
                                                }
                                                else
                                                {
                                                    // Group entries are expanded into member
                                                    // identifiers, and the inner loop runs once per
                                                    // member returned.
                                                    List<string> users = await _userService.GetUsersInDomainGroupAsync(new Tuple<GroupChildDto, string>(user, user.Domain), tenant.Id);
                                                    foreach (string userGroup in users)
                                                    {
                                                        await SendEmailToUserAsync(user, approval, "approval_request_user", portalUrl, tenant.Id, wfLog.WfGuid);
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                _logger.LogError(ex.Message, ex);
                                            }
                                        }
                                    }
                                }
                            }
                            // Saves any pending tracked changes for this tenant before the context
                            // is disposed.
                            await context.SaveChangesAsync();
                        }

                    }
                    catch (Exception ex)
                    {
                        await _loggingService.LogException(ex, nameof(CheckExpiredWorkflowsAsync), tenant.Id);
                        _logger.LogError(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Sends an approval reminder for each approver entry; a direct user gets one mail, a group
        /// entry is expanded and each member gets its own mail and token.
        /// </summary>
        private async Task SendEmailToAllUsersAsync(
            List<GroupChildDto> approvalUsers,
            string emailTemplateType,
            Database.AppSetting portalUrl,
            ApprovalDetailsDto approval,
            int tenantId)
        {
            // Errors are caught per approver entry, so one bad account or group does not stop mail
            // to the others.
            foreach (GroupChildDto user in approvalUsers)
            {
                try
                {
                    if (user.ChildType == GroupChildTypeEnum.User)
                    {
                        // The token expiry passed in is submission plus DaysValid, the same moment
                        // at which CheckExpiredWorkflowsAsync marks the request expired.
                        string generatedToken = await _approvalService.GenerateEmailTokenAsync(new EmailTokenViewModel(user.Identifier, user.Domain, approval.Id, 0,  approval.SubmitedAt.AddDays(approval.Mapping.DaysValid), tenantId), tenantId);
                        // Wildcard names are matched by the template parser; the token goes in as
                        // encrypted and the portal address as rest_api.
                        List<(string, string)> wildcards = new List<(string, string)>
                        {
                            ("user_name", user.DisplayName),
                            ("timestamp_name", approval.TimestampActionName),
                            ("rest_api", portalUrl.Value),
                            ("encrypted", generatedToken)
                        };

                        string email = await _settingsService.GetEmailForAccountAsync(user.Identifier, user.Domain, tenantId);
                        // A direct user is identified to the template by UserId; the group branch
                        // below passes identifier and domain instead, as members have no
                        // GroupChildDto of their own.
                        ParseTemplateVM parseTemplate = new ParseTemplateVM()
                        {
                            EmailTemplateType = emailTemplateType,
                            Wildcards = wildcards,
                            UserId = user.Id
                        };
                        string contentEmail = await _settingsService.ParseTemplateAsync(parseTemplate, tenantId);
                        
                        SendMailWithTranslationsModel sendMailWithTranlsationsModel =
                                            new SendMailWithTranslationsModel
                                            {
                                                EmailAddress = email,
                                                EmailSubject = "workflow_approval_request",
                                                EmailExtraContent = contentEmail,
                                                UserId = user.Id
                                            };

                        await _settingsService.SendMailAsync(sendMailWithTranlsationsModel, tenantId);
                    }
                    else
                    {
                        // Member identifiers come back as plain strings and are paired with the
                        // group's domain for the token, address lookup and template.
                        List<string> users = await _userService.GetUsersInDomainGroupAsync(new Tuple<GroupChildDto, string>(user, user.Domain), tenantId);

                        foreach (string userGroup in users)
                        {
                            // Each group member gets a token built from the member's own
                            // identifier, so tokens differ per recipient.
                            var generatedToken = await _approvalService.GenerateEmailTokenAsync(new EmailTokenViewModel(userGroup, user.Domain, approval.Id, 0, approval.SubmitedAt.AddDays(approval.Mapping.DaysValid), tenantId), tenantId);
                            List<(string, string)> wildcards = new List<(string, string)>
                            {
                                ("user_name", user.DisplayName),
                                ("timestamp_name", approval.TimestampActionName),
                                ("rest_api", portalUrl.Value),
                                ("encrypted", generatedToken)
                            };

                            ParseTemplateVM parseTemplate = new ParseTemplateVM()
                            {
                                EmailTemplateType = emailTemplateType,
                                Wildcards = wildcards,
                                UserIdentifier = userGroup,
                                UserDomain = user.Domain
                            };

                            string contentEmail = await _settingsService.ParseTemplateAsync(parseTemplate, tenantId);
                            string email = await _settingsService.GetEmailForAccountAsync(userGroup, user.Domain, tenantId);
                            SendMailWithTranslationsModel sendMailWithTranlsationsModel =
                                            new SendMailWithTranslationsModel
                                            {
                                                EmailAddress = email,
                                                EmailSubject = "workflow_approval_request",
                                                EmailExtraContent = contentEmail,
                                                UserIdentifier = userGroup,
                                                UserDomain = user.Domain
                                            };

                            await _settingsService.SendMailAsync(sendMailWithTranlsationsModel, tenantId);
                        }
                    }
                }
                catch (Exception ex)
                {
                    await _loggingService.LogException(ex, nameof(SendEmailToAllUsersAsync), tenantId);
                    _logger.LogError(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Builds a detailed reminder for one user, with submitter, submission time, submitter IP
        /// and the workflow's run parameters; the mail is sent only if the approval has a timestamp
        /// with a comment.
        /// </summary>
        private async Task SendEmailToUserAsync(
            GroupChildDto user,
            ApprovalDetailsDto approval,
            string emailTemplateType,
            Database.AppSetting portalUrl,
            int tenantId,
            string wfGuid)
        {
            // Errors here go to the logging service only; nothing is written to _logger.
            try
            {
                string email = await _settingsService.GetEmailForAccountAsync(user.Identifier, user.Domain, tenantId);
                WorkflowStartParametersDto wfPars = await _inboxService.GetRunParametersAsync(wfGuid, tenantId);
                // Run parameters are stored serialized and come back as a key/value dictionary.
                var deserializedParams = Serialization.DeserializeObject<Dictionary<string, object>>(wfPars.Parameters, false, true);
                // Each parameter becomes a line such as "Amount: 100", and the lines are later
                // joined with HTML breaks.
                var parameters = deserializedParams.Select(p => $"{p.Key}: {p.Value}");
                var stringIp = string.Empty;
                // Everything from here to the send sits inside this check, so an approval with no
                // timestamp or no comment gets no mail from this method.
                if (approval.ApprovalTimestamp != null && approval.ApprovalTimestamp.Comment != null)
                {
                    var approvalComment = approval.ApprovalTimestamp.Comment;
                    // Uses the last occurrence of the marker text, so if the comment holds it more
                    // than once, the later value wins.
                    var indexFound = approvalComment.LastIndexOf("Portal ip address is");
                    if (indexFound > -1)
                    {
                        stringIp = approvalComment.Substring(indexFound + "Portal ip address is".Length);
                    }
                    var userText = user != null ? user.DisplayName : string.Empty;
                    // The submission time is converted to local time and formatted by the default
                    // ToString for the current culture.
                    var submitedAt = approval != null ? approval.SubmitedAt.ToLocalTime().ToString() : string.Empty;
                    var submitedBy = approval != null ? approval.SubmitedBy.DisplayName : string.Empty;

                    var domain = user != null ? user.Domain : string.Empty;
                    // As in SendEmailToAllUsersAsync, the token is valid until submission plus
                    // DaysValid.
                    var generatedToken = await _approvalService.GenerateEmailTokenAsync(new EmailTokenViewModel(user.Identifier, user.Domain, approval.Id, 0, approval.SubmitedAt.AddDays(approval.Mapping.DaysValid), tenantId), tenantId);
                    List<(string, string)> wildcards = new List<(string, string)>
                    {
                        ("user_name", userText),
                        ("submitted_at", submitedAt),
                        ("submitter", submitedBy),
                        ("submitter_ip", stringIp),
                        ("parameters", string.Join("<br/>", parameters)),
                        ("rest_api", portalUrl.Value),
                        ("encrypted", generatedToken)
                    };

                    // The template is chosen by the caller's type key and filled with the
                    // wildcards above for this user.
                    ParseTemplateVM parseTemplate = new ParseTemplateVM()
                    {
                        EmailTemplateType = emailTemplateType,
                        Wildcards = wildcards,
                        UserId = user.Id
                    };

                    string contentEmail = await _settingsService.ParseTemplateAsync(parseTemplate, tenantId);
                    SendMailWithTranslationsModel sendMailWithTranlsationsModel =
                                            new SendMailWithTranslationsModel
                                            {
                                                EmailAddress = email,
                                                EmailSubject = "workflow_approval_request",
                                                EmailExtraContent = contentEmail,
                                                UserId = user.Id
                                            };
                    await _settingsService.SendMailAsync(sendMailWithTranlsationsModel, tenantId);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, nameof(SendEmailToUserAsync), tenantId);
            }
        }

        /// <summary>
        /// Loads all approvals still in toBeApproved state with their mapping, both timestamps,
        /// workflow version, display name, category, role mappings, roles, role groups, role users
        /// and votes, then projects each into an ApprovalDetailsDto.
        /// </summary>
        private List<ApprovalDetailsDto>
            GetApprovalDetails(FlowsterContext context)
        {
            var query = context.ApprovalDetail
                .Include(m => m.ApprovalMapping)
                .Include(m => m.ApprovalMapping.WfTimestampAction)
                .Include(m => m.ApprovalMapping.WfTimestampApproval)
                .Include(m => m.ApprovalMapping.WfTimestampAction.WfVersion)
                .Include(m => m.ApprovalMapping.WfTimestampAction.WfVersion.WfDisplayName)
                .Include(m => m.ApprovalMapping.WfTimestampAction.WfVersion.WfDisplayName.Category)
                .Include(m => m.ApprovalMapping.WfTimestampApproval.WfVersion)
                .Include(m => m.ApprovalMapping.WfTimestampApproval.WfVersion.WfDisplayName)
                .Include(m => m.ApprovalMapping.WfTimestampApproval.WfVersion.WfDisplayName.Category)
                .Include(m => m.ApprovalMapping.WfTimestampApproval.RoleMapping)
                .Include("ApprovalMapping.WfTimestampApproval.RoleMapping.Role")
                .Include(m => m.ApprovalMapping.WfTimestampAction.RoleMapping)
                .Include("ApprovalMapping.WfTimestampAction.RoleMapping.Role")
                .Include("ApprovalMapping.WfTimestampApproval.RoleMapping.Role.RoleGroup")
                .Include("ApprovalMapping.WfTimestampAction.RoleMapping.Role.RoleGroup")
                .Include("ApprovalMapping.WfTimestampApproval.RoleMapping.Role.RoleUser")
                .Include("ApprovalMapping.WfTimestampAction.RoleMapping.Role.RoleUser")
                .Include(m => m.Vote)
                .Where(a => a.Status == ApprovalDetailsStatusEnum.toBeApproved.ToString())
                .Select(a => new ApprovalDetailsDto(a));

            // Runs the query synchronously and materializes every pending approval of the tenant
            // at once before the caller iterates them.
            return query.ToList();
        }
    }
}

/*
 * Decides whether a workflow run may start and whether a user may vote on an approval step, as one
 * part of the workflow management service. The constructor only stores the injected database
 * contexts, the helper services and the platform GUID from configuration. RunWorkflowAsync passes
 * a start request through licence, DCenter, activity and exclusive-mode checks, then resolves the
 * executing user, falling back to the webhook user. It hands the request to SubmitPendingWorkflow
 * and reports the outcome as an int-keyed dictionary. CanVoteForApprovalActivity loads the
 * approval details through GetActivityApprovalDetails and the approval service, then applies
 * escalation, role-based or per-activity rules to return true or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using Microsoft.EntityFrameworkCore;

using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;

using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;

using Newtonsoft.Json;

using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using System.IO;
using RALVIDOR.Helpers;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        private List<GroupChildDto> items;
        private string _platformGuid;
        private Dictionary<int, int> _guiGroupIds = new Dictionary<int, int>();
        
        private readonly FlowsterMasterContext _flowsterMasterContext;
        private readonly FlowsterContext _flowsterContext;
        private readonly Database _database;
        private readonly IUserManagementService _userManagementService;
        private readonly IParametersManagementService _parametersManagementService;
        private readonly IParametersService _parametersCompatibilityService;
        private readonly IPermissionsManagementService _permissionsManagementService;
        private readonly IReportingManagementService _reportingManagementService;
        private readonly IApprovalRolesManagementService _approvalRolesManagementService;
        private readonly IApprovalManagementService _approvalManagementService;
        private readonly IProfilesManagementService _profilesManagementService;
        private readonly IWebserviceManagementService _webserviceManagementService;
        private readonly ILoggingService _loggingService;
        private readonly IGlobalVariablesService _globalVariablesService;
        private readonly IClientsManagementService _clientsManagementService;
        private readonly ILanguageManagementService _languageManagementService;
        private readonly ILicenseManagementService _licenseManagementService;
        private readonly IEmailManagementService _emailManagementService;
        private readonly ISchedulerManagementService _schedulerManagementService;
        private readonly IExecutionControllerClientService _executionControllerClientService;
        private readonly ISettingsService _settingsService;
        private readonly ITenantsManagementService _tenantsManagementService;
        private readonly IEventingManagementService _eventingManagementService;


        /// <summary>
        /// Folder under the machine-wide application data directory, for example
        /// C:\ProgramData\Flowster Solutions\Flowster Studio on a default Windows install.
        /// </summary>
        private readonly string _assemblyDirectory = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Flowster Solutions", "Flowster Studio");

        /// <summary>
        /// Only stores each injected dependency and checks none of them for null, so a missing
        /// registration surfaces later as an exception in the first method that uses it.
        /// </summary>
        public WFManagementService(IOptions<RestApi.Infrastructure.Options.Configurations> options,
            FlowsterMasterContext flowsterMasterContext, FlowsterContext flowsterContext, IUserManagementService userManagementService,
            IParametersManagementService parametersManagementService, IPermissionsManagementService permissionsManagementService,
            IReportingManagementService reportingManagementService, IProfilesManagementService profilesManagementService,
            IWebserviceManagementService webserviceManagementService, ILoggingService loggingService,
            IExecutionControllerClientService executionControllerClientService,
            IGlobalVariablesService globalVariablesService, ISettingsService settingsService,
            IApprovalRolesManagementService approvalRolesManagementService,
            IApprovalManagementService approvalManagementService,
            IParametersService parametersService,
            IClientsManagementService clientsManagementService,
            ILanguageManagementService languageManagementService,
            ILicenseManagementService licenseManagementService,
            IEmailManagementService emailManagementService,
            ISchedulerManagementService schedulerManagementService,
            ITenantsManagementService tenantsManagementService,
            IEventingManagementService eventingManagementService,
            Database database)
        {
            _flowsterMasterContext = flowsterMasterContext;
            _flowsterContext = flowsterContext;

            _approvalManagementService = approvalManagementService;
            _approvalRolesManagementService = approvalRolesManagementService;
            _userManagementService = userManagementService;
            _parametersManagementService = parametersManagementService;
            _permissionsManagementService = permissionsManagementService;
            _reportingManagementService = reportingManagementService;
            _profilesManagementService = profilesManagementService; 
            _webserviceManagementService = webserviceManagementService;
            _licenseManagementService = licenseManagementService;
            _settingsService = settingsService;
            _loggingService = loggingService;
            _globalVariablesService = globalVariablesService;
            _parametersCompatibilityService = parametersService;
            _clientsManagementService = clientsManagementService;
            _languageManagementService = languageManagementService;
            _emailManagementService = emailManagementService;
            _schedulerManagementService = schedulerManagementService;
            _executionControllerClientService = executionControllerClientService;
            _tenantsManagementService = tenantsManagementService;
            _eventingManagementService = eventingManagementService;

            // Read once from the options snapshot at construction, so a later configuration change
            // is not seen by this instance.
            _platformGuid = options.Value.PlatformGuid;
            _database = database;
        }

        #region public Workflow Execution/Settings Methods
        /// <summary>
        /// Result keys encode the outcome. -2 maps to a refusal message (licence or exclusive
        /// mode), -1 maps to an exception message, and otherwise the single key is the value
        /// returned by SubmitPendingWorkflow with null text. A null return instead of a dictionary
        /// means the DCenter licence check failed. The parameters object is changed in place with
        /// user data and a start time before it is submitted.
        /// </summary>
        public async Task<Dictionary<int, string>> RunWorkflowAsync(WorkflowStartParametersDto parameters, string language = null, bool skipApprovalCheck = false)
        {
            var result = new Dictionary<int, string>();
            try
            {
                // Paired start and End console lines bracket each step with local timestamps, so
                // the console output shows how long each step of a start takes.
                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - GetWorkflowTimestamp ");
                //get workflow details
                WorkflowTimestampDto timestamp = await this.GetWorkflowTimestamp(parameters.TimestampId, true);

                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - GetWorkflowTimestamp End ");
                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - GetLicense ");

                //check license
                LicenseInfo licenseInfo = await this._licenseManagementService.GetLicenseInfo();
                // Only Licensed and Trial licences may start a run, and the licence string becomes
                // the refusal message.
                if (licenseInfo.Status != LicenseStatusEnum.Licensed && licenseInfo.Status != LicenseStatusEnum.Trial)
                {
                    await _loggingService.LogInfo(licenseInfo.LicenseString);
                    // The licence check runs before exclusive mode and user lookup, so an
                    // unlicensed system never reaches submission.
                    return new Dictionary<int, string>() { { -2, licenseInfo.LicenseString } };
                }

                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - GetLicense End");

                // Only DCenter runs need this extra licence; other runtime types go straight on to
                // the activity check.
                if (parameters.RuntimeType == RuntimeTypeEnum.DCenter)
                {
                    if (!await this._licenseManagementService.IsDCenterLicensed())
                    {
                        await this._loggingService.LogInfo("runworkfow - Is DCenter Licensed false... canceling task.");
                        // Unlike the other refusals, this path returns null rather than a -2
                        // entry, so callers must handle a null dictionary.
                        return null;
                    }
                }

                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - CheckContainsActivity ");

                // Its return value is not inspected. Any exception it throws escapes to the outer
                // catch, which replaces the result with a single -1 entry.
                await CheckContainsActivity(parameters.TimestampId);

                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - CheckContainsActivity End ");
                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - ExclusiveModeCheck ");

                //check preconditions for exclusive checked WFs

                if (await ExclusiveModeCheck(timestamp, parameters))
                {
                    // English and German get fixed texts. Any other value, including the null
                    // default, goes through the language service, which receives the key together
                    // with the requesting group child id.
                    switch (language)
                    {
                        case "en":
                            result.Add(-2, "The same workflow is already started. Exclusive mode is on");
                            break;
                        case "de":
                            result.Add(-2, "Das gleiche Workflow ist bereits gestartet. Exklusiv-Modus ist auf");
                            break;
                        default:
                            result.Add(-2, await this._languageManagementService.TranslateString("the_same_workflow_is_already_started", parameters.IdGroupChild));
                            break;
                    }

                    return result;
                }

                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - ExclusiveModeCheck End ");
                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - GetUserById ");

                //get user with id gruoup child to execute
                GroupChildDto userDto = await this._userManagementService.GetUserById(parameters.IdGroupChild);

                Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - GetUserById End ");

                // A null user means the id matched no known group child. The start then runs as
                // the webhook user instead of failing.
                if (userDto != null)
                {
                    try
                    {
                        //get user info for WF execution
                        parameters.GroupChildDisplayName = userDto.DisplayName;
                        parameters.GroupChildIdentifier = userDto.Identifier;
                        // The start time is taken here, after all checks. Any approval info
                        // supplied by the caller is cleared, so the run starts without earlier
                        // approval state.
                        parameters.Timestamp = DateTime.Now;
                        parameters.ApprovalInfo = null;

                        Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - SubmitPending Workflow ");

                        // The result is still empty at this point, so adding the returned id
                        // cannot collide with another key. A failure during submission is caught
                        // just below and becomes a -1 entry instead.
                        result.Add(await SubmitPendingWorkflow(parameters), null);

                        Console.WriteLine(DateTime.Now.ToString() + " RunWorkflowAsync - SubmitPending Workflow End ");
                    }
                    catch (Exception ex)
                    {
                        await _loggingService.LogException("RunWorkflowAsync", ex);
                        result.Add(-1, ex.Message);
                    }
                }
                else
                {
                    // This call sits outside the inner try, so a failure while fetching or
                    // creating the webhook user is handled by the outer catch.
                    var user = await this._eventingManagementService.GetOrCreateWebhookUser();

                    try
                    {
                        //get user info for WF execution
                        parameters.GroupChildDisplayName = user.DisplayName;
                        parameters.GroupChildIdentifier = user.Identifier;
                        parameters.Timestamp = DateTime.Now;
                        // Overwrites the caller's id with the webhook user's id, so every later
                        // step sees the run as started by that user.
                        parameters.IdGroupChild = user.Id;
                        parameters.ApprovalInfo = null;

                        result.Add(await SubmitPendingWorkflow(parameters), null);
                    }
                    catch (Exception ex)
                    {
                        await _loggingService.LogException("RunWorkflowAsync", ex);
                        result.Add(-1, ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Discards anything already in result and returns only the -1 entry carrying the
                // exception message.
                await _loggingService.LogException("RunWorkflowAsync services disposal", ex);
                result = new Dictionary<int, string>() { { -1, ex.Message } };
            }
            return result;
        }

        /// <summary>
        /// Returns a DTO wrapping the matching detail row, or null when no row has that id.
        /// Database errors are logged and then rethrown to the caller.
        /// </summary>
        public async Task<ActivityApprovalDetailDto> GetActivityApprovalDetails(int idApprovalDetails)
        {
            try
            {
                var approvalDetails = await _flowsterContext.ActivityApprovalDetail.FirstOrDefaultAsync(x => x.Id == idApprovalDetails);
                if (approvalDetails != null)
                {
                    return new ActivityApprovalDetailDto(approvalDetails);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetActivityApprovalDetails()", ex);
                // Because the exception is rethrown after logging, callers such as
                // CanVoteForApprovalActivity receive the failure itself.
                throw ex;
            }
            return null;
        }
        /// <summary>
        /// Every path ends in a boolean. Any exception, including a missing detail record whose
        /// WfGuid cannot be read, is logged and becomes false. The detail is re-read through the
        /// approval service by its workflow GUID. Three rule sets follow: escalation once the
        /// approval has expired, role-based approval when IdRole is set, and the per-activity
        /// approval role otherwise.
        /// </summary>
        public async Task<bool> CanVoteForApprovalActivity(int idGroupChild, int idApprovalDetails)
        {
            try
            {
                string wfGuid = (await this.GetActivityApprovalDetails(idApprovalDetails)).WfGuid;
                ActivityApprovalDetailDto details = await this._approvalManagementService.GetDetailsForApprovalFromActivity(wfGuid);
                GroupChildDto user = await this._userManagementService.GetUserById(idGroupChild);

                // Expired approvals are open only to escalation users. Whatever this branch
                // decides, it never falls through to the normal role rules below.
                if (await this._approvalManagementService.IsExpiredWorkflowWithApprovalActivity(details))
                {
                    // The escalation window closes DaysValid plus EscalationDays after submission,
                    // using one day when EscalationDays is null. For example, DaysValid 3 with no
                    // escalation days closes the window four days after SubmittedAt.
                    if (details.SubmittedAt.ToLocalTime().AddDays(details.DaysValid + (details.EscalationDays.HasValue ? details.EscalationDays.Value : 1)) > DateTime.Now)
                    {
                        if (details.IdActivityApprovalRole.HasValue)
                        {
                            // Domain and identifier are lower-cased before comparison. List
                            // entries are compared with plain string equality, so only entries
                            // stored in lower case can match.
                            user.Domain = user.Domain.ToLower();
                            user.Identifier = user.Identifier.ToLower();

                            ActivityApprovalRole approvalRole = await this._flowsterContext.ActivityApprovalRole.FirstOrDefaultAsync(x => x.Id == details.IdActivityApprovalRole);
                            if (approvalRole != null && approvalRole.EscalationUsers != null)
                            {
                                // Entries are separated by semicolons. Splitting an empty string
                                // still yields one empty entry, so Any() is true whenever
                                // EscalationUsers is non-null.
                                var escalationUsers = approvalRole.EscalationUsers.Split(';');
                                if (escalationUsers.Any())
                                {
                                    // Checks if person already voted -> if he ha dvoted he cannot vote for second time.
                                    foreach (var item in this._flowsterContext.ActivityApprovalVote.Where(x => x.IdActivityApprovalDetail == details.Id))
                                    {
                                        // A user who has already voted on this detail is rejected
                                        // before list membership is checked.
                                        if (item.IdGroupChild == idGroupChild)
                                        {
                                            //user already voted
                                            return false;
                                        }
                                    }

                                    // An entry matches either as domain\identifier, or as the bare
                                    // identifier when the entry contains an @ or the user is
                                    // flagged as a custom user.
                                    if (escalationUsers.Any(x => user.Domain + "\\" + user.Identifier == x) ||
                                        escalationUsers.Any(x => (x.Contains("@") || user.IsCustomUser.GetValueOrDefault()) && x == user.Identifier))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    return false;
                }
                if (details.IdRole.HasValue)
                {
                    if (details.IdRole != null)
                    {
                        var role = await _approvalRolesManagementService.GetRoleById(details.IdRole.Value);
                        if (role != null)
                        {
                            // When ExcludeInitUser is set, the person who submitted the workflow
                            // may not approve it.
                            if (details.ExcludeInitUser == true && idGroupChild == details.IdGroupChildSubmittedBy)
                            {
                                return false;
                            }

                            // Each user gets one vote per approval detail.
                            if (await this._flowsterContext.ActivityApprovalVote.AnyAsync(x => x.IdActivityApprovalDetail == details.Id && x.IdGroupChild == idGroupChild))
                            {
                                return false;
                            }

                            if (role.SequentialApproval.Value)
                            {
                                // Sequential roles open one order index at a time, moving on every
                                // Delay days. With SubmittedAt 5 days ago and Delay 2, mod is 2,
                                // so only entries with OrderIndex 3 may vote. Integer division
                                // means a partly elapsed period does not count.
                                int daysPassed = (DateTime.Now - details.SubmittedAt.ToLocalTime()).Days;
                                int mod = daysPassed / role.Delay;
                                int neededOrderIndex = mod + 1;

                                if (role.UsersApproval.Where(cl => cl.ChildType == GroupChildTypeEnum.User)
                                    .Any(x => x.Id.Equals(idGroupChild) && x.OrderIndex == neededOrderIndex))
                                {
                                    return true;
                                }

                                // Any member of a group at the open order index may vote. Users
                                // listed directly were already matched above by id.
                                foreach (var item in role.UsersApproval.Where(cl => cl.ChildType == GroupChildTypeEnum.Group && cl.OrderIndex == neededOrderIndex))
                                {
                                    if (await this._userManagementService.IsUserInGroup(user.Identifier, item.Identifier, user.Domain, true, item.Domain))
                                    {
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                // Without sequential approval, any user listed directly by id, or
                                // belonging to any listed group, may vote regardless of order or
                                // elapsed time.
                                if (role.UsersApproval.Where(cl => cl.ChildType == GroupChildTypeEnum.User)
                                    .Any(x => x.Id == idGroupChild))
                                {
                                    return true;
                                }

                                foreach (var item in role.UsersApproval.Where(cl => cl.ChildType == GroupChildTypeEnum.Group))
                                {
                                    if (await this._userManagementService.IsUserInGroup(user.Identifier, item.Identifier, user.Domain, true, item.Domain))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Used when the activity carries its own approval role rather than a role from
                    // the approval roles service. Without either id, the method returns false.
                    if (details.IdActivityApprovalRole.HasValue)
                    {
                        user.Domain = user.Domain.ToLower();
                        user.Identifier = user.Identifier.ToLower();

                        // The role is looked up before the vote check, but a null role is only
                        // handled after it, so a user who already voted gets false either way.
                        ActivityApprovalRole approvalRole = await this._flowsterContext.ActivityApprovalRole.FirstOrDefaultAsync(x => x.Id == details.IdActivityApprovalRole);

                        // Checks if person already voted -> if he ha dvoted he cannot vote for second time.
                        foreach (var item in this._flowsterContext.ActivityApprovalVote.Where(x => x.IdActivityApprovalDetail == details.Id))
                        {
                            if (item.IdGroupChild == idGroupChild)
                            {
                                //user already voted
                                return false;
                            }
                        }

                        if (approvalRole != null)
                        {
                            // The list is semicolon-separated, and its order defines the voting
                            // sequence when sequential approval is on.
                            string[] users = approvalRole.Users.Split(';');

                            if (approvalRole.SequentialApproval == true)
                            {
                                // Uses the same day arithmetic as the role path, but compares mod
                                // directly with the user's zero-based position in the list. Delay
                                // falls back to -1 when it is unset.
                                int daysPassed = (DateTime.Now - details.SubmittedAt.ToLocalTime()).Days;
                                int delay = approvalRole.Delay ?? -1;
                                int mod = daysPassed / delay;
                                int count = 0;
                                // count ends at the user's zero-based position, or at users.Length
                                // when no entry matches. For example, with the list dom\a;dom\b,
                                // Delay 2 and a submission 3 days ago, mod is 1, so only dom\b at
                                // position 1 may vote.
                                foreach (string s in users)
                                {
                                    if (user.Domain + "\\" + user.Identifier == s || user.Identifier == s)
                                        break;
                                    count++;
                                }
                                // Both conditions must hold. The membership test allows the
                                // custom-user and @ forms, and the position must equal the current
                                // period.
                                if ((users.Any(x => user.Domain + "\\" + user.Identifier == x) || users.Any(x => (x.Contains("@") || user.IsCustomUser.GetValueOrDefault()) && x == user.Identifier)) && count == mod)
                                {
                                    return true;
                                }
                            }
                            else if (users.Any(x => user.Domain + "\\" + user.Identifier == x) || users.Any(x => (x.Contains("@") || user.IsCustomUser.GetValueOrDefault()) && x == user.Identifier))
                            {
                                // Without sequential approval, membership in the list alone is
                                // enough.
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the method returns false.
                await _loggingService.LogException("ApprovalMng.CanVoteForApprovalActivity", ex);
            }
            // Reached when no rule grants a vote, including when the role id resolves to no role.
            return false;
        }
        #endregion
    }
}

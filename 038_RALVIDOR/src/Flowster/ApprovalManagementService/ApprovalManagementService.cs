/*
 * Holds the collaborators an approval management service depends on: a Flowster data context and
 * services for users, parameters, approval roles, settings, language, email, logging and an
 * execution-controller client. The constructor receives each one and stores it in a private field,
 * so the members of the class share these same instances. No argument is checked for null, so a
 * missing dependency surfaces only when a member first uses that field.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        /// <summary>
        /// The fields are not readonly, but as shown they are assigned only in the constructor.
        /// </summary>
        private FlowsterContext _flowsterContext;
        private IUserManagementService _userManagementService;
        private IParametersManagementService _parametersManagementService;
        private IApprovalRolesManagementService _approvalRolesManagementService;
        private ISettingsService _settingsService;
        private ILanguageManagementService _languageManagementService;
        private IEmailManagementService _emailManagementService;
        private ILoggingService _loggingService;
        private IExecutionControllerClientService _executionControllerClientService;
       
        /// <summary>
        /// Each parameter maps to one field above, in the same order, so a new dependency needs
        /// both a parameter and an assignment below.
        /// </summary>
        public ApprovalManagementService(FlowsterContext flowsterContext, IUserManagementService userManagementService, IParametersManagementService parametersManagementService,
            IApprovalRolesManagementService approvalRolesManagementService, ISettingsService settingsService, ILanguageManagementService languageManagementService,
            IEmailManagementService emailManagementService, ILoggingService loggingService, IExecutionControllerClientService executionControllerClientService)
        {
            _flowsterContext = flowsterContext;
            _userManagementService = userManagementService;
            _parametersManagementService = parametersManagementService;
            _approvalRolesManagementService = approvalRolesManagementService;
            _settingsService = settingsService;
            _languageManagementService = languageManagementService;
            _emailManagementService = emailManagementService;
            _loggingService = loggingService;
            _executionControllerClientService = executionControllerClientService;
        }
    }
}

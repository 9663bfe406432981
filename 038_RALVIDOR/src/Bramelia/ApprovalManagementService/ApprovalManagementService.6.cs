using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Dynamic;
using Microsoft.Extensions.DependencyInjection;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Data.Common;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
    }
}

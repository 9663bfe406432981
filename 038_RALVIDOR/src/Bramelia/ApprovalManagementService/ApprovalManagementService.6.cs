using DAL.DtoLibrary.Database;
using DAL.DtoLibrary.Database.SqlServer;
using EmailManagementService.Interfaces;
using RALVIDOR.Bramelia.ApprovalManagementService.Interfaces;
using RALVIDOR.Bramelia.LoggerService.Interfaces;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Enums;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Models.EmailManagement;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Models.Inbox;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Bramelia.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Bramelia.CompatibilityManagementService.Interfaces;
using RALVIDOR.Bramelia.LanguageManagementService.Interfaces;
using RALVIDOR.Bramelia.ParametersManagementService.Interfaces;
using RALVIDOR.Bramelia.SettingService.Interfaces;
using RALVIDOR.Bramelia.UserManagementService.Interfaces;
using RALVIDOR.FoundMedia.Core.Service.FileService.Interfaces;
using RALVIDOR.FoundMedia.Core.Service.PathService.Interfaces;
using RALVIDOR.Smart.Application.ApiFx.Exceptions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Dynamic;
using RestApi.Infrastructure.ViewModels;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Models.Role;
using RestApi.Infrastructure.Models.User;
using RestApi.Infrastructure.Models.Role;
using RestApi.Infrastructure.Models.Workflow;
using RestApi.Infrastructure.Models.ApprovalRoles.ActivityApproval;
using WorkflowStatus = RALVIDOR.Bramelia.RestApi.Infrastructure.Models.Workflow.WorkflowStatus;
using Infrastructure.Models.Workflow;
using DAL.DtoLibrary.Database.SqlServer.ServicesView;
using CompatibilityManagement.Models;
using DAL.DtoLibrary.Database.OracleDBModel;
using RALVIDOR.Bramelia.ApprovalManagementService.Utilities.ApprovalExpirationServiceHelper;
using Microsoft.Extensions.DependencyInjection;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Models.Timestamp;
using RALVIDOR.Bramelia.ApprovalManagementService.TelemetryServices;
using RestApi.Infrastructure.Models.Common;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Models.CustomerModels;
using RALVIDOR.Bramelia.DAL.DtoLibrary.Database;
using System.Data.Common;

namespace RALVIDOR.Bramelia.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
    }
}

using DAL.DtoLibrary.Database;
using DAL.DtoLibrary.Database.SqlServer;
using EmailManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.LoggerService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.EmailManagement;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.FoundMedia.Core.Service.FileService.Interfaces;
using RALVIDOR.FoundMedia.Core.Service.PathService.Interfaces;
using RALVIDOR.Smart.Application.ApiFx.Exceptions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Dynamic;
using RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Role;
using RestApi.Infrastructure.Models.User;
using RestApi.Infrastructure.Models.Role;
using RestApi.Infrastructure.Models.Workflow;
using RestApi.Infrastructure.Models.ApprovalRoles.ActivityApproval;
using WorkflowStatus = RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowStatus;
using Infrastructure.Models.Workflow;
using DAL.DtoLibrary.Database.SqlServer.ServicesView;
using CompatibilityManagement.Models;
using DAL.DtoLibrary.Database.OracleDBModel;
using RALVIDOR.Flowster.ApprovalManagementService.Utilities.ApprovalExpirationServiceHelper;
using Microsoft.Extensions.DependencyInjection;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Timestamp;
using RALVIDOR.Flowster.ApprovalManagementService.TelemetryServices;
using RestApi.Infrastructure.Models.Common;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.CustomerModels;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Data.Common;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
    }
}

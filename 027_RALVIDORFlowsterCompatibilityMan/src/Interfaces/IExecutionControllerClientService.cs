/*
 * Contract for the asynchronous user-lookup and mail calls implemented by
 * ExecutionControllerClientService.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.CompatibilityManagementService.Interfaces
{
    public interface IExecutionControllerClientService
    {
        Task<string> GetUserInfoByIP(string ip, string domain, int type);
        Task<bool> SendMailFromPowershell(MailDetails mailDetails);
    }
}

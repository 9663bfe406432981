/*
 * Passes a user lookup and a mail request to remote ComponentStatus and PowershellScript endpoints
 * through the compatibility HTTP client. Each method posts one body and returns the reply. Any
 * failure is logged under the method's name and then rethrown.
 */
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.HttpClientManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
using System;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.CompatibilityManagementService
{
    public class ExecutionControllerClientService : IExecutionControllerClientService
    {
        private ICompatibilityHttpClientService _compatibilityHttpClientService;
        private ILoggingService _loggingService;

        public ExecutionControllerClientService(ICompatibilityHttpClientService compatibilityHttpClientService, ILoggingService loggingService)
        {
            _compatibilityHttpClientService = compatibilityHttpClientService;
            _loggingService = loggingService;
        }

        public async Task<string> GetUserInfoByIP(string ip, string domain, int type)
        {
            try
            {
                // The three arguments are packed in order (ip, domain, type) into one Tuple, which
                // is the only POST body. The receiving endpoint must expect that same order.
                return await _compatibilityHttpClientService.Post<string>("api/ComponentStatus/GetUserInfoByIP", new Tuple<string, string, int>(ip, domain, type));
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetUserInfoByIP()", ex);
                throw ex;
            }
        }
        public async Task<bool> SendMailFromPowershell(MailDetails mailDetails)
        {
            try
            {
                // The MailDetails object is posted as it is, and the endpoint's boolean is
                // returned without being checked here.
                return await _compatibilityHttpClientService.Post<bool>("api/PowershellScript/SendMailFromPowershell", mailDetails);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("SendMailFromPowershell()", ex);
                throw ex;
            }
        }
    }
}

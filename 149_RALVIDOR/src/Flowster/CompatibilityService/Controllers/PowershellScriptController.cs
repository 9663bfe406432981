/*
 * Accepts mail details posted to SendMailFromPowershell and hands them to the injected
 * IPowershellScriptControllerService. It returns whatever bool the service reports for the send.
 */
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using RALVIDOR.Flowster.CompatibilityService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
using System;
using System.Threading.Tasks;
using System.Web.Http;

namespace RALVIDOR.Flowster.CompatibilityService.Controllers
{
    [Route("api/[controller]")]
    public class PowershellScriptController : ApiController
    {
        private IPowershellScriptControllerService _powershellScriptControllerService;

        public PowershellScriptController(IPowershellScriptControllerService powershellScriptControllerService)
        {
            _powershellScriptControllerService = powershellScriptControllerService;
        }

        [HttpPost, Route("SendMailFromPowershell")]
        public async Task<bool> SendMailFromPowershell([FromBody] MailDetails mailDetails)
        {
            // Awaiting releases the request thread while the service works. An exception from the
            // service is not turned into false; it propagates to Web API.
            return await _powershellScriptControllerService.SendMailFromPowershell(mailDetails);
        }
    }
}

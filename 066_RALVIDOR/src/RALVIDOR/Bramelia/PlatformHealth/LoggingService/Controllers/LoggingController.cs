/*
 * Exposes three HTTP POST endpoints under api/Logging. Each one forwards the posted logging
 * details to the injected logging service and returns the service's boolean result. They differ
 * only in the log type they pass: information, error or database.
 */
using RALVIDOR.Base;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.Controllers
{
    [Route("api/[controller]")]
    public class LoggingController : ControllerBase
    {
        private ILoggingService _loggingService;

        public LoggingController(ILoggingService loggingService)
        {
            _loggingService = loggingService;
        }

        [HttpPost("LogInfo")]
        public async Task<bool> LogInfo([FromBody]LoggingDetailsVM loggingDetailsVm)
        {
            return await _loggingService.LogLine(loggingDetailsVm.LoggingDetails, loggingDetailsVm.ApplicationHash, LogTypeEnum.Information, loggingDetailsVm.UserName, loggingDetailsVm.Message, loggingDetailsVm.Exception);
        }

        [HttpPost("LogException")]
        public async Task<bool> LogException([FromBody]LoggingDetailsVM loggingDetailsVm)
        {
            // int.Parse throws when the X-Tenant-Id header is missing or is not an integer, so
            // this endpoint fails before logging anything in that case; LogInfo has no such header
            // parse.
            int tenantId = int.Parse(HttpContext.Request.Headers["X-Tenant-Id"].ToString());

            return await _loggingService.LogLine(loggingDetailsVm.LoggingDetails, loggingDetailsVm.ApplicationHash, LogTypeEnum.Error, loggingDetailsVm.UserName, loggingDetailsVm.Message, loggingDetailsVm.Exception);
        }

        [HttpPost("LogConnection")]
        public async Task<bool> LogConnection([FromBody]LoggingDetailsVM loggingDetailsVm)
        {
            // Same header parse as in LogException, and it fails the same way on a missing or
            // non-integer header.
            int tenantId = int.Parse(HttpContext.Request.Headers["X-Tenant-Id"].ToString());

            return await _loggingService.LogLine(loggingDetailsVm.LoggingDetails, loggingDetailsVm.ApplicationHash, LogTypeEnum.Database, loggingDetailsVm.UserName, loggingDetailsVm.Message, loggingDetailsVm.Exception);
        }
    }
}

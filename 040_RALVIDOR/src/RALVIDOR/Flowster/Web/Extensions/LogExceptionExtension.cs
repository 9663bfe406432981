/*
 * Reports an exception for the current request to the logging API, tagged with this machine's IP,
 * the platform GUID from configuration, the request path and the OS user name.
 */
using RALVIDOR.Flowster.Web.Infrastructure.Enums;
using System;
using System.IO;
using System.Threading.Tasks;
using RALVIDOR.Base;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Middlewares;
using Microsoft.AspNetCore.Http;

namespace RALVIDOR.Flowster.Web.Extensions
{
    public static class LogExceptionExtension
    {
        /// <summary>
        /// This method sends the exception log to the API to register the exception in DB
        /// </summary>
        /// <param name="exception"></param>
        public static async Task<bool> LogFlowsterException(this Exception exception, HttpContext httpContext)

        {
            try
            {
                var log = new LoggingDetails(ErrorHandlingMiddleware.LocalIPAddress(), Custom.ConfigurationManager.AppSetting["NetDiscoveryOptions:PlatformGuid"]);

                var details = new ErrorHandlingMiddleware.LoggingDetailsVM
                {
                    ApplicationHash = "FlowsterWebService",
                    LoggingDetails = log,
                    Exception = new Exceptions.SerializableException(exception),
                    Message = httpContext.Request.Path,
                    UserName = Environment.UserName,
                };

                // The tenant comes from the session as a nullable int; with no value its
                // ToString() gives an empty string, which is still sent.
                var res = await Communication.CallAsync<bool>("api/Logging/LogException", MethodEnum.POST, details, httpContext.Session.GetInt32("TenantId").ToString());

                return res;
            }
            catch (Exception e)
            {
                // Any failure, including a null context or a failed API call, is written to the
                // console and reported as false, so logging never throws into the caller.
                Console.WriteLine(e.ToString());
                return false;
            }

        }

    }
}

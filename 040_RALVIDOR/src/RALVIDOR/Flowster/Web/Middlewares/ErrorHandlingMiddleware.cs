/*
 * Catches any exception thrown further down the request pipeline and turns it into a 500 JSON
 * response. The exception is also sent to the logging service. Registered through
 * UseErrorHandling, it only sees exceptions from middleware added after it.
 */
using RALVIDOR.Flowster.Web.Infrastructure.Enums;
using Custom;
using RALVIDOR.Base;
using RALVIDOR.Exceptions;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Infrastructure.Exceptions;
using RALVIDOR.Helpers;
using RALVIDOR.Products;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Middlewares
{
    public class ErrorHandlingMiddleware
    {
        private readonly RequestDelegate _next;

        public ErrorHandlingMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task InvokeAsync(HttpContext httpContext)
        {
            try
            {
                await _next(httpContext);
            }

            catch (Exception ex)
            {
                await HandleExceptionAsync(httpContext, ex);
            }
        }

        /// <summary>
        /// The status is 500 in every case. A FlowsterException has its message written to the
        /// response as is, while any other exception gets a fixed generic JSON message, so internal
        /// details reach the client only through FlowsterException.
        /// </summary>
        public Task HandleExceptionAsync(HttpContext httpContext, Exception exception)
        {
            var code = HttpStatusCode.InternalServerError;
            string result = string.Empty;
            if (exception is FlowsterException)
            {
                result = exception.Message;
            }
            else
            {
                result = JsonConvert.SerializeObject(new { message = "An unexpected error occurred while processing the request." });
            }


            LoggingDetails loggingDetails = new LoggingDetails(LocalIPAddress(), ConfigurationManager.AppSetting["NetDiscoveryOptions:PlatformGuid"]);
            LoggingDetailsVM loggingDetailsVM = new LoggingDetailsVM()
            {
                ApplicationHash = "FlowsterWebService",
                LoggingDetails = loggingDetails,
                Exception = new SerializableException(exception),
                Message = httpContext.Request.Path,
                UserName = Environment.UserName,
            };
            // The returned task is not awaited, so the response is written without waiting for the
            // log service. A missing TenantId in the session yields an empty string as the tenant
            // id.
            var logResponse = Communication.CallAsync<bool>("api/Logging/LogException", MethodEnum.POST, loggingDetailsVM, httpContext.Session.GetInt32("TenantId").ToString()); //Save error log in database by calling log rest service
            httpContext.Response.ContentType = "application/json";
            httpContext.Response.StatusCode = (int)code;
            return httpContext.Response.WriteAsync(result);
        }

        public static string LocalIPAddress()
        {
            return Network.GetLocalIp();
        }

        public class LoggingDetailsVM
        {
            public LoggingDetails LoggingDetails { get; set; }
            public string ApplicationHash { get; set; }
            public string UserName { get; set; }
            public string Message { get; set; }
            public SerializableException Exception { get; set; }
        }
    }



    /// <summary>
    /// Adds ErrorHandlingMiddleware to the pipeline. Its position in startup decides which later
    /// middleware it covers.
    /// </summary>
    public static class ErrorHandlingMiddlewareExtension
    {
        public static IApplicationBuilder UseErrorHandling(this IApplicationBuilder builder)
        {
            return builder.UseMiddleware<ErrorHandlingMiddleware>();
        }
    }


}

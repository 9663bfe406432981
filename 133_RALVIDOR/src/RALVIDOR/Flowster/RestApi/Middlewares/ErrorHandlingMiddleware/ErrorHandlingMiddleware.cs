/*
 * Wraps the rest of the request pipeline and turns any exception escaping it into a 500 JSON
 * response {"error": message}. Exceptions that an MVC exception filter already marked handled
 * never reach it.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.RestApi.Middlewares.ErrorHandlingMiddleware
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
                // Only components registered after this middleware run inside this try.
                await _next(httpContext);
            }
            catch (Exception ex)
            {               
                await HandleExceptionAsync(httpContext, ex);
            }
        }

        public Task HandleExceptionAsync(HttpContext httpContext, Exception exception)
        {
            // Every exception maps to 500 here, whatever its type, unlike the type-based mapping
            // in FlowsterExceptionFilter.
            var code = HttpStatusCode.InternalServerError; 

            var result = JsonConvert.SerializeObject(new { error = exception.Message });
            httpContext.Response.ContentType = "application/json";
            httpContext.Response.StatusCode = (int)code;
            return httpContext.Response.WriteAsync(result);
        }
    }
   
}
